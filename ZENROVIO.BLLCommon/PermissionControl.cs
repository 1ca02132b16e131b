namespace ZENROVIO.BLLCommon
{
    /// <summary>
    /// The purchased-module flags the BLL rules test (the PMC manager, multi-level approval, simple bills,
    /// the material factory ...). A module counts only when the module licence grants it; nothing in this
    /// build grants one, so every flag is off and CustomerType is 0 (none).
    /// </summary>
    public static class PermissionControl
    {
        public static bool APP_PermissionData { get; private set; }
        public static bool App_DisplayMC { get; private set; }
        public static bool App_MaterialFactory { get; private set; }
        public static bool App_MultiApprove { get; private set; }
        public static bool App_PMCManager { get; private set; }
        public static bool App_SimpleBill { get; private set; }
        public static bool DisplaySMBZ { get; private set; }
        public static bool DisplaySMSL { get; private set; }
        public static bool DisplaySOLRELIA { get; private set; }
        /// <summary>The web-order module (BLLMMItemBase checks item codes for it).</summary>
        public static bool App_WebOrder { get; private set; }
        public static int CustomerType { get; private set; }
    }
}
