/*
 * Sets up a UIDefine page. It resizes the inherited title, field and button panels to a
 * 207-pixel-wide layout. Through two overridden Type properties it supplies
 * AdapterButtonToolStripPerm as the button adapter and PresentationEditPerm as the edit
 * presentation.
 */
using System;
using ZalveZa.UIBase;
using ZalveZa.IUI;
using FastReport.DevComponents.DotNetBar;
using System.Drawing;
using FastReport.DevComponents.DotNetBar.Controls;
using System.Windows.Forms;
using System.ComponentModel;
using ZalveZa.Adapter;
using ZalveZa.Presentation;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.PERef;
using ZalveZa.UIControl;
namespace ZalveZa.UIBase_Perm
{
    public class UIDefinePerm : UIDefine
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The designer container is released only on explicit disposal. UIDefine is then always
        /// called so the inherited controls are released too.
        /// </summary>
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(83, 7);
            // 
            // pnlFields
            // 
            this.pnlFields.Size = new Size(207, 25);
            // 
            // pnlTitle
            // 
            this.pnlTitle.Location = new System.Drawing.Point(0, 40);
            this.pnlTitle.Size = new System.Drawing.Size(207, 35);
            // 
            // pnlButton
            // 
            this.pnlButton.Size = new Size(207, 40);
            // 
            // UIDefinePerm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UIDefinePerm";
            this.Size = new System.Drawing.Size(207, 131);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
        protected override System.Type AdapterButtonType
        {
            get { return typeof(AdapterButtonToolStripPerm); }
        }

        protected override System.Type PresentationEditType
        {
            get { return typeof(PresentationEditPerm); }
        }
    }
}
