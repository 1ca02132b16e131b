/*
 * Builds and runs SQL report queries over sales headers in SM2XMainHeader, their detail lines,
 * customers, employees and invoice headers, and returns each result as a DataTable. Five of the
 * six queries first call StatisticsDateBy4Material_Condition, which picks the header date column
 * that the date-range or fiscal-year filter uses. That column name, and sometimes an extra
 * condition, is spliced into the SQL with string.Format, while every caller value is passed as a
 * named TSDbParameter. Each query runs through DBHelper.ExecuteQueryUnCommitted with the caller's
 * args, and the class holds no state between calls.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALAM;

namespace ZENROVIO.DALMSSQLAM
{
    public class DALAMSMMaterialHeaderAnalyse : IDALAMSMMaterialHeaderAnalyse
    {
        #region 库存流水账

        /// <summary>
        /// 库存流水账
        /// </summary>
        public DataTable SMMaterialHeaderAnalyse_CustomCurrent(DALExecuteArgs args, t_DTSmall BillDate, t_DTSmall BillDateTO,
            t_BigID CustomerNCodeID, t_Status ApproveStatus, t_Status StatisticsDateBy4Material, t_Status StatisticsBy4Material)
        {

            // Returns one row per joined detail line, so a header with several detail lines
            // repeats its header columns. A header with no detail line still gives one row with
            // null item columns, because the join is a left join and the WHERE tests only header
            // columns. Qty is divided by 10000, and BoardSum and StatisticsLengths by 1000, each
            // rounded to two places; for example, Qty 25000 gives 2.50. {0} takes the date column
            // and {1} takes a bare predicate, which sits between two ands.
            string sSql = @"select convert(varchar(10), BillDate , 120) as BillDate, h.BillNo,h.StatisticsDate,d.ItemNCode,d.ItemNCodeName1,
convert(decimal(18,2), d.Qty / 10000.0) as [Qty] ,h.OuterSheetID, CONVERT(decimal(18,2), h.BoardSum / 1000.0) as BoardSum, 
c.CustomerNCode as CustomerLongName,k.EmployeeNCode + ' ' + k.EmployeeName as OrderedByEmployeeName,
k1.EmployeeNCode + ' ' + k1.EmployeeName as MakeBillEmpName,
CONVERT(DECIMAL(18,2),h.StatisticsLengths/1000.0) as [StatisticsLengths],
CONVERT(DECIMAL(18,4),h.StatisticsSQUARE) as [StatisticsSQUARE],
h.ApplyPlaceCode
from SM2XMainHeader h left join SM2XMainDetail d on h.AutoID = d.HeaderInterID 
left join SysPlanCustomerList c on h.CustomerNCodeID = c.AutoID
left join SysEmployeeList k on k.AutoID = h.OrderedByEmpNCodeID 
left join SysEmployeeList k1 on k1.AutoID = h.MakeBillEmpNCodeID 
where h.{0} >= @BillDate and h.{0} <= @BillDateTO and {1} and h.CustomerNCodeID = @CustomerNCodeID and h.ApproveStatus = @ApproveStatus ";

            string sSql_TimeKey;
            string sSql_StatisticsDate;

            // Only the column name is kept from this call. The switch below replaces the
            // condition, because the helper's text begins with "and" and would not fit the "and
            // {1} and" slot.
            StatisticsDateBy4Material_Condition(StatisticsDateBy4Material, out sSql_TimeKey, out sSql_StatisticsDate);
            StatisticsBy4Material.IsNullToZero();
            // Values 2 to 5 add one header flag test, and 0, 1 or any other value give the
            // always-true 1=1. Case 4 adds h.ApproveStatus = 2 on top of the ApproveStatus
            // parameter, so with any other parameter value no rows match.
            switch (StatisticsBy4Material.Value)
            {
                case 2:
                    sSql_StatisticsDate = " h.BillVersionDone = 1";
                    break;
                case 3:
                    sSql_StatisticsDate = "1=1";
                    break;
                case 4:
                    sSql_StatisticsDate = " h.ApproveStatus = 2";
                    break;
                case 5:
                    sSql_StatisticsDate = " h.IsAllowOutStock = 1";
                    break;
                default:
                    sSql_StatisticsDate = "1=1";
                    break;
            }

            TSDbParameterCollection pList = new TSDbParameterCollection();
            pList.Add(new TSDbParameter("BillDate", BillDate));
            pList.Add(new TSDbParameter("BillDateTO", BillDateTO));
            pList.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
            pList.Add(new TSDbParameter("ApproveStatus", ApproveStatus));

            // Only fixed strings from the helper and the switch are formatted into the SQL text,
            // and caller values travel as parameters.
            sSql = string.Format(sSql, sSql_TimeKey, sSql_StatisticsDate);

            return DBHelper.ExecuteQueryUnCommitted(args, sSql, pList);


        }

        /// <summary>
        /// Maps a status code to the header date column used by range or year filters: 2 gives
        /// VersionDoneTime, 3 AllowProduceTime, 4 ApproveTime, 5 AllowOutStockTime and 6
        /// InvoiceOutStockTime. Code 1, null and any unlisted code give BillDate. The second output
        /// is a matching extra condition that begins with "and", or an empty string for codes
        /// outside 2 to 6.
        /// </summary>
        private void StatisticsDateBy4Material_Condition(t_Status StatisticsDateBy4Material,
            out string sSql, out string sSql_StatisticsDate)
        {
            // Value is a nullable byte, so null matches no case and falls through with the
            // BillDate default set below.
            byte? StatisticsDateBy4Material_ = StatisticsDateBy4Material.Value;
            sSql = "BillDate";
            switch (StatisticsDateBy4Material_)
            {
                case 1:
                    sSql = "BillDate";
                    break;
                case 2:
                    sSql = "VersionDoneTime";
                    break;
                case 3:
                    sSql = "AllowProduceTime";
                    break;
                case 4:
                    sSql = "ApproveTime";
                    break;
                case 5:
                    sSql = "AllowOutStockTime";
                    break;
                case 6:
                    sSql = "InvoiceOutStockTime";
                    break;
            }

            // Codes 5 and 6 both yield the IsAllowOutStock condition. Callers that have a {1} slot
            // right after the date range place this text there as is.
            sSql_StatisticsDate = "";
            if (StatisticsDateBy4Material_ == 2)
                sSql_StatisticsDate = " and h.BillVersionDone=1 ";
            else if (StatisticsDateBy4Material_ == 3)
                sSql_StatisticsDate = " and h.IsAllowProduce=1 ";
            else if (StatisticsDateBy4Material_ == 4)
                sSql_StatisticsDate = " and h.ApproveStatus=2 ";
            else if (StatisticsDateBy4Material_ == 5)
                sSql_StatisticsDate = " and h.IsAllowOutStock=1 ";
            else if (StatisticsDateBy4Material_ == 6)
                sSql_StatisticsDate = " and h.IsAllowOutStock=1 ";
        }

        public DataTable SMMaterialHeaderAnalyse_GetStartDateBalanceAmount(DALExecuteArgs args, t_DTSmall BillDate, t_BigID CustomerNCodeID)
        {
            // Computes a customer's opening balance from invoice headers of type 1 dated strictly
            // before BillDate. Rows with PreferenceBill 21 add payment minus invoice amount, and
            // all others add invoice minus received amount; for example, invoice 500 with 200
            // received adds 300. When no invoice matches, SUM still returns one row, holding null.
            string sSql = @"
select 
    sum( case when h.PreferenceBill = 21 then (h.OriginalPaymentAmount - h.OriginalInvoiceAmount) else
        ( h.OriginalInvoiceAmount - h.OriginalReceivedAmount ) end ) as StartDateBalanceAmount
from SMInvoiceHeader h
where h.CustomerNCodeID = @CustomerNCodeID and h.InvoiceHeaderType = 1 and
    h.BillDate < @BillDate
";

            TSDbParameterCollection pList = new TSDbParameterCollection();

            pList.Add(new TSDbParameter("BillDate", BillDate)); // 按单据日期统计 可以的
            pList.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));

            return DBHelper.ExecuteQueryUnCommitted(args, sSql, pList);
        }

        public DataTable SMMaterialHeaderAnalyse_SumToCustomCurrent(DALExecuteArgs args, t_DTSmall BillDate, t_DTSmall BillDateTO,
            t_BigID CustomerNCodeID, t_Status ApproveStatus, t_Status StatisticsDateBy4Material, t_BigID MakeBillEmpNCodeID)
        {

            #region 总计

            // Totals cover the same header range and filters as
            // SMMaterialHeaderAnalyse_CustomCurrent, but without its flag predicate. Detail
            // quantities are summed per header in the derived table first, so each header joins at
            // most one row and header sums such as BoardSum are not counted once per detail line.
            // The sums come back in stored units, without the division applied in the listing.
            string sSql = @"select sum(h.BoardSum) as BTotalSum, sum(h.StatisticsLengths) as LengthsSum,
sum(d.Qty) as [QtyTotalSum] ,sum(h.StatisticsSQUARE) as [SQUARETotalSum] from SM2XMainHeader h left join (select HeaderInterID, sum(Qty) as Qty from SM2XMainDetail group by HeaderInterID) d on h.AutoID = d.HeaderInterID where h.{0} >= @BillDate and h.{0} <= @BillDateTO and h.CustomerNCodeID = @CustomerNCodeID and h.ApproveStatus = @ApproveStatus ";

            string sSql_StatisticsDate;
            string sSql_TimeKey;

            StatisticsDateBy4Material_Condition(StatisticsDateBy4Material, out sSql_TimeKey, out sSql_StatisticsDate);
            TSDbParameterCollection pList = new TSDbParameterCollection();
            pList.Add(new TSDbParameter("BillDate", BillDate));
            pList.Add(new TSDbParameter("BillDateTO", BillDateTO));
            pList.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
            pList.Add(new TSDbParameter("ApproveStatus", ApproveStatus));
            pList.Add(new TSDbParameter("MakeBillEmpNCodeID", MakeBillEmpNCodeID));
            // This SQL has only a {0} slot, so only the date column name from the helper is
            // substituted.
            sSql = string.Format(sSql, sSql_TimeKey);
            #endregion

            return DBHelper.ExecuteQueryUnCommitted(args, sSql, pList);
        }


        #endregion

        #region 销售毛利表

        /// <summary>
        /// 销售毛利表
        /// </summary>
        public DataTable DALSMMaterialHeaderAnalyse_ProfitReport(DALExecuteArgs args, t_Status StatisticsDateBy4Material,
            t_ID FiscalYear, t_BigID CustomerNCodeID)
        {

            // Groups by BillDate, customer, both employees and ApplyPlaceCode, and gives BoardSum
            // and StatisticsSQUARE totals per group. The year filter applies to the column chosen
            // by StatisticsDateBy4Material, while the grouped and returned date is always
            // BillDate. No approval status filter applies here.
            string sSql = @"SELECT convert(varchar(10), h.BillDate , 120) as BillDate, sum(h.BoardSum) as BoardSum, 
  s.CustomerNCode as CustomerLongName, k.EmployeeNCode + ' ' + k.EmployeeName as OrderedByEmployeeName,
  k1.EmployeeNCode + ' ' + k1.EmployeeName as MakeBillEmpName,
  sum(h.StatisticsSQUARE) as [StatisticsSQUARE], h.ApplyPlaceCode ,
  h.CustomerNCodeID, h.OrderedByEmpNCodeID, h.MakeBillEmpNCodeID
FROM  SM2XMainHeader h 
left join   SysPlanCustomerList s on h.CustomerNCodeID = s.AutoID 
left join SysEmployeeList k on k.AutoID = h.OrderedByEmpNCodeID 
left join SysEmployeeList k1 on k1.AutoID = h.MakeBillEmpNCodeID
where YEAR(h.{0}) = @FiscalYear and h.CustomerNCodeID = @CustomerNCodeID 
group by
  h.BillDate , 
  s.CustomerNCode, k.EmployeeNCode , k.EmployeeName  ,
  k1.EmployeeNCode , k1.EmployeeName  ,
  h.ApplyPlaceCode, h.CustomerNCodeID, h.OrderedByEmpNCodeID,h.MakeBillEmpNCodeID ";

            TSDbParameterCollection pList = new TSDbParameterCollection();
            pList.Add(new TSDbParameter("FiscalYear", FiscalYear));
            pList.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));

            string sSql_StatisticsDate;
            string sKey;

            StatisticsDateBy4Material_Condition(StatisticsDateBy4Material, out sKey, out sSql_StatisticsDate);
            sSql = string.Format(sSql, sKey);

            return DBHelper.ExecuteQueryUnCommitted(args, sSql, pList);

        }

        #endregion

        #region 客户销售汇总 按客户计算小计
        /// <summary>
        /// 客户销售汇总 按客户计算小计
        /// </summary>
        public DataTable SMMaterialHeaderAnalyse_CustomTotalSales(DALExecuteArgs args, t_BigID RegionNCodeID,
            t_BigID CustomerNCodeID, t_Status ItemType, t_Status StatisticsDateBy4Material, t_DTSmall BillDate, t_DTSmall BillDateTO
            , t_BigID MakeBillEmpNCodeID)
        {
            string sSql;
            TSDbParameterCollection pList;
            {
                #region 客户销售汇总

                // Totals per item code and name for headers with ApproveStatus 2 whose chosen date
                // column falls in the range; {1} receives the helper's "and ..." condition. A
                // CustomerNCodeID of 0 switches to the region, so headers in RegionNCodeID match,
                // along with headers whose own customer id is 0. A MakeBillEmpNCodeID of 0 means
                // any bill maker. Because d.ItemType is tested in the WHERE, headers without a
                // matching detail line drop out despite the left join.
                sSql = @"select sum(h.BoardSum) as CustomTotalSum,
d.ItemNCode, d.ItemNCodeName1,
 sum(d.Qty) as [QtyTotalSum],
sum(h.StatisticsSQUARE) as [StatisticsSQUARETotalSum]
from SM2XMainHeader h left join SM2XMainDetail d on h.AutoID = d.HeaderInterID 
left join SysPlanCustomerList c on h.CustomerNCodeID = c.AutoID
where h.{0} >= @BillDate and h.{0} <= @BillDateTO {1} 
and (h.CustomerNCodeID = @CustomerNCodeID or (@CustomerNCodeID = 0 and h.RegionNCodeID = @RegionNCodeID)) 
and h.ApproveStatus = 2 
and d.ItemType = @ItemType 
and (@MakeBillEmpNCodeID = 0 or h.MakeBillEmpNCodeID = @MakeBillEmpNCodeID) 
group by d.ItemNCode, d.ItemNCodeName1  ";

                string sSql_StatisticsDate;
                string sSql_TimeKey;

                StatisticsDateBy4Material_Condition(StatisticsDateBy4Material, out sSql_TimeKey, out sSql_StatisticsDate);
                pList = new TSDbParameterCollection();

                pList.Add(new TSDbParameter("RegionNCodeID", RegionNCodeID));
                pList.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
                pList.Add(new TSDbParameter("ItemType", ItemType));
                pList.Add(new TSDbParameter("StatisticsDateBy4Material", StatisticsDateBy4Material));
                pList.Add(new TSDbParameter("BillDate", BillDate));
                pList.Add(new TSDbParameter("BillDateTO", BillDateTO));
                pList.Add(new TSDbParameter("MakeBillEmpNCodeID", MakeBillEmpNCodeID));

                sSql = string.Format(sSql, sSql_TimeKey, sSql_StatisticsDate);

                #endregion
            }

            return DBHelper.ExecuteQueryUnCommitted(args, sSql, pList);
        }

        #endregion

        #region 客户销售年报汇总 按客户计算小计
        /// <summary>
        /// 客户销售年报汇总 按客户计算小计
        /// </summary>
        public DataTable SMMateriaHeaderAnalyse_CustomerSalesYearReport(DALExecuteArgs args, t_Status StatisticsDateBy4Material, t_ID FiscalYear,
            t_BigID CustomerNCodeID)
        {

            // Monthly totals per customer and item for headers with ApproveStatus 2. The year
            // filter uses the chosen column, but grouping and ordering by year and month always
            // use MeterialApprovedTime. A returned FiscalYear can therefore differ from
            // @FiscalYear when those two dates fall in different years.
            string sSql = @"SELECT  sum(h.BoardSum) as [CustomMonthTotalSum],
YEAR(h.MeterialApprovedTime) as FiscalYear,
MONTH(h.MeterialApprovedTime) as [StatisticsMonth],
  s.CustomerNCode as CustomerLongName,
  d.ItemNCode, d.ItemNCodeName1,
  sum(d.Qty) as [QtyTotalSum]
FROM    SM2XMainHeader h 
left join SM2XMainDetail d on h.AutoID = d.HeaderInterID 
left join SysPlanCustomerList s on h.CustomerNCodeID = s.AutoID 
where YEAR(h.{0}) = @FiscalYear and h.CustomerNCodeID = @CustomerNCodeID and h.ApproveStatus = 2 
group by YEAR(h.MeterialApprovedTime), MONTH(h.MeterialApprovedTime) ,
  s.CustomerNCode  , d.ItemNCode, d.ItemNCodeName1
order by 
YEAR(h.MeterialApprovedTime), MONTH(h.MeterialApprovedTime) ,
  s.CustomerNCode  , d.ItemNCode, d.ItemNCodeName1";

            TSDbParameterCollection pList = new TSDbParameterCollection();

            string sSql_StatisticsDate;
            string sSql_TimeKey;

            pList.Add(new TSDbParameter("FiscalYear", FiscalYear));
            pList.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));

            StatisticsDateBy4Material_Condition(StatisticsDateBy4Material, out sSql_TimeKey, out sSql_StatisticsDate);
            sSql = string.Format(sSql, sSql_TimeKey);


            return DBHelper.ExecuteQueryUnCommitted(args, sSql, pList);
        }

        #endregion

        #region 物料按规格小计
        /// <summary>
        /// 物料按规格小计
        /// </summary>
        public DataTable SMMaterialHeaderAnalyse_MaterialTotalSales(DALExecuteArgs args, t_Status ItemType,
            t_BigID MeterialSeriesNCodeID, t_nDesc MaterialItemNCodeName, t_nCode ItemNCode,
            t_Status StatisticsDateBy4Material, t_DTSmall BillDate, t_DTSmall BillDateTO, t_BigID CustomerNCodeID)
        {

            #region 物料汇总

            // Quantity and area totals per series item code and sales item for approved headers,
            // where the series info is joined on both item code and the header's region. Rows must
            // match the exact ItemNCode, the series id, and a name that contains
            // MaterialItemNCodeName through LIKE '%'+x+'%'. A CustomerNCodeID of 0 or below means
            // all customers. Because the m columns are tested in the WHERE, items without a series
            // row are left out.
            string sSql = @"select sum(d.Qty) as QtyTotalSum ,m.MaterialItemNCode ,
                    d.ItemNCode, d.ItemNCodeName1, 
sum(h.StatisticsSQUARE) as [StatisticsSQUARETotalSum] from SM2XMainHeader h left join SM2XMainDetail d on h.AutoID = d.HeaderInterID 
left join IPEX_MeterialSeriesItemsInfo m on d.ItemNCode = m.MeterialCode AND h.RegionNCodeID = m.RegionNCodeID
where h.{0} >= @BillDate and h.{0} <= @BillDateTO {1} and ApproveStatus = 2 
and d.ItemType = @ItemType and m.MeterialSeriesNCodeID = @MeterialSeriesNCodeID
and m.MaterialItemNCodeName like '%'+@MaterialItemNCodeName+'%'
and d.ItemNCode = @ItemNCode
and (@CustomerNCodeID <= 0 or h.CustomerNCodeID = @CustomerNCodeID)
group by m.MaterialItemNCode ,d.ItemNCode,d.ItemNCodeName1  ";

            string sSql_StatisticsDate;
            string sSql_TimeKey;

            StatisticsDateBy4Material_Condition(StatisticsDateBy4Material, out sSql_TimeKey, out sSql_StatisticsDate);
            TSDbParameterCollection pList = new TSDbParameterCollection();
            pList.Add(new TSDbParameter("ItemType", ItemType));
            pList.Add(new TSDbParameter("MeterialSeriesNCodeID", MeterialSeriesNCodeID));
            pList.Add(new TSDbParameter("MaterialItemNCodeName", MaterialItemNCodeName));
            pList.Add(new TSDbParameter("ItemNCode", ItemNCode));
            pList.Add(new TSDbParameter("StatisticsDateBy4Material", StatisticsDateBy4Material));
            pList.Add(new TSDbParameter("BillDate", BillDate));
            pList.Add(new TSDbParameter("BillDateTO", BillDateTO));
            pList.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));

            // {1} receives the helper's "and ..." condition, which is placed just before "and
            // ApproveStatus = 2".
            sSql = string.Format(sSql, sSql_TimeKey, sSql_StatisticsDate);

            #endregion


            return DBHelper.ExecuteQueryUnCommitted(args, sSql, pList);
        }

        #endregion
    }
}
