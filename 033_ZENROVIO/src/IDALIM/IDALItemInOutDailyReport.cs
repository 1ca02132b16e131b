using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;


namespace ZENROVIO.IDALIM
{
    /// <summary>
    /// 物品进销日报表接口
    /// </summary>
    public interface IDALItemInOutDailyReport
    {
        #region 基础方法
        /// <summary>获取数据</summary>
        /// <param name="args">服务器端交互参数</param>
        /// <param name="SessionID">会话标识</param>
        /// <param name="LoginName">登入名</param>
        /// <param name="StartDate">会计期初时间</param>
        /// <param name="ItemNCodeFrom">开始材料编码</param>
        /// <param name="ItemNCodeTo">结束材料编码</param>
        /// <param name="IMBookDivideAttribute">属性细分</param>
        /// <param name="IMBookDivideBatch">批次细分</param>
        /// <param name="ItemType">物料类型,0-材料;1-组合件;2-虚件</param>
        /// <param name="FiscalYear">会计年</param>
        /// <param name="FiscalPeriod">会计期</param>
        /// <param name="LessThanDate">截止日期</param>
        /// <param name="ContainUnApprove">含未审核</param>
        /// <param name="WarehouseNCodeID">仓库id</param>   	
        /// <param name="ItemNCodeName">材料名称</param>
        DataTable GetIMStockDailyBalance(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_DTSmall StartDate,
            t_nDesc ItemNCodeFrom, t_nDesc ItemNCodeTo, t_Bool IMBookDivideAttribute, t_Bool IMBookDivideBatch,
            t_Status ItemType, t_ID FiscalYear, t_Status FiscalPeriod, t_DTSmall LessThanDate, t_Bool ContainUnApprove, t_BigID WarehouseNCodeID,t_nDesc ItemNCodeName);


        /// <summary>检查会计期区间</summary>
        /// <param name="args">服务器端交互参数</param>
        /// <param name="StartDate">起始日期</param>
        /// <param name="FiscalYear">会计年</param>
        /// <param name="FiscalPeriod">会计期</param>
        /// <param name="LessThanDate">小于日期</param>
        void CheckFiscalPeriod(DALExecuteArgs args, t_DTSmall StartDate, ref t_ID FiscalYear,
            ref t_Status FiscalPeriod, ref t_DTSmall LessThanDate);


        #endregion
    }
}
