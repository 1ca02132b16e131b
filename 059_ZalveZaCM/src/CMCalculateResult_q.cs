/*
 * Hosts a formula tab for one detail record and lets the user recalculate it and save the results.
 * The constructor stores four IDs, builds a TSTabFormula from the BOM door header and BOM header
 * IDs, fills the main panel with it and wires the two buttons. Calculate packs the stored IDs into
 * a one-row DataTable, hands it to a stored procedure through ExecuteSP, then re-queries the tab
 * so it shows the new results. Save submits the tab's edits. Both buttons, and Close, pass any
 * exception to WinFunction.DealWithError instead of letting it escape.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ZalveZa.UIBase;
using ZalveZa.PageCommon;
using ZalveZa.BaseType;
using ZalveZa.CM.Controls;
using ZalveZa.Helper;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.CM
{
    /// <summary>
    /// 算料结果查看页面
    /// </summary>
    public partial class CMCalculateResult_q : ZalveZa.UIBase.UIPageBase
    {
        private Int64 InvoiceDetailID;//明细ID
        private Int64 mBOMDoorHeaderID;//订单产品方案ID
        private Int64 mBOMHeaderID;
        /// <summary>
        /// A value of zero means no hardware info is looked up during calculation.
        /// </summary>
        private Int64 InvoiceDetailWPDoorInfoID;
        private TSTabFormula mTabFormula;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="lInvoiceDetailID">明细ID</param>
        /// <param name="lBOMDoorHeaderID">订单产品方案ID</param>
        public CMCalculateResult_q(Int64 lInvoiceDetailID, Int64 lBOMDoorHeaderID, Int64 lBOMHeaderID, Int64 lInvoiceDetailWPDoorInfoID) {
            InitializeComponent();

            InvoiceDetailID = lInvoiceDetailID;
            mBOMDoorHeaderID = lBOMDoorHeaderID;
            mBOMHeaderID = lBOMHeaderID;
            InvoiceDetailWPDoorInfoID = lInvoiceDetailWPDoorInfoID;
            // The tab is built from the BOM door header and BOM header IDs only; the detail and
            // door-info IDs are used just when recalculating.
            mTabFormula = new TSTabFormula(lBOMDoorHeaderID, lBOMHeaderID, true, FormulaPageMode.EditItemMode, null, 0);

            // Added after InitializeComponent, so the tab sits beside pnlButton inside pnlAll;
            // BringToFront with Fill docking lets the top-docked button bar keep its strip while
            // the tab takes the remaining area.
            pnlAll.Controls.Add(mTabFormula);
            mTabFormula.BringToFront();
            mTabFormula.Dock = DockStyle.Fill;
            btnSave.Click += new EventHandler(btnSave_Click);
            btnCalculate.Click += new EventHandler(btnCalculate_Click);
        }
        /// <summary>
        /// 保存算料结果
        /// </summary>
        private void btnSave_Click(object e, EventArgs o)
        {
            try
            {
                mTabFormula.MultiSubmitDetail();
                WinFunction.ShowNormalMessage("保存算料结果成功");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 算料
        /// </summary>
        private void btnCalculate_Click(object e, EventArgs o)
        {
            try
            {
                ReBuildCaculate();
                WinFunction.ShowNormalMessage("算料成功");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// If CloseTimer throws, base.Close is skipped and the error is only shown, so the page
        /// stays open.
        /// </summary>
        public override void Close()
        {
            try
            {
                // Stops the tab's timer before the page closes.
                mTabFormula.CloseTimer();
                base.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 算料
        /// </summary>
        public void ReBuildCaculate() {
            //存储过程返回DataTable的结构
            DataTable sResultDt = new DataTable();
            // These columns form the single input row handed to the stored procedure.
            sResultDt.Columns.Add("InvoiceDetailID", typeof(Int64));
            sResultDt.Columns.Add("BOMHeaderID", typeof(Int64));
            sResultDt.Columns.Add("IsReCal", typeof(bool));
            sResultDt.Columns.Add("SessionID", typeof(Int64));
            sResultDt.Columns.Add("LoginName", typeof(String));
            sResultDt.Columns.Add("MoreInfo", typeof(Object));

            //计算开始
            DataRow sResultDr = sResultDt.NewRow();
            sResultDr["InvoiceDetailID"] = InvoiceDetailID;
            sResultDr["BOMHeaderID"] = mBOMHeaderID;
            sResultDr["IsReCal"] = 1;
            // When the door-info ID is zero, MoreInfo is never set and stays DBNull; SessionID and
            // LoginName are never set here either.
            if (InvoiceDetailWPDoorInfoID != 0)
            {
                ZalveZa.SLDBAction.CMCalculation sCalculation = new ZalveZa.SLDBAction.CMCalculation();
                sResultDr["MoreInfo"] = sCalculation.GetHardwareInfo(InvoiceDetailWPDoorInfoID);
            }
            sResultDt.Rows.Add(sResultDr);
            // Marks the row as Unchanged before it is passed on.
            sResultDt.AcceptChanges();

            DataView sResultView = null;
            DataSet sResultDs = null;
            //调用存储过程，返回算料结果
            PageCommonHelper.ClientExcuteSQL.ExecuteSP(271506, sResultDt, ref sResultView, ref sResultDs);

            // Re-runs the tab's queries so it shows what the stored procedure produced.
            mTabFormula.PerformAllQuery();
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            // Raises the page-ready event after the base pre-show step finishes.
            UIReadyEventArgs uiReadyEvent = new UIReadyEventArgs();
            this.OnPageReady(uiReadyEvent);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.pnlAll = new System.Windows.Forms.Panel();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.btnCalculate = new TSCMButton();
            this.btnSave = new TSCMButton();
            this.pnlAll.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAll
            // 
            this.pnlAll.BackColor = System.Drawing.Color.White;
            this.pnlAll.Controls.Add(this.pnlButton);
            this.pnlAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAll.Location = new System.Drawing.Point(0, 0);
            this.pnlAll.Name = "pnlAll";
            this.pnlAll.Size = new System.Drawing.Size(781, 509);
            this.pnlAll.TabIndex = 1;
            // 
            // pnlButton
            // 
            this.pnlButton.BackColor = System.Drawing.Color.White;
            this.pnlButton.Controls.Add(this.btnCalculate);
            this.pnlButton.Controls.Add(this.btnSave);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButton.Location = new System.Drawing.Point(0, 0);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(781, 42);
            this.pnlButton.TabIndex = 2;
            // 
            // btnCalculate
            // 
            this.btnCalculate.ButtonText = "";
            this.btnCalculate.Location = new System.Drawing.Point(105, 7);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(83, 26);
            this.btnCalculate.TabIndex = 2;
            // 
            // btnSave
            // 
            this.btnSave.ButtonText = "";
            this.btnSave.Location = new System.Drawing.Point(15, 7);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(84, 26);
            this.btnSave.TabIndex = 1;
            // 
            // CMCalculateResult_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAll);
            this.Name = "CMCalculateResult_q";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(781, 509);
            this.pnlAll.ResumeLayout(false);
            this.pnlButton.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
