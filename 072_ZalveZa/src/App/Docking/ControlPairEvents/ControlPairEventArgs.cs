/*
 * Holds two controls for an event, the one that raised it and a second one, both set once in the
 * constructor and read back through FirstControl and SecondControl.
 */
using System;
using System.Windows.Forms;

namespace App.Docking.ControlPairEvents
{
    /// <summary>
    /// 包含关于两个控件的事件数据。
    /// </summary>
    internal class ControlPairEventArgs : EventArgs
    {
        private Control control;
        private Control curControl;

        /// <summary>
        /// 初始化为指定的两个控件。
        /// </summary>
        /// <param name="control">引发事件的控件。</param>
        /// <param name="obCurControl">第二个控件。</param>
        public ControlPairEventArgs(Control control, Control obCurControl)
        {
            this.control = control;
            // SecondControl returns the obCurControl argument; no member writes either field after
            // construction.
            curControl = obCurControl;
        }

        /// <summary>
        /// 引发事件的控件。
        /// </summary>
        public Control FirstControl()
        {
            return control;
        }

        /// <summary>
        /// 第二个控件。
        /// </summary>
        public Control SecondControl()
        {
            return curControl;
        }
    }
}
