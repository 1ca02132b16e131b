/*
 * Hosts the Flash ActiveX control with altered input handling: every key-down is marked handled
 * before the base raises it, and mouse-down is overridden with an empty body, so no MouseDown
 * event is raised. The constructor sets a default name and a 331 by 280 size, and disposal
 * releases the component container before the base control.
 */
using System.ComponentModel;
using System.Windows.Forms;
using AxShockwaveFlashObjects;

namespace ZalveZa.PageCommon.HelperCenter
{
    public class TSShockwaveFlash : AxShockwaveFlash
    {
        public TSShockwaveFlash() :
            base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 覆盖
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// 覆盖
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Set before calling the base so KeyDown subscribers already see Handled as true.
            e.Handled = true;
            base.OnKeyDown(e);
        }

        /// <summary>
        /// 覆盖
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// 右键菜单
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
        }

        //======================================================================

        /// <summary>
        /// 覆盖基类
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is null unless assigned, so the check prevents a null dereference; base
            // disposal runs either way.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private IContainer components;

        //======================================================================

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "TSShockwaveFlash";
            this.Size = new System.Drawing.Size(331, 280);

            this.ResumeLayout(false);
        }
    }
}
