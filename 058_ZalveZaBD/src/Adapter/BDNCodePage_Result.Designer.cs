namespace ZalveZa.BD.Adapter
{
    partial class BDNCodePage_Result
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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BDNCodePage_Result));
            ZalveZa.UIControl.TabControlBase.TabPageBase tabPageDetail;
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.mtvList = new ZalveZa.UIControl.TreeViewBase();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.plDetailA = new ZalveZa.UIControl.TSPanelBase();
            this.tcMain = new ZalveZa.UIControl.TabControlBase();
            tabPageDetail = new ZalveZa.UIControl.TabControlBase.TabPageBase();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tcMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageDetail
            // 
            tabPageDetail.Controls.Add(this.plDetailA);
            tabPageDetail.Location = new System.Drawing.Point(0, 0);
            tabPageDetail.Name = "tabPageDetail";
            tabPageDetail.Padding = new System.Windows.Forms.Padding(0);
            tabPageDetail.Size = new System.Drawing.Size(1106, 806);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("wsv.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "16.png");
			this.imageList.Images.SetKeyName(1, "17.png");
            // 
            // mtvList
            // 
            this.mtvList.AllowDrop = true;
            this.mtvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtvList.HideSelection = false;
            this.mtvList.Location = new System.Drawing.Point(0, 0);
            this.mtvList.Name = "mtvList";
            this.mtvList.Size = new System.Drawing.Size(297, 806);
            this.mtvList.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.mtvList);
            this.splitContainer1.Panel1MinSize = 120;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tcMain);
            this.splitContainer1.Size = new System.Drawing.Size(1407, 806);
            this.splitContainer1.SplitterDistance = 297;
            this.splitContainer1.TabIndex = 0;
            // 
            // plDetailA
            // 
            this.plDetailA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plDetailA.Location = new System.Drawing.Point(0, 0);
            this.plDetailA.Name = "plDetailA";
            this.plDetailA.Size = new System.Drawing.Size(1106, 806);
            this.plDetailA.TabIndex = 1;
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(tabPageDetail);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.ItemSize = new System.Drawing.Size(40, 25);
            this.tcMain.Location = new System.Drawing.Point(0, 0);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            // 
            // 
            // 
            this.tcMain.ShapeContainer.BackColor = System.Drawing.SystemColors.Control;
            this.tcMain.ShapeContainer.BackColor1 = System.Drawing.SystemColors.Control;
            this.tcMain.ShapeContainer.BackColor2 = System.Drawing.SystemColors.Control;
            this.tcMain.ShapeContainer.BackgroundImage = null;
            this.tcMain.ShapeContainer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tcMain.ShapeContainer.Location = new System.Drawing.Point(1, 1);
            this.tcMain.ShapeContainer.Size = new System.Drawing.Size(1106, 806);
            this.tcMain.Size = new System.Drawing.Size(1106, 806);
            this.tcMain.TabIndex = 0;
            // 
            // BDNCodePage_Result
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CanFind = false;
            this.ClientSize = new System.Drawing.Size(1407, 806);
            this.Controls.Add(this.splitContainer1);
            this.LoadOnce = true;
            this.Name = "BDNCodePage_Result";
            this.Text = "编码分类";
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            tabPageDetail.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tcMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private ZalveZa.UIControl.TreeViewBase mtvList;
        private ZalveZa.UIControl.TSPanelBase plDetailA;
        private ZalveZa.UIControl.TabControlBase tcMain;
    }
}
