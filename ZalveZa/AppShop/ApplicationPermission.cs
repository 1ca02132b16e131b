// Purchased-module flags of the app shop. A purchase check: every flag is false (not bought); nothing sets one.

namespace ZalveZa.AppShop
{
    public static class ApplicationPermission
    {
        public static bool App_CustomerDataPermission { get; private set; }
        public static bool App_AdvanceGathering { get; private set; }
        public static bool App_PMCManager { get; private set; }
        public static bool APP_PermissionDataSetting { get; private set; }
        public static bool App_SimpleBill { get; private set; }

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
        // Module flags the SM pages read; like the others, false (not bought) unless set.
        public static bool App_ModifyBill { get; private set; }
        public static bool App_PurchaseManager { get; private set; }
        public static bool App_SNManager { get; private set; }
        public static bool App_StockBillManager { get; private set; }
        public static bool App_WebOrder { get; private set; }
        public static bool RENVATORGreen_StockBillManager { get; private set; }

        // Flags SB (067) reads: not bought until something grants them, and nothing does.
        public static bool App_DepartmentDataPermission { get; private set; }
        public static bool App_PaymentManager { get; private set; }
        public static bool App_ProductProcessProject { get; private set; }
        public static bool App_ProductWorkProcess { get; private set; }
        public static bool App_PurchaseMeterialManager { get; private set; }
        // Flags SM's door sales order bill (068, page 30002) reads: not bought until something grants them, and nothing does.
        public static bool App_GatheringBill { get; private set; }
        public static bool App_DrawShapeFormula { get; private set; }
        public static bool RENVATORGreen_AutoCalculate { get; private set; }
        // The cost budget module SM's material list (30030) shows its ingot price box for: not bought until something grants it.
        public static bool App_SOLRELIACostBudget { get; private set; }
    }
}
