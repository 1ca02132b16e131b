/*
 * Builds a per-customer receivables statement as one DataTable and hands it to SetSelectResult.
 * AccountForCustomer fetches invoice headers, receipt details, receipt headers and advance
 * receipts through DAL fetch methods that all get the same filters. It merges them into one
 * working table, adds opening, total and closing marker rows for each customer, and fills running
 * balances from the opening-balance query. The private helpers convert cell values, add up amounts
 * per bill, route receipt rows to their bill and build rows of a fixed shape. The order of the
 * steps matters because each pass reads the rows and sums that earlier passes left.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIO.DALFactoryAM;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.BLLAM
{
    /// <summary>
    /// 往来对账统计
    /// </summary>
    public partial class BLLRPCurrent : ZENROVIO.BLLCommon.BLLObjectBase
    { 
        /// <summary>
        /// 按客户明细的往来账
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AccountForCustomer(DALExecuteArgs args, t_BigID SessionID, t_DTSmall BillDate, t_DTSmall BillDateTo, t_nDesc CustomerNCode, t_nDesc CustomerNCodeTo, t_BigID CustomerNCodeID, t_nDesc CustomerRegionNCode, t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo, t_nDesc MarkUserNCode, t_nDesc MarkUserNCodeTo, t_Bool IncludeUnApprove, t_Bool IncludeBillDetail, t_Status DisplayReceiveStatus, t_nDesc CustomerNCodeName, t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo, t_Status StatisticsDateBy, t_DTSmall AllowProduceTime, t_DTSmall AllowProduceTimeTo)
        {
            // StatisticsDateBy chooses which date bounds the report: 1 uses BillDate/BillDateTo, 2
            // uses ApproveTime/ApproveTimeTo, and any other value uses
            // AllowProduceTime/AllowProduceTimeTo. The three status locals are set from
            // IncludeUnApprove below and passed to the fetch methods. Those methods also receive
            // every filter parameter, so each source query sees the same range. The method returns
            // nothing; its result is the sorted table passed to SetSelectResult at the end.
            t_Status approveStatus = default(t_Status);
            t_Status receiveStatus = default(t_Status);
            t_Status receiveTempStatus = default(t_Status);

            // Comparing the nullable values gives false when either bound is missing, so an open
            // range passes and only an inverted range throws. When the end bound is set, it is
            // moved one day later before any query sees it. For example, an end of the 10th is
            // passed on as the 11th. The shifted value is what every later call in this method
            // receives.
            if (StatisticsDateBy.Value == 1)
            {
                if (BillDate.Value > BillDateTo.Value) { throw new Exception("起始日期不能大于截至日期！"); }
                if (BillDateTo.Value.HasValue)
                    BillDateTo.Value = Convert.ToDateTime(BillDateTo.Value).AddDays(1d);
            }
            else if (StatisticsDateBy.Value == 2)
            {
                if (ApproveTime.Value > ApproveTimeTo.Value) { throw new Exception("起始日期不能大于截至日期！"); }
                if (ApproveTimeTo.Value.HasValue)
                    ApproveTimeTo.Value = Convert.ToDateTime(ApproveTimeTo.Value).AddDays(1d);
            }
            else
            {
                // Any StatisticsDateBy other than 1 or 2 lands here, including 0 and unexpected
                // values, and the check runs on the AllowProduceTime range instead.
                if (AllowProduceTime.Value > AllowProduceTimeTo.Value) { throw new Exception("起始日期不能大于截至日期！"); }
                if (AllowProduceTimeTo.Value.HasValue)
                    AllowProduceTimeTo.Value = Convert.ToDateTime(AllowProduceTimeTo.Value).AddDays(1d);
            }

            // The marker-user bounds and the two flags are normalized through their own methods
            // before use. After this, the flags are only ever tested for being non-zero.
            MarkUserNCode.NullIfEmpty();
            MarkUserNCodeTo.NullIfEmpty();
            IncludeUnApprove.IsNullToZero();
            IncludeBillDetail.IsNullToZero();
            // IncludeUnApprove picks the status triple handed to the invoice, receipt and advance
            // fetches: non-zero gives 0, 1 and 2, while zero gives 2 for all three. Which records
            // those values select is decided inside the fetch methods.
            if (IncludeUnApprove.Value != 0)
            {
                approveStatus.Value = (byte)0;
                receiveStatus.Value = (byte)1;
                receiveTempStatus.Value = (byte)2;
            }
            else
            {
                approveStatus.Value = (byte)2;
                receiveStatus.Value = (byte)2;
                receiveTempStatus.Value = (byte)2;
            }

            //-- 1.构建临时表结构
            DataTable dtReceive = new DataTable("ReceiveTemp");
            // dtReceive is the working table that every later step appends to: bill rows, receipt
            // rows, advance rows, per-customer marker rows and item lines all share this schema.
            // Rows copied in later by ItemArray depend on its clones keeping the same column
            // order. AccountBillType_t is a secondary sort key read by AccountSortText, separate
            // from the bill type itself.
            dtReceive.Columns.Add("AutoID", typeof(int));
            dtReceive.Columns.Add("BillDate", typeof(DateTime));
            dtReceive.Columns.Add("ApproveTime", typeof(DateTime));
            dtReceive.Columns.Add("AccountBillType", typeof(int));
            dtReceive.Columns.Add("AccountBillType_t", typeof(int));
            dtReceive.Columns.Add("InvoiceNo", typeof(long));
            dtReceive.Columns.Add("OtherReceiveNo", typeof(long));
            dtReceive.Columns.Add("BillNo", typeof(long));
            dtReceive.Columns.Add("BillName", typeof(string));
            dtReceive.Columns.Add("CustomerNCodeID", typeof(long));
            dtReceive.Columns.Add("CustomerNCode", typeof(string));
            dtReceive.Columns.Add("CustomerNCodeName", typeof(string));
            dtReceive.Columns.Add("CustomerNCodeFullName", typeof(string));
            dtReceive.Columns.Add("ShortName", typeof(string));
            dtReceive.Columns.Add("CustomerRegionNCodeID", typeof(long));
            dtReceive.Columns.Add("CustomerRegionNCode", typeof(string));
            dtReceive.Columns.Add("CustomerRegionNCodeName", typeof(string));
            dtReceive.Columns.Add("DepartmentNCodeID", typeof(long));
            dtReceive.Columns.Add("DepartmentNCode", typeof(string));
            dtReceive.Columns.Add("DepartmentNCodeName", typeof(string));
            dtReceive.Columns.Add("MarkUserNCodeID", typeof(long));
            dtReceive.Columns.Add("MarkUserNCode", typeof(string));
            dtReceive.Columns.Add("MarkUserNCodeName", typeof(string));
            dtReceive.Columns.Add("ReceiveDeadline", typeof(DateTime));
            dtReceive.Columns.Add("OriginalShouldReceiveBal", typeof(decimal));
            dtReceive.Columns.Add("OriginalBalancedAmount", typeof(decimal));
            dtReceive.Columns.Add("OriginalUnBalanceAmount", typeof(decimal));
            dtReceive.Columns.Add("ShouldReceiveBal", typeof(decimal));
            dtReceive.Columns.Add("BalancedAmount", typeof(decimal));
            dtReceive.Columns.Add("UnBalanceAmount", typeof(decimal));
            dtReceive.Columns.Add("ActualReceivedAmount", typeof(decimal));
            dtReceive.Columns.Add("OriginalActualReceivedAmount", typeof(decimal));
            dtReceive.Columns.Add("DiscountAmount", typeof(decimal));
            dtReceive.Columns.Add("OriginalDiscountAmount", typeof(decimal));
            dtReceive.Columns.Add("EndDateShouldReceiveBal", typeof(decimal));
            dtReceive.Columns.Add("OriginalEndDateShouldReceiveBal", typeof(decimal));
            dtReceive.Columns.Add("ItemNCode", typeof(string));
            dtReceive.Columns.Add("ItemNCodeName", typeof(string));
            dtReceive.Columns.Add("ItemAttrib1", typeof(decimal));
            dtReceive.Columns.Add("ItemAttrib2", typeof(decimal));
            dtReceive.Columns.Add("ItemAttrib3", typeof(decimal));
            dtReceive.Columns.Add("ItemAttrib4", typeof(string));
            dtReceive.Columns.Add("ItemAttrib5", typeof(string));
            dtReceive.Columns.Add("ItemAttrib6", typeof(string));
            dtReceive.Columns.Add("ItemBatch", typeof(string));
            dtReceive.Columns.Add("UOM", typeof(string));
            dtReceive.Columns.Add("SndUOM", typeof(string));
            dtReceive.Columns.Add("Qty", typeof(decimal));
            dtReceive.Columns.Add("SndQty", typeof(decimal));
            dtReceive.Columns.Add("Price", typeof(decimal));
            dtReceive.Columns.Add("Price4Tax", typeof(decimal));
            dtReceive.Columns.Add("Amount", typeof(decimal));
            dtReceive.Columns.Add("Amount4Tax", typeof(decimal));
            dtReceive.Columns.Add("OriginalPrice", typeof(decimal));
            dtReceive.Columns.Add("OriginalPrice4Tax", typeof(decimal));
            dtReceive.Columns.Add("OriginalAmount", typeof(decimal));
            dtReceive.Columns.Add("OriginalAmount4Tax", typeof(decimal));
            dtReceive.Columns.Add("BOMHeaderID", typeof(long));
            dtReceive.Columns.Add("Description", typeof(string));
            dtReceive.Columns.Add("DetailDescription", typeof(string));
            dtReceive.Columns.Add("ItemPropertyCode01", typeof(string));
            dtReceive.Columns.Add("ItemPropertyName01", typeof(string));
            dtReceive.Columns.Add("BillCoding", typeof(string));
            dtReceive.Columns.Add("AccountNCodeID", typeof(long));
            dtReceive.Columns.Add("AccountNCode", typeof(string));
            dtReceive.Columns.Add("AccountNCodeName", typeof(string));
            dtReceive.Columns.Add("MakeOutManNCodeID", typeof(int));
            dtReceive.Columns.Add("MakeOutManNCode", typeof(string));
            dtReceive.Columns.Add("MakeOutManNCodeName", typeof(string));
            dtReceive.Columns.Add("InvoiceDispatchStatus", typeof(int));
            dtReceive.Columns.Add("ConstText", typeof(string));
            dtReceive.Columns.Add("ParmDescription", typeof(string));
            dtReceive.Columns.Add("AdvanceAmount", typeof(decimal));
            // DTReceive holds a whole DataTable per invoice row: the receipt lines matched to that
            // bill, sorted by date, filled in step 3.
            dtReceive.Columns.Add("DTReceive", typeof(DataTable));
            dtReceive.Columns.Add("EngineeringAddress", typeof(string));
            dtReceive.Columns.Add("IsChild", typeof(bool));
            dtReceive.Columns.Add("AllowProduceTime", typeof(DateTime));

            //--应收发票
            using (DataTable dtInvoice = (DataTable)FetchInvoiceHeaderSalesMode1(mRPCurrent, args, BillDate, BillDateTo, approveStatus, receiveStatus, receiveTempStatus, CustomerNCode, CustomerNCodeTo, CustomerNCodeID, DepartmentNCode, DepartmentNCodeTo, MarkUserNCode, MarkUserNCodeTo, DisplayReceiveStatus, CustomerRegionNCode, CustomerNCodeName, ApproveTime, ApproveTimeTo, StatisticsDateBy, AllowProduceTime, AllowProduceTimeTo))
            {
                // Each fetched invoice header becomes one report row with AccountBillType_t 1. The
                // fetch's amount columns are renamed into the report's: InvoiceAmount becomes
                // ShouldReceiveBal, ReceivedAmount becomes BalancedAmount, UnReceivedAmount
                // becomes UnBalanceAmount, and the Original-prefixed set maps the same way.
                // Several of these are overwritten in step 3 with sums rebuilt from the receipt
                // rows.
                for (int i = 0; i < dtInvoice.Rows.Count; i++)
                {
                    DataRow drInvoice = dtInvoice.Rows[i];
                    DataRow dr = dtReceive.NewRow();
                    dr["ApproveTime"] = drInvoice["ApproveTime"];
                    dr["InvoiceNo"] = drInvoice["InvoiceNo"];
                    dr["BillDate"] = drInvoice["BillDate"];
                    dr["AccountBillType"] = drInvoice["AccountBillType"];
                    dr["AccountBillType_t"] = 1;
                    // BillNo takes InvoiceNo and falls back to OtherReceiveNo only when InvoiceNo
                    // is DBNull; a row whose InvoiceNo is 0 keeps 0.
                    dr["BillNo"] = drInvoice["InvoiceNo"] == DBNull.Value ? drInvoice["OtherReceiveNo"] : drInvoice["InvoiceNo"];
                    dr["OtherReceiveNo"] = drInvoice["OtherReceiveNo"];
                    dr["BillName"] = drInvoice["BillCoding"];
                    dr["CustomerNCodeID"] = drInvoice["CustomerNCodeID"];
                    dr["CustomerNCode"] = drInvoice["CustomerNCode"];
                    dr["CustomerNCodeName"] = drInvoice["CustomerNCodeName"];
                    dr["CustomerNCodeFullName"] = drInvoice["CustomerNCodeFullName"];
                    dr["DepartmentNCodeID"] = drInvoice["DepartmentNCodeID"];
                    dr["DepartmentNCode"] = drInvoice["DepartmentNCode"];
                    dr["DepartmentNCodeName"] = drInvoice["DepartmentNCodeName"];
                    dr["MarkUserNCodeID"] = drInvoice["MarkUserNCodeID"];
                    dr["MarkUserNCode"] = drInvoice["MarkUserNCode"];
                    dr["MarkUserNCodeName"] = drInvoice["MarkUserNCodeName"];
                    dr["ReceiveDeadline"] = drInvoice["ReceiveDeadline"];
                    dr["Description"] = drInvoice["Description"];
                    dr["ShouldReceiveBal"] = drInvoice["InvoiceAmount"];
                    dr["BalancedAmount"] = drInvoice["ReceivedAmount"];
                    dr["UnBalanceAmount"] = drInvoice["UnReceivedAmount"];
                    dr["OriginalShouldReceiveBal"] = drInvoice["OriginalInvoiceAmount"];
                    dr["OriginalBalancedAmount"] = drInvoice["OriginalReceivedAmount"];
                    dr["OriginalUnBalanceAmount"] = drInvoice["UnOriginalReceivedAmount"];
                    dr["ActualReceivedAmount"] = drInvoice["ActualReceivedAmount"];
                    dr["OriginalActualReceivedAmount"] = drInvoice["OriginalActualReceivedAmount"];
                    dr["DiscountAmount"] = drInvoice["DiscountAmount"];
                    dr["OriginalDiscountAmount"] = drInvoice["OriginalDiscountAmount"];
                    dr["MakeOutManNCodeID"] = drInvoice["MakeOutManNCodeID"];
                    dr["MakeOutManNCode"] = drInvoice["MakeOutManNCode"];
                    dr["MakeOutManNCodeName"] = drInvoice["MakeOutManNCodeName"];
                    dr["InvoiceDispatchStatus"] = drInvoice["InvoiceDispatchStatus"];
                    dr["EngineeringAddress"] = drInvoice["EngineeringAddress"];
                    dr["AllowProduceTime"] = drInvoice["AllowProduceTime"];
                    dtReceive.Rows.Add(dr);
                }
            }

            //--3.汇总收款金额
            using (DataTable dtReceiveDetail = (DataTable)FetchReceiveDetail(mRPCurrent, args, BillDate, BillDateTo, approveStatus, receiveStatus, receiveTempStatus, CustomerNCode, CustomerNCodeTo, CustomerNCodeID, DepartmentNCode, DepartmentNCodeTo, MarkUserNCode, MarkUserNCodeTo, CustomerNCodeName, CustomerRegionNCode, ApproveTime, ApproveTimeTo, StatisticsDateBy, AllowProduceTime, AllowProduceTimeTo))
            {
                // Six sum maps keyed by bill number, one pair per amount kind. Each pair keeps
                // InvoiceNo and OtherReceiveNo separate so equal numbers from the two series never
                // add together. The two table maps hold, per bill, the child table of receipt
                // lines that later goes into the DTReceive column.
                Dictionary<long, decimal> invoiceReceived = new Dictionary<long, decimal>();
                Dictionary<long, decimal> invoiceAdvanced = new Dictionary<long, decimal>();
                Dictionary<long, decimal> invoiceDiscount = new Dictionary<long, decimal>();
                Dictionary<long, decimal> otherReceived = new Dictionary<long, decimal>();
                Dictionary<long, decimal> otherAdvanced = new Dictionary<long, decimal>();
                Dictionary<long, decimal> otherDiscount = new Dictionary<long, decimal>();
                Dictionary<long, DataTable> invoiceReceives = new Dictionary<long, DataTable>();
                Dictionary<long, DataTable> otherReceives = new Dictionary<long, DataTable>();

                // Seeds a child table for each bill already in dtReceive, using the receipt-detail
                // schema through Clone. Its first row repeats the bill itself: AccountBillType 31
                // for an invoice number, 33 for an other-receive number. Rows with neither number
                // get no child table. Dictionary.Add throws if two report rows share an invoice
                // number, or two share an other-receive number, so the invoice fetch must return
                // each bill once. The seed columns must exist in the receipt-detail schema.
                foreach (DataRow drReceHeader in dtReceive.Rows)
                {
                    long invoiceNo = ToLongOrZero(drReceHeader["InvoiceNo"]);
                    long otherReceiveNo = ToLongOrZero(drReceHeader["OtherReceiveNo"]);
                    DataTable dtReceiveList = dtReceiveDetail.Clone();
                    DataRow dr = dtReceiveList.NewRow();
                    // InvoiceNo wins when a row has both numbers. This matches the precedence in
                    // AddAmountSum and ImportReceiveRow, so a bill's sums and its child table are
                    // filed under the same key.
                    if (invoiceNo != 0L) //--应收发票明细
                    {
                        dr["OriginalShouldReceiveBal"] = drReceHeader["OriginalShouldReceiveBal"];
                        dr["ApproveTime"] = drReceHeader["ApproveTime"];
                        dr["BillDate"] = drReceHeader["BillDate"];
                        dr["AccountBillType"] = 31;
                        dr["BillNo"] = drReceHeader["InvoiceNo"];
                        dr["BillCoding"] = drReceHeader["BillName"];
                        dr["AllowProduceTime"] = drReceHeader["AllowProduceTime"];
                        dtReceiveList.Rows.Add(dr);
                        invoiceReceives.Add(invoiceNo, dtReceiveList);
                    }
                    else if (otherReceiveNo != 0L) //--其他暂估（应收发票）
                    {
                        dr["OriginalShouldReceiveBal"] = drReceHeader["OriginalShouldReceiveBal"];
                        dr["ApproveTime"] = drReceHeader["ApproveTime"];
                        dr["BillDate"] = drReceHeader["BillDate"];
                        dr["AccountBillType"] = 33;
                        dr["BillNo"] = drReceHeader["OtherReceiveNo"];
                        dr["BillCoding"] = drReceHeader["BillName"];
                        dr["AllowProduceTime"] = drReceHeader["AllowProduceTime"];
                        dtReceiveList.Rows.Add(dr);
                        otherReceives.Add(otherReceiveNo, dtReceiveList);
                    }
                }

                // Receipt-detail rows whose bill has no seeded child table are collected here
                // instead and later become standalone rows through AddAdvanceRow. Their amounts
                // still enter the sum maps, but those maps are read only for bills present in
                // dtReceive.
                DataTable dtInvoiceAdvance = dtReceiveDetail.Clone();
                DataTable dtOtherAdvance = dtReceiveDetail.Clone();
                // Each detail row adds its OriginalRealReceiveAmount, AdvancedPaymentAmount and
                // OriginalDiscountAmount to its bill's sums, with DBNull read as zero. The row is
                // then copied into its bill's child table or into a leftover table. A row with
                // both bill numbers zero is dropped by both helpers, so it adds nothing and
                // appears nowhere.
                foreach (DataRow drDetail in dtReceiveDetail.Rows)
                {
                    decimal realReceiveAmount = ToDecimalOrZero(drDetail["OriginalRealReceiveAmount"]);
                    decimal advancedPaymentAmount = ToDecimalOrZero(drDetail["AdvancedPaymentAmount"]);
                    decimal discountAmount = ToDecimalOrZero(drDetail["OriginalDiscountAmount"]);
                    long invoiceNo = ToLongOrZero(drDetail["InvoiceNo"]);
                    long otherReceiveNo = ToLongOrZero(drDetail["OtherReceiveNo"]);
                    AddAmountSum(invoiceReceived, otherReceived, invoiceNo, otherReceiveNo, realReceiveAmount);
                    AddAmountSum(invoiceAdvanced, otherAdvanced, invoiceNo, otherReceiveNo, advancedPaymentAmount);
                    AddAmountSum(invoiceDiscount, otherDiscount, invoiceNo, otherReceiveNo, discountAmount);
                    ImportReceiveRow(invoiceReceives, otherReceives, dtInvoiceAdvance, dtOtherAdvance, invoiceNo, otherReceiveNo, drDetail);
                }

                // Receipt headers from FetchReceiveHeaderType9 are handled like the details, with
                // two differences. They add no advance amount. Their unmatched rows go to separate
                // tables that become rows through AddReceiveHeaderRow instead of AddAdvanceRow.
                DataTable dtReceHeader = (DataTable)FetchReceiveHeaderType9(mRPCurrent, args, BillDate, BillDateTo, approveStatus, receiveStatus, receiveTempStatus, CustomerNCode, CustomerNCodeTo, CustomerNCodeID, DepartmentNCode, DepartmentNCodeTo, MarkUserNCode, MarkUserNCodeTo, CustomerNCodeName, CustomerRegionNCode, ApproveTime, ApproveTimeTo, StatisticsDateBy, AllowProduceTime, AllowProduceTimeTo);
                DataTable dtInvoiceReceive = dtReceHeader.Clone();
                DataTable dtOtherReceive = dtReceHeader.Clone();
                foreach (DataRow drReceHeader in dtReceHeader.Rows)
                {
                    decimal realReceiveAmount = ToDecimalOrZero(drReceHeader["OriginalRealReceiveAmount"]);
                    decimal discountAmount = ToDecimalOrZero(drReceHeader["OriginalDiscountAmount"]);
                    long invoiceNo = ToLongOrZero(drReceHeader["InvoiceNo"]);
                    long otherReceiveNo = ToLongOrZero(drReceHeader["OtherReceiveNo"]);
                    AddAmountSum(invoiceReceived, otherReceived, invoiceNo, otherReceiveNo, realReceiveAmount);
                    AddAmountSum(invoiceDiscount, otherDiscount, invoiceNo, otherReceiveNo, discountAmount);
                    ImportReceiveRow(invoiceReceives, otherReceives, dtInvoiceReceive, dtOtherReceive, invoiceNo, otherReceiveNo, drReceHeader);
                }

                // This runs while dtReceive still holds only the invoice rows, so only those get
                // the rebuilt sums; rows appended below keep the amounts they were built with. A
                // sum replaces the current value only when one exists for the bill. Otherwise the
                // value already in the row remains, which for AdvanceAmount is DBNull because the
                // invoice loop never sets it.
                foreach (DataRow drInvoice in dtReceive.Rows)
                {
                    long invoiceNo = ToLongOrZero(drInvoice["InvoiceNo"]);
                    long otherReceiveNo = ToLongOrZero(drInvoice["OtherReceiveNo"]);
                    if (invoiceReceived.ContainsKey(invoiceNo) && invoiceNo != 0L)
                        drInvoice["OriginalActualReceivedAmount"] = invoiceReceived[invoiceNo];
                    else if (otherReceived.ContainsKey(otherReceiveNo) && otherReceiveNo != 0L)
                        drInvoice["OriginalActualReceivedAmount"] = otherReceived[otherReceiveNo];

                    if (invoiceAdvanced.ContainsKey(invoiceNo) && invoiceNo != 0L)
                        drInvoice["AdvanceAmount"] = invoiceAdvanced[invoiceNo];
                    else if (otherAdvanced.ContainsKey(otherReceiveNo) && otherReceiveNo != 0L)
                        drInvoice["AdvanceAmount"] = otherAdvanced[otherReceiveNo];

                    if (invoiceDiscount.ContainsKey(invoiceNo) && invoiceNo != 0L)
                        drInvoice["OriginalDiscountAmount"] = invoiceDiscount[invoiceNo];
                    else if (otherDiscount.ContainsKey(otherReceiveNo) && otherReceiveNo != 0L)
                        drInvoice["OriginalDiscountAmount"] = otherDiscount[otherReceiveNo];

                    // The open amount is recomputed from whatever the three columns now hold, with
                    // DBNull read as zero. Example: OriginalShouldReceiveBal 1000, a received sum
                    // of 500 and a discount sum of 50 give OriginalUnBalanceAmount 450. Only the
                    // Original-prefixed open amount is recomputed; UnBalanceAmount keeps the
                    // fetched value.
                    drInvoice["OriginalUnBalanceAmount"] = ToDecimalOrZero(drInvoice["OriginalShouldReceiveBal"]) - ToDecimalOrZero(drInvoice["OriginalActualReceivedAmount"]) - ToDecimalOrZero(drInvoice["OriginalDiscountAmount"]);

                    // The bill's child table (its seed row plus the matched receipt rows) is
                    // sorted and stored as a new table in DTReceive. The sort uses BillDate only
                    // when StatisticsDateBy is 1 and ApproveTime for every other value.
                    if (invoiceReceives.ContainsKey(invoiceNo) && invoiceNo != 0L)
                    {
                        DataView dvReceive = new DataView(invoiceReceives[invoiceNo]);
                        dvReceive.Sort = StatisticsDateBy.Value == 1 ? "BillDate" : "ApproveTime";
                        drInvoice["DTReceive"] = dvReceive.ToTable();
                    }
                    else if (otherReceives.ContainsKey(otherReceiveNo) && otherReceiveNo != 0L)
                    {
                        DataView dvReceive = new DataView(otherReceives[otherReceiveNo]);
                        dvReceive.Sort = StatisticsDateBy.Value == 1 ? "BillDate" : "ApproveTime";
                        drInvoice["DTReceive"] = dvReceive.ToTable();
                    }
                }

                // Leftover receipt details become their own rows with AccountBillType_t 56:
                // invoice-number leftovers first, then other-receive ones. The final order comes
                // from the later sort, not from this insertion order.
                foreach (DataRow drAdvance in dtInvoiceAdvance.Rows)
                {
                    AddAdvanceRow(dtReceive, drAdvance);
                }
                foreach (DataRow drAdvance in dtOtherAdvance.Rows)
                {
                    AddAdvanceRow(dtReceive, drAdvance);
                }

                // Leftover receipt headers become rows with AccountBillType_t 1 through
                // AddReceiveHeaderRow, the same secondary key the invoice rows carry.
                for (int i = 0; i < dtInvoiceReceive.Rows.Count; i++)
                {
                    AddReceiveHeaderRow(dtReceive, dtInvoiceReceive.Rows[i]);
                }
                for (int i = 0; i < dtOtherReceive.Rows.Count; i++)
                {
                    AddReceiveHeaderRow(dtReceive, dtOtherReceive.Rows[i]);
                }
            }

            //--预收款
            using (DataTable dtAdvanced = (DataTable)GetAdvancedReceiveAmount2(mRPCurrent, args, BillDate, BillDateTo, approveStatus, receiveStatus, receiveTempStatus, CustomerNCode, CustomerNCodeTo, CustomerNCodeID, DepartmentNCode, DepartmentNCodeTo, MarkUserNCode, MarkUserNCodeTo, CustomerNCodeName, CustomerRegionNCode, ApproveTime, ApproveTimeTo, StatisticsDateBy, AllowProduceTime, AllowProduceTimeTo))
            {
                // Each advance receipt becomes a row with AccountBillType_t 50 that carries only
                // identity columns, AccountNCodeID and AdvanceAmount. Its other amount columns
                // stay DBNull and count as zero in the running totals below.
                for (int i = 0; i < dtAdvanced.Rows.Count; i++)
                {
                    DataRow drAdvanced = dtAdvanced.Rows[i];
                    DataRow dr = dtReceive.NewRow();
                    dr["BillDate"] = drAdvanced["BillDate"];
                    dr["ApproveTime"] = drAdvanced["ApproveTime"];
                    dr["AccountBillType"] = drAdvanced["AccountBillType"];
                    dr["AccountBillType_t"] = 50;
                    dr["CustomerNCodeID"] = drAdvanced["CustomerNCodeID"];
                    dr["CustomerNCode"] = drAdvanced["CustomerNCode"];
                    dr["CustomerNCodeName"] = drAdvanced["CustomerNCodeName"];
                    dr["CustomerNCodeFullName"] = drAdvanced["CustomerNCodeFullName"];
                    dr["DepartmentNCodeID"] = drAdvanced["DepartmentNCodeID"];
                    dr["DepartmentNCode"] = drAdvanced["DepartmentNCode"];
                    dr["DepartmentNCodeName"] = drAdvanced["DepartmentNCodeName"];
                    dr["MarkUserNCodeID"] = drAdvanced["MarkUserNCodeID"];
                    dr["MarkUserNCode"] = drAdvanced["MarkUserNCode"];
                    dr["MarkUserNCodeName"] = drAdvanced["MarkUserNCodeName"];
                    dr["AccountNCodeID"] = drAdvanced["AccountNCodeID"];
                    dr["AdvanceAmount"] = drAdvanced["AdvanceAmount"];
                    dr["AllowProduceTime"] = drAdvanced["AllowProduceTime"];
                    dtReceive.Rows.Add(dr);
                }
            }

            // Marker rows are generated from a sorted copy, so adding rows to dtReceive does not
            // disturb the rows being walked. Because the sort starts with CustomerNCodeID, each
            // customer's rows are contiguous, and a change of ID from the previous row marks the
            // first row of a group. Each customer present therefore gets exactly one pair of
            // marker rows.
            DataView dvSort = dtReceive.Copy().DefaultView;
            dvSort.Sort = AccountSortText(StatisticsDateBy);
            DataTable dtSorted = dvSort.ToTable();
            for (int i = 0; i < dtSorted.Rows.Count; i++)
            {
                DataRow drCustomerSum = dtSorted.Rows[i];
                // IDs are compared as trimmed text, so DBNull and an empty value count as the same
                // customer.
                if (i == 0 || drCustomerSum["CustomerNCodeID"].ToString().TrimEnd() != dtSorted.Rows[i - 1]["CustomerNCodeID"].ToString().TrimEnd())
                {
                    ////--合计
                    DataRow dr = NewBalanceRow(dtReceive, 99, drCustomerSum["CustomerNCodeID"], drCustomerSum["CustomerNCode"], drCustomerSum["CustomerNCodeName"].ToString().TrimEnd() + "(合计)", drCustomerSum["CustomerNCodeFullName"], new DateTime(2079, 6, 1));
                    // Marker 99 (name suffixed as the total) and marker 100 (the closing) carry a
                    // fixed late date in all three date columns. Under either sort they therefore
                    // fall after every bill row of the customer dated before it, with 99 ahead of
                    // 100 because AccountBillType_t is the next sort key. The accumulation loop
                    // below relies on this order, since a 99 row must come after all the rows it
                    // totals.
                    dtReceive.Rows.Add(dr);
                    ////-- 期末
                    dr = NewBalanceRow(dtReceive, 100, drCustomerSum["CustomerNCodeID"], drCustomerSum["CustomerNCode"], drCustomerSum["CustomerNCodeName"].ToString().TrimEnd() + "(期末)", drCustomerSum["CustomerNCodeFullName"], new DateTime(2079, 6, 1));
                    dtReceive.Rows.Add(dr);
                }
            }

            //-- 2.汇总发票金额、期初、期末、预付款
            using (DataTable dtBalInit = (DataTable)GetAccountForCustomerGetBalInit2(mRPCurrent, args, SessionID, BillDate, BillDateTo, CustomerNCode, CustomerNCodeTo, CustomerNCodeID, CustomerRegionNCode, DepartmentNCode, DepartmentNCodeTo, MarkUserNCode, MarkUserNCodeTo, IncludeUnApprove, CustomerNCodeName, ApproveTime, ApproveTimeTo, StatisticsDateBy, AllowProduceTime, AllowProduceTimeTo))
            {
                // The working table is replaced by a sorted copy, so dtReceive now refers to the
                // new table. The opening-row buffer is cloned from this new table so rows can be
                // copied back by ItemArray.
                DataView dvReceive = dtReceive.DefaultView;
                dvReceive.Sort = AccountSortText(StatisticsDateBy);
                dtReceive = dvReceive.ToTable();
                DataTable dtNewReceiveMoneyBud = dtReceive.Clone();

                // Running state for one customer at a time. lastCustomerNCodeID starts at 0, so
                // rows at the start of the table whose CustomerNCodeID is DBNull or 0 never
                // trigger opening rows. beginSum, endSum and unBalanceSum add up
                // OriginalShouldReceiveBal, OriginalBalancedAmount and OriginalUnBalanceAmount.
                // The two timeQuantumEnd values are the running closing balances in the plain and
                // Original column sets.
                long lastCustomerNCodeID = 0L;
                decimal beginSum = 0;
                decimal endSum = 0;
                decimal unBalanceSum = 0;
                decimal shouldReceiveBal = 0;
                decimal balancedAmount = 0;
                decimal unBalanceAmount = 0;
                decimal actualReceivedAmount = 0;
                decimal originalActualReceivedAmount = 0;
                decimal discountAmount = 0;
                decimal originalDiscountAmount = 0;
                decimal timeQuantumEndAmount = 0;
                decimal timeQuantumEndAmount2 = 0;
                decimal timeQuantumBeginAmount_PrePaym = 0;
                decimal advPayAmount = 0;
                decimal advReceiveAmount = 0;
                decimal advPayAmount2 = 0;

                #region 2.0 --汇总发票金额、期初、期末、预付款、收款金额
                for (int i = 0; i < dtReceive.Rows.Count; i++)
                {
                    DataRow drSum = dtReceive.Rows[i];
                    long customerNCodeID = Convert.ToInt64(TextOrZero(drSum["CustomerNCodeID"]));
                    // On the first row of each customer, every sum is reset. The customer's first
                    // row in dtBalInit, if there is one, seeds the running balances and the three
                    // advance figures. A customer absent from dtBalInit starts from zero.
                    if (customerNCodeID != lastCustomerNCodeID)//--按客户汇总期初、期末、预付款
                    {
                        beginSum = 0;
                        endSum = 0;
                        unBalanceSum = 0;
                        shouldReceiveBal = 0;
                        balancedAmount = 0;
                        unBalanceAmount = 0;
                        actualReceivedAmount = 0;
                        originalActualReceivedAmount = 0;
                        discountAmount = 0;
                        originalDiscountAmount = 0;
                        timeQuantumEndAmount = 0;
                        timeQuantumEndAmount2 = 0;
                        timeQuantumBeginAmount_PrePaym = 0;
                        advPayAmount = 0;
                        advReceiveAmount = 0;
                        advPayAmount2 = 0;
                        lastCustomerNCodeID = customerNCodeID;
                        DataView dvSum = dtBalInit.DefaultView;
                        dvSum.RowFilter = "CustomerNCodeID = " + customerNCodeID.ToString();
                        DataTable dtSum = dvSum.ToTable();
                        if (dtSum.Rows.Count > 0)
                        {
                            timeQuantumEndAmount = Convert.ToDecimal(TextOrZero(dtSum.Rows[0]["ShouldReceiveBal"]));
                            timeQuantumEndAmount2 = Convert.ToDecimal(TextOrZero(dtSum.Rows[0]["OriginalShouldReceiveBal"]));
                            advPayAmount = Convert.ToDecimal(TextOrZero(dtSum.Rows[0]["AdvanceAmount"]));
                            advReceiveAmount = Convert.ToDecimal(TextOrZero(dtSum.Rows[0]["AdvanceReceiveAmount"]));
                            advPayAmount2 = Convert.ToDecimal(TextOrZero(dtSum.Rows[0]["AdvancePayAmount"]));
                        }
                        // Three opening rows per customer go into the buffer, not into dtReceive.
                        // This loop re-reads Rows.Count on each pass, so adding them directly
                        // would make it walk them. Markers -2 and -1 carry AdvanceReceiveAmount
                        // and AdvancePayAmount; marker 0 carries the opening balances and
                        // AdvanceAmount. Their early fixed date and their AccountBillType_t of 0
                        // or below place them ahead of the customer's bill rows in the final sort.
                        DataRow drNewBeginSum = NewBalanceRow(dtNewReceiveMoneyBud, -2, customerNCodeID, drSum["CustomerNCode"].ToString().TrimEnd(), drSum["CustomerNCodeName"].ToString().TrimEnd(), drSum["CustomerNCodeFullName"].ToString().TrimEnd(), new DateTime(1900, 1, 1));
                        drNewBeginSum["AdvanceAmount"] = advReceiveAmount;
                        dtNewReceiveMoneyBud.Rows.Add(drNewBeginSum);

                        drNewBeginSum = NewBalanceRow(dtNewReceiveMoneyBud, -1, customerNCodeID, drSum["CustomerNCode"].ToString().TrimEnd(), drSum["CustomerNCodeName"].ToString().TrimEnd(), drSum["CustomerNCodeFullName"].ToString().TrimEnd(), new DateTime(1900, 1, 1));
                        drNewBeginSum["AdvanceAmount"] = advPayAmount2;
                        dtNewReceiveMoneyBud.Rows.Add(drNewBeginSum);

                        drNewBeginSum = NewBalanceRow(dtNewReceiveMoneyBud, 0, customerNCodeID, drSum["CustomerNCode"].ToString().TrimEnd(), drSum["CustomerNCodeName"].ToString().TrimEnd() + "(期初)", drSum["CustomerNCodeFullName"].ToString().TrimEnd(), new DateTime(1900, 1, 1));
                        drNewBeginSum["EndDateShouldReceiveBal"] = timeQuantumEndAmount;
                        drNewBeginSum["OriginalEndDateShouldReceiveBal"] = timeQuantumEndAmount2;
                        drNewBeginSum["AdvanceAmount"] = advPayAmount;
                        dtNewReceiveMoneyBud.Rows.Add(drNewBeginSum);
                    }
                    //--发票的账单类型
                    int invocieType = Convert.ToInt32(TextOrZero(drSum["AccountBillType"]));
                    // Marker 99 receives the customer's totals so far, which are complete because
                    // of the sort order. Its EndDateShouldReceiveBal becomes the running closing
                    // balance. Its AdvanceAmount is the sum of AdvanceAmount over the customer's
                    // ordinary rows and does not include the opening advance.
                    if (invocieType == 99)
                    {
                        drSum["OriginalShouldReceiveBal"] = beginSum;
                        drSum["OriginalBalancedAmount"] = endSum;
                        drSum["OriginalUnBalanceAmount"] = unBalanceSum;
                        drSum["ShouldReceiveBal"] = shouldReceiveBal;
                        drSum["BalancedAmount"] = balancedAmount;
                        drSum["UnBalanceAmount"] = unBalanceAmount;
                        drSum["ActualReceivedAmount"] = actualReceivedAmount;
                        drSum["OriginalActualReceivedAmount"] = originalActualReceivedAmount;
                        drSum["DiscountAmount"] = discountAmount;
                        drSum["OriginalDiscountAmount"] = originalDiscountAmount;
                        drSum["EndDateShouldReceiveBal"] = timeQuantumEndAmount;
                        drSum["AdvanceAmount"] = timeQuantumBeginAmount_PrePaym ;
                    }
                    else if (invocieType == 100)
                    {
                        // Marker 100 adds the opening AdvanceAmount from dtBalInit to the summed
                        // row advances; for example, 200 from dtBalInit plus 150 over the rows
                        // gives 350. Only the Original closing balance is written here; the plain
                        // EndDateShouldReceiveBal of this row stays DBNull.
                        drSum["AdvanceAmount"] = timeQuantumBeginAmount_PrePaym + advPayAmount;
                        drSum["OriginalEndDateShouldReceiveBal"] = timeQuantumEndAmount2;
                    }
                    else
                    {
                        // Every other row (invoice, receipt or advance) adds to the sums and is
                        // given the running balance after itself. Example: with a running balance
                        // of 500, a row with ShouldReceiveBal 1000, ActualReceivedAmount 300 and
                        // DiscountAmount 50 gets EndDateShouldReceiveBal 1150. Cell text that is
                        // not a number makes Convert.ToDecimal throw.
                        beginSum += Convert.ToDecimal(TextOrZero(drSum["OriginalShouldReceiveBal"]));
                        endSum += Convert.ToDecimal(TextOrZero(drSum["OriginalBalancedAmount"]));
                        unBalanceSum += Convert.ToDecimal(TextOrZero(drSum["OriginalUnBalanceAmount"]));
                        shouldReceiveBal += Convert.ToDecimal(TextOrZero(drSum["ShouldReceiveBal"]));
                        balancedAmount += Convert.ToDecimal(TextOrZero(drSum["BalancedAmount"]));
                        unBalanceAmount += Convert.ToDecimal(TextOrZero(drSum["UnBalanceAmount"]));
                        actualReceivedAmount += Convert.ToDecimal(TextOrZero(drSum["ActualReceivedAmount"]));
                        originalActualReceivedAmount += Convert.ToDecimal(TextOrZero(drSum["OriginalActualReceivedAmount"]));
                        discountAmount += Convert.ToDecimal(TextOrZero(drSum["DiscountAmount"]));
                        originalDiscountAmount += Convert.ToDecimal(TextOrZero(drSum["OriginalDiscountAmount"]));
                        timeQuantumBeginAmount_PrePaym += Convert.ToDecimal(TextOrZero(drSum["AdvanceAmount"]));
                        timeQuantumEndAmount = timeQuantumEndAmount + Convert.ToDecimal(TextOrZero(drSum["ShouldReceiveBal"])) - Convert.ToDecimal(TextOrZero(drSum["ActualReceivedAmount"])) - Convert.ToDecimal(TextOrZero(drSum["DiscountAmount"]));
                        timeQuantumEndAmount2 = timeQuantumEndAmount2 + Convert.ToDecimal(TextOrZero(drSum["OriginalShouldReceiveBal"])) - Convert.ToDecimal(TextOrZero(drSum["OriginalActualReceivedAmount"])) - Convert.ToDecimal(TextOrZero(drSum["OriginalDiscountAmount"]));
                        drSum["EndDateShouldReceiveBal"] = timeQuantumEndAmount;
                        drSum["OriginalEndDateShouldReceiveBal"] = timeQuantumEndAmount2;
                    }
                }
                // The buffered opening rows are copied in by value after the accumulation.
                // ItemArray matches columns by position, which holds because the buffer was cloned
                // from this table.
                for (int iii = 0; (iii < dtNewReceiveMoneyBud.Rows.Count); iii++)
                {
                    DataRow drbeginSumAll = dtNewReceiveMoneyBud.Rows[iii];
                    DataRow drNewBeginSum89 = dtReceive.NewRow();
                    drNewBeginSum89.ItemArray = drbeginSumAll.ItemArray;
                    dtReceive.Rows.Add(drNewBeginSum89);
                }
                #endregion

                //--只有期初余额的客户
                for (int i = 0; i < dtBalInit.Rows.Count; i++)
                {
                    // Customers that appear in dtBalInit but have no row in dtReceive get the full
                    // set of five marker rows built straight from their dtBalInit values. The
                    // existence test runs against a fresh copy of dtReceive on every pass, so
                    // customers added earlier in this loop also count as present. A customer
                    // listed twice in dtBalInit is therefore added once.
                    DataRow drBalInit = dtBalInit.Rows[i];
                    long customerNCodeID = Convert.ToInt64(TextOrZero(drBalInit["CustomerNCodeID"]));
                    DataView dvExist = dtReceive.Copy().DefaultView;
                    dvExist.RowFilter = "CustomerNCodeID = " + customerNCodeID.ToString();
                    if (dvExist.ToTable().Rows.Count <= 0)
                    {
                        string customerNCode = "";
                        string customerNCodeName = "";
                        string customerNCodeFullName = "";
                        // Codes and names come from GetCustomerById; when it returns no row, they
                        // stay empty strings. Unlike the loop above, the rows built here get no
                        // name suffix.
                        using (DataTable dtCustomerInfo = (DataTable)GetCustomerById(mRPCurrent, args, new t_BigID(customerNCodeID)))
                        {
                            if (dtCustomerInfo.Rows.Count > 0)
                            {
                                customerNCode = dtCustomerInfo.Rows[0]["CustomerNCode"].ToString().TrimEnd();
                                customerNCodeName = dtCustomerInfo.Rows[0]["CustomerNCodeName"].ToString().TrimEnd();
                                customerNCodeFullName = dtCustomerInfo.Rows[0]["CustomerNCodeFullName"].ToString().TrimEnd();
                            }
                        }
                        DataRow drBalance = NewBalanceRow(dtReceive, -2, customerNCodeID, customerNCode, customerNCodeName, customerNCodeFullName, new DateTime(1900, 1, 1));
                        drBalance["AdvanceAmount"] = Convert.ToDecimal(TextOrZero(drBalInit["AdvanceReceiveAmount"]));
                        dtReceive.Rows.Add(drBalance);

                        drBalance = NewBalanceRow(dtReceive, -1, customerNCodeID, customerNCode, customerNCodeName, customerNCodeFullName, new DateTime(1900, 1, 1));
                        drBalance["AdvanceAmount"] = Convert.ToDecimal(TextOrZero(drBalInit["AdvancePayAmount"]));
                        dtReceive.Rows.Add(drBalance);

                        drBalance = NewBalanceRow(dtReceive, 0, customerNCodeID, customerNCode, customerNCodeName + "", customerNCodeFullName, new DateTime(1900, 1, 1));
                        drBalance["EndDateShouldReceiveBal"] = Convert.ToDecimal(TextOrZero(drBalInit["ShouldReceiveBal"]));
                        drBalance["OriginalEndDateShouldReceiveBal"] = Convert.ToDecimal(TextOrZero(drBalInit["OriginalShouldReceiveBal"]));
                        drBalance["AdvanceAmount"] = Convert.ToDecimal(TextOrZero(drBalInit["AdvanceAmount"]));
                        dtReceive.Rows.Add(drBalance);

                        // Here markers 99 and 100 take their balances directly from dtBalInit,
                        // since there are no rows to total. The 99 row gets only the plain closing
                        // balance; the 100 row gets both closing balances and AdvanceAmount.
                        drBalance = NewBalanceRow(dtReceive, 99, customerNCodeID, customerNCode, customerNCodeName + "", customerNCodeFullName, new DateTime(2079, 6, 1));
                        drBalance["EndDateShouldReceiveBal"] = Convert.ToDecimal(TextOrZero(drBalInit["ShouldReceiveBal"]));
                        dtReceive.Rows.Add(drBalance);

                        drBalance = NewBalanceRow(dtReceive, 100, customerNCodeID, customerNCode, customerNCodeName + "", customerNCodeFullName, new DateTime(2079, 6, 1));
                        drBalance["EndDateShouldReceiveBal"] = Convert.ToDecimal(TextOrZero(drBalInit["ShouldReceiveBal"]));
                        drBalance["OriginalEndDateShouldReceiveBal"] = Convert.ToDecimal(TextOrZero(drBalInit["OriginalShouldReceiveBal"]));
                        drBalance["AdvanceAmount"] = Convert.ToDecimal(TextOrZero(drBalInit["AdvanceAmount"]));
                        dtReceive.Rows.Add(drBalance);
                    }
                }
            }

            // Lookup pass over every row in dtReceive. It fills the region by customer ID, the
            // account code and name by AccountNCodeID, and the short name by customer ID. Each
            // lookup takes the first match and leaves the columns unchanged when nothing matches.
            // DBNull IDs read as 0 through TextOrZero. Item rows added in step 4 come after this
            // pass and get none of these values.
            using (DataTable dtRegion = (DataTable)GetCustomerRegion2(mRPCurrent, args))
            using (DataTable dtAccount = (DataTable)GetAccount2(mRPCurrent, args))
            using (DataTable dtCustomer = (DataTable)GetCustomerSimple(mRPCurrent, args))
            {
                for (int i = 0; i < dtReceive.Rows.Count; i++)
                {
                    DataRow drRow = dtReceive.Rows[i];
                    long customerNCodeID = Convert.ToInt64(TextOrZero(drRow["CustomerNCodeID"]));
                    long accountNCodeID = Convert.ToInt64(TextOrZero(drRow["AccountNCodeID"]));
                    // Zero amounts become DBNull on every row except marker 99, so a 99 row keeps
                    // its zero totals while other rows hold no value for them. Only these ten
                    // columns are cleared; EndDateShouldReceiveBal and AdvanceAmount keep their
                    // zeros.
                    if (Convert.ToInt32(TextOrZero(drRow["AccountBillType"])) != 99)
                    {
                        ClearZeroAmount(drRow, "OriginalShouldReceiveBal");
                        ClearZeroAmount(drRow, "OriginalBalancedAmount");
                        ClearZeroAmount(drRow, "OriginalUnBalanceAmount");
                        ClearZeroAmount(drRow, "ShouldReceiveBal");
                        ClearZeroAmount(drRow, "BalancedAmount");
                        ClearZeroAmount(drRow, "UnBalanceAmount");
                        ClearZeroAmount(drRow, "ActualReceivedAmount");
                        ClearZeroAmount(drRow, "OriginalActualReceivedAmount");
                        ClearZeroAmount(drRow, "DiscountAmount");
                        ClearZeroAmount(drRow, "OriginalDiscountAmount");
                    }

                    // Each lookup filters the DefaultView of a fresh copy. The filter is built
                    // from the text of a long, so it is always a plain number. Rows without an
                    // AccountNCodeID filter the account table on 0.
                    DataView dvRegion = dtRegion.Copy().DefaultView;
                    dvRegion.RowFilter = "NCodeItemID = " + customerNCodeID.ToString();
                    DataTable dtRegionRow = dvRegion.ToTable();
                    if (dtRegionRow.Rows.Count > 0)
                    {
                        drRow["CustomerRegionNCodeID"] = Convert.ToInt64(TextOrZero(dtRegionRow.Rows[0]["CustomerRegionNCodeID"]));
                        drRow["CustomerRegionNCode"] = dtRegionRow.Rows[0]["CustomerRegionNCode"].ToString().TrimEnd();
                        drRow["CustomerRegionNCodeName"] = dtRegionRow.Rows[0]["CustomerRegionNCodeName"].ToString().TrimEnd();
                    }

                    DataView dvAccount = dtAccount.Copy().DefaultView;
                    dvAccount.RowFilter = "NCodeItemID = " + accountNCodeID.ToString();
                    DataTable dtAccountRow = dvAccount.ToTable();
                    if (dtAccountRow.Rows.Count > 0)
                    {
                        drRow["AccountNCode"] = dtAccountRow.Rows[0]["NCode"].ToString().TrimEnd();
                        drRow["AccountNCodeName"] = dtAccountRow.Rows[0]["NCodeName"].ToString().TrimEnd();
                    }

                    DataView dvCustomer = dtCustomer.Copy().DefaultView;
                    dvCustomer.RowFilter = "CustomerNCodeID = " + customerNCodeID.ToString();
                    DataTable dtCustomerRow = dvCustomer.ToTable();
                    if (dtCustomerRow.Rows.Count > 0)
                    {
                        drRow["ShortName"] = dtCustomerRow.Rows[0]["ShortName"].ToString().TrimEnd();
                    }
                }
            }

            //-- 4.整理成需要的数据格式
            if (IncludeBillDetail.Value != 0)
            {
                // With IncludeBillDetail set, each row of bill type 30, 35, 37 or 38 is expanded
                // into its item lines from GetInvoiceDetail2, matched on InvoiceNo equal to the
                // row's BillNo. The item rows are gathered in a separate clone and appended only
                // after the scan. Added directly, they would extend a loop that re-reads
                // Rows.Count, and since they share the bill type, each would be expanded again.
                DataTable dtInvoiceAndSum = dtReceive.Clone();
                using (DataTable dtInvoiceDetail = (DataTable)GetInvoiceDetail2(mRPCurrent, args))
                {
                    for (int i = 0; i < dtReceive.Rows.Count; i++)
                    {
                        DataRow drBill = dtReceive.Rows[i];
                        int billType = Convert.ToInt32(TextOrZero(drBill["AccountBillType"]));
                        long billNo = Convert.ToInt64(TextOrZero(drBill["BillNo"]));
                        if (billType == 30 || billType == 35 || billType == 37 || billType == 38)
                        {
                            DataView dvDetail = dtInvoiceDetail.Copy().DefaultView;
                            dvDetail.RowFilter = "InvoiceNo = " + billNo.ToString();
                            DataTable dtItems = dvDetail.ToTable();
                            for (int ii = 0; ii < dtItems.Rows.Count; ii++)
                            {
                                DataRow drItem = dtItems.Rows[ii];
                                // Item rows copy the bill's dates, bill type, BillNo, BillName and
                                // customer code and name, and carry AccountBillType_t 1.
                                // CustomerNCodeID is not copied, so it stays DBNull on them.
                                // Missing quantities read as zero, while missing prices and
                                // amounts stay DBNull through DecimalOrNull.
                                DataRow invoice = dtInvoiceAndSum.NewRow();
                                invoice["ApproveTime"] = drBill["ApproveTime"];
                                invoice["BillDate"] = drBill["BillDate"];
                                invoice["BOMHeaderID"] = drItem["BOMHeaderID"];
                                invoice["AccountBillType"] = drBill["AccountBillType"];
                                invoice["AccountBillType_t"] = 1;
                                invoice["BillNo"] = drBill["BillNo"];
                                invoice["BillName"] = drBill["BillName"];
                                invoice["CustomerNCode"] = drBill["CustomerNCode"];
                                invoice["CustomerNCodeName"] = drBill["CustomerNCodeName"];
                                invoice["ItemNCode"] = drItem["ItemNCode"].ToString().TrimEnd();
                                invoice["ItemNCodeName"] = drItem["ItemNCodeName"].ToString().TrimEnd();
                                invoice["ItemAttrib1"] = DecimalOrNull(drItem["ItemAttrib1"]);
                                invoice["ItemAttrib2"] = DecimalOrNull(drItem["ItemAttrib2"]);
                                invoice["ItemAttrib3"] = DecimalOrNull(drItem["ItemAttrib3"]);
                                invoice["ItemAttrib4"] = drItem["ItemAttrib4"].ToString().TrimEnd();
                                invoice["ItemAttrib5"] = drItem["ItemAttrib5"].ToString().TrimEnd();
                                invoice["ItemAttrib6"] = drItem["ItemAttrib6"].ToString().TrimEnd();
                                invoice["Qty"] = Convert.ToDecimal(TextOrZero(drItem["Qty"]));
                                invoice["SndQty"] = Convert.ToDecimal(TextOrZero(drItem["SndQty"]));
                                invoice["Price"] = DecimalOrNull(drItem["Price"]);
                                // Price4Tax comes from the detail's BillPrice4Tax, and the
                                // Original price columns come from OriginalBillPrice and
                                // OriginalBillPrice4Tax.
                                invoice["Price4Tax"] = DecimalOrNull(drItem["BillPrice4Tax"]);
                                invoice["Amount"] = DecimalOrNull(drItem["Amount"]);
                                invoice["Amount4Tax"] = DecimalOrNull(drItem["Amount4Tax"]);
                                invoice["OriginalPrice"] = DecimalOrNull(drItem["OriginalBillPrice"]);
                                invoice["OriginalPrice4Tax"] = DecimalOrNull(drItem["OriginalBillPrice4Tax"]);
                                invoice["OriginalAmount"] = DecimalOrNull(drItem["OriginalAmount"]);
                                invoice["OriginalAmount4Tax"] = DecimalOrNull(drItem["OriginalAmount4Tax"]);
                                invoice["ItemPropertyCode01"] = drItem["ItemPropertyNCode01"].ToString().TrimEnd();
                                invoice["ItemPropertyName01"] = drItem["ItemPropertyNCodeName01"].ToString().TrimEnd();
                                invoice["DetailDescription"] = drItem["Description"].ToString().TrimEnd();
                                invoice["ParmDescription"] = drItem["ParmDescription"].ToString().TrimEnd();
                                dtInvoiceAndSum.Rows.Add(invoice);
                            }
                        }
                    }
                    for (int ii = 0; (ii < dtInvoiceAndSum.Rows.Count); ii++)
                    {
                        DataRow drDetail = dtReceive.NewRow();
                        drDetail.ItemArray = dtInvoiceAndSum.Rows[ii].ItemArray;
                        dtReceive.Rows.Add(drDetail);
                    }
                }
            }

            //--5.最后整理应收账款数据
            using (DataTable dtConst = (DataTable)GetConstConfig2(mRPCurrent, args))
            {
                // Every row, including marker and item rows, gets ConstText from the first
                // GetConstConfig2 row whose ConstValue equals the row's AccountBillType as trimmed
                // text. Rows with no match keep DBNull. A DBNull bill type gives an empty string,
                // which then becomes the filter value.
                for (int i = 0; i < dtReceive.Rows.Count; i++)
                {
                    DataRow drRow = dtReceive.Rows[i];
                    string billType = drRow["AccountBillType"].ToString().TrimEnd();
                    DataView dvConst = dtConst.Copy().DefaultView;
                    dvConst.RowFilter = "ConstValue = '" + billType + "'";
                    DataTable dtConstRow = dvConst.ToTable();
                    if (dtConstRow.Rows.Count > 0)
                    {
                        drRow["ConstText"] = dtConstRow.Rows[0]["ConstText"].ToString().TrimEnd();
                    }
                }
            }
            // The result is sorted by the same key as the intermediate sorts: customer ID, then
            // date, AccountBillType_t, AccountBillType, BillNo and customer name. The sorted copy,
            // not dtReceive itself, is what SetSelectResult receives.
            DataView dvResult = dtReceive.DefaultView;
            dvResult.Sort = AccountSortText(StatisticsDateBy);
            SetSelectResult(args, dvResult.ToTable());
        }

        /// <summary>
        /// Only StatisticsDateBy 2 sorts by ApproveTime; 1, 3 and any other value sort by BillDate.
        /// Example: 2 yields CustomerNCodeID, ApproveTime, then AccountBillType_t, AccountBillType,
        /// BillNo and CustomerNCodeName. Among rows with the same date, AccountBillType_t orders
        /// the opening markers -2, -1 and 0 first, then bill rows at 1, advances at 50 and 56, and
        /// finally 99 and 100.
        /// </summary>
        private static string AccountSortText(t_Status StatisticsDateBy)
        {
            return "CustomerNCodeID," + (StatisticsDateBy.Value != 2 ? "BillDate" : "ApproveTime") + ", AccountBillType_t,AccountBillType, BillNo, CustomerNCodeName";
        }

        /// <summary>
        /// Returns text ready for Convert calls: DBNull or blank becomes "0", and anything else
        /// becomes its trimmed text, so " 12 " becomes "12". Callers convert the result, so
        /// non-numeric content throws there.
        /// </summary>
        private static string TextOrZero(object value)
        {
            return value == DBNull.Value || value.ToString().TrimEnd() == "" ? "0" : value.ToString().TrimEnd();
        }

        /// <summary>
        /// DBNull reads as 0, which callers also treat as no bill number. Any other value goes
        /// through Convert.ToInt64 and throws when it cannot be converted.
        /// </summary>
        private static long ToLongOrZero(object value)
        {
            return value == DBNull.Value ? 0L : Convert.ToInt64(value);
        }

        /// <summary>
        /// DBNull reads as zero; other values are converted directly, without the trimming that
        /// TextOrZero applies.
        /// </summary>
        private static decimal ToDecimalOrZero(object value)
        {
            return value != DBNull.Value ? Convert.ToDecimal(value) : decimal.Zero;
        }

        /// <summary>
        /// Keeps missing values missing: DBNull or blank text returns DBNull so the target cell
        /// stays empty. Otherwise the trimmed text is parsed as a decimal.
        /// </summary>
        private static object DecimalOrNull(object value)
        {
            if (value == DBNull.Value || value.ToString().TrimEnd() == "")
                return DBNull.Value;
            return Convert.ToDecimal(value.ToString().TrimEnd());
        }

        /// <summary>
        /// Replaces a stored zero with DBNull and leaves every other value alone. The value is
        /// parsed from its text, so 0.00 is cleared while 0.01 stays, and DBNull is skipped by the
        /// first test.
        /// </summary>
        private static void ClearZeroAmount(DataRow row, string columnName)
        {
            if (row[columnName] != DBNull.Value && Convert.ToDecimal(row[columnName].ToString().TrimEnd()) == decimal.Zero)
                row[columnName] = DBNull.Value;
        }

        /// <summary>
        /// Adds amount to the bill's running sum, creating the entry the first time the bill is
        /// seen. InvoiceNo takes precedence: a row with both numbers feeds only the invoice map,
        /// and a row with both zero is ignored. Example: amounts 300 then 200 for invoice 5001
        /// leave 500 under key 5001.
        /// </summary>
        private static void AddAmountSum(Dictionary<long, decimal> invoiceSums, Dictionary<long, decimal> otherSums, long invoiceNo, long otherReceiveNo, decimal amount)
        {
            if (invoiceNo != 0L)
            {
                if (invoiceSums.ContainsKey(invoiceNo))
                    invoiceSums[invoiceNo] = invoiceSums[invoiceNo] + amount;
                else
                    invoiceSums.Add(invoiceNo, amount);
            }
            else if (otherReceiveNo != 0L)
            {
                if (otherSums.ContainsKey(otherReceiveNo))
                    otherSums[otherReceiveNo] = otherSums[otherReceiveNo] + amount;
                else
                    otherSums.Add(otherReceiveNo, amount);
            }
        }

        /// <summary>
        /// Copies the row into its bill's child table when one was seeded, or into the matching
        /// leftover table otherwise, using the same precedence as AddAmountSum. DataTable.ImportRow
        /// matches columns by name. A receipt-header row imported into a child table therefore
        /// keeps only the columns the receipt-detail schema also has.
        /// </summary>
        private static void ImportReceiveRow(Dictionary<long, DataTable> invoiceReceives, Dictionary<long, DataTable> otherReceives, DataTable invoiceRest, DataTable otherRest, long invoiceNo, long otherReceiveNo, DataRow row)
        {
            if (invoiceNo != 0L)
            {
                if (invoiceReceives.ContainsKey(invoiceNo))
                    invoiceReceives[invoiceNo].ImportRow(row);
                else
                    invoiceRest.ImportRow(row);
            }
            else if (otherReceiveNo != 0L)
            {
                if (otherReceives.ContainsKey(otherReceiveNo))
                    otherReceives[otherReceiveNo].ImportRow(row);
                else
                    otherRest.ImportRow(row);
            }
        }

        /// <summary>
        /// Builds a marker row that carries only identity and ordering data. It sets the same
        /// marker in AccountBillType and AccountBillType_t, and one date in BillDate, ApproveTime
        /// and AllowProduceTime, so the row sorts the same way whichever date the sort uses. All
        /// other columns keep DBNull. The row is created but not added; callers add it themselves.
        /// </summary>
        private static DataRow NewBalanceRow(DataTable table, int billType, object customerNCodeID, object customerNCode, object customerNCodeName, object customerNCodeFullName, DateTime date)
        {
            DataRow dr = table.NewRow();
            dr["AccountBillType"] = billType;
            dr["AccountBillType_t"] = billType;
            dr["CustomerNCodeID"] = customerNCodeID;
            dr["CustomerNCode"] = customerNCode;
            dr["CustomerNCodeName"] = customerNCodeName;
            dr["CustomerNCodeFullName"] = customerNCodeFullName;
            dr["BillDate"] = date;
            dr["ApproveTime"] = date;
            dr["AllowProduceTime"] = date;
            return dr;
        }

        /// <summary>
        /// Maps an unmatched receipt-detail row to a report row with AccountBillType_t 56. The
        /// received amount goes into OriginalActualReceivedAmount and the advance into
        /// AdvanceAmount. The source must have every column named here, including
        /// OriginalShouldReceiveBal and AccountNCodeID, or the indexer throws.
        /// </summary>
        private static void AddAdvanceRow(DataTable target, DataRow source)
        {
            DataRow dr = target.NewRow();
            dr["BillName"] = source["BillCoding"];
            dr["OriginalActualReceivedAmount"] = source["OriginalRealReceiveAmount"];
            dr["AdvanceAmount"] = source["AdvancedPaymentAmount"];
            dr["InvoiceNo"] = source["InvoiceNo"];
            dr["BillDate"] = source["BillDate"];
            dr["ApproveTime"] = source["ApproveTime"];
            dr["BillNo"] = source["BillNo"];
            dr["AccountBillType"] = source["AccountBillType"];
            dr["AccountBillType_t"] = 56;
            dr["CustomerNCodeID"] = source["CustomerNCodeID"];
            dr["CustomerNCode"] = source["CustomerNCode"];
            dr["CustomerNCodeName"] = source["CustomerNCodeName"];
            dr["CustomerNCodeFullName"] = source["CustomerNCodeFullName"];
            dr["DepartmentNCodeID"] = source["DepartmentNCodeID"];
            dr["DepartmentNCode"] = source["DepartmentNCode"];
            dr["DepartmentNCodeName"] = source["DepartmentNCodeName"];
            dr["MarkUserNCodeID"] = source["MarkUserNCodeID"];
            dr["MarkUserNCode"] = source["MarkUserNCode"];
            dr["MarkUserNCodeName"] = source["MarkUserNCodeName"];
            dr["AccountNCodeID"] = source["AccountNCodeID"];
            dr["OriginalDiscountAmount"] = source["OriginalDiscountAmount"];
            dr["OriginalShouldReceiveBal"] = source["OriginalShouldReceiveBal"];
            dr["AllowProduceTime"] = source["AllowProduceTime"];
            target.Rows.Add(dr);
        }

        /// <summary>
        /// Maps an unmatched receipt-header row to a report row with AccountBillType_t 1, copying
        /// the three amount sets. OriginalActualReceivedAmount is taken from the header's
        /// OriginalRealReceiveAmount. The new row is added to target here.
        /// </summary>
        private static void AddReceiveHeaderRow(DataTable target, DataRow drReceHeader)
        {
            DataRow dr = target.NewRow();
            dr["BillDate"] = drReceHeader["BillDate"];
            dr["ApproveTime"] = drReceHeader["ApproveTime"];
            dr["AccountBillType"] = drReceHeader["AccountBillType"];
            dr["AccountBillType_t"] = 1;
            dr["BillNo"] = drReceHeader["BillNo"];
            dr["BillName"] = drReceHeader["BillCoding"];
            dr["CustomerNCodeID"] = drReceHeader["CustomerNCodeID"];
            dr["CustomerNCode"] = drReceHeader["CustomerNCode"];
            dr["CustomerNCodeName"] = drReceHeader["CustomerNCodeName"];
            dr["CustomerNCodeFullName"] = drReceHeader["CustomerNCodeFullName"];
            dr["DepartmentNCodeID"] = drReceHeader["DepartmentNCodeID"];
            dr["DepartmentNCode"] = drReceHeader["DepartmentNCode"];
            dr["DepartmentNCodeName"] = drReceHeader["DepartmentNCodeName"];
            dr["MarkUserNCodeID"] = drReceHeader["MarkUserNCodeID"];
            dr["MarkUserNCode"] = drReceHeader["MarkUserNCode"];
            dr["MarkUserNCodeName"] = drReceHeader["MarkUserNCodeName"];
            dr["AccountNCodeID"] = drReceHeader["AccountNCodeID"];
            dr["ReceiveDeadline"] = drReceHeader["ReceiveDeadline"];
            dr["Description"] = drReceHeader["Description"];
            dr["ShouldReceiveBal"] = drReceHeader["ShouldReceiveBal"];
            dr["BalancedAmount"] = drReceHeader["BalancedAmount"];
            dr["UnBalanceAmount"] = drReceHeader["UnBalanceAmount"];
            dr["OriginalShouldReceiveBal"] = drReceHeader["OriginalShouldReceiveBal"];
            dr["OriginalBalancedAmount"] = drReceHeader["OriginalBalancedAmount"];
            dr["OriginalUnBalanceAmount"] = drReceHeader["OriginalUnBalanceAmount"];
            dr["ActualReceivedAmount"] = drReceHeader["ActualReceivedAmount"];
            dr["OriginalActualReceivedAmount"] = drReceHeader["OriginalRealReceiveAmount"];
            dr["DiscountAmount"] = drReceHeader["DiscountAmount"];
            dr["OriginalDiscountAmount"] = drReceHeader["OriginalDiscountAmount"];
            dr["AllowProduceTime"] = drReceHeader["AllowProduceTime"];
            target.Rows.Add(dr);
        }

    }
}
