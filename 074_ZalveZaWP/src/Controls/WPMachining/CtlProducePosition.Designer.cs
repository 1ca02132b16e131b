#pragma warning disable
namespace ZalveZa.WP.Controls.WPMachining
{
    public partial class CtlProducePosition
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            this.labPostion = new System.Windows.Forms.Label();
            this.splitterH = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.grbPosition = new System.Windows.Forms.GroupBox();
            this.tsdgProduce = new ZalveZa.Controls.TSDataGridViewExt();
            this.grbDXF = new System.Windows.Forms.GroupBox();
            this.pnlTop.SuspendLayout();
            this.grbPosition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsdgProduce)).BeginInit();
            this.SuspendLayout();
            // 
            // labPostion
            // 
            this.labPostion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labPostion.BackColor = System.Drawing.SystemColors.Control;
            this.labPostion.ForeColor = System.Drawing.Color.Red;
            this.labPostion.Location = new System.Drawing.Point(0, 0);
            this.labPostion.Name = "labPostion";
            this.labPostion.Size = new System.Drawing.Size(690, 20);
            this.labPostion.TabIndex = 8;
            this.labPostion.Text = "报价数量为3个钻铰链位置(具体以材料结构、规则和钻孔方式配置为准)";
            this.labPostion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitterH
            // 
            this.splitterH.Location = new System.Drawing.Point(0, 198);
            this.splitterH.Name = "splitterH";
            this.splitterH.Size = new System.Drawing.Size(562, 3);
            this.splitterH.TabIndex = 11;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.grbPosition);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(562, 198);
            this.pnlTop.TabIndex = 13;
            // 
            // grbPosition
            // 
            this.grbPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.grbPosition.BackColor = System.Drawing.SystemColors.Control;
            this.grbPosition.Controls.Add(this.labPostion);
            this.grbPosition.Controls.Add(this.tsdgProduce);
            this.grbPosition.Location = new System.Drawing.Point(0, 0);
            this.grbPosition.Name = "grbPosition";
            this.grbPosition.Size = new System.Drawing.Size(562, 198);
            this.grbPosition.TabIndex = 8;
            this.grbPosition.TabStop = false;
            this.grbPosition.Text = "钻孔位置";
            // 
            // tsdgProduce
            // 
            this.tsdgProduce.AllowUserToAddRows = false;
            this.tsdgProduce.AllowUserToDeleteRows = false;
            this.tsdgProduce.AllowUserToResizeColumns = false;
            this.tsdgProduce.AllowUserToResizeRows = false;
            this.tsdgProduce.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.tsdgProduce.ColumnHeadersHeight = 32;
            this.tsdgProduce.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.tsdgProduce.ISEnglish = false;
            this.tsdgProduce.Location = new System.Drawing.Point(0, 20);
            this.tsdgProduce.Name = "tsdgProduce";
            this.tsdgProduce.ReadOnly = true;
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle31.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle31.Font = new System.Drawing.Font("宋体", 9F);
            dataGridViewCellStyle31.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle31.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle31.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle31.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tsdgProduce.RowHeadersDefaultCellStyle = dataGridViewCellStyle31;
            this.tsdgProduce.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.tsdgProduce.RowTemplate.Height = 23;
            this.tsdgProduce.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.tsdgProduce.Size = new System.Drawing.Size(690, 178);
            this.tsdgProduce.StandardTab = true;
            this.tsdgProduce.TabIndex = 9;
            this.tsdgProduce.OnCellEndEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.tsdgProduce_OnCellEndEdit);
            this.tsdgProduce.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.tsdgProduce_CellFormatting);
            this.tsdgProduce.OnCellPromptBizObjCreated += new ZalveZa.Controls.CellPromptBizObjCreatedEventHandler(this.tsdgProduce_OnCellPromptBizObjCreated);
            // 
            // grbDXF
            // 
            this.grbDXF.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.grbDXF.BackColor = System.Drawing.SystemColors.Control;
            this.grbDXF.Location = new System.Drawing.Point(0, 198);
            this.grbDXF.Name = "grbDXF";
            this.grbDXF.Size = new System.Drawing.Size(562, 352);
            this.grbDXF.TabIndex = 8;
            this.grbDXF.TabStop = false;
            this.grbDXF.Text = "定位图";
            // 
            // CtlProducePosition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grbDXF);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.splitterH);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.Name = "CtlProducePosition";
            this.Size = new System.Drawing.Size(562, 550);
            this.Load += new System.EventHandler(this.CtlProducePosition_Load);
            this.pnlTop.ResumeLayout(false);
            this.grbPosition.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tsdgProduce)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.Label labPostion;
        private System.Windows.Forms.Panel splitterH;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.GroupBox grbPosition;
        private ZalveZa.Controls.TSDataGridViewExt tsdgProduce;
        private System.Windows.Forms.GroupBox grbDXF;
    }
}
