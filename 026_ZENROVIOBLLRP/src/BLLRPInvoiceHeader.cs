/*
 * Supplier invoice header business logic. Each public operation first reads the current header row
 * through the data-layer object and checks status columns in memory. It then passes a delegate to
 * DBHelper.ExecInTrans, and that delegate calls the matching data-layer write with the args it
 * receives. The data-layer object and three bill-coding helpers are created once in the
 * constructor and shared by every operation. OnGetSPTypeMethod maps numeric operation codes to the
 * names of these public methods. Insert also generates the invoice name inside the same delegate
 * that inserts the row.
 */
using System;
using System.Data;

using ZENROVIO.DALProfile;
using ZENROVIO.IDALRP;
using ZENROVIO.DALFactoryRP;


using ZENROVIO.IBLLBD;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.BLLRP
{
    /// <summary>
    /// 供应商发票表头业务逻辑。
    /// </summary>
    public class BLLRPInvoiceHeader : BLLObjectBase
    {
        /// <summary>
        /// Data-layer object for the invoice header; every read and write in this class goes
        /// through it.
        /// </summary>
        public IDALRPInvoiceHeader mRPInvoiceHeader;

        //业务基础
        public IBLLBDBill mBDBill;
        /// <summary>
        /// Bill-coding helpers, used only by Insert to build or verify the invoice name after the
        /// row has been inserted.
        /// </summary>
        public IBLLBDBillCoding mBDBillCoding;
        public IBLLBDBillCodingRule mBDBillCodingRule;

        /// <summary>
        /// All fields are filled here, so a new instance is ready for any operation. The three
        /// business objects come from BLLHelper.RaiseGetBLLObjectEvent keyed by numeric IDs and are
        /// cast to the interfaces the fields expect.
        /// </summary>
        public BLLRPInvoiceHeader()
        {
            //数据层工厂
            mRPInvoiceHeader = (IDALRPInvoiceHeader)DataOpeartion.CreateRPInvoiceHeader();

            //业务层工厂引用
            mBDBill = (IBLLBDBill)BLLHelper.RaiseGetBLLObjectEvent(1009900);

            mBDBillCoding = (IBLLBDBillCoding)BLLHelper.RaiseGetBLLObjectEvent(39401);
            mBDBillCodingRule = (IBLLBDBillCodingRule)BLLHelper.RaiseGetBLLObjectEvent(39500);
        }

        /// <summary>
        /// Returns the method name for an operation code. Codes 1020605 and 1020606 are not listed,
        /// so they fall to the default empty string like any other unknown code.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strMethod;

            //分析字段
            switch (iSPType)
            {
                case 1020600:
                    strMethod = "BLLRPInvoiceHeader_Insert";
                    break;
                case 1020601:
                    strMethod = "BLLRPInvoiceHeader_Update";
                    break;
                case 1020602:
                    strMethod = "BLLRPInvoiceHeader_Delete";
                    break;
                case 1020603:
                    strMethod = "BLLRPInvoiceHeader_Approve";
                    break;
                case 1020604:
                    strMethod = "BLLRPInvoiceHeader_UnApprove";
                    break;
                case 1020607:
                    strMethod = "BLLRPInvoiceHeader_Cancel";
                    break;
                case 1020608:
                    strMethod = "BLLRPInvoiceHeader_UnCancel";
                    break;
                case 1020609:
                    strMethod = "BLLRPInvoiceHeader_GetRPInvoiceSupplier";
                    break;
                default:
                    strMethod = "";
                    break;
            }

            return strMethod;
        }

        #region 新增

        /// <summary>
        /// InvoiceNo and InvoiceName are outputs, filled only after ExecInTrans returns. CurrencyID
        /// and ExchangeRate are inputs, but they are overwritten whenever the data layer reports a
        /// default currency.
        /// </summary>
        public void BLLRPInvoiceHeader_Insert(
                            DALExecuteArgs args,
                            out t_BigID InvoiceNo,
                            out t_nDesc InvoiceName,
                            t_BigID SupplierNCodeID,
                            t_BigID DepartmentNCodeID,
                            t_ID CurrencyID,
                            t_Float ExchangeRate,
                            t_DTSmall PaymentDeadline,
                            t_DTSmall ReceiveDeadline,
                            t_BigID SMInvoiceNo,
                            t_nDesc Description,
                            t_nUser MarkUser,
                            t_BigID MarkUserNCodeID,
                            t_nUser MakeOutMan,
                            t_BigID MakeOutManNCodeID,
                            t_DTSmall BillDate,
                            t_BigID ReceiveNo,
                            t_BigID StockBillNo,
                            t_ID BDBillClassID
            )
        {
            DataTable dtCurrency = null;
            DataRow drCurrency = null;
            DataTable dtBillCoding;
            DataTable dtBillDate;
            DataRow dr;
            t_Table BillClassTable;
            t_Table BillDateTable;
            t_Desc BillNoField;
            t_BigID NewInvoiceNo;
            t_nDesc NewInvoiceName;

            DBHelper.ExecInTransDelegate deleCallBack;

            // Both outputs start as empty wrappers and receive real values only at the end of the
            // method.
            InvoiceNo = new t_BigID();
            //初始化返回参数
            InvoiceName = new t_nDesc("");

            #region 参数判读和默认
            // The same three text inputs go through IsNullToEmpty in Update, so both paths hand
            // the data layer the same shape of values.
            Description.IsNullToEmpty();
            MarkUser.IsNullToEmpty();
            MakeOutMan.IsNullToEmpty();
            #endregion

            try
            {

                #region 币别处理
                // Only the first default-currency row is used. When it exists, its CurrencyID and
                // ExchangeRate replace whatever the caller passed. When the table has no rows, the
                // caller's values are kept.
                if ((dtCurrency = (DataTable)mRPInvoiceHeader.GetDefaultCurrency(args)).Rows.Count > 0)
                {

                    drCurrency = dtCurrency.Rows[0];

                    CurrencyID.Value = Convert.ToInt32(drCurrency["CurrencyID"]);

                    //汇率不用注入
                    ExchangeRate.Value = Convert.ToDecimal(drCurrency["ExchangeRate"]);

                }
                #endregion

            }
            finally
            {
                // Runs even if a conversion above throws, for example Convert.ToInt32 on a DBNull
                // CurrencyID, so the table is always disposed.
                if (dtCurrency != null)
                    dtCurrency.Dispose();
                dtCurrency = null;

            }

            #region 获取表结构
            // The bill class table and the field name "InvoiceNo" tell the coding rule which bill
            // definition and which key column to number.
            dtBillCoding = (DataTable)mBDBillCoding.GetBDBillClass(args, BDBillClassID);
            BillClassTable = new t_Table(dtBillCoding);
            BillNoField = new t_Desc("InvoiceNo");

            // Builds a one-row table with a single BillDate column for the coding rule. When
            // BillDate has no value, the cell stays DBNull, but the row is still added, so the
            // rule always receives exactly one row.
            dtBillDate = new DataTable();
            dtBillDate.Columns.Add("BillDate", typeof(DateTime));

            dr = dtBillDate.NewRow();

            DateTime? dtDate;
            dtDate = BillDate.Value;

            if (dtDate.HasValue)
            {
                dr["BillDate"] = dtDate.Value;
            }

            dtBillDate.Rows.Add(dr);
            // Marks the row as Unchanged, so the table carries no pending-add state when it is
            // passed on.
            dtBillDate.AcceptChanges();

            BillDateTable = new t_Table(dtBillDate);
            #endregion

            // Declared outside the delegate so the anonymous method captures them. Values written
            // inside the transaction are then readable after ExecInTrans returns.
            NewInvoiceNo = new t_BigID();
            NewInvoiceName = new t_nDesc();

            deleCallBack = delegate(DALExecuteArgs o)
            {
                // BDBillNo is always passed as 0 to the insert; IsVerifyOK is filled by the coding
                // rule but not read afterwards.
                t_BigID BDBillNo = new t_BigID(0L);
                t_ID BillCodingID = new t_ID();
                t_Bool IsVerifyOK = new t_Bool();

                // The data layer returns the generated key through NewInvoiceNo. That key is then
                // handed to the coding rule and to the final name update.
                this.mRPInvoiceHeader.Insert(o, out NewInvoiceNo, BDBillNo, SupplierNCodeID, DepartmentNCodeID, CurrencyID, ExchangeRate, PaymentDeadline, ReceiveDeadline,
                                                    SMInvoiceNo, Description, MarkUser, MarkUserNCodeID, MakeOutMan, MakeOutManNCodeID, ReceiveNo, StockBillNo, BDBillClassID);

                //订单编码
                this.mBDBillCodingRule.CreateBillCoding_New(o, new t_BigID((long?)BDBillClassID.Value), NewInvoiceNo, BillClassTable, BillDateTable, BillNoField, ref NewInvoiceName, new t_Bool((byte?)0), out IsVerifyOK);

                // Fallback naming: if the coding rule produced null or an empty string, Verify_New
                // derives a name from the bill class and BillDate instead. A non-empty name from
                // the rule skips this step.
                if (NewInvoiceName.Value == null || NewInvoiceName.Value.ToString() == "")
                {
                    this.mBDBillCoding.Verify_New(o, BDBillClassID, BillDate, BillClassTable, ref NewInvoiceName, out BillCodingID);
                }

                // Stores the final name on the new row. The insert, the naming and this update all
                // run inside the one delegate given to ExecInTrans.
                this.mRPInvoiceHeader.RPInvoiceHeaderUpdateBillCoding(o, NewInvoiceNo, NewInvoiceName);
            };

            //注原事务
            DBHelper.ExecInTrans(args, deleCallBack);

            // Copies the captured results into the out parameters. Both stay empty if ExecInTrans
            // throws.
            InvoiceNo.Value = NewInvoiceNo.Value;

            InvoiceName.Value = NewInvoiceName.Value;
        }
        #endregion

        #region 编辑
        /// <summary>
        /// InvoiceName is used only for the duplicate-name check. BillDate, ReceiveNo and
        /// StockBillNo are accepted but not passed to the data-layer Update.
        /// </summary>
        public void BLLRPInvoiceHeader_Update(
                            DALExecuteArgs args,
                            t_BigID InvoiceNo,
                            t_nDesc InvoiceName,
                            t_BigID SupplierNCodeID,
                            t_BigID DepartmentNCodeID,
                            t_DTSmall PaymentDeadline,
                            t_DTSmall ReceiveDeadline,
                            t_BigID SMInvoiceNo,
                            t_nDesc Description,
                            t_nUser MarkUser,
                            t_BigID MarkUserNCodeID,
                            t_nUser MakeOutMan,
                            t_BigID MakeOutManNCodeID,
                            t_DTSmall BillDate,
                            t_BigID ReceiveNo,
                            t_BigID StockBillNo
            )
        {
            //获取当前状态判断是否能编辑
            DataTable dtBill = null;
            DataTable dtBillCoding = null;
            t_BigID BDBillNo;
            t_Status ApproveStatus;
            t_Bool IsCanceled;
            t_Bool IsCompleted;
            DataRow dr;

            DBHelper.ExecInTransDelegate deleCallBack;

            BDBillNo = new t_BigID();
            ApproveStatus = new t_Status();
            IsCanceled = new t_Bool();
            IsCompleted = new t_Bool();

            //获得当前单据信息
            try
            {
                // With no header row, no status check runs and the update still proceeds.
                if ((dtBill = (DataTable)mRPInvoiceHeader.GetHeader(args, InvoiceNo)).Rows.Count > 0)
                {
                    int? iApproveStatus;
                    int? iIsCanceled;
                    dr = dtBill.Rows[0];

                    // Convert.ToInt64 throws on a DBNull BDBillNo. The value is read but not used
                    // further in this method.
                    BDBillNo.Value = Convert.ToInt64(dr["BDBillNo"]);

                    ApproveStatus.SetValueWithObject(dr["ApproveStatus"]);
                    IsCompleted.SetValueWithObject(dr["IsCompleted"]);
                    IsCanceled.SetValueWithObject(dr["IsCanceled"]);

                    // Converting to nullable ints makes the check below use lifted comparisons. A
                    // null ApproveStatus makes "> 0" false, while a null IsCanceled makes "!= 0"
                    // true. So status 0 with IsCanceled null is rejected, and status null with
                    // IsCanceled 0 is allowed.
                    if (ApproveStatus.Value == null)
                        iApproveStatus = null;
                    else
                        iApproveStatus = (int)ApproveStatus.Value;

                    if (IsCanceled.Value == null)
                        iIsCanceled = null;
                    else
                        iIsCanceled = (int)IsCanceled.Value;

                    // Editing is allowed only while the bill is unapproved (status 0 or null) and
                    // IsCanceled is exactly 0. IsCompleted is read but plays no part in the
                    // decision.
                    if (iApproveStatus > 0 || iIsCanceled != 0)
                    {
                        throw new Exception("单据当前状态不允许更改，操作被取消。");
                    }
                }
            }
            finally
            {
                if (dtBill != null)
                    dtBill.Dispose();
                dtBill = null;
            }

            #region 参数判读和默认
            Description.IsNullToEmpty();
            MarkUser.IsNullToEmpty();
            MakeOutMan.IsNullToEmpty();
            #endregion

            //检查单据编号是否重复
            try
            {
                // Any row returned for this InvoiceNo and InvoiceName aborts the edit before the
                // transaction starts; what counts as a match is decided by the data layer.
                if ((dtBillCoding = (DataTable)mRPInvoiceHeader.GetHeaderByBillCoding(args, InvoiceNo, InvoiceName)).Rows.Count > 0)
                {
                    throw new Exception("自动编号已存在，修改失败");
                }
            }
            finally
            {
                if (dtBillCoding != null)
                    dtBillCoding.Dispose();
                dtBillCoding = null;
            }

            // Only the header fields listed here reach the data layer; the name is not rewritten
            // by an update.
            deleCallBack = delegate(DALExecuteArgs o)
            {
                //调用DAL更新
                this.mRPInvoiceHeader.Update(o, InvoiceNo, SupplierNCodeID, DepartmentNCodeID, PaymentDeadline, ReceiveDeadline,
                                    SMInvoiceNo, Description, MarkUser, MarkUserNCodeID, MakeOutMan, MakeOutManNCodeID);

            };

            //注原事务
            DBHelper.ExecInTrans(args, deleCallBack);

        }
        #endregion

        #region 删除
        /// <summary>
        /// SessionID and LoginName are accepted but not used in this body.
        /// </summary>
        public void BLLRPInvoiceHeader_Delete(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID InvoiceNo)
        {

            //获得当前状态判断是否能删除
            DataTable dtBill = null;
            DataRow dr;

            DBHelper.ExecInTransDelegate deleCallBack;

            //获得当前单据信息
            try
            {
                // If no header row is found, the check is skipped and Delete is still called.
                if ((dtBill = (DataTable)mRPInvoiceHeader.GetHeader(args, InvoiceNo)).Rows.Count > 0)
                {
                    int? iBillVersionDone;
                    t_Bool BillVersionDone = new t_Bool();
                    t_Status ApproveStatus = new t_Status();
                    t_Bool IsCompleted = new t_Bool();
                    t_Bool IsCanceled = new t_Bool();
                    dr = dtBill.Rows[0];

                    // Each wrapper is set only for a non-DBNull column, otherwise it keeps its
                    // default value.
                    if (dr["BillVersionDone"] != DBNull.Value)
                        BillVersionDone.SetValueWithObject(dr["BillVersionDone"]);

                    if (dr["ApproveStatus"] != DBNull.Value)
                        ApproveStatus.SetValueWithObject(dr["ApproveStatus"]);

                    if (dr["IsCompleted"] != DBNull.Value)
                        IsCompleted.SetValueWithObject(dr["IsCompleted"]);

                    if (dr["IsCanceled"] != DBNull.Value)
                        IsCanceled.SetValueWithObject(dr["IsCanceled"]);

                    // Only BillVersionDone decides. When its Value is null, the lifted comparison
                    // null != 0 is true and the delete is refused, so only an explicit 0 lets it
                    // go ahead. ApproveStatus, IsCompleted and IsCanceled are read but not
                    // checked.
                    if (BillVersionDone.Value == null)
                        iBillVersionDone = null;
                    else
                        iBillVersionDone = (int)BillVersionDone.Value;

                    if (iBillVersionDone != 0)
                    {
                        throw new Exception("所选的订单已审核，无法进行删除！");
                    }
                }
            }
            finally
            {
                if (dtBill != null)
                    dtBill.Dispose();
                dtBill = null;
            }

            deleCallBack = delegate(DALExecuteArgs o)
            {
                this.mRPInvoiceHeader.Delete(o, InvoiceNo);
            };

            //注原事务
            DBHelper.ExecInTrans(args, deleCallBack);

        }
        #endregion

        #region 供应商发票--> 供应商信息查询
        /// <summary>
        /// The result is not returned; it is placed in args.SelectResult for the caller to read.
        /// </summary>
        public void BLLRPInvoiceHeader_GetRPInvoiceSupplier(
                                    DALExecuteArgs args,
                                    t_Bool UseCriteria,
                                    t_Desc SelectTarget,
                                    t_BigDesc Criteria)
        {

            // When UseCriteria is true, SelectTarget and Criteria are passed to the filtered
            // query. Otherwise the parameterless overload returns the unfiltered supplier set.
            if (Convert.ToBoolean(UseCriteria.Value))
            {
                //按条件返回供应商结果集
                args.SelectResult = (DataTable)this.mRPInvoiceHeader.GetRPInvoiceSupplier(args, SelectTarget, Criteria);

            }
            else
                args.SelectResult = (DataTable)this.mRPInvoiceHeader.GetRPInvoiceSupplier(args);

        }
        #endregion

        #region 审核
        /// <summary>
        /// Performs no status check of its own; it only gathers the values that the data-layer
        /// Approve needs.
        /// </summary>
        public void BLLRPInvoiceHeader_Approve(DALExecuteArgs args, t_BigID InvoiceNo)
        {
            DataTable dtBill = null;
            t_BigID BDBillNo;
            t_BigID SMInvoiceNo;
            t_ID BDBillClassID;
            t_Amount InvoiceAmount;
            t_BigID StockBillNo;
            t_Bool IsRedBill;
            t_Amount OriginalInvoiceAmount;
            DBHelper.ExecInTransDelegate deleCallBack;

            BDBillNo = new t_BigID();
            SMInvoiceNo = new t_BigID();
            BDBillClassID = new t_ID();
            InvoiceAmount = new t_Amount();
            StockBillNo = new t_BigID();
            IsRedBill = new t_Bool();
            OriginalInvoiceAmount = new t_Amount();

            //获得单据状态信息
            try
            {
                // If no row is found, every wrapper keeps its default and Approve is still called
                // with them.
                if ((dtBill = (DataTable)mRPInvoiceHeader.GetHeader(args, InvoiceNo)).Rows.Count > 0)
                {

                    BDBillNo.Value = Convert.ToInt64(dtBill.Rows[0]["BDBillNo"]);
                    // SMInvoiceNo and StockBillNo map DBNull to 0. InvoiceAmount,
                    // OriginalInvoiceAmount, IsRedBill and BDBillClassID have no such guard, so a
                    // DBNull in any of them throws here.
                    SMInvoiceNo.Value = Convert.ToInt64(dtBill.Rows[0]["SMInvoiceNo"] == DBNull.Value ? 0 : dtBill.Rows[0]["SMInvoiceNo"]);

                    InvoiceAmount.Value = Convert.ToDecimal(dtBill.Rows[0]["InvoiceAmount"]);
                    OriginalInvoiceAmount.Value = Convert.ToDecimal(dtBill.Rows[0]["OriginalInvoiceAmount"]);

                    StockBillNo.Value = Convert.ToInt64(dtBill.Rows[0]["StockBillNo"] == DBNull.Value ? 0 : dtBill.Rows[0]["StockBillNo"]);
                    IsRedBill.Value = Convert.ToByte(dtBill.Rows[0]["IsRedBill"]);

                    BDBillClassID.Value = Convert.ToInt32(dtBill.Rows[0]["BDBillClassID"]);
                }

            }
            finally
            {
                if (dtBill != null)
                    dtBill.Dispose();
                dtBill = null;
            }

            deleCallBack = delegate(DALExecuteArgs o)
            {
                // The first two arguments are new empty t_BigID values. BDBillNo read above is not
                // passed on.
                this.mRPInvoiceHeader.Approve(o, new t_BigID(), new t_BigID(), InvoiceNo, SMInvoiceNo, BDBillClassID, InvoiceAmount, StockBillNo, IsRedBill, OriginalInvoiceAmount);
            };

            //注原事务
            DBHelper.ExecInTrans(args, deleCallBack);

        }

        #endregion

        #region 反审
        /// <summary>
        /// Unapproving is refused once any payment amount is recorded on the invoice; a DBNull
        /// amount lets it proceed.
        /// </summary>
        public void BLLRPInvoiceHeader_UnApprove(DALExecuteArgs args, t_BigID InvoiceNo)
        {
            DataTable dtBill = null;
            t_BigID BDBillNo;
            DataRow dr;

            DBHelper.ExecInTransDelegate deleCallBack;

            BDBillNo = new t_BigID();

            try
            {
                if ((dtBill = (DataTable)mRPInvoiceHeader.GetHeader(args, InvoiceNo)).Rows.Count > 0)
                {
                    dr = dtBill.Rows[0];

                    BDBillNo.SetValueWithObject(dr["BDBillNo"]);

                    if (dr["AddOriginalPaymentedAmount"] != System.DBNull.Value)
                    {
                        // Any positive AddOriginalPaymentedAmount blocks the operation: 0 passes,
                        // while 150.00 throws.
                        if (Convert.ToDecimal((((dr["AddOriginalPaymentedAmount"] == DBNull.Value) ? (object)0 : dr["AddOriginalPaymentedAmount"]))) > (decimal)0)
                        {
                            throw new System.Exception("已经生成付款单，不能反审。");
                        }
                    }

                }
            }
            finally
            {
                if (dtBill != null)
                    dtBill.Dispose();
                dtBill = null;

            }

            deleCallBack = delegate(DALExecuteArgs o)
            {
                // The two leading arguments are empty t_BigID values and the final argument is a
                // t_Bool set to 1.
                this.mRPInvoiceHeader.UnApprove(o, new t_BigID(), new t_BigID(), InvoiceNo, new t_Bool((byte?)1));
            };

            //注原事务
            DBHelper.ExecInTrans(args, deleCallBack);

        }

        #endregion

        #region 废弃
        /// <summary>
        /// Unlike Update, Delete and Approve, this method does not check the row count. An unknown
        /// InvoiceNo makes Rows[0] throw before anything is written.
        /// </summary>
        public void BLLRPInvoiceHeader_Cancel(DALExecuteArgs args, t_BigID InvoiceNo)
        {
            DataTable dtBill = null;
            DataRow dr;

            DBHelper.ExecInTransDelegate deleCallBack;

            //获得当前单据信息
            try
            {
                dtBill = (DataTable)mRPInvoiceHeader.GetHeader(args, InvoiceNo);

                dr = dtBill.Rows[0];

                int iIsCanceled;
                int iBillVersionDone;

                // A DBNull BillVersionDone or IsCanceled counts as 0, so such a bill may be
                // cancelled.
                if (dr["BillVersionDone"] == DBNull.Value)
                    iBillVersionDone = 0;
                else
                    iBillVersionDone = System.Convert.ToInt32(dr["BillVersionDone"]);

                if (dr["IsCanceled"] == DBNull.Value)
                    iIsCanceled = 0;
                else
                    iIsCanceled = System.Convert.ToInt32(dr["IsCanceled"]);

                // The already-cancelled check comes before the approved check, so a bill that is
                // both reports the cancelled message. Only a value of exactly 1 blocks; any other
                // nonzero value passes.
                if (iIsCanceled == 1)
                {
                    throw new System.Exception("订单[" + InvoiceNo.Value + "]已作废，不能执行作废操作！");
                }

                if (iBillVersionDone == 1)
                {
                    throw new System.Exception("订单[" + InvoiceNo.Value + "]已审核，不能执行作废操作！");
                }
            }
            finally
            {
                if (dtBill != null)
                    dtBill.Dispose();
                dtBill = null;
            }

            deleCallBack = delegate(DALExecuteArgs o)
            {
                this.mRPInvoiceHeader.Cancel(o, InvoiceNo);
            };

            //注原事务
            DBHelper.ExecInTrans(args, deleCallBack);


        }

        #endregion

        #region 反废弃
        /// <summary>
        /// Like Cancel, this reads Rows[0] without a row-count check.
        /// </summary>
        public void BLLRPInvoiceHeader_UnCancel(DALExecuteArgs args, t_BigID InvoiceNo)
        {
            DataTable dtBill = null;
            DataRow dr;

            DBHelper.ExecInTransDelegate deleCallBack;

            //获得当前单据信息
            try
            {
                dtBill = (DataTable)mRPInvoiceHeader.GetHeader(args, InvoiceNo);

                dr = dtBill.Rows[0];

                int iIsCanceled;

                if (dr["IsCanceled"] == DBNull.Value)
                    iIsCanceled = 0;
                else
                    iIsCanceled = System.Convert.ToInt32(dr["IsCanceled"]);

                // Only IsCanceled is checked: 0 or DBNull is refused, and any nonzero value allows
                // the un-cancel. Approval state is not consulted.
                if (iIsCanceled == 0)
                {
                    throw new System.Exception("订单[" + InvoiceNo.Value + "]未作废，不能执行反作废操作！");
                }
            }
            finally
            {
                if (dtBill != null)
                    dtBill.Dispose();
                dtBill = null;
            }

            // The data-layer UnCancel runs through the same ExecInTrans pattern as the other
            // writes in this class.
            deleCallBack = delegate(DALExecuteArgs o)
            {
                //DAL->RP->RPInvoiceHeader
                this.mRPInvoiceHeader.UnCancel(o, InvoiceNo);
            };

            //注原事务
            DBHelper.ExecInTrans(args, deleCallBack);

        }

        #endregion



    }
}
