/*
 * Result-grid adapter visible only within this assembly that reuses ItemAttribQueryPage_Result
 * unchanged.
 */
namespace ZalveZa.IM.Adapter
{
    internal class ItemAttribQuery_Result : PageCommon.Adapter.ItemAttribQueryPage_Result
    {
        public ItemAttribQuery_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

    }
}
