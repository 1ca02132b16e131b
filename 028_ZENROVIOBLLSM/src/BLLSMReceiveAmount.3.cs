/*
 * Approves and deletes a receive-amount document and its detail lines. Approve reads the header,
 * checks customer permission and whether linked invoices were changed, and runs the bill submit
 * and approve checks. It then collects invoice and auto-receive data into an ApproveState2 and
 * runs its ProcessReceiveAmount inside a transaction. After that it starts an auto refresh for
 * each detail invoice. Delete does the same checks, refuses an approved document, loads its
 * details into a DeleteState and runs ApplyReceiveDetails inside a transaction. Each state object
 * is filled before the transaction starts, so the delegate works only from data fetched here.
 */
using System;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IBLLSM;
using ZENROVIO.IBLLBD;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactorySM;
using ZENROVIO.DALFactoryPM;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DALFactoryIM;
using ZENROVIO.DALFactoryBD;
using System.Transactions;
using ZENROVIO.IDALSM;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.IBLLSL;
using ZENROVIO.IDALBD;
using ZENROVIO.IDALIM;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLSM
{
		/// <summary>
		///类SMReceiveAmount 的摘要说明。
		///类型:业务逻辑类
		///内容:明细
		/// </summary>
		public partial class BLLSMReceiveAmount : BLLObjectBase
		{        
		#region "内部方法"
        /// <summary>
        /// 审核 
        /// </summary>
        public void Approve(DALExecuteArgs args,
                               t_BigID SessionID,
                               t_nUser LoginName,
                               t_BigID ReceiveNo,
                               t_Bool IsIngoreModify,
                               t_Bool IsWebOrder) 
        {
            // The scope carries session, login and receive number into the state object; its
            // DetailRows is read again after the transaction to drive the refresh loop.
            ReceiveAmountScope scope = new ReceiveAmountScope();
            scope.Owner = this;
            scope.DocumentNo = SessionID;
            scope.BatchNo = ReceiveNo;
            scope.OperatorID = LoginName;
            // A null flag becomes 0, so the later Value == 0 test treats a missing flag as "do not
            // ignore" and runs the modification checks.
            IsIngoreModify.IsNullToZero();
            // DetailRows stays null when no header row is found, which makes the refresh loop at
            // the end return early.
            scope.DetailRows = null;

            #region 取数据
            DataTable Header = (DataTable)FetchHeader(mSMReceiveAmount, args, scope.DocumentNo, scope.OperatorID, scope.BatchNo);
            #endregion
            // A null IsWebOrder becomes 0 (false). True skips both the permission check and the
            // per-invoice refresh.
            IsWebOrder.IsNullToZero();
            bool isWebOrder = Convert.ToBoolean(IsWebOrder.Value);
            // AutoCompleteFlag defaults to 0 and is overwritten only when isMaterialHeader is true
            // and the customer lookup returns a row.
            scope.AutoCompleteFlag = new t_Bool((byte)0);
            bool isMaterialHeader = VerifyMaterialHeader(mSMReceiveAmount, args, scope.BatchNo);

            if (Header != null && Header.Rows.Count > 0)
            {
                ApproveState2 state = new ApproveState2();
                state.Context = scope;
                // Header columns map onto differently named state fields: ReceiveType to
                // HeaderStatus, CustomerNCodeID to OrderID, CurrentAdvanceAmount to
                // RemainingAmount and OriginalReceiveAmount to CreditUsed.
                state.HeaderStatus = new t_Status(Header.Rows[0]["ReceiveType"]);
                state.OrderID = new t_BigID(Header.Rows[0]["CustomerNCodeID"]);
                state.RemainingAmount = new t_Amount(Header.Rows[0]["CurrentAdvanceAmount"]);
                state.CreditUsed = new t_Amount(Header.Rows[0]["OriginalReceiveAmount"]);

                #region 权限检查
                if (!isWebOrder)
                {
                    // The permission is checked for the login read from args, not for the
                    // LoginName parameter.
                    VerifyCustomerPermission(mSBPermissionCustomerData, args, new t_nUser((string)GetLoginName(args)), state.OrderID, new t_Status((byte)4));
                }
                #endregion

                if (isMaterialHeader)
                {
                    DataTable BDCustomerData = (DataTable)GetCustomerCreditInfo(mBDCustomer, args, state.OrderID);
                    // With no customer row, AutoCompleteFlag keeps its default of 0.
                    if (BDCustomerData.Rows.Count > 0)
                    {
                        DataRow customerRow = BDCustomerData.Rows[0];
                        state.Context.AutoCompleteFlag = new t_Bool(Convert.ToByte(customerRow["IsUseOrderCredit"]));
                    }
                }

                #region 取Detail
                // These detail rows are kept on the scope, so the same rows later drive the
                // refresh after the transaction.
                state.Context.DetailRows = (DataTable)FetchDetail(mSMReceiveAmount, args, state.Context.DocumentNo, state.Context.OperatorID, state.Context.BatchNo);
                #endregion

                #region 是否已做其他流程
                if (IsIngoreModify.Value == 0)
                {
                    foreach (DataRow detailRow in state.Context.DetailRows.Rows)
                    {
                        // A DBNull OtherReceiveNo counts as 0. For example, a row with 0 or null
                        // is checked, while a row with 57 is skipped.
                        long otherReceiveNo = detailRow["OtherReceiveNo"] == DBNull.Value ? 0L : Convert.ToInt64(detailRow["OtherReceiveNo"]);
                        if (otherReceiveNo != 0L)
                        {
                            continue;
                        }
                        VerifyHeaderIsModify(args, new t_BigID(detailRow["InvoiceNo"]));
                    }
                }
                #endregion

                #region 审核单据
                t_ID billClassID = new t_ID();
                t_Bool billVersionDone = new t_Bool();
                t_Status approveStatus = new t_Status();
                t_Bool isCompleted = new t_Bool();
                t_Bool isCanceled = new t_Bool();
                t_DTSmall BillDate = new t_DTSmall();
                // A null column leaves the matching t_ value at its default-constructed state.
                DataRow dr = Header.Rows[0];
                if (dr["BDBillClassID"] != DBNull.Value)
                {
                    billClassID.SetValueWithObject(dr["BDBillClassID"]);
                }
                if (dr["BillVersionDone"] != DBNull.Value)
                {
                    billVersionDone.SetValueWithObject(dr["BillVersionDone"]);
                }
                if (dr["ApproveStatus"] != DBNull.Value)
                {
                    approveStatus.SetValueWithObject(dr["ApproveStatus"]);
                }
                if (dr["IsCompleted"] != DBNull.Value)
                {
                    isCompleted.SetValueWithObject(dr["IsCompleted"]);
                }
                if (dr["IsCanceled"] != DBNull.Value)
                {
                    isCanceled.SetValueWithObject(dr["IsCanceled"]);
                }
                if (dr["BillDate"] != DBNull.Value)
                {
                    BillDate.SetValueWithObject(dr["BillDate"]);
                }
                // The submit check gets the stored BillVersionDone. The value is then forced to 1
                // before the approve check, so the two calls see different versions and their
                // order matters.
                SubmitBillVerify(billService, args, state.Context.DocumentNo, state.Context.OperatorID, billClassID, billVersionDone, approveStatus, isCompleted, isCanceled);
                billVersionDone.SetValueWithObject(1);
                ApproveBillVerify(billService, args, state.Context.DocumentNo, state.Context.OperatorID, billClassID, billVersionDone, approveStatus, isCompleted, isCanceled, BillDate);
                #endregion

                #region 取InvoiceHeader
                // InvoiceHeaders is loaded only when ReceiveType is 2; otherwise the delegate gets
                // null.
                state.InvoiceHeaders = null;
                if (state.HeaderStatus.Value == 2)
                {
                    state.InvoiceHeaders = (DataTable)GetInvoiceHeaderByReceiveNo(mSMInvoiceHeaderEX, args, state.Context.BatchNo);
                }
                #endregion
                // Empty tables are set so the delegate receives non-null tables when the
                // auto-receive step below does not run.
                state.InvoiceDetails = new DataTable();
                state.ReceiveDetails = new DataTable();

                #region 获取配置信息
                t_SmallID receiveTypeValueNotWaitReceive = new t_SmallID();
                state.AllowAutoComplete = new t_Bool();
                // Reads the "TSReceiveNot4Invoice" setting into AllowAutoComplete, with a second
                // value returned through receiveTypeValueNotWaitReceive.
                mSBConfig.GetBool(args, state.Context.DocumentNo, new t_Desc("TSReceiveNot4Invoice"), out state.AllowAutoComplete, out receiveTypeValueNotWaitReceive);
                #endregion
                // Auto-receive runs only when the setting is 1 and ReceiveType is 1. It replaces
                // both empty tables through its out parameters.
                if (state.AllowAutoComplete.Value == 1)
                {
                    if (state.HeaderStatus.Value == 1)
                    {
                        BLLSMReceiveAmount_AutoReceiveBill(args, state.Context.BatchNo, state.OrderID, state.CreditUsed, out state.InvoiceDetails, out state.ReceiveDetails);
                    }
                }

                #region Delegate
                // The database writes for approval happen inside ProcessReceiveAmount, which runs
                // under ExecuteInTransaction.
                DBHelper.ExecInTransDelegate task = new DBHelper.ExecInTransDelegate(state.ProcessReceiveAmount);
                #endregion
                #region TransactionExcute
                ExecuteInTransaction(args, task);
                #endregion
            }

            // The refresh is skipped for web orders, and when no header was found because
            // DetailRows is still null.
            if (isWebOrder || scope.DetailRows == null)
            {
                return;
            }
            foreach (DataRow detailRow in scope.DetailRows.Rows)
            {
                t_BigID invoiceNo = new t_BigID(detailRow["InvoiceNo"]);
                // One refresh is started per detail row, so repeated invoice numbers each trigger
                // their own refresh.
                StartAutoRefresh(mBLLAutoFlesh, args, invoiceNo, new t_BigID(), new t_Status((byte)0));
            }
        }
        /// <summary>
        /// 删除 
        /// </summary>
        public void Delete(DALExecuteArgs args, 
                      t_BigID SessionID, 
                      t_nUser LoginName, 
                      t_BigID ReceiveNo,
                      t_Bool IsIngoreModify) 
        {
            // Unlike Approve, this scope names its fields ReceiveId, UserId and SourceId, holding
            // the session, login and receive number.
            DeleteScope scope = new DeleteScope();
            scope.Owner = this;
            scope.ReceiveId = SessionID;
            scope.UserId = LoginName;
            scope.SourceId = ReceiveNo;

            #region 数值校验
            #region 是否已校验
            // A null flag becomes 0, so the modification check below runs by default.
            IsIngoreModify.IsNullToZero();
            #endregion
            #endregion
            #region 是否已做其他流程
            if (IsIngoreModify.Value == 0)
            {
                // This pre-check runs before the header is read, using an empty session id and the
                // login from args. The later detail fetch uses the scope values instead.
                DataTable Detail = (DataTable)FetchDetail(mSMReceiveAmount, args, new t_BigID(), new t_nUser((string)GetLoginName(args)), scope.SourceId);
                foreach (DataRow InvoiceHeader_dr in Detail.Rows)
                {
                    long otherReceiveNo = InvoiceHeader_dr["OtherReceiveNo"] == DBNull.Value ? 0L : Convert.ToInt64(InvoiceHeader_dr["OtherReceiveNo"]);
                    if (otherReceiveNo == 0L)
                    {
                        VerifyHeaderIsModify(args, new t_BigID(InvoiceHeader_dr["InvoiceNo"]));
                    }
                }
            }
            #endregion

            #region 取数据
            // 取出单据
            using (DataTable Header = (DataTable)FetchHeader(mSMReceiveAmount, args, scope.ReceiveId, scope.UserId, scope.ReceiveId.Equals(null) ? scope.SourceId : scope.SourceId))
            #endregion
            {
                #region 判空
                // A missing header means nothing is deleted and no error is raised.
                if (Header != null && Header.Rows.Count > 0)
                {
                    DeleteState state = new DeleteState();
                    state.Args = scope;
                    #region 取Header
                    DataRow dr = Header.Rows[0];
                    #endregion
                    #region 权限检查
                    // Unlike Approve, the permission here is checked for the LoginName parameter,
                    // not the args login.
                    VerifyCustomerPermission(mSBPermissionCustomerData, args, state.Args.UserId, new t_BigID(dr["CustomerNCodeID"]), new t_Status((byte)5));
                    #endregion
                    #region 删除单据
                    #region 判断是否审核
                    // DBNull converts to an empty string, so a null ReceiveType defaults to 1 and
                    // a null ApproveStatus defaults to 0. A stored "2 " is trimmed and read as 2.
                    int pOriginalFlag = dr["ReceiveType"].ToString().TrimEnd() != "" ? Convert.ToInt16(dr["ReceiveType"]) : 1;
                    int pApproveStatus = dr["ApproveStatus"].ToString().TrimEnd() != "" ? Convert.ToInt16(dr["ApproveStatus"]) : 0;
                    #endregion
                    // A null CurrentAdvanceAmount becomes 0.
                    state.Amount = dr["CurrentAdvanceAmount"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr["CurrentAdvanceAmount"]);
                    state.DocumentKey = new t_BigID(dr["CustomerNCodeID"]);
                    state.DocStatus = new t_Status((byte)0);
                    // DocStatus is set from ReceiveType and decides below whether invoice headers
                    // are loaded.
                    state.DocStatus.SetValueWithObject(pOriginalFlag);
                    // An approved document (ApproveStatus 2) throws before any details are loaded
                    // or any write starts.
                    if (pApproveStatus == 2)
                    {
                        throw new Exception("该收款单已审核，请先反审收款后再执行删除操作！");
                    }
                    #region 取Detail
                    // The receive details and their source details are both loaded before the
                    // transaction so ApplyReceiveDetails can use them.
                    state.DetailTable = (DataTable)FetchDetail(mSMReceiveAmount, args, state.Args.ReceiveId, state.Args.UserId, state.Args.SourceId);
                    state.LineRows = (DataTable)FetchReceiveDetailSourceDetail(receiveDetailSource, args, state.Args.SourceId);
                    #endregion
                    #region 取InvoiceHeader
                    state.InvoiceTable = null;
                    // Invoice headers are loaded only when ReceiveType is 2; otherwise
                    // InvoiceTable stays null.
                    if (state.DocStatus.Value == 2)
                    {
                        state.InvoiceTable = (DataTable)GetInvoiceHeaderByReceiveNo(mSMInvoiceHeaderEX, args, state.Args.SourceId);
                    }
                    #endregion
                    #region Delegate
                    // The deletion writes happen inside ApplyReceiveDetails, which runs in the
                    // transaction opened by ExecuteInTransaction.
                    DBHelper.ExecInTransDelegate task = new DBHelper.ExecInTransDelegate(state.ApplyReceiveDetails);
                    #endregion
                    #region TransactionExcute
                    ExecuteInTransaction(args, task);
                    #endregion
                    #endregion
                }
                #endregion
            }
        }

        #endregion    
        

    }

}
