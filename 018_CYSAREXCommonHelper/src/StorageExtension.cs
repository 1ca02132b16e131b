/*
 * Turns byte counts into text with two decimals in the largest binary unit reached (GB, MB or KB,
 * in steps of 1024), or whole bytes below 1024. It also turns millisecond counts into "mm:ss"
 * text. The long and double ToStorage overloads share GetStringFromSize, and the double one rounds
 * to a long first. The ulong overload applies the same thresholds on its own. Both duration
 * methods go through GetStringFromTimeLen in "MillisecondWithTwo" mode.
 */
using System;
using System.Globalization;

namespace CYSAREX.Common.Helper
{
    /// <summary>
    /// 将存储空间和毫秒转换为带单位的格式化字符串
    /// </summary>
    public class StorageExtension
    {
        private const int GB = 1073741824;

        private const int MB = 1048576;

        private const int KB = 1024;

        private static string GetStringFromSize(double size)
        {
            // Convert.ToInt64 rounds to the nearest whole number, ties to even, so 2.5 becomes 2
            // and 1023.6 becomes 1024, which prints "1.00 KB".
            return GetStringFromSize(Convert.ToInt64(size));
        }

        private static string GetStringFromSize(long size)
        {
            string result = string.Empty;
            // Example: 1536 is below MB but at least KB, so 1536 / 1024 = 1.5 prints "1.50 KB";
            // the invariant culture keeps "." as the separator.
            if (size >= GB)
            {
                result = Math.Round(size / Convert.ToDouble(GB), 2).ToString("F2", CultureInfo.InvariantCulture) + " GB";
            }
            else if (size >= MB)
            {
                result = Math.Round(size / Convert.ToDouble(MB), 2).ToString("F2", CultureInfo.InvariantCulture) + " MB";
            }
            else if (size >= KB)
            {
                result = Math.Round(size / Convert.ToDouble(KB), 2).ToString("F2", CultureInfo.InvariantCulture) + " KB";
            }
            else
            {
                // Below 1024 the count prints as a whole number, e.g. "512 Byte".
                result = size.ToString() + " Byte";
            }

            return result;
        }

        /// <summary>
        /// 存储转化函数
        /// </summary>
        /// <param name="storage">大小</param>
        /// <returns>转换后的字符串</returns>
        public static string ToStorage(long storage)
        {
            return GetStringFromSize(storage);
        }

        /// <summary>
        /// 存储转化函数
        /// </summary>
        /// <param name="storage">大小</param>
        /// <returns>转换后的字符串</returns>
        public static string ToStorage(double storage)
        {
            return GetStringFromSize(storage);
        }

        /// <summary>
        /// 时间转换函数
        /// </summary>
        /// <param name="timeLen">毫秒数</param>
        /// <returns>转换后的字符串</returns>
        public static string ToMilliSecondDuration(long timeLen)
        {
            return GetStringFromTimeLen(Convert.ToDouble(timeLen), "MillisecondWithTwo");
        }

        /// <summary>
        /// 时间转换函数
        /// </summary>
        /// <param name="timeLen">毫秒数</param>
        /// <returns>转换后的字符串</returns>
        public static string ToMilliSecondDuration(double timeLen)
        {
            return GetStringFromTimeLen(timeLen, "MillisecondWithTwo");
        }

        /// <summary>
        /// 时间转换函数
        /// </summary>
        /// <param name="timeLen">毫秒数</param>
        /// <param name="parameter">时间单位</param>
        /// <returns>转换后的字符串</returns>
        private static string GetStringFromTimeLen(double timeLen, string parameter)
        {
            double tmpTimeLen;
            // The value is copied by printing and re-parsing it; if parsing fails, TryParse leaves
            // tmpTimeLen at 0.
            double.TryParse(timeLen.ToString(), out tmpTimeLen);
            switch (parameter)
            {
                case "Millisecond":
                    tmpTimeLen /= 1000;
                    break;
                case "Microsecond":
                    tmpTimeLen /= 1000000;
                    break;
                case "MillisecondWithTwo":
                    tmpTimeLen /= 1000;
                    // Hours are left out: 3,725,000 ms is 3725 s, (3725 % 3600) / 60 = 2 and 3725
                    // % 60 = 5, giving "02:05".
                    return string.Format("{0:D2}:{1:D2}", (int)((tmpTimeLen % 3600) / 60), (int)(tmpTimeLen % 60));
            }

            // The "Millisecond" and "Microsecond" modes reach this line after scaling to seconds;
            // any other mode arrives with the value taken as seconds. For example, 3725 s gives
            // "01:02:05".
            return string.Format("{0:D2}:{1:D2}:{2:D2}", (int)(tmpTimeLen / 3600), (int)((tmpTimeLen % 3600) / 60), (int)(tmpTimeLen % 60));
        }

        /// <summary>
        /// 存储转化函数
        /// </summary>
        /// <param name="size">大小</param>
        /// <returns>转换后的字符串</returns>
        public static string ToStorage(ulong size)
        {
            string result = string.Empty;
            // Same thresholds and output as GetStringFromSize, but the ulong is used directly with
            // no conversion to long first.
            if (size >= GB)
            {
                result = Math.Round(size / Convert.ToDouble(GB), 2).ToString("F2", CultureInfo.InvariantCulture) + " GB";
            }
            else if (size >= MB)
            {
                result = Math.Round(size / Convert.ToDouble(MB), 2).ToString("F2", CultureInfo.InvariantCulture) + " MB";
            }
            else if (size >= KB)
            {
                result = Math.Round(size / Convert.ToDouble(KB), 2).ToString("F2", CultureInfo.InvariantCulture) + " KB";
            }
            else
            {
                result = size.ToString() + " Byte";
            }

            return result;
        }
    }
}
