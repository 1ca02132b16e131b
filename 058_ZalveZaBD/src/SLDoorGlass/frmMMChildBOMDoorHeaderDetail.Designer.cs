namespace ZalveZa.BD.SLDoorGlass
{
    partial class frmMMChildBOMDoorHeaderDetail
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMMChildBOMDoorHeaderDetail));
            this.pnlAll=new System.Windows.Forms.Panel();
            this.grdBOMDoorHeaderDetail=new ZalveZa.Controls.TSDataGridViewExt();
            this.toolStrip1=new System.Windows.Forms.ToolStrip();
            this.btnClose=new System.Windows.Forms.ToolStripButton();
            this.btnSave=new System.Windows.Forms.ToolStripButton();
            this.btnDel=new System.Windows.Forms.ToolStripButton();
            this.pnlDescription=new System.Windows.Forms.Panel();
            this.lblL=new System.Windows.Forms.Label();
            this.lblW=new System.Windows.Forms.Label();
            this.lblY=new System.Windows.Forms.Label();
            this.gbDescription=new System.Windows.Forms.GroupBox();
            this.gbFormula=new System.Windows.Forms.GroupBox();
            this.pnlAll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdBOMDoorHeaderDetail)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.pnlDescription.SuspendLayout();
            this.gbDescription.SuspendLayout();
            this.gbFormula.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAll
            // 
            this.pnlAll.Controls.Add(this.gbFormula);
            this.pnlAll.Controls.Add(this.pnlDescription);
            this.pnlAll.Controls.Add(this.toolStrip1);
            this.pnlAll.Dock=System.Windows.Forms.DockStyle.Fill;
            this.pnlAll.Location=new System.Drawing.Point(0, 0);
            this.pnlAll.Name="pnlAll";
            this.pnlAll.Size=new System.Drawing.Size(771, 454);
            this.pnlAll.TabIndex=0;
            // 
            // grdBOMDoorHeaderDetail
            // 
            this.grdBOMDoorHeaderDetail.AllowUserToDeleteRows=false;
            this.grdBOMDoorHeaderDetail.AllowUserToOrderColumns=true;
            this.grdBOMDoorHeaderDetail.Dock=System.Windows.Forms.DockStyle.Fill;
            this.grdBOMDoorHeaderDetail.IncludeNCodeForbidden=false;
            this.grdBOMDoorHeaderDetail.Location=new System.Drawing.Point(3, 17);
            this.grdBOMDoorHeaderDetail.Name="grdBOMDoorHeaderDetail";
            this.grdBOMDoorHeaderDetail.ReadOnly=true;
            this.grdBOMDoorHeaderDetail.RowTemplate.Height=23;
            this.grdBOMDoorHeaderDetail.Size=new System.Drawing.Size(765, 360);
            this.grdBOMDoorHeaderDetail.TabIndex=5;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnSave,
            this.btnDel});
            this.toolStrip1.Location=new System.Drawing.Point(0, 0);
            this.toolStrip1.Name="toolStrip1";
            this.toolStrip1.Size=new System.Drawing.Size(771, 35);
            this.toolStrip1.TabIndex=0;
            this.toolStrip1.Text="toolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.Image=((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor=System.Drawing.Color.Magenta;
            this.btnClose.Name="btnClose";
            this.btnClose.Size=new System.Drawing.Size(33, 32);
            this.btnClose.Text="";
            this.btnClose.TextImageRelation=System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnSave
            // 
            this.btnSave.Image=((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor=System.Drawing.Color.Magenta;
            this.btnSave.Name="btnSave";
            this.btnSave.Size=new System.Drawing.Size(93, 32);
            this.btnSave.Text="";
            this.btnSave.TextImageRelation=System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnDel
            // 
            this.btnDel.Image=((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
            this.btnDel.ImageTransparentColor=System.Drawing.Color.Magenta;
            this.btnDel.Name="btnDel";
            this.btnDel.Size=new System.Drawing.Size(33, 32);
            this.btnDel.Text="";
            this.btnDel.TextImageRelation=System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // pnlDescription
            // 
            this.pnlDescription.Controls.Add(this.gbDescription);
            this.pnlDescription.Dock=System.Windows.Forms.DockStyle.Top;
            this.pnlDescription.Location=new System.Drawing.Point(0, 35);
            this.pnlDescription.Name="pnlDescription";
            this.pnlDescription.Size=new System.Drawing.Size(771, 39);
            this.pnlDescription.TabIndex=6;
            // 
            // lblL
            // 
            this.lblL.AutoSize=true;
            this.lblL.Location=new System.Drawing.Point(40, 18);
            this.lblL.Name="lblL";
            this.lblL.Size=new System.Drawing.Size(47, 12);
            this.lblL.TabIndex=0;
            this.lblL.Text="lblL";
            // 
            // lblW
            // 
            this.lblW.AutoSize=true;
            this.lblW.Location=new System.Drawing.Point(153, 18);
            this.lblW.Name="lblW";
            this.lblW.Size=new System.Drawing.Size(47, 12);
            this.lblW.TabIndex=1;
            this.lblW.Text="lblW";
            // 
            // lblY
            // 
            this.lblY.AutoSize=true;
            this.lblY.Location=new System.Drawing.Point(266, 18);
            this.lblY.Name="lblY";
            this.lblY.Size=new System.Drawing.Size(35, 12);
            this.lblY.TabIndex=2;
            this.lblY.Text="lblY";
            // 
            // gbDescription
            // 
            this.gbDescription.Controls.Add(this.lblL);
            this.gbDescription.Controls.Add(this.lblY);
            this.gbDescription.Controls.Add(this.lblW);
            this.gbDescription.Dock=System.Windows.Forms.DockStyle.Fill;
            this.gbDescription.Location=new System.Drawing.Point(0, 0);
            this.gbDescription.Name="gbDescription";
            this.gbDescription.Size=new System.Drawing.Size(771, 39);
            this.gbDescription.TabIndex=3;
            this.gbDescription.TabStop=false;
            this.gbDescription.Text="gbDescription";
            // 
            // gbFormula
            // 
            this.gbFormula.Controls.Add(this.grdBOMDoorHeaderDetail);
            this.gbFormula.Dock=System.Windows.Forms.DockStyle.Fill;
            this.gbFormula.Location=new System.Drawing.Point(0, 74);
            this.gbFormula.Name="gbFormula";
            this.gbFormula.Size=new System.Drawing.Size(771, 380);
            this.gbFormula.TabIndex=7;
            this.gbFormula.TabStop=false;
            this.gbFormula.Text="gbFormula";
            // 
            // frmMMChildBOMDoorHeaderDetail
            // 
            this.AutoScaleDimensions=new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAll);
            this.DialogSizeAuto=true;
            this.Name="frmMMChildBOMDoorHeaderDetail";
            this.PageTitle="";
            this.Size=new System.Drawing.Size(771, 454);
            this.pnlAll.ResumeLayout(false);
            this.pnlAll.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdBOMDoorHeaderDetail)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlDescription.ResumeLayout(false);
            this.gbDescription.ResumeLayout(false);
            this.gbDescription.PerformLayout();
            this.gbFormula.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlAll;
        private ZalveZa.Controls.TSDataGridViewExt grdBOMDoorHeaderDetail;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.ToolStripButton btnDel;
        private System.Windows.Forms.Panel pnlDescription;
        private System.Windows.Forms.Label lblL;
        private System.Windows.Forms.Label lblY;
        private System.Windows.Forms.GroupBox gbDescription;
        private System.Windows.Forms.GroupBox gbFormula;
        private System.Windows.Forms.Label lblW;
    }
}
