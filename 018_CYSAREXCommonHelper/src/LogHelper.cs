/*
 * Static facade that forwards log calls to one ILog set by InitLogger. Until a logger is set, or
 * after null is set, nothing is logged, because each call uses the null-conditional operator.
 * WriteErrorLog and WriteExceptionLog drop a repeat of the last message within one minute. The
 * test-log methods write only while IsLogTest is true. Some forwarding methods swallow logger
 * exceptions, and others let them through.
 */
using System;
using CYSAREX.Base;

namespace CYSAREX.Common.Helper
{
    [Obsolete("建议使用Ts.Base里的ILogBase日志接口，此类将废弃")]
    public class LogHelper
    {
        public static bool IsLogTest { get; set; } = false;

        private static ILog _logger = null;
        private static string _lastError = string.Empty;
        private static DateTime _lastErrorTime = DateTime.Now;
        private static string _lastException = string.Empty;
        private static DateTime _lastExceptionTime = DateTime.Now;
        public static void InitLogger(ILog logger)
        {
            _logger = logger;
        }

        public static void WriteLog(string format, params object[] paras)
        {
            try
            {
                _logger?.WriteLog(format, paras);
            }
            catch { }
        }
        public static void WriteErrorLog(string format, params object[] paras)
        {
            // Only consecutive repeats are throttled. The same format is written at 0 s, dropped
            // at 30 s and written again at 65 s, because _lastErrorTime moves only when a line is
            // written.
            if (_lastError == format)
            {
                if (DateTime.Now < _lastErrorTime.AddMinutes(1))
                {
                    return;
                }
            }
            _lastError = format;
            _lastErrorTime = DateTime.Now;
            WriteLog("Error:" + format, paras);
        }

        #region 统计日志打印时间差
        public static void WriteTime(string descprition)
        {
            if (!IsLogTest)
            {
                return;
            }
            WriteLog(descprition + ".Log Time=" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
        }
        public static void WriteExceptionLog(string format, Exception exception)
        {
            try
            {
                // Compares by Message only, so different exceptions with equal messages are
                // throttled together. A null exception throws here, and the catch swallows it.
                if (_lastException == exception.Message)
                {
                    if (DateTime.Now < _lastExceptionTime.AddMinutes(1))
                    {
                        return;
                    }
                }

                _lastException = exception.Message;
                _lastExceptionTime = DateTime.Now;
                _logger?.WriteExceptionLog("Exception:" + format, exception);
            }
            catch { }
        }
        #endregion

        public static void WriteLog(object obj)
        {
            // Unlike WriteLog(string, ...), no try surrounds this call, so a logger exception
            // reaches the caller.
            _logger?.WriteLog(obj);
        }

        /// <summary>
        /// Marked obsolete as an error, so any call to it fails to compile.
        /// </summary>
        [Obsolete("此方法已无效，请使用同名的使用Func<string>类型为参数的方法。这样可以对于不需要输出的日志可以节省计算量", true)]
        public static void WriteDebugLog(string log)
        {
        }
        /// <summary>
        /// The body is empty: the delegate is never invoked and nothing is logged.
        /// </summary>
        public static void WriteDebugLog(Func<string> funcLog)
        {
        }

        [Obsolete("此方法已无效，请使用同名的使用Func<string>类型为参数的方法。这样可以对于不需要输出的日志可以节省计算量", true)]
        public static void WriteTestLog(string log)
        {
            if (!IsLogTest)
            {
                return;
            }
            WriteLog(log, "");
        }

        public static void WriteTestLog(Func<string> funcLog)
        {
            if (!IsLogTest)
            {
                return;
            }
            // The delegate runs only after the IsLogTest check, so building the text costs nothing
            // when test logging is off. A null delegate, or null or empty text, writes nothing.
            var log = funcLog?.Invoke();
            if (!string.IsNullOrEmpty(log))
            {
                WriteLog(log, "");
            }
        }
        public static void WriteTestExceptionLog(string format, Exception exception)
        {
            if (!IsLogTest)
            {
                return;
            }
            try
            {
                _logger?.WriteExceptionLog("Exception:" + format, exception);
            }
            catch { }
        }

        public static void Debug(object message)
        {
            _logger?.Debug(message);
        }

        public static void Info(object message)
        {
            _logger?.Info(message);
        }

        public static void Warn(object message)
        {
            _logger?.Warn(message);
        }

        public static void Error(object message)
        {
            _logger?.Error(message);
        }

        public static void Fatal(object message)
        {
            _logger?.Fatal(message);
        }

        public static void Warn(object message, Exception ex)
        {
            _logger?.Warn(message, ex);
        }

        public static void Error(object message, Exception ex)
        {
            _logger?.Error(message, ex);
        }

        public static void Fatal(object message, Exception ex)
        {
            _logger?.Fatal(message, ex);
        }
    }
}
