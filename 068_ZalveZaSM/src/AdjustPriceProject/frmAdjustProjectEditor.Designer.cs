namespace ZalveZa.SM.AdjustPriceProject
{
    partial class frmAdjustProjectEditor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAdjustProjectEditor));
            this.tbxItemCategory = new ZalveZa.UIControl.TSTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dsEditCost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtMM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPRO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAdjBomParm)).BeginInit();
            this.SuspendLayout();
            // 
            // tsSave
            // 
            this.tsSave.Click += new System.EventHandler(this.tsSave_Click);
            // 
            // tbtPrintZoomPreview
            // 
            this.tbtPrintZoomPreview.Image = ((System.Drawing.Image)(resources.GetObject("tbtPrintZoomPreview.Image")));
            this.tbtPrintZoomPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbtPrintZoomPreview.Name = "tbtPrintZoomPreview";
            // 
            // tbtPrintPageCurr
            // 
            this.tbtPrintPageCurr.Image = ((System.Drawing.Image)(resources.GetObject("tbtPrintPageCurr.Image")));
            this.tbtPrintPageCurr.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbtPrintPageCurr.Name = "tbtPrintPageCurr";
            // 
            // tbxItemCategory
            // 
            this.tbxItemCategory.BrotherEditor = null;
            this.tbxItemCategory.Location = new System.Drawing.Point(425, 302);
            this.tbxItemCategory.Modified = false;
            this.tbxItemCategory.Multiline = true;
            this.tbxItemCategory.Name = "tbxItemCategory";
            this.tbxItemCategory.ReadOnly = true;
            this.tbxItemCategory.ShortcutsEnabled = false;
            this.tbxItemCategory.Size = new System.Drawing.Size(122, 221);
            this.tbxItemCategory.TabIndex = 3;
            // 
            // frmAdjustProjectEditor
            // 
            this.ClientSize = new System.Drawing.Size(858, 423);
            this.Name = "frmAdjustProjectEditor";
            this.Style.EnableAlert = true;
            this.Style.EnableFind = true;
            this.Style.EnableGridInfo = true;
            this.Style.EnableHelp = true;
            this.Style.EnableInsertAndDelete = true;
            this.Style.ShowInfoAtStatus = false;
            this.Style.ShowInfoAtTitle = false;
            ((System.ComponentModel.ISupportInitialize)(this.dsEditCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtMM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPRO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAdjBomParm)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ZalveZa.UIControl.TSTextBox tbxItemCategory;

    }
}
