/*
 * Business-layer methods for a window profile series, each taking a DALExecuteArgs and passing its
 * work on to matching drb calls. Before delegating, some methods reshape input or output: the
 * unit-config save builds a combined code, the unit-config read splits stored code lists into one
 * row per code, level updates are checked first, and the route/SN update records a change log. The
 * approve, unapprove, post-in-use and unpost calls first reload the series row and throw if its
 * approval status or in-use flag forbids that step. Results come back through args.SelectResult or
 * through ref/out parameters, not return values.
 */
using System;
using System.Data;


using ZENROVIO.IBLLWP;
using ZENROVIO.DBWork;
using ZENROVIO.IDALWP;

using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

using ZENROVIO.DALFactoryWP;
using ZENROVIO.Base;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;

namespace ZENROVIO.BLLWP
{
    public partial class BLLWPFactorySeries : BLLObjectBase, IBLLWPFactorySeries
    {
        #region 窗型材系列-分厂管理-单位管理
        public void WPFactorySeriesUnitConfig_Save(
            DALExecuteArgs args,
            out t_BigID FactorySeriesUnitConfigID,
            t_BigID FactorySeriesID,
            t_BigID UnitProgramID,
            t_nCode UnitConnectCode)
        {
            // An out parameter must be assigned before it can be passed on by ref, so it starts as
            // null and the drb call may fill in the new ID.
            FactorySeriesUnitConfigID = null;
            // UnitCodeProgram stays null when no unit program is given, so the save then stores no
            // combined code.
            t_nDesc UnitCodeProgram = null;
            if (UnitProgramID != null && UnitProgramID.Value.HasValue)
            {
                // UnitConnectCode is not null-checked here, so it must be non-null whenever a
                // program ID has a value. The combined code is the program ID's value joined with
                // the connect code's value by +.
                UnitCodeProgram = UnitProgramID.Value.Value + UnitConnectCode.Value;
            }

            this.drb.WPFactorySeriesUnitConfig_Save(args,
                ref FactorySeriesUnitConfigID,
                FactorySeriesID,
                UnitProgramID,
                UnitConnectCode,
                UnitCodeProgram);
        }
        #endregion

        #region 窗型材系列-推门图片
        public void WPFactorySeriesPushImage_Update(
            DALExecuteArgs args,
            t_BigID FactorySeriesID,
            t_Status PushDoorType,
            t_Image FactoryPushImage,
            t_Bool IsVisible)
        {
            this.drb.WPFactorySeriesPushImage_Update(args,
                FactorySeriesID,
                PushDoorType,
                FactoryPushImage,
                IsVisible);
        }
        #endregion

        #region 窗型材系列-单位管理-根据窗系列取得单位程序
        public void WPFactorySeriesUnitConfig_Get(
            DALExecuteArgs args,
            t_BigID FactorySeriesID,
            t_BigID UnitProgramID)
        {
            DataTable lrDataTable = null;
            // FactorySeriesID itself must be non-null, because its Value is read. A missing or
            // zero ID falls back to the default connect table, so a new series with no saved ID
            // still gets a unit list.
            if (!FactorySeriesID.Value.HasValue || FactorySeriesID.Value == 0)
            {
                lrDataTable = this.drb.WPUnitProgramDefaultConnect_Get(args);
            }
            else
            {
                lrDataTable = this.drb.WPFactorySeriesUnitConfig_Get(args, FactorySeriesID);
            }

            // The result table is built by hand, so callers get typed columns whichever of the two
            // sources filled lrDataTable.
            DataTable lrFactoryBll = new DataTable();

            lrFactoryBll.Columns.Add("UnitProgramID", typeof(long));
            lrFactoryBll.Columns.Add("UnitConnectCode", typeof(string));
            lrFactoryBll.Columns.Add("UnitConnectType", typeof(int));

            // Each source row holds a ';'-separated list of "code-type" entries. For example,
            // ProgramID 7 with " A-1;B;C-x " becomes three rows: (7,"A",1), (7,"B",null) and
            // (7,"C",null). The text is trimmed first, and RemoveEmptyEntries drops empty pieces,
            // so "A-1;;" gives just one row.
            foreach (DataRow item in lrDataTable.Rows)
            {
                string lsUnitConnectCodeText = item["UnitConnectCode"].ToString().Trim();
                long ProgramID = Convert.ToInt64(item["UnitProgramID"]);
                string[] lsUnitConnectCodes = lsUnitConnectCodeText.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < lsUnitConnectCodes.Length; i++)
                {
                    string[] lsUnitConnectCode = lsUnitConnectCodes[i].Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                    DataRow lrItem = lrFactoryBll.NewRow();
                    // The row is added to the table before its fields are set. This works because
                    // lrItem still refers to the same row object.
                    lrFactoryBll.Rows.Add(lrItem);
                    lrItem["UnitProgramID"] = ProgramID;
                    lrItem["UnitConnectCode"] = lsUnitConnectCode[0];
                    // UnitConnectType stays DBNull when an entry has no "-" part or when that part
                    // is not an integer. Such entries are kept, not dropped.
                    if (lsUnitConnectCode.Length > 1)
                    {
                        int iTempID;
                        if (int.TryParse(lsUnitConnectCode[1], out iTempID))
                        {
                            lrItem["UnitConnectType"] = iTempID;
                        }
                    }
                }
            }

            // AcceptChanges marks the built rows as Unchanged, so the returned table does not look
            // like it holds pending inserts.
            lrFactoryBll.AcceptChanges();

            // The split table is handed back through args rather than a return value. This is
            // where callers read the unit list.
            args.SelectResult = lrFactoryBll;
        }
        #endregion

        #region 窗型材系列-就地修改

        #region 窗型材系列--更改窗型类别

        public void WPFactorySeries_UpdateLevel(
            DALExecuteArgs args,
            t_BigID FactorySeriesID,
            t_BigID FactorySeriesLevelID)
        {
            // After NullIfZero, only a level that still has a value is checked. A cleared level
            // skips the check and goes straight to the update.
            FactorySeriesLevelID.NullIfZero();

            long? iLevelID = FactorySeriesLevelID.Value;
            if (iLevelID.HasValue)
            {
                // The category check must pass before the update runs. If it fails, the exception
                // stops the method and drb's update is never called.
                if (this.drb.WPFactorySeries_CheckLevel(args, FactorySeriesID, FactorySeriesLevelID) == false)
                {
                    throw new Exception("分级和系统不属于同一个窗型类别！");
                }
            }

            this.drb.WPFactorySeries_UpdateLevel(args, FactorySeriesID, FactorySeriesLevelID);
        }
        public void WPFactorySeries_BatchUpdateLevel(DALExecuteArgs args,
            t_nText FactorySeriesIDs,
            t_BigID FactorySeriesLevelID)
        {
            // Unlike the single-series update, no level check is done here. All series IDs go to
            // drb as one text value.
            FactorySeriesLevelID.NullIfZero();
            this.drb.WPFactorySeries_BatchUpdateLevel(args, FactorySeriesIDs, FactorySeriesLevelID);
        }
        #endregion

        #region RouteNCode / CutConversion / SNFormula / BomFormula
        public void WPFactorySeries_UpdateRouteAndSN(
            DALExecuteArgs args,
            t_BigID SessionID,
            t_BigID FactorySeriesID,
            t_Bool IsUseSeriesSNFormula,
            t_Formula DoorFrameCountFormula,
            t_Formula DoorFanCountFormula,
            t_Formula DoorWaistFormula,
            t_Formula DoorFittingFormula,
            t_Formula DoorGlassFormula,
            t_Formula DoorBoardFormula,
            t_Formula DoorOtherFormula,
            t_BigID RouteNCodeID)
        {
            // lsCheckMoreSetting is computed before the update, since it compares the new settings
            // with the ones still stored.
            string lsCheckMoreSetting;

            // The change of the more-settings is read against the stored values before the update
            // (WPFactorySeries's log of them) and written to the series' log after it.
            lsCheckMoreSetting = WPFactorySeries.WPFactorySeries_MoreSetting(
                args,
                SessionID,
                FactorySeriesID,
                IsUseSeriesSNFormula,
                DoorFrameCountFormula,
                DoorFanCountFormula,
                DoorWaistFormula,
                DoorFittingFormula,
                DoorGlassFormula,
                DoorBoardFormula,
                DoorOtherFormula,
                RouteNCodeID);

            {
                // The update is made with exactly the values that were compared above, so the
                // logged change matches what was written.
                this.drb.WPFactorySeries_UpdateRouteAndSN(
                    args,
                    FactorySeriesID,
                    IsUseSeriesSNFormula,
                    DoorFrameCountFormula,
                    DoorFanCountFormula,
                    DoorWaistFormula,
                    DoorFittingFormula,
                    DoorGlassFormula,
                    DoorBoardFormula,
                    DoorOtherFormula,
                    RouteNCodeID);
            }
            // A null or empty result means nothing is logged. Otherwise the entry is keyed by the
            // series ID as text, or by an empty string when the ID has no value.
            if (!string.IsNullOrEmpty(lsCheckMoreSetting))
            {
                WPFactorySeries.WPFactorySeries_EditLog(args, SessionID, FactorySeriesID, "WPFactorySeries_MoreSetting",
                (!FactorySeriesID.Value.HasValue ? string.Empty : FactorySeriesID.Value.ToString()),
                lsCheckMoreSetting);
            }
        }
        #endregion
        #endregion


        #region 窗型材系列-状态流
        #region 同一窗型的状态检查
        /// <summary>
        /// This gate reloads the series row and throws if the action is not allowed. Approve uses
        /// step 1, UnApprove 2, PostInUse 3 and UnPostInUse 4. Any other step value only checks
        /// that the series exists.
        /// </summary>
        private void WPFactorySeries_CheckStatus(
            DALExecuteArgs args,
            t_BigID FactorySeriesID,
            int Step)
        {
            DataTable ldtbFactory = null;

            #region 判断是否允许执行当前动作
            ldtbFactory = this.drb.WPFactorySeries_Get(args, FactorySeriesID);
            // The row may have been deleted since the caller loaded it, so a missing row stops
            // every step here.
            if (ldtbFactory == null || ldtbFactory.Rows.Count == 0)
            {//数据不存在
                throw new Exception("窗型材系列已不存在。");
            }

            //用审核状态决定是否允许更改。
            int ApproveStatus;
            // A DBNull approval status is treated as 0. The checks below therefore treat a series
            // with no status like one whose status is 0.
            if (ldtbFactory.Rows[0]["ApproveStatus"] != DBNull.Value)
            {
                ApproveStatus = Convert.ToInt32(ldtbFactory.Rows[0]["ApproveStatus"]);
            }
            else
            {
                ApproveStatus = 0;
            }
            bool bIsLock;
            // A DBNull PostInUse is read as not in use (unlocked).
            if (ldtbFactory.Rows[0]["PostInUse"] != DBNull.Value)
            {
                bIsLock = Convert.ToBoolean(ldtbFactory.Rows[0]["PostInUse"]);
            }
            else
            {
                bIsLock = false;
            }
            // Submitting for approval is refused only when the status is 2. Any other status,
            // including 0, may be submitted again.
            if (Step == 1)//提交审核
            {
                if (ApproveStatus == 2)// 2 为通过状态
                {
                    throw new TSDbException(84004);
                }
            }
            else if (Step == 2)//撤消审核
            {
                // The lock is tested before the status here, but after it in step 3. So for status
                // 0 with PostInUse true, step 2 throws 84005 and step 3 throws 84006.
                if (bIsLock)
                {
                    throw new TSDbException(84005);
                }
                if (ApproveStatus == 0)
                {
                    throw new TSDbException(84006);
                }
            }
            else if (Step == 3)//投入生产
            {
                if (ApproveStatus == 0)
                {
                    throw new TSDbException(84006);
                }
                if (bIsLock)
                {
                    throw new TSDbException(84005);
                }
            }
            else if (Step == 4)//撤消投入生产
            {
                // Withdrawing from use ignores approval status and requires only that the series
                // is currently in use.
                if (!bIsLock)
                {
                    throw new TSDbException(84007);
                }
            }
            else if (Step == 5)
            {
                if (bIsLock)
                {
                    throw new TSDbException(84005);
                }
                if (ApproveStatus == 2)
                {
                    throw new TSDbException(84004);
                }
            }
            #endregion
        }
        #endregion

        public void WPFactorySeries_Approve(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            // The status check runs first, so a disallowed transition throws before drb is asked
            // to change anything.
            this.WPFactorySeries_CheckStatus(args, FactorySeriesID, 1);
            drb.WPFactorySeries_Approve(args, FactorySeriesID);
        }

        public void WPFactorySeries_UnApprove(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            // Step 2 requires the series to be out of use and to have a non-zero status.
            this.WPFactorySeries_CheckStatus(args, FactorySeriesID, 2);
            drb.WPFactorySeries_UnApprove(args, FactorySeriesID);
        }

        public void WPFactorySeries_PostInUse(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            // Step 3 requires a non-zero status and the series not yet in use.
            this.WPFactorySeries_CheckStatus(args, FactorySeriesID, 3);
            drb.WPFactorySeries_PostInUse(args, FactorySeriesID);
        }

        public void WPFactorySeries_UnPostInUse(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            // Step 4 only requires the series to be in use.
            this.WPFactorySeries_CheckStatus(args, FactorySeriesID, 4);
            drb.WPFactorySeries_UnPostInUse(args, FactorySeriesID);
        }
        #endregion

        #region Lock/Unlock
        public void WPFactorySeries_Lock(
            DALExecuteArgs args,
            t_BigID SessionID,
            ref t_BigID LockerID,
            t_BigID FactorySeriesID)
        {
            // LockerID is passed by ref, so the drb call can hand back a locker ID to the caller.
            drb.WPFactorySeries_Lock(args, SessionID, ref LockerID, FactorySeriesID);
        }
        public void WPFactorySeries_UnLock(
            DALExecuteArgs args,
            t_BigID SessionID,
            t_BigID FactorySeriesID)
        {
            // Unlocking here is by series ID and session, while the method below unlocks by locker
            // ID.
            drb.WPFactorySeries_UnLock(args, SessionID, FactorySeriesID);
        }

        //当前用户和窗类别执行解锁
        public void WPFactorySeries_UnLockByLockerID(
            DALExecuteArgs args,
            t_BigID SessionID,
            t_BigID LockerID)
        {
            drb.WPFactorySeries_UnLockByLockerID(args, SessionID, LockerID);
        }
        #endregion

        #region WPFactorySeries_Update Process

        public void WPFactorySeries_UpdateIsUseProduceSetting(
            DALExecuteArgs args,
            t_BigID SessionID,
            t_BigID FactorySeriesID,
            t_Bool IsUseProduceSetting,
            t_Float ProduceTrackTwoDiff,
            t_Float ProduceTrackThreeDiff)
        {
            // The three produce-setting flags and track differences are passed through unchanged,
            // together with the session ID.
            drb.WPFactorySeries_UpdateIsUseProduceSetting(
                args,
                SessionID,
                FactorySeriesID,
                IsUseProduceSetting,
                ProduceTrackTwoDiff,
                ProduceTrackThreeDiff);
        }

        public void WPFactorySeries_UpdateIsUseProduceConnectSetting(
            DALExecuteArgs args,
            t_BigID SessionID,
            t_BigID FactorySeriesID,
            t_Bool IsUseProduceConnectSetting)
        {
            drb.WPFactorySeries_UpdateIsUseProduceConnectSetting(
                args,
                SessionID,
                FactorySeriesID,
                IsUseProduceConnectSetting);
        }
        public void WPFactorySeries_UpdateIsUseProduceLockSetting(
            DALExecuteArgs args,
            t_BigID SessionID,
            t_BigID FactorySeriesID,
            t_Bool IsUseProduceLockSetting)
        {
            drb.WPFactorySeries_UpdateIsUseProduceLockSetting(
                args,
                SessionID,
                FactorySeriesID,
                IsUseProduceLockSetting);
        }
        #endregion

        #region 窗型材系列-隔断生产配置-禁用隔断机配置
        #region WPFactorySeriesForbidUnit_Insert
        public void WPFactorySeriesForbidUnit_Insert(
            DALExecuteArgs args,
            t_BigID FactorySeriesID,
            t_BigID UnitProgramID)
        {
            // Insert and delete take the same series and unit program pair, so the delete undoes
            // an earlier insert of that pair.
            drb.WPFactorySeriesForbidUnit_Insert(args, FactorySeriesID, UnitProgramID);
        }
        #endregion

        #region WPFactorySeriesForbidUnit_Delete
        public void WPFactorySeriesForbidUnit_Delete(
            DALExecuteArgs args,
            t_BigID FactorySeriesID,
            t_BigID UnitProgramID)
        {
            drb.WPFactorySeriesForbidUnit_Delete(args, FactorySeriesID, UnitProgramID);
        }
        #endregion

        #endregion

        #region 型材包裹下窗型管理-就地更改是否使用.

        public void WPFactorySeries_UpdateFittingUse(
            DALExecuteArgs args,
            t_nDesc FactorySeriesIDs,
            t_Bool IsUseFittingPackage)
        {
            // Several series are changed at once. Their IDs arrive as one text value and are
            // handed on as they are.
            drb.WPFactorySeries_UpdateFittingUse(args,
                FactorySeriesIDs,
                IsUseFittingPackage);
        }

        public void WPFactorySeries_UpdateFittingBomUse(
        DALExecuteArgs args,
        t_nDesc FactorySeriesIDs,
        t_Bool IsUseFittingPackageLimit)
        {
            drb.WPFactorySeries_UpdateFittingBomUse(args,
                FactorySeriesIDs,
                IsUseFittingPackageLimit);
        }
        #endregion

        #region 窗型材系列-为报价或生产启用独立的生产配置
        public void WPFactorySeries_IsUseProduceSetting(
            DALExecuteArgs args,
            t_BigID SessionID,
            t_BigID InvoiceDetailID,
            ref t_Bool IsUseProduceSetting)
        {
            // The flag for the invoice detail comes back through the ref parameter, since the
            // method has no return value.
            this.drb.WPFactorySeries_GetInvoiceDetailIsUseProduceSetting(
                args,
                SessionID,
                InvoiceDetailID,
                ref IsUseProduceSetting);
        }
        #endregion

        #region 窗型材系列停用启用
        public void WPFactorySeries_Forbid(
            DALExecuteArgs args,
            t_BigID FactorySeriesID)
        {
            // Forbid takes one series ID, while UnForbid below takes a text value of IDs, so
            // re-enabling can cover several series in one call.
            drb.WPFactorySeries_Forbid(args, FactorySeriesID);
        }

        public void WPFactorySeries_UnForbid(
            DALExecuteArgs args,
            t_nDesc FactorySeriesIDStr)
        {
            drb.WPFactorySeries_UnForbid(args, FactorySeriesIDStr);
        }
        #endregion
    }
}
