using System;
using System.Text;

namespace CYSAREX.DWPUB.BLL.Const
{
    /// <summary>The string test DALMMItemBase.6 calls.</summary>
    internal static class SysString
    {
        public static bool IsNotNullOrEmpty(string value)
        {
            return !string.IsNullOrEmpty(value);
        }
    }

    /// <summary>A scalar result as a value type; null or DBNull is the type's default.</summary>
    internal static class SysObject
    {
        public static T To<T>(object value)
        {
            if (value == null || value is DBNull) return default(T);
            return (T)Convert.ChangeType(value, typeof(T));
        }
    }

    /// <summary>A data-layer failure wrapped with the class and method it happened in.</summary>
    internal static class SysError
    {
        public static Exception CreateDALException(Exception inner, string className, string methodName, string logString)
        {
            return new Exception(className + "." + methodName + ": " + inner.Message
                + (string.IsNullOrEmpty(logString) ? "" : " (" + logString + ")"), inner);
        }
    }
}

namespace TSTool.DataConverter
{
    internal static class TSTypeConverter
    {
        /// <summary>Half-width characters (ASCII 33-126 and the space) turned to their full-width forms.</summary>
        public static string StringToFullAngle(string value)
        {
            if (value == null) return null;
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char ch in value)
            {
                if (ch == ' ') sb.Append('\u3000');
                else if (ch >= '!' && ch <= '~') sb.Append((char)(ch + 0xFEE0));
                else sb.Append(ch);
            }
            return sb.ToString();
        }
    }
}

namespace ZENROVIO.DALProfile.Utility { }
