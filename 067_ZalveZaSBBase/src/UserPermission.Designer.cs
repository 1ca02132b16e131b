using ZalveZa.Controls;

namespace ZalveZa.SBBase
{
    partial class UserPermission
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserPermission));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButton();
            this.btnSubmit = new ZalveZa.Controls.ERPToolButton();
            this.grpPermMenu = new System.Windows.Forms.GroupBox();
            this.dgvMenu = new ZalveZa.Controls.TSDataGridViewExt();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.grpPerm = new System.Windows.Forms.GroupBox();
            this.dgv_Q = new ZalveZa.Controls.TSDataGridViewExt();
            this.lblTitle = new System.Windows.Forms.Label();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.dgv_A = new ZalveZa.Controls.TSDataGridViewExt();
            this.toolStrip1.SuspendLayout();
            this.grpPermMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMenu)).BeginInit();
            this.grpPerm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Q)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_A)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnSubmit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(749, 35);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.Image = ((System.Drawing.Image)(resources.GetObject("btnSubmit.Image")));
            this.btnSubmit.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSubmit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(33, 32);
            this.btnSubmit.Text = "";
            this.btnSubmit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSubmit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // grpPermMenu
            // 
            this.grpPermMenu.Controls.Add(this.dgvMenu);
            this.grpPermMenu.Dock = System.Windows.Forms.DockStyle.Left;
            this.grpPermMenu.Location = new System.Drawing.Point(0, 35);
            this.grpPermMenu.Name = "groupBox1";
            this.grpPermMenu.Size = new System.Drawing.Size(409, 552);
            this.grpPermMenu.TabIndex = 1;
            this.grpPermMenu.TabStop = false;
            this.grpPermMenu.Text = "";
            // 
            // dgvMenu
            // 
            this.dgvMenu.AllowUserToDeleteRows = false;
            this.dgvMenu.AllowUserToOrderColumns = true;
            this.dgvMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMenu.IncludeNCodeForbidden = false;
            this.dgvMenu.Location = new System.Drawing.Point(3, 17);
            this.dgvMenu.Name = "grdPerm";
            this.dgvMenu.ReadOnly = true;
            this.dgvMenu.RowTemplate.Height = 23;
            this.dgvMenu.Size = new System.Drawing.Size(405, 532);
            this.dgvMenu.TabIndex = 0;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(348, 35);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 552);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // grpPerm
            // 
            this.grpPerm.Controls.Add(this.dgv_Q);
            this.grpPerm.Controls.Add(this.lblTitle);
            this.grpPerm.Controls.Add(this.splitter2);
            this.grpPerm.Controls.Add(this.dgv_A);
            this.grpPerm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpPerm.Location = new System.Drawing.Point(351, 35);
            this.grpPerm.Name = "groupBox2";
            this.grpPerm.Size = new System.Drawing.Size(398, 552);
            this.grpPerm.TabIndex = 3;
            this.grpPerm.TabStop = false;
            this.grpPerm.Text = "";
            // 
            // dgv_Q
            // 
            this.dgv_Q.AllowUserToDeleteRows = false;
            this.dgv_Q.AllowUserToOrderColumns = true;
            this.dgv_Q.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_Q.IncludeNCodeForbidden = false;
            this.dgv_Q.Location = new System.Drawing.Point(3, 325);
            this.dgv_Q.Name = "grdList_Q";
            this.dgv_Q.ReadOnly = true;
            this.dgv_Q.RowTemplate.Height = 23;
            this.dgv_Q.Size = new System.Drawing.Size(392, 224);
            this.dgv_Q.TabIndex = 4;
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Location = new System.Drawing.Point(3, 305);
            this.lblTitle.Name = "label2";
            this.lblTitle.Size = new System.Drawing.Size(392, 20);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(3, 302);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(392, 3);
            this.splitter2.TabIndex = 3;
            this.splitter2.TabStop = false;
            // 
            // dgv_A
            // 
            this.dgv_A.AllowUserToDeleteRows = false;
            this.dgv_A.AllowUserToOrderColumns = true;
            this.dgv_A.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgv_A.IncludeNCodeForbidden = false;
            this.dgv_A.Location = new System.Drawing.Point(3, 17);
            this.dgv_A.Name = "grdList_A";
            this.dgv_A.ReadOnly = true;
            this.dgv_A.RowTemplate.Height = 23;
            this.dgv_A.Size = new System.Drawing.Size(392, 285);
            this.dgv_A.TabIndex = 0;
            // 
            // UserPermission
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpPerm);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.grpPermMenu);
            this.Controls.Add(this.toolStrip1);
            this.Name = "UserPermission";
            this.Size = new System.Drawing.Size(780, 587);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.grpPermMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMenu)).EndInit();
            this.grpPerm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Q)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_A)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;

        private ERPToolButton btnSubmit;

        private System.Windows.Forms.GroupBox grpPermMenu;

        private TSDataGridViewExt dgvMenu;

        private ERPToolButton btnClose;

        private System.Windows.Forms.Splitter splitter1;

        private System.Windows.Forms.GroupBox grpPerm;

        private TSDataGridViewExt dgv_Q;

        private TSDataGridViewExt dgv_A;

        private System.Windows.Forms.Label lblTitle;

        private System.Windows.Forms.Splitter splitter2;
    }
}
