/*
 * Two event-argument types extend the WinForms cell and column event arguments with a settable
 * Handled flag, so a handler can mark a cell click or a column header or footer click as already
 * dealt with. The column variant also carries an IsDisabled value that is fixed when the object is
 * built.
 */
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    /// <summary>
    /// 表示是否已经处理过单元格单击或双击事件。
    /// </summary>
    public class DataGridViewCellHandledEventArgs : DataGridViewCellEventArgs
    {
        /// <summary>
        /// Passes both indices unchanged to DataGridViewCellEventArgs. Handled is an auto-property,
        /// so it starts false until a handler sets it.
        /// </summary>
        public DataGridViewCellHandledEventArgs(int columnIndex, int rowIndex)
            : base(columnIndex, rowIndex)
        {
        }

        /// <summary>
        /// 获取或设置是否已经处理过单元格单击或双击事件。
        /// </summary>
        public bool Handled { get; set; }
    }

    /// <summary>
    /// 表示是否已经处理过列头或列尾的单击或双击事件。
    /// </summary>
    public class DataGridViewColumnHandledEventArgs : DataGridViewColumnEventArgs
    {
        /// <summary>
        /// isDisabled defaults to false when omitted. Because IsDisabled has a private setter, its
        /// value cannot change after construction.
        /// </summary>
        public DataGridViewColumnHandledEventArgs(DataGridViewColumn column, bool isDisabled = false)
            : base(column)
        {
            IsDisabled = isDisabled;
        }

        /// <summary>
        /// 获取或设置是否已经处理过列头或列尾的单击或双击事件。
        /// </summary>
        public bool Handled { get; set; }

        /// <summary>
        /// 获取功能列是否已经被启用还是禁用
        /// </summary>
        public bool IsDisabled { get; private set; }
    }
}
