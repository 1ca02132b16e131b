/*
 * Logging contract with level methods from Debug to Fatal, overloads of Warn, Error and Fatal that
 * also take an exception, and two WriteLog forms; the Obsolete attribute flags every use in favor
 * of ILogBase.
 */
using System;

namespace CYSAREX.Common.Helper
{
    /// <summary>
    /// 日志接口
    /// </summary>
    [Obsolete("建议使用Ts.Base里的ILogBase日志接口，后续此接口将废弃")]
    public interface ILog
    {
        /// <summary>
        /// 写异常日志
        /// </summary>
        /// <param name="exceptionTitle">标题</param>
        /// <param name="ex">异常</param>
        void WriteExceptionLog(string exceptionTitle, Exception ex);

        void WriteLog(string format, params object[] args);

        void WriteLog(object obj);

        void Debug(object message);

        void Info(object message);

        void Warn(object message);

        void Error(object message);

        void Fatal(object message);

        void Warn(object message, Exception ex);

        void Error(object message, Exception ex);

        void Fatal(object message, Exception ex);
    }
}
