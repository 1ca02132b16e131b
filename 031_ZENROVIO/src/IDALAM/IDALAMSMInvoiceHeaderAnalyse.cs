/*
 * Declares the invoice-analysis queries that DataOpeartion.CreateSMInvoiceHeaderAnalyse hands out.
 * Each query takes a DALExecuteArgs first and returns a DataTable, except
 * GetColumnNameByParmCodeContent, which hands its result back through an out parameter. Filters
 * arrive as typed wrapper values such as t_BigID, t_Status and t_DTSmall, and most date ranges
 * come as a BillDate and BillDateTo pair. Several queries take column names as t_nDesc values, the
 * same type GetColumnNameByParmCodeContent writes out, so a name looked up there can be passed on.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;
namespace ZENROVIO.IDALAM
{
    /// <summary>
    /// The factory creates the implementation from the class name DALAMSMInvoiceHeaderAnalyse in
    /// the ZENROVIO.DALMSSQLAM assembly, so that type must keep this name and namespace to be
    /// found.
    /// </summary>
    public interface IDALAMSMInvoiceHeaderAnalyse
    {
        /// <summary>
        /// Takes StatisticsBy, the BillDate to BillDateTo range, a manager filter and a department
        /// filter, plus two further status switches, OutStockStatus and CalTargetAmountStatus.
        /// </summary>
        DataTable SMInvoiceHeaderAnalyse_MarkUserMonth(DALExecuteArgs args, t_Status StatisticsBy, t_DTSmall BillDate,
                                                                            t_DTSmall BillDateTo, t_BigID MarkUserNCodeID, t_BigID DepartmentNCodeID,
                                                                            t_Status OutStockStatus,
                                                                            t_Status CalTargetAmountStatus);

        /// <summary>
        /// 查找所有使用中的二级地区，根据客户经理的部门，客户经理的工号（修改人员工号）进行查询,以及支持时间检索
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        DataTable SMInvoiceHeaderAnalyse_RegionMonth(DALExecuteArgs args, t_Status StatisticsBy, t_DTSmall BillDate,
                                                                                t_DTSmall BillDateTo, t_BigID RegionNCodeID, t_Status RegionNCodeLevel,
                                                                                t_Status RegionNCodeLevelTo, DataTable dtRegion, t_BigID MarkUserNCodeID);

        /// <summary>
        /// CustomerRegionMonth and CustomerRegionFactorySeriesLeve take the same parameter list,
        /// ending in HColumnName and WColumnName. Field4StatisticsSum and StatisticsDateBy sit
        /// alongside the customer, region, department, manager and bill-maker ID filters.
        /// </summary>
        DataTable SMInvoiceHeaderAnalyse_CustomerRegionMonth(DALExecuteArgs args, t_BigID CustomerNCodeID, t_BigID RegionNCodeID, t_Status Field4StatisticsSum,
                                                                             t_Status StatisticsDateBy, t_DTSmall BillDate,
                                                                             t_DTSmall BillDateTo, t_BigID DepartmentNCodeID, t_BigID MarkUserNCodeID,
                                                                             t_BigID MakeBillEmpNCodeID, t_nDesc HColumnName, t_nDesc WColumnName);

        /// <summary>
        /// Takes the same filters as CustomerRegionMonth but no column names, so no column-name
        /// lookup has to feed into it.
        /// </summary>
        DataTable SMInvoiceHeaderAnalyse_CustomerRegionItemProperty(DALExecuteArgs args, t_BigID CustomerNCodeID, t_BigID RegionNCodeID, t_Status Field4StatisticsSum, t_Status StatisticsDateBy, t_DTSmall BillDate,
                                                                             t_DTSmall BillDateTo, t_BigID DepartmentNCodeID, t_BigID MarkUserNCodeID,
                                                                             t_BigID MakeBillEmpNCodeID);

        /// <summary>
        /// Its parameters match CustomerRegionMonth one for one, HColumnName and WColumnName
        /// included.
        /// </summary>
        DataTable SMInvoiceHeaderAnalyse_CustomerRegionFactorySeriesLeve(DALExecuteArgs args, t_BigID CustomerNCodeID, t_BigID RegionNCodeID, t_Status Field4StatisticsSum, t_Status StatisticsDateBy, t_DTSmall BillDate,
                                                                             t_DTSmall BillDateTo, t_BigID DepartmentNCodeID, t_BigID MarkUserNCodeID,
                                                                             t_BigID MakeBillEmpNCodeID, t_nDesc HColumnName, t_nDesc WColumnName);

        /// <summary>
        /// This query and MonthFactorySeriesLeve select a single FiscalYear instead of a BillDate
        /// to BillDateTo range, and neither takes Field4StatisticsSum.
        /// </summary>
        DataTable SMInvoiceHeaderAnalyse_MonthItemProperty(DALExecuteArgs args, t_BigID CustomerNCodeID, t_BigID RegionNCodeID, t_Status StatisticsDateBy, t_ID FiscalYear, 
                                                                            t_BigID DepartmentNCodeID,t_BigID MarkUserNCodeID,
                                                                            t_BigID MakeBillEmpNCodeID);
        /// <summary>
        /// Takes the same filters as MonthItemProperty, followed by the two column names
        /// HColumnName and WColumnName.
        /// </summary>
        DataTable SMInvoiceHeaderAnalyse_MonthFactorySeriesLeve(DALExecuteArgs args, t_BigID CustomerNCodeID, t_BigID RegionNCodeID, t_Status StatisticsDateBy, t_ID FiscalYear,
                                                                            t_BigID DepartmentNCodeID,t_BigID MarkUserNCodeID,
                                                                            t_BigID MakeBillEmpNCodeID, t_nDesc HColumnName, t_nDesc WColumnName);
        /// <summary>
        /// One of two overloads. This one narrows by a RegionNCodeLevel to RegionNCodeLevelTo pair,
        /// the same pair RegionMonth accepts together with its dtRegion table. The overload below
        /// takes nothing beyond args.
        /// </summary>
        DataTable GetRegion(DALExecuteArgs args, t_Status RegionNCodeLevel, t_Status RegionNCodeLevelTo);

        DataTable GetRegion(DALExecuteArgs args);

        /// <summary>
        /// 返回所属的项目类型列并记录起列名到out变量
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ColumnName"></param>
        /// <param name="ParmCodeContent"></param>
        void GetColumnNameByParmCodeContent(DALExecuteArgs args, out t_nDesc ColumnName, t_Code ParmCodeContent);
        
        /// <summary>
        /// Takes the filters of CustomerRegionItemProperty minus Field4StatisticsSum, so both can
        /// be called with one set of customer, region, date, department, manager and bill-maker
        /// values.
        /// </summary>
        DataTable GetAllUsedItemProperty(DALExecuteArgs args, t_BigID CustomerNCodeID, t_BigID RegionNCodeID, t_Status StatisticsDateBy, t_DTSmall BillDate,
                                                                            t_DTSmall BillDateTo, t_BigID DepartmentNCodeID,
                                                                            t_BigID MarkUserNCodeID,
                                                                            t_BigID MakeBillEmpNCodeID);

        #region 型材查询页面下的统制

        /// <summary>
        /// 统计查询结果，按 销售地区的大小统计
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        DataTable SMInvoiceHeaderAnalyse_Item(DALExecuteArgs args, t_BigID regionNCodeID,
                                      t_BigID itemPropertyNCodeID01, t_BigID itemNCodeID, t_nDesc ItemColor,
                                      t_nDesc CreatedBy, t_Status StatisticsDateBy4Item, t_DTSmall billDate, t_DTSmall billDateTo,
                                      t_Bool groupByRegion, t_Bool groupByProperty, t_Bool groupByItem, t_Bool groupByItemColor,
                                      t_Bool showItemArea, t_Bool showItemQty, t_Bool showItemAmount, t_nDesc hColumnName, t_nDesc wColumnName, t_nDesc colorColumnName);
        
        


        /// <summary>
        /// 型材出入库 分月统计，通过其它函数获取月份等信息来调用此方法
        /// 在此类也存在
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        DataTable SMInvoiceDetailsAnalyse_ItemInOutMonth(DALExecuteArgs args, t_BigID itemPropertyNCodeID01, t_BigID itemNCodeID,
                                                                           t_DTSmall BillDate, t_DTSmall BillDateTo,
                                                                           t_Bool groupByProperty, t_Bool groupByItem, t_Bool showItemQty, t_Bool showItemArea,
                                                                           t_nDesc HColumnName, t_nDesc WColumnName, t_nDesc ColorColumnName, int iQueryType);

        /// <summary>
        /// Takes every parameter of SMInvoiceHeaderAnalyse_Item in the same order, then adds
        /// GlassFanCountColumnName and GauzeFanCountColumnName, so a caller needs five column names
        /// in all for this query.
        /// </summary>
        DataTable SMInvoiceHeaderAnalyse_ItemProperyColor(DALExecuteArgs args, t_BigID regionNCodeID,
                                      t_BigID itemPropertyNCodeID01, t_BigID itemNCodeID, t_nDesc ItemColor,
                                      t_nDesc CreatedBy, t_Status StatisticsDateBy4Item, t_DTSmall billDate, t_DTSmall billDateTo,
                                      t_Bool groupByRegion, t_Bool groupByProperty, t_Bool groupByItem, t_Bool groupByItemColor,
                                      t_Bool showItemArea, t_Bool showItemQty, t_Bool showItemAmount, t_nDesc hColumnName, t_nDesc wColumnName, t_nDesc colorColumnName,t_nDesc GlassFanCountColumnName, t_nDesc GauzeFanCountColumnName);

        /// <summary>
        /// Unlike the other customer queries, this one filters by SalesTypeNCodeID and pairs
        /// StatisticsDateBy4Item with the date range. It takes no department filter, no manager
        /// filter and no column names.
        /// </summary>
        DataTable SMInvoiceHeaderAnalyse_CustomerSalesType4Month(DALExecuteArgs args, t_BigID CustomerNCodeID, t_BigID RegionNCodeID, t_BigID MakeBillEmpNCodeID,
                                                                                     t_BigID SalesTypeNCodeID, t_Status StatisticsDateBy4Item, t_DTSmall BillDate, t_DTSmall BillDateTo);
        #endregion
    }
}
