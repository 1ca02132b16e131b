/*
 * Holds one system report flag string that callers can read or replace.
 */
namespace ZalveZa.BaseType
{
    /// <summary>
    /// 加载系统内置参数
    /// </summary>
    public class RequestSysReportFlagArgs
    {
        #region 变量
        //系统内置参数类型
        string strSysReportFlag;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public RequestSysReportFlagArgs()
        {
            // Initialised to an empty string, so SysReportFlag is not null before any assignment.
            strSysReportFlag = "";
        }

        public string SysReportFlag
        {
            get { return this.strSysReportFlag; }
            set { this.strSysReportFlag = value; }
        }
    }
}
