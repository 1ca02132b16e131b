/*
 * Percent-encodes values for URIs: each value is turned into a string by StringUtil.ObjectToString
 * and passed to Uri.EscapeDataString.
 */
using System;
using System.Linq;

namespace CYSAREX.Common.Helper
{
    public class UriUtil
    {
        public static string EscapeDataString(Object obj)
        {
            string str = StringUtil.ObjectToString(obj);
            return Uri.EscapeDataString(str);
        }

        public static string[] EscapeDataString(params object[] objs)
        {
            // A null or empty array gives null, not an empty array.
            if (null == objs || objs.Length == 0)
            {
                return null;
            }
            return objs.Select(p => EscapeDataString(p)).ToArray();
        }
    }
}
