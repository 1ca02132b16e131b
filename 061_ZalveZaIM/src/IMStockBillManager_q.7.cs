using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using ZalveZa.UIBase;

namespace ZalveZa.IM
{
    /// <summary>
    /// 产品出入存账-查询
    /// </summary>
    public partial class IMStockBillManager_q : UIPageBase
    {


        #region 窗体初始化
        /// <summary>
        /// 窗体初始化
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IMStockBillManager_q));
            this.dockContainer = new ZalveZa.Jalnelia.Public.Docking.DockContainer();
            this.pnlButtonNew = new System.Windows.Forms.Panel();
            this.btnTurnRight = new ZalveZa.Controls.TSTurnButton();
            this.pnlStockCheckBillOperate = new ZalveZa.Controls.TSButtonPanel();
            this.btnExportExcel = new ZalveZa.Controls.TSImageButtonNew();
            this.btnStockCheckList = new ZalveZa.Controls.TSImageButtonNew();
            this.btnStockCheck = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlAnalyze = new ZalveZa.Controls.TSButtonPanel();
            this.btnItemInOutDailyReport = new ZalveZa.Controls.TSImageButtonNew();
            this.btnSettleAccount = new ZalveZa.Controls.TSImageButtonNew();
            this.btnMaterialInstall = new ZalveZa.Controls.TSImageButtonNew();
            this.btnFiscalPeriod = new ZalveZa.Controls.TSImageButtonNew();
            this.btnItemInOutStock = new ZalveZa.Controls.TSImageButtonNew();
            this.btnStockBookDesk = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlOutStockBillOperate = new ZalveZa.Controls.TSButtonPanel();
            this.btnSaleOutStock = new ZalveZa.Controls.TSImageButtonNew();
            this.btnOtherOutStock = new ZalveZa.Controls.TSImageButtonNew();
            this.btnProduceOutStock = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlPurchaseBillOperate = new ZalveZa.Controls.TSButtonPanel();
            this.btnPurchaseBill = new ZalveZa.Controls.TSImageButtonNew();
            this.btnTurnLeft = new ZalveZa.Controls.TSTurnButton();
            this.pnlBillPrint = new ZalveZa.Controls.TSButtonPanel();
            this.btnProduceOutStockList = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPurchaseInStockList = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlInStockBillOperate = new ZalveZa.Controls.TSButtonPanel();
            this.btnOtherInStock = new ZalveZa.Controls.TSImageButtonNew();
            this.btnPurchaseInStock = new ZalveZa.Controls.TSImageButtonNew();
            this.pnlQuery = new ZalveZa.Controls.TSButtonPanel();
            this.btnFieldShow = new ZalveZa.Controls.TSImageButtonNew();
            this.btnRefreshNew = new ZalveZa.Controls.TSImageButtonNew();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ctlLeftPage = new ZalveZa.IM.IMStockBillManagerLeftPage();
            this.pnlButtonNew.SuspendLayout();
            this.pnlStockCheckBillOperate.SuspendLayout();
            this.pnlAnalyze.SuspendLayout();
            this.pnlOutStockBillOperate.SuspendLayout();
            this.pnlPurchaseBillOperate.SuspendLayout();
            this.pnlBillPrint.SuspendLayout();
            this.pnlInStockBillOperate.SuspendLayout();
            this.pnlQuery.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dockContainer
            // 
            this.dockContainer.BackColor = System.Drawing.Color.FromArgb(118, 118, 118);
            this.dockContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockContainer.Location = new System.Drawing.Point(176, 0);
            this.dockContainer.Name = "dockContainer";
            this.dockContainer.Size = new System.Drawing.Size(1019, 543);
            this.dockContainer.TabIndex = 0;
            // 
            // pnlButtonNew
            // 
            this.pnlButtonNew.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlButtonNew.BackgroundImage")));
            this.pnlButtonNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlButtonNew.Controls.Add(this.btnTurnRight);
            this.pnlButtonNew.Controls.Add(this.pnlStockCheckBillOperate);
            this.pnlButtonNew.Controls.Add(this.pnlAnalyze);
            this.pnlButtonNew.Controls.Add(this.pnlOutStockBillOperate);
            this.pnlButtonNew.Controls.Add(this.pnlPurchaseBillOperate);
            this.pnlButtonNew.Controls.Add(this.btnTurnLeft);
            this.pnlButtonNew.Controls.Add(this.pnlBillPrint);
            this.pnlButtonNew.Controls.Add(this.pnlInStockBillOperate);
            this.pnlButtonNew.Controls.Add(this.pnlQuery);
            this.pnlButtonNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtonNew.Location = new System.Drawing.Point(0, 0);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new System.Drawing.Size(1195, 89);
            this.pnlButtonNew.TabIndex = 4;
            // 
            // btnTurnRight
            // 
            this.btnTurnRight.Location = new System.Drawing.Point(1180, 0);
            this.btnTurnRight.Name = "btnTurnRight";
            this.btnTurnRight.Size = new System.Drawing.Size(12, 87);
            this.btnTurnRight.TabIndex = 12;
            this.btnTurnRight.TurnDirection = ZalveZa.Controls.TurnDirection.Right;
            this.btnTurnRight.UseVisualStyleBackColor = true;
            // 
            // pnlStockCheckBillOperate
            // 
            this.pnlStockCheckBillOperate.BackColor = System.Drawing.Color.Transparent;
            this.pnlStockCheckBillOperate.Controls.Add(this.btnExportExcel);
            this.pnlStockCheckBillOperate.Controls.Add(this.btnStockCheckList);
            this.pnlStockCheckBillOperate.Controls.Add(this.btnStockCheck);
            this.pnlStockCheckBillOperate.IsShowTitle = false;
            this.pnlStockCheckBillOperate.Location = new System.Drawing.Point(657, 2);
            this.pnlStockCheckBillOperate.Name = "pnlStockCheckBillOperate";
            this.pnlStockCheckBillOperate.Title = "";
            this.pnlStockCheckBillOperate.Size = new System.Drawing.Size(188, 81);
            this.pnlStockCheckBillOperate.TabIndex = 11;
            // 
            // btnExportExcel
            // 
            this.btnExportExcel.BackColor = System.Drawing.Color.Transparent;
            this.btnExportExcel.Caption = "导出EXCEL";
            this.btnExportExcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportExcel.FocusBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnExportExcel.FocusBorder = false;
            this.btnExportExcel.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("btnExportExcel.Image")));
            this.btnExportExcel.ImageIn = null;
            this.btnExportExcel.ImageInFocus = null;
            this.btnExportExcel.Location = new System.Drawing.Point(126, 1);
            this.btnExportExcel.MouseDownImage = null;
            this.btnExportExcel.Name = "btnExportExcel";
            this.btnExportExcel.Size = new System.Drawing.Size(58, 58);
            this.btnExportExcel.TabIndex = 6;
            this.btnExportExcel.UseVisualStyleBackColor = true;
            this.btnExportExcel.Click += new System.EventHandler(this.btnExportExcel_Click);
            // 
            // btnStockCheckList
            // 
            this.btnStockCheckList.BackColor = System.Drawing.Color.Transparent;
            this.btnStockCheckList.Caption = "库存报表";
            this.btnStockCheckList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStockCheckList.FocusBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnStockCheckList.FocusBorder = false;
            this.btnStockCheckList.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnStockCheckList.Image = ((System.Drawing.Image)(resources.GetObject("btnStockCheckList.Image")));
            this.btnStockCheckList.ImageIn = null;
            this.btnStockCheckList.ImageInFocus = null;
            this.btnStockCheckList.Location = new System.Drawing.Point(64, 2);
            this.btnStockCheckList.MouseDownImage = null;
            this.btnStockCheckList.Name = "btnStockCheckList";
            this.btnStockCheckList.Size = new System.Drawing.Size(58, 58);
            this.btnStockCheckList.TabIndex = 6;
            this.btnStockCheckList.UseVisualStyleBackColor = true;
            // 
            // btnStockCheck
            // 
            this.btnStockCheck.BackColor = System.Drawing.Color.Transparent;
            this.btnStockCheck.Caption = "";
            this.btnStockCheck.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStockCheck.FocusBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnStockCheck.FocusBorder = false;
            this.btnStockCheck.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnStockCheck.Image = ((System.Drawing.Image)(resources.GetObject("btnStockCheck.Image")));
            this.btnStockCheck.ImageIn = null;
            this.btnStockCheck.ImageInFocus = null;
            this.btnStockCheck.Location = new System.Drawing.Point(3, 2);
            this.btnStockCheck.MouseDownImage = null;
            this.btnStockCheck.Name = "btnStockCheck";
            this.btnStockCheck.Size = new System.Drawing.Size(58, 58);
            this.btnStockCheck.TabIndex = 5;
            this.btnStockCheck.UseVisualStyleBackColor = true;
            // 
            // pnlAnalyze
            // 
            this.pnlAnalyze.BackColor = System.Drawing.Color.Transparent;
            this.pnlAnalyze.Controls.Add(this.btnItemInOutDailyReport);
            this.pnlAnalyze.Controls.Add(this.btnSettleAccount);
            this.pnlAnalyze.Controls.Add(this.btnMaterialInstall);
            this.pnlAnalyze.Controls.Add(this.btnFiscalPeriod);
            this.pnlAnalyze.Controls.Add(this.btnItemInOutStock);
            this.pnlAnalyze.Controls.Add(this.btnStockBookDesk);
            this.pnlAnalyze.IsShowTitle = false;
            this.pnlAnalyze.Location = new System.Drawing.Point(847, 2);
            this.pnlAnalyze.Name = "pnlAnalyze";
            this.pnlAnalyze.Title = "";
            this.pnlAnalyze.Size = new System.Drawing.Size(532, 81);
            this.pnlAnalyze.TabIndex = 10;
            // 
            // btnItemInOutDailyReport
            // 
            this.btnItemInOutDailyReport.BackColor = System.Drawing.Color.Transparent;
            this.btnItemInOutDailyReport.Caption = "日报";
            this.btnItemInOutDailyReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnItemInOutDailyReport.FocusBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnItemInOutDailyReport.FocusBorder = false;
            this.btnItemInOutDailyReport.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnItemInOutDailyReport.Image = ((System.Drawing.Image)(resources.GetObject("btnItemInOutDailyReport.Image")));
            this.btnItemInOutDailyReport.ImageIn = null;
            this.btnItemInOutDailyReport.ImageInFocus = null;
            this.btnItemInOutDailyReport.Location = new System.Drawing.Point(259, 2);
            this.btnItemInOutDailyReport.MouseDownImage = null;
            this.btnItemInOutDailyReport.Name = "btnItemInOutDailyReport";
            this.btnItemInOutDailyReport.Size = new System.Drawing.Size(95, 58);
            this.btnItemInOutDailyReport.TabIndex = 12;
            this.btnItemInOutDailyReport.UseVisualStyleBackColor = true;
            // 
            // btnSettleAccount
            // 
            this.btnSettleAccount.BackColor = System.Drawing.Color.Transparent;
            this.btnSettleAccount.Caption = "账务结算";
            this.btnSettleAccount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSettleAccount.FocusBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnSettleAccount.FocusBorder = false;
            this.btnSettleAccount.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnSettleAccount.Image = ((System.Drawing.Image)(resources.GetObject("btnSettleAccount.Image")));
            this.btnSettleAccount.ImageIn = null;
            this.btnSettleAccount.ImageInFocus = null;
            this.btnSettleAccount.Location = new System.Drawing.Point(360, 2);
            this.btnSettleAccount.MouseDownImage = null;
            this.btnSettleAccount.Name = "btnSettleAccount";
            this.btnSettleAccount.Size = new System.Drawing.Size(58, 58);
            this.btnSettleAccount.TabIndex = 11;
            this.btnSettleAccount.UseVisualStyleBackColor = true;
            // 
            // btnMaterialInstall
            // 
            this.btnMaterialInstall.BackColor = System.Drawing.Color.Transparent;
            this.btnMaterialInstall.Caption = "装置";
            this.btnMaterialInstall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMaterialInstall.FocusBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnMaterialInstall.FocusBorder = false;
            this.btnMaterialInstall.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnMaterialInstall.Image = ((System.Drawing.Image)(resources.GetObject("btnSettleAccount.Image")));
            this.btnMaterialInstall.ImageIn = null;
            this.btnMaterialInstall.ImageInFocus = null;
            this.btnMaterialInstall.Location = new System.Drawing.Point(420, 2);
            this.btnMaterialInstall.MouseDownImage = null;
            this.btnMaterialInstall.Name = "btnMaterialInstall";
            this.btnMaterialInstall.Size = new System.Drawing.Size(90, 58);
            this.btnMaterialInstall.TabIndex = 11;
            this.btnMaterialInstall.UseVisualStyleBackColor = true;
            // 
            // btnFiscalPeriod
            // 
            this.btnFiscalPeriod.BackColor = System.Drawing.Color.Transparent;
            this.btnFiscalPeriod.Caption = "账务期间";
            this.btnFiscalPeriod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFiscalPeriod.FocusBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnFiscalPeriod.FocusBorder = false;
            this.btnFiscalPeriod.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnFiscalPeriod.Image = ((System.Drawing.Image)(resources.GetObject("btnFiscalPeriod.Image")));
            this.btnFiscalPeriod.ImageIn = null;
            this.btnFiscalPeriod.ImageInFocus = null;
            this.btnFiscalPeriod.Location = new System.Drawing.Point(5, 2);
            this.btnFiscalPeriod.MouseDownImage = null;
            this.btnFiscalPeriod.Name = "btnFiscalPeriod";
            this.btnFiscalPeriod.Size = new System.Drawing.Size(83, 58);
            this.btnFiscalPeriod.TabIndex = 10;
            this.btnFiscalPeriod.UseVisualStyleBackColor = true;
            // 
            // btnItemInOutStock
            // 
            this.btnItemInOutStock.BackColor = System.Drawing.Color.Transparent;
            this.btnItemInOutStock.Caption = "出入存账";
            this.btnItemInOutStock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnItemInOutStock.FocusBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnItemInOutStock.FocusBorder = false;
            this.btnItemInOutStock.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnItemInOutStock.Image = ((System.Drawing.Image)(resources.GetObject("btnItemInOutStock.Image")));
            this.btnItemInOutStock.ImageIn = null;
            this.btnItemInOutStock.ImageInFocus = null;
            this.btnItemInOutStock.Location = new System.Drawing.Point(158, 2);
            this.btnItemInOutStock.MouseDownImage = null;
            this.btnItemInOutStock.Name = "btnItemInOutStock";
            this.btnItemInOutStock.Size = new System.Drawing.Size(95, 58);
            this.btnItemInOutStock.TabIndex = 9;
            this.btnItemInOutStock.UseVisualStyleBackColor = true;
            // 
            // btnStockBookDesk
            // 
            this.btnStockBookDesk.BackColor = System.Drawing.Color.Transparent;
            this.btnStockBookDesk.Caption = "库存桌面账";
            this.btnStockBookDesk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStockBookDesk.FocusBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnStockBookDesk.FocusBorder = false;
            this.btnStockBookDesk.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnStockBookDesk.Image = ((System.Drawing.Image)(resources.GetObject("btnStockBookDesk.Image")));
            this.btnStockBookDesk.ImageIn = null;
            this.btnStockBookDesk.ImageInFocus = null;
            this.btnStockBookDesk.Location = new System.Drawing.Point(94, 2);
            this.btnStockBookDesk.MouseDownImage = null;
            this.btnStockBookDesk.Name = "btnStockBookDesk";
            this.btnStockBookDesk.Size = new System.Drawing.Size(58, 58);
            this.btnStockBookDesk.TabIndex = 6;
            this.btnStockBookDesk.UseVisualStyleBackColor = true;
            // 
            // pnlOutStockBillOperate
            // 
            this.pnlOutStockBillOperate.BackColor = System.Drawing.Color.Transparent;
            this.pnlOutStockBillOperate.Controls.Add(this.btnSaleOutStock);
            this.pnlOutStockBillOperate.Controls.Add(this.btnOtherOutStock);
            this.pnlOutStockBillOperate.Controls.Add(this.btnProduceOutStock);
            this.pnlOutStockBillOperate.IsShowTitle = false;
            this.pnlOutStockBillOperate.Location = new System.Drawing.Point(331, 2);
            this.pnlOutStockBillOperate.Name = "pnlOutStockBillOperate";
            this.pnlOutStockBillOperate.Title = "";
            this.pnlOutStockBillOperate.Size = new System.Drawing.Size(188, 81);
            this.pnlOutStockBillOperate.TabIndex = 6;
            // 
            // btnSaleOutStock
            // 
            this.btnSaleOutStock.BackColor = System.Drawing.Color.Transparent;
            this.btnSaleOutStock.Caption = "销售出库";
            this.btnSaleOutStock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaleOutStock.FocusBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnSaleOutStock.FocusBorder = false;
            this.btnSaleOutStock.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnSaleOutStock.Image = ((System.Drawing.Image)(resources.GetObject("btnSaleOutStock.Image")));
            this.btnSaleOutStock.ImageIn = null;
            this.btnSaleOutStock.ImageInFocus = null;
            this.btnSaleOutStock.Location = new System.Drawing.Point(129, 2);
            this.btnSaleOutStock.MouseDownImage = null;
            this.btnSaleOutStock.Name = "btnSaleOutStock";
            this.btnSaleOutStock.Size = new System.Drawing.Size(60, 58);
            this.btnSaleOutStock.TabIndex = 6;
            this.btnSaleOutStock.UseVisualStyleBackColor = true;
            // 
            // btnOtherOutStock
            // 
            this.btnOtherOutStock.BackColor = System.Drawing.Color.Transparent;
            this.btnOtherOutStock.Caption = "其他出库";
            this.btnOtherOutStock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOtherOutStock.FocusBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnOtherOutStock.FocusBorder = false;
            this.btnOtherOutStock.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnOtherOutStock.Image = ((System.Drawing.Image)(resources.GetObject("btnOtherOutStock.Image")));
            this.btnOtherOutStock.ImageIn = null;
            this.btnOtherOutStock.ImageInFocus = null;
            this.btnOtherOutStock.Location = new System.Drawing.Point(67, 2);
            this.btnOtherOutStock.MouseDownImage = null;
            this.btnOtherOutStock.Name = "btnOtherOutStock";
            this.btnOtherOutStock.Size = new System.Drawing.Size(60, 58);
            this.btnOtherOutStock.TabIndex = 1;
            this.btnOtherOutStock.UseVisualStyleBackColor = true;
            // 
            // btnProduceOutStock
            // 
            this.btnProduceOutStock.BackColor = System.Drawing.Color.Transparent;
            this.btnProduceOutStock.Caption = "生产出库";
            this.btnProduceOutStock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnProduceOutStock.FocusBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnProduceOutStock.FocusBorder = false;
            this.btnProduceOutStock.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnProduceOutStock.Image = ((System.Drawing.Image)(resources.GetObject("btnProduceOutStock.Image")));
            this.btnProduceOutStock.ImageIn = null;
            this.btnProduceOutStock.ImageInFocus = null;
            this.btnProduceOutStock.Location = new System.Drawing.Point(3, 2);
            this.btnProduceOutStock.MouseDownImage = null;
            this.btnProduceOutStock.Name = "btnProduceOutStock";
            this.btnProduceOutStock.Size = new System.Drawing.Size(60, 58);
            this.btnProduceOutStock.TabIndex = 5;
            this.btnProduceOutStock.UseVisualStyleBackColor = true;
            // 
            // pnlPurchaseBillOperate
            // 
            this.pnlPurchaseBillOperate.BackColor = System.Drawing.Color.Transparent;
            this.pnlPurchaseBillOperate.Controls.Add(this.btnPurchaseBill);
            this.pnlPurchaseBillOperate.IsShowTitle = false;
            this.pnlPurchaseBillOperate.Location = new System.Drawing.Point(139, 2);
            this.pnlPurchaseBillOperate.Name = "pnlPurchaseBillOperate";
            this.pnlPurchaseBillOperate.Title = "";
            this.pnlPurchaseBillOperate.Size = new System.Drawing.Size(68, 81);
            this.pnlPurchaseBillOperate.TabIndex = 8;
            // 
            // btnPurchaseBill
            // 
            this.btnPurchaseBill.BackColor = System.Drawing.Color.Transparent;
            this.btnPurchaseBill.Caption = "采购单据";
            this.btnPurchaseBill.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPurchaseBill.FocusBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnPurchaseBill.FocusBorder = false;
            this.btnPurchaseBill.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnPurchaseBill.Image = ((System.Drawing.Image)(resources.GetObject("btnPurchaseBill.Image")));
            this.btnPurchaseBill.ImageIn = null;
            this.btnPurchaseBill.ImageInFocus = null;
            this.btnPurchaseBill.Location = new System.Drawing.Point(5, 2);
            this.btnPurchaseBill.MouseDownImage = null;
            this.btnPurchaseBill.Name = "btnPurchaseBill";
            this.btnPurchaseBill.Size = new System.Drawing.Size(58, 58);
            this.btnPurchaseBill.TabIndex = 0;
            this.btnPurchaseBill.UseVisualStyleBackColor = true;
            // 
            // btnTurnLeft
            // 
            this.btnTurnLeft.Location = new System.Drawing.Point(0, 0);
            this.btnTurnLeft.Name = "btnTurnLeft";
            this.btnTurnLeft.Size = new System.Drawing.Size(12, 87);
            this.btnTurnLeft.TabIndex = 6;
            this.btnTurnLeft.Text = "tsTurnButton1";
            this.btnTurnLeft.TurnDirection = ZalveZa.Controls.TurnDirection.Left;
            this.btnTurnLeft.UseVisualStyleBackColor = true;
            // 
            // pnlBillPrint
            // 
            this.pnlBillPrint.BackColor = System.Drawing.Color.Transparent;
            this.pnlBillPrint.Controls.Add(this.btnProduceOutStockList);
            this.pnlBillPrint.Controls.Add(this.btnPurchaseInStockList);
            this.pnlBillPrint.IsShowTitle = false;
            this.pnlBillPrint.Location = new System.Drawing.Point(520, 2);
            this.pnlBillPrint.Name = "pnlBillPrint";
            this.pnlBillPrint.Title = "";
            this.pnlBillPrint.Size = new System.Drawing.Size(136, 81);
            this.pnlBillPrint.TabIndex = 3;
            // 
            // btnProduceOutStockList
            // 
            this.btnProduceOutStockList.BackColor = System.Drawing.Color.Transparent;
            this.btnProduceOutStockList.Caption = "生产出库列表";
            this.btnProduceOutStockList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnProduceOutStockList.FocusBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnProduceOutStockList.FocusBorder = false;
            this.btnProduceOutStockList.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnProduceOutStockList.Image = ((System.Drawing.Image)(resources.GetObject("btnProduceOutStockList.Image")));
            this.btnProduceOutStockList.ImageIn = null;
            this.btnProduceOutStockList.ImageInFocus = null;
            this.btnProduceOutStockList.Location = new System.Drawing.Point(67, 2);
            this.btnProduceOutStockList.MouseDownImage = null;
            this.btnProduceOutStockList.Name = "btnProduceOutStockList";
            this.btnProduceOutStockList.Size = new System.Drawing.Size(60, 58);
            this.btnProduceOutStockList.TabIndex = 9;
            this.btnProduceOutStockList.UseVisualStyleBackColor = true;
            // 
            // btnPurchaseInStockList
            // 
            this.btnPurchaseInStockList.BackColor = System.Drawing.Color.Transparent;
            this.btnPurchaseInStockList.Caption = "采购入库列表";
            this.btnPurchaseInStockList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPurchaseInStockList.FocusBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnPurchaseInStockList.FocusBorder = false;
            this.btnPurchaseInStockList.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnPurchaseInStockList.Image = ((System.Drawing.Image)(resources.GetObject("btnPurchaseInStockList.Image")));
            this.btnPurchaseInStockList.ImageIn = null;
            this.btnPurchaseInStockList.ImageInFocus = null;
            this.btnPurchaseInStockList.Location = new System.Drawing.Point(5, 2);
            this.btnPurchaseInStockList.MouseDownImage = null;
            this.btnPurchaseInStockList.Name = "btnPurchaseInStockList";
            this.btnPurchaseInStockList.Size = new System.Drawing.Size(60, 58);
            this.btnPurchaseInStockList.TabIndex = 6;
            this.btnPurchaseInStockList.UseVisualStyleBackColor = true;
            // 
            // pnlInStockBillOperate
            // 
            this.pnlInStockBillOperate.BackColor = System.Drawing.Color.Transparent;
            this.pnlInStockBillOperate.Controls.Add(this.btnOtherInStock);
            this.pnlInStockBillOperate.Controls.Add(this.btnPurchaseInStock);
            this.pnlInStockBillOperate.IsShowTitle = false;
            this.pnlInStockBillOperate.Location = new System.Drawing.Point(209, 2);
            this.pnlInStockBillOperate.Name = "pnlInStockBillOperate";
            this.pnlInStockBillOperate.Title = "";
            this.pnlInStockBillOperate.Size = new System.Drawing.Size(119, 81);
            this.pnlInStockBillOperate.TabIndex = 2;
            // 
            // btnOtherInStock
            // 
            this.btnOtherInStock.BackColor = System.Drawing.Color.Transparent;
            this.btnOtherInStock.Caption = "其他入库";
            this.btnOtherInStock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOtherInStock.FocusBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnOtherInStock.FocusBorder = false;
            this.btnOtherInStock.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnOtherInStock.Image = ((System.Drawing.Image)(resources.GetObject("btnOtherInStock.Image")));
            this.btnOtherInStock.ImageIn = null;
            this.btnOtherInStock.ImageInFocus = null;
            this.btnOtherInStock.Location = new System.Drawing.Point(58, 2);
            this.btnOtherInStock.MouseDownImage = null;
            this.btnOtherInStock.Name = "btnOtherInStock";
            this.btnOtherInStock.Size = new System.Drawing.Size(58, 58);
            this.btnOtherInStock.TabIndex = 1;
            this.btnOtherInStock.UseVisualStyleBackColor = true;
            // 
            // btnPurchaseInStock
            // 
            this.btnPurchaseInStock.BackColor = System.Drawing.Color.Transparent;
            this.btnPurchaseInStock.Caption = "采购入库";
            this.btnPurchaseInStock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPurchaseInStock.FocusBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnPurchaseInStock.FocusBorder = false;
            this.btnPurchaseInStock.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnPurchaseInStock.Image = ((System.Drawing.Image)(resources.GetObject("btnPurchaseInStock.Image")));
            this.btnPurchaseInStock.ImageIn = null;
            this.btnPurchaseInStock.ImageInFocus = null;
            this.btnPurchaseInStock.Location = new System.Drawing.Point(3, 2);
            this.btnPurchaseInStock.MouseDownImage = null;
            this.btnPurchaseInStock.Name = "btnPurchaseInStock";
            this.btnPurchaseInStock.Size = new System.Drawing.Size(58, 58);
            this.btnPurchaseInStock.TabIndex = 0;
            this.btnPurchaseInStock.UseVisualStyleBackColor = true;
            // 
            // pnlQuery
            // 
            this.pnlQuery.BackColor = System.Drawing.Color.Transparent;
            this.pnlQuery.Controls.Add(this.btnFieldShow);
            this.pnlQuery.Controls.Add(this.btnRefreshNew);
            this.pnlQuery.IsShowTitle = false;
            this.pnlQuery.Location = new System.Drawing.Point(15, 2);
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.Title = "";
            this.pnlQuery.Size = new System.Drawing.Size(123, 81);
            this.pnlQuery.TabIndex = 0;
            // 
            // btnFieldShow
            // 
            this.btnFieldShow.BackColor = System.Drawing.Color.Transparent;
            this.btnFieldShow.Caption = "展示字段";
            this.btnFieldShow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFieldShow.FocusBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnFieldShow.FocusBorder = false;
            this.btnFieldShow.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnFieldShow.Image = ((System.Drawing.Image)(resources.GetObject("btnFieldShow.Image")));
            this.btnFieldShow.ImageIn = null;
            this.btnFieldShow.ImageInFocus = null;
            this.btnFieldShow.Location = new System.Drawing.Point(59, 3);
            this.btnFieldShow.MouseDownImage = null;
            this.btnFieldShow.Name = "btnFieldShow";
            this.btnFieldShow.Size = new System.Drawing.Size(58, 58);
            this.btnFieldShow.TabIndex = 7;
            this.btnFieldShow.Text = "tsImageButtonNew2";
            this.btnFieldShow.UseVisualStyleBackColor = true;
            this.btnFieldShow.Click += new System.EventHandler(this.btnFieldShow_Click);
            // 
            // btnRefreshNew
            // 
            this.btnRefreshNew.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshNew.Caption = "刷新";
            this.btnRefreshNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefreshNew.FocusBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnRefreshNew.FocusBorder = false;
            this.btnRefreshNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnRefreshNew.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshNew.Image")));
            this.btnRefreshNew.ImageIn = null;
            this.btnRefreshNew.ImageInFocus = null;
            this.btnRefreshNew.Location = new System.Drawing.Point(8, 3);
            this.btnRefreshNew.MouseDownImage = null;
            this.btnRefreshNew.Name = "btnRefreshNew";
            this.btnRefreshNew.Size = new System.Drawing.Size(48, 58);
            this.btnRefreshNew.TabIndex = 0;
            this.btnRefreshNew.UseVisualStyleBackColor = true;
            this.btnRefreshNew.Click += new System.EventHandler(this.btnRefreshNew_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dockContainer);
            this.panel1.Controls.Add(this.ctlLeftPage);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 89);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1195, 543);
            this.panel1.TabIndex = 5;
            // 
            // ctlLeftPage
            // 
            this.ctlLeftPage.Dock = System.Windows.Forms.DockStyle.Left;
            this.ctlLeftPage.Location = new System.Drawing.Point(0, 0);
            this.ctlLeftPage.Name = "ctlLeftPage";
            this.ctlLeftPage.Size = new System.Drawing.Size(176, 543);
            this.ctlLeftPage.TabIndex = 0;
            // 
            // IMStockBillManager_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlButtonNew);
            this.Name = "IMStockBillManager_q";
            this.Size = new System.Drawing.Size(1195, 632);
            this.pnlButtonNew.ResumeLayout(false);
            this.pnlStockCheckBillOperate.ResumeLayout(false);
            this.pnlAnalyze.ResumeLayout(false);
            this.pnlOutStockBillOperate.ResumeLayout(false);
            this.pnlPurchaseBillOperate.ResumeLayout(false);
            this.pnlBillPrint.ResumeLayout(false);
            this.pnlInStockBillOperate.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
