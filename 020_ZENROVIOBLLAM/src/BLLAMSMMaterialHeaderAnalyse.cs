/*
 * Builds sales and receivables report tables. Each public method passes its filters to a matching
 * query on the data-access object in m_dalD, may reshape the returned DataTable in memory, and
 * stores the result in args.SelectResult. OnGetSPTypeMethod maps numeric report type codes to the
 * names of these public methods. The receivables method sorts rows and carries a running balance
 * across them. The two yearly reports pivot per-month rows into one row per customer, or per
 * customer and item type, with twelve month column groups. The constructor must run first, since
 * every method reads the data-access object it creates.
 */
using System;
using System.Collections.Generic;
using System.Data;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLAM{
    public partial class BLLAMSMMaterialHeaderAnalyse: BLLObjectBase
    {
        /// <summary>
        /// The data-access object behind every query in this class. It is null until the
        /// constructor assigns it.
        /// </summary>
        IDALAM.IDALAMSMMaterialHeaderAnalyse m_dalD = null;
        public BLLAMSMMaterialHeaderAnalyse()
        {
            // Base-class setup runs before the data-access object is created.
            InitializeInstance(this);
            // The factory result is cast to the interface, so a factory object of any other type
            // makes this cast throw InvalidCastException.
            this.m_dalD = (IDALAM.IDALAMSMMaterialHeaderAnalyse)(DALFactoryAM.DataOpeartion.CreateSMMaterialHeaderAnalyse());
        }


        /// <summary>
        /// Returns the public method name for a report type code, for example 2009600 gives the
        /// profit report method. Any code not listed returns an empty string.
        /// </summary>
        protected override String OnGetSPTypeMethod(int iSPType) {
            String result;
            result = string.Empty;
            switch(iSPType) {
                case 2009100: {
                    result = "SMInvoiceMaterialHeaderAnalyse_CustomCurrent";
                    break;
                }
                case 2009400: {
                    result = "SMInvoiceMaterialHeaderAnalyse_SumToCustomCurrent";
                    break;
                }
                case 2009600: {
                    result = "SMMaterialHeaderAnalyse_ProfitReport";
                    break;
                }
                case 2010500: {
                    result = "SMMaterialHeaderAnalyse_MaterialTotalSales";
                    break;
                }
                case 2010100: {
                    result = "SMMateriaHeaderAnalyse_CustomerSalesYearReport";
                    break;
                }
                case 2009800: {
                    result = "SMMaterialHeaderAnalyse_CustomerTotalSales";
                    break;
                }
                default: {
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Computes a running receivable balance per bill row. Rows whose BillTypeSeq is -1 only
        /// add their EndDateBalanceAmount to the running total and are left out of the result.
        /// Every other row is stamped with the balance before and after its own amounts.
        /// </summary>
        public void SMInvoiceMaterialHeaderAnalyse_CustomCurrent(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_DTSmall BillDate, CYSAREX.DWPUB.BLL.t_DTSmall BillDateTO, CYSAREX.DWPUB.BLL.t_BigID CustomerNCodeID, CYSAREX.DWPUB.BLL.t_Status ApproveStatus, CYSAREX.DWPUB.BLL.t_Status StatisticsDateBy4Material, CYSAREX.DWPUB.BLL.t_Status StatisticsBy4Material) {
            DataTable objTable;
            decimal dbCurrentAmount;
            objTable = (DataTable)(this.m_dalD.SMMaterialHeaderAnalyse_CustomCurrent(args, BillDate, BillDateTO, CustomerNCodeID, ApproveStatus, StatisticsDateBy4Material, StatisticsBy4Material));
            dbCurrentAmount = Decimal.Zero;
            DataView objView = objTable.DefaultView;
            // The balance depends on row order. Within the same BillDate, the -1 rows sort ahead
            // of real bills, and BillID breaks ties so the order is repeatable.
            objView.Sort = ("BillDate,BillTypeSeq,BillID");
            // ToTable copies the rows in sorted order, so the loop below walks them in that order
            // rather than in the original table order.
            objTable = objView.ToTable();
            foreach(DataRow row in objTable.Rows) {
                // BillTypeSeq must not be null here, because Convert.ToInt32 throws on DBNull.
                if((Convert.ToInt32(row["BillTypeSeq"]) == -1)) {
                    if((row["EndDateBalanceAmount"] != System.DBNull.Value)) {
                        dbCurrentAmount = (dbCurrentAmount + Convert.ToDecimal(row["EndDateBalanceAmount"]));
                    }
                    continue;
                }
                decimal originalInvoiceAmount;
                if((row["OriginalInvoiceAmount"] != System.DBNull.Value)) {
                    originalInvoiceAmount = Convert.ToDecimal(row["OriginalInvoiceAmount"]);
                }
                else {
                    originalInvoiceAmount = Decimal.Zero;
                }
                decimal originalDiscountAmount;
                if((row["OriginalDiscountAmount"] != System.DBNull.Value)) {
                    originalDiscountAmount = Convert.ToDecimal(row["OriginalDiscountAmount"]);
                }
                else {
                    originalDiscountAmount = Decimal.Zero;
                }
                decimal originalAmount4Discount;
                if((row["OriginalAmount4Discount"] != System.DBNull.Value)) {
                    originalAmount4Discount = Convert.ToDecimal(row["OriginalAmount4Discount"]);
                }
                else {
                    originalAmount4Discount = Decimal.Zero;
                }
                // Example: with a running total of 100 and invoice 50, discount 5 and
                // Amount4Discount 3, the row gets a start of 100 and an end of 142, and 142
                // carries on to the next row.
                row["StartDateBalanceAmount"] = dbCurrentAmount;
                // Null amount columns count as zero, so a row with no amounts keeps the balance
                // unchanged.
                dbCurrentAmount = (dbCurrentAmount + ((originalInvoiceAmount - originalDiscountAmount) - originalAmount4Discount));
                row["EndDateBalanceAmount"] = dbCurrentAmount;
            }
            // The edits are committed before the filter drops every row with a negative
            // BillTypeSeq, which includes the -1 rows that were used only to seed the balance.
            objTable.AcceptChanges();
            objView = objTable.DefaultView;
            objView.RowFilter = ("BillTypeSeq >= 0");
            args.SelectResult = objView.ToTable();
        }

        /// <summary>
        /// Returns per-customer totals with computed movement and closing balance columns, leaving
        /// out rows with nothing to show.
        /// </summary>
        public void SMInvoiceMaterialHeaderAnalyse_SumToCustomCurrent(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_DTSmall BillDate, CYSAREX.DWPUB.BLL.t_DTSmall BillDateTO, CYSAREX.DWPUB.BLL.t_BigID CustomerNCodeID, CYSAREX.DWPUB.BLL.t_Status ApproveStatus, CYSAREX.DWPUB.BLL.t_Status StatisticsDateBy4Material, CYSAREX.DWPUB.BLL.t_BigID MakeBillEmpNCodeID) {
            DataTable objTable;
            // The caller's ApproveStatus value is overwritten with 2 before the query, whatever
            // value was passed in.
            ApproveStatus.SetValueWithObject(2);
            objTable = (DataTable)(this.m_dalD.SMMaterialHeaderAnalyse_SumToCustomCurrent(args, BillDate, BillDateTO, CustomerNCodeID, ApproveStatus, StatisticsDateBy4Material, MakeBillEmpNCodeID));
            DataColumnCollection objDataColumns = objTable.Columns;
            // The two columns are added only if the query did not already return them. Either way,
            // both then get an expression and become computed columns.
            if(!(objDataColumns.Contains("CurrentHappenAmount"))) {
                objDataColumns.Add("CurrentHappenAmount", typeof(decimal));
            }
            if(!(objDataColumns.Contains("EndDateBalanceAmount"))) {
                objDataColumns.Add("EndDateBalanceAmount", typeof(decimal));
            }
            DataColumn objColumn;
            objColumn = objDataColumns["CurrentHappenAmount"];
            // Example: invoice 200, discount 10 and Amount4Discount 5 give a CurrentHappenAmount
            // of 185. With a StartDateBalanceAmount of 50, the EndDateBalanceAmount below becomes
            // 235.
            objColumn.Expression = "OriginalInvoiceAmount - OriginalDiscountAmount - OriginalAmount4Discount";
            objColumn = objDataColumns["EndDateBalanceAmount"];
            objColumn.Expression = "StartDateBalanceAmount + CurrentHappenAmount";
            DataView objView = objTable.DefaultView;
            // A row is dropped only when the opening balance and all three amount columns are
            // zero.
            objView.RowFilter = ("StartDateBalanceAmount <> 0 or OriginalInvoiceAmount <> 0 or OriginalDiscountAmount <> 0 or OriginalAmount4Discount <> 0");
            objTable = objView.ToTable();
            args.SelectResult = objTable;
        }

        /// <summary>
        /// Pivots monthly rows into one row per customer. Each row holds sales, cost and profit
        /// columns for months 1 to 12 and a YearProfitAmount total.
        /// </summary>
        public void SMMaterialHeaderAnalyse_ProfitReport(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_Status StatisticsDateBy4Material, CYSAREX.DWPUB.BLL.t_ID FiscalYear, CYSAREX.DWPUB.BLL.t_BigID CustomerNCodeID) {
            DataTable objWorkTable;
            objWorkTable = (DataTable)(this.m_dalD.DALSMMaterialHeaderAnalyse_ProfitReport(args, StatisticsDateBy4Material, FiscalYear, CustomerNCodeID));
            DataColumnCollection objDataColumns = objWorkTable.Columns;
            if((objDataColumns.Contains("ProfitAmount") == false)) {
                objDataColumns.Add("ProfitAmount", typeof(decimal));
            }
            // ProfitAmount is computed per source row and is read back in the loop below like any
            // stored column.
            objDataColumns["ProfitAmount"].Expression = "OriginalTotalAmount - CostAmount";
            DataTable objTable = new DataTable();
            DataColumnCollection objColumns = objTable.Columns;
            objColumns.Add("CustomerNCodeName", typeof(string));
            objColumns.Add("YearProfitAmount", typeof(decimal));
            // A zero default lets months with no data show 0 and lets YearProfitAmount be added to
            // without a DBNull check.
            objColumns[("YearProfitAmount")].DefaultValue = 0d;
            int iIndex;
            for(iIndex = 1; (iIndex <= 12); iIndex++) {
                // Column names put the month number first, such as 1OriginalTotalAmount or
                // 12ProfitAmount. BillDateMonth values must match that text.
                objColumns.Add((iIndex.ToString() + "OriginalTotalAmount"), typeof(decimal));
                objColumns.Add((iIndex.ToString() + "CostAmount"), typeof(decimal));
                objColumns.Add((iIndex.ToString() + "ProfitAmount"), typeof(decimal));
                objColumns[(iIndex.ToString() + "OriginalTotalAmount")].DefaultValue = 0d;
                objColumns[(iIndex.ToString() + "CostAmount")].DefaultValue = 0d;
                objColumns[(iIndex.ToString() + "ProfitAmount")].DefaultValue = 0d;
            }
            // Maps each customer id, as text, to the output row already built for it, so later
            // months for the same customer update that row.
            Dictionary<string, DataRow> htMoney = new Dictionary<string, DataRow>();
            foreach(DataRow row in objWorkTable.Rows) {
                // Rows with a null or blank customer id are skipped entirely and add nothing to
                // any total.
                if ((row["CustomerNCodeID"] == System.DBNull.Value))
                {
                    continue;
                }
                if (row["CustomerNCodeID"].ToString().Trim() == "")
                {
                    continue;
                }
                
                string TempCustomerNCodeID = row["CustomerNCodeID"].ToString();
                // BillDateMonth must trim to 1 through 12. A value such as 01 names no column, and
                // the row indexer throws ArgumentException.
                string strMonth = row["BillDateMonth"].ToString().Trim();
                decimal dbOriginalTotalAmount;
                if ((row["OriginalTotalAmount"] != System.DBNull.Value))
                {
                    dbOriginalTotalAmount = Convert.ToDecimal(row["OriginalTotalAmount"]);
                }
                else
                {
                    dbOriginalTotalAmount = Decimal.Zero;
                }
                decimal dbCostAmount;
                if ((row["CostAmount"] != System.DBNull.Value))
                {
                    dbCostAmount = Convert.ToDecimal(row["CostAmount"]);
                }
                else
                {
                    dbCostAmount = Decimal.Zero;
                }
                decimal dbProfitAmount;
                if ((row["ProfitAmount"] != System.DBNull.Value))
                {
                    dbProfitAmount = Convert.ToDecimal(row["ProfitAmount"]);
                }
                else
                {
                    dbProfitAmount = Decimal.Zero;
                }
                DataRow objIsExistsCustomerRow;
                if (htMoney.ContainsKey(TempCustomerNCodeID))
                {
                    objIsExistsCustomerRow = htMoney[TempCustomerNCodeID];
                    // Month cells are assigned while YearProfitAmount is added to. Example: month
                    // 3 with profit 40, then month 5 with profit 25, gives 3ProfitAmount 40,
                    // 5ProfitAmount 25 and YearProfitAmount 65.
                    objIsExistsCustomerRow[(strMonth + "OriginalTotalAmount")] = dbOriginalTotalAmount;
                    objIsExistsCustomerRow[(strMonth + "CostAmount")] = dbCostAmount;
                    objIsExistsCustomerRow[(strMonth + "ProfitAmount")] = dbProfitAmount;
                    objIsExistsCustomerRow["YearProfitAmount"] = Convert.ToDecimal(objIsExistsCustomerRow["YearProfitAmount"]) + dbProfitAmount;
                }
                else
                {
                    objIsExistsCustomerRow = objTable.NewRow();
                    // The customer name comes from the first source row seen for that customer id.
                    // Output rows keep that first-seen order.
                    objIsExistsCustomerRow[("CustomerNCodeName")] = row["CustomerNCodeName"];
                    objIsExistsCustomerRow[(strMonth + "OriginalTotalAmount")] = dbOriginalTotalAmount;
                    objIsExistsCustomerRow[(strMonth + "CostAmount")] = dbCostAmount;
                    objIsExistsCustomerRow[(strMonth + "ProfitAmount")] = dbProfitAmount;
                    objIsExistsCustomerRow["YearProfitAmount"] = dbProfitAmount;
                    objTable.Rows.Add(objIsExistsCustomerRow);
                    htMoney.Add(TempCustomerNCodeID, objIsExistsCustomerRow);
                }
            }
            args.SelectResult = objTable;
        }

        /// <summary>
        /// Returns the customer sales query result unchanged for the given region, customer, item
        /// type, date range and bill maker filters.
        /// </summary>
        public void SMMaterialHeaderAnalyse_CustomerTotalSales(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID RegionNCodeID, CYSAREX.DWPUB.BLL.t_BigID CustomerNCodeID, CYSAREX.DWPUB.BLL.t_Status ItemType, CYSAREX.DWPUB.BLL.t_Status StatisticsDateBy4Material, CYSAREX.DWPUB.BLL.t_DTSmall BillDate, CYSAREX.DWPUB.BLL.t_DTSmall BillDateTO, CYSAREX.DWPUB.BLL.t_BigID MakeBillEmpNCodeID) {
            DataTable objWorkTable;
            objWorkTable = (DataTable)(this.m_dalD.SMMaterialHeaderAnalyse_CustomTotalSales(args, RegionNCodeID, CustomerNCodeID, ItemType, StatisticsDateBy4Material, BillDate, BillDateTO, MakeBillEmpNCodeID));
            args.SelectResult = objWorkTable;
        }

        /// <summary>
        /// Pivots monthly invoice quantities into one row per customer and item type. Each row
        /// holds twelve month columns and an InvoiceQty total.
        /// </summary>
        public void SMMateriaHeaderAnalyse_CustomerSalesYearReport(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_Status StatisticsDateBy4Material, CYSAREX.DWPUB.BLL.t_ID FiscalYear, CYSAREX.DWPUB.BLL.t_BigID CustomerNCodeID) {
            DataTable objWorkTable;
            objWorkTable = (DataTable)(this.m_dalD.SMMateriaHeaderAnalyse_CustomerSalesYearReport(args, StatisticsDateBy4Material, FiscalYear, CustomerNCodeID));
            DataTable objTable = new DataTable();
            DataColumnCollection objDataColumns = objTable.Columns;
            objDataColumns.Add("CustomerNCodeName", typeof(string));
            objDataColumns.Add("ItemType", typeof(int));
            // InvoiceQty has no default, but every new row sets it before the row is added, so the
            // later addition never reads DBNull.
            objDataColumns.Add("InvoiceQty", typeof(decimal));
            int iMonth;
            for(iMonth = 1; (iMonth <= 12); iMonth++) {
                objDataColumns.Add((iMonth.ToString() + "InvoiceQty"), typeof(decimal));
                // A zero default makes months without sales show 0 instead of null.
                objDataColumns[(iMonth.ToString() + "InvoiceQty")].DefaultValue = 0d;
            }
            Dictionary<string, DataRow> htItem = new Dictionary<string, DataRow>();
            foreach(DataRow row in objWorkTable.Rows) {
                if((row["CustomerNCodeID"] == System.DBNull.Value)) {
                    continue;
                }
                if(row["CustomerNCodeID"].ToString().Trim() == "") {
                    continue;
                }
                string sItemType;
                // The key combines the customer id and the item type, so one customer can produce
                // several rows. Example: customer 17 with item type 2 gives the key "17_2". A null
                // ItemType is read as 0, so it shares a row with item type 0.
                sItemType = row["CustomerNCodeID"].ToString() + "_" + ((row["ItemType"] == System.DBNull.Value) ? 0 : Convert.ToInt32(row["ItemType"])).ToString();
                string strMonth;
                strMonth = row["BillDateMonth"].ToString().Trim();
                decimal dbInvoiceQty;
                if((row["InvoiceQty"] != System.DBNull.Value)) {
                    dbInvoiceQty = Convert.ToDecimal(row["InvoiceQty"]);
                }
                else {
                    dbInvoiceQty = Decimal.Zero;
                }
                DataRow objIsExistsCustomerRow;
                if(htItem.ContainsKey(sItemType)) {
                    objIsExistsCustomerRow = htItem[sItemType];
                    // The month cell is assigned while the total is added to. Example: 10 in month
                    // 4 and then 6 in month 7 give 4InvoiceQty 10, 7InvoiceQty 6 and InvoiceQty
                    // 16.
                    objIsExistsCustomerRow[strMonth + "InvoiceQty"] = dbInvoiceQty;
                    objIsExistsCustomerRow["InvoiceQty"] = Convert.ToDecimal(objIsExistsCustomerRow["InvoiceQty"]) + dbInvoiceQty;
                }
                else {
                    objIsExistsCustomerRow = objTable.NewRow();
                    objIsExistsCustomerRow["CustomerNCodeName"] = row["CustomerNCodeName"];
                    // ItemType is copied as it came from the query, so a null ItemType stays null
                    // in the output even though its key used 0.
                    objIsExistsCustomerRow["ItemType"] = row["ItemType"];
                    objIsExistsCustomerRow[strMonth + "InvoiceQty"] = dbInvoiceQty;
                    objIsExistsCustomerRow["InvoiceQty"] = dbInvoiceQty;
                    objTable.Rows.Add(objIsExistsCustomerRow);
                    htItem.Add(sItemType, objIsExistsCustomerRow);
                }
            }
            args.SelectResult = objTable;
        }

        /// <summary>
        /// Returns the material sales query result unchanged, filtered by item type, series, item
        /// name and code, date range and customer.
        /// </summary>
        public void SMMaterialHeaderAnalyse_MaterialTotalSales(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_Status ItemType, CYSAREX.DWPUB.BLL.t_BigID MeterialSeriesNCodeID, CYSAREX.DWPUB.BLL.t_nDesc MaterialItemNCodeName, CYSAREX.DWPUB.BLL.t_nCode ItemNCode, CYSAREX.DWPUB.BLL.t_Status StatisticsDateBy4Material, CYSAREX.DWPUB.BLL.t_DTSmall BillDate, CYSAREX.DWPUB.BLL.t_DTSmall BillDateTO, CYSAREX.DWPUB.BLL.t_BigID CustomerNCodeID) {
            DataTable objWorkTable;
            objWorkTable = (DataTable)(this.m_dalD.SMMaterialHeaderAnalyse_MaterialTotalSales(args, ItemType, MeterialSeriesNCodeID, MaterialItemNCodeName, ItemNCode, StatisticsDateBy4Material, BillDate, BillDateTO, CustomerNCodeID));
            args.SelectResult = objWorkTable;
        }
    }
}
