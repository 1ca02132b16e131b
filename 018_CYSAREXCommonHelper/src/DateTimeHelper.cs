/*
 * Works out the current wall-clock time for the zone Windows reports, using offsets read from the
 * registry instead of the framework's zone data. The static constructor walks every subkey under
 * the Time Zones key once. For each subkey it pairs the Std name with the signed hour offset
 * parsed from the Display text, and stores the pair lowercased in a dictionary. GetTimeZone looks
 * up the current zone's standard name, taken from GetTimeZoneInformation, in that dictionary.
 * GetDateTime applies the offset it finds to UTC. When the registry can't be read or the name is
 * absent, the lookup fails and the local clock is used unchanged.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace CYSAREX.Common.Helper
{
    /// <summary>
    /// 日期和时间帮助类
    /// </summary>
    public static class DateTimeHelper
    {
        #region 私有字段

        /// <summary>
        /// Registry path under HKEY_LOCAL_MACHINE; each of its subkeys describes one zone.
        /// </summary>
        private static readonly string _keyPath;
        /// <summary>
        /// Value names read from each zone subkey. They are compared lowercase, so a value named
        /// STD or DISPLAY matches as well.
        /// </summary>
        private static readonly string _stdNameValueName;
        private static readonly string _displayValueName;
        /// <summary>
        /// Maps a lowercased standard zone name to its offset in hours, e.g. -6 or 5.5. InitDict
        /// fills it once and it is only read afterwards; it stays empty if the registry read fails.
        /// </summary>
        private static readonly Dictionary<string, float> _timeZoneDict;
        #endregion

        #region 静态构造

        /// <summary>
        /// Runs once, before the class is first used. The fields are assigned before InitDict
        /// because InitDict reads them.
        /// </summary>
        static DateTimeHelper()
        {
            _keyPath = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Time Zones";
            _stdNameValueName = @"Std";
            _displayValueName = @"Display";
            _timeZoneDict = new Dictionary<string, float>();
            InitDict();
        }

        #endregion

        #region API

        [DllImport("kernel32.dll")]
        private static extern void GetSystemTime(ref SYSTEMTIME lpSystemTime);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern void GetLocalTime(out SYSTEMTIME lpSystemTime);

        [DllImport("kernel32.dll")]
        private static extern uint GetTimeZoneInformation(out TimeZoneInformation lpTimeZoneInformation);

        #endregion

        #region 公开接口


        /// <summary>
        /// 获取当前时区对应的时间
        /// </summary>
        /// <returns></returns>
        public static DateTime GetDateTime()
        {
            // Fallback when the zone name isn't in the dictionary. This includes a zone whose
            // display text has no signed offset, such as plain (UTC), which the parser rejects.
            var time = DateTime.Now;
            float timeZone;
            if(GetTimeZone(out timeZone))
            {
                // Offset is truncated to whole minutes: 5.5 hours gives 330 minutes. Any daylight
                // saving delta in effect locally is added on top of the stored standard offset.
                time = DateTime.UtcNow.AddMinutes((int)(timeZone * 60)) + (TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow) - TimeZoneInfo.Local.BaseUtcOffset);
            }
            return time;
        }

        /// <summary>
        /// 获取时区
        /// </summary>
        /// <param name="timeZone"></param>
        /// <returns></returns>
        public static bool GetTimeZone(out float timeZone)
        {
            // timeZone stays 0 on every false return, including when the native call or the lookup
            // throws.
            timeZone = 0.0f;
            try
            {
                TimeZoneInformation timeZoneInformation;
                // The native call's return code is not checked. Only StandardName is used,
                // lowercased to match the dictionary keys.
                GetTimeZoneInformation(out timeZoneInformation);
                if(string.IsNullOrEmpty(timeZoneInformation.StandardName) || !_timeZoneDict.ContainsKey(timeZoneInformation.StandardName.ToLower()))
                {
                    return false;
                }
                timeZone = _timeZoneDict[timeZoneInformation.StandardName.ToLower()];
                return true;
            }
            catch { }
            return false;
        }

        #endregion

        #region 内部方法

        /// <summary>
        /// 初始化时间
        /// </summary>
        private static void InitDict()
        {
            // An exception partway through ends the walk but keeps the entries already added.
            try
            {
                using(var key = Registry.LocalMachine.OpenSubKey(_keyPath))
                {
                    //reg valid
                    if(key == null)
                    {
                        return;
                    }

                    var subKeys = key.GetSubKeyNames();
                    if(subKeys == null || subKeys.Length == 0)
                    {
                        return;
                    }

                    foreach(var subKey in subKeys)
                    {
                        string name;
                        string timeZoneStr;
                        float timeZone;
                        if(GetTimeZoneInfo(key, subKey, out name, out timeZoneStr) &&
                            GetTimeZone(timeZoneStr, out timeZone))
                        {
                            // This is an indexer assignment, so when two subkeys share a Std name,
                            // the one enumerated later wins. Subkeys that fail to read or parse
                            // are skipped.
                            _timeZoneDict[name.ToLower()] = timeZone;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// 获取时区
        /// </summary>
        /// <param name="timeZoneStr"></param>
        /// <param name="timeZone"></param>
        /// <returns></returns>
        private static bool GetTimeZone(string timeZoneStr, out float timeZone)
        {
            timeZone = 0.0f;
            if(string.IsNullOrEmpty(timeZoneStr))
            {
                return false;
            }
            try
            {
                //(UTC-06:00)
                var operation = GetValue(timeZoneStr, @"\(UTC", @"[0-9]{2}:[0-9]{2}");

                //06:00
                var time = GetValue(timeZoneStr, @"\(UTC[+|-]", @"\)");
                // operation is whatever lies between '(UTC' and the first hh:mm. For '(UTC-06:00)
                // Central Time' it is '-' and time is '06:00'; text with no sign there leaves
                // operation as something other than '+' or '-'.
                if(!(operation == "+" || operation == "-"))
                {
                    return false;
                }

                int val = operation == "+" ? 1 : -1;
                DateTime date;
                // time parses as today at 06:00, giving 6 + 0/60 = 6.0, then times -1 = -6.
                // Likewise '(UTC+05:30)' gives 5 + 30/60 = 5.5.
                if(DateTime.TryParse(time, out date))
                {
                    timeZone = date.Hour + (date.Minute / 60.0f);
                    timeZone = timeZone * val;
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// 获取时区信息
        /// </summary>
        /// <param name="registryKey"></param>
        /// <param name="subKeyPath"></param>
        /// <param name="name"></param>
        /// <param name="timeZoneStr"></param>
        /// <returns></returns>
        private static bool GetTimeZoneInfo(RegistryKey registryKey, string subKeyPath, out string name, out string timeZoneStr)
        {
            // Both outputs start empty, so a false return never leaves null behind.
            name = "";
            timeZoneStr = "";
            if(registryKey == null || string.IsNullOrEmpty(subKeyPath))
            {
                return false;
            }
            try
            {
                using(var subRegKey = registryKey.OpenSubKey(subKeyPath))
                {
                    if(subRegKey == null)
                    {
                        return false;
                    }

                    var valueNames = subRegKey.GetValueNames();
                    if(valueNames == null || valueNames.Length == 0)
                    {
                        return false;
                    }

                    foreach(var valueName in valueNames)
                    {
                        // Value names are compared lowercase, so registry casing doesn't matter. A
                        // value that isn't a string becomes empty, which makes the method return
                        // false.
                        if(valueName.ToLower() == _stdNameValueName.ToLower())
                        {
                            name = (subRegKey.GetValue(valueName) as string) ?? "";
                        }
                        else if(valueName.ToLower() == _displayValueName.ToLower())
                        {
                            timeZoneStr = (subRegKey.GetValue(valueName) as string) ?? "";
                        }
                    }
                    // True only when both the Std name and the Display text were found and are
                    // non-empty.
                    return !string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(timeZoneStr);
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// 截取字符串
        /// </summary>
        /// <param name="str"></param>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        private static string GetValue(string str, string begin, string end)
        {
            // begin and end are regex patterns, not literal text. They sit in a lookbehind and a
            // lookahead, so neither is part of the result, and the lazy middle stops at the first
            // match of end. No match gives an empty string.
            Regex regex = new Regex("(?<=" + begin + ")[.\\s\\S]*?(?=" + end + ")", RegexOptions.Multiline | RegexOptions.Singleline | RegexOptions.IgnoreCase);
            return regex.Match(str).Value;
        }

        #endregion
    }
}
