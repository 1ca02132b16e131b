using ZalveZa.BaseType;

namespace ZalveZa.SM.AdjustPriceProject
{
    #region 调价工程管理

    partial class AdjustPriceProjectManager
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdjustPriceProjectManager));
            this.tbtExportOpeningOrderReport = new System.Windows.Forms.ToolStripButton();
            this.tsSearch.SuspendLayout();
            this.gridViewGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsmTreeView)).BeginInit();
            this.condition2.SuspendLayout();
            this.condition.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbtPrint
            // 
            this.tbtPrint.Direction = System.Windows.Forms.ToolStripItemDirection.Right;
            this.tbtPrint.Margin = new System.Windows.Forms.Padding(5, 15, 0, 10);
            this.tbtPrint.Padding = new System.Windows.Forms.Padding(3, 3, 3, 5);
            this.tbtPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            // 
            // tsSearch
            // 
            this.tsSearch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbtPrint,
            this.tbtExportOpeningOrderReport});
            this.tsSearch.Size = new System.Drawing.Size(1014, 45);
            // 
            // gridViewGroup
            // 
            this.gridViewGroup.Name = "gridViewGroup";
            this.gridViewGroup.Size = new System.Drawing.Size(1240, 767);
            // 
            // splitterPageRigth
            // 
            this.splitterPageRigth.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.splitterPageRigth.Padding = new System.Windows.Forms.Padding(0);
            this.splitterPageRigth.Size = new System.Drawing.Size(1014, 815);
            this.splitterPageRigth.SplitterDistance = 767;
            // 
            // tbtExportOpeningOrderReport
            // 
            this.tbtExportOpeningOrderReport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.tbtExportOpeningOrderReport.Image = ((System.Drawing.Image)(resources.GetObject("tbtExportOpeningOrderReport.Image")));
            this.tbtExportOpeningOrderReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbtExportOpeningOrderReport.Margin = new System.Windows.Forms.Padding(10, 1, 10, 1);
            this.tbtExportOpeningOrderReport.Name = "tbtExportOpeningOrderReport";
            this.tbtExportOpeningOrderReport.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.tbtExportOpeningOrderReport.Size = new System.Drawing.Size(128, 61);
            this.tbtExportOpeningOrderReport.Text = "导出开单即退流水表";
            this.tbtExportOpeningOrderReport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tbtExportOpeningOrderReport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // condition1
            // 
            this.condition1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.condition1.Size = new System.Drawing.Size(225, 387);
            // 
            // AdjustPriceProjectManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AdjustPriceProjectManager";
            this.Size = new System.Drawing.Size(1014, 815);
            this.tsSearch.ResumeLayout(false);
            this.tsSearch.PerformLayout();
            this.gridViewGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tsmTreeView)).EndInit();
            this.condition2.ResumeLayout(false);
            this.condition.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripButton tbtExportOpeningOrderReport;
                
    }

    #endregion
}
