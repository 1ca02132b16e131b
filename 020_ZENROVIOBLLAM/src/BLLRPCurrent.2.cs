/*
 * Builds a supplier payables ledger. Stock bills, payments and advance payments for the filtered
 * suppliers are merged into one table and grouped by supplier. Each group is wrapped in generated
 * opening, total and closing rows, and the result is returned through SetSelectResult. The four
 * fetch methods all receive the same filter arguments, after the date range chosen by
 * StatisticsDateBy has been checked and its upper bound moved one day later. Grouping depends on a
 * sort by supplier ID, then date, then AccountBillType; the generated rows carry 1900 or 2079
 * dates and fixed AccountBillType values so the final sort places them at the start and end of
 * each supplier. A running payable balance is carried through each supplier's rows, starting from
 * the opening balances returned by FetchSupplierAccountInit.
 */
using System.Runtime.CompilerServices;
using System;
using System.Linq;

namespace ZENROVIO.BLLAM
{
    public partial class BLLRPCurrent:ZENROVIO.BLLCommon.BLLObjectBase
    {
        /// <summary>
        /// Returns nothing directly; the finished table goes to SetSelectResult. A StatisticsDateBy
        /// of 1 validates the bill date range and any other value validates the approval range. The
        /// sorts further down use ApproveTime only when the value is 2 and BillDate otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AccountForSupplier(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID SessionID, CYSAREX.DWPUB.BLL.t_DTSmall BillDate, CYSAREX.DWPUB.BLL.t_DTSmall BillDateTo, CYSAREX.DWPUB.BLL.t_nDesc SupplierNCode, CYSAREX.DWPUB.BLL.t_nDesc SupplierNCodeTo, CYSAREX.DWPUB.BLL.t_BigID SupplierNCodeID, CYSAREX.DWPUB.BLL.t_nDesc SupplierRegionNCode, CYSAREX.DWPUB.BLL.t_nDesc DepartmentNCode, CYSAREX.DWPUB.BLL.t_nDesc DepartmentNCodeTo, CYSAREX.DWPUB.BLL.t_nDesc MarkUserNCode, CYSAREX.DWPUB.BLL.t_nDesc MarkUserNCodeTo, CYSAREX.DWPUB.BLL.t_nDesc SupplierNCodeName, CYSAREX.DWPUB.BLL.t_DTSmall ApproveTime, CYSAREX.DWPUB.BLL.t_DTSmall ApproveTimeTo, CYSAREX.DWPUB.BLL.t_Status StatisticsDateBy)
        {
            if (StatisticsDateBy.Value == 1)
            {
                // Comparing two nullable dates yields false when either side is null, so an
                // open-ended range passes this check without an exception.
                if (BillDate.Value > BillDateTo.Value)
                {
                    // The message reads that the start date cannot be later than the end date.
                    throw new Exception("起始日期不能大于截至日期！");
                }
                // Only a set upper bound is moved. The new value is written back into the
                // BillDateTo argument itself, so the fetch calls below receive a bound one day
                // later: an end on day 10 is passed as day 11 at the same time of day.
                if (BillDateTo.Value.HasValue)
                {
                    BillDateTo.Value = Convert.ToDateTime(BillDateTo.Value).AddDays(1);
                }
            }
            else
            {
                // Same check and one-day shift as above, applied to the approval time range for
                // every StatisticsDateBy value other than 1.
                if (ApproveTime.Value > ApproveTimeTo.Value)
                {
                    throw new Exception("起始日期不能大于截至日期！");
                }
                if (ApproveTimeTo.Value.HasValue)
                {
                    ApproveTimeTo.Value = Convert.ToDateTime(ApproveTimeTo.Value).AddDays(1);
                }
            }
            // Both mark-user bounds go through NullIfEmpty before they are handed to the four
            // fetch calls below.
            MarkUserNCode.NullIfEmpty();
            MarkUserNCodeTo.NullIfEmpty();

            // Staging table for every bill from the three sources. Each source fills only the
            // columns it has and leaves the rest DBNull, which the balance loop later reads as
            // zero. Its schema is also cloned for the generated rows, so a column added here
            // exists in both tables.
            System.Data.DataTable RPCurrenTemp = new System.Data.DataTable("PaymentTemp");

            RPCurrenTemp.Columns.Add("AutoID", typeof(int));
            RPCurrenTemp.Columns.Add("BillDate", typeof(DateTime));
            RPCurrenTemp.Columns.Add("ApproveTime", typeof(DateTime));
            RPCurrenTemp.Columns.Add("AccountBillType", typeof(int));
            RPCurrenTemp.Columns.Add("AccountBillType_t", typeof(int));
            RPCurrenTemp.Columns.Add("StockBillNo", typeof(Int64));
            RPCurrenTemp.Columns.Add("OtherPaymentNo", typeof(Int64));
            RPCurrenTemp.Columns.Add("BillNo", typeof(Int64));
            RPCurrenTemp.Columns.Add("BillName", typeof(string));
            RPCurrenTemp.Columns.Add("SupplierNCodeID", typeof(long));
            RPCurrenTemp.Columns.Add("SupplierNCode", typeof(string));
            RPCurrenTemp.Columns.Add("SupplierNCodeName", typeof(string));
            RPCurrenTemp.Columns.Add("SupplierNCodeFullName", typeof(string));
            RPCurrenTemp.Columns.Add("SupplierRegionNCodeID", typeof(long));
            RPCurrenTemp.Columns.Add("SupplierRegionNCode", typeof(string));
            RPCurrenTemp.Columns.Add("SupplierRegionNCodeName", typeof(string));
            // OriginalShouldPayment is filled from stock bills, and OriginalRealPayment and
            // OriginalAmount4Discount from payments. AdvancePayment comes from payments and
            // advance payments. OriginalEndDateShouldPayment is written only by the balance loop
            // and the generated rows.
            RPCurrenTemp.Columns.Add("OriginalShouldPayment", typeof(decimal));
            RPCurrenTemp.Columns.Add("OriginalRealPayment", typeof(decimal));
            RPCurrenTemp.Columns.Add("OriginalAmount4Discount", typeof(decimal));
            RPCurrenTemp.Columns.Add("AdvancePayment", typeof(decimal));
            RPCurrenTemp.Columns.Add("OriginalEndDateShouldPayment", typeof(decimal));
            RPCurrenTemp.Columns.Add("DepartmentNCodeID", typeof(Int64));
            RPCurrenTemp.Columns.Add("DepartmentNCode", typeof(string));
            RPCurrenTemp.Columns.Add("DepartmentNCodeName", typeof(string));
            RPCurrenTemp.Columns.Add("MarkUserNCodeID", typeof(Int64));
            RPCurrenTemp.Columns.Add("MarkUserNCode", typeof(string));
            RPCurrenTemp.Columns.Add("MarkUserNCodeName", typeof(string));
            RPCurrenTemp.Columns.Add("PaymentDeadline", typeof(DateTime));
            RPCurrenTemp.Columns.Add("Description", typeof(string));

            // Stock bill rows add to what is owed: their header total becomes
            // OriginalShouldPayment. The fetched table is disposed once its rows are copied.
            using (System.Data.DataTable StockBillRecords = (System.Data.DataTable)FetchStockBillHeader(mRPCurrent, args, BillDate, BillDateTo, SupplierNCode, SupplierNCodeTo, SupplierNCodeName, SupplierRegionNCode, DepartmentNCode, DepartmentNCodeTo, MarkUserNCode, MarkUserNCodeTo, ApproveTime, ApproveTimeTo, StatisticsDateBy, SupplierNCodeID))
            {
                // Only this source sets StockBillNo and OtherPaymentNo; payment and advance rows
                // below leave both DBNull.
                foreach (System.Data.DataRow r in StockBillRecords.Rows)
                {
                    System.Data.DataRow dr = RPCurrenTemp.NewRow();
                    dr["StockBillNo"] = r["StockBillNo"];
                    dr["BillDate"] = r["BillDate"];
                    dr["ApproveTime"] = r["ApproveTime"];
                    dr["AccountBillType"] = r["AccountBillType"];
                    dr["OtherPaymentNo"] = r["OtherPaymentNo"];
                    dr["BillName"] = r["BillName"];
                    dr["SupplierNCodeID"] = r["SupplierNCodeID"];
                    dr["SupplierNCode"] = r["SupplierNCode"];
                    dr["SupplierNCodeName"] = r["SupplierNCodeName"];
                    dr["SupplierRegionNCodeID"] = r["SupplierRegionNCodeID"];
                    dr["SupplierRegionNCode"] = r["SupplierRegionNCode"];
                    dr["SupplierRegionNCodeName"] = r["SupplierRegionNCodeName"];
                    dr["OriginalShouldPayment"] = r["HeaderTotalAmount"];
                    dr["DepartmentNCodeID"] = r["DepartmentNCodeID"];
                    dr["DepartmentNCode"] = r["DepartmentNCode"];
                    dr["DepartmentNCodeName"] = r["DepartmentNCodeName"];
                    dr["MarkUserNCodeID"] = r["MarkUserNCodeID"];
                    dr["MarkUserNCode"] = r["MarkUserNCode"];
                    dr["MarkUserNCodeName"] = r["MarkUserNCodeName"];
                    dr["Description"] = r["Description"];
                    RPCurrenTemp.Rows.Add(dr);
                }
            }

            // Payment rows lower the balance through three amounts: the paid amount, the discount,
            // and CurrentAdvancePayment, which lands in AdvancePayment.
            using (System.Data.DataTable PaymentRecords = (System.Data.DataTable)FetchPaymentHeader(mRPCurrent, args, BillDate, BillDateTo, SupplierNCode, SupplierNCodeTo, SupplierNCodeName, SupplierRegionNCode, DepartmentNCode, DepartmentNCodeTo, MarkUserNCode, MarkUserNCodeTo, ApproveTime, ApproveTimeTo, StatisticsDateBy, SupplierNCodeID))
            {
                foreach (System.Data.DataRow r in PaymentRecords.Rows)
                {
                    System.Data.DataRow dr = RPCurrenTemp.NewRow();
                    dr["BillDate"] = r["BillDate"];
                    dr["ApproveTime"] = r["ApproveTime"];
                    dr["AccountBillType"] = r["AccountBillType"];
                    dr["BillName"] = r["BillName"];
                    dr["SupplierNCodeID"] = r["SupplierNCodeID"];
                    dr["SupplierNCode"] = r["SupplierNCode"];
                    dr["SupplierNCodeName"] = r["SupplierNCodeName"];
                    dr["SupplierRegionNCodeID"] = r["SupplierRegionNCodeID"];
                    dr["SupplierRegionNCode"] = r["SupplierRegionNCode"];
                    dr["SupplierRegionNCodeName"] = r["SupplierRegionNCodeName"];
                    dr["AdvancePayment"] = r["CurrentAdvancePayment"];
                    dr["OriginalRealPayment"] = r["OriginalPaymentAmount"];
                    dr["OriginalAmount4Discount"] = r["OriginalAmount4Discount"];
                    dr["DepartmentNCodeID"] = r["DepartmentNCodeID"];
                    dr["DepartmentNCode"] = r["DepartmentNCode"];
                    dr["DepartmentNCodeName"] = r["DepartmentNCodeName"];
                    dr["MarkUserNCodeID"] = r["MarkUserNCodeID"];
                    dr["MarkUserNCode"] = r["MarkUserNCode"];
                    dr["MarkUserNCodeName"] = r["MarkUserNCodeName"];
                    dr["Description"] = r["Description"];
                    RPCurrenTemp.Rows.Add(dr);
                }
            }

            // Advance payment rows carry their paid amount in AdvancePayment only. In the balance
            // loop they lower the running balance and also add to the closing advance figure.
            using (System.Data.DataTable PaymentAdvanceRecords = (System.Data.DataTable)FetchPaymentAdvanceHeader(mRPCurrent, args, BillDate, BillDateTo, SupplierNCode, SupplierNCodeTo, SupplierNCodeName, SupplierRegionNCode, DepartmentNCode, DepartmentNCodeTo, MarkUserNCode, MarkUserNCodeTo, ApproveTime, ApproveTimeTo, StatisticsDateBy, SupplierNCodeID))
            {
                foreach (System.Data.DataRow r in PaymentAdvanceRecords.Rows)
                {
                    System.Data.DataRow dr = RPCurrenTemp.NewRow();
                    dr["BillDate"] = r["BillDate"];
                    dr["ApproveTime"] = r["ApproveTime"];
                    dr["AccountBillType"] = r["AccountBillType"];
                    dr["BillName"] = r["BillName"];
                    dr["SupplierNCodeID"] = r["SupplierNCodeID"];
                    dr["SupplierNCode"] = r["SupplierNCode"];
                    dr["SupplierNCodeName"] = r["SupplierNCodeName"];
                    dr["SupplierRegionNCodeID"] = r["SupplierRegionNCodeID"];
                    dr["SupplierRegionNCode"] = r["SupplierRegionNCode"];
                    dr["SupplierRegionNCodeName"] = r["SupplierRegionNCodeName"];
                    dr["AdvancePayment"] = r["OriginalPaymentAmount"];
                    dr["DepartmentNCodeID"] = r["DepartmentNCodeID"];
                    dr["DepartmentNCode"] = r["DepartmentNCode"];
                    dr["DepartmentNCodeName"] = r["DepartmentNCodeName"];
                    dr["MarkUserNCodeID"] = r["MarkUserNCodeID"];
                    dr["MarkUserNCode"] = r["MarkUserNCode"];
                    dr["MarkUserNCodeName"] = r["MarkUserNCodeName"];
                    dr["Description"] = r["Description"];
                    RPCurrenTemp.Rows.Add(dr);
                }
            }

            // Opening balances per supplier. This block also builds and merges all generated rows,
            // so the fetched table stays open until they are written.
            using (System.Data.DataTable FormerSupplierRecords = (System.Data.DataTable)FetchSupplierAccountInit(mRPCurrent, args, BillDate, BillDateTo, SupplierNCode, SupplierNCodeTo, SupplierNCodeName, SupplierRegionNCode, DepartmentNCode, DepartmentNCodeTo, MarkUserNCode, MarkUserNCodeTo, ApproveTime, ApproveTimeTo, StatisticsDateBy, SupplierNCodeID))
            {
                // lcid holds the supplier ID of the group being summed. A value of 0 means no
                // group yet, which is also what a missing supplier ID reads as.
                long lcid = 0;
                System.Data.DataView SortedView = RPCurrenTemp.DefaultView;
                // Sorting by supplier first makes each supplier's bills contiguous, which the
                // change-of-ID test in the loop relies on. ToTable materialises the sorted order,
                // so row indexes such as rowLoop - 1 follow it.
                SortedView.Sort = "SupplierNCodeID, " + (StatisticsDateBy.Value == 2 ? "ApproveTime" : "BillDate") + ", AccountBillType";
                RPCurrenTemp = SortedView.ToTable();
                // Clone copies the schema without rows. Generated rows collect here and are merged
                // only after the loop, so they never shift the indexes being walked.
                System.Data.DataTable RPCurrentTempDetail = RPCurrenTemp.Clone();
                System.Data.DataView FormerSupplierRecordsDataView = FormerSupplierRecords.DefaultView;
                // The two OriginalEndDate values start from the current supplier's opening balance
                // and then run through its bills. The other four are plain sums of that supplier's
                // bills in the range.
                decimal OriginalEndDateAdvancePayment = 0;
                decimal OriginalEndDateShouldPayment = 0;
                decimal OriginalShouldPayment = 0;
                decimal OriginalRealPayment = 0;
                decimal OriginalAmount4Discount = 0;
                decimal AdvancePayment = 0;

                for (int rowLoop = 0; rowLoop < RPCurrenTemp.Rows.Count; rowLoop++)
                {
                    var r = RPCurrenTemp.Rows[rowLoop];
                    // A DBNull supplier ID reads as 0. Because lcid also starts at 0 and closing
                    // rows are written only when lcid is non-zero, rows without a supplier ID
                    // never get total or closing rows of their own.
                    long tmpSID = (r["SupplierNCodeID"] != System.DBNull.Value ? long.Parse(r["SupplierNCodeID"].ToString()) : 0);
                    if (tmpSID != lcid)
                    {
                        // On leaving a supplier, its total row (type 99, suffix meaning total) and
                        // closing row (type 100, suffix meaning period end) are written from the
                        // sums so far. Names and region come from the previous row, which is that
                        // supplier's last bill and always exists when lcid is non-zero.
                        if (lcid != 0)
                        {
                            System.Data.DataRow drlc99 = RPCurrentTempDetail.NewRow();
                            drlc99["AccountBillType"] = 99;
                            drlc99["SupplierNCodeID"] = lcid;
                            drlc99["SupplierNCode"] = RPCurrenTemp.Rows[rowLoop - 1]["SupplierNCode"];
                            drlc99["SupplierNCodeName"] = RPCurrenTemp.Rows[rowLoop - 1]["SupplierNCodeName"].ToString() + "(合计)";
                            drlc99["SupplierRegionNCodeID"] = RPCurrenTemp.Rows[rowLoop - 1]["SupplierRegionNCodeID"];
                            drlc99["SupplierRegionNCode"] = RPCurrenTemp.Rows[rowLoop - 1]["SupplierRegionNCode"];
                            drlc99["SupplierRegionNCodeName"] = RPCurrenTemp.Rows[rowLoop - 1]["SupplierRegionNCodeName"];
                            drlc99["OriginalShouldPayment"] = OriginalShouldPayment;
                            drlc99["OriginalRealPayment"] = OriginalRealPayment;
                            drlc99["OriginalAmount4Discount"] = OriginalAmount4Discount;
                            drlc99["AdvancePayment"] = AdvancePayment;
                            // The 2079 dates are set on both date columns, so these rows sort
                            // after the supplier's bills whichever column the final sort uses. The
                            // total row's earlier date puts it before the closing row.
                            drlc99["BillDate"] = new DateTime(2079, 1, 1);
                            drlc99["ApproveTime"] = new DateTime(2079, 1, 1);
                            RPCurrentTempDetail.Rows.Add(drlc99);

                            System.Data.DataRow drlc100 = RPCurrentTempDetail.NewRow();
                            drlc100["AccountBillType"] = 100;
                            drlc100["SupplierNCodeID"] = lcid;
                            drlc100["SupplierNCode"] = RPCurrenTemp.Rows[rowLoop - 1]["SupplierNCode"];
                            drlc100["SupplierNCodeName"] = RPCurrenTemp.Rows[rowLoop - 1]["SupplierNCodeName"].ToString() + "(期末)";
                            drlc100["SupplierRegionNCodeID"] = RPCurrenTemp.Rows[rowLoop - 1]["SupplierRegionNCodeID"];
                            drlc100["SupplierRegionNCode"] = RPCurrenTemp.Rows[rowLoop - 1]["SupplierRegionNCode"];
                            drlc100["SupplierRegionNCodeName"] = RPCurrenTemp.Rows[rowLoop - 1]["SupplierRegionNCodeName"];
                            // Closing advance is the period's advance sum plus the opening
                            // advance; 300 paid in the period on top of an opening 600 gives 900.
                            // The closing balance is the running figure after the supplier's last
                            // bill.
                            drlc100["AdvancePayment"] = AdvancePayment + OriginalEndDateAdvancePayment;
                            drlc100["OriginalEndDateShouldPayment"] = OriginalEndDateShouldPayment;
                            drlc100["BillDate"] = new DateTime(2079, 6, 1);
                            drlc100["ApproveTime"] = new DateTime(2079, 6, 1);
                            RPCurrentTempDetail.Rows.Add(drlc100);
                        }

                        #region 生成期初
                        // On entering a supplier, three opening rows of types -4, -3 and 0 are
                        // built, dated 1900 so the final sort puts them before any bill. The name
                        // suffixes read accumulated advance, accumulated used advance and opening.
                        System.Data.DataRow drlc11 = RPCurrentTempDetail.NewRow();
                        drlc11["AccountBillType"] = -4;
                        drlc11["SupplierNCodeID"] = r["SupplierNCodeID"];
                        drlc11["SupplierNCode"] = r["SupplierNCode"];
                        drlc11["SupplierNCodeName"] = r["SupplierNCodeName"].ToString() + "(预付款累计)";
                        drlc11["SupplierRegionNCodeID"] = r["SupplierRegionNCodeID"];
                        drlc11["SupplierRegionNCode"] = r["SupplierRegionNCode"];
                        drlc11["SupplierRegionNCodeName"] = r["SupplierRegionNCodeName"];
                        drlc11["BillDate"] = new DateTime(1900, 01, 01);
                        drlc11["ApproveTime"] = new DateTime(1900, 01, 01);

                        System.Data.DataRow drlc12 = RPCurrentTempDetail.NewRow();
                        drlc12["AccountBillType"] = -3;
                        drlc12["SupplierNCodeID"] = r["SupplierNCodeID"];
                        drlc12["SupplierNCode"] = r["SupplierNCode"];
                        drlc12["SupplierNCodeName"] = r["SupplierNCodeName"].ToString() + "(已使用预付累计)";
                        drlc12["SupplierRegionNCodeID"] = r["SupplierRegionNCodeID"];
                        drlc12["SupplierRegionNCode"] = r["SupplierRegionNCode"];
                        drlc12["SupplierRegionNCodeName"] = r["SupplierRegionNCodeName"];
                        drlc12["BillDate"] = new DateTime(1900, 01, 01);
                        drlc12["ApproveTime"] = new DateTime(1900, 01, 01);

                        System.Data.DataRow drlc13 = RPCurrentTempDetail.NewRow();
                        drlc13["AccountBillType"] = 0;
                        drlc13["SupplierNCodeID"] = r["SupplierNCodeID"];
                        drlc13["SupplierNCode"] = r["SupplierNCode"];
                        drlc13["SupplierNCodeName"] = r["SupplierNCodeName"].ToString() + "(期初)";
                        drlc13["SupplierRegionNCodeID"] = r["SupplierRegionNCodeID"];
                        drlc13["SupplierRegionNCode"] = r["SupplierRegionNCode"];
                        drlc13["SupplierRegionNCodeName"] = r["SupplierRegionNCodeName"];
                        drlc13["BillDate"] = new DateTime(1900, 1, 1);
                        drlc13["ApproveTime"] = new DateTime(1900, 1, 1);

                        // Only the first former record matching this supplier is read. The filter
                        // stays set after the loop, which does not affect the later loop over
                        // FormerSupplierRecords.Rows, since that walks the table rather than the
                        // view.
                        FormerSupplierRecordsDataView.RowFilter = "SupplierNCodeID = " + tmpSID;
                        if (FormerSupplierRecordsDataView.Count > 0)
                        {
                            drlc11["AdvancePayment"] = FormerSupplierRecordsDataView[0]["PaymentAdvance"];
                            drlc12["AdvancePayment"] = FormerSupplierRecordsDataView[0]["UsedPaymentAdvance"];
                            // PaymentAdvance 500 and UsedPaymentAdvance 100 give an opening
                            // advance of 600. With OriginalShouldPaymentBal 3000 and
                            // OriginalActualPaymentBal 1000, the opening balance is 3000 - 1000 -
                            // 600 = 1400. A DBNull in any of these four columns makes
                            // Convert.ToDecimal throw.
                            OriginalEndDateAdvancePayment = Convert.ToDecimal(FormerSupplierRecordsDataView[0]["PaymentAdvance"]) + Convert.ToDecimal(FormerSupplierRecordsDataView[0]["UsedPaymentAdvance"]);
                            drlc13["AdvancePayment"] = OriginalEndDateAdvancePayment;
                            OriginalEndDateShouldPayment = Convert.ToDecimal(FormerSupplierRecordsDataView[0]["OriginalShouldPaymentBal"]) - Convert.ToDecimal(FormerSupplierRecordsDataView[0]["OriginalActualPaymentBal"]) - OriginalEndDateAdvancePayment;
                            drlc13["OriginalEndDateShouldPayment"] = OriginalEndDateShouldPayment;
                        }
                        else
                        {
                            // A supplier without an opening record starts with zero advance and a
                            // zero balance, so its running balance is built from this period's
                            // bills alone.
                            drlc11["AdvancePayment"] = 0;
                            drlc12["AdvancePayment"] = 0;
                            OriginalEndDateAdvancePayment = 0;
                            drlc13["AdvancePayment"] = OriginalEndDateAdvancePayment;
                            OriginalEndDateShouldPayment = 0;
                            drlc13["OriginalEndDateShouldPayment"] = OriginalEndDateShouldPayment;
                        }

                        // The three rows share the 1900 date, so the final sort keeps them in this
                        // -4, -3, 0 order by AccountBillType.
                        RPCurrentTempDetail.Rows.Add(drlc11);
                        RPCurrentTempDetail.Rows.Add(drlc12);
                        RPCurrentTempDetail.Rows.Add(drlc13);
                        #endregion

                        // The sums restart from this first bill instead of adding to the previous
                        // supplier's totals; assigning rather than adding is what keeps suppliers
                        // apart.
                        lcid = tmpSID;
                        OriginalShouldPayment = (r["OriginalShouldPayment"] != DBNull.Value ? decimal.Parse(r["OriginalShouldPayment"].ToString()) : 0);
                        OriginalRealPayment = (r["OriginalRealPayment"] != DBNull.Value ? decimal.Parse(r["OriginalRealPayment"].ToString()) : 0);
                        OriginalAmount4Discount = (r["OriginalAmount4Discount"] != DBNull.Value ? decimal.Parse(r["OriginalAmount4Discount"].ToString()) : 0);
                        AdvancePayment = (r["AdvancePayment"] != DBNull.Value ? decimal.Parse(r["AdvancePayment"].ToString()) : 0);
                    }
                    else
                    {
                        OriginalShouldPayment += (r["OriginalShouldPayment"] != DBNull.Value ? decimal.Parse(r["OriginalShouldPayment"].ToString()) : 0);
                        OriginalRealPayment += (r["OriginalRealPayment"] != DBNull.Value ? decimal.Parse(r["OriginalRealPayment"].ToString()) : 0);
                        OriginalAmount4Discount += (r["OriginalAmount4Discount"] != DBNull.Value ? decimal.Parse(r["OriginalAmount4Discount"].ToString()) : 0);
                        AdvancePayment +=
                        (r["AdvancePayment"] != DBNull.Value ? decimal.Parse(r["AdvancePayment"].ToString()) : 0);

                    }
                    // Each bill adds what is owed and subtracts the paid, discount and advance
                    // amounts, with DBNull counted as 0. The result is stored on the bill row
                    // itself. Continuing the example: opening 1400, a stock bill of 800 gives
                    // 2200, a payment of 500 with 20 discount gives 1680, and an advance of 300
                    // gives 1380. This runs after the opening branch, so a supplier's first bill
                    // already starts from its opening balance.
                    OriginalEndDateShouldPayment += (r["OriginalShouldPayment"] != DBNull.Value ? decimal.Parse(r["OriginalShouldPayment"].ToString()) : 0) - (r["OriginalRealPayment"] != DBNull.Value ? decimal.Parse(r["OriginalRealPayment"].ToString()) : 0) - (r["OriginalAmount4Discount"] != DBNull.Value ? decimal.Parse(r["OriginalAmount4Discount"].ToString()) : 0) - (r["AdvancePayment"] != DBNull.Value ? decimal.Parse(r["AdvancePayment"].ToString()) : 0);
                    r["OriginalEndDateShouldPayment"] = OriginalEndDateShouldPayment;


                }
                // The loop writes total and closing rows only on a change of supplier, so the last
                // group is closed here from the last row's names and region. When no bills were
                // fetched this is skipped, as lcid would still be 0. Both rows share the later
                // 2079 date here, and AccountBillType 99 before 100 keeps the total first.
                if (RPCurrenTemp.Rows.Count > 0)
                {
                    System.Data.DataRow drlc99 = RPCurrentTempDetail.NewRow();
                    drlc99["AccountBillType"] = 99;
                    drlc99["SupplierNCodeID"] = lcid;
                    drlc99["SupplierNCode"] = RPCurrenTemp.Rows[RPCurrenTemp.Rows.Count - 1]["SupplierNCode"];
                    drlc99["SupplierNCodeName"] = RPCurrenTemp.Rows[RPCurrenTemp.Rows.Count - 1]["SupplierNCodeName"].ToString() + "(合计)";
                    drlc99["SupplierRegionNCodeID"] = RPCurrenTemp.Rows[RPCurrenTemp.Rows.Count - 1]["SupplierRegionNCodeID"];
                    drlc99["SupplierRegionNCode"] = RPCurrenTemp.Rows[RPCurrenTemp.Rows.Count - 1]["SupplierRegionNCode"];
                    drlc99["SupplierRegionNCodeName"] = RPCurrenTemp.Rows[RPCurrenTemp.Rows.Count - 1]["SupplierRegionNCodeName"];
                    drlc99["OriginalShouldPayment"] = OriginalShouldPayment;
                    drlc99["OriginalRealPayment"] = OriginalRealPayment;
                    drlc99["OriginalAmount4Discount"] = OriginalAmount4Discount;
                    drlc99["AdvancePayment"] = AdvancePayment;
                    drlc99["BillDate"] = new DateTime(2079, 6, 1);
                    drlc99["ApproveTime"] = new DateTime(2079, 6, 1);
                    RPCurrentTempDetail.Rows.Add(drlc99);

                    System.Data.DataRow drlc100 = RPCurrentTempDetail.NewRow();
                    drlc100["AccountBillType"] = 100;
                    drlc100["SupplierNCodeID"] = lcid;
                    drlc100["SupplierNCode"] = RPCurrenTemp.Rows[RPCurrenTemp.Rows.Count - 1]["SupplierNCode"];
                    drlc100["SupplierNCodeName"] = RPCurrenTemp.Rows[RPCurrenTemp.Rows.Count - 1]["SupplierNCodeName"].ToString() + "(期末)";
                    drlc100["SupplierRegionNCodeID"] = RPCurrenTemp.Rows[RPCurrenTemp.Rows.Count - 1]["SupplierRegionNCodeID"];
                    drlc100["SupplierRegionNCode"] = RPCurrenTemp.Rows[RPCurrenTemp.Rows.Count - 1]["SupplierRegionNCode"];
                    drlc100["SupplierRegionNCodeName"] = RPCurrenTemp.Rows[RPCurrenTemp.Rows.Count - 1]["SupplierRegionNCodeName"];
                    drlc100["AdvancePayment"] = AdvancePayment + OriginalEndDateAdvancePayment;
                    drlc100["OriginalEndDateShouldPayment"] = OriginalEndDateShouldPayment;
                    drlc100["BillDate"] = new DateTime(2079, 6, 1);
                    drlc100["ApproveTime"] = new DateTime(2079, 6, 1);
                    RPCurrentTempDetail.Rows.Add(drlc100);
                }

                // Suppliers with an opening record but no bill in the range still get all five
                // generated rows. The Select runs against RPCurrenTemp, which at this point holds
                // only the fetched bills, because the generated rows are still in
                // RPCurrentTempDetail.
                foreach (System.Data.DataRow r in FormerSupplierRecords.Rows)
                {
                    // Convert.ToInt64 throws on a DBNull supplier ID.
                    long formerSupplierID = Convert.ToInt64(r["SupplierNCodeID"]);
                    if (RPCurrenTemp.Select("SupplierNCodeID = " + formerSupplierID).Length != 0)
                    {
                        continue;
                    }

                    // No bill moves the balance here, so opening and closing figures are equal.
                    // Advances of 500 and 100 with balances 3000 and 1000 put 600 and 1400 on both
                    // the opening and closing rows. The total row carries no amounts.
                    System.Data.DataRow drlc11 = RPCurrentTempDetail.NewRow();
                    drlc11["AccountBillType"] = -4;
                    drlc11["SupplierNCodeID"] = r["SupplierNCodeID"];
                    drlc11["SupplierNCode"] = r["SupplierNCode"];
                    drlc11["SupplierNCodeName"] = r["SupplierNCodeName"].ToString() + "(预付款累计)";
                    drlc11["SupplierRegionNCodeID"] = r["SupplierRegionNCodeID"];
                    drlc11["SupplierRegionNCode"] = r["SupplierRegionNCode"];
                    drlc11["SupplierRegionNCodeName"] = r["SupplierRegionNCodeName"];
                    drlc11["BillDate"] = new DateTime(1900, 01, 01);
                    drlc11["ApproveTime"] = new DateTime(1900, 01, 01);
                    drlc11["AdvancePayment"] = r["PaymentAdvance"];
                    RPCurrentTempDetail.Rows.Add(drlc11);

                    System.Data.DataRow drlc12 = RPCurrentTempDetail.NewRow();
                    drlc12["AccountBillType"] = -3;
                    drlc12["SupplierNCodeID"] = r["SupplierNCodeID"];
                    drlc12["SupplierNCode"] = r["SupplierNCode"];
                    drlc12["SupplierNCodeName"] = r["SupplierNCodeName"].ToString() + "(已使用预付累计)";
                    drlc12["SupplierRegionNCodeID"] = r["SupplierRegionNCodeID"];
                    drlc12["SupplierRegionNCode"] = r["SupplierRegionNCode"];
                    drlc12["SupplierRegionNCodeName"] = r["SupplierRegionNCodeName"];
                    drlc12["BillDate"] = new DateTime(1900, 01, 01);
                    drlc12["ApproveTime"] = new DateTime(1900, 01, 01);
                    drlc12["AdvancePayment"] = r["UsedPaymentAdvance"];
                    RPCurrentTempDetail.Rows.Add(drlc12);

                    System.Data.DataRow drlc13 = RPCurrentTempDetail.NewRow();
                    drlc13["AccountBillType"] = 0;
                    drlc13["SupplierNCodeID"] = r["SupplierNCodeID"];
                    drlc13["SupplierNCode"] = r["SupplierNCode"];
                    drlc13["SupplierNCodeName"] = r["SupplierNCodeName"].ToString() + "(期初)";
                    drlc13["SupplierRegionNCodeID"] = r["SupplierRegionNCodeID"];
                    drlc13["SupplierRegionNCode"] = r["SupplierRegionNCode"];
                    drlc13["SupplierRegionNCodeName"] = r["SupplierRegionNCodeName"];
                    drlc13["BillDate"] = new DateTime(1900, 01, 01);
                    drlc13["ApproveTime"] = new DateTime(1900, 01, 01);
                    // As in the loop, a DBNull in any of the four balance columns makes
                    // Convert.ToDecimal throw.
                    drlc13["AdvancePayment"] = Convert.ToDecimal(r["PaymentAdvance"]) + Convert.ToDecimal(r["UsedPaymentAdvance"]);
                    drlc13["OriginalEndDateShouldPayment"] = Convert.ToDecimal(r["OriginalShouldPaymentBal"]) - Convert.ToDecimal(r["OriginalActualPaymentBal"]) - (Convert.ToDecimal(r["PaymentAdvance"]) + Convert.ToDecimal(r["UsedPaymentAdvance"]));
                    RPCurrentTempDetail.Rows.Add(drlc13);

                    System.Data.DataRow drlc99 = RPCurrentTempDetail.NewRow();
                    drlc99["AccountBillType"] = 99;
                    drlc99["SupplierNCodeID"] = r["SupplierNCodeID"];
                    drlc99["SupplierNCode"] = r["SupplierNCode"];
                    drlc99["SupplierNCodeName"] = r["SupplierNCodeName"].ToString() + "(合计)";
                    drlc99["SupplierRegionNCodeID"] = r["SupplierRegionNCodeID"];
                    drlc99["SupplierRegionNCode"] = r["SupplierRegionNCode"];
                    drlc99["SupplierRegionNCodeName"] = r["SupplierRegionNCodeName"];
                    drlc99["BillDate"] = new DateTime(2079, 1, 1);
                    drlc99["ApproveTime"] = new DateTime(2079, 1, 1);
                    RPCurrentTempDetail.Rows.Add(drlc99);

                    System.Data.DataRow drlc100 = RPCurrentTempDetail.NewRow();
                    drlc100["AccountBillType"] = 100;
                    drlc100["SupplierNCodeID"] = r["SupplierNCodeID"];
                    drlc100["SupplierNCode"] = r["SupplierNCode"];
                    drlc100["SupplierNCodeName"] = r["SupplierNCodeName"].ToString() + "(期末)";
                    drlc100["SupplierRegionNCodeID"] = r["SupplierRegionNCodeID"];
                    drlc100["SupplierRegionNCode"] = r["SupplierRegionNCode"];
                    drlc100["SupplierRegionNCodeName"] = r["SupplierRegionNCodeName"];
                    drlc100["AdvancePayment"] = Convert.ToDecimal(r["PaymentAdvance"]) + Convert.ToDecimal(r["UsedPaymentAdvance"]);
                    drlc100["OriginalEndDateShouldPayment"] = Convert.ToDecimal(r["OriginalShouldPaymentBal"]) - Convert.ToDecimal(r["OriginalActualPaymentBal"]) - (Convert.ToDecimal(r["PaymentAdvance"]) + Convert.ToDecimal(r["UsedPaymentAdvance"]));
                    drlc100["BillDate"] = new DateTime(2079, 6, 1);
                    drlc100["ApproveTime"] = new DateTime(2079, 6, 1);
                    RPCurrentTempDetail.Rows.Add(drlc100);
                }

                // ItemArray copies values by column position, which lines up because
                // RPCurrentTempDetail was cloned from RPCurrenTemp.
                foreach (System.Data.DataRow r in RPCurrentTempDetail.Rows)
                {
                    System.Data.DataRow dr = RPCurrenTemp.NewRow();
                    dr.ItemArray = r.ItemArray;
                    RPCurrenTemp.Rows.Add(dr);
                }
            }

            // The merged rows are re-sorted with the same keys as before the loop. If the keys
            // differed, the running balances stored on bill rows would no longer read in order
            // down each supplier. The sentinel dates and AccountBillType values place the opening
            // rows first and the total and closing rows last within every supplier.
            System.Data.DataView dvPaymentTotal = RPCurrenTemp.DefaultView;
            dvPaymentTotal.Sort = "SupplierNCodeID, " + (StatisticsDateBy.Value == 2 ? "ApproveTime" : "BillDate") + ", AccountBillType";

            // ToTable hands SetSelectResult a new table in sorted order rather than the unsorted
            // RPCurrenTemp.
            SetSelectResult(args, dvPaymentTotal.ToTable());
        }
    }
}
