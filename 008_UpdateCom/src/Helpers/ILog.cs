using System;

namespace UpdateCom.Helpers
{
    /// <summary>
    /// Logging contract for the exception, formatted and object overloads.
    /// </summary>
    public interface ILog
    {
        /// <summary>
        /// 写异常日志
        /// </summary>
        void WriteExceptionLog(string exceptionTitle, Exception ex);

        /// <summary>
        /// 写日志
        /// </summary>
        void WriteLog(string format, params object[] args);

        /// <summary>
        /// 写日志
        /// </summary>
        void WriteLog(object obj);
    }
}
