using System;

namespace CYSAREX.Base
{
    /// <summary>
    /// The logger that the libraries are handed by their host (018 ABTestHeper, PCUpgradeHelper,
    /// 011 LogUtil); the host supplies the implementation.
    /// </summary>
    public interface ILogBase
    {
        void Info(string format, params object[] args);

        void Error(string message, Exception ex);

        void Log(object message, LogLevel level);
    }

    public enum LogLevel
    {
        INFO,
    }
}
