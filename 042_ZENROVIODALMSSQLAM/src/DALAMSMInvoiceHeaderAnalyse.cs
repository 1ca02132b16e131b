/*
 * Builds T-SQL report queries over sales invoice headers (SMInvoiceHeader) and details
 * (SMInvoiceDetail), runs each through DBHelper.ExecuteQueryUnCommitted and returns the result as
 * a DataTable. Every public method follows the same path: it puts the caller's filter values into
 * a TSDbParameterCollection under the names the SQL uses, picks a date column and an extra status
 * condition from a statistics code (inline or through getBillDateColumnByStatisticsBy), quotes any
 * caller-supplied column names with QuoteColumnName, and formats the pieces into one SQL batch.
 * The month reports first collect sums per month into a #TempAll table and then pivot them into
 * one column per month in a second select. GetRegion and GetColumnNameByParmCodeContent are plain
 * lookups, and no method depends on state left by another.
 */
using System;
using System.Data;
using System.Text;

using ZENROVIO.DALProfile;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALAM;



namespace ZENROVIO.DALMSSQLAM
{
	/// <summary>
	/// Has no fields, so calls share nothing. User-entered filter values always travel as named
	/// parameters, while column names and condition fragments chosen from codes are spliced into
	/// the SQL text.
	/// </summary>
	public class DALAMSMInvoiceHeaderAnalyse: IDALAMSMInvoiceHeaderAnalyse
	{

        /// <summary>
        /// Returns one row per department and mark user, with a column for each calendar month from
        /// BillDate to BillDateTo plus a total. The first statement sums amounts per user and
        /// 'yyyy-MM' month into #TempAll, and the second pivots those months into columns.
        /// StatisticsBy picks the date column and a status condition. When OutStockStatus is given,
        /// the query switches to detail rows. CalTargetAmountStatus chooses between invoiced and
        /// received amounts.
        /// </summary>
        public DataTable SMInvoiceHeaderAnalyse_MarkUserMonth(DALExecuteArgs args, t_Status StatisticsBy, t_DTSmall BillDate, t_DTSmall BillDateTo, t_BigID MarkUserNCodeID, t_BigID DepartmentNCodeID, t_Status OutStockStatus, t_Status CalTargetAmountStatus)
        {
            String strValue = String.Empty;
            // Runs before Convert.ToInt32 reads CalTargetAmountStatus.Value below.
            CalTargetAmountStatus.IsNullToZero();
            #region PutInParameter
            // The parameter names must match the @ placeholders in the SQL text below. The query's
            // "@X is null or ..." tests make any filter whose parameter reaches the server as NULL
            // match every row.
            TSDbParameterCollection paramList = new TSDbParameterCollection();

            paramList.Add(new TSDbParameter("StatisticsBy", StatisticsBy));
            paramList.Add(new TSDbParameter("BillDate", BillDate));
            paramList.Add(new TSDbParameter("BillDateTo", BillDateTo));
            paramList.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
            paramList.Add(new TSDbParameter("MarkUserNCodeID", MarkUserNCodeID));
            paramList.Add(new TSDbParameter("OutStockStatus", OutStockStatus));
            #endregion


            // True whenever OutStockStatus holds any value, 0 included. The amount then comes from
            // detail rows, and the FROM clause joins SMInvoiceDetail to its header.
            bool onlytotalamount = OutStockStatus.Value.HasValue;
            int iCalTargetAmountStatus = Convert.ToInt32(CalTargetAmountStatus.Value);

            string strColumnSource;
            if (onlytotalamount)
            {
                // Detail-level source: a CalTargetAmountStatus of 0 sums d.OriginalTotalAmount,
                // and any other value sums d.OriginalReceiveTotalAmountReal. Whichever is chosen,
                // the summed column is still aliased OriginalInvoiceAmount.
                strColumnSource = iCalTargetAmountStatus == 0 ? " d.OriginalTotalAmount " : " d.OriginalReceiveTotalAmountReal ";
            }
            else
            {
                // Header-level source for the same choice: 0 sums h.OriginalInvoiceAmount, and any
                // other value sums h.OriginalReceivedAmount.
                strColumnSource = iCalTargetAmountStatus == 0 ? " h.OriginalInvoiceAmount " : " h.OriginalReceivedAmount ";
            }

            // Both dates must hold values. These DateTime copies only drive the month-column loop
            // below, while the SQL range itself uses the @BillDate and @BillDateTo parameters.
            DateTime dtBeginDate = BillDate.Value.Value;
            DateTime dtEndDate = BillDateTo.Value.Value;

            // In this method StatisticsBy 0 maps to ApproveTime, 2 to VersionDoneTime, 3 to
            // AllowProduceTime and 4 to AllowOutStockTime, and 1 or any other value keeps
            // BillDate. This numbering differs from getBillDateColumnByStatisticsBy, where
            // ApproveTime is code 4.
            string strBillDateColumn = "BillDate";
            if (StatisticsBy.Value == 0)
            {
                strBillDateColumn = "ApproveTime";
            }
            else if (StatisticsBy.Value == 2)
            {
                strBillDateColumn = "VersionDoneTime";
            }
            else if (StatisticsBy.Value == 3)
            {
                strBillDateColumn = "AllowProduceTime";
            }
            else if (StatisticsBy.Value == 4)
            {
                strBillDateColumn = "AllowOutStockTime";
            }

            // Each code adds a condition on the header: 0 requires ApproveStatus = 2, 1 requires a
            // received amount above zero (null counts as 0), and 2 to 4 require their flag to be
            // 1. Any other code adds nothing.
            string strBillTypeWhere = "";
            if (StatisticsBy.Value == 0)
            {
                strBillTypeWhere = " and h.ApproveStatus = 2 ";
            }
            else if (StatisticsBy.Value == 1)
            {
                strBillTypeWhere = " and isnull(h.OriginalReceivedAmount, 0)>0 ";
            }
            else if (StatisticsBy.Value == 2)
            {
                strBillTypeWhere = " and h.BillVersionDone=1 ";
            }
            else if (StatisticsBy.Value == 3)
            {
                strBillTypeWhere = " and h.IsAllowProduce=1 ";
            }
            else if (StatisticsBy.Value == 4)
            {
                strBillTypeWhere = " and h.IsAllowOutStock=1 ";
            }

            // With OutStockStatus set, this assignment replaces the StatisticsBy condition instead
            // of extending it, so only the choice of date column still follows StatisticsBy.
            if (onlytotalamount)
            {
                strBillTypeWhere = " and d.OutStockStatus = @OutStockStatus ";
            }

            StringBuilder sb = new StringBuilder();
            // Here {0} takes the status condition and {1} the date column. The amount expression
            // and the FROM clause are concatenated in before formatting, so they must not contain
            // braces, which AppendFormat would try to parse. The date test is half-open (>= start
            // and < the day after BillDateTo), so rows stamped at any time on the last day count.
            // convert(varchar(7), ..., 120) cuts the canonical form down to 'yyyy-MM', the month
            // key that the pivot matches.
            sb.AppendFormat(@"
select 
	sum( " + strColumnSource + @" ) as OriginalInvoiceAmount,
	h.MarkUserNCodeID,  ne.NCodeName as MarkUserNCodeName,
	ne.DepartmentNCodeID, nd.NCodeName as DepartmentNCodeName, 
	convert(varchar(7), h.{1}, 120) as BillDateMonth

into    #TempAll
" + (onlytotalamount ? @"
from dbo.SMInvoiceDetail d
    inner join dbo.SMInvoiceHeader h on h.InvoiceNo = d.InvoiceNo " : " from SMInvoiceHeader h ") + @"
	left outer join BDEmployee ne on h.MarkUserNCodeID = ne.NCodeItemID
	left outer join BDNCode nd on ne.DepartmentNCodeID = nd.NCodeItemID
where	h.IsCanceled = 0    and
	    h.{1} >= @BillDate and h.{1} < dateadd(day,1,@BillDateTo)  and
        ( @DepartmentNCodeID is null or ne.DepartmentNCodeID = @DepartmentNCodeID ) and
        ( @MarkUserNCodeID is null or h.MarkUserNCodeID = @MarkUserNCodeID ) 
    {0}
group by ne.DepartmentNCodeID, nd.NCodeName, h.MarkUserNCodeID,	ne.NCodeName,
    convert(varchar(7), h.{1}, 120)

", strBillTypeWhere, strBillDateColumn);

            // Starts the pivot select. Each month column appended after it ends with a comma, and
            // the closing total column completes the list.
            sb.AppendFormat(@"
select  DepartmentNCodeID, DepartmentNCodeName, MarkUserNCodeID, MarkUserNCodeName, ");

            // When BillDate is later than BillDateTo, no month columns are written and the pivot
            // holds only the grouping keys and the total.
            if (dtBeginDate <= dtEndDate)
            {
                // Writes the first month column. {0} is the 'yyyy-MM' key and {1} is the alias
                // suffix yyyymm, so month 3 gives key 'yyyy-03' and column
                // OriginalInvoiceAmount_yyyy03. The "else null" makes a month with no rows show
                // NULL, not 0.
                sb.AppendFormat(@"
    sum(case when BillDateMonth = '{0}' then OriginalInvoiceAmount else null end) as OriginalInvoiceAmount_{1}, ",
dtBeginDate.Year.ToString("0000") + "-" + dtBeginDate.Month.ToString("00"), dtBeginDate.Year.ToString("0000") + dtBeginDate.Month.ToString("00"));
                // The loop compares year and month only and ignores the day. AddMonths clamps the
                // day (the 31st becomes the last day of a shorter month) without skipping a month.
                // A range from November to February of the next year yields four columns: Nov,
                // Dec, Jan and Feb.
                while (dtBeginDate.Year != dtEndDate.Year || dtBeginDate.Month != dtEndDate.Month)
                {
                    // 月份递增
                    dtBeginDate = dtBeginDate.AddMonths(1);
                    sb.AppendFormat(@"
    sum(case when BillDateMonth = '{0}' then OriginalInvoiceAmount else null end) as OriginalInvoiceAmount_{1}, ",
dtBeginDate.Year.ToString("0000") + "-" + dtBeginDate.Month.ToString("00"), dtBeginDate.Year.ToString("0000") + dtBeginDate.Month.ToString("00"));
                }
            }

            // The total over all months of the row. It has no trailing comma because it ends the
            // select list.
            sb.Append(@"
    sum(OriginalInvoiceAmount) as OriginalInvoiceAmount");

            // Groups the temp rows by department and user, so the months collapse into the pivot
            // columns. #TempAll is dropped at the end of the same batch.
            sb.AppendFormat(@"
from    #TempAll
group   by DepartmentNCodeID, DepartmentNCodeName, MarkUserNCodeID, MarkUserNCodeName

drop table #TempAll
");
            strValue = sb.ToString();


            // The pivot select is the only result set the batch yields, because SELECT ... INTO
            // returns none.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strValue, paramList);
        }




        /// <summary>
        /// Uses the same two-step month pivot as the mark-user report, keyed on the customer's
        /// region and summing h.OriginalInvoiceAmount through BDCustomer. dtRegion supplies
        /// NCodeFull values that restrict the regions, but it is read only when RegionNCodeLevel or
        /// RegionNCodeLevelTo has a value, and it must then be non-null. RegionNCodeID and
        /// MarkUserNCodeID are optional equality filters.
        /// </summary>
        public DataTable SMInvoiceHeaderAnalyse_RegionMonth(DALExecuteArgs args, t_Status StatisticsBy, t_DTSmall BillDate, t_DTSmall BillDateTo, t_BigID RegionNCodeID, t_Status RegionNCodeLevel, t_Status RegionNCodeLevelTo, System.Data.DataTable dtRegion, t_BigID MarkUserNCodeID)
        {
            String strValue = String.Empty;
            #region PutInParameter
            TSDbParameterCollection paramList = new TSDbParameterCollection();

            paramList.Add(new TSDbParameter("StatisticsBy", StatisticsBy));
            paramList.Add(new TSDbParameter("BillDate", BillDate));
            paramList.Add(new TSDbParameter("BillDateTo", BillDateTo));
            paramList.Add(new TSDbParameter("RegionNCodeID", RegionNCodeID));
            paramList.Add(new TSDbParameter("MarkUserNCodeID", MarkUserNCodeID));
            #endregion


            String strWhereColumn = "";
            DateTime dtBeginDate = BillDate.Value.Value;
            DateTime dtEndDate = BillDateTo.Value.Value;

            // Uses the same code-to-column and code-to-condition mapping as
            // SMInvoiceHeaderAnalyse_MarkUserMonth, written out again here. A change to one copy
            // does not reach the other.
            string strBillDateColumn = "BillDate";
            if (StatisticsBy.Value == 0)
            {
                strBillDateColumn = "ApproveTime";
            }
            else if (StatisticsBy.Value == 2)
            {
                strBillDateColumn = "VersionDoneTime";
            }
            else if (StatisticsBy.Value == 3)
            {
                strBillDateColumn = "AllowProduceTime";
            }
            else if (StatisticsBy.Value == 4)
            {
                strBillDateColumn = "AllowOutStockTime";
            }

            string strBillTypeWhere = "";
            if (StatisticsBy.Value == 0)
            {
                strBillTypeWhere = " and h.ApproveStatus = 2 ";
            }
            else if (StatisticsBy.Value == 1)
            {
                strBillTypeWhere = " and isnull(h.OriginalReceivedAmount, 0)>0 ";
            }
            else if (StatisticsBy.Value == 2)
            {
                strBillTypeWhere = " and h.BillVersionDone=1 ";
            }
            else if (StatisticsBy.Value == 3)
            {
                strBillTypeWhere = " and h.IsAllowProduce=1 ";
            }
            else if (StatisticsBy.Value == 4)
            {
                strBillTypeWhere = " and h.IsAllowOutStock=1 ";
            }

            StringBuilder sb = new StringBuilder();

            // If either level bound is set, the rows of dtRegion become an OR list. With both
            // bounds null the table is ignored and every region passes.
            if (RegionNCodeLevel.Value.HasValue || RegionNCodeLevelTo.Value.HasValue)
            {
                foreach (DataRow dr in dtRegion.Rows)
                {
                    // Single quotes are doubled because NCodeFull goes into the SQL as a literal,
                    // so a value containing O'x is written as O''x.
                    string strNCodeFull = dr["NCodeFull"].ToString().Trim().Replace("'", "''");
                    // Puts " or " in front of every row after the first, so three rows give A or B
                    // or C.
                    strWhereColumn = strWhereColumn + (strWhereColumn == "" ? "" : " or ");
                    // Each row matches its own code and every code that starts with it followed by
                    // a dot. For example, '01.02' matches '01.02' and '01.02.05' but not '01.020'.
                    strWhereColumn = strWhereColumn + String.Format("(ne.NCodeFull='{0}' or ne.NCodeFull like '{0}.%')", strNCodeFull);
                }
            }

            // Parentheses keep the ORs together under the surrounding ANDs. When the list applies,
            // invoices whose customer has no region have a null ne.NCodeFull and drop out.
            if (strWhereColumn != "")
            {
                strWhereColumn = " and ( " + strWhereColumn + " )";
            }

            // Here {0} is the status condition, {1} the region list and {2} the date column. A
            // customer without a region gets RegionNCodeID 0 and a fixed placeholder name through
            // isnull, and those same expressions are repeated in GROUP BY so the grouping matches
            // the select list. The parent's name and NCodeFull come from a second join on BDNCode.
            sb.AppendFormat(@"
select 
	sum( h.OriginalInvoiceAmount ) as OriginalInvoiceAmount,
	isnull(bdc.RegionNCodeID,0) as RegionNCodeID,  isnull( ne.NCodeName, '无区域' ) as RegionNCodeName, ne.NCodeLevel,
	ne.ParentNCodeItemID, 
ne2.NCodeName as ParentRegionNCodeName, 
ne2.NCodeFull as ParentNCodeFull,    
	convert(varchar(7), h.{2}, 120) as BillDateMonth

into    #TempAll

from SMInvoiceHeader h
	inner join BDCustomer bdc on h.CustomerNCodeID = bdc.NCodeItemID
	left join BDNCode ne on bdc.RegionNCodeID = ne.NCodeItemID
	left outer join BDNCode ne2 on ne.ParentNCodeItemID = ne2.NCodeItemID
where	h.IsCanceled = 0    and
	    h.{2} >= @BillDate and h.{2} < dateadd(day,1,@BillDateTo)  and
        ( @RegionNCodeID is null or bdc.RegionNCodeID = @RegionNCodeID )  and
        ( @MarkUserNCodeID is null or h.MarkUserNCodeID = @MarkUserNCodeID ) 
    {0}
    {1}
group by isnull(bdc.RegionNCodeID,0), isnull( ne.NCodeName, '无区域' ), ne.ParentNCodeItemID, 
ne2.NCodeName, 
ne2.NCodeFull, ne.NCodeLevel,
    convert(varchar(7), h.{2}, 120)

", strBillTypeWhere, strWhereColumn, strBillDateColumn);

            // The pivot carries the parent and level columns through so the result can be ordered
            // by hierarchy.
            sb.AppendFormat(@"
select  RegionNCodeID, RegionNCodeName, ParentNCodeItemID, ParentNCodeFull, NCodeLevel, ");

            if (dtBeginDate <= dtEndDate)
            {
                sb.AppendFormat(@"
    sum(case when BillDateMonth = '{0}' then OriginalInvoiceAmount else null end) as OriginalInvoiceAmount_{1}, ",
dtBeginDate.Year.ToString("0000") + "-" + dtBeginDate.Month.ToString("00"), dtBeginDate.Year.ToString("0000") + dtBeginDate.Month.ToString("00"));
                // Stops when the year and month both equal the end date's, the same test as in the
                // mark-user pivot.
                while ( dtBeginDate.Year != dtEndDate.Year  || dtBeginDate.Month != dtEndDate.Month  )
                {
                    // 月份递增
                    dtBeginDate = dtBeginDate.AddMonths(1);
                    sb.AppendFormat(@"
    sum(case when BillDateMonth = '{0}' then OriginalInvoiceAmount else null end) as OriginalInvoiceAmount_{1}, ",
dtBeginDate.Year.ToString("0000") + "-" + dtBeginDate.Month.ToString("00"), dtBeginDate.Year.ToString("0000") + dtBeginDate.Month.ToString("00"));
                }
            }

            sb.Append(@"
    sum(OriginalInvoiceAmount) as OriginalInvoiceAmount");

            // Sorts by ParentNCodeFull in descending order, then by parent id and region id.
            // Because SQL Server sorts NULL lowest, regions with no parent come after those that
            // have one.
            sb.AppendFormat(@"
from    #TempAll
group   by RegionNCodeID, RegionNCodeName, ParentNCodeItemID, ParentNCodeFull, NCodeLevel
order by ParentNCodeFull desc, ParentNCodeItemID, RegionNCodeID
drop table #TempAll
");
            strValue = sb.ToString();


            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strValue, paramList);
        }






        /// <summary>
        /// Returns a month pivot per customer and region, measuring either area or amount as chosen
        /// by Field4StatisticsSum. The date column and status condition come from
        /// getBillDateColumnByStatisticsBy and its own numbering. HColumnName and WColumnName name
        /// columns of MMBOMHeaderParmColumnValue used in the area formula. The measure's name
        /// serves as the temp column, as the prefix of every month column and as the total.
        /// </summary>
        public DataTable SMInvoiceHeaderAnalyse_CustomerRegionMonth(DALExecuteArgs args, t_BigID CustomerNCodeID, t_BigID RegionNCodeID, t_Status Field4StatisticsSum, t_Status StatisticsDateBy
            , t_DTSmall BillDate, t_DTSmall BillDateTo, t_BigID DepartmentNCodeID, t_BigID MarkUserNCodeID, t_BigID MakeBillEmpNCodeID, t_nDesc HColumnName, t_nDesc WColumnName)
        {
            String strValue = String.Empty;
            #region PutInParameter
            TSDbParameterCollection paramList = new TSDbParameterCollection();

            paramList.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
            paramList.Add(new TSDbParameter("RegionNCodeID", RegionNCodeID));
            paramList.Add(new TSDbParameter("StatisticsDateBy", StatisticsDateBy));
            paramList.Add(new TSDbParameter("BillDate", BillDate));
            paramList.Add(new TSDbParameter("BillDateTo", BillDateTo));
            paramList.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
            paramList.Add(new TSDbParameter("MarkUserNCodeID", MarkUserNCodeID));
            paramList.Add(new TSDbParameter("MakeBillEmpNCodeID", MakeBillEmpNCodeID));
            #endregion


            // Both dates must hold values. They drive only the month-column loop.
            DateTime dtBeginDate = BillDate.Value.Value;
            DateTime dtEndDate = BillDateTo.Value.Value;

            String strBillDateColumn, strWhere;
            getBillDateColumnByStatisticsBy(StatisticsDateBy, out strBillDateColumn, out strWhere);

            StringBuilder sb = new StringBuilder();

            // Each name is bracket-quoted before it is spliced in after "cv.". Both names need
            // values: a null name gives null, and String.Format writes null as an empty string.
            String strHColumnName = QuoteColumnName(HColumnName.Value), strWColumnName = QuoteColumnName(WColumnName.Value);
            String strColumnCaculateName = "DoorComputePriceQty";
            // Area measure: an item with no WPFactorySeriesID uses d.DoorComputePriceQty. A series
            // item uses the product of the two named values divided by 1000000.0, or 0 if either
            // value is null or 0. The .0 keeps the division decimal. The result is then multiplied
            // by d.InvoiceQty, so values 2000 and 900 with quantity 3 give 2000*900/1000000.0 =
            // 1.8, times 3 = 5.4.
            string strColumnSource = String.Format("case when ib.WPFactorySeriesID is null then d.DoorComputePriceQty else (case when isnull(cv.{0},0)=0 or isnull(cv.{1},0)=0 then 0 else cv.{0} * cv.{1} /1000000.0 end) end * d.InvoiceQty",
                        strHColumnName, strWColumnName);

            // Only the value 1 switches to the amount measure, TotalAmountReal, from
            // d.OriginalTotalAmount. A value of 0 or any other value keeps the area measure.
            if (Field4StatisticsSum.Value == 1)
            {
                strColumnCaculateName = "TotalAmountReal";
                strColumnSource = "d.OriginalTotalAmount";
            }

            // Here {3} is the measure expression and {4} its alias, while {1} receives an empty
            // string. The inner joins to MMItemBase and BDCustomer drop detail rows whose item or
            // customer is missing. The BOM value join is a left join, so rows without one still
            // count with null cv columns. The department filter tests h.DepartmentNCodeID, and
            // MakeBillEmpNCodeID is tested against the customer.
            sb.AppendFormat(@"
select 
	h.CustomerNCodeID,c.NCodeNameFull as CustomerNCodeName, convert(varchar(7), h.{2}, 120) as BillDateMonth, 
    c.RegionNCodeID, (case when ncr.NCodeName is null then '无区域' else ncr.NCodeName end) as RegionNCodeName,
	sum({3}) as {4}

into    #TempAll

from SMInvoiceDetail d
	inner join SMInvoiceHeader h on h.InvoiceNo=d.InvoiceNo
	inner join MMItemBase ib on ib.NCodeItemID= d.ItemNCodeID
	left join MMBOMHeaderParmColumnValue cv on cv.BOMHeaderID=d.BOMHeaderID
	inner join BDCustomer c on c.NCodeItemID=h.CustomerNCodeID	
	left join BDNCode ncr on ncr.NCodeItemID=c.RegionNCodeID
where	h.IsCanceled = 0    and
	    h.{2} >= @BillDate and h.{2} < dateadd(day,1,@BillDateTo)  and
        ( @CustomerNCodeID is null or h.CustomerNCodeID = @CustomerNCodeID )  and
        ( @RegionNCodeID is null or c.RegionNCodeID = @RegionNCodeID )  and
        ( @MarkUserNCodeID is null or h.MarkUserNCodeID = @MarkUserNCodeID ) and
        ( @DepartmentNCodeID is null or h.DepartmentNCodeID = @DepartmentNCodeID ) and
        ( @MakeBillEmpNCodeID is null or c.MakeBillEmpNCodeID = @MakeBillEmpNCodeID ) 
    {0}
    {1}
group by h.CustomerNCodeID,c.NCodeNameFull, convert(varchar(7), h.{2}, 120), c.RegionNCodeID, ncr.NCodeName

", strWhere, "", strBillDateColumn, strColumnSource, strColumnCaculateName);

            // The pivot keeps the customer and region keys and appends one column per month.
            sb.AppendFormat(@"
select  CustomerNCodeID, CustomerNCodeName, RegionNCodeID, RegionNCodeName, ");

            if (dtBeginDate <= dtEndDate)
            {
                // {2} inserts the measure name, producing columns such as
                // DoorComputePriceQty_yyyymm or TotalAmountReal_yyyymm.
                sb.AppendFormat(@"
    sum(case when BillDateMonth = '{0}' then {2} else null end) as {2}_{1}, ",
        dtBeginDate.Year.ToString("0000") + "-" + dtBeginDate.Month.ToString("00"), dtBeginDate.Year.ToString("0000") + dtBeginDate.Month.ToString("00"), strColumnCaculateName);
                while ( dtBeginDate.Year != dtEndDate.Year  || dtBeginDate.Month != dtEndDate.Month   )
                {
                    // 月份递增
                    dtBeginDate = dtBeginDate.AddMonths(1);
                    sb.AppendFormat(@"
    sum(case when BillDateMonth = '{0}' then {2} else null end) as {2}_{1}, ",
        dtBeginDate.Year.ToString("0000") + "-" + dtBeginDate.Month.ToString("00"), dtBeginDate.Year.ToString("0000") + dtBeginDate.Month.ToString("00"), strColumnCaculateName);
                }
            }

            // The total column has the same name as the measure, with no suffix.
            sb.Append(@"
    sum(" + strColumnCaculateName + ") as " + strColumnCaculateName);

            // Collapses months per customer and region and sorts by customer id, then drops
            // #TempAll within the same batch.
            sb.AppendFormat(@"
from    #TempAll
group   by CustomerNCodeID, CustomerNCodeName, RegionNCodeID, RegionNCodeName
order by  CustomerNCodeID
drop table #TempAll
");
            strValue = sb.ToString();

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strValue, paramList);
        }


        /// <summary>
        /// A single select with no month pivot: it returns one row per customer, region and item
        /// property over the date range. Only items without a factory series (ib.WPFactorySeriesID
        /// is null) are included. A Field4StatisticsSum of 1 gives amount, and 0 or any other value
        /// gives d.DoorComputePriceQty times d.InvoiceQty.
        /// </summary>
        public DataTable SMInvoiceHeaderAnalyse_CustomerRegionItemProperty(DALExecuteArgs args, t_BigID CustomerNCodeID, t_BigID RegionNCodeID, t_Status Field4StatisticsSum, t_Status StatisticsDateBy, t_DTSmall BillDate, t_DTSmall BillDateTo, t_BigID DepartmentNCodeID, t_BigID MarkUserNCodeID, t_BigID MakeBillEmpNCodeID)
        {
            String strValue = String.Empty;
            #region PutInParameter
            TSDbParameterCollection paramList = new TSDbParameterCollection();

            paramList.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
            paramList.Add(new TSDbParameter("RegionNCodeID", RegionNCodeID));
            paramList.Add(new TSDbParameter("StatisticsDateBy", StatisticsDateBy));
            paramList.Add(new TSDbParameter("BillDate", BillDate));
            paramList.Add(new TSDbParameter("BillDateTo", BillDateTo));
            paramList.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
            paramList.Add(new TSDbParameter("MarkUserNCodeID", MarkUserNCodeID));
            paramList.Add(new TSDbParameter("MakeBillEmpNCodeID", MakeBillEmpNCodeID));
            #endregion


            String strBillDateColumn, strWhere;
            getBillDateColumnByStatisticsBy(StatisticsDateBy, out strBillDateColumn, out strWhere);


            String strColumnCaculateName = "DoorComputePriceQty";
            string strColumnSource = "d.DoorComputePriceQty* d.InvoiceQty";

            if (Field4StatisticsSum.Value == 0)
            {
                strColumnCaculateName = "DoorComputePriceQty";
                strColumnSource = "d.DoorComputePriceQty  * d.InvoiceQty ";
            }
            else if (Field4StatisticsSum.Value == 1)
            {
                strColumnCaculateName = "TotalAmountReal";
                strColumnSource = "d.OriginalTotalAmount";
            }


            StringBuilder sb = new StringBuilder();
            // Items with no ItemPropertyNCodeID01 are reported under 1009 through isnull. The name
            // join still uses the raw null id, so those items carry a fixed placeholder name. As a
            // result, null-property rows and rows whose id really is 1009 share the id value but
            // stay in separate groups whenever their names differ. The placeholder expressions are
            // repeated in GROUP BY.
            sb.AppendFormat(@"
select 
	h.CustomerNCodeID,c.NCodeNameFull as CustomerNCodeName, c.RegionNCodeID, 
    isnull(ib.ItemPropertyNCodeID01,1009) as ItemPropertyNCodeID01,
    (case when nci.NCodeName is null then '无类别' else nci.NCodeName end) as ItemPropertyNCodeName01,
	(case when ncr.NCodeName is null then '无区域' else ncr.NCodeName end) as RegionNCodeName,
	sum({3}) as {4}

from SMInvoiceDetail d
	inner join SMInvoiceHeader h on h.InvoiceNo=d.InvoiceNo
	inner join MMItemBase ib on ib.NCodeItemID= d.ItemNCodeID
	left join MMBOMHeaderParmColumnValue cv on cv.BOMHeaderID=d.BOMHeaderID
	inner join BDCustomer c on c.NCodeItemID=h.CustomerNCodeID	
	left join BDNCode ncr on ncr.NCodeItemID=c.RegionNCodeID
	left join BDNCode nci on nci.NCodeItemID=ib.ItemPropertyNCodeID01
where	h.IsCanceled = 0    and
	    h.{2} >= @BillDate and h.{2} < dateadd(day,1,@BillDateTo)  and
        ib.WPFactorySeriesID is null and 
        ( @CustomerNCodeID is null or h.CustomerNCodeID = @CustomerNCodeID )  and
        ( @RegionNCodeID is null or c.RegionNCodeID = @RegionNCodeID )  and
        ( @MarkUserNCodeID is null or h.MarkUserNCodeID = @MarkUserNCodeID ) and
        ( @DepartmentNCodeID is null or h.DepartmentNCodeID = @DepartmentNCodeID ) and
        ( @MakeBillEmpNCodeID is null or c.MakeBillEmpNCodeID = @MakeBillEmpNCodeID ) 
    {0}
    {1}
group by h.CustomerNCodeID,c.NCodeNameFull , c.RegionNCodeID, 
	isnull(ib.ItemPropertyNCodeID01,1009),      --ItemPropertyNCodeID01
    (case when nci.NCodeName is null then '无类别' else nci.NCodeName end),     --ItemPropertyNCodeName01
	(case when ncr.NCodeName is null then '无区域' else ncr.NCodeName end)     --RegionNCodeName

", strWhere, "", strBillDateColumn, strColumnSource, strColumnCaculateName);
            strValue = sb.ToString();

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strValue, paramList);


        }

        /// <summary>
        /// Returns the same customer, region and property breakdown for factory-series items,
        /// further split by series level and door-struct series. The inner join to WPFactorySeries
        /// keeps only items with a matching series. Level and struct come from left joins, so a
        /// missing row gives a null name. With Field4StatisticsSum other than 1, the measure is the
        /// area from the two named BOM columns.
        /// </summary>
        public DataTable SMInvoiceHeaderAnalyse_CustomerRegionFactorySeriesLeve(DALExecuteArgs args, t_BigID CustomerNCodeID, t_BigID RegionNCodeID, t_Status Field4StatisticsSum, t_Status StatisticsDateBy, t_DTSmall BillDate, t_DTSmall BillDateTo, t_BigID DepartmentNCodeID, t_BigID MarkUserNCodeID, t_BigID MakeBillEmpNCodeID, t_nDesc HColumnName, t_nDesc WColumnName)
        {
            String strValue = String.Empty;
            #region PutInParameter
            TSDbParameterCollection paramList = new TSDbParameterCollection();

            paramList.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
            paramList.Add(new TSDbParameter("RegionNCodeID", RegionNCodeID));
            paramList.Add(new TSDbParameter("StatisticsDateBy", StatisticsDateBy));
            paramList.Add(new TSDbParameter("BillDate", BillDate));
            paramList.Add(new TSDbParameter("BillDateTo", BillDateTo));
            paramList.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
            paramList.Add(new TSDbParameter("MarkUserNCodeID", MarkUserNCodeID));
            paramList.Add(new TSDbParameter("MakeBillEmpNCodeID", MakeBillEmpNCodeID));
            #endregion



            String strBillDateColumn, strWhere;
            getBillDateColumnByStatisticsBy(StatisticsDateBy, out strBillDateColumn, out strWhere);

            // Both names are quoted and both need values for the area expression to be valid SQL.
            String strHColumnName = QuoteColumnName(HColumnName.Value), strWColumnName = QuoteColumnName(WColumnName.Value);

            String strColumnCaculateName = "DoorComputePriceQty";
            // Area is 0 when either named value is null or 0; otherwise it is their product
            // divided by 1000000.0, times d.InvoiceQty. The branch for 0 below builds the same
            // expression, so only a Field4StatisticsSum of 1 changes the measure.
            string strColumnSource = String.Format("case when isnull(cv.{0},0)=0 or isnull(cv.{1},0)=0 then 0 else cv.{0} * cv.{1} /1000000.0 end  * d.InvoiceQty",
                        strHColumnName, strWColumnName);

            if (Field4StatisticsSum.Value == 0)
            {
                strColumnCaculateName = "DoorComputePriceQty";
                strColumnSource = String.Format("case when isnull(cv.{0},0)=0 or isnull(cv.{1},0)=0 then 0 else cv.{0} * cv.{1} /1000000.0 end * d.InvoiceQty",
                        strHColumnName, strWColumnName);
            }
            else if (Field4StatisticsSum.Value == 1)
            {
                strColumnCaculateName = "TotalAmountReal";
                strColumnSource = "d.OriginalTotalAmount";
            }




            StringBuilder sb = new StringBuilder();
            // Here {2} is the date column, {3} the measure and {4} its alias. The property
            // fallback to 1009 and the region-name case are repeated in GROUP BY to match the
            // select list.
            sb.AppendFormat(@"
select 
	h.CustomerNCodeID,c.NCodeNameFull as CustomerNCodeName, c.RegionNCodeID, 
    isnull(ib.ItemPropertyNCodeID01,1009) as ItemPropertyNCodeID01,
	(case when ncr.NCodeName is null then '无区域' else ncr.NCodeName end) as RegionNCodeName,
	wp.FactorySeriesLevelID,wpl.FactorySeriesLevelName,wp.DoorStructSeriesID,ds.DoorStructSeriesName,
	sum({3}) as {4}

from SMInvoiceDetail d
	inner join SMInvoiceHeader h on h.InvoiceNo=d.InvoiceNo
	inner join MMItemBase ib on ib.NCodeItemID= d.ItemNCodeID
	left join MMBOMHeaderParmColumnValue cv on cv.BOMHeaderID=d.BOMHeaderID
	inner join BDCustomer c on c.NCodeItemID=h.CustomerNCodeID	
	left join BDNCode ncr on ncr.NCodeItemID=c.RegionNCodeID
	inner join WPFactorySeries wp on ib.WPFactorySeriesID = wp.FactorySeriesID
	left join WPFactorySeriesLevel wpl on wpl.FactorySeriesLevelID=wp.FactorySeriesLevelID
	left join WPDoorStructSeries ds on ds.DoorStructSeriesID=wp.DoorStructSeriesID
where	h.IsCanceled = 0    and
	    h.{2} >= @BillDate and h.{2} < dateadd(day,1,@BillDateTo)  and
        ( @CustomerNCodeID is null or h.CustomerNCodeID = @CustomerNCodeID )  and
        ( @RegionNCodeID is null or c.RegionNCodeID = @RegionNCodeID )  and
        ( @MarkUserNCodeID is null or h.MarkUserNCodeID = @MarkUserNCodeID ) and
        ( @DepartmentNCodeID is null or h.DepartmentNCodeID = @DepartmentNCodeID ) and
        ( @MakeBillEmpNCodeID is null or c.MakeBillEmpNCodeID = @MakeBillEmpNCodeID ) 
    {0}
    {1}
group by h.CustomerNCodeID,c.NCodeNameFull , c.RegionNCodeID, 
    isnull(ib.ItemPropertyNCodeID01,1009),
	wp.FactorySeriesLevelID,wpl.FactorySeriesLevelName,wp.DoorStructSeriesID,ds.DoorStructSeriesName,
	(case when ncr.NCodeName is null then '无区域' else ncr.NCodeName end) 

", strWhere, "", strBillDateColumn, strColumnSource, strColumnCaculateName);
            strValue = sb.ToString();
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strValue, paramList);
        }



        /// <summary>
        /// Lists the item property ids that appear in one calendar year. It returns one row per id,
        /// possibly including a null id, and only for items with a matching WPFactorySeries row.
        /// The year is tested as year() of the chosen date column, not as a date range.
        /// </summary>
        public DataTable SMInvoiceHeaderAnalyse_MonthItemProperty(DALExecuteArgs args, t_BigID CustomerNCodeID, t_BigID RegionNCodeID, t_Status StatisticsDateBy, t_ID FiscalYear, t_BigID DepartmentNCodeID, t_BigID MarkUserNCodeID, t_BigID MakeBillEmpNCodeID)
        {
            string strValue = string.Empty;
            #region PutInParameter
            TSDbParameterCollection paramList = new TSDbParameterCollection();

            paramList.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
            paramList.Add(new TSDbParameter("RegionNCodeID", RegionNCodeID));
            paramList.Add(new TSDbParameter("StatisticsDateBy", StatisticsDateBy));
            paramList.Add(new TSDbParameter("FiscalYear", FiscalYear));
            paramList.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
            paramList.Add(new TSDbParameter("MarkUserNCodeID", MarkUserNCodeID));
            paramList.Add(new TSDbParameter("MakeBillEmpNCodeID", MakeBillEmpNCodeID));
            #endregion


            String strBillDateColumn, strWhere;
            getBillDateColumnByStatisticsBy(StatisticsDateBy, out strBillDateColumn, out strWhere);
            StringBuilder sb = new StringBuilder();
            // Here {0} is the status condition and {1} the date column. The GROUP BY on the single
            // id column makes each returned id distinct.
            sb.AppendFormat(@"

select ib.ItemPropertyNCodeID01
from    SMInvoiceDetail d
	inner join SMInvoiceHeader h on h.InvoiceNo=d.InvoiceNo
	inner join MMItemBase ib on ib.NCodeItemID= d.ItemNCodeID
	left join MMBOMHeaderParmColumnValue cv on cv.BOMHeaderID=d.BOMHeaderID
	inner join BDCustomer c on c.NCodeItemID=h.CustomerNCodeID	
	inner join WPFactorySeries wp on ib.WPFactorySeriesID = wp.FactorySeriesID
	left join WPFactorySeriesLevel wpl on wpl.FactorySeriesLevelID=wp.FactorySeriesLevelID
	left join WPDoorStructSeries ds on ds.DoorStructSeriesID=wp.DoorStructSeriesID
where	h.IsCanceled = 0    and
	    year(h.{1}) = @FiscalYear  and
        ( @CustomerNCodeID is null or h.CustomerNCodeID = @CustomerNCodeID )  and
        ( @RegionNCodeID is null or c.RegionNCodeID = @RegionNCodeID )  and
        ( @MarkUserNCodeID is null or h.MarkUserNCodeID = @MarkUserNCodeID ) and
        ( @DepartmentNCodeID is null or h.DepartmentNCodeID = @DepartmentNCodeID ) and
        ( @MakeBillEmpNCodeID is null or c.MakeBillEmpNCodeID = @MakeBillEmpNCodeID ) 
    {0}
group by ib.ItemPropertyNCodeID01


", strWhere, strBillDateColumn);
            strValue = sb.ToString();
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strValue, paramList);
        }


        /// <summary>
        /// Sums area per month label, item property, series level and door-struct series for one
        /// calendar year, covering factory-series items only. The measure is always the area
        /// formula from the two named BOM columns, and no amount option is offered.
        /// </summary>
        public DataTable SMInvoiceHeaderAnalyse_MonthFactorySeriesLeve(DALExecuteArgs args, t_BigID CustomerNCodeID, t_BigID RegionNCodeID, t_Status StatisticsDateBy, t_ID FiscalYear, t_BigID DepartmentNCodeID, t_BigID MarkUserNCodeID, t_BigID MakeBillEmpNCodeID, t_nDesc HColumnName, t_nDesc WColumnName)
        {
            String strValue = String.Empty;
            #region PutInParameter
            TSDbParameterCollection paramList = new TSDbParameterCollection();

            paramList.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
            paramList.Add(new TSDbParameter("RegionNCodeID", RegionNCodeID));
            paramList.Add(new TSDbParameter("StatisticsDateBy", StatisticsDateBy));
            paramList.Add(new TSDbParameter("FiscalYear", FiscalYear));
            paramList.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
            paramList.Add(new TSDbParameter("MarkUserNCodeID", MarkUserNCodeID));
            paramList.Add(new TSDbParameter("MakeBillEmpNCodeID", MakeBillEmpNCodeID));
            #endregion



            String strBillDateColumn, strWhere;
            getBillDateColumnByStatisticsBy(StatisticsDateBy, out strBillDateColumn, out strWhere);

            // The measure name and area expression are fixed here, because this report has no
            // Field4StatisticsSum switch.
            String strHColumnName = QuoteColumnName(HColumnName.Value), strWColumnName = QuoteColumnName(WColumnName.Value),
                strColumnCaculateName = "DoorComputePriceQty",
                strColumnSource = String.Format("case when isnull(cv.{0},0)=0 or isnull(cv.{1},0)=0 then 0 else cv.{0} * cv.{1} /1000000.0 end  * d.InvoiceQty",
                        strHColumnName, strWColumnName);



            StringBuilder sb = new StringBuilder();
            // CONVERT style 12 renders the date as yymmdd, so substring(...,3,2) takes the
            // two-digit month and the fixed suffix is appended; any date in July gives '07'
            // followed by the suffix. The labels carry no year, and the filter to one FiscalYear
            // keeps months from different years apart. {2} is the measure and {3} its alias.
            sb.AppendFormat(@"
select 
	(substring(CONVERT(char(10),h.{1},12),3,2)+'月份') as BillDateMonth,
    isnull(ib.ItemPropertyNCodeID01,1009) as ItemPropertyNCodeID01,
	wp.FactorySeriesLevelID,wpl.FactorySeriesLevelName,wp.DoorStructSeriesID,ds.DoorStructSeriesName,
	sum({2}) as {3}

from SMInvoiceDetail d
	inner join SMInvoiceHeader h on h.InvoiceNo=d.InvoiceNo
	inner join MMItemBase ib on ib.NCodeItemID= d.ItemNCodeID
	left join MMBOMHeaderParmColumnValue cv on cv.BOMHeaderID=d.BOMHeaderID
	inner join BDCustomer c on c.NCodeItemID=h.CustomerNCodeID	
	inner join WPFactorySeries wp on ib.WPFactorySeriesID = wp.FactorySeriesID
	left join WPFactorySeriesLevel wpl on wpl.FactorySeriesLevelID=wp.FactorySeriesLevelID
	left join WPDoorStructSeries ds on ds.DoorStructSeriesID=wp.DoorStructSeriesID
where	h.IsCanceled = 0    and
	    year(h.{1}) = @FiscalYear  and
        ( @CustomerNCodeID is null or h.CustomerNCodeID = @CustomerNCodeID )  and
        ( @RegionNCodeID is null or c.RegionNCodeID = @RegionNCodeID )  and
        ( @MarkUserNCodeID is null or h.MarkUserNCodeID = @MarkUserNCodeID ) and
        ( @DepartmentNCodeID is null or h.DepartmentNCodeID = @DepartmentNCodeID ) and
        ( @MakeBillEmpNCodeID is null or c.MakeBillEmpNCodeID = @MakeBillEmpNCodeID ) 
    {0}
group by (substring(CONVERT(char(10),h.{1},12),3,2)+'月份')  ,
    isnull(ib.ItemPropertyNCodeID01,1009),
	wp.FactorySeriesLevelID,wpl.FactorySeriesLevelName,wp.DoorStructSeriesID,ds.DoorStructSeriesName

",strWhere, strBillDateColumn, strColumnSource, strColumnCaculateName);
            strValue = sb.ToString();
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strValue, paramList);
        }






        #region 统计方案
        /// <summary>
        /// Reads the BDNCode rows of class 1005 whose NCodeLevel lies within the bounds. A null
        /// lower bound becomes 0 and a null upper bound drops the upper test, so with both null
        /// every row of the class comes back. Among its columns is NCodeFull, the column
        /// SMInvoiceHeaderAnalyse_RegionMonth reads from each dtRegion row.
        /// </summary>
        public DataTable GetRegion(DALExecuteArgs args, t_Status RegionNCodeLevel, t_Status RegionNCodeLevelTo)
        {
            TSDbParameterCollection paramList = new TSDbParameterCollection();
            paramList.Add(new TSDbParameter("RegionNCodeLevel", RegionNCodeLevel));
            paramList.Add(new TSDbParameter("RegionNCodeLevelTo", RegionNCodeLevelTo));

            String strValue = @"
select NCodeItemID, NCode, NCodeFull, NCodeName, ParentNCodeItemID, NCodeIsLeaf, NCodeLevel
from dbo.BDNCode
where NCodeClassID = 1005
and NCodeLevel >= isnull(@RegionNCodeLevel, 0) 
and ( @RegionNCodeLevelTo is null or NCodeLevel <= @RegionNCodeLevelTo )
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strValue, paramList);
        }

        /// <summary>
        /// Returns the same columns for the same class, limited to rows with NCodeIsLeaf = 0. The
        /// empty parameter collection is still passed to the helper.
        /// </summary>
        public DataTable GetRegion(DALExecuteArgs args)
        {
            TSDbParameterCollection paramList = new TSDbParameterCollection();
            String strValue = @"
select NCodeItemID, NCode, NCodeFull, NCodeName, ParentNCodeItemID, NCodeIsLeaf, NCodeLevel
from dbo.BDNCode
where NCodeClassID = 1005 and NCodeIsLeaf = 0
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strValue, paramList);
        }


        /// <summary>
        /// Looks up MMBOMDoorParm.ColumnName for the given ParmCodeContent. ColumnName is set to
        /// its default first so the out parameter is assigned on every path. With no matching row
        /// it stays at that default. With several matches only the first returned row is used, and
        /// with no ORDER BY that row is whichever the server returns first.
        /// </summary>
        public void GetColumnNameByParmCodeContent(DALExecuteArgs args, out t_nDesc ColumnName, t_Code ParmCodeContent)
        {
            ColumnName = default(t_nDesc);

            TSDbParameterCollection paramList = new TSDbParameterCollection();
            paramList.Add(new TSDbParameter("ParmCodeContent", ParmCodeContent));

            String strValue = "select ColumnName from MMBOMDoorParm where ParmCodeContent = @ParmCodeContent";
            DataTable dt = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strValue, paramList);

            if (dt.Rows.Count > 0)
            {
                ColumnName.SetValueWithObject(dt.Rows[0]["ColumnName"]);
            }
        }

        /// <summary>
        /// Lists each distinct combination of item property, series level and door-struct series
        /// found in invoice details within the range and filters. WPFactorySeries is left-joined
        /// here, so items without a series appear with null series columns. Unlike the grouped
        /// reports, a null property id stays null here rather than becoming 1009.
        /// </summary>
        public DataTable GetAllUsedItemProperty(DALExecuteArgs args, t_BigID CustomerNCodeID, t_BigID RegionNCodeID, t_Status StatisticsDateBy, t_DTSmall BillDate, t_DTSmall BillDateTo, t_BigID DepartmentNCodeID, t_BigID MarkUserNCodeID, t_BigID MakeBillEmpNCodeID)
        {
            String strValue = String.Empty;
            #region PutInParameter
            TSDbParameterCollection paramList = new TSDbParameterCollection();

            paramList.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
            paramList.Add(new TSDbParameter("RegionNCodeID", RegionNCodeID));
            paramList.Add(new TSDbParameter("StatisticsDateBy", StatisticsDateBy));
            paramList.Add(new TSDbParameter("BillDate", BillDate));
            paramList.Add(new TSDbParameter("BillDateTo", BillDateTo));
            paramList.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
            paramList.Add(new TSDbParameter("MarkUserNCodeID", MarkUserNCodeID));
            paramList.Add(new TSDbParameter("MakeBillEmpNCodeID", MakeBillEmpNCodeID));
            #endregion


            String strBillDateColumn, strWhere;
            getBillDateColumnByStatisticsBy(StatisticsDateBy, out strBillDateColumn, out strWhere);

            StringBuilder sb = new StringBuilder();


            // Here {0} is the status condition, {1} an empty string and {2} the date column. GROUP
            // BY over all selected columns makes every combination appear once.
            sb.AppendFormat(@"
select ib.ItemPropertyNCodeID01,nci.NCodeName as ItemPropertyNCodeName01,
    wp.FactorySeriesLevelID, wpl.FactorySeriesLevelName,
    wp.DoorStructSeriesID, ds.DoorStructSeriesName
from SMInvoiceDetail d
	inner join SMInvoiceHeader h on h.InvoiceNo=d.InvoiceNo
	inner join MMItemBase ib on ib.NCodeItemID= d.ItemNCodeID
	inner join BDCustomer c on c.NCodeItemID=h.CustomerNCodeID	
	left join BDNCode nci on nci.NCodeItemID=ib.ItemPropertyNCodeID01  
	left join WPFactorySeries wp on ib.WPFactorySeriesID = wp.FactorySeriesID
	left join WPFactorySeriesLevel wpl on wpl.FactorySeriesLevelID=wp.FactorySeriesLevelID
	left join WPDoorStructSeries ds on ds.DoorStructSeriesID=wp.DoorStructSeriesID
where	h.IsCanceled = 0    and
	    h.{2} >= @BillDate and h.{2} < dateadd(day,1,@BillDateTo)  and
        ( @CustomerNCodeID is null or h.CustomerNCodeID = @CustomerNCodeID )  and
        ( @RegionNCodeID is null or c.RegionNCodeID = @RegionNCodeID )  and
        ( @MarkUserNCodeID is null or h.MarkUserNCodeID = @MarkUserNCodeID ) and
        ( @DepartmentNCodeID is null or h.DepartmentNCodeID = @DepartmentNCodeID ) and
        ( @MakeBillEmpNCodeID is null or c.MakeBillEmpNCodeID = @MakeBillEmpNCodeID ) 
    {0}
    {1}
group by ib.ItemPropertyNCodeID01 ,nci.NCodeName,
    wp.FactorySeriesLevelID, wpl.FactorySeriesLevelName,
    wp.DoorStructSeriesID, ds.DoorStructSeriesName
", strWhere, "", strBillDateColumn);
            strValue = sb.ToString();
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strValue, paramList);

        }


        /// <summary>
        /// Maps a statistics code to a header date column and an extra condition. Code 1 gives
        /// BillDate with no condition; 2 gives VersionDoneTime with BillVersionDone=1; 3 gives
        /// AllowProduceTime with IsAllowProduce=1; 4 gives ApproveTime with ApproveStatus=2. Codes
        /// 5 and 6 give AllowOutStockTime and InvoiceOutStockTime, both with IsAllowOutStock=1.
        /// Null, 0 and any other code fall back to BillDate with an empty condition. The condition
        /// starts with " and ", so callers append it after a complete predicate. The column is
        /// returned without a table alias.
        /// </summary>
        private void getBillDateColumnByStatisticsBy(t_Status StatisticsBy, out String strBillDateColumn, out String strWhere)
        {
            strBillDateColumn = "BillDate";
            if (StatisticsBy.Value == 1)
            {
                strBillDateColumn = "BillDate";
            }
            else if (StatisticsBy.Value == 2)
            {
                strBillDateColumn = "VersionDoneTime";
            }
            else if (StatisticsBy.Value == 3)
            {
                strBillDateColumn = "AllowProduceTime";
            }
            else if (StatisticsBy.Value == 4)
            {
                strBillDateColumn = "ApproveTime";
            }
            else if (StatisticsBy.Value == 5)
            {
                strBillDateColumn = "AllowOutStockTime";
            }
            else if (StatisticsBy.Value == 6)
            {
                strBillDateColumn = "InvoiceOutStockTime";
            }

            strWhere = "";
            if (StatisticsBy.Value == 2)
            {
                strWhere = " and h.BillVersionDone=1 ";
            }
            else if (StatisticsBy.Value == 3)
            {
                strWhere = " and h.IsAllowProduce=1 ";
            }
            else if (StatisticsBy.Value == 4)
            {
                strWhere = " and h.ApproveStatus=2 ";
            }
            else if (StatisticsBy.Value == 5)
            {
                strWhere = " and h.IsAllowOutStock=1 ";
            }
            else if (StatisticsBy.Value == 6)
            {
                strWhere = " and h.IsAllowOutStock=1 ";
            }
        }

        /// <summary>
        /// Trims a name and wraps it in brackets, doubling any ']' so the name cannot close the
        /// quoted identifier early; ' A]B ' becomes '[A]]B]'. Null is returned as null, and an
        /// empty or all-space name gives '[]'.
        /// </summary>
        private static String QuoteColumnName(String name)
        {
            if (name == null)
            {
                return null;
            }
            return "[" + name.Trim().Replace("]", "]]") + "]";
        }

        #endregion 统计方案


        /// <summary>
        /// Builds a configurable item report. ShowItemAmount, ShowItemArea and ShowItemQty choose
        /// the measures, and GroupByRegion, GroupByProperty, GroupByItem and GroupByItemColor
        /// choose the grouping, each flag tested against 1. Date codes 0 to 6 use the header column
        /// from getBillDateColumnByStatisticsBy, while 7 to 9 use a detail date column instead.
        /// With no measure chosen it sums quantity, and with no grouping it groups by item.
        /// </summary>
        public DataTable SMInvoiceHeaderAnalyse_Item(DALExecuteArgs args, t_BigID RegionNCodeID, t_BigID ItemPropertyNCodeID01, t_BigID ItemNCodeID, t_nDesc BillItemColor, t_nDesc CreatedBy, t_Status StatisticsDateBy4Item, t_DTSmall BillDate, t_DTSmall BillDateTo, t_Bool GroupByRegion, t_Bool GroupByProperty, t_Bool GroupByItem, t_Bool GroupByItemColor, t_Bool ShowItemArea, t_Bool ShowItemQty, t_Bool ShowItemAmount, t_nDesc HColumnName, t_nDesc WColumnName, t_nDesc ColorColumnName)
        {
            String strBeginDateColumn, strWhere;
            // Runs even for codes 7 to 9, whose column is replaced below. The helper treats those
            // codes as unknown, so strWhere stays empty for them.
            getBillDateColumnByStatisticsBy(StatisticsDateBy4Item, out strBeginDateColumn, out strWhere);
            // Runs before BillItemColor.Value is compared with "" below.
            BillItemColor.IsNullToEmpty();

            String strHColumnName = QuoteColumnName(HColumnName.Value), strWColumnName = QuoteColumnName(WColumnName.Value);
            // ColorColumnName.Value is trimmed before quoting, so unlike the H and W names it must
            // not be null.
            String strColorColumnName = QuoteColumnName(ColorColumnName.Value.Trim());

            // Codes 7, 8 and 9 read InStockTime, OutStockPlanTime and PlannedTime from the detail
            // row. Every other code puts "h." in front of the helper's column.
            if (StatisticsDateBy4Item.Value == 7)
            {
                strBeginDateColumn = "d.InStockTime";
            }
            else if (StatisticsDateBy4Item.Value == 8)
            {
                strBeginDateColumn = "d.OutStockPlanTime";
            }
            else if (StatisticsDateBy4Item.Value == 9)
            {
                strBeginDateColumn = "d.PlannedTime";
            }
            else
            {
                strBeginDateColumn = "h." + strBeginDateColumn;
            }

            String strDateWhere = "";
            // By this point strBeginDateColumn always holds a value, so the range test is built on
            // every call. strWhere, which starts with " and ", is appended and ends up inside the
            // same parentheses in the query.
            if (strBeginDateColumn != "")
            {
                strDateWhere = String.Format(" {0} >= @BillDate and {0} < dateadd(day,1,@BillDateTo)", strBeginDateColumn);
            }
            if (strWhere != "")
            {
                strDateWhere = strDateWhere + strWhere;
            }

            String strValue = String.Empty;
            #region PutInParameter
            TSDbParameterCollection paramList = new TSDbParameterCollection();

            // CreatedBy is compared directly with h.CreatedBy. BillItemColor is added to the
            // collection only when the color filter is used below.
            paramList.Add(new TSDbParameter("BillDate", BillDate));
            paramList.Add(new TSDbParameter("BillDateTo", BillDateTo));
            paramList.Add(new TSDbParameter("RegionNCodeID", RegionNCodeID));
            paramList.Add(new TSDbParameter("ItemPropertyNCodeID01", ItemPropertyNCodeID01));
            paramList.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            paramList.Add(new TSDbParameter("CreatedBy", CreatedBy));
            #endregion

            String strItems = "", strColumns = "", strDataColumns = "", strColorWhere = "";

            // Measures are appended in the order amount, area, quantity, and a comma is added only
            // once something is already in the list. Amount plus quantity gives
            // "sum(d.OriginalTotalAmount) as TotalAmountReal, sum(d.InvoiceQty) as InvoiceQty".
            if (ShowItemAmount.Value == 1)
            {
                strItems = "sum(d.OriginalTotalAmount) as TotalAmountReal";
            }

            if (ShowItemArea.Value == 1)
            {
                strItems = strItems == "" ? "" : strItems + ", ";
                // For series items this area treats a null named value as 0 through isnull, so a
                // missing value gives 0 area. Items without a series keep d.DoorComputePriceQty,
                // and both are multiplied by d.InvoiceQty before summing.
                strItems = strItems + String.Format(@" sum( case when i.WPFactorySeriesID is null then d.DoorComputePriceQty else (isnull(cv.{0},0) * isnull( cv.{1},0 ) /1000000.0) end  * d.InvoiceQty) as DoorComputePriceQty",
strHColumnName, strWColumnName);
            }

            if (ShowItemQty.Value == 1)
            {
                strItems = strItems == "" ? "" : strItems + ", ";
                strItems = strItems + "sum(d.InvoiceQty) as InvoiceQty";
            }

            // With no measure flag set, the report still has a quantity column.
            if (strItems == "")
            {
                strItems = "sum(d.InvoiceQty) as InvoiceQty";
            }

            // strDataColumns holds the select expressions with aliases, and strColumns holds the
            // same expressions without aliases for GROUP BY. The two must grow in step, so region
            // plus item gives four select columns and four group keys.
            if (GroupByRegion.Value == 1)
            {
                strDataColumns = " c.RegionNCodeID,(case when ncr.NCodeName is null then '无区域' else ncr.NCodeName end) as RegionNCodeName ";
                strColumns = " c.RegionNCodeID,(case when ncr.NCodeName is null then '无区域' else ncr.NCodeName end) ";
            }
            if (GroupByProperty.Value == 1)
            {
                strDataColumns = strDataColumns == "" ? "" : strDataColumns + ", ";
                strDataColumns = strDataColumns + " i.ItemPropertyNCodeID01, np.NCodeName as ItemPropertyNCodeName ";
                strColumns = strColumns == "" ? "" : strColumns + ", ";
                strColumns = strColumns + " i.ItemPropertyNCodeID01, np.NCodeName ";
            }
            if (GroupByItem.Value == 1)
            {
                strDataColumns = strDataColumns == "" ? "" : strDataColumns + ", ";
                strDataColumns = strDataColumns + " d.ItemNCodeID, i.NCodeName as ItemNCodeName ";
                strColumns = strColumns == "" ? "" : strColumns + ", ";
                strColumns = strColumns + " d.ItemNCodeID, i.NCodeName ";
            }
            if (GroupByItemColor.Value == 1)
            {
                strDataColumns = strDataColumns == "" ? "" : strDataColumns + ", ";
                // nullif folds empty strings into NULL, so blank and missing colors form one
                // group.
                strDataColumns = strDataColumns + "nullif(" + strColorColumnName + ", '') as ItemColor ";
                strColumns = strColumns == "" ? "" : strColumns + ", ";
                strColumns = strColumns + " nullif(" + strColorColumnName + ", '')";
            }
            // With no grouping flag set, the report groups by item.
            if (strDataColumns == "")
            {
                strDataColumns = " d.ItemNCodeID, i.NCodeName as ItemNCodeName ";
                strColumns = " d.ItemNCodeID, i.NCodeName ";
            }

            // A non-empty BillItemColor becomes a contains match on the color column of cv, so
            // 'red' matches any value with 'red' inside it. The text goes in as a parameter, while
            // the column name is spliced into the SQL.
            if (BillItemColor.Value != "")
            {
                strColorWhere = " and ( cv." + strColorColumnName + " like '%' + @BillItemColor + '%' )";
                paramList.Add(new TSDbParameter("BillItemColor", BillItemColor));
            }


            StringBuilder sb = new StringBuilder();
            // Here {0} holds the select columns, {1} the measures, {2} the date range plus
            // condition, {3} the color filter and {4} the group keys.
            sb.AppendFormat(@"
select {0}, 
{1}
	
from SMInvoiceDetail d
	inner join SMInvoiceHeader h on h.InvoiceNo=d.InvoiceNo
	left join MMBOMHeaderParmColumnValue cv on cv.BOMHeaderID=d.BOMHeaderID
	inner join BDCustomer c on c.NCodeItemID=h.CustomerNCodeID	
	left join BDNCode ncr on ncr.NCodeItemID=c.RegionNCodeID
	inner join dbo.MMItemBase i on i.NCodeItemID = d.ItemNCodeID
	left join dbo.BDNCode np on np.NCodeItemID = i.ItemPropertyNCodeID01 
where	h.IsCanceled = 0    and
	    ( {2} )  and
        ( @RegionNCodeID is null or c.RegionNCodeID = @RegionNCodeID )  and
        ( @ItemPropertyNCodeID01 is null or i.ItemPropertyNCodeID01 = @ItemPropertyNCodeID01 ) and
        ( @ItemNCodeID is null or d.ItemNCodeID = @ItemNCodeID ) and 
        ( @CreatedBy is null or h.CreatedBy = @CreatedBy ) 
{3}
group by  {4}
", strDataColumns, strItems, strDateWhere, strColorWhere, strColumns);
            strValue = sb.ToString();
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strValue, paramList);
        }


        /// <summary>
        /// Sums area and/or quantity per item property and/or item for the detail rows chosen by
        /// iQueryType. Type 1 takes InStockStatus 2 with InStockTime in the range; type 2 takes
        /// OutStockPlanTime in the range; type 3 takes InStockStatus 2 with InStockTime before
        /// BillDate; type 4 takes OutStockPlanTime before BillDate. The WHERE clause ends in "and"
        /// just before this condition, so iQueryType must be 1 to 4 for the SQL to be complete.
        /// </summary>
        public DataTable SMInvoiceDetailsAnalyse_ItemInOutMonth(DALExecuteArgs args, t_BigID ItemPropertyNCodeID01, t_BigID ItemNCodeID, t_DTSmall BillDate, t_DTSmall BillDateTo, t_Bool GroupByProperty, t_Bool GroupByItem, t_Bool ShowItemQty, t_Bool ShowItemArea, t_nDesc HColumnName, t_nDesc WColumnName, t_nDesc ColorColumnName,int iQueryType)
        {
            // The two names are quoted for the area formula and both need values when ShowItemArea
            // is 1.
            String strHColumnName = QuoteColumnName(HColumnName.Value), strWColumnName = QuoteColumnName(WColumnName.Value);
            StringBuilder  sbdetailsformat = new StringBuilder();
            String strValue = String.Empty;
            #region PutInParameter
            TSDbParameterCollection paramList = new TSDbParameterCollection();

            paramList.Add(new TSDbParameter("ItemPropertyNCodeID01", ItemPropertyNCodeID01));
            paramList.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            paramList.Add(new TSDbParameter("BillDate", BillDate));
            paramList.Add(new TSDbParameter("BillDateTo", BillDateTo));
            #endregion

            string strItems = "", strGroupColumns = "", strColumns = "", strWhere = "";

            if (ShowItemArea.Value == 1)
            {
                strItems = strItems == "" ? "" : strItems + ", ";
                // Uses the same area rule as SMInvoiceHeaderAnalyse_Item, rounded to 4 decimal
                // places after summing.
                strItems = strItems + String.Format(@"Round(  sum( case when i.WPFactorySeriesID is null then d.DoorComputePriceQty else (isnull(cv.{0},0) * isnull( cv.{1},0 ) /1000000.0) end  * d.InvoiceQty), 4 ) as DoorComputePriceQty",
strHColumnName, strWColumnName);
            }

            if (ShowItemQty.Value == 1)
            {
                strItems = strItems == "" ? "" : strItems + ", ";
                strItems = strItems + "sum(d.InvoiceQty) as InvoiceQty";
            }

            if (strItems == "")
            {
                strItems = "sum(d.InvoiceQty) as InvoiceQty";
            }

            // Select columns and group keys grow in step, as in the item report, and item grouping
            // is the fallback.
            if (GroupByProperty.Value == 1)
            {
                strColumns = strColumns == "" ? "" : strColumns + ", ";
                strColumns = strColumns + " i.ItemPropertyNCodeID01, np.NCodeName as ItemPropertyNCodeName ";
                strGroupColumns = strGroupColumns == "" ? "" : strGroupColumns + ", ";
                strGroupColumns = strGroupColumns + " i.ItemPropertyNCodeID01, np.NCodeName ";
            }
            if (GroupByItem.Value == 1)
            {
                strColumns = strColumns == "" ? "" : strColumns + ", ";
                strColumns = strColumns + " d.ItemNCodeID, i.NCodeName as ItemNCodeName ";
                strGroupColumns = strGroupColumns == "" ? "" : strGroupColumns + ", ";
                strGroupColumns = strGroupColumns + " d.ItemNCodeID, i.NCodeName ";
            }
            if (strColumns == "")
            {
                strColumns = " d.ItemNCodeID, i.NCodeName as ItemNCodeName ";
                strGroupColumns = " d.ItemNCodeID, i.NCodeName ";
            }


            if (iQueryType == 1)
            {
                // 已经完成的数量
                strWhere = "( d.InStockStatus=2 and (d.InStockTime >= @BillDate and d.InStockTime < dateadd( day,1,@BillDateTo) )  )";
            }
            else if (iQueryType == 3)
            {
                // 出入库未满足日期条件的数量
                strWhere = "( d.InStockStatus=2 and  d.InStockTime < @BillDate  )";
            }
            else if (iQueryType == 2)
            {
                // 根据日期计划统计的数量
                strWhere = "( d.OutStockPlanTime >= @BillDate and d.OutStockPlanTime < dateadd(day,1,@BillDateTo) )";
            }
            else if (iQueryType == 4)
            {
                // Unlike type 3, type 4 has no status test, so every detail planned before
                // BillDate counts.
                strWhere = "(d.OutStockPlanTime < @BillDate)";
            }

            // Here {0} holds the columns, {1} the measures, {2} the iQueryType condition and {3}
            // the group keys. The customer and region joins are commented out inside the SQL text,
            // so rows need no BDCustomer match and no region filter applies.
            sbdetailsformat.AppendFormat(
            @"

select {0}, 
{1}	
from SMInvoiceDetail d
	inner join SMInvoiceHeader h on h.InvoiceNo=d.InvoiceNo
	left join MMBOMHeaderParmColumnValue cv on cv.BOMHeaderID=d.BOMHeaderID
	--inner join BDCustomer c on c.NCodeItemID=h.CustomerNCodeID	
	--left join BDNCode ncr on ncr.NCodeItemID=c.RegionNCodeID
	inner join dbo.MMItemBase i on i.NCodeItemID = d.ItemNCodeID
	left join dbo.BDNCode np on np.NCodeItemID = i.ItemPropertyNCodeID01 
where	h.IsCanceled = 0    and
        ( @ItemPropertyNCodeID01 is null or i.ItemPropertyNCodeID01 = @ItemPropertyNCodeID01 ) and
        ( @ItemNCodeID is null or d.ItemNCodeID = @ItemNCodeID ) and 
{2}
group by  {3}
", strColumns, strItems, strWhere, strGroupColumns);
            strValue = sbdetailsformat.ToString();
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strValue, paramList);

        }




        /// <summary>
        /// Sums amount and a fan count per item property and color over the date range. Grouping is
        /// fixed at property plus color. The date code, the region, property, item and creator
        /// filters and the color filter work as in SMInvoiceHeaderAnalyse_Item. The fan count reads
        /// up to two named columns.
        /// </summary>
        public DataTable SMInvoiceHeaderAnalyse_ItemProperyColor(DALExecuteArgs args, t_BigID RegionNCodeID, t_BigID ItemPropertyNCodeID01, t_BigID ItemNCodeID, t_nDesc BillItemColor, t_nDesc CreatedBy, t_Status StatisticsDateBy4Item, t_DTSmall BillDate, t_DTSmall BillDateTo, t_Bool GroupByRegion, t_Bool GroupByProperty, t_Bool GroupByItem, t_Bool GroupByItemColor, t_Bool ShowItemArea, t_Bool ShowItemQty, t_Bool ShowItemAmount, t_nDesc HColumnName, t_nDesc WColumnName, t_nDesc ColorColumnName, t_nDesc GlassFanCountColumnName, t_nDesc GauzeFanCountColumnName)
        {
            String strBeginDateColumn, strWhere;
            getBillDateColumnByStatisticsBy(StatisticsDateBy4Item, out strBeginDateColumn, out strWhere);
            BillItemColor.IsNullToEmpty();

            // ColorColumnName.Value is trimmed before quoting, so it must not be null.
            String strColorColumnName = QuoteColumnName(ColorColumnName.Value.Trim());
            String strDateWhere = "";

            // Codes 7 to 9 read detail date columns, and all other codes take the helper's header
            // column with "h." in front.
            if (StatisticsDateBy4Item.Value == 7)
            {
                strBeginDateColumn = "d.InStockTime";
            }
            else if (StatisticsDateBy4Item.Value == 8)
            {
                strBeginDateColumn = "d.OutStockPlanTime";
            }
            else if (StatisticsDateBy4Item.Value == 9)
            {
                strBeginDateColumn = "d.PlannedTime";
            }
            else
            {
                strBeginDateColumn = "h." + strBeginDateColumn;
            }

            string strFanQty = "";
            // Applied to each fan-count column: isnumeric guards the cast, so a text value counts
            // as 0.
            string strFormat = "(case when isnumeric ({0}) = 1 then cast({0} as int) else 0 end)";
            // After this, an empty or all-space name drops that column from the sum.
            GlassFanCountColumnName.IsNullToEmpty();
            GauzeFanCountColumnName.IsNullToEmpty();

            if (GlassFanCountColumnName.Value.Trim() != "")
            {
                strFanQty = strFanQty + String.Format(strFormat, QuoteColumnName(GlassFanCountColumnName.Value.Trim()));
            }

            if (GauzeFanCountColumnName.Value.Trim() != "")
            {
                if (strFanQty != "")
                {
                    strFanQty = strFanQty + " + ";
                }
                strFanQty = strFanQty + String.Format(strFormat, QuoteColumnName(GauzeFanCountColumnName.Value.Trim()));
            }

            // With both names the expression is (first + second) * d.InvoiceQty, so values 2 and 1
            // with quantity 3 give 9. With neither name it is 0, so the fan-count column sums
            // zeros.
            strFanQty = strFanQty != "" ? "(" + strFanQty + ") * d.InvoiceQty" : "0";

            if (strBeginDateColumn != "")
            {
                strDateWhere = String.Format(" {0} >= @BillDate and {0} < dateadd(day,1,@BillDateTo)", strBeginDateColumn);
            }
            if (strWhere != "")
            {
                strDateWhere = strDateWhere + strWhere;
            }

            String strValue = String.Empty;
            #region PutInParameter
            TSDbParameterCollection paramList = new TSDbParameterCollection();

            paramList.Add(new TSDbParameter("BillDate", BillDate));
            paramList.Add(new TSDbParameter("BillDateTo", BillDateTo));
            paramList.Add(new TSDbParameter("RegionNCodeID", RegionNCodeID));
            paramList.Add(new TSDbParameter("ItemPropertyNCodeID01", ItemPropertyNCodeID01));
            paramList.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            paramList.Add(new TSDbParameter("CreatedBy", CreatedBy));
            #endregion

            // The InvoiceQty alias here carries the fan-count sum, not d.InvoiceQty itself.
            String strItems = "sum(d.OriginalTotalAmount) as OriginalTotalAmount";
            strItems = strItems + ", sum( " + strFanQty + " ) as InvoiceQty";

            // Grouping always covers property and color, so select columns and group keys are
            // fixed.
            String strDataColumns = " i.ItemPropertyNCodeID01, np.NCodeName as ItemPropertyNCodeName ";
            String strColumns = " i.ItemPropertyNCodeID01, np.NCodeName ";
            strDataColumns = strDataColumns + ", nullif(" + strColorColumnName + ", '') as ItemColor ";
            strColumns = strColumns + ",  nullif(" + strColorColumnName + ", '')";

            String strColorWhere = "";
            // Uses the same contains match on the quoted color column as
            // SMInvoiceHeaderAnalyse_Item, with the text passed as a parameter.
            if (BillItemColor.Value != "")
            {
                strColorWhere = " and ( cv." + strColorColumnName + " like '%' + @BillItemColor + '%' )";
                paramList.Add(new TSDbParameter("BillItemColor", BillItemColor));
            }




            StringBuilder sb = new StringBuilder();
            // Here {0} holds the columns, {1} the amount and fan-count sums, {2} the date range
            // plus condition, {3} the color filter and {4} the group keys.
            sb.AppendFormat(@"
select {0}, 
{1}
	
from SMInvoiceDetail d
	inner join SMInvoiceHeader h on h.InvoiceNo=d.InvoiceNo
	left join MMBOMHeaderParmColumnValue cv on cv.BOMHeaderID=d.BOMHeaderID
	inner join BDCustomer c on c.NCodeItemID=h.CustomerNCodeID	
	left join BDNCode ncr on ncr.NCodeItemID=c.RegionNCodeID
	inner join dbo.MMItemBase i on i.NCodeItemID = d.ItemNCodeID
	left join dbo.BDNCode np on np.NCodeItemID = i.ItemPropertyNCodeID01 
where	h.IsCanceled = 0    and
	    ( {2} )  and
        ( @RegionNCodeID is null or c.RegionNCodeID = @RegionNCodeID )  and
        ( @ItemPropertyNCodeID01 is null or i.ItemPropertyNCodeID01 = @ItemPropertyNCodeID01 ) and
        ( @ItemNCodeID is null or d.ItemNCodeID = @ItemNCodeID ) and 
        ( @CreatedBy is null or h.CreatedBy = @CreatedBy ) 
{3}
group by  {4}
", strDataColumns, strItems, strDateWhere, strColorWhere, strColumns);
            strValue = sb.ToString();
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strValue, paramList);
        }

        /// <summary>
        /// Sums d.OriginalTotalAmount per customer, sales type, mark-user name, region name and
        /// month, for headers of InvoiceHeaderType 0 only. Date codes use the same override for 7
        /// to 9 as the item reports. The MakeBillEmpNCodeID argument is matched against
        /// h.MarkUserNCodeID.
        /// </summary>
        public DataTable SMInvoiceHeaderAnalyse_CustomerSalesType4Month(DALExecuteArgs args, t_BigID CustomerNCodeID, t_BigID RegionNCodeID, t_BigID MakeBillEmpNCodeID, t_BigID SalesTypeNCodeID, t_Status StatisticsDateBy4Item, t_DTSmall BillDate, t_DTSmall BillDateTo)
        {
            String strBeginDateColumn, strWhere;
            getBillDateColumnByStatisticsBy(StatisticsDateBy4Item, out strBeginDateColumn, out strWhere);

            // Codes 7 to 9 choose detail date columns, and every other code takes the helper's
            // header column with "h." in front.
            if (StatisticsDateBy4Item.Value == 7)
            {
                strBeginDateColumn = "d.InStockTime";
            }
            else if (StatisticsDateBy4Item.Value == 8)
            {
                strBeginDateColumn = "d.OutStockPlanTime";
            }
            else if (StatisticsDateBy4Item.Value == 9)
            {
                strBeginDateColumn = "d.PlannedTime";
            }
            else
            {
                strBeginDateColumn = "h." + strBeginDateColumn;
            }

            String strValue = String.Empty;
            #region PutInParameter
            TSDbParameterCollection paramList = new TSDbParameterCollection();

            paramList.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
            paramList.Add(new TSDbParameter("RegionNCodeID", RegionNCodeID));
            paramList.Add(new TSDbParameter("MakeBillEmpNCodeID", MakeBillEmpNCodeID));
            paramList.Add(new TSDbParameter("SalesTypeNCodeID", SalesTypeNCodeID));
            paramList.Add(new TSDbParameter("BillDate", BillDate));
            paramList.Add(new TSDbParameter("BillDateTo", BillDateTo));
            #endregion

            // Formatted directly with String.Format. {0} is the qualified date column, used in the
            // filter, the select list and GROUP BY, and {1} is the status condition. Each date
            // bound is skipped when its parameter is null, so the range can be open on either
            // side. Mark users and regions are grouped by name, so two with the same name share a
            // row. The month key is the dbo.FN_DateFormat call, repeated in GROUP BY.
            strValue = String.Format(@"
select c.NCode as CustomerNCode, c.NCodeName as CustomerNCodeName, 
    h.SalesTypeNCodeID, ns.NCode as SalesTypeNCode, ns.NCodeName as SalesTypeNCodeName, 
    e.NCodeName as MarkUserNCodeName,
    nr.NCodeName as RegionNCodeName,
    sum( d.OriginalTotalAmount ) as InvoiceAmount,
    (dbo.FN_DateFormat({0},'yyyy-MM')) as BillDateMonth	
from SMInvoiceDetail d
    inner join SMInvoiceHeader h on
        d.InvoiceNo = h.InvoiceNo
    left join BDEmployee e on 
        h.MarkUserNCodeID = e.NCodeItemID 
    left join BDNCode ns on 
        h.SalesTypeNCodeID = ns.NCodeItemID
    inner join BDCustomer c on 
        h.CustomerNCodeID = c.NCodeItemID 
    left join BDNCode nr on
        c.RegionNCodeID = nr.NCodeItemID
where h.IsCanceled = 0 and h.InvoiceHeaderType = 0 and 
    ( @BillDate is null or {0} >= @BillDate) and 
    ( @BillDateTo is null or {0} < dateadd(day, 1, @BillDateTo)) and
    ( @CustomerNCodeID is null or h.CustomerNCodeID = @CustomerNCodeID  ) and 
    ( @RegionNCodeID is null or c.RegionNCodeID = @RegionNCodeID  ) and 
    ( @MakeBillEmpNCodeID is null or h.MarkUserNCodeID = @MakeBillEmpNCodeID  ) and 
    ( @SalesTypeNCodeID is null or h.SalesTypeNCodeID = @SalesTypeNCodeID  )
    {1}
group by c.NCode, c.NCodeName ,
    h.SalesTypeNCodeID, ns.NCode, ns.NCodeName,
    e.NCodeName, 
    nr.NCodeName,
    dbo.FN_DateFormat({0},'yyyy-MM')
", strBeginDateColumn, strWhere);
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strValue, paramList);
        }

		/// <summary>
		/// Has nothing to set up, because the class keeps no state between calls.
		/// </summary>
		public DALAMSMInvoiceHeaderAnalyse()
		{
		}

    }
}
