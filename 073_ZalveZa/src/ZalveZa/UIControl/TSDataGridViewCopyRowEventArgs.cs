/*
 * Hands a handler a list of new grid rows together with a dictionary that maps each new row as key
 * to a source row as value.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    public class TSDataGridViewCopyRowEventArgs
    {
        #region 构造函数

        /// <summary>
        /// The list and dictionary are kept by reference, not copied, so later changes on either
        /// side show through the properties.
        /// </summary>
        public TSDataGridViewCopyRowEventArgs(List<DataGridViewRow> lstNewRows,
            Dictionary<DataGridViewRow, DataGridViewRow> dictNewRowsSource)
        {
            this.lstNewRows = lstNewRows;
            this.dictNewRowsSource = dictNewRowsSource;
        }

        #endregion

        #region 字段

        private List<DataGridViewRow> lstNewRows;
        private Dictionary<DataGridViewRow, DataGridViewRow> dictNewRowsSource;

        #endregion

        #region 属性

        public List<DataGridViewRow> NewRows
        {
            get
            {
                return lstNewRows;
            }
        }

        /// <summary>
        /// Looking up a row that is not a key through the indexer throws KeyNotFoundException, so
        /// TryGetValue suits uncertain rows.
        /// </summary>
        public Dictionary<DataGridViewRow, DataGridViewRow> NewRowsSource
        {
            get
            {
                return dictNewRowsSource;
            }
        }

        #endregion
    }
}
