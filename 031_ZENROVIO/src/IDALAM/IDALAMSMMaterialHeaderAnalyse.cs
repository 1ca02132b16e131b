using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;
namespace ZENROVIO.IDALAM
{
    /// <summary>
    /// Material sales, customer account and profit reports; dates bound the period and the status
    /// arguments choose the date field and grouping.
    /// </summary>
    public interface IDALAMSMMaterialHeaderAnalyse
    {
        /// <summary>
        /// 按期间统计打单的情况
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BillDate"></param>
        /// <param name="BillDateTO"></param>
        /// <param name="CustomerNCodeID"></param>
        /// <param name="ApproveStatus"></param>
        /// <param name="StatisticsDateBy4Material"></param>
        /// <param name="StatisticsBy4Material"></param>
        /// <returns></returns>
        DataTable SMMaterialHeaderAnalyse_CustomCurrent(DALExecuteArgs args, t_DTSmall BillDate,
            t_DTSmall BillDateTO, t_BigID CustomerNCodeID, t_Status ApproveStatus, t_Status StatisticsDateBy4Material, t_Status StatisticsBy4Material);

        /// <summary>
        /// 期初余额金额
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BillDate"></param>
        /// <returns></returns>
        DataTable SMMaterialHeaderAnalyse_GetStartDateBalanceAmount(DALExecuteArgs args, t_DTSmall BillDate, t_BigID CustomerNCodeID);

        /// <summary>
        /// 按期间统计打单的情况
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BillDate"></param>
        /// <param name="BillDateTO"></param>
        /// <param name="CustomerNCodeID"></param>
        /// <param name="ApproveStatus"></param>
        /// <param name="StatisticsDateBy4Material"></param>
        /// <param name="MakeBillEmpNCodeID"></param>
        /// <returns></returns>
        DataTable SMMaterialHeaderAnalyse_SumToCustomCurrent(DALExecuteArgs args, t_DTSmall BillDate,
            t_DTSmall BillDateTO, t_BigID CustomerNCodeID, t_Status ApproveStatus, t_Status StatisticsDateBy4Material, t_BigID MakeBillEmpNCodeID);
        
        /// <summary>
        /// 客户考利润报表
        /// </summary>
        /// <returns></returns>
        DataTable DALSMMaterialHeaderAnalyse_ProfitReport(DALExecuteArgs args, t_Status StatisticsDateBy4Material, t_ID FiscalYear, t_BigID CustomerNCodeID);

        /// <summary>
        /// 客户对账分析,按客户总销售额情况统计
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BillDate"></param>
        /// <param name="BillDateTO"></param>
        /// <param name="ItemType"></param>
        /// <returns></returns>
        DataTable SMMaterialHeaderAnalyse_CustomTotalSales(DALExecuteArgs args, t_BigID RegionNCodeID, t_BigID CustomerNCodeID, t_Status ItemType, 
                                                                                t_Status StatisticsDateBy4Material, 
                                                                                t_DTSmall BillDate,t_DTSmall BillDateTO, t_BigID MakeBillEmpNCodeID);

        /// <summary>
        /// 取得客户的年销售情况,包括年度销售额，利润等其它指标
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FiscalYear"></param>
        /// <param name="CustomerNCodeID"></param>
        /// <returns></returns>
        DataTable SMMateriaHeaderAnalyse_CustomerSalesYearReport(DALExecuteArgs args, t_Status StatisticsDateBy4Material, t_ID FiscalYear, t_BigID CustomerNCodeID);

        /// <summary>
        /// 材料的销售额分析,支持客户条件查询，所属系列，总金额的最大最小值等
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ItemType"></param>
        /// <param name="MeterialSeriesNCodeID"></param>
        /// <param name="MaterialItemNCodeName"></param>
        /// <param name="ItemNCode"></param>
        /// <param name="StatisticsDateBy4Material"></param>
        /// <param name="BillDate"></param>
        /// <param name="BillDateTO"></param>
        /// <param name="CustomerNCodeID"></param>
        /// <returns></returns>
        DataTable SMMaterialHeaderAnalyse_MaterialTotalSales(DALExecuteArgs args, t_Status ItemType, t_BigID MeterialSeriesNCodeID,
                                                                            t_nDesc MaterialItemNCodeName,t_nCode ItemNCode, t_Status StatisticsDateBy4Material, 
                                                                            t_DTSmall BillDate, t_DTSmall BillDateTO, t_BigID CustomerNCodeID);
    }
}
