using ZalveZa.Controls;

namespace ZalveZa.PT.OuterOrder
{
    partial class PTOuterOrderDetail4CombinationAddDetail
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
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PTOuterOrderDetail4CombinationAddDetail));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.grdMain = new ZalveZa.Controls.TSDataGridViewExt();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.grdMain);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "gbIn";
            this.groupBox1.Size = new System.Drawing.Size(700, 300);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.AllowUserToOrderColumns = true;
            this.grdMain.CanPaste = true;
            this.grdMain.ColumnNotDisplayQuickFilter = ((System.Collections.Generic.List<string>)(resources.GetObject("grdMain.ColumnNotDisplayQuickFilter")));
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.IncludeNCodeForbidden = false;
            this.grdMain.Location = new System.Drawing.Point(3, 17);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(694, 280);
            this.grdMain.TabIndex = 1;
            // 
            // PTOuterOrderDetail4CombinationAddDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "PTOuterOrderDetail4CombinationAddDetail";
            this.Size = new System.Drawing.Size(700, 300);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private TSDataGridViewExt grdMain;
    }
}
