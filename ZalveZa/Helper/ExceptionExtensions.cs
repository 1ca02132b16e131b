// The error handling that catch blocks of the SM and PageCommon files call on the exception itself
// (ex.DealWithError()): the same shared handling as WinFunction.DealWithError(ex).
using System;

namespace ZalveZa.Helper
{
    public static class ExceptionExtensions
    {
        public static void DealWithError(this Exception ex)
        {
            WinFunction.DealWithError(ex);
        }
    }
}
