// `ex.DealWithError()` as CM's (059) controls call it (using ZalveZa.Helper): the error goes where
// WinFunction.DealWithError sends every other one.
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
