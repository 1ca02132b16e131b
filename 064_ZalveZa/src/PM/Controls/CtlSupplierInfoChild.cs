/*
 * Shows a supplier's purchase totals for one product category in three stacked labels. The
 * constructor builds the labels through InitializeComponent and, outside the designer, paints the
 * background from the current theme. TSStyleChanged can be called again later to reapply that
 * color. ShowPurchaseSummary reads one data row and uses the given category to pick which group of
 * columns to format, so callers must pass a row that carries those columns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.PageCommon;
using System.Data;

namespace ZalveZa.PM.Controls
{
    public class CtlSupplierInfoChild : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblPurchaseQty;
        private System.Windows.Forms.Label lblSndPurchaseQty;
        private System.Windows.Forms.Label lblPurchaseAmount;

        public CtlSupplierInfoChild()
        {
            InitializeComponent();

            if (this.DesignMode == false)
            {
                this.TSStyleChanged();
            }
        }

        /// <summary>
        /// 主题样式发生改变时
        /// </summary>

        public void TSStyleChanged()
        {
            this.BackColor = Styles.CustomStyle.ColorAppBack;
        }

        /// <summary>
        /// 显示统计值
        /// </summary>
        internal void ShowPurchaseSummary(DataRow drv, Purchasing.PopupTarget productType)
        {
            // TrimEnd with an empty character array strips trailing white space, so a supplier
            // name made only of spaces also counts as blank and leaves all three labels as they
            // were.
            if (drv["SupplierNCodeName"].ToString().TrimEnd(new char[] { }) == "")
            {
                return;
            }

            // The four category checks are independent, and a category matching none of them
            // leaves the labels untouched. Each value goes through Convert.ToDecimal, so every
            // column read must hold a value convertible to decimal. Counts use the format "0" and
            // the rest use "0.00", so 1234.567 shows as 1235 or 1234.57.
            if (productType == Purchasing.PopupTarget.Meterial)
            {
                this.lblPurchaseQty.Text = "型材采购支数：" + Convert.ToDecimal(drv["MeterialPurchaseQty"]).ToString("0") + "支";

                this.lblSndPurchaseQty.Text = "型材采购重量：" + Convert.ToDecimal(drv["MeterialSndPurchaseQty"]).ToString("0.00") + "KG";

                this.lblPurchaseAmount.Text = "型材采购总额：" + Convert.ToDecimal(drv["MeterialPurchaseAmount"]).ToString("0.00") + "元";
            }
            if (productType == Purchasing.PopupTarget.Glass)
            {
                this.lblPurchaseQty.Text = "玻璃采购块数：" + Convert.ToDecimal(drv["GlassPurchaseQty"]).ToString("0") + "块";

                this.lblSndPurchaseQty.Text = "玻璃采购方数：" + Convert.ToDecimal(drv["GlassSndPurchaseQty"]).ToString("0.00") + "平方";

                this.lblPurchaseAmount.Text = "玻璃采购总额：" + Convert.ToDecimal(drv["GlassPurchaseAmount"]).ToString("0.00") + "元";
            }
            if (productType == Purchasing.PopupTarget.Fitting)
            {
                // Fitting and board quantities are shown with two decimals and no unit suffix,
                // unlike the piece counts used for the other categories.
                this.lblPurchaseQty.Text = "配件采购主数量：" + Convert.ToDecimal(drv["FittingPurchaseQty"]).ToString("0.00");

                this.lblSndPurchaseQty.Text = "配件采购辅助数：" + Convert.ToDecimal(drv["FittingSndPurchaseQty"]).ToString("0.00");

                this.lblPurchaseAmount.Text = "配件采购总额：" + Convert.ToDecimal(drv["FittingPurchaseAmount"]).ToString("0.00") + "元";
            }
            if (productType == Purchasing.PopupTarget.Board)
            {
                this.lblPurchaseQty.Text = "板材采购主数量：" + Convert.ToDecimal(drv["BoardPurchaseQty"]).ToString("0.00");

                this.lblSndPurchaseQty.Text = "板材采购辅助数：" + Convert.ToDecimal(drv["BoardSndPurchaseQty"]).ToString("0.00");

                this.lblPurchaseAmount.Text = "板材采购总额：" + Convert.ToDecimal(drv["BoardPurchaseAmount"]).ToString("0.00") + "元";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblPurchaseQty = new System.Windows.Forms.Label();
            this.lblSndPurchaseQty = new System.Windows.Forms.Label();
            this.lblPurchaseAmount = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblPurchaseQty
            // 
            this.lblPurchaseQty.AutoSize = true;
            this.lblPurchaseQty.Location = new System.Drawing.Point(13, 16);
            this.lblPurchaseQty.Name = "lblPurchaseQty";
            this.lblPurchaseQty.Size = new System.Drawing.Size(41, 12);
            this.lblPurchaseQty.TabIndex = 0;
            this.lblPurchaseQty.Text = "label1";
            // 
            // lblSndPurchaseQty
            // 
            this.lblSndPurchaseQty.AutoSize = true;
            this.lblSndPurchaseQty.Location = new System.Drawing.Point(13, 40);
            this.lblSndPurchaseQty.Name = "lblSndPurchaseQty";
            this.lblSndPurchaseQty.Size = new System.Drawing.Size(41, 12);
            this.lblSndPurchaseQty.TabIndex = 1;
            this.lblSndPurchaseQty.Text = "label1";
            // 
            // lblPurchaseAmount
            // 
            this.lblPurchaseAmount.AutoSize = true;
            this.lblPurchaseAmount.Location = new System.Drawing.Point(13, 65);
            this.lblPurchaseAmount.Name = "lblPurchaseAmount";
            this.lblPurchaseAmount.Size = new System.Drawing.Size(41, 12);
            this.lblPurchaseAmount.TabIndex = 2;
            this.lblPurchaseAmount.Text = "label1";
            // 
            // CtlSupplierInfoChild
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblPurchaseAmount);
            this.Controls.Add(this.lblSndPurchaseQty);
            this.Controls.Add(this.lblPurchaseQty);
            this.Name = "CtlSupplierInfoChild";
            this.Size = new System.Drawing.Size(200, 95);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
