using System;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa;

namespace ZalveZa.SM
{
    partial class BDParmDetailForbidden_q
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView lvParm;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.ColumnHeader BOMDoorParmID;
        private System.Windows.Forms.ColumnHeader BOMParmCode;
        private System.Windows.Forms.ColumnHeader BOMParmName;
        private System.Windows.Forms.ColumnHeader Forbidden;
        private System.Windows.Forms.ColumnHeader ForbiddenBy;
        private System.Windows.Forms.CheckBox cbBatch;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.lvParm = new System.Windows.Forms.ListView();
            this.BOMDoorParmID = new System.Windows.Forms.ColumnHeader();
            this.BOMParmCode = new System.Windows.Forms.ColumnHeader();
            this.BOMParmName = new System.Windows.Forms.ColumnHeader();
            this.Forbidden = new System.Windows.Forms.ColumnHeader();
            this.ForbiddenBy = new System.Windows.Forms.ColumnHeader();
            this.cbBatch = new System.Windows.Forms.CheckBox();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnSave});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(428, 35);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnSave
            // 
            this.btnSave.Image = global::ZalveZa.Properties.Resources.save;
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(81, 32);            
            this.btnSave.Text = "保存";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Image = global::ZalveZa.Properties.Resources.btnClose;
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "关闭";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lvParm
            // 
            this.lvParm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvParm.CheckBoxes = true;
            this.lvParm.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.BOMDoorParmID,
            this.BOMParmCode,
            this.BOMParmName,
            this.Forbidden,
            this.ForbiddenBy});
            this.lvParm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvParm.FullRowSelect = true;
            this.lvParm.Location = new System.Drawing.Point(0, 35);
            this.lvParm.Name = "lvParm";
            this.lvParm.Size = new System.Drawing.Size(428, 474);
            this.lvParm.TabIndex = 0;
            this.lvParm.UseCompatibleStateImageBehavior = false;
            this.lvParm.View = System.Windows.Forms.View.Details;
            // 
            // BOMDoorParmID
            // 
            this.BOMDoorParmID.Text = "";
            this.BOMDoorParmID.Width = 63;
            // 
            // BOMParmCode
            // 
            this.BOMParmCode.Text = "";
            // 
            // BOMParmName
            // 
            this.BOMParmName.Text = "";
            this.BOMParmName.Width = 100;
            // 
            // Forbidden
            // 
            this.Forbidden.Text = "";
            this.Forbidden.Width = 80;
            // 
            // ForbiddenBy
            // 
            this.ForbiddenBy.Text = "";
            this.ForbiddenBy.Width = 100;
            // 
            // cbBatch
            // 
            this.cbBatch.AutoSize = true;
            this.cbBatch.Location = new System.Drawing.Point(5, 37);
            this.cbBatch.Name = "cbBatch";
            this.cbBatch.Size = new System.Drawing.Size(15, 14);
            this.cbBatch.TabIndex = 2;
            this.cbBatch.UseVisualStyleBackColor = true;
            // 
            // BDParmDetailForbidden_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbBatch);
            this.Controls.Add(this.lvParm);
            this.Controls.Add(this.toolStrip1);
            this.Name = "BDParmDetailForbidden_q";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(428, 509);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
