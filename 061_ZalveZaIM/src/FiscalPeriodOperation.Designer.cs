using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.AppShop;
using ZalveZa.Presentation;
using ZalveZa.Styles;
using ZalveZa.Helper;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using ZalveZa.Controls;
using ZalveZa.AppStyle.DataGridView.StyleStyle;
using ZalveZa.IM.Presentation;

namespace ZalveZa.IM
{
    public partial class FiscalPeriodOperation : ZalveZa.UIBase.UIPageBase
    {
        private StringDict pageParms;
        private FiscalPeriodOperation_Presentation presentation;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlOperationStep;
        private System.Windows.Forms.GroupBox groupBoxFour;
        private ZalveZa.Controls.ERPToolStrip erpToolStrip1;
        private ZalveZa.Controls.ERPToolButton btnComplete;
        private System.Windows.Forms.Label lblStepFour;
        private System.Windows.Forms.GroupBox groupBoxThree;
        private ZalveZa.Controls.ERPToolStrip tsOperation;
        private ZalveZa.Controls.ERPToolButton btnOperation;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private ZalveZa.Controls.ERPToolButton btnCancel;
        private System.Windows.Forms.Label lblStepThree;
        private System.Windows.Forms.GroupBox groupBoxTwo;
        private System.Windows.Forms.ComboBox comboBoxRelationBill;
        private System.Windows.Forms.Label lblStepTwo;
        private System.Windows.Forms.GroupBox groupBoxOne;
        private System.Windows.Forms.RadioButton radUnClose;
        private System.Windows.Forms.RadioButton radClose;
        private System.Windows.Forms.Label lblStepOne;
        private System.Windows.Forms.Panel pnlOperationResult;
        private System.Windows.Forms.Splitter sptOperation;

        public FiscalPeriodOperation()
        {
            OnCreateUIStyle(this);
        }

        public FiscalPeriodOperation(StringDict pageParms)
        {
            OnCreateUIStyle(this);

            InitializeComponent();

            TSStyleChanged();

            erpToolStrip1.RenderMode = Sheet.TSToolStripRenderMode;
            tsOperation.RenderMode = Sheet.TSToolStripRenderMode;

            this.pageParms = pageParms;

            if (this.pageParms != null)
            {
                this.presentation = (FiscalPeriodOperation_Presentation)OnGetPresentation();

                this.Presentation.UISetPageTitle += new ZalveZa.Presentation.UISetPageTitleEventHandler(FiscalPeriodOperation_UISetPageTitle);

                Presentation.UIReady += new UIReadyEventHandler(Presentation_UIReady);

                Presentation.UIClose += new EventHandler(Presentation_UIClose);
            }

            this.DialogSizeAuto = true;
        }
        #region 类型 CreateDesigner

        public override void TSStyleChanged()
        {
            base.TSStyleChanged();
            erpToolStrip1.BackColor = CustomStyle.ColorAppBack;
            tsOperation.BackColor = CustomStyle.ColorAppBack;
        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            ShowFiscalPeriod();
            this.Presentation.LastRelationBill = -1;
            comboBoxRelationBill.Items.Add("本期未审核的库存单据");
            radClose.Checked = true;
            this.Presentation.Operation = "Close";
            radClose.CheckedChanged += new EventHandler(radClose_CheckedChanged);
            radUnClose.CheckedChanged += new EventHandler(radClose_CheckedChanged);
            comboBoxRelationBill.SelectedValueChanged += new EventHandler(comboBoxRelationBill_SelectedValueChanged);
            toolStripSeparator.Visible = false;
            btnCancel.Visible = false;
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs uiReadyEventArg = new UIReadyEventArgs();
            OnPageReady(uiReadyEventArg);
        }

        #region 属性

        protected FiscalPeriodOperation_Presentation Presentation
        {
            get
            {
                return presentation;
            }
        }

        protected virtual Type PresentationType
        {
            get
            {
                return typeof(FiscalPeriodOperation_Presentation);
            }
        }

        protected virtual FiscalPeriodOperation_Presentation OnGetPresentation()
        {
            return Activator.CreateInstance(
                     this.PresentationType,
                     new object[] { this.pageParms, this.Controls }) as FiscalPeriodOperation_Presentation;
        }

        private void FiscalPeriodOperation_UISetPageTitle(object sender, string strTilte)
        {
            if (!((System.Collections.Generic.Dictionary<string, string>)pageParms).ContainsKey("_PageTitle"))
                this.PageTitle = strTilte;
            else
                this.PageTitle = ((System.Collections.Generic.Dictionary<string, string>)pageParms)["_PageTitle"].ToString().TrimEnd(new char[] { });
        }

        void Presentation_UIReady(object sender, UIReadyEventArgs e)
        {
            OnPageReady(e);
        }

        void Presentation_UIClose(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        void radClose_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                comboBoxRelationBill.SelectedIndex = -1;
                if (!this.Presentation.IsFiscalPeriodShow)
                    ShowFiscalPeriod();
                if (this.radClose.Checked == true)
                {
                    this.groupBoxTwo.Enabled = true;
                    this.btnOperation.Text = "结账";
                    this.btnOperation.Image = Sheet.Images.btnApprove;
                    this.Presentation.Operation = "Close";
                }
                else
                {
                    this.groupBoxTwo.Enabled = false;
                    this.btnOperation.Text = "";
                    this.btnOperation.Image = Sheet.Images.btnUnApprove;
                    this.Presentation.Operation = "UnClose";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion
        void comboBoxRelationBill_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                int n = this.comboBoxRelationBill.SelectedIndex;
                if (n == this.Presentation.LastRelationBill)
                    return;
                this.Presentation.LastRelationBill = n;
                if (this.Presentation.FiscalPeriodID == "")
                    this.Presentation.GetFiscalPeriod();
                if (this.Presentation.FiscalPeriodID == "")
                    return;
                if (n == 0)
                {
                    if (this.Presentation.IPage0 == null)
                    {
                        this.Presentation.IPage0 = ZalveZa.BaseType.RequestPage.GetPageByURLParams(new string[] {
                            38004.ToString(),
                            "_BizObjID", Convert.ToString(430), 
                            "_PageTitle", "未审核库存单据序时簿", 
                            "FiscalPeriodOperation", "true",
                            "DateFrom", this.Presentation.DateFrom.ToString("yyyy-MM-dd"),
                            "LessThanDate", this.Presentation.LessThanDate.ToString("yyyy-MM-dd")
                            });
                        this.Presentation.Page0 = this.Presentation.IPage0 as IMStockBillHeader_q;
                        this.Presentation.Ctrl0 = (Control)this.Presentation.Page0;
                        this.Presentation.Ctrl0.Dock = DockStyle.Fill;
                        this.pnlOperationResult.Controls.Add(this.Presentation.Ctrl0);
                        this.Presentation.Ctrl0.BringToFront();
                        this.Presentation.Ctrl0.Visible = true;
                        this.Presentation.IPage0.PreShowPage();
                        this.Presentation.Page0.Height = this.pnlOperationResult.Height;
                        this.Presentation.Page0.Visible = true;
                        if (this.Presentation.Page1 != null)
                            this.Presentation.Page1.Visible = false;
                    }
                    else
                    {
                        this.Presentation.Page0.Visible = true;
                        if (this.Presentation.Page1 != null)
                            this.Presentation.Page1.Visible = false;
                    }
                }
                this.Presentation.IsFiscalPeriodShow = false;
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }

        public void ShowFiscalPeriod()
        {
            this.groupBoxFour.Enabled = true;
            if (this.Presentation.FiscalPeriodID == "")
                this.Presentation.GetFiscalPeriod();
            if (this.Presentation.FiscalPeriodID == "")
                return;
            if (this.Presentation.IPage1 == null)
            {
                this.Presentation.IPage1 = ZalveZa.BaseType.RequestPage.GetPageByURLParams(new string[] {
                    38008.ToString(),
                    "_BizObjID", Convert.ToString(10201),
                    "FiscalPeriodOperation", "true",
                    "FiscalYearID", this.Presentation.FiscalYearID,
                    "FiscalPeriodID", this.Presentation.FiscalPeriodID
                    });
                this.Presentation.IPage1.PreShowPage();
                this.Presentation.Page1 = this.Presentation.IPage1 as ZalveZa.UIBase.UIQuery;
                this.Presentation.FiscalYear_PresentationQuery = this.Presentation.Page1.QueryPresentation;
                this.Presentation.Ctrl1 = this.Presentation.IPage1 as Control;
                this.Presentation.Ctrl1.Dock = DockStyle.Fill;
                this.pnlOperationResult.Controls.Add(this.Presentation.Ctrl1);
                this.Presentation.Ctrl1.BringToFront();
                this.Presentation.Ctrl1.Visible = true;
                this.Presentation.Page1.Height = this.pnlOperationResult.Height;
                this.Presentation.Page1.Visible = true;
                if (this.Presentation.Page0 != null)
                    this.Presentation.Page0.Visible = false;
                this.Presentation.IsFiscalPeriodShow = true;
            }
            else
            {
                this.Presentation.Page1.Visible = true;
                if (this.Presentation.Page0 != null)
                    this.Presentation.Page0.Visible = false;
            }
        }
        #region 类型 结账和反结账

        void btnOperation_Click(object sender, EventArgs e)
        {
            string fiscalPeriodID;
            DataTable table;
            DataRow row;
            int result;
            CYSAREX.Data.Contants.enDataProxyError errorcode;
            String message;
            int returnValue;
            DataView dv;
            DataSet ds;
            int targetMethodCode;
            int lastFiscalPeriod;
            int FiscalPeriodID_new;
            int FiscalYear_new;
            byte FiscalPeriod_new;
            string lastOp;

            if (!this.Presentation.IsFiscalPeriodShow)
                ShowFiscalPeriod();

            fiscalPeriodID = "";
            lastOp = (string)this.Presentation.Operation;
            if (lastOp == "Close")
            {
                if (WinFunction.ShowConfirmMessage(
                    "如果系统已启用存货核算模块，并且上一期间的存货期间状态为“未结账”时，" + Environment.NewLine +
                    "请务必在对上一期间的存货核算进行结账后再进行当前期间的库存管理结账操作。" + Environment.NewLine +
                    Environment.NewLine + "是否确定进行当前期间的库存结账操作？") != DialogResult.Yes)
                    return;
                fiscalPeriodID = (string)this.Presentation.FiscalPeriodID;
            }
            else if (lastOp == "UnClose")
            {
                if (WinFunction.ShowConfirmMessage(
                    "如果系统已启用存货核算模块，并且当前期间的存货期间状态为“已结账”时，" + Environment.NewLine +
                    "请务必在对当前期间的存货核算进行反结账后再进行当前期间的库存管理反结账操作。" + Environment.NewLine +
                    Environment.NewLine + "是否确定进行当前期间的库存反结账操作？") != DialogResult.Yes)
                    return;
                lastFiscalPeriod = this.Presentation.GetLastFiscalPeriod();
                if (lastFiscalPeriod > 0)
                    fiscalPeriodID = lastFiscalPeriod.ToString();
            }

            // 设置提交数据
            table = new DataTable("IN");
            // 字段定义
            table.Columns.Add("SessionID", typeof(long));
            table.Columns.Add("LoginName", typeof(string));
            table.Columns.Add("LockerID", typeof(long));
            table.Columns.Add("FiscalPeriodID", typeof(int));
            table.Columns.Add("FiscalPeriodID_new", typeof(int));
            table.Columns.Add("FiscalPeriod_new", typeof(int));
            table.Columns.Add("FiscalYear_new", typeof(int));
            // 数据赋值
            row = table.NewRow();
            row["FiscalPeriodID"] = Convert.ToInt32(fiscalPeriodID);
            table.Rows.Add(row);
            // 刷新数据源
            table.AcceptChanges();

            result = 0;
            errorcode = CYSAREX.Data.Contants.enDataProxyError.None;
            message = "";
            returnValue = 0;
            dv = null;
            ds = null;

            // 设置WebServer调用
            targetMethodCode = 0;
            lastOp = (string)this.Presentation.Operation;
            if (lastOp == "Close")
                targetMethodCode = 32104;
            else if (lastOp == "UnClose")
                targetMethodCode = 32105;
            if (targetMethodCode == 0)
                return;

            ZalveZa.Data.WSSynCaller.Execute(
                targetMethodCode, table, "", ref dv, ref ds,
                ref result, ref errorcode, ref message, ref returnValue
                );
            WinFunction.ParseDBReturn(result, errorcode, message);
            if (result != 0 || errorcode != CYSAREX.Data.Contants.enDataProxyError.None || message != "")
                WinFunction.ShowErrorMessage(message);
            else
            {
                lastOp = (string)this.Presentation.Operation;
                if (lastOp == "Close")
                    WinFunction.ShowNormalMessage("结账操作成功！");
                else if (lastOp == "UnClose")
                    WinFunction.ShowNormalMessage("反结账操作成功！");
                this.Presentation.FiscalYear_PresentationQuery.PerformQuery();
            }

            this.Presentation.FiscalPeriodID = "";
            this.Presentation.GetFiscalPeriod();

            // 抓取返回值
            if (dv.Count > 0 && dv[0]["@FiscalPeriodID_new"] != DBNull.Value)
            {
                FiscalPeriodID_new = Convert.ToInt32(dv[0]["@FiscalPeriodID_new"]);
                FiscalYear_new = Convert.ToInt32(dv[0]["@FiscalYear_new"]);
                FiscalPeriod_new = Convert.ToByte(dv[0]["@FiscalPeriod_new"]);
                // 设置下一步的会计月
                ZalveZa.AppConfig.Settings.RefreshConfigValue("IMCurrentFiscalPeriodID", FiscalPeriodID_new);
                ZalveZa.BaseType.RequestPage.ShowPeriod(FiscalPeriodID_new, FiscalYear_new, FiscalPeriod_new, "库存管理");
            }
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 窗体关闭（结账完成）
        /// </summary>
        void btnComplete_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 类型 CreateDesigner

        private void InitializeComponent()
        {
            this.pnlOperationStep = new System.Windows.Forms.Panel();
            this.groupBoxFour = new System.Windows.Forms.GroupBox();
            this.erpToolStrip1 = new ZalveZa.Controls.ERPToolStrip();
            this.btnComplete = new ZalveZa.Controls.ERPToolButton();
            this.lblStepFour = new System.Windows.Forms.Label();
            this.groupBoxThree = new System.Windows.Forms.GroupBox();
            this.tsOperation = new ZalveZa.Controls.ERPToolStrip();
            this.btnOperation = new ZalveZa.Controls.ERPToolButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.btnCancel = new ZalveZa.Controls.ERPToolButton();
            this.lblStepThree = new System.Windows.Forms.Label();
            this.groupBoxTwo = new System.Windows.Forms.GroupBox();
            this.comboBoxRelationBill = new System.Windows.Forms.ComboBox();
            this.lblStepTwo = new System.Windows.Forms.Label();
            this.groupBoxOne = new System.Windows.Forms.GroupBox();
            this.radUnClose = new System.Windows.Forms.RadioButton();
            this.radClose = new System.Windows.Forms.RadioButton();
            this.lblStepOne = new System.Windows.Forms.Label();
            this.pnlOperationResult = new System.Windows.Forms.Panel();
            this.sptOperation = new System.Windows.Forms.Splitter();
            this.pnlOperationStep.SuspendLayout();
            this.groupBoxFour.SuspendLayout();
            this.erpToolStrip1.SuspendLayout();
            this.groupBoxThree.SuspendLayout();
            this.tsOperation.SuspendLayout();
            this.groupBoxTwo.SuspendLayout();
            this.groupBoxOne.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlOperationStep
            // 
            this.pnlOperationStep.Controls.Add(this.groupBoxFour);
            this.pnlOperationStep.Controls.Add(this.groupBoxThree);
            this.pnlOperationStep.Controls.Add(this.groupBoxTwo);
            this.pnlOperationStep.Controls.Add(this.groupBoxOne);
            this.pnlOperationStep.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlOperationStep.Location = new System.Drawing.Point(0, 0);
            this.pnlOperationStep.Name = "pnlOperationStep";
            this.pnlOperationStep.Size = new System.Drawing.Size(160, 540);
            this.pnlOperationStep.TabIndex = 4;
            // 
            // groupBoxFour
            // 
            this.groupBoxFour.Controls.Add(this.erpToolStrip1);
            this.groupBoxFour.Controls.Add(this.lblStepFour);
            this.groupBoxFour.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxFour.Location = new System.Drawing.Point(0, 238);
            this.groupBoxFour.Name = "groupBoxFour";
            this.groupBoxFour.Size = new System.Drawing.Size(160, 91);
            this.groupBoxFour.TabIndex = 0;
            this.groupBoxFour.TabStop = false;
            // 
            // erpToolStrip1
            // 
            this.erpToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnComplete});
            this.erpToolStrip1.Location = new System.Drawing.Point(3, 37);
            this.erpToolStrip1.Name = "erpToolStrip1";
            this.erpToolStrip1.Size = new System.Drawing.Size(154, 25);
            this.erpToolStrip1.TabIndex = 7;
            // 
            // btnComplete
            // 
            this.btnComplete.Name = "btnComplete";
            this.btnComplete.Size = new System.Drawing.Size(33, 22);
            this.btnComplete.Text = "";
            this.btnComplete.Click += new System.EventHandler(this.btnComplete_Click);
            // 
            // lblStepFour
            // 
            this.lblStepFour.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblStepFour.Location = new System.Drawing.Point(3, 17);
            this.lblStepFour.Name = "lblStepFour";
            this.lblStepFour.Size = new System.Drawing.Size(154, 20);
            this.lblStepFour.TabIndex = 0;
            this.lblStepFour.Text = "";
            // 
            // groupBoxThree
            // 
            this.groupBoxThree.Controls.Add(this.tsOperation);
            this.groupBoxThree.Controls.Add(this.lblStepThree);
            this.groupBoxThree.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxThree.Location = new System.Drawing.Point(0, 151);
            this.groupBoxThree.Name = "groupBoxThree";
            this.groupBoxThree.Size = new System.Drawing.Size(160, 87);
            this.groupBoxThree.TabIndex = 1;
            this.groupBoxThree.TabStop = false;
            // 
            // tsOperation
            // 
            this.tsOperation.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOperation,
            this.toolStripSeparator,
            this.btnCancel});
            this.tsOperation.Location = new System.Drawing.Point(3, 40);
            this.tsOperation.Name = "tsOperation";
            this.tsOperation.Size = new System.Drawing.Size(154, 25);
            this.tsOperation.TabIndex = 6;
            // 
            // btnOperation
            // 
            this.btnOperation.Name = "btnOperation";
            this.btnOperation.Size = new System.Drawing.Size(57, 22);
            this.btnOperation.Text = "";
            this.btnOperation.Click += new System.EventHandler(this.btnOperation_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(33, 22);
            this.btnCancel.Text = "";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblStepThree
            // 
            this.lblStepThree.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblStepThree.Location = new System.Drawing.Point(3, 17);
            this.lblStepThree.Name = "lblStepThree";
            this.lblStepThree.Size = new System.Drawing.Size(154, 23);
            this.lblStepThree.TabIndex = 0;
            this.lblStepThree.Text = "";
            // 
            // groupBoxTwo
            // 
            this.groupBoxTwo.Controls.Add(this.comboBoxRelationBill);
            this.groupBoxTwo.Controls.Add(this.lblStepTwo);
            this.groupBoxTwo.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxTwo.Location = new System.Drawing.Point(0, 76);
            this.groupBoxTwo.Name = "groupBoxTwo";
            this.groupBoxTwo.Size = new System.Drawing.Size(160, 75);
            this.groupBoxTwo.TabIndex = 1;
            this.groupBoxTwo.TabStop = false;
            // 
            // comboBoxRelationBill
            // 
            this.comboBoxRelationBill.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxRelationBill.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRelationBill.FormattingEnabled = true;
            this.comboBoxRelationBill.Location = new System.Drawing.Point(3, 40);
            this.comboBoxRelationBill.Name = "comboBoxRelationBill";
            this.comboBoxRelationBill.Size = new System.Drawing.Size(154, 20);
            this.comboBoxRelationBill.TabIndex = 0;
            // 
            // lblStepTwo
            // 
            this.lblStepTwo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblStepTwo.Location = new System.Drawing.Point(3, 17);
            this.lblStepTwo.Name = "lblStepTwo";
            this.lblStepTwo.Size = new System.Drawing.Size(154, 23);
            this.lblStepTwo.TabIndex = 0;
            this.lblStepTwo.Text = "";
            // 
            // groupBoxOne
            // 
            this.groupBoxOne.Controls.Add(this.radUnClose);
            this.groupBoxOne.Controls.Add(this.radClose);
            this.groupBoxOne.Controls.Add(this.lblStepOne);
            this.groupBoxOne.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxOne.Location = new System.Drawing.Point(0, 0);
            this.groupBoxOne.Name = "groupBoxOne";
            this.groupBoxOne.Size = new System.Drawing.Size(160, 76);
            this.groupBoxOne.TabIndex = 1;
            this.groupBoxOne.TabStop = false;
            // 
            // radUnClose
            // 
            this.radUnClose.AutoSize = true;
            this.radUnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.radUnClose.Location = new System.Drawing.Point(98, 40);
            this.radUnClose.Name = "radUnClose";
            this.radUnClose.Size = new System.Drawing.Size(59, 33);
            this.radUnClose.TabIndex = 1;
            this.radUnClose.TabStop = true;
            this.radUnClose.Text = "";
            this.radUnClose.UseVisualStyleBackColor = true;
            // 
            // radClose
            // 
            this.radClose.AutoSize = true;
            this.radClose.Dock = System.Windows.Forms.DockStyle.Left;
            this.radClose.Location = new System.Drawing.Point(3, 40);
            this.radClose.Name = "radClose";
            this.radClose.Size = new System.Drawing.Size(47, 33);
            this.radClose.TabIndex = 0;
            this.radClose.TabStop = true;
            this.radClose.Text = "";
            this.radClose.UseVisualStyleBackColor = true;
            // 
            // lblStepOne
            // 
            this.lblStepOne.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblStepOne.Location = new System.Drawing.Point(3, 17);
            this.lblStepOne.Name = "lblStepOne";
            this.lblStepOne.Size = new System.Drawing.Size(154, 23);
            this.lblStepOne.TabIndex = 0;
            this.lblStepOne.Text = "";
            // 
            // pnlOperationResult
            // 
            this.pnlOperationResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOperationResult.Location = new System.Drawing.Point(160, 0);
            this.pnlOperationResult.Name = "pnlOperationResult";
            this.pnlOperationResult.Size = new System.Drawing.Size(693, 540);
            this.pnlOperationResult.TabIndex = 5;
            // 
            // sptOperation
            // 
            this.sptOperation.Location = new System.Drawing.Point(160, 0);
            this.sptOperation.Name = "sptOperation";
            this.sptOperation.Size = new System.Drawing.Size(3, 540);
            this.sptOperation.TabIndex = 5;
            this.sptOperation.TabStop = false;
            // 
            // FiscalPeriodOperation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(238, 243, 249);
            this.Controls.Add(this.sptOperation);
            this.Controls.Add(this.pnlOperationResult);
            this.Controls.Add(this.pnlOperationStep);
            this.Name = "FiscalPeriodOperation";
            this.Size = new System.Drawing.Size(853, 540);
            this.pnlOperationStep.ResumeLayout(false);
            this.groupBoxFour.ResumeLayout(false);
            this.groupBoxFour.PerformLayout();
            this.erpToolStrip1.ResumeLayout(false);
            this.erpToolStrip1.PerformLayout();
            this.groupBoxThree.ResumeLayout(false);
            this.groupBoxThree.PerformLayout();
            this.tsOperation.ResumeLayout(false);
            this.tsOperation.PerformLayout();
            this.groupBoxTwo.ResumeLayout(false);
            this.groupBoxOne.ResumeLayout(false);
            this.groupBoxOne.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
