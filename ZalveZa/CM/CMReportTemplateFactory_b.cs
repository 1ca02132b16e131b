// The configurator's report-template page (46003). No file holds it; written from its callers and the built pieces
// no other page uses: frmReport opens it by number from the sale order's printer and goes back on OnBackTOSaleOrder;
// CMReportTemplateManager_b holds it twice, this database's templates (false, IsForNormalCustomer) and the
// server's (true); the back button is there only for frmReport (the manager has no sale order to go back to).
// One TSCMReportTypeButton a CM report type (ReportType 3, view 1022800 as CMReportInfo lists them), one
// TSCMReportTemplateCell a report of the chosen type (view 1022802 as BD's BDReportType_d lists them); types are
// added, renamed and deleted through CMReportTypeEdit, reports through CMReportInfo (right click on a report).
// The server's types and reports come through SeriesUpdateHelper (8001010, 8001011, 8001012); the reports chosen
// there are saved into this database as CMReportTemplateDownload_q saves them (1017708).
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.CM.Args;
using ZalveZa.CM.Controls;
using ZalveZa.CM.SeriesUpdate;
using ZalveZa.Helper;
using ZalveZa.UIBase;
using ClientExcuteSQL = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL;

namespace ZalveZa.CM
{
    public class CMReportTemplateFactory_b : UIPageBase
    {
        /// <summary>回到订单（frmReport 收回本页）</summary>
        public event EventHandler OnBackTOSaleOrder;

        private readonly bool mbIsServer;
        private long mlReportTypeID = -1;
        private string mstrReportTypeName = "";
        private readonly Dictionary<TSCMReportTypeButton, DataRow> mdicTypes = new Dictionary<TSCMReportTypeButton, DataRow>();

        private ToolStrip tsMain;
        private ToolStripButton btnBack;
        private ToolStripButton btnAddType;
        private ToolStripButton btnEditType;
        private ToolStripButton btnDeleteType;
        private ToolStripButton btnAddReport;
        private ToolStripButton btnDownload;
        private FlowLayoutPanel pnlReportType;
        private FlowLayoutPanel pnlReportList;

        /// <summary>
        /// 报表模板
        /// </summary>
        /// <param name="bIsServer">true: 服务器上的模板（下载）；false: 本地模板</param>
        public CMReportTemplateFactory_b(bool bIsServer)
        {
            mbIsServer = bIsServer;
            InitializeComponent();

            btnAddType.Visible = btnEditType.Visible = btnDeleteType.Visible = btnAddReport.Visible = !bIsServer;
            btnDownload.Visible = bIsServer;
            btnBack.Visible = !bIsServer;

            btnBack.Click += btnBack_Click;
            btnAddType.Click += (s, e) => EditReportType(0);
            btnEditType.Click += (s, e) => EditReportType(1);
            btnDeleteType.Click += (s, e) => EditReportType(2);
            btnAddReport.Click += btnAddReport_Click;
            btnDownload.Click += btnDownload_Click;
        }

        /// <summary>
        /// 模板管理中使用（没有可返回的订单）
        /// </summary>
        public bool IsForNormalCustomer
        {
            get { return mbIsForNormalCustomer; }
            set
            {
                mbIsForNormalCustomer = value;
                btnBack.Visible = !mbIsServer && !value;
            }
        }
        private bool mbIsForNormalCustomer;

        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            OnPageReady(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);
                LoadReportType(-1);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 载入报表分类，选中指定分类（-1: 第一个）
        /// </summary>
        public void LoadReportType(long lReportTypeID)
        {
            pnlReportType.Controls.Clear();
            mdicTypes.Clear();

            DataTable dtType = mbIsServer ? SeriesUpdateHelper.GetBDReportType()
                : ClientExcuteSQL.ExecuteViewQuery(1022800, "ReportType=3").ToTable();
            if (dtType == null)
                return;

            TSCMReportTypeButton btnSelect = null;
            foreach (DataRow dr in dtType.Rows)
            {
                TSCMReportTypeButton btn = new TSCMReportTypeButton();
                btn.ButtonText = dr["ReportTypeName"].ToString();
                btn.Width = pnlReportType.Width - 8;
                btn.Click += btnReportType_Click;
                mdicTypes.Add(btn, dr);
                pnlReportType.Controls.Add(btn);

                if (btnSelect == null || Convert.ToInt64(dr["ReportTypeID"]) == lReportTypeID)
                    btnSelect = btn;
            }

            if (btnSelect != null)
                SelectReportType(btnSelect);
            else
            {
                mlReportTypeID = -1;
                pnlReportList.Controls.Clear();
            }
        }

        private void btnReportType_Click(object sender, EventArgs e)
        {
            try
            {
                // sender is the button's label panel
                Control ctrl = sender as Control;
                while (ctrl != null && !(ctrl is TSCMReportTypeButton))
                    ctrl = ctrl.Parent;
                if (ctrl != null)
                    SelectReportType((TSCMReportTypeButton)ctrl);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void SelectReportType(TSCMReportTypeButton btnType)
        {
            foreach (TSCMReportTypeButton btn in mdicTypes.Keys)
                btn.SetSelectOrNot(btn == btnType);

            DataRow dr = mdicTypes[btnType];
            mlReportTypeID = Convert.ToInt64(dr["ReportTypeID"]);
            mstrReportTypeName = dr["ReportTypeName"].ToString();
            LoadReport();
        }

        /// <summary>
        /// 载入当前分类下的报表
        /// </summary>
        public void LoadReport()
        {
            pnlReportList.Controls.Clear();

            DataTable dtReport = mbIsServer ? SeriesUpdateHelper.GetBDReportInfoByReportTypeID(mlReportTypeID)
                : ClientExcuteSQL.ExecuteViewQuery(1022802, " ReportTypeID=" + mlReportTypeID).ToTable();
            if (dtReport == null)
                return;

            foreach (DataRow dr in dtReport.Rows)
            {
                // no picture: the cell's own empty mark (one zero byte)
                byte[] bytImage = dr["TemplateDataImage"] as byte[] ?? new byte[1];
                TSCMReportTemplateCell cell = new TSCMReportTemplateCell(Convert.ToInt64(dr["ReportInfoID"]), bytImage,
                    dr["ReportInfoName"].ToString(), mbIsServer, mstrReportTypeName);
                if (!mbIsServer)
                    cell.OnRightClickReportInfo += cell_OnRightClickReportInfo;
                pnlReportList.Controls.Add(cell);
            }
        }

        private void cell_OnRightClickReportInfo(object sender, EventArgs e, TSCMReportInfoArgs args)
        {
            try
            {
                CMReportInfo frm = new CMReportInfo(args.ReportInfoID, mlReportTypeID);
                frm.TSCMReportInfoAfterControl += (s, ea, a) => LoadReport();
                RequestPage.ShowDialogPage(frm);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnAddReport_Click(object sender, EventArgs e)
        {
            try
            {
                if (mlReportTypeID == -1)
                {
                    WinFunction.ShowErrorMessage("请选择要添加的报表的分类");
                    return;
                }
                CMReportInfo frm = new CMReportInfo(-1, mlReportTypeID);
                frm.TSCMReportInfoAfterControl += (s, ea, a) => LoadReport();
                RequestPage.ShowDialogPage(frm);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 0 新增 1 修改 2 删除 当前分类
        /// </summary>
        private void EditReportType(int iEditType)
        {
            try
            {
                if (iEditType != 0 && mlReportTypeID == -1)
                {
                    WinFunction.ShowErrorMessage("请选择报表分类");
                    return;
                }
                CMReportTypeEdit frm = iEditType == 0 ? new CMReportTypeEdit(0, -1, null)
                    : new CMReportTypeEdit(iEditType, mlReportTypeID, mstrReportTypeName);
                frm.TSCMReportTypeAfterEdit += (s, ea, a) => LoadReportType(a.ReportTypeID);
                RequestPage.ShowDialogPage(frm);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                if (OnBackTOSaleOrder != null)
                    OnBackTOSaleOrder(this, e);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 下载选中的服务器报表到本地
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            try
            {
                List<TSCMReportTemplateCell> lstCell = pnlReportList.Controls.OfType<TSCMReportTemplateCell>().Where(c => c.SelecedDownload).ToList();
                if (lstCell.Count == 0)
                {
                    WinFunction.ShowErrorMessage("请选择要下载的报表");
                    return;
                }

                DataTable dtInfo = SeriesUpdateHelper.GetBDReportInfoByReportTypeID(mlReportTypeID);
                DataTable dtTemplate = SeriesUpdateHelper.GetBDReportTemplateByReportTypeID(mlReportTypeID);
                if (dtInfo == null || dtTemplate == null)
                    return;

                DataTable dtInfoSel = dtInfo.Clone();
                DataTable dtTemplateSel = dtTemplate.Clone();
                foreach (TSCMReportTemplateCell cell in lstCell)
                {
                    foreach (DataRow dr in dtInfo.Select("ReportInfoID=" + cell.ReportInfoID))
                    {
                        DataRow drNew = dtInfoSel.Rows.Add(dr.ItemArray);
                        drNew["ReportInfoName"] = cell.NewReportInfoName;
                    }
                    foreach (DataRow dr in dtTemplate.Select("ReportInfoID=" + cell.ReportInfoID))
                        dtTemplateSel.Rows.Add(dr.ItemArray);
                }

                DataTable dtReport = new DataTable();
                dtReport.Columns.Add("BDReportInfo", typeof(DataTable));
                dtReport.Columns.Add("BDReportTemplate", typeof(DataTable));
                DataRow drReport = dtReport.NewRow();
                drReport["BDReportInfo"] = dtInfoSel;
                drReport["BDReportTemplate"] = dtTemplateSel;
                dtReport.Rows.Add(drReport);
                dtReport.AcceptChanges();

                DataView dv = null;
                DataSet dst = null;
                string strErrInfo = "";
                ClientExcuteSQL.ExecuteSP(1017708, dtReport, ref dv, ref dst, ref strErrInfo);
                if (strErrInfo != "")
                    WinFunction.ShowErrorMessage(strErrInfo);
                else
                    WinFunction.ShowNormalMessage("更新成功!");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void InitializeComponent()
        {
            this.tsMain = new ToolStrip();
            this.btnBack = new ToolStripButton();
            this.btnAddType = new ToolStripButton();
            this.btnEditType = new ToolStripButton();
            this.btnDeleteType = new ToolStripButton();
            this.btnAddReport = new ToolStripButton();
            this.btnDownload = new ToolStripButton();
            this.pnlReportType = new FlowLayoutPanel();
            this.pnlReportList = new FlowLayoutPanel();
            this.tsMain.SuspendLayout();
            this.SuspendLayout();

            this.tsMain.Items.AddRange(new ToolStripItem[] { this.btnBack, this.btnAddType, this.btnEditType, this.btnDeleteType, this.btnAddReport, this.btnDownload });
            this.tsMain.Name = "tsMain";
            this.btnBack.Name = "btnBack";
            this.btnBack.Text = "返回";
            this.btnAddType.Name = "btnAddType";
            this.btnAddType.Text = "新增分类";
            this.btnEditType.Name = "btnEditType";
            this.btnEditType.Text = "修改分类";
            this.btnDeleteType.Name = "btnDeleteType";
            this.btnDeleteType.Text = "删除分类";
            this.btnAddReport.Name = "btnAddReport";
            this.btnAddReport.Text = "新增报表";
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Text = "下载";

            this.pnlReportType.Dock = DockStyle.Left;
            this.pnlReportType.FlowDirection = FlowDirection.TopDown;
            this.pnlReportType.WrapContents = false;
            this.pnlReportType.AutoScroll = true;
            this.pnlReportType.Name = "pnlReportType";
            this.pnlReportType.Width = 160;

            this.pnlReportList.Dock = DockStyle.Fill;
            this.pnlReportList.AutoScroll = true;
            this.pnlReportList.Name = "pnlReportList";

            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlReportList);
            this.Controls.Add(this.pnlReportType);
            this.Controls.Add(this.tsMain);
            this.Name = "CMReportTemplateFactory_b";
            this.Size = new Size(960, 640);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
