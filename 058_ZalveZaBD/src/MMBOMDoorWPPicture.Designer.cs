namespace ZalveZa.BD
{
    partial class MMBOMDoorWPPicture
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码

        /// <summary>
        /// 初始化组件，窗型大小为857*606,组织大小为649*606
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMain = new System.Windows.Forms.Panel();
            this.gbTreeView = new System.Windows.Forms.GroupBox();
            this.tvWPPicture = new System.Windows.Forms.TreeView();
            this.tsTvTools = new System.Windows.Forms.ToolStrip();
            this.btnAdd = new ZalveZa.Controls.ERPToolButton();
            this.btnDetele = new ZalveZa.Controls.ERPToolButton();
            this.btnEdit = new ZalveZa.Controls.ERPToolButton();
            this.btnCopy = new ZalveZa.Controls.ERPToolButton();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.grdMain = new ZalveZa.Controls.TSDataGridViewExt();
            this.pnlControl = new System.Windows.Forms.Panel();
            this.gbDetail = new System.Windows.Forms.GroupBox();
            this.pnlDetailButton = new System.Windows.Forms.Panel();
            this.btnSelectParm = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnltvList = new System.Windows.Forms.Panel();
            this.sp1 = new System.Windows.Forms.Splitter();
            this.dockContainer = new ZalveZa.Jalnelia.Public.Docking.DockContainer();


            this.pnlMain.SuspendLayout();
            this.pnlControl.SuspendLayout();
            this.gbDetail.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            this.pnlDetailButton.SuspendLayout();
            this.pnltvList.SuspendLayout();
            this.gbTreeView.SuspendLayout();
            this.tsTvTools.SuspendLayout();
            this.SuspendLayout();

            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.dockContainer);
            this.pnlMain.Controls.Add(this.sp1);
            this.pnlMain.Controls.Add(this.pnltvList);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(857, 606);
            this.pnlMain.TabIndex = 36;
            // 
            // pnlControl
            // 
            this.pnlControl.Controls.Add(this.gbDetail);
            this.pnlControl.BackColor = System.Drawing.Color.White;
            this.pnlControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControl.Location = new System.Drawing.Point(208, 0);
            this.pnlControl.Name = "panel1";
            this.pnlControl.Size = new System.Drawing.Size(649, 606);
            this.pnlControl.TabIndex = 2;
            // 
            // gbDetail
            // 
            this.gbDetail.Controls.Add(this.pnlGrid);
            this.gbDetail.Controls.Add(this.pnlDetailButton);
            this.gbDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDetail.Location = new System.Drawing.Point(0, 0);
            this.gbDetail.Name = "gbDetail";
            this.gbDetail.Size = new System.Drawing.Size(649, 606);
            this.gbDetail.TabIndex = 0;
            this.gbDetail.TabStop = false;
            this.gbDetail.Text = "";
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.grdMain);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(3, 52);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(643, 551);
            this.pnlGrid.TabIndex = 1;
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.AllowUserToOrderColumns = true;
            this.grdMain.CanPaste = true;
            this.grdMain.ColumnHeadersHeight = 40;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.IncludeNCodeForbidden = false;
            this.grdMain.Location = new System.Drawing.Point(0, 0);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(643, 551);
            this.grdMain.TabIndex = 0;
            // 
            // pnlDetailButton
            // 
            this.pnlDetailButton.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDetailButton.Controls.Add(this.btnSave);
            this.pnlDetailButton.Controls.Add(this.btnSelectParm);
            this.pnlDetailButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDetailButton.Location = new System.Drawing.Point(3, 17);
            this.pnlDetailButton.Name = "pnlDetailButton";
            this.pnlDetailButton.Size = new System.Drawing.Size(643, 35);
            this.pnlDetailButton.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(87, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // btnSelectParm
            // 
            this.btnSelectParm.Location = new System.Drawing.Point(6, 6);
            this.btnSelectParm.Name = "btnSelectParm";
            this.btnSelectParm.Size = new System.Drawing.Size(75, 23);
            this.btnSelectParm.TabIndex = 0;
            this.btnSelectParm.Text = "分配参数";
            this.btnSelectParm.UseVisualStyleBackColor = true;
            // 
            // dockContainer
            // 
            this.dockContainer.AutoSize = true;
            this.dockContainer.BackColor = System.Drawing.Color.White;
            this.dockContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockContainer.Location = new System.Drawing.Point(649, 0);
            this.dockContainer.Name = "dockContainer";
            this.dockContainer.Size = new System.Drawing.Size(0, 606);
            this.dockContainer.TabIndex = 1;
            // 
            // sp1
            // 
            this.sp1.Location = new System.Drawing.Point(205, 0);
            this.sp1.Name = "splitter1";
            this.sp1.Size = new System.Drawing.Size(3, 606);
            this.sp1.TabIndex = 1;
            this.sp1.TabStop = false;
            //
            // pnltvList
            //
            this.pnltvList.Controls.Add(this.gbTreeView);
            this.pnltvList.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnltvList.Location = new System.Drawing.Point(0, 0);
            this.pnltvList.Name = "pnltvList";
            this.pnltvList.Size = new System.Drawing.Size(205, 606);
            this.pnltvList.TabIndex = 0;
            // 
            // gbTreeView
            // 
            this.gbTreeView.Controls.Add(this.tvWPPicture);
            this.gbTreeView.Controls.Add(this.tsTvTools);
            this.gbTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbTreeView.Location = new System.Drawing.Point(0, 0);
            this.gbTreeView.Name = "gbTreeView";
            this.gbTreeView.Size = new System.Drawing.Size(205, 606);
            this.gbTreeView.TabIndex = 0;
            this.gbTreeView.TabStop = false;
            this.gbTreeView.Text = "";
            // 
            // tvWPPicture
            // 
            this.tvWPPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvWPPicture.Location = new System.Drawing.Point(3, 52);
            this.tvWPPicture.Name = "tvWPPicture";
            this.tvWPPicture.Size = new System.Drawing.Size(199, 551);
            this.tvWPPicture.TabIndex = 37;
            // 
            // tsTvTools
            // 
            this.tsTvTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAdd,
            this.btnDetele,
            this.btnEdit,
            this.btnCopy});
            this.tsTvTools.Location = new System.Drawing.Point(3, 17);
            this.tsTvTools.Name = "tsTvTools";
            this.tsTvTools.Size = new System.Drawing.Size(199, 35);
            this.tsTvTools.TabIndex = 36;
            this.tsTvTools.Text = "";
            // 
            // btnAdd
            // 
            this.btnAdd.Image = ZalveZa.Properties.Resources.btnOpenAdd;
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(33, 32);
            this.btnAdd.Text = "";
            this.btnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnDetele
            // 
            this.btnDetele.Image = ZalveZa.Properties.Resources.GetBtnDelete();
            this.btnDetele.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDetele.Name = "btnDetele";
            this.btnDetele.Size = new System.Drawing.Size(33, 32);
            this.btnDetele.Text = "";
            this.btnDetele.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnEdit
            // 
            this.btnEdit.Image = ZalveZa.Properties.Resources.btnEnterEdit;
            this.btnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(33, 32);
            this.btnEdit.Text = "";
            this.btnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnCopy
            // 
            this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(33, 32);
            this.btnCopy.Text = "";
            this.btnCopy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // MMBOMDoorWPPicture
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Name = "MMBOMDoorWPPicture";
            this.Size = new System.Drawing.Size(857, 606);

            this.pnlMain.ResumeLayout(false);
            this.pnlControl.ResumeLayout(false);
            this.pnlControl.PerformLayout();
            this.gbDetail.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            this.pnlDetailButton.ResumeLayout(false);
            this.pnltvList.ResumeLayout(false);
            this.gbTreeView.ResumeLayout(false);
            this.gbTreeView.PerformLayout();
            this.tsTvTools.ResumeLayout(false);
            this.tsTvTools.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.GroupBox gbTreeView;
        private System.Windows.Forms.TreeView tvWPPicture;
        private System.Windows.Forms.ToolStrip tsTvTools;
        private ZalveZa.Controls.ERPToolButton btnAdd;
        private ZalveZa.Controls.ERPToolButton btnDetele;
        private ZalveZa.Controls.ERPToolButton btnEdit;
        private ZalveZa.Controls.ERPToolButton btnCopy;
        private System.Windows.Forms.Panel pnlControl;
        private ZalveZa.Jalnelia.Public.Docking.DockContainer dockContainer;
        private System.Windows.Forms.GroupBox gbDetail;
        private System.Windows.Forms.Panel pnlGrid;
        private ZalveZa.Controls.TSDataGridViewExt grdMain;
        private System.Windows.Forms.Panel pnlDetailButton;
        private System.Windows.Forms.Button btnSelectParm;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Splitter sp1;
        private System.Windows.Forms.Panel pnltvList;

    }

}
