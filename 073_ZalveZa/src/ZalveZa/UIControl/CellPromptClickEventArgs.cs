/*
 * Carries the cell coordinates, click type and popup flag of a prompt-button click on a cell, all
 * fixed at construction. A handler can supply a prompt form and can mark the event handled.
 * Assigning a form stamps the form with the cell address and then calls back into the editor given
 * at construction. That setter is the only place the editor is reached.
 */
using System.Drawing;

namespace ZalveZa.UIControl
{
    /// <summary>
    /// 活动格弹出窗口时产生的事件参数
    /// </summary>
    public class CellPromptClickEventArgs
    {
        private int _ColumnIndex = -1;
        private int _RowIndex = -1;
        private ITSPromptForm _PromptForm = null;

        private enPromptButtonClickType _PromptButtonClickType = enPromptButtonClickType.Popup;

        private bool _Handled = false;

        private bool _ShowPopup = true;

        /// <summary>
        /// Receives OnPromptPageCreated when a form is assigned and is used nowhere else, so it
        /// must be non-null whenever a non-null PromptForm is set.
        /// </summary>
        private ICreatePromptPageCell m_Editor;

        /// <summary>
        /// 构建 CellPromptClickEventArgs 的新实例。
        /// </summary>
        /// <param name="iColumnIndex">列坐标</param>
        /// <param name="iRowIndex">行坐标</param>
        /// <param name="promptButtonClickType">点击类型</param>
        /// <param name="bShowPopup">是否显式弹出。</param>
        /// <param name="editor">编辑者</param>
        public CellPromptClickEventArgs(  int iColumnIndex, int iRowIndex,
                                        enPromptButtonClickType promptButtonClickType,
                                        bool bShowPopup, ICreatePromptPageCell editor)
        {

            m_Editor = editor;

            _PromptButtonClickType = promptButtonClickType;

            _ShowPopup = bShowPopup;

            _ColumnIndex = iColumnIndex;
            _RowIndex = iRowIndex;
        }

        /// <summary>产生事件的列坐标。</summary>
        public int ColumnIndex
        {
            get
            {
                return _ColumnIndex;
            }
        }

        /// <summary>产生事件的行坐标。</summary>
        public int RowIndex
        {
            get
            {
                return _RowIndex;
            }
        }

        /// <summary>
        /// 获取或设置弹出窗口。
        /// </summary>
        /// <value>
        /// 实现 ITSPromptForm 接口的窗口。
        /// </value>
        /// <remarks>
        /// <para>给该属性赋值时，控件会设置弹出窗口的单元格坐标，并通知编辑者弹出窗口已创建。</para>
        /// </remarks>
        public ITSPromptForm PromptForm
        {
            get
            {
                return _PromptForm;
            }

            set
            {
                // Reassigning the same form does nothing, so the editor is notified once per
                // distinct form; for example, setting form A and then A again calls
                // OnPromptPageCreated once.
                if (_PromptForm != value)
                {
                    _PromptForm = value;

                    // Setting the property to null only drops the reference and sends no
                    // notification.
                    if (_PromptForm != null)
                    {
                        // The column goes into X and the row into Y, so a click at column 3, row 7
                        // gives the form the address (3, 7).
                        _PromptForm.PromptCellAddress = new Point(ColumnIndex, RowIndex);

                        //通知编辑者，弹出窗口已创建，以便编辑者根据当前坐标，去查找引用，然后确定源列的选择值。
                        CellPromptPageCreatedArgs oEventArgs = new CellPromptPageCreatedArgs(value);
                        // The address is assigned first, so it is already on the form when the
                        // editor handles this call.
                        m_Editor.OnPromptPageCreated(oEventArgs);
                      
                    }
                }
            }
        }

        /// <summary>
        /// 触发点击时弹出提示框的操作方式类型。
        /// </summary>
        public enPromptButtonClickType PromptButtonClickType
        {
            get
            {
                return _PromptButtonClickType;
            }
        }

        /// <summary>
        /// 是否显式弹出
        /// </summary>
        public bool ShowPopup
        {
            get
            {
                return _ShowPopup;
            }
        }

        /// <summary>
        /// 是否已经处理
        /// </summary>
        public bool Handled
        {
            get
            {
                return _Handled;
            }

            set
            {
                // A handler sets this flag and the code that raised the event reads it back; this
                // class attaches no behaviour to it.
                _Handled = value;
            }
        }
    }
}
