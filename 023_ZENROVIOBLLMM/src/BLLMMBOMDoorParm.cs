/*
 * Business rules for door BOM parameters, each operation passed through to the data-access object
 * created in the constructor. Insert and Update normalise nullable flags and validate permission,
 * code, duplicates, meaning and code-class state before they write. Delete blocks parameters that
 * are in use or referenced before it writes. Insert, Update and Delete each run the write together
 * with ReCreateView4Single in one DBHelper.ExecInTrans transaction, and Insert and Delete then
 * clear the cached MMBOMHeaderParmColumnValue selection. Read methods return their DataTable
 * through args.SelectResult. VerifyParmDigitsType compares edited rows with the stored ones to
 * build a warning message.
 */
using System;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALMM;
using System.Data;
using ZENROVIO.DBWork;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLIM;
using ZENROVIO.IBLLMM;
using ZENROVIO.DALFactoryMM;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IBLLWP;
using ZENROVIO.IBLLSL;
using ZENROVIO.IBLLSM;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IBLLSN;
using ZENROVIO.IBLLPT;
using ZENROVIO.IBLLBL;

namespace ZENROVIO.BLLMM
{
    public class BLLMMBOMDoorParm : BLLObjectBase, IBLLMM.IBLLMMBOMDoorParm
    {
        /// <summary>
        /// Data-access object for door parameters, built by DataOpeartion in the constructor; every
        /// method in this class reads and writes through it.
        /// </summary>
        public IDALMMBOMDoorParm mMMBOMDoorParm;
        public BLLMMBOMDoorParm()
        {
            mMMBOMDoorParm = (IDALMMBOMDoorParm)(DataOpeartion.CreateMMBOMDoorParm());
        }

        /// <summary>
        /// Returns the method name for a numeric operation code; any code not listed here yields an
        /// empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string result = "";

            switch (iSPType)
            {
                case 34900:
                    result = "Delete";
                    break;
                case 34901:
                    result = "Insert";
                    break;
                case 34902:
                    result = "Update";
                    break;
                case 85201:
                    result = "GetTable";
                    break;
                case 34903:
                    result = "ParmTemplateUpdate";
                    break;
                case 34904:
                    result = "GetParmView";
                    break;
                case 34905:
                    result = "GetIsConcernHistoryPrice";
                    break;
                case 34906:
                    result = "VerifyParmDigitsType";
                    break;
                case 34907:
                    result = "GetUsedParm";
                    break;
                case 34908:
                    result = "SetParmShowInWorkProcess";
                    break;
                case 34909:
                    result = "Forbidden";
                    break;
                case 34910:
                    result = "UnForbidden";
                    break;
                case 34911:
                    result = "ReCreateView";
                    break;
            }

            return result;
        }

        public void Insert(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, ref t_BigID BOMDoorParmID, t_nCode BOMParmCode, t_nDesc BOMParmName, t_Bool DoorParmIsNCode, t_ID NCodeClassID, t_Status NCodeRefMember, t_Status DoorParmDBType, t_Status ItemAttribRefType, t_ID ControlType, t_nCode ParmCodeContent, t_Desc FormatString, t_Bool IsDisplay, t_Status EditorRow, t_Status EditorColumn, t_Status EditorWidth, t_Status ParamType, t_nDesc Description, t_Status DoorParmUseType, t_Formula BOMDoorParmFormula, t_Status ParmDigitsType, t_Bool CaculateCanEdit, t_Bool IsConcernHistoryPrice, t_nDesc DefaultValue, t_Bool IsReadOnly, t_BigID ClassifyOptionID, t_Bool CanEditFree, t_Bool DoorParmShowImage, t_Bool IsDisplayInFutureHome)
        {
            // Customers who see SOLRELIA and are not on the material factory app may be blocked from
            // adding, editing or deleting parameters by customer type. Each action raises its own
            // error code, 90005, 90003 or 90004.
            if (PermissionControl.DisplaySOLRELIA && !PermissionControl.App_MaterialFactory)
            {
                if (mMMBOMDoorParm.CheckCustomerType(args, new t_ID(PermissionControl.CustomerType)))
                    throw new TSDbException(90005);
            }

            // Nullable inputs are filled in before validation and the write; ParmDigitsType is
            // filled before the next line reads ParmDigitsType.Value.Value.
            IsConcernHistoryPrice.IsNullToZero();
            NCodeRefMember.IsNullToZero();
            ParmDigitsType.IsNullToZero();
            // FormatString is always derived from the digit count and overrides any value the
            // caller passed in, e.g. 2 becomes "0.00".
            FormatString.Value = PowOfTen(ParmDigitsType.Value.Value);
            CaculateCanEdit.IsNullToZero();
            IsDisplayInFutureHome.IsNullToZero();
            // In Insert a missing IsDisplay defaults to 1, so new parameters are shown unless the
            // caller says otherwise; Update fills it with zero instead.
            if (IsDisplay.Value == null)
                IsDisplay.SetValueWithObject(1);

            if (string.IsNullOrEmpty(BOMParmCode.Value))
            {
                throw new Exception("编码不能为空。");
            }
            // Use type 1 means the parameter references a code class, so a class ID of null or 0
            // is rejected, with the parameter name in the message.
            if (DoorParmUseType.Value == 1)
            {
                if (NCodeClassID.Value == null || NCodeClassID.Value == 0)
                {
                    throw new Exception("请选择参数[" + BOMParmName.Value.TrimEnd() + "]所引用的编码项目！");
                }
            }
            // ClassifyOptionID is only kept for code class 3; for any other class the default
            // value is what reaches the data layer.
            if (NCodeClassID.Value != 3)
            {
                ClassifyOptionID = default(t_BigID);
            }

            CommonHelper.CodeCheckSQLWord(BOMParmCode.Value.ToString());

            // When a parameter with the same code or name exists, the matching rows are read back
            // from args.SelectResult; filtering on Forbidden=1 picks the message that points the
            // user at the forbidden-parameter list.
            if (mMMBOMDoorParm.VerifyIfExists(args, BOMDoorParmID, BOMParmCode, BOMParmName))
            {
                object dt = args.SelectResult;
                DataView dv = ((DataTable)dt).DefaultView;
                dv.RowFilter = "Forbidden=1";
                if (dv.Count > 0)
                    throw new Exception("该参数编码或者参数名称已存在且已禁用，添加失败！请点击[禁用的参数列表]并取消禁用。");
                else
                    throw new Exception("该参数编码或者参数名称已存在，添加失败！");
            }

            // A meaning of "0" (after trimming) is exempt from the uniqueness check; any other
            // meaning may belong to only one parameter.
            if (ParmCodeContent.Value.TrimEnd() != "0")
            {
                if (mMMBOMDoorParm.VerifyParmCodeContentIsUsed(args, BOMDoorParmID, ParmCodeContent))
                    throw new Exception("该参数含义已被其他参数使用，添加失败！");
            }

            if (DoorParmUseType.Value == 1)
            {
                if (mMMBOMDoorParm.VerifyNCodeClassIsForbidden(args, NCodeClassID))
                {
                    throw new Exception("该参数所关联的编码项目已禁用，添加失败！请先打开[编码项目]，取消对相关项目的禁用。");
                }
            }

            // An anonymous method cannot use a ref parameter, so the new ID is captured in this
            // local and copied back to BOMDoorParmID only after the transaction has returned.
            t_BigID NewBOMDoorParmID = default(t_BigID);
            DBHelper.ExecInTransDelegate fun = delegate(DALExecuteArgs Inargs)
            {
                mMMBOMDoorParm.Insert(Inargs, SessionID, LoginName, ref NewBOMDoorParmID, BOMParmCode, BOMParmName, DoorParmIsNCode, NCodeClassID, NCodeRefMember, DoorParmDBType, ItemAttribRefType, ControlType, ParmCodeContent, FormatString, IsDisplay, EditorRow, EditorColumn, EditorWidth, ParamType, Description, DoorParmUseType, BOMDoorParmFormula, ParmDigitsType, CaculateCanEdit, IsConcernHistoryPrice, DefaultValue, IsReadOnly, ClassifyOptionID, CanEditFree, DoorParmShowImage, IsDisplayInFutureHome);
                // The view is rebuilt for the new ID inside the same transaction, so a failure in
                // either step leaves neither applied.
                mMMBOMDoorParm.ReCreateView4Single(Inargs, NewBOMDoorParmID);
            };
            DBHelper.ExecInTrans(args, fun);
            BOMDoorParmID.Value = NewBOMDoorParmID.Value;

            // Clears the cached header parameter column selection so later lookups include the new
            // parameter.
            GetPage.RemoveSelectInfoCache("MMBOMHeaderParmColumnValue");
        }

        public void Update(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID LockerID, t_BigID BOMDoorParmID, t_nCode BOMParmCode, t_nDesc BOMParmName, t_Bool DoorParmIsNCode, t_ID NCodeClassID, t_Status NCodeRefMember, t_Status DoorParmDBType, t_Status ItemAttribRefType, t_ID ControlType, t_nCode ParmCodeContent, t_Desc FormatString, t_Bool IsDisplay, t_Status EditorRow, t_Status EditorColumn, t_Status EditorWidth, t_Status ParamType, t_nDesc Description, t_Status DoorParmUseType, t_Formula BOMDoorParmFormula, t_Status ParmDigitsType, t_Bool CaculateCanEdit, t_Bool IsConcernHistoryPrice, t_nDesc DefaultValue, t_Bool IsReadOnly, t_BigID ClassifyOptionID, t_Bool CanEditFree, t_Bool DoorParmShowImage, t_Bool IsDisplayInFutureHome)
        {
            if (PermissionControl.DisplaySOLRELIA && !PermissionControl.App_MaterialFactory)
            {
                bool isCustomerType = mMMBOMDoorParm.CheckCustomerType(args, new t_ID(PermissionControl.CustomerType));
                // The non-short-circuit & means both DAL checks always run. The edit is refused
                // only when the parameter is marked not editable in SOLRELIA and the customer type
                // check also matches.
                if (mMMBOMDoorParm.GetIfCannotEditInSOLRELIA(args, BOMDoorParmID) & isCustomerType)
                    throw new TSDbException(90003);
            }

            IsConcernHistoryPrice.IsNullToZero();
            NCodeRefMember.IsNullToZero();
            ParmDigitsType.IsNullToZero();
            // Same derivation as in Insert: the format string is rebuilt from ParmDigitsType on
            // every update.
            FormatString.Value = PowOfTen(ParmDigitsType.Value.Value);
            CaculateCanEdit.IsNullToZero();
            IsDisplayInFutureHome.IsNullToZero();
            IsDisplay.IsNullToZero();

            if (string.IsNullOrEmpty(BOMParmCode.Value))
            {
                throw new Exception("编码不能为空。");
            }

            // If the stored parameter is already tied to history prices, clearing
            // IsConcernHistoryPrice is refused until the price table values for it are emptied.
            if (mMMBOMDoorParm.GetIsConcernHistoryPrice(args, BOMDoorParmID))
            {
                if (IsConcernHistoryPrice.Value == 0)
                    throw new Exception("参数[" + BOMParmName.Value + "]已在销售价格表中设置值，无法取消关联！\n请先清空价格表中对应该参数的值，再执行取消参数关联操作！");
            }

            if (DoorParmUseType.Value == 1)
            {
                if (NCodeClassID.Value == null || NCodeClassID.Value == 0)
                {
                    throw new Exception("请选择参数[" + BOMParmName.Value.TrimEnd() + "]所引用的编码项目！");
                }
            }
            if (NCodeClassID.Value != 3)
            {
                ClassifyOptionID = default(t_BigID);
            }

            CommonHelper.CodeCheckSQLWord(BOMParmCode.Value.ToString());

            // The stored row is passed as BOMDoorParmID so the existence check can tell duplicates
            // apart from the parameter being edited; the forbidden filter works as in Insert.
            if (mMMBOMDoorParm.VerifyIfExists(args, BOMDoorParmID, BOMParmCode, BOMParmName))
            {
                object dt = args.SelectResult;
                DataView dv = ((DataTable)dt).DefaultView;
                dv.RowFilter = "Forbidden=1";
                if (dv.Count > 0)
                    throw new Exception("该参数编码或者参数名称已存在且已禁用，添加失败！请点击[禁用的参数列表]并取消禁用。");
                else
                    throw new Exception("该参数编码或者参数名称已存在，修改失败！");
            }

            if (ParmCodeContent.Value.TrimEnd() != "0")
            {
                if (mMMBOMDoorParm.VerifyParmCodeContentIsUsed(args, BOMDoorParmID, ParmCodeContent))
                    throw new Exception("该参数含义已被其他参数使用，修改失败！");
            }

            if (DoorParmUseType.Value == 1)
            {
                if (mMMBOMDoorParm.VerifyNCodeClassIsForbidden(args, NCodeClassID))
                {
                    throw new Exception("该参数所关联的编码项目已禁用，修改失败！请先打开[编码项目]，取消对相关项目的禁用。");
                }
            }

            DBHelper.ExecInTransDelegate fun = delegate(DALExecuteArgs Inargs)
            {
                mMMBOMDoorParm.Update(Inargs, SessionID, LoginName, LockerID, BOMDoorParmID, BOMParmCode, BOMParmName, DoorParmIsNCode, NCodeClassID, NCodeRefMember, DoorParmDBType, ItemAttribRefType, ControlType, ParmCodeContent, FormatString, IsDisplay, EditorRow, EditorColumn, EditorWidth, ParamType, Description, DoorParmUseType, BOMDoorParmFormula, ParmDigitsType, CaculateCanEdit, IsConcernHistoryPrice, DefaultValue, IsReadOnly, ClassifyOptionID, CanEditFree, DoorParmShowImage, IsDisplayInFutureHome);
                // Rebuilds the view for this parameter in the same transaction as the update.
                mMMBOMDoorParm.ReCreateView4Single(Inargs, BOMDoorParmID);
            };
            DBHelper.ExecInTrans(args, fun);
        }

        public void Delete(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID LockerID, t_BigID BOMDoorParmID)
        {
            if (PermissionControl.DisplaySOLRELIA && !PermissionControl.App_MaterialFactory)
            {
                if (mMMBOMDoorParm.CheckCustomerType(args, new t_ID(PermissionControl.CustomerType)))
                    throw new TSDbException(90004);
            }

            // Parameters used by bills, or preset ones, cannot be deleted; the message directs the
            // user to forbid them instead.
            if (mMMBOMDoorParm.VerifyIsUsedByInvoice(args, BOMDoorParmID))
                throw new Exception("该参数已使用或者属于系统预设参数，无法删除该参数，可通过禁用功能将其禁用！");

            // The stored row drives two further blocks: a piece-rate split flag of 1, or a
            // reference ID above zero. With no row returned, neither check applies and the delete
            // goes ahead.
            DataTable dt = (DataTable)mMMBOMDoorParm.GetParm(args, BOMDoorParmID);
            try
            {

                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    string parmName = (dr["BOMParmName"].ToString()).TrimEnd();
                    if (dr["IsDividePayment"] != System.DBNull.Value && Convert.ToInt16(dr["IsDividePayment"]) == 1)
                    {
                        throw new Exception("参数[" + parmName + "]已设置为工资计件区分参数，无法删除！\n如需删除请到[工序价格表]取消该参数。");
                    }
                    if (dr["BOMDoorParmRefID"] != System.DBNull.Value && Convert.ToInt64(dr["BOMDoorParmRefID"]) > 0)//关联 不能删除
                    {
                        throw new Exception("该参数已使用或者属于系统预设参数，无法删除该参数，可通过禁用功能将其禁用！");
                    }
                }
            }
            finally
            {
                // The table is disposed in finally, so it is released whether a check throws or
                // passes.
                if (dt != null)
                    dt.Dispose();
            }

            DBHelper.ExecInTransDelegate fun = delegate(DALExecuteArgs Inargs)
            {
                mMMBOMDoorParm.Delete(Inargs, SessionID, LoginName, LockerID, BOMDoorParmID);
                // The view is rebuilt for the deleted ID inside the same transaction as the
                // delete.
                mMMBOMDoorParm.ReCreateView4Single(Inargs, BOMDoorParmID);
            };
            DBHelper.ExecInTrans(args, fun);

            GetPage.RemoveSelectInfoCache("MMBOMHeaderParmColumnValue");
        }
        public void VerifyParmIsUsed(DALExecuteArgs args, t_nDesc BOMDoorParmIDStr)
        {

        }
        public void ParmTemplateUpdate(DALExecuteArgs args, t_nText ParmTemplate)
        {
            mMMBOMDoorParm.ParmTemplateUpdate(args, ParmTemplate);
        }
        /// <summary>
        /// Builds a zero pattern with Pow decimal places: 0 or any negative gives "0", 3 gives "0."
        /// followed by three zeros, i.e. "0.000".
        /// </summary>
        private string PowOfTen(int Pow)
        {
            string strRet = "0";
            int Count = 1;
            if (Pow > 0)
            {
                strRet = "0.";
                while (Count <= Pow)
                {
                    strRet = strRet + "0";
                    Count = Count + 1;
                }
            }
            return strRet;
        }
        /// <summary>
        /// Read methods like this one return their result by placing the DataTable in
        /// args.SelectResult instead of a return value.
        /// </summary>
        public void GetTable(DALExecuteArgs args, t_BigID SessionID, t_nDesc BOMHeaderIDstr)
        {
            DataTable dt = (DataTable)mMMBOMDoorParm.GetTable(args, SessionID, BOMHeaderIDstr);

            args.SelectResult = dt;
        }

        public void GetParmView(DALExecuteArgs args, t_BigID BOMHeaderID, t_BigID BOMDoorHeaderID)
        {
            DataTable dt = (DataTable)mMMBOMDoorParm.GetParmView(args, BOMHeaderID, BOMDoorHeaderID);
            args.SelectResult = dt;
        }

        public void GetIsConcernHistoryPrice(DALExecuteArgs args)
        {
            DataTable dt = (DataTable)mMMBOMDoorParm.GetIsConcernHistoryPrice(args);
            args.SelectResult = dt;
        }
        /// <summary>
        /// For each edited row, loads the stored parameter and lists it when its control type or
        /// digit type changes in a way that may break display of existing values. ReturnMsg stays
        /// at its default when nothing is listed.
        /// </summary>
        public void VerifyParmDigitsType(DALExecuteArgs args, t_Table DTParm, out t_nDesc ReturnMsg)
        {
            ReturnMsg = default(t_nDesc);
            string strMsg = "";
            foreach (DataRow dr in DTParm.Value.Rows)
            {
                // If the stored parameter is not found, both current values stay 0, so a row
                // moving to control type 2 or 3, or to digit type 1 to 4, is reported.
                int ParmDigitsTypeNow = 0;
                int ControlTypeNow = 0;
                Int64 BOMDoorParmID = Convert.ToInt64(dr["BOMDoorParmID"]);
                string strParmName = (dr["BOMParmName"].ToString()).TrimEnd();
                int ParmDigitsType = dr["ParmDigitsType"] == System.DBNull.Value ? 0 : Convert.ToInt32(dr["ParmDigitsType"]);
                int ControlType = dr["ControlType"] == System.DBNull.Value ? 0 : Convert.ToInt32(dr["ControlType"]);

                DataTable dt = (DataTable)mMMBOMDoorParm.GetParm(args, new t_BigID(BOMDoorParmID));
                if (dt.Rows.Count > 0)
                {
                    DataRow drNow = dt.Rows[0];
                    ParmDigitsTypeNow = drNow["ParmDigitsType"] == System.DBNull.Value ? 0 : Convert.ToInt32(drNow["ParmDigitsType"]);
                    ControlTypeNow = drNow["ControlType"] == System.DBNull.Value ? 0 : Convert.ToInt32(drNow["ControlType"]);
                }

                // The checks run in order and each match continues the loop, so a parameter is
                // listed at most once.
                if (ControlTypeNow != 2 && ControlType == 2)
                {
                    AppendAffectedParm(args, ref strMsg, strParmName, BOMDoorParmID);
                    continue;
                }

                if (ControlTypeNow != 3 && ControlType == 3)
                {
                    AppendAffectedParm(args, ref strMsg, strParmName, BOMDoorParmID);
                    continue;
                }

                // Moving from digit type 4 or 0 to 1, 2 or 3 is reported. Example: stored 0 and
                // new 2 is listed; stored 2 and new 3 matches none of the digit checks and is not
                // listed.
                if ((ParmDigitsTypeNow == 4 || ParmDigitsTypeNow == 0) && (ParmDigitsType == 1 || ParmDigitsType == 2 || ParmDigitsType == 3))
                {
                    AppendAffectedParm(args, ref strMsg, strParmName, BOMDoorParmID);
                    continue;
                }

                if (ParmDigitsTypeNow != 1 && ParmDigitsType == 1)
                {
                    AppendAffectedParm(args, ref strMsg, strParmName, BOMDoorParmID);
                    continue;
                }

                if (ParmDigitsTypeNow != 4 && ParmDigitsType == 4)
                {
                    AppendAffectedParm(args, ref strMsg, strParmName, BOMDoorParmID);
                }
            }
            if (strMsg != "")
            {
                // Entries are joined with "\r" after a fixed heading.
                ReturnMsg.Value = "以下参数的修改可能会导致部分单据的参数值无法正常显示，涉及参数如下：\r" + strMsg;
            }
        }
        /// <summary>
        /// Appends "[name]" to the message, with a "\r" before every entry but the first. It adds
        /// the count of production bills using the parameter only when that count is above zero,
        /// e.g. "[A]" then "\r[B]" followed by the count text and 5.
        /// </summary>
        private void AppendAffectedParm(DALExecuteArgs args, ref string strMsg, string strParmName, Int64 BOMDoorParmID)
        {
            if (strMsg != "")
                strMsg += "\r";
            int AffectedPLCount = mMMBOMDoorParm.GetUseParmBillNum(args, new t_BigID(BOMDoorParmID));
            strMsg += "[" + strParmName + "]" + (AffectedPLCount > 0 ? "受影响生产单数为" + AffectedPLCount : "");
        }
        public void GetUsedParm(DALExecuteArgs args)
        {
            DataTable dt = (DataTable)mMMBOMDoorParm.GetUsedParm(args);
            args.SelectResult = dt;
        }
        public void SetParmShowInWorkProcess(DALExecuteArgs args, t_BigID BOMDoorParmID, t_Bool IsShowInWorkProcess)
        {
            mMMBOMDoorParm.SetParmShowInWorkProcess(args, BOMDoorParmID, IsShowInWorkProcess);
        }
        public void Forbidden(DALExecuteArgs args, t_BigID BOMDoorParmID)
        {
            // References from door BOM headers are cancelled and the parameter is forbidden in one
            // transaction, so neither step is kept alone.
            DBHelper.ExecInTransDelegate fun = delegate(DALExecuteArgs Inargs)
            {
                mMMBOMDoorParm.CancelRefBOMDoorHeader(Inargs, BOMDoorParmID);
                mMMBOMDoorParm.Forbidden(Inargs, BOMDoorParmID);
            };
            DBHelper.ExecInTrans(args, fun);
        }
        public void UnForbidden(DALExecuteArgs args,  t_BigID BOMDoorParmID)
        {
            // Unforbidding is a single data-layer call with no transaction wrapper.
            mMMBOMDoorParm.UnForbidden(args, BOMDoorParmID);
        }

        public void ReCreateView(DALExecuteArgs args, t_ID TempID)
        {
            try
            {
                mMMBOMDoorParm.ReCreateView(args);
            }
            catch (Exception e)
            {
                // Any failure is rethrown as a new Exception whose message is the full text of the
                // original, including its stack trace.
                throw new Exception(e.ToString());
            }
        }
    }
}
