using System;

namespace CYSAREX.Common.FlashBack
{
    /// <summary>The log FlashBackCollect writes to; the host supplies it.</summary>
    public interface IFlashBackLog
    {
        void Info(string message);

        void Warn(string message, Exception ex);

        void Fatal(string message);
    }

    /// <summary>Reported by FlashBackCollect when the last run ended without CloseProgram.</summary>
    public class FlashBackException : Exception
    {
        public FlashBackException(string message) : base(message)
        {
        }
    }
}
