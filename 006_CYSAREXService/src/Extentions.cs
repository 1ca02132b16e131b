/*
 * Provides string, path, date, network and sequence helpers as extension methods. The two Combined
 * overloads build a file path in a directory that does not exist there yet. They first shorten
 * names that would reach 255 characters, then append a counter "(n)" before the extension until a
 * free name is found. The remaining helpers are independent: a character counter, a creation-time
 * setter that logs and swallows errors, a ping check, an eager for-each, and a date formatter that
 * writes components without zero padding.
 */
using System;
using System.Collections.Generic;

using log4net;
using System.IO;
using System.Net.NetworkInformation;

namespace CYSAREX.Service
{
    public static class Extentions
    {
        /// <summary>
        /// Length limit used by Combined: paths of this length or more are shortened.
        /// </summary>
        static readonly int MAX_PATH = 255;

        /// <summary>
        /// Null or empty input gives 0; the match is an exact char comparison, so case and culture
        /// play no part.
        /// </summary>
        public static int Count(this string str, char ch)
        {
            int ret = 0;
            if (!string.IsNullOrEmpty(str))
            {
                foreach (var c in str)
                {
                    if (c == ch)
                    {
                        ret++;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Search order: first the plain combined path, if it is under MAX_PATH and free; else,
        /// when too long, a version shortened to maxLen before the extension; else numbered names
        /// "(1)" to "(99)". With "C:\out" and an existing "a.txt", the result is "C:\out\a(1).txt".
        /// </summary>
        public static string Combined(this string localDirectory, string tempNameWithExtend)
        {
            string combinedPath = Path.Combine(localDirectory, tempNameWithExtend);
            if(combinedPath.Length < MAX_PATH && !File.Exists(combinedPath))
            {
                return combinedPath;
            }
            string tmpName = Path.GetFileNameWithoutExtension(tempNameWithExtend);
            string tempExtend = Path.GetExtension(tempNameWithExtend);
            int extendLen = string.IsNullOrEmpty(tempExtend) ? 0 : tempExtend.Length;
            // Five characters are reserved for the counter. With ".txt", maxLen is 255 − 4 − 5 =
            // 246, so a shortened path plus extension stays at 250 or less, and "(99)" adds at
            // most four more.
            int maxLen = MAX_PATH - extendLen - 5;
            if (combinedPath.Length >= MAX_PATH)
            {
                combinedPath = Path.Combine(localDirectory, tmpName);
                if (combinedPath.Length > maxLen)
                {
                    // Substring cuts the whole combined path, not just the file name.
                    combinedPath = combinedPath.Substring(0, maxLen);
                }
                if (extendLen > 0)
                {
                    combinedPath += tempExtend;
                }
                if (!File.Exists(combinedPath))
                {
                    return combinedPath;
                }
            }

            // Tries counters 1 through 99; each try rebuilds from the unshortened base, cuts it to
            // maxLen, then adds "(n)" and the extension. If all 99 names exist, combinedPath keeps
            // the value it had before the loop.
            int n = 1;
            do
            {
                string tempPath = Path.Combine(localDirectory, tmpName);
                if (tempPath.Length > maxLen)
                {
                    tempPath = tempPath.Substring(0, maxLen);
                }
                tempPath = string.Format("{0}({1:D})", tempPath, n);
                if (extendLen > 0)
                {
                    tempPath += tempExtend;
                }
                if (!File.Exists(tempPath))
                {
                    combinedPath = tempPath;
                    break;
                }
                else
                {
                    n++;
                }
            }while (n < 100);

            return combinedPath;
        }

        /// <summary>
        /// Runs the same search as the overload above, except that the name and extension arrive
        /// separately and the extension is appended as given. It must carry its own dot: ("a",
        /// ".txt") yields "a.txt", while ("a", "txt") yields "atxt".
        /// </summary>
        public static string Combined(this string localDirectory, string tempName, string tempExtend)
        {
            string combinedPath = Path.Combine(localDirectory, tempName + tempExtend);
            if (combinedPath.Length < MAX_PATH && !File.Exists(combinedPath))
            {
                return combinedPath;
            }

            int extendLen = string.IsNullOrEmpty(tempExtend) ? 0 : tempExtend.Length;
            int maxLen = MAX_PATH - extendLen - 5;
            if (combinedPath.Length >= MAX_PATH)
            {
                combinedPath = Path.Combine(localDirectory, tempName);
                if (combinedPath.Length > maxLen)
                {
                    combinedPath = combinedPath.Substring(0, maxLen);
                }
                if (extendLen > 0)
                {
                    combinedPath += tempExtend;
                }
                if (!File.Exists(combinedPath))
                {
                    return combinedPath;
                }
            }

            int n = 1;
            do
            {
                string tempPath = Path.Combine(localDirectory, tempName);
                if (tempPath.Length > maxLen)
                {
                    tempPath = tempPath.Substring(0, maxLen);
                }
                tempPath = string.Format("{0}({1:D})", tempPath, n);
                if (extendLen > 0)
                {
                    tempPath += tempExtend;
                }
                if (!File.Exists(tempPath))
                {
                    combinedPath = tempPath;
                    break;
                }
                else
                {
                    n++;
                }
            } while (n < 100) ;

            return combinedPath;
        }

        public static void UpdateCreateTime(this string path, DateTime dt)
        {
            try
            {
                // Sets the creation time through CreationTimeUtc, so dt is taken as a UTC value; a
                // missing file or denied access is logged through log4net and not thrown.
                FileInfo fi = new FileInfo(path);
                fi.CreationTimeUtc = dt;
            }
            catch(Exception ex)
            {
                LogManager.GetLogger("Extentions").Error("UpdateCreateTime exception:" + ex.Message);
            }
        }

        /// <summary>
        /// Any exception, such as an unresolvable host, is reported as false. The Ping object is
        /// disposed after each call.
        /// </summary>
        public static bool NetworkPing(string url)
        {
            bool ret = false;
            Ping ping = new Ping();
            try
            {
                PingReply pingReply = ping.Send(url);

                if (pingReply.Status == IPStatus.Success)
                {
                    ret = true;
                }
            }
            catch
            {
            }
            finally
            {
                ping.Dispose();
            }

            return ret;
        }
        /// <summary>
        /// Runs action immediately on each element in order; an exception from action stops the
        /// loop and propagates to the caller.
        /// </summary>
        public static void Apply<T>(this IEnumerable<T> enumerable, Action<T> action)
        {
            foreach (var elem in enumerable)
            {
                action(elem);
            }
        }

        /// <summary>
        /// The format argument only selects a layout and is never passed to DateTime formatting.
        /// Each component is written without padding, so Month 3, Day 5 and Hour 9 give "3", "5"
        /// and "9" where the pattern names suggest "03", "05" and "09". Null or any other string
        /// falls through to the default year-month-day hour:minute:second layout.
        /// </summary>
        public static string GetStr(this DateTime date, string format = null)
        {
            switch(format)
            {
                case "yyyy-MM-dd":
                    return string.Format("{0}-{1}-{2}", date.Year, date.Month, date.Day);
                case "HH:mm:ss":
                    return string.Format("{0}:{1}:{2}", date.Hour, date.Minute, date.Second);
                case "yyyyMMddHHmmss":
                    return string.Format("{0}{1}{2}{3}{4}{5}", date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second);
                case "yyyy-MM-dd HH.mm.ss":
                    return string.Format("{0}-{1}-{2} {3}.{4}.{5}", date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second);
                case "yyyy-MM-dd HH-mm-ss":
                    return string.Format("{0}-{1}-{2} {3}-{4}-{5}", date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second);
                default:
                    return string.Format("{0}-{1}-{2} {3}:{4}:{5}", date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second);
            }
        }
    }
}
