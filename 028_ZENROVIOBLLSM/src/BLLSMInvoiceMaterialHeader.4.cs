/*
 * Approves one invoice notice for production-order outbound. It reads the header row, calls
 * VerifyCustomerPermission, checks approval state and detail completeness, runs an optional
 * order-credit check and ApproveBillVerify, then prices every detail line from stock balances. All
 * values the write step needs are gathered into an ApproveContext, whose ProcessApproval is then
 * run inside a transaction by ExecuteInTransaction, and an auto-refresh is started afterwards for
 * the same header. The header's PreferenceBill value, kept in context.LineStatus, picks the route:
 * 4 adds the production checks, warehouse lookups and component pricing, and 21 skips the credit
 * check and resolves a single warehouse. Every failed check throws before the transaction starts,
 * so ProcessApproval runs only after all of them have passed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// 开票通知单表头表的业务处理类
    /// </summary>
    public partial class BLLSMInvoiceMaterialHeader:ZENROVIO.BLLCommon.BLLObjectBase
    {
       
        #region#SMInvoiceMaterialHeader_Approve(审核,生产订单出库审核，开票通知单)
        /// <summary>
        /// 生产订单出库审核，开票通知单
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="InvoiceNo"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SMInvoiceMaterialHeader_Approve(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo)
        {
            // The context carries everything ProcessApproval needs, and Header = this lets it call
            // back into this instance. ItemId holds the SessionID and HeaderId the invoice number,
            // and both are passed in those roles to the detail queries below.
            ApproveContext context = new ApproveContext();
            context.Header = this;
            context.HeaderId = InvoiceNo;
            context.ItemId = SessionID;
            // Amount starts at zero, so a null or blank OriginalInvoiceAmount leaves 0 as the
            // amount compared with the remaining credit.
            context.Amount = new t_Amount((decimal?)0m);
            context.CustomerId = default(t_BigID);
            context.ItemName = default(t_nDesc);
            context.LineStatus = default(t_Status);
            #region#####1先读开票单主表,更新主表信息数据变量#####
            DataTable InvoiceHeaderTable = (DataTable)GetInvoiceHeaderFew(mSMInvoiceHeader, args, context.HeaderId);
            // An unknown invoice number returns at this point without an exception, so there is no
            // transaction and no auto-refresh.
            if (InvoiceHeaderTable.Rows.Count == 0) return;//没发现有效数据的情况
            DataRow rInvoiceHeader;
            rInvoiceHeader = InvoiceHeaderTable.Rows[0];  //取出行数据

            // Permission is checked against the raw CustomerNCodeID value, before the null-to-0
            // mapping that is applied to context.CustomerId further down.
            VerifyCustomerPermission(mSBPermissionCustomerData, args, new t_nUser((string)GetLoginName(args)), new t_BigID(rInvoiceHeader["CustomerNCodeID"]), new t_Status((byte?)4));

            // Only a non-null, non-blank value overwrites the zero default. Convert.ToDecimal
            // throws if the text is not numeric.
            if (rInvoiceHeader["OriginalInvoiceAmount"] != System.DBNull.Value && rInvoiceHeader["OriginalInvoiceAmount"].ToString().TrimEnd() != "")
            {
                context.Amount.Value = Convert.ToDecimal(rInvoiceHeader["OriginalInvoiceAmount"]);
            }

            if (rInvoiceHeader["BillCoding"] != System.DBNull.Value && rInvoiceHeader["BillCoding"].ToString().TrimEnd() != "")
            {
                context.ItemName.Value = rInvoiceHeader["BillCoding"].ToString();//保存原始单号
            }

            // PreferenceBill becomes LineStatus, which later selects the branches: 4 for the
            // production path, 21 for the path without a credit check, and 0 or 4 for the
            // auxiliary stock check.
            context.LineStatus.SetValueWithObject(rInvoiceHeader["PreferenceBill"]);

            // A null customer id becomes 0, and that 0 is what GetCustomerCreditInfo receives in
            // that case.
            context.CustomerId.Value = rInvoiceHeader["CustomerNCodeID"] == System.DBNull.Value ? 0L : Convert.ToInt64(rInvoiceHeader["CustomerNCodeID"]);

            // Null or blank status text is treated as 0. Any other text that is not an integer
            // makes int.Parse throw FormatException.
            string approveStatusText = rInvoiceHeader["ApproveStatus"] == System.DBNull.Value ? "" : rInvoiceHeader["ApproveStatus"].ToString().TrimEnd();
            int approveStatus = int.Parse(approveStatusText == "" ? "0" : approveStatusText);

            string billVersionDoneText = rInvoiceHeader["BillVersionDone"] == System.DBNull.Value ? "" : rInvoiceHeader["BillVersionDone"].ToString().TrimEnd();
            int billVersionDone = int.Parse(billVersionDoneText == "" ? "0" : billVersionDoneText);

            // Both guards must pass: ApproveStatus must be 0 and BillVersionDone must be non-zero.
            // For example, ApproveStatus 1 fails the first guard and BillVersionDone 0 fails the
            // second.
            if (approveStatus != 0) throw new Exception("该订单已磅码确认，无法再进行磅码确认！");
            if (billVersionDone == 0) throw new Exception("该订单未磅码通知，无法进行磅码确认！");

            #endregion
            #region#####2再读开票单明细数据,检查明细是否完整#####
            // The detail rows fetched here serve only the checks and are disposed at the end of
            // the block. Pricing fetches them again.
            using (DataTable checkDetailTable = (DataTable)GetInvoiceDetailsByNoFew(mSMInvoiceDetail, args, context.ItemId, context.HeaderId))
            {
                // An invoice without detail rows cannot be approved.
                if (checkDetailTable.Rows.Count <= 0) throw new Exception("操作未成功!请输入至少一条明细");
                // Rows flagged IsNeedProduce=1 are allowed only when LineStatus is 4. Under any
                // other status, even one such row throws.
                if (context.LineStatus.Value != 4 && checkDetailTable.Select("IsNeedProduce=1").Length != 0)
                {
                    throw new Exception("非生产订单，不允许出现需要生产的行。");
                }
                string errorMessages = string.Empty;
                foreach (DataRow rCheckDetail in checkDetailTable.Rows)
                {
                    string itemName = rCheckDetail["ItemNCodeName"].ToString();
                    // ItemType must hold integer text. A null or blank value makes int.Parse
                    // throw.
                    int itemType = int.Parse(rCheckDetail["ItemType"].ToString());
                    string rowError = string.Empty;
                    decimal checkValue;
                    // Item types 1 and 2 get the attribute and quantity tests. Other types only
                    // test InvoiceQty, and only when a UOMID is present that is non-null and not
                    // "0".
                    if (itemType == 1 || itemType == 2)
                    {
                        // Convert.ToBoolean throws on DBNull, so the UseItemAttrib columns must be
                        // non-null for rows of type 1 or 2.
                        if (Convert.ToBoolean(rCheckDetail["UseItemAttrib1"]))
                        {
                            // Attributes 1 to 3 are tested for failing to parse as a decimal or
                            // being zero. Attributes 4 to 6 below are text and are tested for
                            // being blank.
                            if (!decimal.TryParse(rCheckDetail["ItemAttrib1"].ToString(), out checkValue) || checkValue == decimal.Zero) rowError += "";
                        }
                        if (Convert.ToBoolean(rCheckDetail["UseItemAttrib2"]))
                        {
                            if (!decimal.TryParse(rCheckDetail["ItemAttrib2"].ToString(), out checkValue) || checkValue == decimal.Zero) rowError += "";
                        }
                        if (Convert.ToBoolean(rCheckDetail["UseItemAttrib3"]))
                        {
                            if (!decimal.TryParse(rCheckDetail["ItemAttrib3"].ToString(), out checkValue) || checkValue == decimal.Zero) rowError += "";
                        }
                        if (Convert.ToBoolean(rCheckDetail["UseItemAttrib4"]) && IsBlankString(rCheckDetail["ItemAttrib4"].ToString())) rowError += "";
                        if (Convert.ToBoolean(rCheckDetail["UseItemAttrib5"]) && IsBlankString(rCheckDetail["ItemAttrib5"].ToString())) rowError += "";
                        if (Convert.ToBoolean(rCheckDetail["UseItemAttrib6"]) && IsBlankString(rCheckDetail["ItemAttrib6"].ToString())) rowError += "";
                        // The secondary quantity is tested only when a secondary unit is set, that
                        // is, when SndUOMID is non-null and not "0".
                        if (!rCheckDetail.IsNull("SndUOMID") && rCheckDetail["SndUOMID"].ToString() != "0")
                        {
                            if (!decimal.TryParse(rCheckDetail["SndInvoiceQty"].ToString(), out checkValue) || checkValue == decimal.Zero) rowError += "";
                        }
                        if (!decimal.TryParse(rCheckDetail["InvoiceQty"].ToString(), out checkValue) || checkValue == decimal.Zero) rowError += "";
                    }
                    else if (!rCheckDetail.IsNull("UOMID") && rCheckDetail["UOMID"].ToString() != "0")
                    {
                        if (!decimal.TryParse(rCheckDetail["InvoiceQty"].ToString(), out checkValue) || checkValue == decimal.Zero) rowError += "";
                    }
                    // A null IsCutoffMeterial is read as 0 (false), so only rows that are
                    // explicitly flagged get both child colours tested.
                    if (Convert.ToBoolean(rCheckDetail["IsCutoffMeterial"] == System.DBNull.Value ? (object)0 : rCheckDetail["IsCutoffMeterial"]))
                    {
                        string childAColor = rCheckDetail["ChildAItemColor"].ToString().Trim();
                        string childBColor = rCheckDetail["ChildBItemColor"].ToString().Trim();
                        if (childAColor == "") rowError += "";
                        if (childBColor == "") rowError += "";
                    }
                    // Rows whose rowError stays blank add nothing to errorMessages.
                    if (IsBlankString(rowError)) continue;
                    errorMessages = errorMessages + string.Concat(string.Format("", itemName), rowError, Environment.NewLine);
                }
                // All row messages are collected first, so one exception reports every row at
                // once, each on its own line.
                if (!IsBlankString(errorMessages)) throw new Exception(errorMessages);
            }

            #endregion
            #region#####3读取单据状态,资金控制检查#####
            // These locals mirror the header's bill-state columns for ApproveBillVerify. The login
            // name is read again here for the transaction user.
            t_ID tv_BDBillClassID = default(t_ID);
            t_Bool tv_BillVersionDone = default(t_Bool);
            t_Status tv_ApproveStatus = default(t_Status);
            t_Bool tv_IsCompleted = default(t_Bool);
            t_Bool tv_IsCanceled = default(t_Bool);
            t_DTSmall tv_BillDate = default(t_DTSmall);
            t_nUser tv_TransactionUser = new t_nUser((string)GetLoginName(args));
            t_Status tv_InvoiceInStockStatus = default(t_Status);
            t_Status tv_InvoiceHeaderType = default(t_Status);
            context.Notes = default(t_nDesc);
            context.Description2 = default(t_nDesc);
            context.CreditCustomerId = default(t_BigID);
            context.CreditOrderId = default(t_BigID);

            // Null columns are skipped, so the local keeps its default value rather than receiving
            // DBNull.
            if (rInvoiceHeader["BDBillClassID"] != System.DBNull.Value) tv_BDBillClassID.SetValueWithObject(rInvoiceHeader["BDBillClassID"]);
            if (rInvoiceHeader["BillVersionDone"] != System.DBNull.Value) tv_BillVersionDone.SetValueWithObject(rInvoiceHeader["BillVersionDone"]);
            if (rInvoiceHeader["ApproveStatus"] != System.DBNull.Value) tv_ApproveStatus.SetValueWithObject(rInvoiceHeader["ApproveStatus"]);
            if (rInvoiceHeader["IsCompleted"] != System.DBNull.Value) tv_IsCompleted.SetValueWithObject(rInvoiceHeader["IsCompleted"]);
            if (rInvoiceHeader["IsCanceled"] != System.DBNull.Value) tv_IsCanceled.SetValueWithObject(rInvoiceHeader["IsCanceled"]);
            if (rInvoiceHeader["BillDate"] != System.DBNull.Value) tv_BillDate.SetValueWithObject(rInvoiceHeader["BillDate"]);
            tv_InvoiceInStockStatus.SetValueWithObject(rInvoiceHeader["InvoiceInStockStatus"]);
            tv_InvoiceHeaderType.SetValueWithObject(rInvoiceHeader["InvoiceHeaderType"]);
            // The warehouse names and ids are stored for ProcessApproval under context fields
            // whose names differ from the columns: Notes holds WarehouseNCodeName, Description2
            // holds FittingWarehouseNCodeName, CreditCustomerId holds FittingWarehouseNCodeID and
            // CreditOrderId holds FittingDefaultLocationNCodeID.
            context.Notes.SetValueWithObject(rInvoiceHeader["WarehouseNCodeName"]);
            context.Description2.SetValueWithObject(rInvoiceHeader["FittingWarehouseNCodeName"]);
            context.CreditCustomerId.SetValueWithObject(rInvoiceHeader["FittingWarehouseNCodeID"]);
            context.CreditOrderId.SetValueWithObject(rInvoiceHeader["FittingDefaultLocationNCodeID"]);

            //由于销售单据审核可能会引起应收核销返回信用额度精确控制检查,需单独设置抛异常
            t_BigID tv_OrderCreditSetTime;
            t_SmallID tv_OrderCreditSumTimeInterval;
            // The config value read under the key TSMaterialVerifyOrderCreditAmountTime decides
            // whether the order-credit check runs here, and only a value of 0 enables it.
            mSBConfig.GetBigint(args, new t_BigID((long?)0L), new t_Desc("TSMaterialVerifyOrderCreditAmountTime"), out tv_OrderCreditSetTime, out tv_OrderCreditSumTimeInterval);
            // IsChanged starts at 0 and ends up holding the customer's IsUseOrderCredit flag. It
            // stays 0 when no credit row is found, which disables the throw below.
            context.IsChanged = new t_Bool((byte?)0);
            t_Amount tv_OrderCrditAmountRemain = default(t_Amount);
            // The credit check runs only when the config value is 0 and LineStatus is not 21.
            if (tv_OrderCreditSetTime.Value == 0L && context.LineStatus.Value != 21)//检查是否需要资金控制
            {
                using (DataTable tempCustomer = (DataTable)GetCustomerCreditInfo(mBDCustomer, args, context.CustomerId))
                {
                    if (tempCustomer.Rows.Count > 0)
                    {
                        DataRow tempRow = tempCustomer.Rows[0];
                        context.IsChanged = new t_Bool((byte?)Convert.ToByte(tempRow["IsUseOrderCredit"]));
                        tv_OrderCrditAmountRemain = new t_Amount(tempRow["OrderCreditAmountRemain"]);
                    }
                    // Throws when the customer uses order credit and the remaining credit is below
                    // the invoice amount, unless pendingApprovalUpdate is set. For example,
                    // remaining 500 against amount 800 throws, while remaining 800 against 800
                    // does not.
                    if (context.IsChanged.Value == 1 && tv_OrderCrditAmountRemain.Value < context.Amount.Value && !pendingApprovalUpdate)
                    {
                        throw new TSDbException(90009);
                    }
                }
            }

            // ApproveBillVerify receives the state read from the header. It runs after the credit
            // check and before any pricing or transaction.
            ApproveBillVerify(mBDBill, args, context.ItemId, tv_TransactionUser, tv_BDBillClassID, tv_BillVersionDone, tv_ApproveStatus, tv_IsCompleted, tv_IsCanceled, tv_BillDate);

            // The auxiliary stock check runs for LineStatus 0 or 4 unless creditCheckSkipped is
            // set.
            if ((context.LineStatus.Value == 0 || context.LineStatus.Value == 4) && !creditCheckSkipped)
            {
                ValidateAuxiliaryStock(args, context.HeaderId, new t_Bool((byte?)1));
            }

            DataTable tempBDBillCoding = (DataTable)GetBillClass(mBDBillCoding, args, new t_ID((int?)11));
            t_Table tv_BillCodingTable = new t_Table(tempBDBillCoding);
            t_Desc tv_InvoiceNo = new t_Desc("InvoiceNo");  //开票单据类型
            t_nDesc tv_SMInvoiceHeader = new t_nDesc("SMInvoiceHeader");
            #endregion
            #region#####4判定用业务库存价，更新价格#####
            // dicStockPrice caches balance prices by item id and the six attributes joined with
            // "_". It is shared with the component pricing in the next region, so each distinct
            // key is looked up once per approval.
            Dictionary<string, t_Price> dicStockPrice = new Dictionary<string, t_Price>();
            DataTable InvoiceDetailTable = (DataTable)GetInvoiceDetailsByNoFew(mSMInvoiceDetail, args, context.ItemId, context.HeaderId);
            // StockPrice is added when the query does not return it, so the assignment below
            // always has a column to write to.
            if (!InvoiceDetailTable.Columns.Contains("StockPrice"))
            {
                InvoiceDetailTable.Columns.Add("StockPrice", typeof(System.Decimal));
            }
            foreach (DataRow rInvoiceDetail in InvoiceDetailTable.Rows)
            {
                t_Price tmpStockPrice = default(t_Price);
                // Example: item 1001 with attributes 6, 0, blank, A, blank, blank gives the key
                // "1001_6_0__A__". Because of the trimming, values that differ only in surrounding
                // spaces share a key.
                string cacheKey = rInvoiceDetail["ItemNCodeID"].ToString().Trim() + "_" + rInvoiceDetail["ItemAttrib1"].ToString().Trim() + "_" + rInvoiceDetail["ItemAttrib2"].ToString().Trim()
                    + "_" + rInvoiceDetail["ItemAttrib3"].ToString().Trim() + "_" + rInvoiceDetail["ItemAttrib4"].ToString().Trim() + "_" + rInvoiceDetail["ItemAttrib5"].ToString().Trim() +
                    "_" + rInvoiceDetail["ItemAttrib6"].ToString().Trim();
                if (dicStockPrice.ContainsKey(cacheKey))
                {
                    tmpStockPrice = dicStockPrice[cacheKey];
                }
                else
                {
                    mSMInvoiceMaterialDetail.GetBalItemPrice(args, out tmpStockPrice, new t_BigID(rInvoiceDetail["ItemNCodeID"]), new t_Qty(rInvoiceDetail["ItemAttrib1"]), new t_Qty(rInvoiceDetail["ItemAttrib2"]), new t_Qty(rInvoiceDetail["ItemAttrib3"])
                        , new t_nDesc(rInvoiceDetail["ItemAttrib4"]), new t_nDesc(rInvoiceDetail["ItemAttrib5"]), new t_nDesc(rInvoiceDetail["ItemAttrib6"]));
                    // The result is cached even when it has no value, so a missing price is not
                    // looked up again for the same key.
                    dicStockPrice.Add(cacheKey, tmpStockPrice);
                }
                // Rows without a balance price keep whatever StockPrice they already had, or
                // DBNull when the column was just added.
                if (tmpStockPrice.Value.HasValue)
                {
                    rInvoiceDetail["StockPrice"] = tmpStockPrice.Value;
                }
            }

            // HeaderView is the table's own DefaultView, so the filter set below also applies to
            // InvoiceDetailTable.DefaultView.
            context.HeaderView = InvoiceDetailTable.DefaultView;
            if (context.LineStatus.Value == 4)
            {
                // For LineStatus 4, rows needing production are filtered out, with a null
                // IsNeedProduce counting as 0, so those rows are left out of Details.
                context.HeaderView.RowFilter = "isnull(IsNeedProduce,0)=0";
            }
            // ToTable copies the visible rows, so Details is a separate table holding the priced
            // and filtered lines.
            context.Details = context.HeaderView.ToTable();
            // DetailTable and the four warehouse ids are reset here, so they stay unset on routes
            // that do not fill them in below.
            context.DetailTable = null;
            context.OrderId = default(t_BigID);
            context.OrderNo = default(t_BigID);
            context.BatchId = default(t_BigID);
            context.LineId = default(t_BigID);
            #endregion
            #region#####5检查领出仓库及生产入库仓库，计算生产明细库存价#####
            if (context.LineStatus.Value == 4)
            {
                t_nDesc tv_WarehouseNCodeName = default(t_nDesc);
                tv_WarehouseNCodeName.Value = context.Notes.Value;
                // A null warehouse name falls back to the fixed default name literal.
                if (tv_WarehouseNCodeName.Value == null)
                {
                    tv_WarehouseNCodeName.Value = "型材仓";
                }
                string errorMessage;
                using (DataTable fittingWarehouseTable = (DataTable)GetWarehouseCodeIdByName(mSMInvoiceHeader, args, tv_WarehouseNCodeName))
                {
                    if (fittingWarehouseTable.Rows.Count > 0)
                    {
                        // OrderId and OrderNo receive the pick-out warehouse id and its default
                        // location. Only the first matching row is used.
                        context.OrderId.Value = Convert.ToInt64(fittingWarehouseTable.Rows[0]["NCodeItemID"]);
                        context.OrderNo.Value = Convert.ToInt64(fittingWarehouseTable.Rows[0]["DefaultLocationNCodeID"]);
                    }
                }
                errorMessage = "";
                // An unset OrderId means no warehouse matched the name, and this aborts the
                // approval.
                if (!context.OrderId.Value.HasValue)
                {
                    errorMessage = "系统找不到领料仓库[" + tv_WarehouseNCodeName.Value.Trim() + "];" + Environment.NewLine;
                }
                if (errorMessage != "") throw new Exception(errorMessage);

                // The production-in warehouse name is derived from the pick-out name. The default
                // name maps to a fixed second literal, and any other name is trimmed and gets a
                // fixed suffix appended. For example, the name "X" becomes "X" followed by that
                // suffix.
                if (tv_WarehouseNCodeName.Value == "型材仓")
                {
                    tv_WarehouseNCodeName.Value = "备料仓";
                }
                else
                {
                    tv_WarehouseNCodeName = new t_nDesc(tv_WarehouseNCodeName.Value.Trim() + "备料仓");
                }
                using (DataTable produceWarehouseTable = (DataTable)GetWarehouseCodeIdByName(mSMInvoiceHeader, args, tv_WarehouseNCodeName))
                {
                    if (produceWarehouseTable.Rows.Count > 0)
                    {
                        // BatchId and LineId receive the production-in warehouse id and its
                        // default location. If no warehouse matches, the code below throws.
                        context.BatchId.Value = Convert.ToInt64(produceWarehouseTable.Rows[0]["NCodeItemID"]);
                        context.LineId.Value = Convert.ToInt64(produceWarehouseTable.Rows[0]["DefaultLocationNCodeID"]);
                    }
                }
                errorMessage = "";
                if (!context.BatchId.Value.HasValue)
                {
                    errorMessage = "系统找不到生产入库需要的仓库[" + tv_WarehouseNCodeName.Value.Trim() + "];" + Environment.NewLine;
                }
                if (errorMessage != "") throw new Exception(errorMessage);

                // DetailTable holds the production rows and gets three price columns: StockPriceA
                // and StockPriceB for the two child items, and StockPrice for the line item.
                context.DetailTable = (DataTable)GetInvoiceDetailForProduce(mSMInvoiceDetail, args, context.HeaderId);
                if (!context.DetailTable.Columns.Contains("StockPriceA"))
                {
                    context.DetailTable.Columns.Add("StockPriceA", typeof(System.Decimal));
                }
                if (!context.DetailTable.Columns.Contains("StockPriceB"))
                {
                    context.DetailTable.Columns.Add("StockPriceB", typeof(System.Decimal));
                }
                if (!context.DetailTable.Columns.Contains("StockPrice"))
                {
                    context.DetailTable.Columns.Add("StockPrice", typeof(System.Decimal));
                }
                foreach (DataRow rProduceDetail in context.DetailTable.Rows)
                {
                    t_Price tmpStockPriceA = default(t_Price);
                    t_Price tmpStockPriceB = default(t_Price);
                    // The child keys replace the item id with the child id and attribute 4 with
                    // that child's colour, matching the arguments passed to GetBalItemPrice. A
                    // child that equals a line item with the same attributes therefore reuses its
                    // cached price.
                    string cacheKeyA = rProduceDetail["ChildAItemNCodeID"].ToString().Trim() + "_" + rProduceDetail["ItemAttrib1"].ToString().Trim() + "_" + rProduceDetail["ItemAttrib2"].ToString().Trim()
                        + "_" + rProduceDetail["ItemAttrib3"].ToString().Trim() + "_" + rProduceDetail["ChildAItemColor"].ToString().Trim() + "_" + rProduceDetail["ItemAttrib5"].ToString().Trim() +
                        "_" + rProduceDetail["ItemAttrib6"].ToString().Trim();
                    string cacheKeyB = rProduceDetail["ChildBItemNCodeID"].ToString().Trim() + "_" + rProduceDetail["ItemAttrib1"].ToString().Trim() + "_" + rProduceDetail["ItemAttrib2"].ToString().Trim()
                        + "_" + rProduceDetail["ItemAttrib3"].ToString().Trim() + "_" + rProduceDetail["ChildBItemColor"].ToString().Trim() + "_" + rProduceDetail["ItemAttrib5"].ToString().Trim() +
                        "_" + rProduceDetail["ItemAttrib6"].ToString().Trim();
                    string cacheKey = rProduceDetail["ItemNCodeID"].ToString().Trim() + "_" + rProduceDetail["ItemAttrib1"].ToString().Trim() + "_" + rProduceDetail["ItemAttrib2"].ToString().Trim()
                        + "_" + rProduceDetail["ItemAttrib3"].ToString().Trim() + "_" + rProduceDetail["ItemAttrib4"].ToString().Trim() + "_" + rProduceDetail["ItemAttrib5"].ToString().Trim() +
                        "_" + rProduceDetail["ItemAttrib6"].ToString().Trim();

                    // A null child id leaves its price column untouched.
                    if (rProduceDetail["ChildAItemNCodeID"] != System.DBNull.Value)
                    {
                        if (dicStockPrice.ContainsKey(cacheKeyA))
                        {
                            tmpStockPriceA = dicStockPrice[cacheKeyA];
                        }
                        else
                        {
                            mSMInvoiceMaterialDetail.GetBalItemPrice(args, out tmpStockPriceA, new t_BigID(rProduceDetail["ChildAItemNCodeID"]), new t_Qty(rProduceDetail["ItemAttrib1"]), new t_Qty(rProduceDetail["ItemAttrib2"]), new t_Qty(rProduceDetail["ItemAttrib3"])
                                , new t_nDesc(rProduceDetail["ChildAItemColor"]), new t_nDesc(rProduceDetail["ItemAttrib5"]), new t_nDesc(rProduceDetail["ItemAttrib6"]));
                            dicStockPrice.Add(cacheKeyA, tmpStockPriceA);
                        }
                        rProduceDetail["StockPriceA"] = tmpStockPriceA.Value;
                    }

                    if (rProduceDetail["ChildBItemNCodeID"] != System.DBNull.Value)
                    {
                        if (dicStockPrice.ContainsKey(cacheKeyB))
                        {
                            tmpStockPriceB = dicStockPrice[cacheKeyB];
                        }
                        else
                        {
                            mSMInvoiceMaterialDetail.GetBalItemPrice(args, out tmpStockPriceB, new t_BigID(rProduceDetail["ChildBItemNCodeID"]), new t_Qty(rProduceDetail["ItemAttrib1"]), new t_Qty(rProduceDetail["ItemAttrib2"]), new t_Qty(rProduceDetail["ItemAttrib3"])
                                , new t_nDesc(rProduceDetail["ChildBItemColor"]), new t_nDesc(rProduceDetail["ItemAttrib5"]), new t_nDesc(rProduceDetail["ItemAttrib6"]));
                            dicStockPrice.Add(cacheKeyB, tmpStockPriceB);
                        }
                        rProduceDetail["StockPriceB"] = tmpStockPriceB.Value;
                    }

                    // Rows without an ItemNCodeID skip the line-item price, but their child prices
                    // have already been set.
                    if (rProduceDetail["ItemNCodeID"] == System.DBNull.Value) continue;

                    if (dicStockPrice.ContainsKey(cacheKey))
                    {
                        rProduceDetail["StockPrice"] = dicStockPrice[cacheKey].Value;
                    }
                    else
                    {
                        t_Price tmpStockPrice = default(t_Price);
                        mSMInvoiceMaterialDetail.GetBalItemPrice(args, out tmpStockPrice, new t_BigID(rProduceDetail["ItemNCodeID"]), new t_Qty(rProduceDetail["ItemAttrib1"]), new t_Qty(rProduceDetail["ItemAttrib2"]), new t_Qty(rProduceDetail["ItemAttrib3"])
                            , new t_nDesc(rProduceDetail["ItemAttrib4"]), new t_nDesc(rProduceDetail["ItemAttrib5"]), new t_nDesc(rProduceDetail["ItemAttrib6"]));
                        dicStockPrice.Add(cacheKey, tmpStockPrice);
                        rProduceDetail["StockPrice"] = tmpStockPrice.Value;
                    }
                }
            }

            // For LineStatus 21, only the warehouse named in Notes is resolved into OrderId and
            // OrderNo. No default name applies and no error is raised when it is not found, so
            // OrderId can stay unset.
            if (context.LineStatus.Value == 21)
            {
                using (DataTable warehouseTable = (DataTable)GetWarehouseCodeIdByName(mSMInvoiceHeader, args, context.Notes))
                {
                    if (warehouseTable.Rows.Count > 0)
                    {
                        context.OrderId.Value = Convert.ToInt64(warehouseTable.Rows[0]["NCodeItemID"]);
                        context.OrderNo.Value = Convert.ToInt64(warehouseTable.Rows[0]["DefaultLocationNCodeID"]);
                    }
                }
            }
            #endregion

            // ProcessApproval runs inside the transaction opened by ExecuteInTransaction and works
            // from the context prepared above, so every context field must be set before this
            // call.
            ZENROVIO.DALProfile.DBHelper.ExecInTransDelegate approveHandler = new ZENROVIO.DALProfile.DBHelper.ExecInTransDelegate(context.ProcessApproval);
            ExecuteInTransaction(args, approveHandler);

            // The auto-refresh is started after ExecuteInTransaction returns, outside that
            // transaction.
            StartAutoFlesh(mBLLAutoFlesh, args, context.HeaderId, default(t_BigID), new t_Status((byte?)0));
        }
        #endregion
    }
}
