/*
 * Fills e.Value from a predefined default keyword, matched case-insensitively: the login name or
 * user ID, today's date, the current time, or the base currency. Any other keyword leaves e.Value
 * unchanged.
 */
namespace ZalveZa.PageCommon
{
    using System;
    using ZalveZa.AppConfig;
    using ZalveZa.Helper;

    public class ParsePredefineDefaultValue
    {
        public static void GetValue(ParsePredefineDefaultValueEventArgs e)
        {
            switch (e.DefaultConfig.ToLower())
            {
                case "loginname":
                    e.Value = Settings.LoginName;
                    break;

                case "loginuserid":
                    e.Value = Settings.LoginUserID;
                    break;

                case "today":
                    e.Value = DateTime.Today;
                    break;

                case "now":
                    e.Value = DateTime.Now;
                    break;

                case "basecurrency":
                    // The base currency is written only when the configured value is positive. A
                    // zero result leaves e.Value as it was.
                    long pilBaseCurrency = 0L;
                    Settings.GetConfigValue("BaseCurrency", ref pilBaseCurrency);
                    if (pilBaseCurrency > 0L)
                    {
                        e.Value = pilBaseCurrency;
                    }
                    break;
            }
        }
    }
}
