namespace ZalveZa.BD.SLDoorGlass.SLParam
{
    partial class TSHeaderParam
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lklAddExistsParam = new System.Windows.Forms.LinkLabel();
            this.lklAddNewParam = new System.Windows.Forms.LinkLabel();
            this.btnCancelEdit = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnBatchSortParm = new System.Windows.Forms.LinkLabel();
            this.btnBatchAddParam = new System.Windows.Forms.LinkLabel();
            this.btnBatchDelParam = new System.Windows.Forms.LinkLabel();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lklAddExistsParam);
            this.groupBox1.Controls.Add(this.lklAddNewParam);
            this.groupBox1.Controls.Add(this.btnCancelEdit);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(589, 366);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // lklAddExistsParam
            // 
            this.lklAddExistsParam.AutoSize = true;
            this.lklAddExistsParam.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lklAddExistsParam.Location = new System.Drawing.Point(173, 2);
            this.lklAddExistsParam.Name = "lklAddExistsParam";
            this.lklAddExistsParam.Size = new System.Drawing.Size(77, 12);
            this.lklAddExistsParam.TabIndex = 4;
            this.lklAddExistsParam.TabStop = true;
            this.lklAddExistsParam.Text = "从其它空门开门孔添加(&T)";
            this.lklAddExistsParam.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklAddExistsParam_LinkClicked);
            // 
            // lklAddNewParam
            // 
            this.lklAddNewParam.AutoSize = true;
            this.lklAddNewParam.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lklAddNewParam.Location = new System.Drawing.Point(90, 2);
            this.lklAddNewParam.Name = "lklAddNewParam";
            this.lklAddNewParam.Size = new System.Drawing.Size(77, 12);
            this.lklAddNewParam.TabIndex = 3;
            this.lklAddNewParam.TabStop = true;
            this.lklAddNewParam.Text = "新增参数项(&N)";
            this.lklAddNewParam.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklAddNewParam_LinkClicked);
            // 
            // btnCancelEdit
            // 
            this.btnCancelEdit.AutoSize = true;
            this.btnCancelEdit.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.btnCancelEdit.Location = new System.Drawing.Point(55, 2);
            this.btnCancelEdit.Name = "btnCancelEdit";
            this.btnCancelEdit.Size = new System.Drawing.Size(29, 12);
            this.btnCancelEdit.TabIndex = 2;
            this.btnCancelEdit.TabStop = true;
            this.btnCancelEdit.Text = "取消";
            this.btnCancelEdit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnCancelEdit_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnBatchSortParm);
            this.panel1.Controls.Add(this.btnBatchAddParam);
            this.panel1.Controls.Add(this.btnBatchDelParam);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(589, 14);
            this.panel1.TabIndex = 1;
            // 
            // btnBatchSortParm
            // 
            this.btnBatchSortParm.AutoSize = true;
            this.btnBatchSortParm.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.btnBatchSortParm.Location = new System.Drawing.Point(168, 1);
            this.btnBatchSortParm.Name = "btnBatchSortParm";
            this.btnBatchSortParm.Size = new System.Drawing.Size(77, 12);
            this.btnBatchSortParm.TabIndex = 7;
            this.btnBatchSortParm.TabStop = true;
            this.btnBatchSortParm.Text = "排序";
            // 
            // btnBatchAddParam
            // 
            this.btnBatchAddParam.AutoSize = true;
            this.btnBatchAddParam.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.btnBatchAddParam.Location = new System.Drawing.Point(6, 1);
            this.btnBatchAddParam.Name = "btnBatchAddParam";
            this.btnBatchAddParam.Size = new System.Drawing.Size(77, 12);
            this.btnBatchAddParam.TabIndex = 5;
            this.btnBatchAddParam.TabStop = true;
            this.btnBatchAddParam.Text = "新增参数项(&N)";
            // 
            // btnBatchDelParam
            // 
            this.btnBatchDelParam.AutoSize = true;
            this.btnBatchDelParam.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.btnBatchDelParam.Location = new System.Drawing.Point(87, 1);
            this.btnBatchDelParam.Name = "btnBatchDelParam";
            this.btnBatchDelParam.Size = new System.Drawing.Size(77, 12);
            this.btnBatchDelParam.TabIndex = 6;
            this.btnBatchDelParam.TabStop = true;
            this.btnBatchDelParam.Text = "从其它空门开门孔";
            // 
            // TSHeaderParam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Name = "TSHeaderParam";
            this.Size = new System.Drawing.Size(589, 380);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.LinkLabel btnCancelEdit;
        private System.Windows.Forms.LinkLabel lklAddNewParam;
        private System.Windows.Forms.LinkLabel lklAddExistsParam;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.LinkLabel btnBatchSortParm;
        private System.Windows.Forms.LinkLabel btnBatchAddParam;
        private System.Windows.Forms.LinkLabel btnBatchDelParam;

    }
}
