/*
 * Bundles a selected data row, a table of multiple selections and a page-closing flag, with the
 * flag starting true and the only value a receiver can change.
 */
using System.Data;
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    public class PromptReturnArgs
    {
        private DataRow _selectedDataRow;
        private DataTable _dtMultiSelect;
        private bool _closePage;

        /// <summary>
        /// Either argument may be null, and both are stored as given without any checks.
        /// </summary>
        public PromptReturnArgs(DataRow selectedDataRow, DataTable dtMultiSelect)
        {
            _closePage = true;
            _selectedDataRow = selectedDataRow;
            _dtMultiSelect = dtMultiSelect;
        }

        public DataRow SelectedDataRow 
        {
            get
            {
                return _selectedDataRow;
            }
        }
        public System.Data.DataTable DTMultiSelect
        {
            get
            {
                return _dtMultiSelect;
            }
        }
        /// <summary>
        /// Nothing here reads this flag; it only carries the value back to whoever inspects it.
        /// </summary>
        public bool ClosePage
        {
            get
            {
                return _closePage;
            }
            set
            {
                _closePage = value;
            }
        }
    }
}
