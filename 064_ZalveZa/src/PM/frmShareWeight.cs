/*
 * Shows a small dialog page that asks for a positive decimal weight and hands it back to the
 * caller. PreShowPage raises the page-ready event before display. The OK button checks the
 * editor's value, stores it, sets weightValid and closes, while the close button just closes.
 * Callers should read ReturnWeight only when weightValid is true, because a rejected non-positive
 * entry is still stored in it.
 */
namespace ZalveZa.PM
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ZalveZa.BaseType;
    using ZalveZa.Controls;
    using ZalveZa.Helper;
    using ZalveZa.UIBase;
    using ZalveZa.UIControl;

    public class frmShareWeight : UIPageBase
    {
        private decimal decReturnWeight = 0M;
        /// <summary>
        /// Becomes true only after an entry passes both checks in btnOK_Click, and is never reset
        /// to false afterwards.
        /// </summary>
        internal bool weightValid = false;
        private System.ComponentModel.IContainer components = null;
        private ToolStrip tlsButton;
        private ERPToolButtonPerm tsbtnClose;
        private ERPToolButtonPerm tsbtnOpt;
        private TSEditor txtWeight;

        public decimal ReturnWeight
        {
            get
            {
                return this.decReturnWeight;
            }
        }

        public frmShareWeight()
        {
            this.InitializeComponent();
            this.DialogSizeAuto = true;
            this.txtWeight.Focus();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs args = new UIReadyEventArgs();
            this.OnPageReady(args);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmShareWeight));
            this.tlsButton = new ToolStrip();
            this.tsbtnClose = new ERPToolButtonPerm();
            this.tsbtnOpt = new ERPToolButtonPerm();
            this.txtWeight = new TSEditor();
            this.tlsButton.SuspendLayout();
            base.SuspendLayout();
            this.tlsButton.Items.AddRange(new ToolStripItem[] { this.tsbtnClose, this.tsbtnOpt });
            this.tlsButton.Location = new Point(0, 0);
            this.tlsButton.Name = "toolStrip1";
            this.tlsButton.Size = new Size(339, 35);
            this.tlsButton.TabIndex = 1;
            this.tlsButton.Text = "toolStrip1";
            this.tsbtnClose.ButtonOperationCode = null;
            this.tsbtnClose.Image = (Image)resources.GetObject("btnClose.Image");
            this.tsbtnClose.ImageTransparentColor = Color.Magenta;
            this.tsbtnClose.Name = "btnClose";
            this.tsbtnClose.Size = new Size(33, 32);
            this.tsbtnClose.Text = "";
            this.tsbtnClose.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbtnClose.Click += new EventHandler(this.btnClose_Click);
            this.tsbtnOpt.ButtonOperationCode = null;
            this.tsbtnOpt.Image = (Image)resources.GetObject("btnSure.Image");
            this.tsbtnOpt.ImageTransparentColor = Color.Magenta;
            this.tsbtnOpt.Name = "btnSure";
            this.tsbtnOpt.Size = new Size(69, 32);
            this.tsbtnOpt.Text = "";
            this.tsbtnOpt.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbtnOpt.Click += new EventHandler(this.btnOK_Click);
            this.txtWeight.AlwaysPromptItemModel = false;
            this.txtWeight.Caption = "";
            this.txtWeight.IncludeNCodeForbidden = false;
            this.txtWeight.Location = new Point(16, 66);
            this.txtWeight.Name = "txtWeight";
            this.txtWeight.NCodeClassID = 0;
            this.txtWeight.PromptBizObjID = 0;
            this.txtWeight.ResetInputPromptDataNextTime = false;
            this.txtWeight.SelectionStart = 0;
            this.txtWeight.ShowImageBox = false;
            this.txtWeight.Size = new Size(243, 21);
            this.txtWeight.TabIndex = 2;
            this.txtWeight.Text = "";
            this.txtWeight.TSValueType = enTSTextBoxValueType.Decimal;
            this.txtWeight.WordWrap = true;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txtWeight);
            this.Controls.Add(this.tlsButton);
            this.Name = "frmShareWeight";
            this.PageTitle = "";
            this.Size = new Size(339, 117);
            this.tlsButton.ResumeLayout(false);
            this.tlsButton.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty editor yields DBNull here, so the user gets a prompt and the dialog
                // stays open.
                if (this.txtWeight.Value4DB == (object)DBNull.Value)
                {
                    WinFunction.ShowNormalMessage("请输入分摊重量。");
                    return;
                }
                this.decReturnWeight = Convert.ToDecimal(this.txtWeight.Value4DB);
                // A value such as 0 or -5 is rejected and the dialog stays open, but it is already
                // held in decReturnWeight.
                if (this.decReturnWeight <= decimal.Zero)
                {
                    WinFunction.ShowNormalMessage("分摊重量一定要大于0");
                    return;
                }
                this.weightValid = true;
                this.Close();
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
