#pragma warning disable 1591

namespace ZalveZa.PT.ProductPlan
{
    partial class PTProductProcessProject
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
		
		#region Component Designer generated code
		
		/// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PTProductProcessProject));
            this.pnlButtonNew = new System.Windows.Forms.Panel();
            this.btnSaveNew = new ZalveZa.Controls.TSImageButtonNew();
            this.ctlFilter1 = new ZalveZa.PT.ProductPlan.CtlFilter();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbSMInvoice = new System.Windows.Forms.GroupBox();
            this.gbPic = new System.Windows.Forms.GroupBox();
            this.ganttChartView1 = new ZalveZa.PrjLib.GanttChartView();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tasksTreeGrid1 = new ZalveZa.PrjLib.TasksTreeGrid();
            this.ganttChartPanel1 = new ZalveZa.PrjLib.GanttChartPanel();
            this.ganttChartHeader1 = new ZalveZa.PrjLib.GanttChartHeader();
            this.ganttChartArea1 = new ZalveZa.PrjLib.GanttChartArea();
            this.ganttChartVerticalScrollBar1 = new ZalveZa.PrjLib.GanttChartVerticalScrollBar();
            this.ganttChartCurrentDateScrollBar1 = new ZalveZa.PrjLib.GanttChartCurrentDateScrollBar();
            this.pnlOperate = new ZalveZa.Controls.TSButtonPanel();
            this.btnRefreshNew = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlButtonNew.SuspendLayout();
            this.pnlOperate.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gbPic.SuspendLayout();
            this.ganttChartView1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tasksTreeGrid1)).BeginInit();
            this.ganttChartPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtonNew
            // 
            this.pnlButtonNew.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlButtonNew.BackgroundImage")));
            this.pnlButtonNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlButtonNew.Controls.Add(this.pnlOperate);
            this.pnlButtonNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtonNew.Location = new System.Drawing.Point(0, 0);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new System.Drawing.Size(884, 89);
            this.pnlButtonNew.TabIndex = 6;
            // 
            // btnSaveNew
            // 
            this.btnSaveNew.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveNew.ButtomText = "";
            this.btnSaveNew.ButtonStyle = 0;
            this.btnSaveNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnSaveNew.DropDown = false;
            this.btnSaveNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnSaveNew.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSaveNew.ItemCollection = null;
            this.btnSaveNew.Items = null;
            this.btnSaveNew.Location = new System.Drawing.Point(57, 3);
            this.btnSaveNew.MenuItems = null;
            this.btnSaveNew.Name = "btnSave";
            this.btnSaveNew.Size = new System.Drawing.Size(58, 58);
            this.btnSaveNew.TabIndex = 0;
            this.btnSaveNew.UseVisualStyleBackColor = true;
            // 
            // ctlFilter1
            // 
            this.ctlFilter1.Dock = System.Windows.Forms.DockStyle.Left;
            this.ctlFilter1.Location = new System.Drawing.Point(0, 89);
            this.ctlFilter1.Name = "ctlFilter1";
            this.ctlFilter1.Size = new System.Drawing.Size(208, 541);
            this.ctlFilter1.TabIndex = 7;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(208, 89);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 541);
            this.splitter1.TabIndex = 8;
            this.splitter1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gbPic);
            this.panel1.Controls.Add(this.splitter2);
            this.panel1.Controls.Add(this.gbSMInvoice);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(211, 89);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(673, 541);
            this.panel1.TabIndex = 9;
            // 
            // gbSMInvoice
            // 
            this.gbSMInvoice.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbSMInvoice.Location = new System.Drawing.Point(0, 0);
            this.gbSMInvoice.Name = "gbSMInvoice";
            this.gbSMInvoice.Size = new System.Drawing.Size(673, 277);
            this.gbSMInvoice.TabIndex = 0;
            this.gbSMInvoice.TabStop = false;
            this.gbSMInvoice.Text = "";
            // 
            // gbPic
            // 
            this.gbPic.Controls.Add(this.ganttChartView1);
            this.gbPic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbPic.Location = new System.Drawing.Point(0, 280);
            this.gbPic.Name = "gbPic";
            this.gbPic.Size = new System.Drawing.Size(673, 261);
            this.gbPic.TabIndex = 2;
            this.gbPic.TabStop = false;
            this.gbPic.Text = "";
            // 
            // ganttChartView1
            // 
            this.ganttChartView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ganttChartView1.Controls.Add(this.splitContainer1);
            this.ganttChartView1.DefaultAssignmentsBrush = null;
            this.ganttChartView1.DefaultAssignmentsFont = null;
            this.ganttChartView1.DefaultBarTextsBrush = null;
            this.ganttChartView1.DefaultBarTextsFont = null;
            this.ganttChartView1.DefaultBottomTextsBrush = null;
            this.ganttChartView1.DefaultBottomTextsFont = null;
            this.ganttChartView1.DefaultCriticalRemainingsTextBrush = null;
            this.ganttChartView1.DefaultCriticalRemainingsTextFont = null;
            this.ganttChartView1.DefaultLeftTextsBrush = null;
            this.ganttChartView1.DefaultLeftTextsFont = null;
            this.ganttChartView1.DefaultTopTextsBrush = null;
            this.ganttChartView1.DefaultTopTextsFont = null;
            this.ganttChartView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ganttChartView1.HourScale = 1F;
            this.ganttChartView1.Location = new System.Drawing.Point(3, 17);
            this.ganttChartView1.Name = "ganttChartView";
            this.ganttChartView1.ScaleType = ZalveZa.PrjLib.ScaleType.DayOfWeek;
            this.ganttChartView1.Size = new System.Drawing.Size(667, 241);
            this.ganttChartView1.TabIndex = 14;
            this.ganttChartView1.UpdateScaleType = ZalveZa.PrjLib.UpdateScaleType.Reset;
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(0, 277);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(673, 3);
            this.splitter2.TabIndex = 1;
            this.splitter2.TabStop = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "ganttChartView1SplitContainer";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tasksTreeGrid1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ganttChartPanel1);
            this.splitContainer1.Panel2.Controls.Add(this.ganttChartCurrentDateScrollBar1);
            this.splitContainer1.Size = new System.Drawing.Size(665, 239);
            this.splitContainer1.SplitterDistance = 25;
            this.splitContainer1.TabIndex = 0;
            // 
            // tasksTreeGrid1
            // 
            this.tasksTreeGrid1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.tasksTreeGrid1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tasksTreeGrid1.ColumnHeadersHeight = 40;
            this.tasksTreeGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tasksTreeGrid1.EnableHeadersVisualStyles = false;
            this.tasksTreeGrid1.Location = new System.Drawing.Point(0, 0);
            this.tasksTreeGrid1.Name = "ganttChartView1TasksTreeGrid";
            this.tasksTreeGrid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tasksTreeGrid1.RowTemplate.Height = 23;
            this.tasksTreeGrid1.Size = new System.Drawing.Size(25, 239);
            this.tasksTreeGrid1.TabIndex = 0;
            this.tasksTreeGrid1.TreeMinusIcon = ((System.Drawing.Icon)(resources.GetObject("ganttChartView1TasksTreeGrid.TreeMinusIcon")));
            this.tasksTreeGrid1.TreePlusIcon = ((System.Drawing.Icon)(resources.GetObject("ganttChartView1TasksTreeGrid.TreePlusIcon")));
            // 
            // ganttChartPanel1
            // 
            this.ganttChartPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.ganttChartPanel1.BackColor = System.Drawing.SystemColors.Window;
            this.ganttChartPanel1.Controls.Add(this.ganttChartHeader1);
            this.ganttChartPanel1.Controls.Add(this.ganttChartArea1);
            this.ganttChartPanel1.Controls.Add(this.ganttChartVerticalScrollBar1);
            this.ganttChartPanel1.Location = new System.Drawing.Point(0, 0);
            this.ganttChartPanel1.Name = "ganttChartView1GanttChartPanel";
            this.ganttChartPanel1.Size = new System.Drawing.Size(636, 223);
            this.ganttChartPanel1.TabIndex = 0;
            // 
            // ganttChartHeader1
            // 
            this.ganttChartHeader1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.ganttChartHeader1.BackColor = System.Drawing.SystemColors.Control;
            this.ganttChartHeader1.HourScale = 1F;
            this.ganttChartHeader1.Location = new System.Drawing.Point(0, 0);
            this.ganttChartHeader1.Name = "ganttChartView1GanttChartHeader";
            this.ganttChartHeader1.ScaleType = ZalveZa.PrjLib.ScaleType.DayOfWeek;
            this.ganttChartHeader1.Size = new System.Drawing.Size(636, 40);
            this.ganttChartHeader1.TabIndex = 0;
            // 
            // ganttChartArea1
            // 
            this.ganttChartArea1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.ganttChartArea1.DefaultAssignmentsBrush = null;
            this.ganttChartArea1.DefaultAssignmentsFont = null;
            this.ganttChartArea1.DefaultBarTextsBrush = null;
            this.ganttChartArea1.DefaultBarTextsFont = null;
            this.ganttChartArea1.DefaultBottomTextsBrush = null;
            this.ganttChartArea1.DefaultBottomTextsFont = null;
            this.ganttChartArea1.DefaultCriticalRemainingsTextBrush = null;
            this.ganttChartArea1.DefaultCriticalRemainingsTextFont = null;
            this.ganttChartArea1.DefaultLeftTextsBrush = null;
            this.ganttChartArea1.DefaultLeftTextsFont = null;
            this.ganttChartArea1.DefaultTopTextsBrush = null;
            this.ganttChartArea1.DefaultTopTextsFont = null;
            this.ganttChartArea1.Location = new System.Drawing.Point(0, 40);
            this.ganttChartArea1.Name = "ganttView1";
            this.ganttChartArea1.Size = new System.Drawing.Size(636, 183);
            this.ganttChartArea1.TabIndex = 1;
            this.ganttChartArea1.UpdateScaleType = ZalveZa.PrjLib.UpdateScaleType.Reset;
            // 
            // ganttChartVerticalScrollBar1
            // 
            this.ganttChartVerticalScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.ganttChartVerticalScrollBar1.LargeChange = 0;
            this.ganttChartVerticalScrollBar1.Location = new System.Drawing.Point(636, 0);
            this.ganttChartVerticalScrollBar1.Maximum = 0;
            this.ganttChartVerticalScrollBar1.Name = "ganttChartView1GanttChartVerticalScrollBar";
            this.ganttChartVerticalScrollBar1.Size = new System.Drawing.Size(16, 223);
            this.ganttChartVerticalScrollBar1.SmallChange = 0;
            this.ganttChartVerticalScrollBar1.TabIndex = 2;
            // 
            // ganttChartCurrentDateScrollBar1
            // 
            this.ganttChartCurrentDateScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.ganttChartCurrentDateScrollBar1.LargeChange = 21;
            this.ganttChartCurrentDateScrollBar1.Location = new System.Drawing.Point(0, 223);
            this.ganttChartCurrentDateScrollBar1.Maximum = 730;
            this.ganttChartCurrentDateScrollBar1.Name = "ganttChartView1GanttChartCurrentDateScrollBar";
            this.ganttChartCurrentDateScrollBar1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ganttChartCurrentDateScrollBar1.Size = new System.Drawing.Size(636, 16);
            this.ganttChartCurrentDateScrollBar1.SmallChange = 3;
            this.ganttChartCurrentDateScrollBar1.TabIndex = 1;
            // 
            // pnlOperate
            // 
            this.pnlOperate.BackColor = System.Drawing.Color.Transparent;
            this.pnlOperate.Controls.Add(this.btnRefreshNew);
            this.pnlOperate.Controls.Add(this.btnSaveNew);
            this.pnlOperate.IsMouseEnter = false;
            this.pnlOperate.Location = new System.Drawing.Point(3, 2);
            this.pnlOperate.Name = "pnlOperate";
            this.pnlOperate.PanelText = "";
            this.pnlOperate.Size = new System.Drawing.Size(124, 81);
            this.pnlOperate.TabIndex = 8;
            // 
            // btnRefreshNew
            // 
            this.btnRefreshNew.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshNew.ButtomText = "";
            this.btnRefreshNew.ButtonStyle = 0;
            this.btnRefreshNew.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.btnRefreshNew.DropDown = false;
            this.btnRefreshNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.btnRefreshNew.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshNew.Image")));
            this.btnRefreshNew.ItemCollection = null;
            this.btnRefreshNew.Items = null;
            this.btnRefreshNew.Location = new System.Drawing.Point(3, 3);
            this.btnRefreshNew.MenuItems = null;
            this.btnRefreshNew.Name = "btnRefreshNew";
            this.btnRefreshNew.Size = new System.Drawing.Size(48, 58);
            this.btnRefreshNew.TabIndex = 1;
            this.btnRefreshNew.UseVisualStyleBackColor = true;
            // 
            // PTProductProcessProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.ctlFilter1);
            this.Controls.Add(this.pnlButtonNew);
            this.Name = "PTProductProcessProject";
            this.Size = new System.Drawing.Size(884, 630);
            this.pnlButtonNew.ResumeLayout(false);
            this.pnlOperate.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.gbPic.ResumeLayout(false);
            this.ganttChartView1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tasksTreeGrid1)).EndInit();
            this.ganttChartPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		
		private System.Windows.Forms.Panel pnlButtonNew;
        private ZalveZa.Controls.TSImageButtonNew btnSaveNew;
        private CtlFilter ctlFilter1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox gbSMInvoice;
        private System.Windows.Forms.GroupBox gbPic;
        private ZalveZa.PrjLib.GanttChartView ganttChartView1;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private ZalveZa.PrjLib.TasksTreeGrid tasksTreeGrid1;
        private ZalveZa.PrjLib.GanttChartPanel ganttChartPanel1;
        private ZalveZa.PrjLib.GanttChartHeader ganttChartHeader1;
        private ZalveZa.PrjLib.GanttChartArea ganttChartArea1;
        private ZalveZa.PrjLib.GanttChartVerticalScrollBar ganttChartVerticalScrollBar1;
        private ZalveZa.PrjLib.GanttChartCurrentDateScrollBar ganttChartCurrentDateScrollBar1;
        public ZalveZa.Controls.TSButtonPanel pnlOperate;
        private ZalveZa.Controls.TSImageButtonNew btnRefreshNew;
    }
}
