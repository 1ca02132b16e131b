/*
 * Holds a control together with the DockStyle and zDockMode given at construction. The values are
 * read back through the Control property and the Dock and DockMode methods, and no member changes
 * them afterward.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Jalnelia.Public.Docking.Enums;

namespace App.Docking.DockEvents
{
    /// <summary>
    /// 包含关于控件停靠状态的事件数据。
    /// </summary>
    internal class DockControlEventArgs : EventArgs
    {
        private Control control;
        private DockStyle dockStyle;
        /// <summary>
        /// The Outer initializer never survives, since the only constructor overwrites it with its
        /// dockMode argument.
        /// </summary>
        private zDockMode dockMode = zDockMode.Outer;

        /// <summary>
        /// 初始化为指定的Control、指示DockStyle的值和一个指示DockMode的值
        /// </summary>
        /// <param name="control">引发事件的控件。</param>
        public DockControlEventArgs(Control control, DockStyle dockStyle, zDockMode dockMode)
        {
            this.control = control;
            this.dockStyle = dockStyle;
            this.dockMode = dockMode;
        }

        /// <summary>
        /// 引发事件的控件。
        /// </summary>
        public Control Control
        {
            get { return control; }
        }

        /// <summary>
        /// 一个指示DockStyle的值。
        /// </summary>
        public DockStyle Dock()
        {
            // Dock is a method, not a property, so callers must write Dock().
            return dockStyle;
        }

        /// <summary>
        /// 一个指示DockMode的值。
        /// </summary>
        public zDockMode DockMode()
        {
            return dockMode;
        }
    }
}
