// Members of page 38016's (stock value by item type) presentation and adapters that their files use and no
// piece declares, written from their callers: the page sets each query, criteria and result's item type
// (1 profiles, 2 glass, 3 fittings) and hands each result its total labels.
namespace ZalveZa.IM.Presentation
{
    /// <summary>The business enumerations the stock-value presentation compares its item type with.</summary>
    internal static class BizEnumValue
    {
        /// <summary>Inventory kinds, as the stock-value page numbers its three tabs.</summary>
        internal enum IM_InventoryType
        {
            Aluminum = 1,
            Glass = 2,
            Configuration = 3,
        }
    }

    partial class IMBalStockValue_Query
    {
        /// <summary>The item type whose stock this query lists (the page sets it).</summary>
        public int ItemType;

        // The operation log's module, kind, entry and note, as PerformAction fills them before logging.
        private string fundmoduleName;
        private string operation_Type;
        private string log_info;
        private string errormsg;
    }
}

namespace ZalveZa.IM.Adapter
{
    partial class IMBalStockValue_Criteria
    {
        /// <summary>The item type the item prompts are limited to (the page sets it).</summary>
        public int ItemType;
    }

    partial class IMBalStockValue_Result
    {
        /// <summary>The item type whose stock amounts the totals sum (the page sets it).</summary>
        public int ItemType;

        // The page's total labels the result writes its sums into (only the profile tab hands over all three).
        public System.Windows.Forms.Label lblTotalAmount;
        public System.Windows.Forms.Label lblMarketAmount;
        public System.Windows.Forms.Label lblDiffAmount;
    }
}
