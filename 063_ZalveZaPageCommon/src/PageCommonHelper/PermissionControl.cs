/*
 * Exposes a fixed set of permission flags as read-only static properties, each backed by a private
 * static field that starts as true.
 */
namespace ZalveZa.PageCommon.PageCommonHelper
{
    public class PermissionControl
    {
        /// <summary>
        /// Nothing in this class writes the backing fields after they are initialised, so every
        /// property here reads true. Changing a permission means editing the initializer of its
        /// field.
        /// </summary>
        public static bool Perm_ReceiveBill { get { return Perm_ReceiveBill_m; } }
        private static bool Perm_ReceiveBill_m = true;

        public static bool Perm_CalculateBill { get { return Perm_CalculateBill_m; } }
        private static bool Perm_CalculateBill_m = true;

        public static bool Perm_StockBill { get { return Perm_StockBill_m; } }
        private static bool Perm_StockBill_m = true;

        public static bool Perm_GatheringBill { get { return Perm_GatheringBill_m; } }
        private static bool Perm_GatheringBill_m = true;

        public static bool Perm_ProcedureProcessBill { get { return Perm_ProcedureProcessBill_m; } }
        private static bool Perm_ProcedureProcessBill_m = true;

        public static bool Perm_ChildItemStockManager { get { return Perm_ChildItemStockManager_m; } }
        private static bool Perm_ChildItemStockManager_m = true;

        public static bool Perm_PurchaseManager { get { return Perm_PurchaseManager_m; } }
        private static bool Perm_PurchaseManager_m = true;

        public static bool Perm_PaymentManager { get { return Perm_PaymentManager_m; } }
        private static bool Perm_PaymentManager_m = true;

    }
}
