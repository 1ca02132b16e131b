/*
 * Allows and reverses shipment for a profile sales invoice, and posts the warehouse transfer bills
 * built from an invoice's detail rows. Both shipment methods follow the same path: load the
 * invoice header, check the caller's customer data permission, parse status columns, validate,
 * then run the args object's Run inside ExecuteInTransaction, and finally call StartAutoFlesh.
 * Each operation puts this instance and its ids into a small scope object that the transaction
 * delegate reads through its Context or Owner field. CreateTransferFromSale resolves four
 * warehouses by name into a BillHelpers instance before PostStockBills runs in a transaction.
 * ExecuteForRows hands header rows to SyncTranslationHeaders in a transaction.
 */
using System;
using System.Data;

using ZENROVIO.BLLCommon;
using ZENROVIO.IDALSM;
using ZENROVIO.IBLLSL;
using ZENROVIO.IBLLSM;
using ZENROVIO.IBLLPT;
using ZENROVIO.IBLLSN;
using ZENROVIO.IBLLSBBase;

using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceMaterialHeader : BLLObjectBase
    {
        #region 成员变量

        #region 允许发货检验

        /// <summary>
        /// 中文信息的模板
        /// </summary>
        private const string cMessageFormat = "由型材销售订单[{0}][{1}]磅码确认生成.";

        #endregion

        #endregion

        #region 业务处理方法

        /// <summary>
        /// 允许发货方法
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="InvoiceNo"></param>
        public void SMInvoiceMaterialHeader_AllowOutStock(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo)
        {
            // 本地临时变量，封装到类中，供委托使用
            AllowOutStockScope scope = new AllowOutStockScope();
            // 关联当前类
            scope.Header = this;
            // InvoiceId receives SessionID and CustomerId receives InvoiceNo. Later the header
            // lookup and StartAutoFlesh use CustomerId as the invoice key, and allowArgs.Run
            // reaches both values through Context.
            scope.InvoiceId = SessionID;
            scope.CustomerId = InvoiceNo;

            // Only the first returned row is used. If no row comes back, no check or update runs,
            // but StartAutoFlesh still runs after the finally block.
            DataTable invoiceData = (DataTable)GetInvoiceHeaderFew(mSMInvoiceHeader, args, scope.CustomerId);
            try
            {
                if (invoiceData.Rows.Count > 0)
                {
                    AllowOutStockArgs allowArgs = new AllowOutStockArgs();
                    allowArgs.Context = scope;

                    // The permission check passes this row's CustomerNCodeID, status 4 and the
                    // login name from args. It runs before any status is read, so a permission
                    // error is raised ahead of every status error below.
                    DataRow invoiceRow = invoiceData.Rows[0];

                    // 检查客户数据权限
                    VerifyCustomerPermission(mSBPermissionCustomerData, args, new t_nUser((string)GetLoginName(args)), new t_BigID(invoiceRow["CustomerNCodeID"]), new t_Status((byte)4));

                    object approveValue = invoiceRow["ApproveStatus"];
                    // Each status column is parsed the same way. DBNull or blank text becomes "0";
                    // otherwise trailing spaces are trimmed, so "2 " gives 2. Text that is not an
                    // integer makes int.Parse throw.
                    int approveStatus = int.Parse(approveValue == DBNull.Value || approveValue.ToString().TrimEnd() == "" ? "0" : approveValue.ToString().TrimEnd());

                    object billVersionValue = invoiceRow["BillVersionDone"];
                    int billVersionDone = int.Parse(billVersionValue == DBNull.Value || billVersionValue.ToString().TrimEnd() == "" ? "0" : billVersionValue.ToString().TrimEnd());

                    object allowOutStockValue = invoiceRow["IsAllowOutStock"];
                    int isAllowOutStock = int.Parse(allowOutStockValue == DBNull.Value || allowOutStockValue.ToString().TrimEnd() == "" ? "0" : allowOutStockValue.ToString().TrimEnd());

                    if (invoiceRow["GatheringStatus"] != DBNull.Value)
                    {
                        Convert.ToInt32(invoiceRow["GatheringStatus"]);
                    }

                    object preferenceValue = invoiceRow["PreferenceBill"];
                    int preferenceBill = int.Parse(preferenceValue == DBNull.Value || preferenceValue.ToString().TrimEnd() == "" ? "0" : preferenceValue.ToString().TrimEnd());

                    // 客户
                    allowArgs.CustomerId = default(t_BigID);
                    // A missing customer becomes 0, and that 0 is also the key for the credit
                    // lookup further down.
                    allowArgs.CustomerId.Value = invoiceRow["CustomerNCodeID"] == DBNull.Value ? 0L : Convert.ToInt64(invoiceRow["CustomerNCodeID"]);

                    // 订单金额
                    allowArgs.Amount = new t_Amount(0m);
                    // The amount stays 0 when the column is null or blank. In that case the
                    // shortfall test below can only trip if the remaining credit is negative.
                    if (invoiceRow["OriginalInvoiceAmount"] != DBNull.Value && invoiceRow["OriginalInvoiceAmount"].ToString().TrimEnd() != "")
                    {
                        allowArgs.Amount.Value = Convert.ToDecimal(invoiceRow["OriginalInvoiceAmount"]);
                    }

                    // 判断是否要检查订单信用额度
                    allowArgs.InvoiceId = default(t_BigID);
                    t_SmallID configType = default(t_SmallID);
                    // The TSMaterialVerifyOrderCreditAmountTime setting is written into
                    // allowArgs.InvoiceId through the out parameter. The credit check below only
                    // applies when that value equals 1.
                    mSBConfig.GetBigint(args, new t_BigID(0L), new t_Desc("TSMaterialVerifyOrderCreditAmountTime"), out allowArgs.InvoiceId, out configType);

                    allowArgs.IsEnabled = new t_Bool((byte)0);
                    t_Amount creditRemain = default(t_Amount);

                    // If the customer has no row, IsEnabled stays 0, so the credit check is
                    // skipped.
                    DataTable customerData = (DataTable)GetCustomerCreditInfo(mBDCustomer, args, allowArgs.CustomerId);
                    try
                    {
                        if (customerData.Rows.Count > 0)
                        {
                            DataRow customerRow = customerData.Rows[0];
                            allowArgs.IsEnabled = new t_Bool(Convert.ToByte(customerRow["IsUseOrderCredit"]));
                            creditRemain = new t_Amount(customerRow["OrderCreditAmountRemain"]);
                        }

                        // 订单信用额度不足
                        if (allowArgs.IsEnabled.Value == 1
                            && creditRemain.Value < allowArgs.Amount.Value
                            && allowArgs.InvoiceId.Value == 1
                            && !pendingApprovalUpdate)
                        {
                            // Raised when credit is enabled, the setting is 1,
                            // pendingApprovalUpdate is false and the remaining credit is below the
                            // amount. For example, a remaining 500 against an amount of 800 throws
                            // 90009. Equal values pass.
                            throw new TSDbException(90009);
                        }
                    }
                    finally
                    {
                        if (customerData != null)
                        {
                            customerData.Dispose();
                        }
                    }

                    // The remaining checks run in this order: sales return (PreferenceBill 21),
                    // weigh notice done (BillVersionDone 1), weigh confirmation (ApproveStatus 2),
                    // and not already allowed. A credit shortfall is reported before any of these.
                    if (preferenceBill == 21)
                    {
                        throw new Exception("该订单是销售退货，无法允许发货！");
                    }

                    if (billVersionDone != 1)
                    {
                        throw new Exception("该订单并未磅码通知，无法允许发货！");
                    }

                    if (approveStatus != 2)
                    {
                        throw new Exception("该订单并未磅码确认，无法允许发货！");
                    }

                    if (isAllowOutStock != 0)
                    {
                        throw new Exception("该订单已经允许发货，无需再次允许发货！");
                    }

                    //1、业务处理
                    DBHelper.ExecInTransDelegate execDelegate = new DBHelper.ExecInTransDelegate(allowArgs.Run);
                    // Run executes inside a single transaction. The customer, the amount and the
                    // setting it may need travel in allowArgs.
                    ExecuteInTransaction(args, execDelegate);
                }
            }
            finally
            {
                // The header table is disposed even when a check throws. An exception escaping
                // here skips StartAutoFlesh, which otherwise runs after the transaction with the
                // same invoice key.
                if (invoiceData != null)
                {
                    invoiceData.Dispose();
                }
            }

            // 自动结关
            StartAutoFlesh(mBLLAutoFlesh, args, scope.CustomerId, default(t_BigID), new t_Status((byte)0));
        }

        /// <summary>
        /// 反允许发货方法
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="InvoiceNo"></param>
        public void SMInvoiceMaterialHeader_UnAllowOutStock(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo)
        {
            // 本地临时变量，封装到类中，供委托使用
            OutStockContext scope = new OutStockContext();
            // 关联当前类
            scope.Owner = this;
            // Mirrors the allow method: InvoiceId takes SessionID, and MaterialId takes InvoiceNo
            // and serves as the invoice key.
            scope.InvoiceId = SessionID;
            scope.MaterialId = InvoiceNo;

            // 已生成出库单的不能取消
            if (OutStockBillExists(mSMInvoiceHeader, args, scope.MaterialId))
            {
                // This check runs before the header is loaded. Once an out-stock bill exists,
                // reversal is refused whatever the invoice statuses are.
                throw new Exception("该型材销售单已生成出库单,不能取消允许发货.");
            }

            DataTable invoiceData = (DataTable)GetInvoiceHeaderFew(mSMInvoiceHeader, args, scope.MaterialId);
            try
            {
                if (invoiceData.Rows.Count > 0)
                {
                    UnAllowOutStockArgs unAllowArgs = new UnAllowOutStockArgs();
                    unAllowArgs.Context = scope;

                    DataRow invoiceRow = invoiceData.Rows[0];

                    // 检查客户数据权限
                    VerifyCustomerPermission(mSBPermissionCustomerData, args, new t_nUser((string)GetLoginName(args)), new t_BigID(invoiceRow["CustomerNCodeID"]), new t_Status((byte)4));

                    object approveValue = invoiceRow["ApproveStatus"];
                    int approveStatus = int.Parse(approveValue == DBNull.Value || approveValue.ToString().TrimEnd() == "" ? "0" : approveValue.ToString().TrimEnd());

                    object allowOutStockValue = invoiceRow["IsAllowOutStock"];
                    int isAllowOutStock = int.Parse(allowOutStockValue == DBNull.Value || allowOutStockValue.ToString().TrimEnd() == "" ? "0" : allowOutStockValue.ToString().TrimEnd());

                    object billVersionValue = invoiceRow["BillVersionDone"];
                    int billVersionDone = int.Parse(billVersionValue == DBNull.Value || billVersionValue.ToString().TrimEnd() == "" ? "0" : billVersionValue.ToString().TrimEnd());

                    // 客户
                    unAllowArgs.HeaderId = default(t_BigID);
                    // The customer id, amount, setting and IsUseOrderCredit flag are collected as
                    // in the allow path. They are passed to Run through unAllowArgs, and no credit
                    // comparison is made here.
                    unAllowArgs.HeaderId.Value = invoiceRow["CustomerNCodeID"] == DBNull.Value ? 0L : Convert.ToInt64(invoiceRow["CustomerNCodeID"]);

                    // 订单金额
                    unAllowArgs.CreditAmount = new t_Amount(0m);
                    if (invoiceRow["OriginalInvoiceAmount"] != DBNull.Value && invoiceRow["OriginalInvoiceAmount"].ToString().TrimEnd() != "")
                    {
                        unAllowArgs.CreditAmount.Value = Convert.ToDecimal(invoiceRow["OriginalInvoiceAmount"]);
                    }

                    // 判断是否要检查订单信用额度
                    unAllowArgs.ReferenceId = default(t_BigID);
                    t_SmallID configType = default(t_SmallID);
                    mSBConfig.GetBigint(args, new t_BigID(0L), new t_Desc("TSMaterialVerifyOrderCreditAmountTime"), out unAllowArgs.ReferenceId, out configType);

                    unAllowArgs.StatusFlag = new t_Bool((byte)0);

                    DataTable customerData = (DataTable)GetCustomerCreditInfo(mBDCustomer, args, unAllowArgs.HeaderId);
                    try
                    {
                        if (customerData.Rows.Count > 0)
                        {
                            DataRow customerRow = customerData.Rows[0];
                            // When the customer has no row, StatusFlag keeps its initial 0.
                            unAllowArgs.StatusFlag = new t_Bool(Convert.ToByte(customerRow["IsUseOrderCredit"]));
                        }
                    }
                    finally
                    {
                        if (customerData != null)
                        {
                            customerData.Dispose();
                        }
                    }

                    // Requires the same weigh notice and confirmation state as allowing. The sales
                    // return check is not repeated here.
                    if (billVersionDone != 1)
                    {
                        throw new Exception("该订单并未磅码通知，无法反允许发货！");
                    }

                    if (approveStatus != 2)
                    {
                        throw new Exception("该订单并未磅码确认，无法反允许发货！");
                    }

                    // This is the reverse of the allow check. Only an invoice whose
                    // IsAllowOutStock is non-zero can be reversed.
                    if (isAllowOutStock == 0)
                    {
                        throw new Exception("该订单并不处于允许发货状态，无法进行反允许发货操作！");
                    }

                    //1、业务处理
                    DBHelper.ExecInTransDelegate execDelegate = new DBHelper.ExecInTransDelegate(unAllowArgs.Run);
                    // unAllowArgs.Run performs the reversal in one transaction. StartAutoFlesh
                    // then runs after the header table is disposed.
                    ExecuteInTransaction(args, execDelegate);
                }
            }
            finally
            {
                if (invoiceData != null)
                {
                    invoiceData.Dispose();
                }
            }

            // 自动结关
            StartAutoFlesh(mBLLAutoFlesh, args, scope.MaterialId, default(t_BigID), new t_Status((byte)0));
        }

        #endregion
 
        #region 业务逻辑处理

        /// <summary>
        /// 根据销售订单明细生成仓库调拨单据
        /// </summary>
        /// <param name="args"></param>
        /// <param name="sessionId"></param>
        /// <param name="invoiceId"></param>
        /// <param name="invoiceNo"></param>
        /// <param name="detailData"></param>
        /// <param name="outWareHouseName"></param>
        /// <param name="inWareHouseName"></param>
        private void CreateTransferFromSale(DALExecuteArgs args, t_BigID sessionId, t_BigID invoiceId, t_nDesc invoiceNo, DataTable detailData, t_nDesc outWareHouseName, t_nDesc inWareHouseName)
        {
            // 本地临时变量，封装到类中，供委托使用
            BillHelpers bill = new BillHelpers();
            // 关联当前类
            bill.Owner = this;
            // The detail rows and invoiceId travel in bill, which PostStockBills reads once the
            // warehouse ids below are filled.
            bill.Rows = detailData;
            bill.BatchId = invoiceId;

            t_nDesc stockInWareHouseName = default(t_nDesc);
            t_nDesc stockOutWareHouseName = default(t_nDesc);

            // 默认调出仓是型材仓，默认调入仓是配件仓
            if (outWareHouseName.Value == null)
            {
                outWareHouseName.Value = "型材仓";
            }

            if (inWareHouseName.Value == null)
            {
                inWareHouseName.Value = "配件仓";
            }

            if (outWareHouseName.Value == "型材仓")
            {
                stockInWareHouseName.Value = "备料仓";
            }
            else
            {
                // The stock-in name is derived from the out warehouse. The profile warehouse maps
                // to the plain prepared-stock name, and any other name X maps to X followed by
                // 备料仓.
                stockInWareHouseName = new t_nDesc(outWareHouseName.Value.Trim() + "备料仓");
            }

            if (inWareHouseName.Value == "配件仓")
            {
                // The accessory warehouse keeps its own name as the stock-out source. Any other
                // inbound name Y maps to Y followed by 备料仓.
                stockOutWareHouseName.Value = "配件仓";
            }
            else
            {
                stockOutWareHouseName = new t_nDesc(inWareHouseName.Value.Trim() + "备料仓");
            }

            // 调出仓库
            bill.ItemId = default(t_BigID);
            // Each of the four lookups fills an NCodeItemID and DefaultLocationNCodeID pair. Out
            // fills ItemId/StockId, in fills TaxId/ParentId, stock-in fills LocationId/UnitId, and
            // stock-out fills SupplierId/LinkId. Each stays unset when its name has no row.
            bill.StockId = default(t_BigID);
            DataTable outWareHouseData = (DataTable)GetWarehouseCodeIdByName(mSMInvoiceHeader, args, outWareHouseName);
            try
            {
                if (outWareHouseData.Rows.Count > 0)
                {
                    bill.ItemId.Value = Convert.ToInt64(outWareHouseData.Rows[0]["NCodeItemID"]);
                    bill.StockId.Value = Convert.ToInt64(outWareHouseData.Rows[0]["DefaultLocationNCodeID"]);
                }
            }
            finally
            {
                if (outWareHouseData != null)
                {
                    outWareHouseData.Dispose();
                }
            }

            // 调入仓库
            bill.TaxId = default(t_BigID);
            bill.ParentId = default(t_BigID);
            DataTable inWareHouseData = (DataTable)GetWarehouseCodeIdByName(mSMInvoiceHeader, args, inWareHouseName);
            try
            {
                if (inWareHouseData.Rows.Count > 0)
                {
                    bill.TaxId.Value = Convert.ToInt64(inWareHouseData.Rows[0]["NCodeItemID"]);
                    bill.ParentId.Value = Convert.ToInt64(inWareHouseData.Rows[0]["DefaultLocationNCodeID"]);
                }
            }
            finally
            {
                if (inWareHouseData != null)
                {
                    inWareHouseData.Dispose();
                }
            }

            // 备料调入仓库
            bill.LocationId = default(t_BigID);
            bill.UnitId = default(t_BigID);
            DataTable stockInData = (DataTable)GetWarehouseCodeIdByName(mSMInvoiceHeader, args, stockInWareHouseName);
            try
            {
                if (stockInData.Rows.Count > 0)
                {
                    bill.LocationId.Value = Convert.ToInt64(stockInData.Rows[0]["NCodeItemID"]);
                    bill.UnitId.Value = Convert.ToInt64(stockInData.Rows[0]["DefaultLocationNCodeID"]);
                }
            }
            finally
            {
                if (stockInData != null)
                {
                    stockInData.Dispose();
                }
            }

            // 备料调出仓库
            bill.SupplierId = default(t_BigID);
            bill.LinkId = default(t_BigID);
            DataTable stockOutData = (DataTable)GetWarehouseCodeIdByName(mSMInvoiceHeader, args, stockOutWareHouseName);
            try
            {
                if (stockOutData.Rows.Count > 0)
                {
                    bill.SupplierId.Value = Convert.ToInt64(stockOutData.Rows[0]["NCodeItemID"]);
                    bill.LinkId.Value = Convert.ToInt64(stockOutData.Rows[0]["DefaultLocationNCodeID"]);
                }
            }
            finally
            {
                if (stockOutData != null)
                {
                    stockOutData.Dispose();
                }
            }

            // 返回消息
            string message = "";
            // Only the out warehouse and the stock-in warehouse are required. Messages accumulate,
            // so when both are missing a single exception names both.
            if (!bill.ItemId.Value.HasValue)
            {
                message = message + "系统找不到调出仓库[" + outWareHouseName.Value.Trim() + "];" + Environment.NewLine;
            }

            if (!bill.LocationId.Value.HasValue)
            {
                message = message + "系统找不到调入仓库[" + stockInWareHouseName.Value.Trim() + "];";
            }

            // 如果返回消息不为空，则抛出异常
            if (message != "")
            {
                throw new Exception(message);
            }

            // 如果没有备料调出仓库，那么使用调入仓库
            if (!bill.SupplierId.Value.HasValue)
            {
                // When the stock-out warehouse is not found, the inbound warehouse's item and
                // location ids are used instead. A missing inbound warehouse is not checked.
                bill.SupplierId.Value = bill.TaxId.Value;
                bill.LinkId.Value = bill.ParentId.Value;
            }

            // Builds the note from the invoice number and invoiceId through cMessageFormat.
            string description = string.Format(cMessageFormat, invoiceNo.Value, (object)bill.BatchId.Value);
            bill.Description = new t_nDesc(description);
            // The document date is the server's local current time.
            bill.DocumentDate = new t_DTSmall(DateTime.Now);
            bill.IsPosted = false;
            bill.IsValid = false;

            // IsPosted becomes true when any detail row has ItemType 1, and IsValid becomes true
            // when any has ItemType 3. Both flags reach PostStockBills through bill.
            DataRow[] itemRows = bill.Rows.Select("ItemType=1");
            bill.IsPosted = itemRows.Length != 0;

            itemRows = bill.Rows.Select("ItemType=3");
            bill.IsValid = itemRows.Length != 0;

            // All transfer bills are posted inside one transaction, so a failure in PostStockBills
            // surfaces from ExecuteInTransaction.
            DBHelper.ExecInTransDelegate execDelegate = new DBHelper.ExecInTransDelegate(bill.PostStockBills);
            ExecuteInTransaction(args, execDelegate);
        }

        /// <summary>
        /// 按表头数据在事务中处理
        /// </summary>
        /// <param name="args"></param>
        /// <param name="sessionId"></param>
        /// <param name="invoiceNo"></param>
        /// <param name="headerData"></param>
        private void ExecuteForRows(DALExecuteArgs args, t_BigID sessionId, t_BigID invoiceNo, DataTable headerData)
        {
            StockOutputScope scope = new StockOutputScope();
            // 关联当前类
            scope.Owner = this;
            scope.HeaderRows = headerData;
            scope.ExecuteArgs = args;
            scope.TranslationHeaderNo = default(t_BigID);

            // A null or empty header table returns before any transaction is opened.
            if (scope.HeaderRows == null || scope.HeaderRows.Rows.Count == 0)
            {
                return;
            }

            // SyncTranslationHeaders runs in one transaction with the args stored on scope, and
            // TranslationHeaderNo starts at its default value.
            DBHelper.ExecInTransDelegate execDelegate = new DBHelper.ExecInTransDelegate(scope.SyncTranslationHeaders);
            ExecuteInTransaction(scope.ExecuteArgs, execDelegate);
        }

        #endregion
    }
}
