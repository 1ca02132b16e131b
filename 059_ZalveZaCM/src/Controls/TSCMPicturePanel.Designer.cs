namespace ZalveZa.CM.Controls
{
    partial class TSCMPicturePanel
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TSCMPicturePanel));
            this.pnlGlassStyle = new System.Windows.Forms.Panel();
            this.pbGlassStyle = new System.Windows.Forms.PictureBox();
            this.lblGlassStyle = new System.Windows.Forms.Label();
            this.pnlGlassStyleTop = new System.Windows.Forms.Panel();
            this.btnEditStyle = new System.Windows.Forms.PictureBox();
            this.btnGlassStyleImg = new TSCMBlueButton();
            this.pnlPutMode = new System.Windows.Forms.Panel();
            this.pbPutMode = new System.Windows.Forms.PictureBox();
            this.lblPutMode = new System.Windows.Forms.Label();
            this.pnlPutModeTop = new System.Windows.Forms.Panel();
            this.btnEditPutMode = new System.Windows.Forms.PictureBox();
            this.btnPutModeImg = new TSCMBlueButton();
            this.pnlOpenMode = new System.Windows.Forms.Panel();
            this.pbOpenMode = new System.Windows.Forms.PictureBox();
            this.lblOpenMode = new System.Windows.Forms.Label();
            this.pnlOpenModeTop = new System.Windows.Forms.Panel();
            this.btnEditOpenMode = new System.Windows.Forms.PictureBox();
            this.btnOpenModeImg = new TSCMBlueButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.cmsTVProgram = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiClear = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiView = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlGlassStyle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGlassStyle)).BeginInit();
            this.pnlGlassStyleTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditStyle)).BeginInit();
            this.pnlPutMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPutMode)).BeginInit();
            this.pnlPutModeTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditPutMode)).BeginInit();
            this.pnlOpenMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOpenMode)).BeginInit();
            this.pnlOpenModeTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditOpenMode)).BeginInit();
            this.cmsTVProgram.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGlassStyle
            // 
            this.pnlGlassStyle.Controls.Add(this.pbGlassStyle);
            this.pnlGlassStyle.Controls.Add(this.lblGlassStyle);
            this.pnlGlassStyle.Controls.Add(this.pnlGlassStyleTop);
            this.pnlGlassStyle.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlGlassStyle.Location = new System.Drawing.Point(0, 0);
            this.pnlGlassStyle.Name = "pnlGlassStyle";
            this.pnlGlassStyle.Padding = new System.Windows.Forms.Padding(5, 5, 10, 5);
            this.pnlGlassStyle.Size = new System.Drawing.Size(171, 175);
            this.pnlGlassStyle.TabIndex = 1;
            // 
            // pbGlassStyle
            // 
            this.pbGlassStyle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbGlassStyle.Image = global::ZalveZa.Properties.Resources.ca();
            this.pbGlassStyle.Location = new System.Drawing.Point(5, 38);
            this.pbGlassStyle.Name = "pbGlassStyle";
            this.pbGlassStyle.Size = new System.Drawing.Size(156, 112);
            this.pbGlassStyle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbGlassStyle.TabIndex = 2;
            this.pbGlassStyle.TabStop = false;
            // 
            // lblGlassStyle
            // 
            this.lblGlassStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.lblGlassStyle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblGlassStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(102)))), ((int)(((byte)(124)))));
            this.lblGlassStyle.Location = new System.Drawing.Point(5, 150);
            this.lblGlassStyle.Name = "lblGlassStyle";
            this.lblGlassStyle.Size = new System.Drawing.Size(156, 20);
            this.lblGlassStyle.TabIndex = 3;
            this.lblGlassStyle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlGlassStyleTop
            // 
            this.pnlGlassStyleTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.pnlGlassStyleTop.Controls.Add(this.btnEditStyle);
            this.pnlGlassStyleTop.Controls.Add(this.btnGlassStyleImg);
            this.pnlGlassStyleTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlGlassStyleTop.Location = new System.Drawing.Point(5, 5);
            this.pnlGlassStyleTop.Name = "pnlGlassStyleTop";
            this.pnlGlassStyleTop.Size = new System.Drawing.Size(156, 33);
            this.pnlGlassStyleTop.TabIndex = 1;
            // 
            // btnEditStyle
            // 
            this.btnEditStyle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditStyle.Image = ((System.Drawing.Image)(resources.GetObject("btnEditStyle.Image")));
            this.btnEditStyle.Location = new System.Drawing.Point(132, 13);
            this.btnEditStyle.Name = "btnEditStyle";
            this.btnEditStyle.Size = new System.Drawing.Size(12, 7);
            this.btnEditStyle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnEditStyle.TabIndex = 4;
            this.btnEditStyle.TabStop = false;
            this.btnEditStyle.Click += new System.EventHandler(this.btnEditStyle_Click);
            // 
            // btnGlassStyleImg
            // 
            this.btnGlassStyleImg.ButtonText = "";
            this.btnGlassStyleImg.Location = new System.Drawing.Point(16, 6);
            this.btnGlassStyleImg.Name = "btnGlassStyleImg";
            this.btnGlassStyleImg.Size = new System.Drawing.Size(106, 20);
            this.btnGlassStyleImg.TabIndex = 2;
            // 
            // pnlPutMode
            // 
            this.pnlPutMode.Controls.Add(this.pbPutMode);
            this.pnlPutMode.Controls.Add(this.lblPutMode);
            this.pnlPutMode.Controls.Add(this.pnlPutModeTop);
            this.pnlPutMode.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPutMode.Location = new System.Drawing.Point(171, 0);
            this.pnlPutMode.Name = "pnlPutMode";
            this.pnlPutMode.Padding = new System.Windows.Forms.Padding(5, 5, 10, 5);
            this.pnlPutMode.Size = new System.Drawing.Size(171, 175);
            this.pnlPutMode.TabIndex = 2;
            // 
            // pbPutMode
            // 
            this.pbPutMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbPutMode.Image = global::ZalveZa.Properties.Resources.ca();
            this.pbPutMode.Location = new System.Drawing.Point(5, 38);
            this.pbPutMode.Name = "pbPutMode";
            this.pbPutMode.Size = new System.Drawing.Size(156, 112);
            this.pbPutMode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbPutMode.TabIndex = 2;
            this.pbPutMode.TabStop = false;
            // 
            // lblPutMode
            // 
            this.lblPutMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.lblPutMode.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblPutMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(102)))), ((int)(((byte)(124)))));
            this.lblPutMode.Location = new System.Drawing.Point(5, 150);
            this.lblPutMode.Name = "lblPutMode";
            this.lblPutMode.Size = new System.Drawing.Size(156, 20);
            this.lblPutMode.TabIndex = 4;
            this.lblPutMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlPutModeTop
            // 
            this.pnlPutModeTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.pnlPutModeTop.Controls.Add(this.btnEditPutMode);
            this.pnlPutModeTop.Controls.Add(this.btnPutModeImg);
            this.pnlPutModeTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPutModeTop.Location = new System.Drawing.Point(5, 5);
            this.pnlPutModeTop.Name = "pnlPutModeTop";
            this.pnlPutModeTop.Size = new System.Drawing.Size(156, 33);
            this.pnlPutModeTop.TabIndex = 1;
            // 
            // btnEditPutMode
            // 
            this.btnEditPutMode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditPutMode.Image = ((System.Drawing.Image)(resources.GetObject("btnEditPutMode.Image")));
            this.btnEditPutMode.Location = new System.Drawing.Point(133, 13);
            this.btnEditPutMode.Name = "btnEditPutMode";
            this.btnEditPutMode.Size = new System.Drawing.Size(12, 7);
            this.btnEditPutMode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnEditPutMode.TabIndex = 4;
            this.btnEditPutMode.TabStop = false;
            this.btnEditPutMode.Click += new System.EventHandler(this.btnEditPutMode_Click);
            // 
            // btnPutModeImg
            // 
            this.btnPutModeImg.ButtonText = "";
            this.btnPutModeImg.Location = new System.Drawing.Point(18, 6);
            this.btnPutModeImg.Name = "btnPutModeImg";
            this.btnPutModeImg.Size = new System.Drawing.Size(106, 20);
            this.btnPutModeImg.TabIndex = 3;
            // 
            // pnlOpenMode
            // 
            this.pnlOpenMode.Controls.Add(this.pbOpenMode);
            this.pnlOpenMode.Controls.Add(this.lblOpenMode);
            this.pnlOpenMode.Controls.Add(this.pnlOpenModeTop);
            this.pnlOpenMode.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlOpenMode.Location = new System.Drawing.Point(342, 0);
            this.pnlOpenMode.Name = "pnlOpenMode";
            this.pnlOpenMode.Padding = new System.Windows.Forms.Padding(5);
            this.pnlOpenMode.Size = new System.Drawing.Size(166, 175);
            this.pnlOpenMode.TabIndex = 3;
            // 
            // pbOpenMode
            // 
            this.pbOpenMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbOpenMode.Image = global::ZalveZa.Properties.Resources.ca();
            this.pbOpenMode.Location = new System.Drawing.Point(5, 38);
            this.pbOpenMode.Name = "pbOpenMode";
            this.pbOpenMode.Size = new System.Drawing.Size(156, 112);
            this.pbOpenMode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbOpenMode.TabIndex = 2;
            this.pbOpenMode.TabStop = false;
            // 
            // lblOpenMode
            // 
            this.lblOpenMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.lblOpenMode.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblOpenMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(102)))), ((int)(((byte)(124)))));
            this.lblOpenMode.Location = new System.Drawing.Point(5, 150);
            this.lblOpenMode.Name = "lblOpenMode";
            this.lblOpenMode.Size = new System.Drawing.Size(156, 20);
            this.lblOpenMode.TabIndex = 4;
            this.lblOpenMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlOpenModeTop
            // 
            this.pnlOpenModeTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.pnlOpenModeTop.Controls.Add(this.btnEditOpenMode);
            this.pnlOpenModeTop.Controls.Add(this.btnOpenModeImg);
            this.pnlOpenModeTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOpenModeTop.Location = new System.Drawing.Point(5, 5);
            this.pnlOpenModeTop.Name = "pnlOpenModeTop";
            this.pnlOpenModeTop.Size = new System.Drawing.Size(156, 33);
            this.pnlOpenModeTop.TabIndex = 1;
            // 
            // btnEditOpenMode
            // 
            this.btnEditOpenMode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditOpenMode.Image = ((System.Drawing.Image)(resources.GetObject("btnEditOpenMode.Image")));
            this.btnEditOpenMode.Location = new System.Drawing.Point(134, 13);
            this.btnEditOpenMode.Name = "btnEditOpenMode";
            this.btnEditOpenMode.Size = new System.Drawing.Size(12, 7);
            this.btnEditOpenMode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnEditOpenMode.TabIndex = 4;
            this.btnEditOpenMode.TabStop = false;
            this.btnEditOpenMode.Click += new System.EventHandler(this.btnEditOpenMode_Click);
            // 
            // btnOpenModeImg
            // 
            this.btnOpenModeImg.ButtonText = "";
            this.btnOpenModeImg.Location = new System.Drawing.Point(16, 7);
            this.btnOpenModeImg.Name = "btnOpenModeImg";
            this.btnOpenModeImg.Size = new System.Drawing.Size(106, 20);
            this.btnOpenModeImg.TabIndex = 3;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // cmsTVProgram
            // 
            this.cmsTVProgram.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiClear,
            this.tsmiView});
            this.cmsTVProgram.Name = "tmTVProgram";
            this.cmsTVProgram.Size = new System.Drawing.Size(131, 48);
            // 
            // tsmiClear
            // 
            this.tsmiClear.Name = "btnClearImg";
            this.tsmiClear.Size = new System.Drawing.Size(130, 22);
            this.tsmiClear.Text = "";
            this.tsmiClear.Click += new System.EventHandler(this.tsmiClear_Click);
            // 
            // tsmiView
            // 
            this.tsmiView.Name = "btnShowMax";
            this.tsmiView.Size = new System.Drawing.Size(130, 22);
            this.tsmiView.Text = "";
            this.tsmiView.Click += new System.EventHandler(this.tsmiView_Click);
            // 
            // TSCMPicturePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlOpenMode);
            this.Controls.Add(this.pnlPutMode);
            this.Controls.Add(this.pnlGlassStyle);
            this.Name = "TSCMPicturePanel";
            this.Size = new System.Drawing.Size(528, 175);
            this.pnlGlassStyle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbGlassStyle)).EndInit();
            this.pnlGlassStyleTop.ResumeLayout(false);
            this.pnlGlassStyleTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditStyle)).EndInit();
            this.pnlPutMode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbPutMode)).EndInit();
            this.pnlPutModeTop.ResumeLayout(false);
            this.pnlPutModeTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditPutMode)).EndInit();
            this.pnlOpenMode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbOpenMode)).EndInit();
            this.pnlOpenModeTop.ResumeLayout(false);
            this.pnlOpenModeTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditOpenMode)).EndInit();
            this.cmsTVProgram.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel pnlGlassStyle;
        private System.Windows.Forms.Panel pnlPutMode;
        private System.Windows.Forms.Panel pnlGlassStyleTop;
        private TSCMBlueButton btnGlassStyleImg;
        private System.Windows.Forms.PictureBox pbGlassStyle;
        private System.Windows.Forms.Panel pnlPutModeTop;
        private TSCMBlueButton btnPutModeImg;
        private System.Windows.Forms.PictureBox pbPutMode;
        private System.Windows.Forms.Panel pnlOpenMode;
        private System.Windows.Forms.Panel pnlOpenModeTop;
        private TSCMBlueButton btnOpenModeImg;
        private System.Windows.Forms.PictureBox pbOpenMode;
        private System.Windows.Forms.PictureBox btnEditOpenMode;
        private System.Windows.Forms.PictureBox btnEditPutMode;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.PictureBox btnEditStyle;
        private System.Windows.Forms.ContextMenuStrip cmsTVProgram;
        private System.Windows.Forms.ToolStripMenuItem tsmiClear;
        private System.Windows.Forms.ToolStripMenuItem tsmiView;
        internal System.Windows.Forms.Label lblGlassStyle;
        internal System.Windows.Forms.Label lblPutMode;
        internal System.Windows.Forms.Label lblOpenMode;



    }
}
