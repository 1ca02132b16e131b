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

        // Flags CM (059) reads: not bought until something grants them, and nothing does.
        public static bool App_AdjustPriceItem { get; private set; }
        public static bool App_CMDoor { get; private set; }
        public static bool App_CMGlass { get; private set; }
        /// <summary>The customer type code bought (4093, 4095 ...); 0 while none is.</summary>
        public static int App_CustomType { get; private set; }
        public static bool App_GTCalculate { get; private set; }
        public static bool App_MaterialFactory { get; private set; }
        public static bool App_MultiApprove { get; private set; }
        public static bool App_PictureDefine { get; private set; }
        public static bool App_SOLRELIACostBudget { get; private set; }
        /// <summary>The edition bought; 0 while none is.</summary>
        public static int App_VersionType { get; private set; }
        // Module flags the SM pages read; like the others, false (not bought) unless set.
        public static bool App_DrawShapeFormula { get; private set; }
        public static bool App_GatheringBill { get; private set; }
        public static bool App_ModifyBill { get; private set; }
        public static bool App_PurchaseManager { get; private set; }
        public static bool App_SNManager { get; private set; }
        public static bool App_StockBillManager { get; private set; }
        public static bool App_WebOrder { get; private set; }
        public static bool RENVATORGreen_AutoCalculate { get; private set; }
        public static bool RENVATORGreen_AutoComputedPrice { get; private set; }
        public static bool RENVATORGreen_PaymentManager { get; private set; }
        public static bool RENVATORGreen_ProductWorkProcess { get; private set; }
        public static bool RENVATORGreen_SNManager { get; private set; }
        public static bool RENVATORGreen_StockBillManager { get; private set; }

        // Flags SB (067) reads: not bought until something grants them, and nothing does.
        public static bool App_DepartmentDataPermission { get; private set; }
        public static bool App_PaymentManager { get; private set; }
        public static bool App_ProductProcessProject { get; private set; }
        public static bool App_ProductWorkProcess { get; private set; }
        public static bool App_PurchaseMeterialManager { get; private set; }
    }
}
