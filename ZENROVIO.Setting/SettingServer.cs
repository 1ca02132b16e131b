using System;
using System.Configuration;
using System.Data.Common;
using System.Diagnostics;

namespace ZENROVIO.Setting
{
    /// <summary>
    /// The server's database link, as the server parts pass it on (to the updater, to the account
    /// connections): taken from the program's configuration, the connection string entry "ZENROVIO"
    /// that the data layer (ZENROVIO.DALProfile.DBHelper) runs on.
    /// </summary>
    public static class SettingDBLink
    {
        public const string ConnectionName = "ZENROVIO";

        private static DbConnectionStringBuilder Link()
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            ConnectionStringSettings entry = ConfigurationManager.ConnectionStrings[ConnectionName];
            if (entry != null) builder.ConnectionString = entry.ConnectionString;
            return builder;
        }

        private static string Get(params string[] keys)
        {
            DbConnectionStringBuilder link = Link();
            object value;
            foreach (string key in keys)
                if (link.TryGetValue(key, out value)) return Convert.ToString(value);
            return "";
        }

        public static string DBServer { get { return Get("Data Source", "Server", "Address"); } }
        public static string User { get { return Get("User ID", "UID", "User"); } }
        public static string Password { get { return Get("Password", "PWD"); } }

        /// <summary>Windows authentication (Integrated Security) instead of a user and password.</summary>
        public static bool LoginSecure
        {
            get
            {
                string value = Get("Integrated Security", "Trusted_Connection").Trim().ToLowerInvariant();
                return value == "true" || value == "sspi" || value == "yes";
            }
        }

        /// <summary>The database the link opens first (the control database of the accounts).</summary>
        internal static string Database { get { return Get("Initial Catalog", "Database"); } }
    }

    public static partial class SettingDBType
    {
        /// <summary>The editions of the software the server parts tell apart.</summary>
        public enum enSoftFlag
        {
            Standard,
            Custom,
            QPMI,
            MES,
            软包,
            定包
        }

        /// <summary>The edition of this installation; no licence here names another.</summary>
        public static enSoftFlag SoftFlag = enSoftFlag.Standard;

        /// <summary>The application type the registration reports (0: none registered).</summary>
        public static int AppType;

        /// <summary>Passed on to the updater with the database link.</summary>
        public static int DBGreen;

        /// <summary>The control database of the accounts: the database of the configured link.</summary>
        public static string ControlDBName { get { return SettingDBLink.Database; } }
    }

    /// <summary>The log of the server's automatic processes (alerts, synchronisation): start and end of each run.</summary>
    public static class DWLog
    {
        public static void LogAutoProcessStart(int invokeID, int processID, DateTime start)
        {
            Trace.WriteLine(string.Format("auto process {0}/{1} started {2:yyyy-MM-dd HH:mm:ss}", invokeID, processID, start));
        }

        public static void LogAutoProcessEnd(int invokeID, DateTime end, int usedMilliseconds)
        {
            Trace.WriteLine(string.Format("auto process {0} ended {1:yyyy-MM-dd HH:mm:ss} after {2} ms", invokeID, end, usedMilliseconds));
        }
    }
}
