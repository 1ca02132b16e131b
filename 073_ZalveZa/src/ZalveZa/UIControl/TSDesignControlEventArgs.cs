using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    /// <summary>
    /// 设计控件事件参数
    /// </summary>
    public class TSDesignControlEventArgs
    {
        /// <summary>
        /// The control is fixed at construction and is never changed afterwards.
        /// </summary>
        private Control _Control;

        /// <summary>
        /// 控件
        /// </summary>
        public Control Control
        {
            get
            {
                return _Control;
            }
        }

        /// <summary>
        /// 构建 TSDesignControlEventArgs 的新实例。
        /// </summary>
        /// <param name="control">控件</param>
        public TSDesignControlEventArgs(Control control)
        {
            // Null is accepted as it is.
            _Control = control;
        }
    }
}
