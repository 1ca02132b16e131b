namespace ZalveZa.WP.Controls.WPItemWindowHeader
{
    partial class WPItemWindowHeaderItem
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WPItemWindowHeaderItem));
            this.PART_CbSelected = new ZalveZa.UIControl.TSCheckBox();
            this.Part_PbWindowHeaderPic = new System.Windows.Forms.PictureBox();
            this.Part_BtnReName = new System.Windows.Forms.Button();
            this.Part_BtnDelete = new System.Windows.Forms.Button();
            this.Part_TxtWindowHeaderName = new ZalveZa.UIControl.TSTextBox();
            this.Part_CbUseDefault = new ZalveZa.UIControl.TSCheckBox();
            this.Part_TxtWindowHeaderNum = new ZalveZa.UIControl.TSTextBox();
            this.Part_BtEnterEdit = new System.Windows.Forms.Button();
            this.Part_BtCancelEdit = new System.Windows.Forms.Button();
            this.Part_BtSelWindowHeaderPic = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.Part_PbWindowHeaderPic)).BeginInit();
            this.SuspendLayout();
            // 
            // PART_CbSelected
            // 
            this.PART_CbSelected.AutoSize = true;
            this.PART_CbSelected.Location = new System.Drawing.Point(7, 68);
            this.PART_CbSelected.Name = "PART_CbSelected";
            this.PART_CbSelected.Size = new System.Drawing.Size(90, 16);
            this.PART_CbSelected.TabIndex = 0;
            this.PART_CbSelected.Text = "切換預設值";
            this.PART_CbSelected.UseVisualStyleBackColor = true;
            this.PART_CbSelected.Visible = false;
            // 
            // Part_PbWindowHeaderPic
            // 
            this.Part_PbWindowHeaderPic.BackColor = System.Drawing.SystemColors.ControlDark;
            this.Part_PbWindowHeaderPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Part_PbWindowHeaderPic.Image = ((System.Drawing.Image)(resources.GetObject("PART_PbWindowPic.Image")));
            this.Part_PbWindowHeaderPic.Location = new System.Drawing.Point(8, 8);
            this.Part_PbWindowHeaderPic.Name = "Part_PbWindowHeaderPic";
            this.Part_PbWindowHeaderPic.Size = new System.Drawing.Size(120, 90);
            this.Part_PbWindowHeaderPic.TabIndex = 2;
            this.Part_PbWindowHeaderPic.TabStop = false;
            this.Part_PbWindowHeaderPic.Visible = false;
            // 
            // Part_BtnReName
            // 
            this.Part_BtnReName.Location = new System.Drawing.Point(9, 127);
            this.Part_BtnReName.Name = "Part_BtnReName";
            this.Part_BtnReName.Size = new System.Drawing.Size(45, 23);
            this.Part_BtnReName.TabIndex = 11;
            this.Part_BtnReName.Text = "編輯";
            this.Part_BtnReName.UseVisualStyleBackColor = true;
            this.Part_BtnReName.Visible = false;
            this.Part_BtnReName.Click += new System.EventHandler(this.Part_BtnReName_Click);
            // 
            // Part_BtnDelete
            // 
            this.Part_BtnDelete.Location = new System.Drawing.Point(70, 127);
            this.Part_BtnDelete.Name = "Part_BtnDelete";
            this.Part_BtnDelete.Size = new System.Drawing.Size(45, 23);
            this.Part_BtnDelete.TabIndex = 12;
            this.Part_BtnDelete.Text = "刪除";
            this.Part_BtnDelete.UseVisualStyleBackColor = true;
            this.Part_BtnDelete.Visible = false;
            this.Part_BtnDelete.Click += new System.EventHandler(this.Part_BtnDelete_Click);
            // 
            // Part_TxtWindowHeaderName
            // 
            this.Part_TxtWindowHeaderName.Location = new System.Drawing.Point(9, 102);
            this.Part_TxtWindowHeaderName.Name = "Part_TxtWindowHeaderName";
            this.Part_TxtWindowHeaderName.Size = new System.Drawing.Size(119, 22);
            this.Part_TxtWindowHeaderName.TabIndex = 14;
            this.Part_TxtWindowHeaderName.Visible = false;
            // 
            // Part_CbUseDefault
            // 
            this.Part_CbUseDefault.AutoSize = true;
            this.Part_CbUseDefault.Location = new System.Drawing.Point(9, 156);
            this.Part_CbUseDefault.Name = "Part_CbUseDefault";
            this.Part_CbUseDefault.Size = new System.Drawing.Size(74, 16);
            this.Part_CbUseDefault.TabIndex = 15;
            this.Part_CbUseDefault.Text = "使用預設";
            this.Part_CbUseDefault.UseVisualStyleBackColor = true;
            this.Part_CbUseDefault.Visible = false;
            this.Part_CbUseDefault.CheckedChanged += new System.EventHandler(this.PART_SetUsedDefaultState);
            // 
            // Part_TxtWindowHeaderNum
            // 
            this.Part_TxtWindowHeaderNum.Location = new System.Drawing.Point(5, 92);
            this.Part_TxtWindowHeaderNum.Name = "Part_TxtWindowHeaderNum";
            this.Part_TxtWindowHeaderNum.Size = new System.Drawing.Size(123, 22);
            this.Part_TxtWindowHeaderNum.TabIndex = 17;
            this.Part_TxtWindowHeaderNum.Visible = false;
            // 
            // Part_BtEnterEdit
            // 
            this.Part_BtEnterEdit.Location = new System.Drawing.Point(5, 124);
            this.Part_BtEnterEdit.Name = "Part_BtEnterEdit";
            this.Part_BtEnterEdit.Size = new System.Drawing.Size(60, 23);
            this.Part_BtEnterEdit.TabIndex = 19;
            this.Part_BtEnterEdit.Text = "確認";
            this.Part_BtEnterEdit.UseVisualStyleBackColor = true;
            this.Part_BtEnterEdit.Visible = false;
            this.Part_BtEnterEdit.Click += new System.EventHandler(this.Part_BtEnterEdit_Click);
            // 
            // Part_BtCancelEdit
            // 
            this.Part_BtCancelEdit.Location = new System.Drawing.Point(70, 124);
            this.Part_BtCancelEdit.Name = "Part_BtCancelEdit";
            this.Part_BtCancelEdit.Size = new System.Drawing.Size(60, 23);
            this.Part_BtCancelEdit.TabIndex = 20;
            this.Part_BtCancelEdit.Text = "取消";
            this.Part_BtCancelEdit.UseVisualStyleBackColor = true;
            this.Part_BtCancelEdit.Visible = false;
            this.Part_BtCancelEdit.Click += new System.EventHandler(this.Part_BtCancelEdit_Click);
            // 
            // Part_BtSelWindowHeaderPic
            // 
            this.Part_BtSelWindowHeaderPic.Location = new System.Drawing.Point(43, 39);
            this.Part_BtSelWindowHeaderPic.Name = "Part_BtSelWindowHeaderPic";
            this.Part_BtSelWindowHeaderPic.Size = new System.Drawing.Size(66, 23);
            this.Part_BtSelWindowHeaderPic.TabIndex = 18;
            this.Part_BtSelWindowHeaderPic.Text = "更換選擇";
            this.Part_BtSelWindowHeaderPic.UseVisualStyleBackColor = true;
            this.Part_BtSelWindowHeaderPic.Visible = false;
            this.Part_BtSelWindowHeaderPic.Click += new System.EventHandler(this.Part_BtSelWindowHeaderPic_Click);
            // 
            // WPItemWindowHeaderItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Controls.Add(this.Part_BtCancelEdit);
            this.Controls.Add(this.Part_BtEnterEdit);
            this.Controls.Add(this.Part_BtSelWindowHeaderPic);
            this.Controls.Add(this.Part_TxtWindowHeaderNum);
            this.Controls.Add(this.Part_CbUseDefault);
            this.Controls.Add(this.Part_TxtWindowHeaderName);
            this.Controls.Add(this.Part_BtnDelete);
            this.Controls.Add(this.Part_BtnReName);
            this.Controls.Add(this.Part_PbWindowHeaderPic);
            this.Controls.Add(this.PART_CbSelected);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "WPItemWindowHeaderItem";
            this.Size = new System.Drawing.Size(98, 123);
            ((System.ComponentModel.ISupportInitialize)(this.Part_PbWindowHeaderPic)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalveZa.UIControl.TSCheckBox PART_CbSelected;
        private System.Windows.Forms.PictureBox Part_PbWindowHeaderPic;
        private System.Windows.Forms.Button Part_BtnReName;
        private System.Windows.Forms.Button Part_BtnDelete;
        private ZalveZa.UIControl.TSTextBox Part_TxtWindowHeaderName;
        private ZalveZa.UIControl.TSCheckBox Part_CbUseDefault;
        private ZalveZa.UIControl.TSTextBox Part_TxtWindowHeaderNum;
        private System.Windows.Forms.Button Part_BtEnterEdit;
        private System.Windows.Forms.Button Part_BtCancelEdit;
        private System.Windows.Forms.Button Part_BtSelWindowHeaderPic;
    }
}
