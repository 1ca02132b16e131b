using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    public partial class TSDataGridView : DataGridView, ICreatePromptPageCell
    {
        /// <summary>
        /// Signature for marshalling work on a text box editing control onto the grid's thread via
        /// Invoke.
        /// </summary>
        private delegate void EditingControlCallback(DataGridViewTextBoxEditingControl txtBox);

        /// <summary>
        /// Parameterless callback for marshalling work onto the grid's thread.
        /// </summary>
        private delegate void SimpleHandler();

        #region 屬性設定
        public enum enMultiInputRowType
        {
            Insert,
            Update,
            Delete
        }

        public enum enQuickFilterSortActionType
        {
            Apply,
            Reapply,
            Clear,
            // Named by the result grid's filter handler for a filter request that carries no sort.
            NoSort
        }
        #endregion
    }
}
