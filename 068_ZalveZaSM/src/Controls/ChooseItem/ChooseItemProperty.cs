/*
 * Hosts a single drop-down prompt editor inside a fill-docked flow panel. The editor shows the
 * NCodeName column, matches on NCode and uses NCodeItemID as its value.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.SM.Controls.ChooseItem
{
    public class ChooseItemProperty : UserControl
    {
        private DataView _dataView;
        private TSEditor _editor;
        private System.ComponentModel.IContainer components = null;
        private FlowLayoutPanel pnlFlowLayout;
        private TSEditor txtFirstProperty;

        public ChooseItemProperty()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            // The panel and editor are child controls, so the base call disposes them rather than
            // the components container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlFlowLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.txtFirstProperty = new ZalveZa.Controls.TSEditor();
            this.pnlFlowLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFlowLayout
            // 
            this.pnlFlowLayout.Controls.Add(this.txtFirstProperty);
            this.pnlFlowLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFlowLayout.Location = new System.Drawing.Point(0, 0);
            this.pnlFlowLayout.Name = "pnlFlowLayout";
            this.pnlFlowLayout.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.pnlFlowLayout.Size = new System.Drawing.Size(587, 36);
            this.pnlFlowLayout.TabIndex = 3;
            // 
            // txtFirstProperty
            // 
            this.txtFirstProperty.Caption = "产品类别";
            this.txtFirstProperty.CodeColumnName = "NCode";
            this.txtFirstProperty.IDColumnName = "NCodeItemID";
            this.txtFirstProperty.IncludeNCodeForbidden = false;
            this.txtFirstProperty.Location = new System.Drawing.Point(8, 3);
            this.txtFirstProperty.Name = "txtFirstProperty";
            this.txtFirstProperty.NCodeClassID = 0;
            this.txtFirstProperty.PopupManageButtonVisible = false;
            this.txtFirstProperty.PromptBizObjID = 0;
            this.txtFirstProperty.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DropDown;
            this.txtFirstProperty.ResetInputPromptDataNextTime = false;
            this.txtFirstProperty.SelectionStart = 0;
            this.txtFirstProperty.Size = new System.Drawing.Size(201, 25);
            this.txtFirstProperty.TabIndex = 0;
            this.txtFirstProperty.Text = "";
            this.txtFirstProperty.TextColumnName = "NCodeName";
            this.txtFirstProperty.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
            // 
            // ChooseItemProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlFlowLayout);
            this.Name = "ChooseItemProperty";
            this.Size = new System.Drawing.Size(587, 36);
            this.pnlFlowLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
