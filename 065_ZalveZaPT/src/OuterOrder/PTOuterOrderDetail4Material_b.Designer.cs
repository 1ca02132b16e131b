using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.Helper;

namespace ZalveZa.PT.OuterOrder
{
    partial class PTOuterOrderDetail4Material_b
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.cbShowInStockQty = new ZalveZa.UIControl.TSCheckBox();
            this.pnlTitle.SuspendLayout();
            this.pnlPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.cbShowInStockQty);
            this.pnlTitle.Controls.SetChildIndex(this.lblTitle, 0);
            this.pnlTitle.Controls.SetChildIndex(this.picStatus, 0);
            this.pnlTitle.Controls.SetChildIndex(this.cbShowInStockQty, 0);
            // 
            // cbShowInStockQty
            // 
            this.cbShowInStockQty.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cbShowInStockQty.Caption = "";
            this.cbShowInStockQty.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.cbShowInStockQty.CaptionValidation = "";
            this.cbShowInStockQty.Checked = false;
            this.cbShowInStockQty.Location = new System.Drawing.Point(546, 20);
            this.cbShowInStockQty.Name = "cbShowInStockQty";
            this.cbShowInStockQty.ReadOnly = false;
            this.cbShowInStockQty.Size = new System.Drawing.Size(94, 18);
            this.cbShowInStockQty.TabIndex = 13;
            this.cbShowInStockQty.Value4DB = 0;
            // 
            // PTOuterOrderDetail4Material_b
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PTOuterOrderDetail4Material_b";
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region 自定义控件

        private TSCheckBox cbShowInStockQty;

        #endregion
        // 切换为列表显示
        #region private void tslBtnSwitchStyle_Click(object sender, EventArgs e)
        private void tslBtnSwitchStyle_Click(object sender, System.EventArgs e)
        {
            try
            {
                dvMeterials.View = System.Windows.Forms.View.List;
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        // 切换为大图标显示
        #region private void tslBtnLargeIcon_Click(object sender, EventArgs e)
        private void tslBtnLargeIcon_Click(object sender, System.EventArgs e)
        {
            try
            {
                dvMeterials.View = System.Windows.Forms.View.LargeIcon;
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        // 窗体适应
        #region private void tslBtnAutoRow_Click(object sender, EventArgs e) 
        private void tslBtnAutoRow_Click(object sender, System.EventArgs e)
        {
            try
            {
                cbShowInStockQty.Location = new System.Drawing.Point(pnlTitle.Width - cbShowInStockQty.Width - 100, (pnlTitle.Height - cbShowInStockQty.Height) / 2);
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion
    }
}
