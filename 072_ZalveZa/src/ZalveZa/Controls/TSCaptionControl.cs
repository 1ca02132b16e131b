/*
 * Hosts a single child control that fills the whole area. The TSControl setter replaces any
 * current children with the new one and docks it to Fill. The getter returns the first child, or
 * null when there is none. A component container is created and is disposed along with the
 * control.
 */
using System.Windows.Forms;
using ZalveZa.UIControl;
using System.ComponentModel;


namespace ZalveZa.Controls
{
    public class TSCaptionControl : Control
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 面板控件构造函数
        /// </summary>
        public TSCaptionControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 面板控件构造函数，包含一个IComponent类型参数
        /// </summary>
        /// <param name="container"></param>
        public TSCaptionControl(IContainer container)
        {
            // Required for Windows.Forms Class Composition Designer support
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// 控件添加
        /// </summary>
        /// <param name="e"></param>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
        }

        /// <summary>
        /// 设置或返回面板上要显示的控件
        /// </summary>
        public Control TSControl
        {
            set
            {
                // Clear removes the previous children without disposing them, so their owner
                // remains responsible for them.
                this.Controls.Clear();
                this.Controls.Add(value);
                value.Dock = DockStyle.Fill;
            }

            get
            {
                // Returns whatever control sits at index 0, which can differ from the value last
                // set if children were added in other ways.
                if (this.Controls.Count > 0)
                    return (Control)this.Controls[0];
                else
                    return null;
            }
        }

        /// <summary>
        /// 释放控件资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();           
        }
    }
}
