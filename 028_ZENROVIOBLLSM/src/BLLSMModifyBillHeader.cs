/*
 * Runs the change-order steps for invoice detail lines: starting a change, cancelling it, and
 * applying for approval. Each public method reads the current detail row through an invoice detail
 * DAL and checks its status columns, throwing on states it refuses. It then packs its inputs into
 * a state or context object and runs that object's callback through ExecuteInTransaction, so the
 * writes commit or roll back together. OnGetSPTypeMethod maps numeric SP type codes to the names
 * of these operations.
 */
using System;
using System.Data;
using ZENROVIO.IBLLSM;
using ZENROVIO.IDALSM;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.DALProfile;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;

namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// BLL:该类型实现对引用该DLL的USER具有开放性（既USER可以具有本类型的实例）
    /// </summary>
    public partial class BLLSMModifyBillHeader : BLLObjectBase, IBLLSMModifyBillHeader
    {
        /// <summary>
        /// 唯一一个单据表头的DAL对象
        /// </summary>
        public IDALSM.IDALSMModifyBillHeader mSMModifyBillHeader;
        /// <summary>
        /// 权限检测ENTITY
        /// </summary>
        public IBLLSBPermission mBLLSBPermission;

        /// <summary>
        /// 构造函数初始化时直接加载本类所产生的对象的DAL及其BLL，确保用户直接调用BLL时能得到具体业务的应用
        /// </summary>
        public BLLSMModifyBillHeader()
        {
            // Both fields are filled here, so the header DAL and the permission object exist
            // before any other method of the instance runs.
            this.mSMModifyBillHeader = (IDALSM.IDALSMModifyBillHeader)CreateModifyBillHeaderDal();
            this.mBLLSBPermission = (IBLLSBPermission)RaiseGetBllObject(1003701);
        }
        /// <summary>
        /// Returns the operation name for an SP type code. For example, 1009902 gives "Approve". A
        /// code not listed matches no case and yields the empty string, not an exception.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sMethodName = "";

            #region 根据SPType获取DAL方法

            switch (iSPType)
            {
                case 1009901:
                    sMethodName = "Insert";
                    break;
                case 1009902:
                    sMethodName = "Approve";
                    break;
                case 1009908:
                    sMethodName = "ApplyModify";
                    break;
                case 1009920:
                    sMethodName = "VerifyBillIsModify";
                    break;
                case 1009906:
                    sMethodName = "BeginModify";
                    break;
                case 1009907:
                    sMethodName = "CancelModify";
                    break;
                case 1009909:
                    sMethodName = "CancelApplyModify";
                    break;
                case 1009904:
                    sMethodName = "GetApproverList";
                    break;
                case 1009921:
                    sMethodName = "GetModifyDiff";
                    break;
                case 1009905:
                    sMethodName = "SetAllModifyInformReaded";
                    break;
                case 1009903:
                    sMethodName = "SetModifyInformReaded";
                    break;

            }
            #endregion

            return sMethodName;
        }

        /// <summary>
        /// 开始修改订单明细
        /// </summary>
        /// <param name="InvoiceDetailID">需改单的订单明细</param>
        /// <param name="ModifyBillHeaderID">返回修改单ID</param>
        public void BeginModify(DALExecuteArgs args, t_BigID InvoiceDetailID, out t_BigID ModifyBillHeaderID)
        {
            // The state object carries the detail ID, the detail DAL and a history BLL into the
            // transaction callback, and its Execute method does the writes.
            BeginModifyState objState = new BeginModifyState();
            objState.HeaderModifier = this;
            objState.HeaderId = InvoiceDetailID;
            objState.DetailAccess = (IDALSMInvoiceDetail)CreateInvoiceDetailDal();
            objState.HistoryAccess = (IBLLSMInvoiceDetailHistory)RaiseGetBllObject(1009910);
            ModifyBillHeaderID = new t_BigID();
            objState.DetailId = new t_BigID();
            // Only the first returned row is checked. An ApproveStatus of 0 makes the method
            // throw, and the message tells the user to unapprove the order and edit it directly.
            System.Data.DataTable dtDetail = (DataTable)GetInvoiceHeaderDetailFew(objState.DetailAccess, args, new t_BigID(), objState.HeaderId);
            if (dtDetail.Rows.Count > 0)
            {
                DataRow drDetail = dtDetail.Rows[0];
                String CustomBrand = drDetail["CustomBrand"].ToString().TrimEnd();
                if (Convert.ToInt16(drDetail["ApproveStatus"]) == 0)
                {
                    throw new Exception("订单明细[" + CustomBrand + "]未回传确认，无需走改单流程，请直接反审核该订单进行修改！");
                }
            }

            // Execute runs inside one transaction, so its writes commit or roll back together.
            DBHelper.ExecInTransDelegate objExecTest = new DBHelper.ExecInTransDelegate(objState.Execute);
            ExecuteInTransaction(args, objExecTest);

            // The out ID is copied from DetailId after the transaction, so it holds whatever value
            // Execute stored there.
            ModifyBillHeaderID.Value = objState.DetailId.Value;

        }


        /// <summary>
        /// 取消修改
        /// </summary>
        /// <param name="InvoiceDetailID">需取消订单</param>
        public void CancelModify(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            // Cancelling depends on the change bill ID stored on the detail row in
            // CurrentModifyBillDetailID. That ID becomes HeaderKey and is used to load the saved
            // history rows.
            CancelModifyState objState = new CancelModifyState();
            objState.HeaderRepository = this;
            objState.InvoiceId = InvoiceDetailID;
            objState.DetailRepository = (IDALSMInvoiceDetail)CreateInvoiceDetailDal();
            objState.HistoryRepository = (IDALSMInvoiceDetailHistory)CreateInvoiceDetailHistoryDal();
            objState.HeaderKey = new t_BigID();
            DataTable dtDetail = (DataTable)GetInvoiceDetailByDetailIdFew(objState.DetailRepository, args, new t_BigID(), objState.InvoiceId);
            objState.HeaderKey.SetValueWithObject(dtDetail.Rows[0]["CurrentModifyBillDetailID"]);
            //获取修改历史数据。
            objState.DetailSerialTable = (DataTable)FetchHistoryDetail(objState.HistoryRepository, args, objState.HeaderKey);
            // When there is both a detail row and history, the values to restore are gathered. The
            // current BOM header and door info IDs come from the detail row, the BOM header ID
            // comes from history, and ItemType becomes ResumeMode.
            if (dtDetail.Rows.Count > 0 && objState.DetailSerialTable.Rows.Count > 0)
            {
                ModifyDetailInfo objModify = new ModifyDetailInfo();
                objModify.Context = objState;
                DataRow drDetail = dtDetail.Rows[0];
                objModify.DetailKeyValue = Convert.ToInt64(drDetail["BOMHeaderID"]);
                // A door info ID that trims to empty gives 0L; for example "42" gives 42 and " "
                // gives 0. An empty or null history BOM header ID is mapped to 0 the same way.
                objModify.DoorKeyValue = drDetail["InvoiceDetailWPDoorInfoID"].ToString().TrimEnd() != ""
                    ? Convert.ToInt64(drDetail["InvoiceDetailWPDoorInfoID"]) : 0L;
                //需要修改的门类型
                object objNewBOMHeaderID = GetHistoryValue(objModify.Context.DetailSerialTable, "BOMHeaderID");
                objModify.HeaderKeyValue = objNewBOMHeaderID == null || objNewBOMHeaderID.ToString() == ""
                    ? 0L : Convert.ToInt64(objNewBOMHeaderID);
                objModify.ResumeMode = Convert.ToInt16(drDetail["ItemType"]);
                // RunResume runs only when the change bill ID is positive; with 0, nothing is
                // restored.
                if (objModify.Context.HeaderKey.Value > 0)
                {
                    DBHelper.ExecInTransDelegate objExecTest1 = new DBHelper.ExecInTransDelegate(objModify.RunResume);
                    ExecuteInTransaction(args, objExecTest1);
                }
            }
            else if (objState.DetailSerialTable.Rows.Count == 0)
            {
                // With no history rows there is nothing to restore, so only the detail's modify
                // status is reset to 0, with an empty change bill ID.
                ChangeInvoiceModifyStatus(objState.DetailRepository, args, objState.InvoiceId, new t_Status(new byte?((byte)0)), new t_BigID());
            }
        }

        /// <summary>
        /// 申请修改
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ApplyerID">申请人</param>
        /// <param name="InvoiceDetailID">需改单的订单明细</param>
        public void ApplyModify(DALExecuteArgs args, t_BigID ApplyerID, t_BigID InvoiceDetailID,
            t_BigID ProducerDepartmentID, t_BigID ReceiverDepartmentID,
            CYSAREX.DWPUB.BLL.t_BigID StockerDepartmentID)
        {
            // The context holds the execute args, the detail ID, and the applicant ID in HeaderId.
            // It is shared with the ApplyModifyDetail callback.
            ApplyModifyContext objContext = new ApplyModifyContext();
            objContext.HeaderModifier = this;
            objContext.HeaderId = ApplyerID;
            objContext.ExecuteArgs = args;
            objContext.DetailId = InvoiceDetailID;
            objContext.DetailRepository = (IDALSMInvoiceDetail)CreateInvoiceDetailDal();
            t_Table tableDiff;
            t_Table tableChineseName;
            t_Table tableItemType;
            // GetModifyDiff fills three difference tables. If all three are empty, the application
            // is refused because the line has no changes.
            GetModifyDiff(objContext.ExecuteArgs, objContext.DetailId, out tableDiff, out tableChineseName, out tableItemType);
            if (tableDiff.Value.Rows.Count == 0 && tableChineseName.Value.Rows.Count == 0 && tableItemType.Value.Rows.Count == 0)
            {
                throw new Exception("该订单明细行没有发生更改，无法提交申请！");
            }

            string strCaption = "";
            string strModifyValue = "";
            string strHistoryValue = "";
            string strModifyDesc = "";
            // Each diff row becomes Caption, HistoryValue and ModifyValue joined by form feeds,
            // and rows are joined by carriage returns. For example, two rows give
            // "Color\fWhite\fRed\rSize\f80\f90". A null table is skipped.
            foreach (DataTable dtDiff in new DataTable[] { tableDiff.Value, tableChineseName.Value, tableItemType.Value })
            {
                if (dtDiff == null)
                {
                    continue;
                }
                foreach (DataRow drDiff in dtDiff.Rows)
                {
                    strCaption = drDiff["Caption"].ToString().TrimEnd();
                    strHistoryValue = drDiff["HistoryValue"].ToString().TrimEnd();
                    strModifyValue = drDiff["ModifyValue"].ToString().TrimEnd();
                    if (!strModifyDesc.Equals(""))
                    {
                        strModifyDesc += "\r";
                    }
                    strModifyDesc += (strCaption + "\f" + strHistoryValue + "\f" + strModifyValue);
                }
            }
            objContext.DiffDescription = new t_nDesc(strModifyDesc);

            // If the detail row is missing, the method returns without applying and without an
            // error.
            DataTable dtDetail = (DataTable)GetInvoiceDetailByDetailIdFew(objContext.DetailRepository, objContext.ExecuteArgs, new t_BigID(), objContext.DetailId);
            if (dtDetail.Rows.Count <= 0)
            {
                return;
            }
            ApplyModifyDetail objApply = new ApplyModifyDetail();
            objApply.Context = objContext;
            DataRow drDetail = dtDetail.Rows[0];
            t_Status vModifyStatus = new t_Status();
            objApply.HeaderId = new t_BigID();
            //初始化申请数据
            int iApproveStatus = drDetail["ApproveStatus"] != System.DBNull.Value ? Convert.ToInt32(drDetail["ApproveStatus"]) : 0;
            bool bAllowProduce = drDetail["IsAllowProduce"] != System.DBNull.Value && Convert.ToBoolean(drDetail["IsAllowProduce"]);
            int iReceiveStatus = Convert.ToInt16(drDetail["InStockStatus"]);
            int iFinishStatus = Convert.ToInt16(drDetail["OutStockStatus"]);
            // All three flags start at 0. SaveFlag becomes 1 when ApproveStatus is 2, ApplyFlag
            // becomes 1 when IsAllowProduce is true, and ResetFlag becomes 1 when either stock
            // status is above 0. For example, ApproveStatus 2, IsAllowProduce false and
            // InStockStatus 1 give SaveFlag 1, ApplyFlag 0 and ResetFlag 1. A DBNull ApproveStatus
            // counts as 0, and a DBNull IsAllowProduce counts as false.
            objApply.ApplyFlag = new t_Bool(new byte?((byte)0));
            objApply.ResetFlag = new t_Bool(new byte?((byte)0));
            objApply.SaveFlag = new t_Bool(new byte?((byte)0));
            if (iApproveStatus == 2)
            {
                objApply.SaveFlag.Value = new byte?((byte)1);
            }
            if (bAllowProduce)
            {
                objApply.ApplyFlag.Value = new byte?((byte)1);
            }
            if (iReceiveStatus > 0 || iFinishStatus > 0)
            {
                objApply.ResetFlag.Value = new byte?((byte)1);
            }
            // HeaderId takes the current change bill ID from the detail row, so RunApply works on
            // the change bill already linked to this line.
            objApply.HeaderId.SetValueWithObject(drDetail["CurrentModifyBillDetailID"]);
            // A DetailModifyStatus of 2 or 3 causes a refusal, as the message says the application
            // was already submitted. Any other value lets the application proceed.
            vModifyStatus.SetValueWithObject(drDetail["DetailModifyStatus"]);
            //判断是否存在修改申请！
            if (vModifyStatus.Value == 2 || vModifyStatus.Value == 3)
            {
                throw new Exception("该修改申请已提交，无法重复提交修改申请！");
            }

            // RunApply writes within one transaction, using the same execute args as the earlier
            // reads.
            DBHelper.ExecInTransDelegate objExecTest = new DBHelper.ExecInTransDelegate(objApply.RunApply);
            ExecuteInTransaction(objApply.Context.ExecuteArgs, objExecTest);

        }
    }
}
