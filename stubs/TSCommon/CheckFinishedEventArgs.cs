// A stand-in for TSCommon's CheckFinishedEventArgs: the outcome of one update check, 0 = the check succeeded.
using System;

namespace TSCommon
{
    public class CheckFinishedEventArgs : EventArgs
    {
        public CheckFinishedEventArgs(int errorCode)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; private set; }
    }
}
