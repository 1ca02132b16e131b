using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.IDALIM
{
    /// <summary>
    /// 区间期模块
    /// </summary>
    public interface IDALFDFiscalPeriod
    {
        #region 公共方法
        /// <summary>获取当前区间期</summary>
        /// <param name="args">服务器端交互参数</param>
        /// <param name="SessionID">会话标识</param>
        /// <param name="Model">所属模块</param>
        /// <param name="FiscalYearID">会计年ID</param>
        /// <param name="FiscalPeriodID">会计期ID</param>
        /// <param name="FiscalYear">会计年</param>
        /// <param name="FiscalPeriod">会计期</param>
        /// <param name="DateFrom">起始日期</param>
        /// <param name="DateTo">结束日期</param>
        /// <param name="LessThanDate">小于日期</param>
        void GetCurrent(DALExecuteArgs args, t_BigID SessionID, t_Status Model, out t_ID FiscalYearID,
            out t_ID FiscalPeriodID, out t_ID FiscalYear, out t_Status  FiscalPeriod,
            out t_DTSmall DateFrom, out t_DTSmall DateTo, out t_DTSmall LessThanDate);

        /// <summary>获取指定日期的会计年会计期</summary>
        /// <remarks>日期符合条件返回会计年与会计期,日期不符合条件返回空 目前仅适用于IM系统</remarks>
        /// <param name="args">服务器端交互参数</param>
        /// <param name="SessionID">会话标识</param>   
        /// <param name="FiscalYearID">会计年ID</param>
        /// <param name="FiscalPeriodID">会计期ID</param>
        /// <param name="FiscalYear">会计年</param>
        /// <param name="FiscalPeriod">会计期</param>    
        /// <param name="Date">指定日期</param>
        void GetByDate(DALExecuteArgs args, t_BigID SessionID, out t_ID FiscalYearID,
            out t_ID FiscalPeriodID, out t_ID FiscalYear, out t_Status FiscalPeriod, t_DTSmall Date);

        /// <summary>结账</summary>
        /// <remarks>将计算机时钟的当月结账.5月结账的结果是:5月优结,4月巳过账.</remarks>
        /// <param name="args">服务器端交互参数</param>
        /// <param name="SessionID">会话标识</param>       
        /// <param name="FiscalPeriodID">被关闭的会计期ID</param>
        /// <param name="FiscalPeriodID_new">新的会计期ID</param>
        /// <param name="FiscalPeriod_new">新的会计期</param>
        /// <param name="FiscalYear_new">新的会计年</param>
        void PeriodClose(DALExecuteArgs args, t_BigID SessionID, t_ID FiscalPeriodID,
            out t_ID FiscalPeriodID_new, out t_Status FiscalPeriod_new, out t_ID FiscalYear_new);

        /// <summary>反结账</summary>
        /// <remarks>登入者月份=5,则定位&lt;=5的数据</remarks>
        /// <param name="args">服务器端交互参数</param> 
        /// <param name="SessionID">会话标识</param>    
        /// <param name="FiscalPeriodID">会计期ID</param>
        /// <param name="FiscalPeriodID_new">新的会计期ID</param>
        /// <param name="FiscalPeriod_new">新的会计期</param>
        /// <param name="FiscalYear_new">新的会计年</param>
        void PeriodUnClose(DALExecuteArgs args, t_BigID SessionID, t_ID FiscalPeriodID,
            out t_ID FiscalPeriodID_new, out t_Status FiscalPeriod_new, out t_ID FiscalYear_new);

        /// <summary>取期间范围(日期) </summary>
        /// <remarks>返回期间状态-0归档 1逾期 2当前 3未到</remarks>
        /// <param name="args">服务器端交互参数</param>  
        /// <param name="SessionID">会话标识</param>      
        /// <param name="DateFrom">起始日期</param>
        /// <param name="DateTo">截止日期</param>
        /// <param name="LessThanDate">小于日期</param>
        /// <param name="PeriodFromType">开始会计期状态</param>
        /// <param name="PeriodToType">结束会计期状态</param>
        void GetDateRange(DALExecuteArgs args, t_BigID SessionID, t_ID FiscalYearFrom,
            t_Status FiscalPeriodFrom, t_ID FiscalYearTo, t_Status FiscalPeriodTo, out t_DTSmall DateFrom, out t_DTSmall DateTo,
            out t_DTSmall LessThanDate, out t_Status PeriodFromType, out t_Status PeriodToType, out t_Status PeriodStatusIM);

        /// <summary>验证期间编号状态</summary>
        /// <param name="args">服务器端交互参数</param>
        /// <param name="SessionID">会话标识</param>
        /// <param name="FiscalYear">会计年</param>
        /// <param name="FiscalPeriod">会计期</param>
        /// <param name="IsStartPeriod">是否开始期间</param>
        /// <param name="PeriodStatusIM">IM会计期状态 1-期初未归档 0-已归档</param>
        /// <param name="PeriodStatusIM_Last">上一月IM会计期状态 1-期初未归档 0-已归档</param>
        void ValidateStatus(DALExecuteArgs args, t_BigID SessionID, t_ID FiscalYear, t_Status FiscalPeriod,
            out t_Bool IsStartPeriod, out t_Status PeriodStatusIM, out t_Status PeriodStatusIM_Last);
        #endregion
    }
}
