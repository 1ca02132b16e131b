/*
 * Event arguments for a popup being cancelled: they hold the popup form and cursor point fixed at
 * construction, plus a writable Cancel flag that starts false for handlers to set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ZalveZa.UIControl
{
    public class PopupCancelEventArgs:EventArgs
    {
        bool _Cancel;
        /// <summary>
        /// Point is a struct, so this holds a copy, and later changes to the caller's point do not
        /// reach it.
        /// </summary>
        Point _CursorLocation;
        Form _Popup;

        public PopupCancelEventArgs(Form popup,Point location)
        {
            _CursorLocation = location;
            _Cancel = false;
            _Popup = popup;
        }
        public Form Popup
        {
            get { return _Popup; }
        }
        public Point CursorLocation
        {
            get { return _CursorLocation; }
        }
        /// <summary>
        /// 弹出后是否需要取消界面的值
        /// </summary>
        public bool Cancel
        {
            get { return _Cancel; }
            set { _Cancel = value; }
        }
    }
}
