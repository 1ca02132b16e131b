using System.Windows.Forms;
namespace ZalveZa.SM.MaterialConfig
{
    partial class BDMaterialDetail_q
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tvList = new ZalveZa.UIBase_Perm.Controls.BDNCodePage_tv();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.gbCostSetting = new System.Windows.Forms.GroupBox();
            this.lklColorAmount = new System.Windows.Forms.LinkLabel();
            this.lklEditMeterial = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.lblMeterialPrice = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.queryItemCompany = new ItemCompanyQuery();
            this.dockContainer = new ZalveZa.Jalnelia.Public.Docking.DockContainer();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.gbCostSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Visible = false;
            // 
            // tvList
            // 
            this.tvList.CanNodeMove = false;
            this.tvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvList.IsExpand = false;
            this.tvList.Location = new System.Drawing.Point(0, 0);
            this.tvList.Name = "tvList";
            this.tvList.NCodeIDStr = "";
            this.tvList.RootName = null;
            this.tvList.SelectedItemName = null;
            this.tvList.SelectedItemTitle = null;
            this.tvList.Size = new System.Drawing.Size(150, 465);
            this.tvList.TabIndex = 12;
            this.tvList.TreeType = 0;
            this.tvList.TreeViewDataSource = null;
            this.tvList.TVNCodeClassID = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 84);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tvList);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.gbCostSetting);
            this.splitContainer1.Panel2.Controls.Add(this.queryItemCompany);
            this.splitContainer1.Panel2.Controls.Add(this.dockContainer);
            this.splitContainer1.Size = new System.Drawing.Size(793, 465);
            this.splitContainer1.SplitterDistance = 150;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 11;
            // 
            // gbCostSetting
            // 
            this.gbCostSetting.Controls.Add(this.lklColorAmount);
            this.gbCostSetting.Controls.Add(this.lklEditMeterial);
            this.gbCostSetting.Controls.Add(this.label3);
            this.gbCostSetting.Controls.Add(this.lblMeterialPrice);
            this.gbCostSetting.Controls.Add(this.label1);
            this.gbCostSetting.Location = new System.Drawing.Point(60, 43);
            this.gbCostSetting.Name = "gbCostSetting";
            this.gbCostSetting.Size = new System.Drawing.Size(455, 55);
            this.gbCostSetting.TabIndex = 3;
            this.gbCostSetting.TabStop = false;
            this.gbCostSetting.Text = "铝锭价以及喷涂费设置";
            // 
            // lklColorAmount
            // 
            this.lklColorAmount.AutoSize = true;
            this.lklColorAmount.Location = new System.Drawing.Point(289, 27);
            this.lklColorAmount.Name = "lklColorAmount";
            this.lklColorAmount.Size = new System.Drawing.Size(65, 12);
            this.lklColorAmount.TabIndex = 4;
            this.lklColorAmount.TabStop = true;
            this.lklColorAmount.Text = "喷涂费设置";
            this.lklColorAmount.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklColorAmount_LinkClicked);
            // 
            // lklEditMeterial
            // 
            this.lklEditMeterial.AutoSize = true;
            this.lklEditMeterial.Location = new System.Drawing.Point(218, 27);
            this.lklEditMeterial.Name = "lklEditMeterial";
            this.lklEditMeterial.Size = new System.Drawing.Size(65, 12);
            this.lklEditMeterial.TabIndex = 3;
            this.lklEditMeterial.TabStop = true;
            this.lklEditMeterial.Text = "修改铝锭价";
            this.lklEditMeterial.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llMeterialPriceSetting_LinkClicked);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(167, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "元/吨";
            // 
            // lblMeterialPrice
            // 
            this.lblMeterialPrice.AutoSize = true;
            this.lblMeterialPrice.Location = new System.Drawing.Point(112, 27);
            this.lblMeterialPrice.Name = "lblMeterialPrice";
            this.lblMeterialPrice.Size = new System.Drawing.Size(11, 12);
            this.lblMeterialPrice.TabIndex = 1;
            this.lblMeterialPrice.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "当前铝锭价格：";
            // 
            // queryItemCompany
            // 
            this.queryItemCompany.Dock = System.Windows.Forms.DockStyle.Right;
            this.queryItemCompany.Location = new System.Drawing.Point(366, 0);
            this.queryItemCompany.Name = "queryItemCompany";
            this.queryItemCompany.Size = new System.Drawing.Size(275, 465);
            this.queryItemCompany.TabIndex = 2;
            // 
            // dockContainer
            // 
            this.dockContainer.BackColor = System.Drawing.Color.FromArgb(118, 118, 118);
            this.dockContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockContainer.Location = new System.Drawing.Point(0, 0);
            this.dockContainer.Name = "dockContainer";
            this.dockContainer.Size = new System.Drawing.Size(641, 465);
            this.dockContainer.TabIndex = 1;
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1.Location = new System.Drawing.Point(99, 34);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 21);
            this.textBox1.TabIndex = 0;
            // 
            // BDMaterialDetail_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "BDMaterialDetail_q";
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.gbCostSetting.ResumeLayout(false);
            this.gbCostSetting.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ZalveZa.UIBase_Perm.Controls.BDNCodePage_tv tvList;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox gbCostSetting;
        private System.Windows.Forms.LinkLabel lklColorAmount;
        private System.Windows.Forms.LinkLabel lklEditMeterial;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblMeterialPrice;
        private System.Windows.Forms.Label label1;
        private ItemCompanyQuery queryItemCompany;
        private ZalveZa.Jalnelia.Public.Docking.DockContainer dockContainer;
        private System.Windows.Forms.TextBox textBox1;

    }
}
