/*
 * Result grid for purchase replenishment data that adds nothing to AdapterResultGrid beyond
 * passing the grid control to the base constructor.
 */
using ZalveZa.Adapter;
using ZalveZa.PageCommon.Adapter;
using System.Windows.Forms;
using ZalveZa.Attribute;
using ZalveZa.BaseType;

namespace ZalveZa.IM.Adapter
{
    /// <summary>
    /// 采购补货资料Result
    /// </summary>
    public class PMCDataGridViewMain4Purchase_Result : AdapterResultGrid
    {
        public PMCDataGridViewMain4Purchase_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

    }
}
