/*
 * Result grid for stock replenishment data built on ItemAttribQueryPage_Result; its column-built
 * override calls only the base implementation, so the columns come out exactly as the base class
 * builds them.
 */
using ZalveZa.Adapter;
using ZalveZa.PageCommon.Adapter;
using System.Windows.Forms;
using ZalveZa.Attribute;
using ZalveZa.BaseType;

namespace ZalveZa.IM.Adapter
{
    /// <summary>
    /// 库存补货资料Result
    /// </summary>
    public class PMCDataGridViewMain4Stock_Result : ItemAttribQueryPage_Result
    {
        public PMCDataGridViewMain4Stock_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
        }
    }
}
