/*
 * Builds sales invoice analysis tables. Each public method takes a DALExecuteArgs and typed filter
 * values, fetches one or more DataTables through the dal object created in the constructor, and
 * reshapes them in memory with subtotal rows, pivot columns per item property, colour, month or
 * sales type, or begin, in, out and end balances. The finished table is stored in
 * args.SelectResult rather than returned. OnGetSPTypeMethod maps numeric type codes to the names
 * of these public methods. The private helpers nCodeFullListAdd, dataTableAddRows and
 * dataTableAddRow serve only SMInvoiceHeaderAnalyse_RegionMonth, where they insert rolled-up
 * subtotal rows into its region hierarchy.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Support;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryAM;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALAM;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLAM
{
    public partial class BLLAMSMInvoiceHeaderAnalyse : BLLObjectBase
    {
        /// <summary>
        /// Data-access object assigned once in the constructor. Every public method reads its
        /// source tables through it, so it must be set before any of them runs.
        /// </summary>
        IDALAMSMInvoiceHeaderAnalyse dal;

        /// <summary>
        /// Runs InitializeHelper and InitializeInstance before it creates dal through
        /// DataOpeartion.CreateSMInvoiceHeaderAnalyse. If the factory returns an object of another
        /// type, the explicit cast throws InvalidCastException.
        /// </summary>
        public BLLAMSMInvoiceHeaderAnalyse()
        {
            InitializeHelper();
            InitializeInstance(this);
            dal = (IDALAMSMInvoiceHeaderAnalyse)DataOpeartion.CreateSMInvoiceHeaderAnalyse();
        }

        /// <summary>
        /// Translates a numeric type code into the name of the public method of this class that
        /// serves it. Each of the ten non-default cases returns a string that matches a method
        /// declared here exactly, including the spelling ItemProperyColor. Example: 2004700 returns
        /// SMInvoiceDetailsAnalyse_ItemInOutMonth, the only name that starts with
        /// SMInvoiceDetailsAnalyse.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string methodName;
            switch (iSPType)
            {
                case 2001900:
                    methodName = "SMInvoiceHeaderAnalyse_CustomerRegionItemProperty";
                    break;
                case 2002000:
                    methodName = "SMInvoiceHeaderAnalyse_MonthItemProperty";
                    break;
                case 1005200:
                    methodName = "SMInvoiceHeaderAnalyse_RegionMonth";
                    break;
                case 2003700:
                    methodName = "SMInvoiceHeaderAnalyse_Item";
                    break;
                case 2004700:
                    methodName = "SMInvoiceDetailsAnalyse_ItemInOutMonth";
                    break;
                case 2000100:
                    methodName = "SMInvoiceHeaderAnalyse_MarkUserMonth";
                    break;
                case 2001800:
                    methodName = "SMInvoiceHeaderAnalyse_CustomerMonthRegion";
                    break;
                case 2001901:
                    methodName = "SMInvoiceHeaderAnalyse_GetItemProperty";
                    break;
                case 2004900:
                    methodName = "SMInvoiceHeaderAnalyse_ItemProperyColor";
                    break;
                case 2007100:
                    methodName = "SMInvoiceHeaderAnalyse_CustomerSalesType4Month";
                    break;
                // Unknown codes give an empty name instead of throwing.
                default:
                    methodName = String.Empty;
                    break;
            }
            return methodName;
        }

        /// <summary>
        /// Passes every filter straight to the data layer and publishes the returned table
        /// unchanged. Unlike the other analyses, it adds no subtotal, pivot or sort step.
        /// </summary>
        public void SMInvoiceHeaderAnalyse_MarkUserMonth(DALExecuteArgs args,
            t_Status StatisticsBy,
            t_DTSmall BillDate,
            t_DTSmall BillDateTo,
            t_BigID MarkUserNCodeID,
            t_BigID DepartmentNCodeID,
            t_Status OutStockStatus,
            t_Status CalTargetAmountStatus)
        {
            DataTable data = null;
            StatisticsBy.IsNullToZero();
            data = (DataTable)dal.SMInvoiceHeaderAnalyse_MarkUserMonth(args, StatisticsBy, BillDate, BillDateTo, MarkUserNCodeID, DepartmentNCodeID, OutStockStatus, CalTargetAmountStatus);
            args.SelectResult = data;
        }

        /// <summary>
        /// Produces region rows with a subtotal row inserted for each ancestor region, then keeps
        /// only the requested level range. The query result is extended in place by the private
        /// helpers before the level filter runs, so subtotals are built from every row, including
        /// rows that the filter later drops.
        /// </summary>
        public void SMInvoiceHeaderAnalyse_RegionMonth(DALExecuteArgs args,
            t_Status StatisticsBy,
            t_DTSmall BillDate,
            t_DTSmall BillDateTo,
            t_BigID RegionNCodeID,
            t_Status RegionNCodeLevel,
            t_Status RegionNCodeLevelTo,
            t_BigID MarkUserNCodeID)
        {
            DataTable data = null;
            DataTable parentRegion = null;
            List<string> nCodeFullList = null;
            string rowFilter = "";
            DataView vData = null;
            byte? nLevel = null;
            StatisticsBy.IsNullToZero();
            // Loaded first because the region tree is both an input to the query below and the
            // lookup source that dataTableAddRows uses to turn dotted NCodeFull paths into region
            // rows.
            data = (DataTable)dal.GetRegion(args, RegionNCodeLevel, RegionNCodeLevelTo);
            parentRegion = (DataTable)dal.SMInvoiceHeaderAnalyse_RegionMonth(args, StatisticsBy, BillDate, BillDateTo, RegionNCodeID, RegionNCodeLevel, RegionNCodeLevelTo, data, MarkUserNCodeID);
            // Added when absent so dataTableAddRow can tag inserted rows with 1. Query rows keep
            // their own value, or DBNull if the column was only just added.
            if (!parentRegion.Columns.Contains("_RowType"))
            {
                parentRegion.Columns.Add("_RowType", typeof(int));
            }
            if (!parentRegion.Columns.Contains("ParentRegionNCodeName"))
            {
                parentRegion.Columns.Add("ParentRegionNCodeName", typeof(string));
            }
            nCodeFullList = new List<string>();
            // Distinct ParentNCodeFull values are expanded into every dotted prefix, so ancestors
            // without direct rows still get a subtotal. Example: "01.02.05" contributes "01",
            // "01.02" and "01.02.05", each only once.
            foreach (DataRow dr in parentRegion.DefaultView.ToTable(true, new string[] { "ParentNCodeFull" }).Rows)
            {
                string parentNCodeFull = dr["ParentNCodeFull"].ToString().Trim();
                nCodeFullListAdd(ref nCodeFullList, parentNCodeFull);
            }
            // Sorting places each path before any longer path that extends it ("01" before
            // "01.02"). dataTableAddRows relies on this order when it walks the list backwards.
            nCodeFullList.Sort();
            // Must run before the level filter: subtotals at levels outside the range still have
            // to feed the totals of their ancestors.
            dataTableAddRows(nCodeFullList, parentRegion, data);
            // Builds the DataView filter from whichever level bounds have a value. With neither
            // bound the filter stays empty and every row, subtotals included, is kept. Example:
            // only RegionNCodeLevelTo = 3 gives "NCodeLevel <=3".
            rowFilter = "";
            nLevel = RegionNCodeLevel.Value;
            if (nLevel.HasValue)
            {
                rowFilter = "NCodeLevel >=" + RegionNCodeLevel.Value;
            }
            nLevel = RegionNCodeLevelTo.Value;
            if (nLevel.HasValue)
            {
                rowFilter += (rowFilter == "" ? "" : " and ") + "NCodeLevel <=" + RegionNCodeLevelTo.Value;
            }
            // Subtotal rows carry their region's NCodeLevel, so this filter trims them together
            // with the detail rows.
            vData = new DataView(parentRegion);
            vData.RowFilter = rowFilter;
            args.SelectResult = vData.ToTable();
        }

        /// <summary>
        /// Adds each dot-separated prefix of parentNCodeFull to the list, left to right, unless it
        /// is already present. An empty string splits into one empty part and adds "" once, which
        /// later matches a region only if that region's NCodeFull is empty.
        /// </summary>
        private void nCodeFullListAdd(ref List<string> nCodeFullList, string parentNCodeFull)
        {
            string tmpStr = "";
            string[] nCodeList = parentNCodeFull.Split('.');
            for (int i = 0; i < nCodeList.Length; i++)
            {
                // Rejoins the parts with dots so each prefix has the NCodeFull format of the
                // region table. The first part gets no leading dot.
                tmpStr += (tmpStr == "" ? "" : ".") + nCodeList[i];
                if (!nCodeFullList.Contains(tmpStr))
                {
                    nCodeFullList.Add(tmpStr);
                }
            }
        }

        /// <summary>
        /// Walks the sorted prefix list from the end, so deeper paths are handled before their
        /// ancestors. For each path it finds the region row with that NCodeFull and resolves the
        /// parent's NCodeFull through ParentNCodeItemID. It then has dataTableAddRow insert a
        /// subtotal whose ParentNCodeFull is that parent path, so the subtotal is summed again when
        /// the parent path is handled later. That is how totals roll up level by level. Paths with
        /// no region row are skipped.
        /// </summary>
        private void dataTableAddRows(List<string> nCodeFullList, DataTable parentRegion, DataTable data)
        {
            DataRow parentRow;
            string parentnCodeFull, parentParentnCodeFull;
            DataRow[] drArray;
            for (int i = nCodeFullList.Count - 1; i >= 0; i--)
            {
                parentnCodeFull = nCodeFullList[i];
                // The path is quoted into a DataTable filter expression, and only the first
                // matching region row is used.
                drArray = data.Select("NCodeFull = '" + parentnCodeFull + "'");
                if (drArray.Length > 0)
                {
                    parentRow = drArray[0];
                    parentParentnCodeFull = "";
                    // An empty ParentNCodeItemID leaves parentParentnCodeFull empty, so the
                    // subtotal of a top-level region is not attached to any higher path and is not
                    // summed further.
                    if (drArray[0]["ParentNCodeItemID"].ToString().Trim() != "")
                    {
                        // drArray is reused for the parent lookup. parentRow already holds the
                        // region row, so overwriting the array does not lose it.
                        drArray = data.Select(" NCodeItemID = " + drArray[0]["ParentNCodeItemID"].ToString());
                        if (drArray.Length > 0)
                        {
                            parentParentnCodeFull = drArray[0]["NCodeFull"].ToString().Trim();
                        }
                    }
                    dataTableAddRow(parentRegion, parentnCodeFull, parentRow, parentParentnCodeFull);
                }
            }
        }

        /// <summary>
        /// 把小计写入行
        /// </summary>
        private void dataTableAddRow(DataTable parentRegion, string parentNCodeFull, DataRow parentRow, string parentParentNCodeFull)
        {
            // Scans every row whose ParentNCodeFull equals the path and adds their
            // OriginalInvoiceAmount columns into one new row, counting DBNull as 0. The new row is
            // inserted right after the last matching row. Example: rows at indexes 3 and 4 with
            // amounts 10 and 5 give a subtotal of 15 inserted at index 5. If nothing matches,
            // RegionNCodeID stays DBNull and the row is never added.
            DataRow newParentRow = parentRegion.NewRow();
            int insertIndex = 0;
            for (int i = 0; i < parentRegion.Rows.Count; i++)
            {
                DataRow regionRow = parentRegion.Rows[i];
                // Matches include subtotal rows inserted earlier for deeper paths, because those
                // rows carry this path as their ParentNCodeFull.
                if (regionRow["ParentNCodeFull"].ToString().Trim() != parentNCodeFull)
                {
                    continue;
                }
                // Overwritten on each match, so it ends as the index of the last child row.
                insertIndex = i;
                // The header fields are reassigned with the same values on every match. Only the
                // amount sums grow from one match to the next.
                newParentRow["RegionNCodeID"] = parentRow["NCodeItemID"];
                // The ID, name and level come from the region row itself, not from its children.
                // The suffix marks the row as a subtotal in the name column.
                newParentRow["RegionNCodeName"] = parentRow["NCodeName"].ToString().Trim() + "(小计)";
                newParentRow["NCodeLevel"] = parentRow["NCodeLevel"];
                if (parentParentNCodeFull != "")
                {
                    newParentRow["ParentNCodeFull"] = parentParentNCodeFull;
                }
                // Tags the row as a subtotal. The string value is converted to the column's type
                // on assignment.
                newParentRow["_RowType"] = "1";

                foreach (DataColumn parentColumn in parentRegion.Columns)
                {
                    // Only columns whose names start with OriginalInvoiceAmount are summed. Any
                    // other value column of the subtotal stays DBNull.
                    if (!parentColumn.ColumnName.StartsWith("OriginalInvoiceAmount"))
                    {
                        continue;
                    }
                    newParentRow[parentColumn.ColumnName] = Convert.ToDecimal(newParentRow[parentColumn.ColumnName] == System.DBNull.Value ? 0 : newParentRow[parentColumn.ColumnName])
                        + Convert.ToDecimal(regionRow[parentColumn.ColumnName] == System.DBNull.Value ? 0 : regionRow[parentColumn.ColumnName]);
                }
            }
            // The insert happens once, after the scan, so row indexes stay stable while the loop
            // runs.
            if (newParentRow["RegionNCodeID"] != System.DBNull.Value)
            {
                parentRegion.Rows.InsertAt(newParentRow, insertIndex + 1);
            }
        }

        /// <summary>
        /// Returns the customer-by-region table with one subtotal row per region added, ordered
        /// region by region. Field4StatisticsSum chooses the summed column family: 1 selects
        /// TotalAmountReal, while 0, null or any other value keeps DoorComputePriceQty.
        /// </summary>
        public void SMInvoiceHeaderAnalyse_CustomerMonthRegion(DALExecuteArgs args,
            t_BigID CustomerNCodeID,
            t_BigID RegionNCodeID,
            t_Status StatisticsDateBy,
            t_BigID MakeBillEmpNCodeID,
            t_DTSmall BillDate,
            t_DTSmall BillDateTo,
            t_Status Field4StatisticsSum,
            t_BigID DepartmentNCodeID,
            t_BigID MarkUserNCodeID)
        {
            string iFieldName;
            t_nDesc iColumnName = default(t_nDesc), iRegionColumn = default(t_nDesc);
            DataTable dataTableTemp, dataTableNew;
            Dictionary<long, DataRow> dicXiaoji;
            DataView view;
            byte? statisticsSum;

            iFieldName = "DoorComputePriceQty";
            statisticsSum = Field4StatisticsSum.Value;
            if (statisticsSum.HasValue)
            {
                if (statisticsSum.GetValueOrDefault() == 0)
                {
                    iFieldName = "DoorComputePriceQty";
                }
                else if (statisticsSum.GetValueOrDefault() == 1)
                {
                    iFieldName = "TotalAmountReal";
                }
            }
            // Codes 1 and 2 return configurable column names. An empty result falls back to
            // DoorParm_C_1 or DoorParm_C_2, and both names are then passed to the query.
            dal.GetColumnNameByParmCodeContent(args, out iColumnName, new t_Code("1"));
            dal.GetColumnNameByParmCodeContent(args, out iRegionColumn, new t_Code("2"));
            iColumnName.IsNullToEmpty();
            iRegionColumn.IsNullToEmpty();
            if (iColumnName.Value == "")
            {
                iColumnName.Value = "DoorParm_C_1";
            }
            if (iRegionColumn.Value == "")
            {
                iRegionColumn.Value = "DoorParm_C_2";
            }
            dataTableTemp = (DataTable)dal.SMInvoiceHeaderAnalyse_CustomerRegionMonth(args, CustomerNCodeID, RegionNCodeID, Field4StatisticsSum, StatisticsDateBy, BillDate, BillDateTo, DepartmentNCodeID, MarkUserNCodeID, MakeBillEmpNCodeID, iColumnName, iRegionColumn);
            // Added so subtotal rows can carry _RowType 1. The clone below is taken after this
            // step, so it has the column too.
            if (!dataTableTemp.Columns.Contains("_RowType"))
            {
                dataTableTemp.Columns.Add("_RowType", typeof(int));
            }
            // Holds one subtotal row per RegionNCodeID. The rows live in a separate clone because
            // adding rows to dataTableTemp while enumerating it would throw.
            dicXiaoji = new Dictionary<long, DataRow>();
            dataTableNew = dataTableTemp.Clone();
            foreach (DataRow dr in dataTableTemp.Rows)
            {
                // A DBNull region becomes key 0, so all rows without a region share one subtotal.
                long regionNCodeID = dr["RegionNCodeID"] == System.DBNull.Value ? 0 : Convert.ToInt64(dr["RegionNCodeID"]);
                if (!dicXiaoji.ContainsKey(regionNCodeID))
                {
                    string regionNCodeName = dr["RegionNCodeName"].ToString().Trim();
                    DataRow newRow = dataTableNew.NewRow();
                    newRow["RegionNCodeID"] = regionNCodeID;
                    newRow["RegionNCodeName"] = regionNCodeID;
                    // The subtotal's label goes into CustomerNCodeName so it shows in the customer
                    // column. CustomerNCodeID stays DBNull.
                    newRow["CustomerNCodeName"] = regionNCodeName + "小计";
                    newRow["_RowType"] = "1";
                    dataTableNew.Rows.Add(newRow);
                    dicXiaoji.Add(regionNCodeID, newRow);
                }
                DataRow xiaojiRow = dicXiaoji[regionNCodeID];
                foreach (DataColumn dc in xiaojiRow.Table.Columns)
                {
                    string fieldName = dc.ColumnName;
                    // Every column whose name starts with the chosen field name is summed,
                    // covering the plain column and any suffixed variants; DBNull source cells are
                    // skipped. Example: two customers in one region with DoorComputePriceQty 10
                    // and 4 give a subtotal of 14.
                    if (!fieldName.StartsWith(iFieldName))
                    {
                        continue;
                    }
                    if (dr[fieldName] == System.DBNull.Value)
                    {
                        continue;
                    }
                    decimal oldVal = Convert.ToDecimal(
                        xiaojiRow[fieldName] == System.DBNull.Value ? 0 : xiaojiRow[fieldName]);
                    decimal val = Convert.ToDecimal(
                        dr[fieldName] == System.DBNull.Value ? 0 : dr[fieldName]);
                    xiaojiRow[fieldName] = oldVal + val;
                }
            }
            dataTableNew.AcceptChanges();
            foreach (DataRow dr in dataTableNew.Rows)
            {
                // A DataRow can belong to only one table, so each subtotal is copied by value into
                // a new row of dataTableTemp instead of being moved.
                DataRow newRow = dataTableTemp.NewRow();
                newRow.ItemArray = dr.ItemArray;
                dataTableTemp.Rows.Add(newRow);
            }
            dataTableTemp.AcceptChanges();
            view = dataTableTemp.DefaultView;
            // Sorting by region groups each subtotal with its customers. A DataView orders DBNull
            // lowest, so under the descending customer key the subtotal, which has no
            // CustomerNCodeID, lands after its region's customers.
            view.Sort = "RegionNCodeID, CustomerNCodeID desc";
            args.SelectResult = view.ToTable();
        }

        /// <summary>
        /// Pivots per-customer values into one column per item property and then adds region
        /// subtotals. Two source tables are merged, and only the FactorySeriesLeve query receives
        /// the configurable column names. Each customer gets one row holding the combined total
        /// from both tables plus one cell per property; regions then get subtotal rows and the
        /// result is sorted as in the customer-month-region report.
        /// </summary>
        public void SMInvoiceHeaderAnalyse_CustomerRegionItemProperty(DALExecuteArgs args,
            t_BigID CustomerNCodeID,
            t_BigID RegionNCodeID,
            t_Status StatisticsDateBy,
            t_BigID MakeBillEmpNCodeID,
            t_DTSmall BillDate,
            t_DTSmall BillDateTo,
            t_Status Field4StatisticsSum,
            t_BigID DepartmentNCodeID,
            t_BigID MarkUserNCodeID)
        {
            string iFieldName;
            t_nDesc iColumnName = default(t_nDesc);
            t_nDesc iRegionColumn = default(t_nDesc);
            DataTable dataTableItemProperty;
            DataTable dataTableTemp;
            DataTable dataTableNew;
            DataTable dataTableXiaoji;
            Dictionary<long, DataRow> dicXiaoji;
            Dictionary<long, DataRow> dicTotal;
            DataView view;
            byte? statisticsSum;

            dal.GetColumnNameByParmCodeContent(args, out iColumnName, new t_Code("1"));
            dal.GetColumnNameByParmCodeContent(args, out iRegionColumn, new t_Code("2"));
            iColumnName.IsNullToEmpty();
            iRegionColumn.IsNullToEmpty();
            if (iColumnName.Value == "")
            {
                iColumnName.Value = "DoorParm_C_1";
            }
            if (iRegionColumn.Value == "")
            {
                iRegionColumn.Value = "DoorParm_C_2";
            }
            dataTableItemProperty = (DataTable)dal.SMInvoiceHeaderAnalyse_CustomerRegionItemProperty(args, CustomerNCodeID, RegionNCodeID, Field4StatisticsSum, StatisticsDateBy, BillDate, BillDateTo, DepartmentNCodeID, MarkUserNCodeID, MakeBillEmpNCodeID);
            dataTableTemp = (DataTable)dal.SMInvoiceHeaderAnalyse_CustomerRegionFactorySeriesLeve(args, CustomerNCodeID, RegionNCodeID, Field4StatisticsSum, StatisticsDateBy, BillDate, BillDateTo, DepartmentNCodeID, MarkUserNCodeID, MakeBillEmpNCodeID, iColumnName, iRegionColumn);
            // Uses the same field choice as the customer-month-region report. It must be settled
            // before the result table is built, because it names the total column and prefixes
            // every pivot column.
            iFieldName = "DoorComputePriceQty";
            statisticsSum = Field4StatisticsSum.Value;
            if (statisticsSum.HasValue)
            {
                if (statisticsSum.GetValueOrDefault() == 0)
                {
                    iFieldName = "DoorComputePriceQty";
                }
                else if (statisticsSum.GetValueOrDefault() == 1)
                {
                    iFieldName = "TotalAmountReal";
                }
            }

            // The result schema is built fresh rather than cloned. Pivot columns are added on
            // demand as property IDs appear.
            dataTableNew = new DataTable("Result");
            dataTableNew.Columns.Add("CustomerNCodeID", typeof(long));
            dataTableNew.Columns.Add("CustomerNCodeName", typeof(string));
            dataTableNew.Columns.Add("RegionNCodeID", typeof(long));
            dataTableNew.Columns.Add("RegionNCodeName", typeof(string));
            dataTableNew.Columns.Add(iFieldName, typeof(decimal));
            dataTableNew.Columns.Add("_RowType", typeof(int));
            // Maps CustomerNCodeID to its single result row, so a customer found in both source
            // tables shares one row.
            dicTotal = new Dictionary<long, DataRow>();

            foreach (DataRow dr in dataTableItemProperty.Rows)
            {
                string itemPropertyNCodeID01 = dr["ItemPropertyNCodeID01"].ToString().Trim();
                long customerNCodeID = Convert.ToInt64(dr["CustomerNCodeID"]);
                string customerNCodeName = dr["CustomerNCodeName"].ToString().Trim();
                long regionNCodeID = dr["RegionNCodeID"] == System.DBNull.Value ? 0 : Convert.ToInt64(dr["RegionNCodeID"]);
                string regionNCodeName = dr["RegionNCodeName"].ToString().Trim();
                // The pivot column name is the field name, an underscore and the trimmed property
                // ID. Example: TotalAmountReal with ItemPropertyNCodeID01 7 gives
                // TotalAmountReal_7, and an empty ID gives TotalAmountReal_.
                string columnName = iFieldName + "_" + itemPropertyNCodeID01;
                if (!dataTableNew.Columns.Contains(columnName))
                {
                    dataTableNew.Columns.Add(columnName, typeof(decimal));
                }
                // The total is computed once, at the customer's first row, as the sum over both
                // source tables for that customer, so later rows leave it unchanged. The region
                // stored is the one on the first row met for that customer.
                if (!dicTotal.ContainsKey(customerNCodeID))
                {
                    // DataTable.Compute returns DBNull when no row matches or every value is null,
                    // which is why both results are mapped to 0 below.
                    object totalObj = dataTableItemProperty.Compute("Sum(" + iFieldName + ")", "CustomerNCodeID = " + customerNCodeID);
                    object totalObj2 = dataTableTemp.Compute("Sum(" + iFieldName + ")", "CustomerNCodeID = " + customerNCodeID);
                    decimal total = totalObj == System.DBNull.Value ? 0 : Convert.ToDecimal(totalObj);
                    decimal total2 = totalObj2 == System.DBNull.Value ? 0 : Convert.ToDecimal(totalObj2);
                    DataRow newRow = dataTableNew.NewRow();
                    newRow["RegionNCodeID"] = regionNCodeID;
                    newRow["RegionNCodeName"] = regionNCodeName;
                    newRow["CustomerNCodeID"] = customerNCodeID;
                    newRow["CustomerNCodeName"] = customerNCodeName;
                    newRow[iFieldName] = total + total2;
                    dataTableNew.Rows.Add(newRow);
                    dicTotal.Add(customerNCodeID, newRow);
                }
                // The cell is assigned, not added to. When several rows share a customer and
                // property, the last one processed sets the cell, and rows from the second table
                // are processed after those of the first.
                dicTotal[customerNCodeID][columnName] = dr[iFieldName];
            }

            // Same handling for the second source table, so customers or properties found only
            // there still get a row or a column.
            foreach (DataRow dr in dataTableTemp.Rows)
            {
                long customerNCodeID = Convert.ToInt64(dr["CustomerNCodeID"]);
                string customerNCodeName = dr["CustomerNCodeName"].ToString().Trim();
                long regionNCodeID = dr["RegionNCodeID"] == System.DBNull.Value ? 0 : Convert.ToInt64(dr["RegionNCodeID"]);
                string regionNCodeName = dr["RegionNCodeName"].ToString().Trim();
                string itemPropertyNCodeID01 = dr["ItemPropertyNCodeID01"].ToString().Trim();
                string columnName = iFieldName + "_" + itemPropertyNCodeID01;
                if (!dataTableNew.Columns.Contains(columnName))
                {
                    dataTableNew.Columns.Add(columnName, typeof(decimal));
                }
                if (!dicTotal.ContainsKey(customerNCodeID))
                {
                    object totalObj = dataTableItemProperty.Compute("Sum(" + iFieldName + ")", "CustomerNCodeID = " + customerNCodeID);
                    object totalObj2 = dataTableTemp.Compute("Sum(" + iFieldName + ")", "CustomerNCodeID = " + customerNCodeID);
                    decimal total = totalObj == System.DBNull.Value ? 0 : Convert.ToDecimal(totalObj);
                    decimal total2 = totalObj2 == System.DBNull.Value ? 0 : Convert.ToDecimal(totalObj2);
                    DataRow newRow = dataTableNew.NewRow();
                    newRow["RegionNCodeID"] = regionNCodeID;
                    newRow["RegionNCodeName"] = regionNCodeName;
                    newRow["CustomerNCodeID"] = customerNCodeID;
                    newRow["CustomerNCodeName"] = customerNCodeName;
                    newRow[iFieldName] = total + total2;
                    dataTableNew.Rows.Add(newRow);
                    dicTotal.Add(customerNCodeID, newRow);
                }
                dicTotal[customerNCodeID][columnName] = dr[iFieldName];
            }
            dataTableNew.AcceptChanges();

            // Subtotals are built in a clone for the same reason as in the customer-month-region
            // report, then copied into the result by value.
            dataTableXiaoji = dataTableNew.Clone();
            dicXiaoji = new Dictionary<long, DataRow>();
            foreach (DataRow dr in dataTableNew.Rows)
            {
                // A DBNull region becomes key 0, so customers without a region share one subtotal.
                long regionNCodeID = dr["RegionNCodeID"] == System.DBNull.Value ? 0 : Convert.ToInt64(dr["RegionNCodeID"]);
                if (!dicXiaoji.ContainsKey(regionNCodeID))
                {
                    string regionNCodeName = dr["RegionNCodeName"].ToString().Trim();
                    DataRow newRow = dataTableXiaoji.NewRow();
                    newRow["RegionNCodeID"] = regionNCodeID;
                    newRow["RegionNCodeName"] = regionNCodeID;
                    // The label goes into the customer name column, and CustomerNCodeID stays
                    // DBNull.
                    newRow["CustomerNCodeName"] = regionNCodeName + "小计";
                    newRow["_RowType"] = "1";
                    dataTableXiaoji.Rows.Add(newRow);
                    dicXiaoji.Add(regionNCodeID, newRow);
                }
                DataRow xiaojiRow = dicXiaoji[regionNCodeID];
                foreach (DataColumn dc in xiaojiRow.Table.Columns)
                {
                    string fieldName = dc.ColumnName;
                    // The prefix match covers the total column and every pivot column. Example:
                    // customers with TotalAmountReal_7 of 3 and 5 in region 2 give that region's
                    // subtotal TotalAmountReal_7 = 8.
                    if (!fieldName.StartsWith(iFieldName))
                    {
                        continue;
                    }
                    if (dr[fieldName] == System.DBNull.Value)
                    {
                        continue;
                    }
                    decimal oldVal = Convert.ToDecimal(
                        xiaojiRow[fieldName] == System.DBNull.Value ? 0 : xiaojiRow[fieldName]);
                    decimal val = Convert.ToDecimal(
                        dr[fieldName] == System.DBNull.Value ? 0 : dr[fieldName]);
                    xiaojiRow[fieldName] = oldVal + val;
                }
            }
            dataTableXiaoji.AcceptChanges();

            foreach (DataRow dr in dataTableXiaoji.Rows)
            {
                DataRow newRow = dataTableNew.NewRow();
                newRow.ItemArray = dr.ItemArray;
                dataTableNew.Rows.Add(newRow);
            }
            dataTableNew.AcceptChanges();

            view = dataTableNew.DefaultView;
            // Subtotal rows have no CustomerNCodeID, which places them last within their region
            // under this sort.
            view.Sort = "RegionNCodeID, CustomerNCodeID desc";
            args.SelectResult = view.ToTable();
        }

        /// <summary>
        /// Returns the data layer's list of used item properties for the given filters unchanged,
        /// with no column-name lookup and no reshaping.
        /// </summary>
        public void SMInvoiceHeaderAnalyse_GetItemProperty(DALExecuteArgs args,
            t_BigID CustomerNCodeID,
            t_BigID RegionNCodeID,
            t_Status StatisticsDateBy,
            t_DTSmall BillDate,
            t_DTSmall BillDateTo,
            t_BigID DepartmentNCodeID,
            t_BigID MarkUserNCodeID,
            t_BigID MakeBillEmpNCodeID)
        {
            args.SelectResult = (DataTable)dal.GetAllUsedItemProperty(args, CustomerNCodeID, RegionNCodeID, StatisticsDateBy, BillDate, BillDateTo, DepartmentNCodeID, MarkUserNCodeID, MakeBillEmpNCodeID);
        }

        /// <summary>
        /// Builds one row per BillDateMonth with a total column and one pivot column per item
        /// property. The two source tables are merged the same way the customer-item-property
        /// report merges them per customer. The field is always DoorComputePriceQty, there are no
        /// subtotal rows, and FiscalYear is passed to both queries.
        /// </summary>
        public void SMInvoiceHeaderAnalyse_MonthItemProperty(DALExecuteArgs args,
            t_BigID CustomerNCodeID,
            t_BigID RegionNCodeID,
            t_Status StatisticsDateBy,
            t_ID FiscalYear,
            t_BigID DepartmentNCodeID,
            t_BigID MakeBillEmpNCodeID,
            t_BigID MarkUserNCodeID)
        {
            string iFieldName;
            t_nDesc iColumnName = default(t_nDesc), itemPropertyNames = default(t_nDesc);
            DataTable dataTableItemProperty;
            DataTable dataTableTemp;
            DataTable dataTableNew;
            Dictionary<string, DataRow> drDic;
            DataView vData;

            // Code 2 is read into itemPropertyNames, with DoorParm_C_2 as its fallback. Both
            // looked-up names go only to the second query.
            dal.GetColumnNameByParmCodeContent(args, out iColumnName, new t_Code("1"));
            dal.GetColumnNameByParmCodeContent(args, out itemPropertyNames, new t_Code("2"));
            iColumnName.IsNullToEmpty();
            itemPropertyNames.IsNullToEmpty();
            if (iColumnName.Value == "")
            {
                iColumnName.Value = "DoorParm_C_1";
            }
            if (itemPropertyNames.Value == "")
            {
                itemPropertyNames.Value = "DoorParm_C_2";
            }
            dataTableItemProperty = (DataTable)dal.SMInvoiceHeaderAnalyse_MonthItemProperty(args, CustomerNCodeID, RegionNCodeID, StatisticsDateBy, FiscalYear, DepartmentNCodeID, MarkUserNCodeID, MakeBillEmpNCodeID);
            dataTableTemp = (DataTable)dal.SMInvoiceHeaderAnalyse_MonthFactorySeriesLeve(args, CustomerNCodeID, RegionNCodeID, StatisticsDateBy, FiscalYear, DepartmentNCodeID, MarkUserNCodeID, MakeBillEmpNCodeID, iColumnName, itemPropertyNames);
            iFieldName = "DoorComputePriceQty";

            dataTableNew = new DataTable("Result");
            dataTableNew.Columns.Add("BillDateMonth", typeof(string));
            dataTableNew.Columns.Add(iFieldName, typeof(decimal));
            dataTableNew.Columns.Add("_RowType", typeof(int));
            drDic = new Dictionary<string, DataRow>();

            foreach (DataRow dr in dataTableItemProperty.Rows)
            {
                string itemPropertyNCodeID01 = dr["ItemPropertyNCodeID01"].ToString().Trim();
                string billDateMonth = dr["BillDateMonth"].ToString().Trim();
                string itemPropertyCloName = iFieldName + "_" + itemPropertyNCodeID01;
                if (!dataTableNew.Columns.Contains(itemPropertyCloName))
                {
                    dataTableNew.Columns.Add(itemPropertyCloName, typeof(decimal));
                }
                if (!drDic.ContainsKey(billDateMonth))
                {
                    // The month is quoted into the filter, so it must match the stored
                    // BillDateMonth text exactly. The total is the sum over both tables for that
                    // month and is computed once per month.
                    object totalObj = dataTableItemProperty.Compute("Sum(" + iFieldName + ")", "BillDateMonth = '" + billDateMonth + "'");
                    object totalObj2 = dataTableTemp.Compute("Sum(" + iFieldName + ")", "BillDateMonth = '" + billDateMonth + "'");
                    decimal total = totalObj == System.DBNull.Value ? 0 : Convert.ToDecimal(totalObj);
                    decimal total2 = totalObj2 == System.DBNull.Value ? 0 : Convert.ToDecimal(totalObj2);
                    DataRow nr = dataTableNew.NewRow();
                    nr["BillDateMonth"] = billDateMonth;
                    nr[iFieldName] = total + total2;
                    dataTableNew.Rows.Add(nr);
                    drDic.Add(billDateMonth, nr);
                }
                // The cell is assigned, so the last row processed for a month and property sets
                // it.
                drDic[billDateMonth][itemPropertyCloName] = dr[iFieldName];
            }

            // Same handling for the second table, so months or properties found only there still
            // get a row or a column.
            foreach (DataRow dr in dataTableTemp.Rows)
            {
                string itemPropertyNCodeID01 = dr["ItemPropertyNCodeID01"].ToString().Trim();
                string billDateMonth = dr["BillDateMonth"].ToString().Trim();
                string itemPropertyCloName = iFieldName + "_" + itemPropertyNCodeID01;
                if (!dataTableNew.Columns.Contains(itemPropertyCloName))
                {
                    dataTableNew.Columns.Add(itemPropertyCloName, typeof(decimal));
                }
                if (!drDic.ContainsKey(billDateMonth))
                {
                    object totalObj = dataTableItemProperty.Compute("Sum(" + iFieldName + ")", "BillDateMonth = '" + billDateMonth + "'");
                    object totalObj2 = dataTableTemp.Compute("Sum(" + iFieldName + ")", "BillDateMonth = '" + billDateMonth + "'");
                    decimal total = totalObj == System.DBNull.Value ? 0 : Convert.ToDecimal(totalObj);
                    decimal total2 = totalObj2 == System.DBNull.Value ? 0 : Convert.ToDecimal(totalObj2);
                    DataRow nr = dataTableNew.NewRow();
                    nr["BillDateMonth"] = billDateMonth;
                    nr[iFieldName] = total + total2;
                    dataTableNew.Rows.Add(nr);
                    drDic.Add(billDateMonth, nr);
                }
                drDic[billDateMonth][itemPropertyCloName] = dr[iFieldName];
            }
            dataTableNew.AcceptChanges();

            vData = dataTableNew.DefaultView;
            // BillDateMonth is a string column, so months sort as text. Text order matches time
            // order only when every value has the same fixed-width format.
            vData.Sort = "BillDateMonth";
            args.SelectResult = vData.ToTable();
        }

        /// <summary>
        /// Fetches the item analysis with its grouping and display switches, then sorts by
        /// whichever name columns came back. Column names for codes 1, 2 and 3 are looked up with
        /// DoorParm_C_ fallbacks and passed on. The switches also go to the query, which therefore
        /// decides which columns exist.
        /// </summary>
        public void SMInvoiceHeaderAnalyse_Item(DALExecuteArgs args,
            t_BigID RegionNCodeID,
            t_BigID ItemPropertyNCodeID01,
            t_BigID ItemNCodeID,
            t_nDesc BillItemColor,
            t_nDesc CreatedBy,
            t_Status StatisticsDateBy4Item,
            t_DTSmall BillDate,
            t_DTSmall BillDateTo,
            t_Bool GroupByRegion,
            t_Bool GroupByProperty,
            t_Bool GroupByItem,
            t_Bool GroupByItemColor,
            t_Bool ShowItemArea,
            t_Bool ShowItemQty,
            t_Bool ShowItemAmount)
        {
            t_nDesc iColumnName = default(t_nDesc), regionDesc = default(t_nDesc), propertyDesc = default(t_nDesc);
            DataTable dataTable;

            GroupByRegion.IsNullToZero();
            GroupByProperty.IsNullToZero();
            GroupByItem.IsNullToZero();
            GroupByItemColor.IsNullToZero();
            ShowItemArea.IsNullToZero();
            ShowItemQty.IsNullToZero();
            ShowItemAmount.IsNullToZero();
            dal.GetColumnNameByParmCodeContent(args, out iColumnName, new t_Code("1"));
            dal.GetColumnNameByParmCodeContent(args, out regionDesc, new t_Code("2"));
            dal.GetColumnNameByParmCodeContent(args, out propertyDesc, new t_Code("3"));
            iColumnName.IsNullToEmpty();
            regionDesc.IsNullToEmpty();
            propertyDesc.IsNullToEmpty();
            if (iColumnName.Value == "")
            {
                iColumnName.Value = "DoorParm_C_1";
            }
            if (regionDesc.Value == "")
            {
                regionDesc.Value = "DoorParm_C_2";
            }
            if (propertyDesc.Value == "")
            {
                propertyDesc.Value = "DoorParm_C_3";
            }

            dataTable = (DataTable)dal.SMInvoiceHeaderAnalyse_Item(args, RegionNCodeID, ItemPropertyNCodeID01, ItemNCodeID, BillItemColor, CreatedBy, StatisticsDateBy4Item, BillDate, BillDateTo, GroupByRegion, GroupByProperty, GroupByItem, GroupByItemColor, ShowItemArea, ShowItemQty, ShowItemAmount, iColumnName, regionDesc, propertyDesc);
            // Sort keys are added in the fixed order region, property, item, colour, and absent
            // columns are skipped. Example: a table with only ItemNCodeName and ItemColor sorts by
            // "ItemNCodeName,ItemColor". With none of these columns the sort string is empty and
            // the query's order is kept.
            string sortStr = "";
            if (dataTable.Columns.Contains("RegionNCodeName"))
            {
                sortStr = "RegionNCodeName";
            }
            if (dataTable.Columns.Contains("ItemPropertyNCodeName"))
            {
                sortStr += (sortStr == "" ? "" : ",") + "ItemPropertyNCodeName";
            }
            if (dataTable.Columns.Contains("ItemNCodeName"))
            {
                sortStr += (sortStr == "" ? "" : ",") + "ItemNCodeName";
            }
            if (dataTable.Columns.Contains("ItemColor"))
            {
                sortStr += (sortStr == "" ? "" : ",") + "ItemColor";
            }
            DataView v = dataTable.DefaultView;
            v.Sort = sortStr;
            args.SelectResult = v.ToTable();
        }

        /// <summary>
        /// Builds per-item balance rows from four queries that differ only in the final selector, 1
        /// to 4. Selector 1 supplies the rows, and its values become the In_ columns. The matching
        /// selector 2 row supplies Out_, and Begin_ is selector 3 minus selector 4. Items found
        /// only in selector 2 are appended, and End_ expression columns compute Begin + In - Out.
        /// Example: Begin 10, In 5, Out 3 gives End 12.
        /// </summary>
        public void SMInvoiceDetailsAnalyse_ItemInOutMonth(DALExecuteArgs args,
            t_BigID ItemPropertyNCodeID01,
            t_BigID ItemNCodeID,
            t_DTSmall BillDate,
            t_DTSmall BillDateTo,
            t_Bool GroupByProperty,
            t_Bool GroupByItem,
            t_Bool ShowItemQty,
            t_Bool ShowItemArea)
        {
            t_nDesc iColumnName = default(t_nDesc), regionDesc = default(t_nDesc), propertyDesc = default(t_nDesc);
            DataTable resultTable;
            DataTable dataTable2;
            DataTable dataTable3;
            DataTable dataTable4;
            bool withArea, withQty, withItemProperty, withItem;
            DataView v;

            GroupByProperty.IsNullToZero();
            GroupByItem.IsNullToZero();
            ShowItemQty.IsNullToZero();
            ShowItemArea.IsNullToZero();
            dal.GetColumnNameByParmCodeContent(args, out iColumnName, new t_Code("1"));
            dal.GetColumnNameByParmCodeContent(args, out regionDesc, new t_Code("2"));
            dal.GetColumnNameByParmCodeContent(args, out propertyDesc, new t_Code("3"));
            iColumnName.IsNullToEmpty();
            regionDesc.IsNullToEmpty();
            propertyDesc.IsNullToEmpty();
            if (iColumnName.Value == "")
            {
                iColumnName.Value = "DoorParm_C_1";
            }
            if (regionDesc.Value == "")
            {
                regionDesc.Value = "DoorParm_C_2";
            }
            if (propertyDesc.Value == "")
            {
                propertyDesc.Value = "DoorParm_C_3";
            }
            resultTable = (DataTable)dal.SMInvoiceDetailsAnalyse_ItemInOutMonth(args, ItemPropertyNCodeID01, ItemNCodeID, BillDate, BillDateTo, GroupByProperty, GroupByItem, ShowItemQty, ShowItemArea, iColumnName, regionDesc, propertyDesc, 1);
            dataTable2 = (DataTable)dal.SMInvoiceDetailsAnalyse_ItemInOutMonth(args, ItemPropertyNCodeID01, ItemNCodeID, BillDate, BillDateTo, GroupByProperty, GroupByItem, ShowItemQty, ShowItemArea, iColumnName, regionDesc, propertyDesc, 2);
            dataTable3 = (DataTable)dal.SMInvoiceDetailsAnalyse_ItemInOutMonth(args, ItemPropertyNCodeID01, ItemNCodeID, BillDate, BillDateTo, GroupByProperty, GroupByItem, ShowItemQty, ShowItemArea, iColumnName, regionDesc, propertyDesc, 3);
            dataTable4 = (DataTable)dal.SMInvoiceDetailsAnalyse_ItemInOutMonth(args, ItemPropertyNCodeID01, ItemNCodeID, BillDate, BillDateTo, GroupByProperty, GroupByItem, ShowItemQty, ShowItemArea, iColumnName, regionDesc, propertyDesc, 4);

            // Which measures and keys exist is read from the selector 1 table only. The other
            // three tables are read with the same column names, so all four need to share them.
            withArea = resultTable.Columns.Contains("DoorComputePriceQty");
            withQty = resultTable.Columns.Contains("InvoiceQty");
            withItemProperty = resultTable.Columns.Contains("ItemPropertyNCodeID01");
            withItem = resultTable.Columns.Contains("ItemNCodeID");

            // All six balance columns are added before any row is filled, so rows appended later
            // from selector 2 can set them too. An absent measure leaves its Begin_, In_ and Out_
            // cells DBNull.
            resultTable.Columns.Add("Begin_DoorComputePriceQty", typeof(decimal));
            resultTable.Columns.Add("Begin_InvoiceQty", typeof(decimal));
            resultTable.Columns.Add("In_DoorComputePriceQty", typeof(decimal));
            resultTable.Columns.Add("In_InvoiceQty", typeof(decimal));
            resultTable.Columns.Add("Out_DoorComputePriceQty", typeof(decimal));
            resultTable.Columns.Add("Out_InvoiceQty", typeof(decimal));

            foreach (DataRow dr in resultTable.Rows)
            {
                DataRow[] drArray;
                // The match filter is built from whichever keys exist, with DBNull keys written as
                // 0. Example: property 3 and item 12 give "ItemPropertyNCodeID01=3 and
                // ItemNCodeID=12". With neither key the filter is empty and Select returns every
                // row, so the first row of each other table is used.
                string strFilter = "";
                if (withItemProperty == true)
                {
                    strFilter = "ItemPropertyNCodeID01=" + (dr["ItemPropertyNCodeID01"] != System.DBNull.Value ? dr["ItemPropertyNCodeID01"].ToString() : "0");
                }
                if (withItem == true)
                {
                    strFilter += (strFilter == "" ? "" : " and ") + "ItemNCodeID=" + (dr["ItemNCodeID"] != System.DBNull.Value ? dr["ItemNCodeID"].ToString() : "0");
                }
                if (withArea)
                {
                    dr["In_DoorComputePriceQty"] = dr["DoorComputePriceQty"];
                }
                if (withQty)
                {
                    dr["In_InvoiceQty"] = dr["InvoiceQty"];
                }
                // Only the first matching row is read. An item missing from selector 2 keeps
                // DBNull Out_ values, which the End_ expressions count as 0.
                drArray = dataTable2.Select(strFilter);
                if (drArray.Length > 0)
                {
                    if (withArea)
                    {
                        dr["Out_DoorComputePriceQty"] = drArray[0]["DoorComputePriceQty"];
                    }
                    if (withQty)
                    {
                        dr["Out_InvoiceQty"] = drArray[0]["InvoiceQty"];
                    }
                }
                // A missing row or a DBNull value counts as 0, so Begin_ is always written when
                // its measure exists. Example: selector 3 area 8 and selector 4 area 2 give
                // Begin_DoorComputePriceQty 6.
                decimal area3 = 0;
                decimal qty3 = 0;
                decimal area4 = 0;
                decimal qty4 = 0;
                drArray = dataTable3.Select(strFilter);
                if (drArray.Length > 0)
                {
                    if (withArea)
                    {
                        area3 = drArray[0]["DoorComputePriceQty"] == System.DBNull.Value ? 0 : Convert.ToDecimal(drArray[0]["DoorComputePriceQty"]);
                    }
                    if (withQty)
                    {
                        qty3 = drArray[0]["InvoiceQty"] == System.DBNull.Value ? 0 : Convert.ToDecimal(drArray[0]["InvoiceQty"]);
                    }
                }
                drArray = dataTable4.Select(strFilter);
                if (drArray.Length > 0)
                {
                    if (withArea)
                    {
                        area4 = drArray[0]["DoorComputePriceQty"] == System.DBNull.Value ? 0 : Convert.ToDecimal(drArray[0]["DoorComputePriceQty"]);
                    }
                    if (withQty)
                    {
                        qty4 = drArray[0]["InvoiceQty"] == System.DBNull.Value ? 0 : Convert.ToDecimal(drArray[0]["InvoiceQty"]);
                    }
                }
                if (withArea)
                {
                    dr["Begin_DoorComputePriceQty"] = area3 - area4;
                }
                if (withQty)
                {
                    dr["Begin_InvoiceQty"] = qty3 - qty4;
                }
            }

            // Items that appear only in the selector 2 result are appended.
            if (dataTable2.Rows.Count > 0)
            {
                foreach (DataRow dr in dataTable2.Rows)
                {
                    DataRow[] drArray;
                    string strFilter = "";
                    if (withItemProperty == true)
                    {
                        strFilter = "ItemPropertyNCodeID01=" + (dr["ItemPropertyNCodeID01"] != System.DBNull.Value ? dr["ItemPropertyNCodeID01"].ToString() : "0");
                    }
                    if (withItem == true)
                    {
                        strFilter += (strFilter == "" ? "" : " and ") + "ItemNCodeID=" + (dr["ItemNCodeID"] != System.DBNull.Value ? dr["ItemNCodeID"].ToString() : "0");
                    }
                    // Skips items already present. The check runs against resultTable as it grows,
                    // so a key repeated within selector 2 is appended only once.
                    if (resultTable.Select(strFilter).Length != 0)
                    {
                        continue;
                    }
                    // Appended rows have no In_ value, so their End_ result is Begin minus Out.
                    // Example: Begin 2 and Out 1 give End 1.
                    DataRow nr = resultTable.NewRow();
                    if (withItemProperty == true)
                    {
                        nr["ItemPropertyNCodeID01"] = dr["ItemPropertyNCodeID01"];
                        nr["ItemPropertyNCodeName"] = dr["ItemPropertyNCodeName"];
                    }
                    if (withItem == true)
                    {
                        nr["ItemNCodeID"] = dr["ItemNCodeID"];
                        nr["ItemNCodeName"] = dr["ItemNCodeName"];
                    }
                    if (withArea)
                    {
                        nr["Out_DoorComputePriceQty"] = dr["DoorComputePriceQty"];
                    }
                    if (withQty)
                    {
                        nr["Out_InvoiceQty"] = dr["InvoiceQty"];
                    }
                    decimal area3 = 0;
                    decimal qty3 = 0;
                    decimal area4 = 0;
                    decimal qty4 = 0;
                    drArray = dataTable3.Select(strFilter);
                    if (drArray.Length > 0)
                    {
                        if (withArea)
                        {
                            area3 = drArray[0]["DoorComputePriceQty"] == System.DBNull.Value ? 0 : Convert.ToDecimal(drArray[0]["DoorComputePriceQty"]);
                        }
                        if (withQty)
                        {
                            qty3 = drArray[0]["InvoiceQty"] == System.DBNull.Value ? 0 : Convert.ToDecimal(drArray[0]["InvoiceQty"]);
                        }
                    }
                    drArray = dataTable4.Select(strFilter);
                    if (drArray.Length > 0)
                    {
                        if (withArea)
                        {
                            area4 = drArray[0]["DoorComputePriceQty"] == System.DBNull.Value ? 0 : Convert.ToDecimal(drArray[0]["DoorComputePriceQty"]);
                        }
                        if (withQty)
                        {
                            qty4 = drArray[0]["InvoiceQty"] == System.DBNull.Value ? 0 : Convert.ToDecimal(drArray[0]["InvoiceQty"]);
                        }
                    }
                    if (withArea)
                    {
                        nr["Begin_DoorComputePriceQty"] = area3 - area4;
                    }
                    if (withQty)
                    {
                        nr["Begin_InvoiceQty"] = qty3 - qty4;
                    }
                    resultTable.Rows.Add(nr);
                }
            }

            // ADO.NET computes expression columns from the other columns, and isnull turns DBNull
            // into 0. Every row therefore gets an End_ value, 0 when the measure is absent.
            resultTable.Columns.Add("End_DoorComputePriceQty", typeof(decimal));
            resultTable.Columns.Add("End_InvoiceQty", typeof(decimal));
            resultTable.Columns["End_DoorComputePriceQty"].Expression = " isnull(Begin_DoorComputePriceQty,0)+isnull(In_DoorComputePriceQty,0)-isnull(Out_DoorComputePriceQty,0)";
            resultTable.Columns["End_InvoiceQty"].Expression = " isnull(Begin_InvoiceQty,0)+isnull(In_InvoiceQty,0)-isnull(Out_InvoiceQty,0)";

            // Sorts by property name, then item name, when those columns exist. An empty sort
            // string keeps insertion order, which leaves appended selector 2 items last.
            string columnName = "";
            if (resultTable.Columns.Contains("ItemPropertyNCodeName"))
            {
                columnName += (columnName == "" ? "" : ",") + "ItemPropertyNCodeName";
            }
            if (resultTable.Columns.Contains("ItemNCodeName"))
            {
                columnName += (columnName == "" ? "" : ",") + "ItemNCodeName";
            }
            v = resultTable.DefaultView;
            v.Sort = columnName;
            args.SelectResult = v.ToTable();
        }

        /// <summary>
        /// Pivots invoice quantity by colour for each item property. The result has one row per
        /// distinct property ID and name pair, one integer Color_ column per distinct colour, and
        /// per-row totals of OriginalTotalAmount and InvoiceQty. Only code 3, with a DoorParm_C_3
        /// fallback, and codes 80 and 81 are looked up. iColumnName and regionDesc reach the query
        /// without a lookup.
        /// </summary>
        public void SMInvoiceHeaderAnalyse_ItemProperyColor(DALExecuteArgs args,
            t_BigID RegionNCodeID,
            t_BigID ItemPropertyNCodeID01,
            t_BigID ItemNCodeID,
            t_nDesc BillItemColor,
            t_nDesc CreatedBy,
            t_Status StatisticsDateBy4Item,
            t_DTSmall BillDate,
            t_DTSmall BillDateTo,
            t_Bool GroupByRegion,
            t_Bool GroupByProperty,
            t_Bool GroupByItem,
            t_Bool GroupByItemColor,
            t_Bool ShowItemArea,
            t_Bool ShowItemQty,
            t_Bool ShowItemAmount)
        {
            t_nDesc iColumnName = default(t_nDesc);
            t_nDesc regionDesc = default(t_nDesc);
            t_nDesc propertyDesc = default(t_nDesc);
            t_nDesc positionDesc = default(t_nDesc);
            t_nDesc columnDesc = default(t_nDesc);
            DataTable dataTableTemp, dataTableColor, resultTable;

            GroupByRegion.IsNullToZero();
            GroupByProperty.IsNullToZero();
            GroupByItem.IsNullToZero();
            GroupByItemColor.IsNullToZero();
            ShowItemArea.IsNullToZero();
            ShowItemQty.IsNullToZero();
            ShowItemAmount.IsNullToZero();
            dal.GetColumnNameByParmCodeContent(args, out propertyDesc, new t_Code("3"));
            dal.GetColumnNameByParmCodeContent(args, out positionDesc, new t_Code("80"));
            dal.GetColumnNameByParmCodeContent(args, out columnDesc, new t_Code("81"));
            propertyDesc.IsNullToEmpty();
            iColumnName.IsNullToEmpty();
            regionDesc.IsNullToEmpty();
            if (propertyDesc.Value == "")
            {
                propertyDesc.Value = "DoorParm_C_3";
            }
            dataTableTemp = (DataTable)dal.SMInvoiceHeaderAnalyse_ItemProperyColor(args, RegionNCodeID, ItemPropertyNCodeID01, ItemNCodeID, BillItemColor, CreatedBy, StatisticsDateBy4Item, BillDate, BillDateTo, GroupByRegion, GroupByProperty, GroupByItem, GroupByItemColor, ShowItemArea, ShowItemQty, ShowItemAmount, iColumnName, regionDesc, propertyDesc, positionDesc, columnDesc);

            // Colour columns come from the distinct untrimmed ItemColor values. Trimming can map
            // two values to one name, and the Contains check keeps that name from being added
            // twice. An empty colour uses a fixed label, so rows without a colour still get a
            // column.
            dataTableColor = dataTableTemp.DefaultView.ToTable(true, new string[] { "ItemColor" });
            string[] propertyColumns = new string[] { "ItemPropertyNCodeID01", "ItemPropertyNCodeName" };
            resultTable = dataTableTemp.DefaultView.ToTable(true, propertyColumns);
            resultTable.Columns.Add("OriginalTotalAmount", typeof(decimal));
            resultTable.Columns.Add("InvoiceQty", typeof(int));

            foreach (DataRow dr in dataTableColor.Rows)
            {
                string columnName;
                columnName = dr["ItemColor"].ToString().Trim();
                if (columnName == "")
                {
                    columnName = "无颜色";
                }
                if (!resultTable.Columns.Contains("Color_" + columnName))
                {
                    resultTable.Columns.Add("Color_" + columnName, typeof(int));
                }
            }

            // Each property row sums all detail rows of its property. Example: red qty 2 amount
            // 100, red qty 1 amount 50 and blank qty 4 amount 0 give Color_red 3, 4 in the
            // no-colour column, InvoiceQty 7 and OriginalTotalAmount 150.
            foreach (DataRow dri in resultTable.Rows)
            {
                decimal ininQty = 0;
                int ininQty3 = 0;
                string itemPropertyNCodeID01 = dri["ItemPropertyNCodeID01"].ToString();
                // A DBNull ID reads as an empty string. It gets a fixed placeholder name and
                // selects its detail rows with "is null".
                if (itemPropertyNCodeID01 == "")
                {
                    dri["ItemPropertyNCodeName"] = "无类别";
                }
                // A non-empty ID is written unquoted into the filter, so it is compared as a
                // number.
                DataRow[] drs = dataTableTemp.Select(itemPropertyNCodeID01 == "" ? "ItemPropertyNCodeID01 is null" : "ItemPropertyNCodeID01=" + itemPropertyNCodeID01);
                for (int xIndex = 0; xIndex < drs.Length; xIndex++)
                {
                    DataRow targetRow = drs[xIndex];
                    string color = targetRow["ItemColor"].ToString().Trim();
                    if (color == "")
                    {
                        color = "无颜色";
                    }
                    decimal ininQty2 = Convert.ToDecimal(targetRow["OriginalTotalAmount"] == System.DBNull.Value ? 0 : targetRow["OriginalTotalAmount"]);
                    int colorQty = Convert.ToInt32(targetRow["InvoiceQty"] == System.DBNull.Value ? 0 : targetRow["InvoiceQty"]);
                    // The colour cell adds every row of its colour, as the totals below do.
                    dri["Color_" + color] = Convert.ToInt32(dri["Color_" + color] == System.DBNull.Value ? 0 : dri["Color_" + color]) + colorQty;
                    ininQty = ininQty + ininQty2;
                    ininQty3 += colorQty;
                }
                // Both totals are written for every property row. Colour cells for colours a
                // property never uses stay DBNull.
                dri["OriginalTotalAmount"] = ininQty;
                dri["InvoiceQty"] = ininQty3;
            }

            // Sorted by property name only. Rows given the placeholder name sort by that text.
            string sortColumns = "";
            if (resultTable.Columns.Contains("ItemPropertyNCodeName"))
            {
                sortColumns += (sortColumns == "" ? "" : ",") + "ItemPropertyNCodeName";
            }
            DataView view = resultTable.DefaultView;
            view.Sort = sortColumns;
            args.SelectResult = view.ToTable();
        }


        /// <summary>
        /// Pivots invoice amounts into one column per month and sales type, with one row per
        /// combination of customer, mark user and region name. The source is read in BillDateMonth,
        /// SalesTypeNCode order, so pivot columns are created in that order. The result is sorted
        /// by CustomerNCode.
        /// </summary>
        public void SMInvoiceHeaderAnalyse_CustomerSalesType4Month(DALExecuteArgs args,
            t_BigID CustomerNCodeID,
            t_BigID RegionNCodeID,
            t_BigID MakeBillEmpNCodeID,
            t_BigID SalesTypeNCodeID,
            t_Status StatisticsDateBy4Item,
            t_DTSmall BillDate,
            t_DTSmall BillDateTo)
        {
            DataTable dataTable;
            Dictionary<string, DataRow> dict;
            string moster;
            dataTable = (DataTable)dal.SMInvoiceHeaderAnalyse_CustomerSalesType4Month(args, CustomerNCodeID, RegionNCodeID, MakeBillEmpNCodeID, SalesTypeNCodeID, StatisticsDateBy4Item, BillDate, BillDateTo);
            // The clone carries the source columns, so the first row of each key can copy the
            // whole source row before its pivot cell is set.
            DataTable resulTable = dataTable.Clone();
            dataTable.DefaultView.Sort = "BillDateMonth, SalesTypeNCode";
            dict = new Dictionary<string, DataRow>();
            foreach (DataRow dr in dataTable.DefaultView.ToTable().Rows)
            {
                // The pivot column name is the trimmed month text, an underscore and the trimmed
                // SalesTypeNCodeID. Example: month M with sales type 4 gives "M_4".
                moster = dr["BillDateMonth"].ToString().Trim() + "_" + dr["SalesTypeNCodeID"].ToString().Trim();
                if (!resulTable.Columns.Contains(moster))
                {
                    resulTable.Columns.Add(moster, typeof(decimal));
                }
                string customerNCodeName = dr["CustomerNCodeName"].ToString().Trim();
                string markRagionNCodeName = dr["RegionNCodeName"].ToString().Trim();
                string markuserNCodeNmae = dr["MarkUserNCodeName"].ToString().Trim();
                // Rows are grouped by names, not IDs, so source rows with the same customer, mark
                // user and region names merge into one result row.
                string rowKey = customerNCodeName + "_" + markuserNCodeNmae + "_" + markRagionNCodeName;
                if (!dict.ContainsKey(rowKey))
                {
                    DataRow newRow = resulTable.NewRow();
                    // Once pivot columns exist, the source ItemArray is shorter than the result
                    // row. Setting a shorter array fills the leading columns and leaves the
                    // remaining pivot cells at DBNull.
                    newRow.ItemArray = dr.ItemArray;
                    newRow[moster] = dr["InvoiceAmount"];
                    resulTable.Rows.Add(newRow);
                    dict.Add(rowKey, newRow);
                }
                else
                {
                    // Later rows for the same key set only their own pivot cell. A repeated month
                    // and sales type for the key overwrites the earlier amount.
                    dict[rowKey][moster] = dr["InvoiceAmount"];
                }
            }
            // CustomerNCode comes from the source values copied from each key's first row.
            resulTable.DefaultView.Sort = "CustomerNCode";
            args.SelectResult = resulTable.DefaultView.ToTable();
        }

        /// <summary>
        /// Runs Bootstrap.Initialize. It is called from the constructor before dal is created.
        /// </summary>
        internal static void InitializeHelper()
        {
            Bootstrap.Initialize();
        }
    }
}
