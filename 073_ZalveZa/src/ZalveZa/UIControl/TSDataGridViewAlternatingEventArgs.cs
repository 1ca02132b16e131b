/*
 * Carries two data rows, the last one and the current one, to a handler, and takes back the
 * handler's answers through settable flags. The two rows are set once in the constructor and can
 * only be read afterwards. IsSame and Handled start false, while IsAlternating starts true.
 */
using System.Data;

namespace ZalveZa.UIControl
{
    public class TSDataGridViewAlternatingEventArgs
    {
        #region 字段

        private DataRow drLast;
        private DataRow drCurrent;
        private bool isSame;
        private bool handled;

        #endregion

        #region 构造函数

        /// <summary>
        /// Either row may be null; both are stored as given without any check.
        /// </summary>
        public TSDataGridViewAlternatingEventArgs(DataRow drLast, DataRow drCurrent)
        {
            this.drLast = drLast;
            this.drCurrent = drCurrent;
        }

        #endregion

        #region 属性

        public DataRow LastDataRow
        {
            get
            {
                return drLast;
            }
        }

        public DataRow CurrentDataRow
        {
            get
            {
                return drCurrent;
            }
        }

        public bool IsSame
        {
            get
            {
                return isSame;
            }
            set
            {
                isSame = value;
            }
        }

        public bool Handled
        {
            get
            {
                return handled;
            }
            set
            {
                handled = value;
            }
        }

        /// <summary>
        /// Starts true; a handler clears it so the row keeps its own back colour (071 AdapterResultGrid).
        /// </summary>
        public bool IsAlternating { get; set; } = true;

        #endregion
    }
}
