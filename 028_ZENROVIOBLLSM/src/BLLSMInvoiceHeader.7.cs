/*
 * Business rules for a sales invoice (order) header: copying a header, creating a repair bill from
 * an existing one, saving a receive description, cancelling and un-cancelling, checking whether a
 * code item is forbidden, and reversing completion. Most methods first read the header row through
 * mSMInvoiceHeader and verify customer permission with status 4 for its CustomerNCodeID. They then
 * act and finish with CallStartReFlesh on mBLLAutoFlesh. The copy and repair paths load header
 * values into a state object, run that object's method through ExecuteInTransaction, and
 * afterwards read the new invoice number from an object shared with that state.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;

#region Using

using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;

using ZENROVIO.IBLLSM;

#endregion

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceHeader : BLLObjectBase, IBLLSMInvoiceHeader
    {
        /// <summary>
        /// Copies the header of OldInvoiceNo and its detail rows into a new invoice, returning the
        /// new number and a description; with no source row both outputs stay at their defaults.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyInvoiceHeader(DALProfile.DALExecuteArgs args, t_BigID OldInvoiceNo, out t_BigID InvoiceNo, out t_nDesc InvoiceName)
        {
            // callbackArgs links this instance and args to the transactional callback through
            // state.Owner; its invoiceNo is read back after the transaction to produce InvoiceNo.
            InvoiceCallbackArgs callbackArgs = new InvoiceCallbackArgs();
            callbackArgs.owner = this;
            callbackArgs.executeArgs = args;

            // C# requires out parameters to be assigned before any return, so they are defaulted
            // ahead of the empty-row return below.
            InvoiceName = default(t_nDesc);
            InvoiceNo = default(t_BigID);
            callbackArgs.invoiceNo = default(t_BigID);

            DataTable dtMaster = (DataTable)CallGetHeaderFewCopy(mSMInvoiceHeader, args, OldInvoiceNo);

            // No source header: return without a transaction or a refresh, leaving the outputs at
            // default.
            if (dtMaster.Rows.Count <= 0)
            {
                return;
            }

            // state carries the header values and the detail rows into InsertInvoiceDetails, which
            // runs later inside the transaction.
            InvoiceDetailInsertState state = new InvoiceDetailInsertState();
            state.Owner = callbackArgs;

            DataRow rowData = dtMaster.Rows[0];

            //权限客户处理
            InvokePermissionVerify(mSBPermissionCustomerData, args, new t_nUser((string)GetLoginName(args)), new t_BigID(rowData["CustomerNCodeID"]), new t_Status((byte)4));

            #region 实体属性赋值

            // The copy starts with status 0 and the current time; the remaining properties take
            // old-row columns whose names differ from the property names, so keep each pairing as
            // it stands when editing.
            state.HeaderStatus = new t_Status((byte)0);
            state.HeaderDate = new t_DTSmall(DateTime.Now);
            state.ApprovalStatus = new t_Status(rowData["SalesMode"]);
            state.CustomerId = new t_BigID(rowData["CustomerNCodeID"]);
            state.SalesRepId = new t_BigID(rowData["DepartmentNCodeID"]);
            state.OperatorUser = new t_nUser(rowData["MarkUser"]);
            state.ContractId = new t_BigID(rowData["MarkUserNCodeID"]);
            state.CreatedDate = new t_DTSmall(rowData["ReceiveDeadline"]);
            state.Remarks = new t_BigDesc(rowData["Description"]);
            state.ReferenceNo = new t_nDesc(rowData["ContractNumber"]);
            state.ProjectId = new t_BigID(rowData["SalesTypeNCodeID"]);
            state.ShipToName = new t_nDesc(rowData["CustomConsigneeBy"]);
            state.BillToName = new t_nDesc(rowData["DispatchAddress"]);
            state.ContactName = new t_nDesc(rowData["OrderCustomerAddress"]);
            state.ModifiedDate = new t_DTSmall(rowData["CustomerRequireDate"]);
            state.FooterText = new t_nText(rowData["DescriptionLong"]);
            state.AddressLine = new t_nDesc(rowData["MakeBillEmpNCodeName"]);
            state.StateStatus = new t_Status(rowData["PreferenceBill"]);
            state.CarrierName = new t_nDesc(rowData["EngineeringAddress"]);
            state.ClosingStatus = new t_Status(rowData["ProduceMode"]);
            // InvoiceDesc starts empty here and is only read after the transaction, when it
            // becomes InvoiceName.
            state.InvoiceDesc = default(t_nDesc);

            #endregion

            // Detail rows of the old invoice are fetched before the transaction opens, with a
            // default first id and OldInvoiceNo as the key.
            state.DetailRows = (DataTable)CallGetDetailByInvoiceNoCopy(mSMInvoiceDetail, args, default(t_BigID), OldInvoiceNo);

            #region 过程控制处理

            DALProfile.DBHelper.ExecInTransDelegate call = new DALProfile.DBHelper.ExecInTransDelegate(state.InsertInvoiceDetails);

            // InsertInvoiceDetails runs inside ExecuteInTransaction with the same args.
            ExecuteInTransaction(args, call);

            #endregion

            // Only the Value is copied out, from whatever callbackArgs.invoiceNo holds once the
            // transaction returns.
            InvoiceNo.Value = callbackArgs.invoiceNo.Value;

            InvoiceName.Value = state.InvoiceDesc.Value;

            // Refresh with status 0 for the new invoice, only after the transaction has run.
            CallStartReFlesh(mBLLAutoFlesh, args, InvoiceNo, default(t_BigID), new t_Status((byte)0));
        }
    
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InsertRepaireBill(DALProfile.DALExecuteArgs args, 
            t_BigID OldInvoiceNo,           
            out t_BigID NewInvoiceNo,
            t_Table DTRepaireDetail)
        {
            // context is shared with ImportState: SecondBigId holds the source invoice and
            // FirstBigId is read back as NewInvoiceNo after the transaction.
            InvoiceHeaderContext context = new InvoiceHeaderContext();
            context.Host = this;
            context.SecondBigId = OldInvoiceNo;
            context.ExecuteArgs = args;

            //# 维修参数
            context.DetailTable = DTRepaireDetail.Value;

            NewInvoiceNo = default(t_BigID);
            context.FirstBigId = default(t_BigID);

            // Uses the Insert variant of the header read, not the Copy variant used by
            // CopyInvoiceHeader.
            DataTable dtMaster = (DataTable)CallGetHeaderFewInsert(mSMInvoiceHeader, args, OldInvoiceNo);

            if (dtMaster.Rows.Count <= 0)
            {
                // No source header: NewInvoiceNo stays default and no refresh is started.
                return;
            }

            ImportState state = new ImportState();
            state.Context = context;

            DataRow rowData = dtMaster.Rows[0];

            //权限客户处理
            InvokePermissionVerify(mSBPermissionCustomerData, args, new t_nUser((string)GetLoginName(args)), new t_BigID(rowData["CustomerNCodeID"]), new t_Status((byte)4));

            #region 实体属性赋值

            // Most values are copied from the old row; ApprovalStatus is fixed at 2 and
            // InvoiceNumber starts empty instead of being taken from it.
            state.InvoiceStatus = new t_Status((byte)0);
            state.InvoiceDate = new t_DTSmall(DateTime.Now);
            state.PaymentStatus = new t_Status(rowData["SalesMode"]);
            state.CustomerId = new t_BigID(rowData["CustomerNCodeID"]);
            state.SalesmanId = new t_BigID(rowData["DepartmentNCodeID"]);
            state.CreatorUser = new t_nUser(rowData["MarkUser"]);
            state.ContractId = new t_BigID(rowData["MarkUserNCodeID"]);
            state.DeliveryDate = new t_DTSmall(rowData["ReceiveDeadline"]);
            state.Notes = new t_BigDesc(rowData["Description"]);
            state.ShipToAddress = new t_nDesc(rowData["ContractNumber"]);
            state.ProjectId = new t_BigID(rowData["SalesTypeNCodeID"]);
            state.ContactName = new t_nDesc(rowData["CustomConsigneeBy"]);
            state.ContactPhone = new t_nDesc(rowData["DispatchAddress"]);
            state.ContactEmail = new t_nDesc(rowData["OrderCustomerAddress"]);
            state.DueDate = new t_DTSmall(rowData["CustomerRequireDate"]);
            state.Memo = new t_nText(rowData["DescriptionLong"]);
            state.CurrencyCode = new t_nDesc(rowData["MakeBillEmpNCodeName"]);
            // BillCoding feeds ApprovalComment here, a column that CopyInvoiceHeader does not
            // read.
            state.ApprovalComment = new t_nDesc(rowData["BillCoding"]);
            state.ReferenceNumber = new t_nDesc(rowData["EngineeringAddress"]);
            state.ApprovalStatus = new t_Status((byte)2);
            state.InvoiceNumber = new t_nDesc("");
            state.ClosedStatus = new t_Status(rowData["ProduceMode"]);

            #endregion
                     
            #region 过程控制处理

            DALProfile.DBHelper.ExecInTransDelegate call = new DALProfile.DBHelper.ExecInTransDelegate(state.ImportDetails);

            // ImportDetails runs inside the transaction and has access to context through
            // state.Context.
            ExecuteInTransaction(args, call);

            #endregion

            // The new number is taken from context.FirstBigId after the transaction returns.
            NewInvoiceNo.Value = context.FirstBigId.Value;

            CallStartReFlesh(mBLLAutoFlesh, args, NewInvoiceNo, default(t_BigID), new t_Status((byte)0));
        }

        /// <summary>
        /// 修改订单 接摘要字段
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveReceiveDescription(DALProfile.DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo, t_nDesc ReceiveDescription)
        {
            // The permission check runs only when a header row exists.
            DataTable dtMaster = (DataTable)CallGetSMInvoiceHeaderFew(mSMInvoiceHeader, args, InvoiceNo);

            if (dtMaster.Rows.Count > 0)
            {
                //读取实体内数据
                DataRow rowData = dtMaster.Rows[0];

                //处理权限客户
                InvokePermissionVerify(mSBPermissionCustomerData, args, new t_nUser((string)GetLoginName(args)), new t_BigID(rowData["CustomerNCodeID"]), new t_Status((byte)4));
            }

            // The save is called whether or not a header row was found.
            CallSaveReceiveDescription(mSMInvoiceHeader, args, InvoiceNo, ReceiveDescription);
        }

        /// <summary>
        /// [订单][作废]
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Cancel(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo)
        {
            //读取实体内数据
            DataTable dtMaster = (DataTable)CallGetSMInvoiceHeaderFew(mSMInvoiceHeader, args, InvoiceNo);

            //判断取出的数据是否为空
            if (dtMaster.Rows.Count > 0)
            {
                // The checks below run in a fixed order: already cancelled, then audited, then
                // existing receive records; the first failure throws.
                DataRow rowData = dtMaster.Rows[0];

                //处理权限客户
                InvokePermissionVerify(mSBPermissionCustomerData, args, new t_nUser((string)GetLoginName(args)), new t_BigID(rowData["CustomerNCodeID"]), new t_Status((byte)4));

                // A DBNull flag counts as 0, so a header with no value is treated as not audited.
                int IsVersionDone = rowData["BillVersionDone"] == DBNull.Value ? 0 : Convert.ToInt32(rowData["BillVersionDone"]);

                //判断是否作废
                int IsCancel = rowData["IsCanceled"] == DBNull.Value ? 0 : Convert.ToInt32(rowData["IsCanceled"]);

                if (IsCancel == 1)
                {
                    throw new Exception("订单[" + InvoiceNo.Value + "]已作废，不能执行作废操作！");
                }

                if (IsVersionDone == 1)
                {
                    throw new Exception("订单[" + InvoiceNo.Value + "]已审核，不能执行作废操作！");
                }

                // Any receive record for this invoice blocks cancellation.
                DataTable dt = (DataTable)CallGetReceiveDetail(mSMInvoiceHeader, args, InvoiceNo);

                if (dt.Rows.Count > 0)
                {
                    throw new Exception("订单[" + InvoiceNo.Value + "]已生成收款单，不能执行作废操作！");
                }

                // Cancels only after every check has passed.
                CallCancel(mSMInvoiceHeader, args, InvoiceNo);
            }

            // The refresh uses status 1 here, unlike the status 0 used elsewhere, and runs even
            // when no header row was found.
            CallStartReFlesh(mBLLAutoFlesh, args, InvoiceNo, default(t_BigID), new t_Status((byte)1));
        }

        /// <summary>
        /// [订单][反作废]
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnCancel(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo)
        {
            //读取实体内数据
            DataTable dtMaster = (DataTable)CallGetSMInvoiceHeaderFew(mSMInvoiceHeader, args, InvoiceNo);

            //判断取出的数据是否为空
            if (dtMaster.Rows.Count > 0)
            {
                DataRow rowData = dtMaster.Rows[0];

                //处理权限客户
                InvokePermissionVerify(mSBPermissionCustomerData, args, new t_nUser((string)GetLoginName(args)), new t_BigID(rowData["CustomerNCodeID"]), new t_Status((byte)4));

                // DBNull counts as 0 (not cancelled), so such a header makes the next check throw.
                int IsCancel = rowData["IsCanceled"] == DBNull.Value ? 0 : Convert.ToInt32(rowData["IsCanceled"]);

                if (IsCancel == 0)
                {
                    throw new Exception("订单[" + InvoiceNo.Value + "]未作废，不能执行反作废操作！");
                }

                // Reverses cancellation only for a header flagged as cancelled.
                CallUnCancel(mSMInvoiceHeader, args, InvoiceNo);
            }

            // Refresh with status 0; it also runs when no header row exists.
            CallStartReFlesh(mBLLAutoFlesh, args, InvoiceNo, default(t_BigID), new t_Status((byte)0));
        }

        /// <summary>
        /// 验证项目类别如果是禁用的话 保存失败
        /// </summary>
        /// <param name="args"></param>
        /// <param name="NCodeItemID"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void VerifyNCodeIsForbid(DALProfile.DALExecuteArgs args, t_BigID NCodeItemID)
        {
            // Both values are filled by mIBLLBDNCode.VerifyIfForbid through out parameters.
            t_Bool Ifforbid = default(t_Bool);
            t_nDesc ItemName = default(t_nDesc);
            mIBLLBDNCode.VerifyIfForbid(args, NCodeItemID, out ItemName, out Ifforbid);
            // A true forbid flag throws, so the caller's save stops.
            if (Convert.ToBoolean(Ifforbid.Value))
            {
                // TrimEnd strips trailing spaces from the item name before it goes into the
                // message.
                throw new Exception("[" + ItemName.Value.TrimEnd() + "]已禁用！操作失败！");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnCompleted(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo)
        {
            DataTable dtMaster = (DataTable)CallGetSMInvoiceHeaderFew(mSMInvoiceHeader, args, InvoiceNo);

            //判断取出的数据是否为空
            if (dtMaster.Rows.Count > 0)
            {
                // Reversal requires the invoice to be completed and at least one of the stock,
                // dispatch and collection statuses to be other than 2.
                DataRow rowData = dtMaster.Rows[0];

                //处理权限客户
                InvokePermissionVerify(mSBPermissionCustomerData, args, new t_nUser((string)GetLoginName(args)), new t_BigID(rowData["CustomerNCodeID"]), new t_Status((byte)4));

                int IsDispatch;
                int IsCollect;

                // Each status treats DBNull as 0.
                int IsInStock = rowData["InvoiceInStockStatus"] == DBNull.Value ? 0 : Convert.ToInt32(rowData["InvoiceInStockStatus"]);
                IsDispatch = rowData["InvoiceDispatchStatus"] == DBNull.Value ? 0 : Convert.ToInt32(rowData["InvoiceDispatchStatus"]);
                IsCollect = rowData["GatheringStatus"] == DBNull.Value ? 0 : Convert.ToInt32(rowData["GatheringStatus"]);

                // DBNull counts as not completed, which leads to the exception below.
                bool IsCompleted = rowData["IsCompleted"] == DBNull.Value ? false : Convert.ToBoolean(rowData["IsCompleted"]);

                if (IsCompleted == false)
                {
                    throw new Exception("订单[" + InvoiceNo.Value + "]未结单，不能执行反结单操作！");
                }

                // For example, statuses 2, 2, 1 allow reversal, while 2, 2, 2 reach the else
                // branch and throw.
                if (IsInStock != 2 || IsDispatch != 2 || IsCollect != 2)
                {
                    CallUnCompleted(mSMInvoiceHeader, args, InvoiceNo);
                }
                else
                {
                    throw new Exception("订单[" + InvoiceNo.Value + "]无法反结单！");
                }
            }

            // Refresh with status 0, also reached when no header row exists.
            CallStartReFlesh(mBLLAutoFlesh, args, InvoiceNo, default(t_BigID), new t_Status((byte)0));
        }
    }
}
