/*
 * Forwards log calls to one shared ILogBase set through Init. Until Init runs, or after it is
 * given null, every call is silently dropped.
 */
using System;
using CYSAREX.Base;


namespace CYSAREX.ControlLibV2.Utils
{
    public class LogUtil
    {
        private static ILogBase Instance;


        public static void Init(ILogBase logBase)
        {
            LogUtil.Instance = logBase;
        }

        public static void Error(string msg, Exception ex)
        {
            LogUtil.Instance?.Error(msg, ex);
        }

        public static void Info(string format)
        {
            // Passes null as the format arguments, so only the text itself is forwarded.
            LogUtil.Instance?.Info(format, null);
        }

        public static void Info(string format, params object[] args)
        {
            LogUtil.Instance?.Info(format, args);
        }

        public static void Log(object msgObj, LogLevel level = LogLevel.INFO)
        {
            LogUtil.Instance?.Log(msgObj, level);
        }
    }
}
