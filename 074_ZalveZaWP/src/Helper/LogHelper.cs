/*
 * Provides the static WPLog logging entry point. NoInlining keeps each call to it a separate
 * method call rather than being inlined.
 */
using CYSAREX.Data.Contants;
using CYSAREX.Data.Common.FileUtility;
using System.Runtime.CompilerServices;

namespace ZalveZa.WP.Helper
{
    public class LogHelper
    {

        /// <summary>
        /// 记录进度条信息
        /// </summary>
        /// <param name="strMsg">日志信息</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void WriteWPLog(string strMsg)
        {
        }


    }
}
