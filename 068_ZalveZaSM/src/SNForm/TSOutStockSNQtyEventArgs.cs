using System.Windows.Forms;
using ZalveZa.UIControl;

namespace ZalveZa.SM.SNForm
{
    /// <summary>
    /// TotalSNQty defaults to zero until set.
    /// </summary>
    public class TSOutStockSNQtyEventArgs
    {
        /// <summary>
        /// 总数
        /// </summary>
        public int TotalSNQty;
        /// <summary>
        /// 全选
        /// </summary>
        public bool SelectAll;
        /// <summary>
        /// 当前选中项(全选时为空)
        /// </summary>
        public TSDataGridViewTextBoxCell CurrentCell;
        /// <summary>
        /// 当前选中行(全选时为空)
        /// </summary>
        public DataGridViewRow CurrentRow;

        public TSOutStockSNQtyEventArgs()
        {
            // Defaults to all selected, so CurrentCell and CurrentRow stay null unless a single
            // row is chosen.
            SelectAll = true;
        }
    } 
}
