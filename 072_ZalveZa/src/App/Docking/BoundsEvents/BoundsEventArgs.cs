using System;
using System.Drawing;

namespace App.Docking.BoundsEvents
{
    /// <summary>
    /// 包含一个区域的事件数据。
    /// </summary>
    internal class BoundsEventArgs : EventArgs
    {
        private Rectangle cnRect;

        /// <summary>
        /// 初始化为指定的区域。
        /// </summary>
        /// <param name="cnRect"></param>
        public BoundsEventArgs(Rectangle cnRect)
        {
            // Rectangle is a struct, so this keeps a copy. Later changes to the caller's rectangle
            // do not reach handlers. Empty rectangles are accepted.
            this.cnRect = cnRect;
        }

        /// <summary>
        /// 指定的区域
        /// </summary>
        public Rectangle Bounds()
        {
            return cnRect;
        }
    }
}
