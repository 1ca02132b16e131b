// The lost piece of IM's stock-check list result (061 Adapter/StockCheckHeader_Result.cs): the flag its
// double-click reads to open a material count by date (page 38022) instead of 38013; nothing in the files sets it.
namespace ZalveZa.IM.Adapter
{
    public partial class StockCheckHeader_Result
    {
        private bool bDate;
    }
}
