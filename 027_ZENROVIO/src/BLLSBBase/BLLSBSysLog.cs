/*
 * Business-layer access to the system log. The constructor takes a log data-access object from
 * DataOpeartion. Clear wraps a plain long ID in t_BigID before passing it on, and Insert trims the
 * text fields before writing a log entry. OnGetSPTypeMethod maps the codes 6000 and 6004 to
 * "Insert" and "Clear", the names of the two public methods.
 */
namespace ZENROVIO.BLLSBBase
{
    using ZENROVIO.BLLCommon;
    using ZENROVIO.DALFactorySBBase;
    using ZENROVIO.DALProfile;
    using ZENROVIO.IDALSBBase;
    using CYSAREX.DWPUB.BLL;

    /// <summary>
    /// 系统日志 BLLSBSysLog 的摘要说明。
    /// </summary>
    public class BLLSBSysLog : BLLObjectBase
    {
        /// <summary>
        /// BLLSBSysLog所处理的逻辑类型
        /// </summary>
        public IDALSBSysLog mSBSysLog;


        /// <summary>
        /// 构造函数BLLSBSysLog,用来初始化BLLSBSysLog类的一个实例。
        /// </summary>
        public BLLSBSysLog()
        {
            this.mSBSysLog = (IDALSBSysLog) DataOpeartion.CreateSBSysLog();
        }

        /// <summary>
        ///  重载OnGetSPTypeMethod方法获取枚举的数据操作类型的真正方法
        /// </summary>
        /// <param name="iSPType"></param>
        /// <returns>返回属性的字符串</returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strSPType;

            // Any code other than 6000 or 6004 gives an empty string.
            switch (iSPType)
            {
                case 6000 :
                    strSPType = "Insert";
                    break;
                case 6004 :
                    strSPType = "Clear";
                    break;
                default :
                    strSPType = "";
                    break;

            }
            return strSPType;
        }

        /// <summary>
        ///  清理日志
        /// </summary>
        /// <param name="args">数据库基础类</param>
        /// <param name="SysLogID">日志编号</param>
        public void Clear(DALExecuteArgs args, long SysLogID)
        {
            // Callers pass a raw long, and it is wrapped here because the data-access Clear takes
            // a t_BigID.
            t_BigID relSysLogID = new t_BigID(SysLogID);

            this.mSBSysLog.Clear(args, relSysLogID);
        }

        /// <summary>
        /// 插入一条新日志
        /// </summary>
        /// <param name="args">传入和传出数据库的参数</param>
        /// <param name="SessionID">会话Session编号</param>
        /// <param name="LogModule">模块名称</param>
        /// <param name="LogStatusName">状态名称</param>
        /// <param name="LogDescription">日志描述</param>
        /// <param name="LogMoreInfo">附加信息</param>
        public void Insert(DALExecuteArgs args,
                           t_BigID SessionID,
                           t_Desc LogModule,
                           t_Desc LogStatusName,
                           t_nDesc LogDescription,
                           t_nText LogMoreInfo)
        {
            string strMoreInfo;
            t_nDesc LogShortInfo;

            // A null or empty description is first set to an empty string, so the Length check
            // below never reads from a null value.
            if (string.IsNullOrEmpty(LogDescription.Value))
            {
                LogDescription.Value = "";
            }
            // The description is cut to its first 100 characters by setting LogDescription.Value
            // before it is passed on.
            if (LogDescription.Value.Length > 100)
            {
                LogDescription.Value = LogDescription.Value.Substring(0, 100);
            }
            // LogMoreInfo is passed on in full, and only a copy of its first 100 characters
            // becomes LogShortInfo. For example, 250 characters of extra info give a 250-character
            // LogMoreInfo and a 100-character LogShortInfo.
            if (string.IsNullOrEmpty(LogMoreInfo.Value))
            {
                strMoreInfo = "";
            }
            else
            {
                strMoreInfo = LogMoreInfo.Value;
                if (strMoreInfo.Length > 100)
                {
                    strMoreInfo = LogMoreInfo.Value.Substring(0, 100);
                }
            }

            // An empty or missing LogMoreInfo still produces a LogShortInfo, holding an empty
            // string.
            LogShortInfo = new t_nDesc(strMoreInfo);

            this.mSBSysLog.Insert(args, SessionID, LogModule, LogStatusName, LogDescription, LogMoreInfo, LogShortInfo);
        }
    }
}
