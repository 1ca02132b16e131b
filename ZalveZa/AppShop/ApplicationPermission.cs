// Purchased-module flags of the app shop. A purchase check: every flag is false (not bought) until the
// server's app-shop rights are loaded by LoadRights; nothing else sets one.
using System;
using System.Data;

namespace ZalveZa.AppShop
{
    public static class ApplicationPermission
    {
        public static bool App_CustomerDataPermission { get; private set; }
        public static bool App_AdvanceGathering { get; private set; }
        public static bool App_PMCManager { get; private set; }
        public static bool APP_PermissionDataSetting { get; private set; }
        public static bool App_SimpleBill { get; private set; }

        /// <summary>Takes the rights the server answers: a row a bought module, its code in "AppCode".</summary>
        public static void LoadRights(DataTable rights)
        {
            App_CustomerDataPermission = Has(rights, "App_CustomerDataPermission");
            App_AdvanceGathering = Has(rights, "App_AdvanceGathering");
            App_PMCManager = Has(rights, "App_PMCManager");
            APP_PermissionDataSetting = Has(rights, "APP_PermissionDataSetting");
            App_SimpleBill = Has(rights, "App_SimpleBill");
        }

        private static bool Has(DataTable rights, string code)
        {
            if (rights == null || !rights.Columns.Contains("AppCode"))
                return false;
            foreach (DataRow r in rights.Rows)
                if (string.Equals(Convert.ToString(r["AppCode"]).Trim(), code, StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }
    }
}
