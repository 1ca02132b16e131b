namespace ZalveZa.WP.Controls.DrawWindow
{
    partial class frmWindowAnalogCal
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWindowAnalogCal));
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.pnlAlarm = new System.Windows.Forms.Panel();
            this.lblAlarm = new System.Windows.Forms.Label();
            this.lblCenter = new System.Windows.Forms.Label();
            this.lblRight = new System.Windows.Forms.Label();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.btnEquation = new System.Windows.Forms.Button();
            this.btnFormula = new System.Windows.Forms.Button();
            this.btnCalc = new System.Windows.Forms.Button();
            this.spltWindowComponent = new System.Windows.Forms.Splitter();
            this.pnlFrame = new System.Windows.Forms.Panel();
            this.pnlGridWindowCategory = new System.Windows.Forms.Panel();
            this.grdWindowCategory = new ZalveZa.PERef.UIDataGrid();
            this.spltWindowCategory = new System.Windows.Forms.Splitter();
            this.pnlDrawWindow = new System.Windows.Forms.Panel();
            this.PanelHead = new System.Windows.Forms.Panel();
            this.pnlDrawParam = new System.Windows.Forms.Panel();
            this.pnlDoorBill = new System.Windows.Forms.Panel();
            this.txtMemoInfo = new ZalveZa.Controls.TSXTBox();
            this.tsxLabel1 = new ZalveZa.Controls.TSXLabel();
            this.pnlTotalPrice = new System.Windows.Forms.Panel();
            this.lblTotalPriceCurrIDName = new System.Windows.Forms.Label();
            this.lblTotalPrice = new System.Windows.Forms.Label();
            this.pnlCheckAlarm = new System.Windows.Forms.Panel();
            this.lblCheckAlarm = new System.Windows.Forms.Label();
            this.pnlGridParm = new System.Windows.Forms.Panel();
            this.grdParm = new ZalveZa.PERef.UIDataGrid();
            this.pnlFrameHeader = new System.Windows.Forms.Panel();
            this.pnlFooter.SuspendLayout();
            this.pnlAlarm.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlFrame.SuspendLayout();
            this.pnlGridWindowCategory.SuspendLayout();
            this.pnlDrawWindow.SuspendLayout();
            this.PanelHead.SuspendLayout();
            this.pnlDrawParam.SuspendLayout();
            this.pnlDoorBill.SuspendLayout();
            this.pnlTotalPrice.SuspendLayout();
            this.pnlCheckAlarm.SuspendLayout();
            this.pnlGridParm.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.pnlAlarm);
            this.pnlFooter.Controls.Add(this.pnlRight);
            resources.ApplyResources(this.pnlFooter, "pnlFooter");
            this.pnlFooter.Name = "pnlFooter";
            // 
            // pnlAlarm
            // 
            this.pnlAlarm.Controls.Add(this.lblAlarm);
            this.pnlAlarm.Controls.Add(this.lblCenter);
            this.pnlAlarm.Controls.Add(this.lblRight);
            resources.ApplyResources(this.pnlAlarm, "pnlAlarm");
            this.pnlAlarm.Name = "pnlAlarm";
            // 
            // lblAlarm
            // 
            resources.ApplyResources(this.lblAlarm, "lblAlarm");
            this.lblAlarm.ForeColor = System.Drawing.Color.Red;
            this.lblAlarm.Name = "lblAlarm";
            // 
            // lblCenter
            // 
            this.lblCenter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblCenter, "lblCenter");
            this.lblCenter.Name = "lblCenter";
            // 
            // lblRight
            // 
            this.lblRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblRight, "lblRight");
            this.lblRight.Name = "lblRight";
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.btnEquation);
            this.pnlRight.Controls.Add(this.btnFormula);
            this.pnlRight.Controls.Add(this.btnCalc);
            resources.ApplyResources(this.pnlRight, "pnlRight");
            this.pnlRight.Name = "pnlRight";
            // 
            // btnEquation
            // 
            this.btnEquation.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnEquation, "btnEquation");
            this.btnEquation.FlatAppearance.BorderSize = 0;
            this.btnEquation.Image = global::ZalveZa.WP.Properties.Resources.Equ;
            this.btnEquation.Name = "btnEquation";
            this.btnEquation.UseVisualStyleBackColor = false;
            // 
            // btnFormula
            // 
            this.btnFormula.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnFormula, "btnFormula");
            this.btnFormula.FlatAppearance.BorderSize = 0;
            this.btnFormula.Image = global::ZalveZa.WP.Properties.Resources.Lib;
            this.btnFormula.Name = "btnFormula";
            this.btnFormula.UseVisualStyleBackColor = false;
            // 
            // btnCalc
            // 
            this.btnCalc.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnCalc, "btnCalc");
            this.btnCalc.FlatAppearance.BorderSize = 0;
            this.btnCalc.Image = global::ZalveZa.WP.Properties.Resources.Fx;
            this.btnCalc.Name = "btnCalc";
            this.btnCalc.UseVisualStyleBackColor = false;
            // 
            // spltWindowComponent
            // 
            this.spltWindowComponent.BackColor = System.Drawing.SystemColors.ActiveCaption;
            resources.ApplyResources(this.spltWindowComponent, "spltWindowComponent");
            this.spltWindowComponent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spltWindowComponent.Name = "spltWindowComponent";
            this.spltWindowComponent.TabStop = false;
            // 
            // pnlFrame
            // 
            this.pnlFrame.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.pnlFrame.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlFrame.Controls.Add(this.pnlGridWindowCategory);
            this.pnlFrame.Controls.Add(this.spltWindowCategory);
            this.pnlFrame.Controls.Add(this.pnlDrawWindow);
            this.pnlFrame.Controls.Add(this.spltWindowComponent);
            this.pnlFrame.Controls.Add(this.PanelHead);
            this.pnlFrame.Controls.Add(this.pnlFooter);
            this.pnlFrame.Controls.Add(this.pnlFrameHeader);
            this.pnlFrame.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.pnlFrame, "pnlFrame");
            this.pnlFrame.Name = "pnlFrame";
            // 
            // pnlGridWindowCategory
            // 
            this.pnlGridWindowCategory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlGridWindowCategory.Controls.Add(this.grdWindowCategory);
            resources.ApplyResources(this.pnlGridWindowCategory, "pnlGridWindowCategory");
            this.pnlGridWindowCategory.Name = "pnlGridWindowCategory";
            // 
            // grdWindowCategory
            // 
            this.grdWindowCategory.AllowUserToAddRows = false;
            this.grdWindowCategory.AllowUserToDeleteRows = false;
            this.grdWindowCategory.AllowUserToResizeColumns = false;
            this.grdWindowCategory.AllowUserToResizeRows = false;
            this.grdWindowCategory.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grdWindowCategory.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.grdWindowCategory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdWindowCategory.DataSource = null;
            resources.ApplyResources(this.grdWindowCategory, "grdWindowCategory");
            this.grdWindowCategory.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.grdWindowCategory.Name = "grdWindowCategory";
            this.grdWindowCategory.RichColumns = null;
            this.grdWindowCategory.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
            this.grdWindowCategory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdWindowCategory.TabStop = false;
            this.grdWindowCategory.TSCheckTypeColumns = null;
            this.grdWindowCategory.TSCheckTypeColumnsEnabled = null;
            // 
            // spltWindowCategory
            // 
            this.spltWindowCategory.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            resources.ApplyResources(this.spltWindowCategory, "spltWindowCategory");
            this.spltWindowCategory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spltWindowCategory.Name = "spltWindowCategory";
            this.spltWindowCategory.TabStop = false;
            // 
            // pnlDrawWindow
            // 
            this.pnlDrawWindow.AutoScroll = true;
            this.pnlDrawWindow.Controls.Add(this.PanelHead);
            resources.ApplyResources(this.pnlDrawWindow, "pnlDrawWindow");
            this.pnlDrawWindow.Name = "pnlDrawWindow";
            // 
            // PanelHead
            // 
            this.PanelHead.Controls.Add(this.pnlDrawParam);
            resources.ApplyResources(this.PanelHead, "PanelHead");
            this.PanelHead.Name = "PanelHead";
            // 
            // pnlDrawParam
            // 
            this.pnlDrawParam.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pnlDrawParam.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDrawParam.Controls.Add(this.pnlDoorBill);
            this.pnlDrawParam.Controls.Add(this.pnlCheckAlarm);
            this.pnlDrawParam.Controls.Add(this.pnlGridParm);
            resources.ApplyResources(this.pnlDrawParam, "pnlDrawParam");
            this.pnlDrawParam.Name = "pnlDrawParam";
            // 
            // pnlDoorBill
            // 
            resources.ApplyResources(this.pnlDoorBill, "pnlDoorBill");
            this.pnlDoorBill.BackColor = System.Drawing.Color.Transparent;
            this.pnlDoorBill.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDoorBill.Controls.Add(this.txtMemoInfo);
            this.pnlDoorBill.Controls.Add(this.tsxLabel1);
            this.pnlDoorBill.Controls.Add(this.pnlTotalPrice);
            this.pnlDoorBill.Name = "pnlDoorBill";
            // 
            // txtMemoInfo
            // 
            resources.ApplyResources(this.txtMemoInfo, "txtMemoInfo");
            this.txtMemoInfo.BackColor = System.Drawing.Color.White;
            this.txtMemoInfo.CanNegative = false;
            this.txtMemoInfo.CanUpdateLength = false;
            this.txtMemoInfo.ForeColor = System.Drawing.Color.Black;
            this.txtMemoInfo.HasSplaceHolder = true;
            this.txtMemoInfo.InputType = ZalveZa.Controls.TSXInputType.General;
            this.txtMemoInfo.MyColumnName = "";
            this.txtMemoInfo.Name = "txtMemoInfo";
            this.txtMemoInfo.ReadOnly = false;
            this.txtMemoInfo.SplaceHolder = "";
            this.txtMemoInfo.Text = "";
            this.txtMemoInfo.TextFor = ZalveZa.Controls.TextFor.Code;
            this.txtMemoInfo.TextType = ZalveZa.Controls.TSXTBoxTextType.Single;
            this.txtMemoInfo.TextVaild = ZalveZa.Controls.ValidDataType.String;
            // 
            // tsxLabel1
            // 
            resources.ApplyResources(this.tsxLabel1, "tsxLabel1");
            this.tsxLabel1.Ctrl_Home = ZalveZa.Controls.CtrlPosition.TopLeft;
            this.tsxLabel1.MyColumnName = "";
            this.tsxLabel1.MyText = "";
            this.tsxLabel1.Name = "tsxLabel1";
            this.tsxLabel1.SetBackColor = System.Drawing.Color.Transparent;
            this.tsxLabel1.SetForeColor = System.Drawing.Color.Gold;
            // 
            // pnlTotalPrice
            // 
            this.pnlTotalPrice.BackColor = System.Drawing.Color.Transparent;
            this.pnlTotalPrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTotalPrice.Controls.Add(this.lblTotalPriceCurrIDName);
            this.pnlTotalPrice.Controls.Add(this.lblTotalPrice);
            resources.ApplyResources(this.pnlTotalPrice, "pnlTotalPrice");
            this.pnlTotalPrice.Name = "pnlTotalPrice";
            // 
            // lblTotalPriceCurrIDName
            // 
            resources.ApplyResources(this.lblTotalPriceCurrIDName, "lblTotalPriceCurrIDName");
            this.lblTotalPriceCurrIDName.ForeColor = System.Drawing.Color.Blue;
            this.lblTotalPriceCurrIDName.Name = "lblTotalPriceCurrIDName";
            // 
            // lblTotalPrice
            // 
            resources.ApplyResources(this.lblTotalPrice, "lblTotalPrice");
            this.lblTotalPrice.ForeColor = System.Drawing.Color.Blue;
            this.lblTotalPrice.Name = "lblTotalPrice";
            // 
            // pnlCheckAlarm
            // 
            this.pnlCheckAlarm.BackColor = System.Drawing.Color.Transparent;
            this.pnlCheckAlarm.Controls.Add(this.lblCheckAlarm);
            resources.ApplyResources(this.pnlCheckAlarm, "pnlCheckAlarm");
            this.pnlCheckAlarm.Name = "pnlCheckAlarm";
            // 
            // lblCheckAlarm
            // 
            resources.ApplyResources(this.lblCheckAlarm, "lblCheckAlarm");
            this.lblCheckAlarm.ForeColor = System.Drawing.Color.Red;
            this.lblCheckAlarm.Name = "lblCheckAlarm";
            // 
            // pnlGridParm
            // 
            this.pnlGridParm.Controls.Add(this.grdParm);
            resources.ApplyResources(this.pnlGridParm, "pnlGridParm");
            this.pnlGridParm.Name = "pnlGridParm";
            // 
            // grdParm
            // 
            this.grdParm.AllowUserToAddRows = false;
            this.grdParm.AllowUserToDeleteRows = false;
            this.grdParm.AllowUserToResizeColumns = false;
            this.grdParm.AllowUserToResizeRows = false;
            this.grdParm.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.grdParm.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.grdParm.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdParm.DataSource = null;
            resources.ApplyResources(this.grdParm, "grdParm");
            this.grdParm.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystrokeOrF2;
            this.grdParm.Name = "grdParm";
            this.grdParm.RichColumns = null;
            this.grdParm.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
            this.grdParm.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdParm.TSCheckTypeColumns = null;
            this.grdParm.TSCheckTypeColumnsEnabled = null;
            // 
            // pnlFrameHeader
            // 
            this.pnlFrameHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(110)))), ((int)(((byte)(108)))), ((int)(((byte)(108)))));
            resources.ApplyResources(this.pnlFrameHeader, "pnlFrameHeader");
            this.pnlFrameHeader.Name = "pnlFrameHeader";
            // 
            // frmWindowAnalogCal
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanResize = false;
            this.Controls.Add(this.pnlFrame);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmWindowAnalogCal";
            this.pnlFooter.ResumeLayout(false);
            this.pnlAlarm.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlFrame.ResumeLayout(false);
            this.pnlGridWindowCategory.ResumeLayout(false);
            this.pnlDrawWindow.ResumeLayout(false);
            this.PanelHead.ResumeLayout(false);
            this.pnlDrawParam.ResumeLayout(false);
            this.pnlDoorBill.ResumeLayout(false);
            this.pnlTotalPrice.ResumeLayout(false);
            this.pnlCheckAlarm.ResumeLayout(false);
            this.pnlGridParm.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Splitter spltWindowComponent;
        private System.Windows.Forms.Panel pnlFrame;
        private System.Windows.Forms.Panel pnlFrameHeader;
        public System.Windows.Forms.Panel pnlDrawWindow;
        public System.Windows.Forms.Panel PanelHead;
        private System.Windows.Forms.Panel pnlGridWindowCategory;
        private System.Windows.Forms.Splitter spltWindowCategory;
        private System.Windows.Forms.Panel pnlGridParm;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Button btnEquation;
        private System.Windows.Forms.Button btnCalc;
        private System.Windows.Forms.Button btnFormula;
        private System.Windows.Forms.Panel pnlAlarm;
        private System.Windows.Forms.Label lblAlarm;
        private System.Windows.Forms.Label lblCenter;
        private System.Windows.Forms.Label lblRight;
        private System.Windows.Forms.Panel pnlDrawParam;
        private System.Windows.Forms.Panel pnlDoorBill;
        private ZalveZa.Controls.TSXTBox txtMemoInfo;
        private ZalveZa.Controls.TSXLabel tsxLabel1;
        private System.Windows.Forms.Panel pnlTotalPrice;
        private System.Windows.Forms.Label lblTotalPriceCurrIDName;
        private System.Windows.Forms.Label lblTotalPrice;
        private ZalveZa.PERef.UIDataGrid grdWindowCategory;
        private ZalveZa.PERef.UIDataGrid grdParm;
        private System.Windows.Forms.Panel pnlCheckAlarm;
        private System.Windows.Forms.Label lblCheckAlarm;


    }
}
