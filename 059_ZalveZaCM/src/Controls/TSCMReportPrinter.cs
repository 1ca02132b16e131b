/*
 * A WinForms user control that shows the available report templates as a grid of buttons, previews
 * the chosen template with FastReport and prints it. The constructor builds the layout, places a
 * FastReport PreviewControl and fills the button grid from a view query. Clicking a template
 * button marks it selected, reads that template's row, builds parameters and an invoice data set,
 * raises the prepare event, writes the template to disk, then loads and shows it in the preview.
 * The print button prints whatever report was built last. Callers should set the rows or invoice
 * number before a template is clicked, because PreviewReport reads them only at that moment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ZalveZa.AppConfig;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.BizObj;
using ZalveZa.CM.Args;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.ReportExt;
using ZalveZa.UIControl;

using FastReport;
using FastReport.Data;
using FastReport.Preview;
using FastReport.Utils;

namespace ZalveZa.CM.Controls
{
    /// <summary>
    /// 报表打印控件
    /// </summary>
    public class TSCMReportPrinter : UserControl
    {
        #region VAR...

        /// <summary>
        /// 进入模板工厂事件
        /// </summary>
        public event EventHandler OnEnterReportTemplateFactory;

        /// <summary>
        /// 报表预览控件
        /// </summary>
        private PreviewControl previewControl;

        /// <summary>
        /// 报表Report
        /// </summary>
        private FastReport.Report reportFR;

        /// <summary>
        /// 报表模板按钮
        /// </summary>
        private Dictionary<long, TSCMReportTemplateButton> dicRptButton;

        /// <summary>
        /// 库存列表
        /// </summary>
        private List<DataRow> _ldrSelectRow;

        /// <summary>
        /// 发票单据号
        /// </summary>
        private long _iInvoiceNo = 0L;

        /// <summary>
        /// 是否正在处理模板选择
        /// </summary>
        private bool _bPrintIsDBClick;

        /// <summary>
        /// 当前选中的模板ID
        /// </summary>
        private long _lFactoryModeIsEnterReportTemplateID;
        #endregion

        /// <summary>
        /// 报表打印构造函数
        /// </summary>
        public TSCMReportPrinter()
        {
            // The designer setup must run first, because InitReportPreview adds the preview to
            // pnlReportPV and LoadReportTemplate reads pnlReportList.Width to lay out the buttons.
            this.InitializeComponent();

            this.InitReportPreview();

            this.btnSelectReportTemplate.Click += this.btnSelectReportTemplate_Click;
            this.btnPrintReport.Click += this.btnPrintReport_Click;
            this.pnlReportList.Paint += this.pnlMaterialList_Paint;
            this.pnlReportTop.Paint += this.pnlReportTop_Paint;
            this.pbReportDescription.Paint += this.pbMaterialDesc_Paint;
            this.pnlReportDescription.Paint += this.pnlMaterialDesc_Paint;

            this.previewControl.UIStyle = UIStyle.Office2007Black;

            // The designer hides the template factory button, and it becomes visible here only
            // under the dev config setting or the material factory permission.
            if (Settings.AllowDevConfig || ApplicationPermission.App_MaterialFactory)
                this.btnSelectReportTemplate.Visible = true;

            this.pbReportDescription.DoubleClick += this.pbReportDescription_DoubleClick;
        }

        /// <summary>
        /// 按住Ctrl双击显示模板工厂按钮
        /// </summary>
        private void pbReportDescription_DoubleClick(object sender, EventArgs e)
        {
            // The button is shown only when Ctrl alone is held during the double click; nothing in
            // this control hides it again.
            if (Control.ModifierKeys == Keys.Control)
            {
                this.btnSelectReportTemplate.Visible = true;
            }
        }

        /// <summary>
        /// 描述区边框
        /// </summary>
        private void pnlMaterialDesc_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // DrawBorder takes the sides in left, top, right, bottom order, so only a 1-pixel
                // bottom line is drawn under the description area.
                ControlPaint.DrawBorder(e.Graphics, ((Control)sender).ClientRectangle,
                    Color.LightGray, 0, ButtonBorderStyle.Solid,
                    Color.LightGray, 0, ButtonBorderStyle.Solid,
                    Color.LightGray, 0, ButtonBorderStyle.Solid,
                    Color.LightGray, 1, ButtonBorderStyle.Solid);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 顶部区边框
        /// </summary>
        private void pnlReportTop_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Same bottom-only line as the description area, separating the top toolbar from
                // the template list.
                ControlPaint.DrawBorder(e.Graphics, ((Control)sender).ClientRectangle,
                    Color.LightGray, 0, ButtonBorderStyle.Solid,
                    Color.LightGray, 0, ButtonBorderStyle.Solid,
                    Color.LightGray, 0, ButtonBorderStyle.Solid,
                    Color.LightGray, 1, ButtonBorderStyle.Solid);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 描述图片边框
        /// </summary>
        private void pbMaterialDesc_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Here the left, top and right sides get a 1-pixel line and the bottom is left
                // open.
                ControlPaint.DrawBorder(e.Graphics, ((Control)sender).ClientRectangle,
                    Color.LightGray, 1, ButtonBorderStyle.Solid,
                    Color.LightGray, 1, ButtonBorderStyle.Solid,
                    Color.LightGray, 1, ButtonBorderStyle.Solid,
                    Color.LightGray, 0, ButtonBorderStyle.Solid);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 模板列表边框
        /// </summary>
        private void pnlMaterialList_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Only the left and right sides are drawn, framing the template list vertically.
                ControlPaint.DrawBorder(e.Graphics, ((Control)sender).ClientRectangle,
                    Color.LightGray, 1, ButtonBorderStyle.Solid,
                    Color.LightGray, 0, ButtonBorderStyle.Solid,
                    Color.LightGray, 1, ButtonBorderStyle.Solid,
                    Color.LightGray, 0, ButtonBorderStyle.Solid);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 打印报表
        /// </summary>
        private void btnPrintReport_Click(object sender, EventArgs e)
        {
            try
            {
                // reportFR is assigned only in PreviewReport, so it stays null until a template
                // has been clicked. Printing uses the last built report and does not pick up rows
                // or invoice numbers set after that preview.
                if (this.reportFR != null)
                {
                    this.reportFR.Print();
                }
                else
                {
                    WinFunction.ShowNormalMessage("没有选择模板，请先选择模板后打印。");
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 进入模板工厂
        /// </summary>
        private void btnSelectReportTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                // With no subscriber the click does nothing.
                if (OnEnterReportTemplateFactory != null)
                {
                    OnEnterReportTemplateFactory(sender, e);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 设置当前行
        /// </summary>
        /// <param name="ldrSelectRow"></param>
        public void SetCurrentRows(List<DataRow> ldrSelectRow)
        {
            // The list reference is kept as given and read when a template is previewed. A
            // non-empty list takes precedence over the single invoice number.
            _ldrSelectRow = ldrSelectRow;
        }

        /// <summary>
        /// 设置当前单号
        /// </summary>
        /// <param name="lInvoiceNo"></param>
        public void SetCurrentInvoice(long lInvoiceNo)
        {
            // Used only when no rows, or an empty list, have been set; the default 0 produces the
            // filter "InvoiceNo =0".
            _iInvoiceNo = lInvoiceNo;
        }

        #region 初始化控件...

        /// <summary>
        /// 初始化报表预览控件并加载模板
        /// </summary>
        private void InitReportPreview()
        {
            // The dictionary must exist before LoadReportTemplate, which clears it and then
            // registers each button by its template ID.
            this.dicRptButton = new Dictionary<long, TSCMReportTemplateButton>();

            #region 初始化报表预览控件...

            this.previewControl = new PreviewControl();

            // These flags choose which toolbar buttons the preview shows; they combine as a bit
            // mask.
            this.previewControl.Buttons = PreviewButtons.Print | PreviewButtons.Save | PreviewButtons.Find |
                PreviewButtons.Zoom | PreviewButtons.Outline | PreviewButtons.PageSetup |
                PreviewButtons.Edit | PreviewButtons.Watermark | PreviewButtons.Navigator;
            this.previewControl.Dock = DockStyle.Fill;

            #endregion

            this.pnlReportPV.Controls.Add(this.previewControl);

            this.LoadReportTemplate();
        }

        /// <summary>
        /// 控件加载
        /// </summary>
        private void reportPrinter_Load(object sender, EventArgs e)
        {
            // Shares the re-entry flag with button_ClickPV, so Load does nothing while a template
            // selection is in progress.
            if (_bPrintIsDBClick)
                return;

            _bPrintIsDBClick = true;

            // A selected ID other than 0 or 303 has its button deselected. The dictionary lookup
            // throws if that ID has no button.
            if (_lFactoryModeIsEnterReportTemplateID != 0L && _lFactoryModeIsEnterReportTemplateID != 303L)
            {
                this.dicRptButton[_lFactoryModeIsEnterReportTemplateID].SetSelectOrNot(false);
            }

            _bPrintIsDBClick = false;
        }

        /// <summary>
        /// 加载模板
        /// </summary>
        public void LoadReportTemplate()
        {
            // The panel, the ID map and the selected ID are reset together, so the stored
            // selection can never point at a button that has been removed.
            this.pnlReportList.Controls.Clear();
            this.dicRptButton.Clear();
            _lFactoryModeIsEnterReportTemplateID = 0L;

            // The filter is passed to view query 37901. Without the adjust-price permission,
            // templates whose name contains 计价 are left out.
            string strFilter = "BizObjID=11054";
            if (!ApplicationPermission.App_AdjustPriceItem)
            {
                strFilter += " and ReportTemplateName not like '%计价%'";
            }
            DataTable dtReportTemlates = ((DataView)PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(37901, strFilter)).ToTable();

            // Gives the number of 150-pixel buttons per row, with a 10-pixel margin on each side
            // and 5-pixel gaps. For a width of 506: (506 - 15) / 155 = 3 columns. A narrow panel
            // that yields 0 is clamped to 1.
            int iXCount = (this.pnlReportList.Width - 10 - 10 + 5) / (150 + 5);
            iXCount = iXCount > 0 ? iXCount : 1;
            int iXMargin = 5;
            int iYMargin = 5;
            int iXStart = 10;
            int iYStart = 10;

            for (int i = 0; i < dtReportTemlates.Rows.Count; i++)
            {
                string strReportTempleName = dtReportTemlates.Rows[i]["ReportTemplateName"].ToString();
                long lReportTemplateID = Convert.ToInt64(dtReportTemlates.Rows[i]["ReportTemplateID"]);
                TSCMReportTemplateButton button = new TSCMReportTemplateButton(lReportTemplateID);
                button.ButtonText = strReportTempleName;
                button.Width = 150;
                button.ClickPV += new TSCMReportTemplateEventHandle(button_ClickPV);
                // Button i goes to column i % iXCount and row i / iXCount. With 3 columns, i = 4
                // lands in column 1, row 1: x = 155 * 1 + 10 = 165, y = (Height + 5) * 1 + 10.
                button.Location = new Point((button.Width + iXMargin) * (i % iXCount) + iXStart, (button.Height + iYMargin) * (i / iXCount) + iYStart);
                this.pnlReportList.Controls.Add(button);
                // A duplicate template ID makes Add throw, after the button has already been added
                // to the panel.
                this.dicRptButton.Add(lReportTemplateID, button);
            }
        }

        /// <summary>
        /// 选择报表
        /// </summary>
        private void button_ClickPV(object sender, TSCMReportTemplateArgs args)
        {
            try
            {
                // Ignores clicks that arrive while a previous preview is still being built.
                if (_bPrintIsDBClick)
                {
                    return;
                }

                _bPrintIsDBClick = true;

                // The previous button is deselected only when a different template is clicked;
                // clicking the same one keeps it selected.
                if (_lFactoryModeIsEnterReportTemplateID != 0L && args.ReportTemplateID != _lFactoryModeIsEnterReportTemplateID)
                {
                    this.dicRptButton[_lFactoryModeIsEnterReportTemplateID].SetSelectOrNot(false);
                }

                _lFactoryModeIsEnterReportTemplateID = args.ReportTemplateID;
                // The lookup relies on every clicked button having been registered by
                // LoadReportTemplate under its own template ID.
                this.dicRptButton[_lFactoryModeIsEnterReportTemplateID].SetSelectOrNot(true);

                this.PreviewReport(args.ReportTemplateID);

                _bPrintIsDBClick = false;
            }
            catch (Exception ex)
            {
                // The flag is cleared on failure too; otherwise every later click would be
                // ignored.
                _bPrintIsDBClick = false;
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 预览报表
        /// </summary>
        private void PreviewReport(long lReportTemplateID)
        {
            string strReportTemplateName = "";

            // A new Report is created for every preview and replaces the previous one. It is bound
            // to the shared preview control.
            reportFR = new FastReport.Report();
            reportFR.Preview = previewControl;
            reportFR.ClearRegisterData();
            reportFR.Parameters.Clear();
            reportFR.Dictionary.Clear();

            #region /*模板加载*/

            string strFilter = " ReportTemplateID=" + lReportTemplateID;

            // Indexing [0] throws if no template row matches the ID.
            DataRow drSelectedTemplate = ((DataView)PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(37901, strFilter))[0].Row;

            strReportTemplateName = drSelectedTemplate["ReportTemplateName"].ToString();

            // A missing template type is treated as 0.
            int iReportTemplateTypeID = Convert.ToInt32(drSelectedTemplate["ReportTemplateTypeID"] == DBNull.Value ? (object)0 : drSelectedTemplate["ReportTemplateTypeID"]);

            string strCompanyName = null;
            Settings.GetConfigValue("CompanyName", ref strCompanyName);

            // The logo text is unzipped only when it is non-empty; otherwise the empty or null
            // value is passed on as is.
            string strCompanyLogo = (string)CommonHelper.GetImageByCompanyLogo();
            if (!string.IsNullOrEmpty(strCompanyLogo))
            {
                strCompanyLogo = (string)CommonFuntion.UnZip(strCompanyLogo);
            }

            string strLoginName = Settings.LoginName;

            // CompanyName and LoginName become string parameters that the template can reference
            // by name.
            FastReport.Data.Parameter paraCompanyName = new FastReport.Data.Parameter("CompanyName");
            paraCompanyName.Value = strCompanyName;
            paraCompanyName.DataType = typeof(string);
            paraCompanyName.Description = "";

            FastReport.Data.Parameter paraLoginName = new FastReport.Data.Parameter("LoginName");
            paraLoginName.Value = strLoginName;
            paraLoginName.DataType = typeof(string);
            paraLoginName.Description = "";

            reportFR.Parameters.Add(paraCompanyName);
            reportFR.Parameters.Add(paraLoginName);

            #endregion

            #region 创建报表请求

            DataTable dtConfigDataSet = (DataTable)new ERPBizObjBase(99999).GetConfigTable("_BizCriteria");

            DataSet dsReportData = new DataSet();

            string strInvoiceNO = "";//报表主数据

            // Builds an IN list from the selected rows. For rows with InvoiceNo 12 and 15 the
            // filter becomes "InvoiceNo in (12, 15)". Convert.ToInt64 makes each entry a plain
            // integer before it goes into the filter text.
            if (_ldrSelectRow != null && _ldrSelectRow.Count != 0)
            {
                for (int i = 0; i < _ldrSelectRow.Count; i++)
                {
                    if (i == 0)
                        strInvoiceNO = Convert.ToInt64(_ldrSelectRow[i]["InvoiceNo"]).ToString();
                    else
                        strInvoiceNO = strInvoiceNO + ", " + Convert.ToInt64(_ldrSelectRow[i]["InvoiceNo"]).ToString();
                }
                strInvoiceNO = "InvoiceNo in (" + strInvoiceNO + ")";
            }
            else
            {
                strInvoiceNO = "InvoiceNo =" + _iInvoiceNo;
            }

            // The invoice data is queried from view 1000000. Its table is named T99999, matching
            // the 99999 ID passed to RequestReportArgs.
            DataTable dt = ((DataView)PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1000000, strInvoiceNO)).ToTable();
            dt.TableName = "T99999";
            dsReportData.Tables.Add(dt);

            RequestReportArgs rr = new RequestReportArgs(enRequestReportActionType.Normal, strCompanyName, strCompanyLogo, 99999,
                                                         false, strReportTemplateName, null, dsReportData, dtConfigDataSet, new DataTable(), new DataSet(), null, null,
                                                         iReportTemplateTypeID, drSelectedTemplate, new Dictionary<string, string>());

            // The template type and parameters are set up before the prepare event is raised, so
            // handlers see an invoice-type request.
            rr.AssignTemplateTypeAndCreateParms(enReportTemplateType.Invoice);
            RequestReport.RaisePrepareReportEvent(rr);

            #endregion

            // The template bytes stored in the row are expanded to an .frx file, and FastReport
            // loads the template from that path.
            byte[] templeData = (byte[])drSelectedTemplate["TemplateData"];
            string strReportFile = WriteReport(strReportTemplateName, templeData);
            ReportExt.Helper.UnZip(templeData, strReportFile);
            this.reportFR.Load(strReportFile);

            try
            {
                // Parameters and data from the request are bound to the loaded report before Show
                // renders it into the preview. Errors here are reported and not passed up to
                // button_ClickPV, which still finishes normally.
                HelperFast.BuildParmsAndData(rr, reportFR, HelperFast.enBuildParmsAndDataActionType.Normal);//创建报表需要参数和数据

                reportFR.Show();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 写出模板文件
        /// </summary>
        /// <param name="strReportTemplateName"></param>
        /// <param name="reportTempleData"></param>
        public static string WriteReport(string strReportTemplateName, byte[] reportTempleData)
        {
            // Templates are written under StartupPath\RDLC\FRFactory, and the folder is created on
            // first use. The template name is used as the file name, so two templates with the
            // same name share one file and the later write replaces it.
            string reportDir = System.IO.Path.Combine(Application.StartupPath, "RDLC" + System.IO.Path.DirectorySeparatorChar + "FRFactory");
            if (!Directory.Exists(reportDir))
                Directory.CreateDirectory(reportDir);
            string reportFileFullName = System.IO.Path.Combine(reportDir, strReportTemplateName + ".frx");
            ReportExt.Helper.UnZip(reportTempleData, reportFileFullName);
            return reportFileFullName;
        }
        #endregion

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        private Panel pnlAll;
        private Panel pnlReportPV;
        private Panel pnlReportList;
        private Panel pnlReportTop;
        private Panel pnlReportDescription;
        private PictureBox pbReportDescription;
        private TSCMButton btnSelectReportTemplate;
        private TSCMButton btnPrintReport;
        private Splitter splitter1;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docked children are laid out in reverse order of adding: pnlReportTop takes the top,
        /// pnlReportList sits below it, then the splitter, and pnlReportPV fills the rest. The Load
        /// handler is also wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TSCMReportPrinter));
            this.pnlAll = new Panel();
            this.pnlReportPV = new Panel();
            this.splitter1 = new Splitter();
            this.pnlReportList = new Panel();
            this.pnlReportTop = new Panel();
            this.btnPrintReport = new TSCMButton();
            this.btnSelectReportTemplate = new TSCMButton();
            this.pnlReportDescription = new Panel();
            this.pbReportDescription = new PictureBox();
            this.pnlAll.SuspendLayout();
            this.pnlReportTop.SuspendLayout();
            this.pnlReportDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbReportDescription)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlAll
            // 
            this.pnlAll.Controls.Add(this.pnlReportPV);
            this.pnlAll.Controls.Add(this.splitter1);
            this.pnlAll.Controls.Add(this.pnlReportList);
            this.pnlAll.Controls.Add(this.pnlReportTop);
            this.pnlAll.Dock = DockStyle.Fill;
            this.pnlAll.Location = new Point(0, 0);
            this.pnlAll.Name = "pnlAll";
            this.pnlAll.Size = new Size(506, 650);
            this.pnlAll.TabIndex = 3;
            // 
            // pnlReportPV
            // 
            this.pnlReportPV.Dock = DockStyle.Fill;
            this.pnlReportPV.Location = new Point(0, 142);
            this.pnlReportPV.Name = "pnlReportPV";
            this.pnlReportPV.Size = new Size(506, 508);
            this.pnlReportPV.TabIndex = 2;
            // 
            // splitter1
            // 
            this.splitter1.Dock = DockStyle.Top;
            this.splitter1.Location = new Point(0, 139);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new Size(506, 3);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // pnlReportList
            // 
            this.pnlReportList.AutoScroll = true;
            this.pnlReportList.BackColor = Color.FromArgb(228, 237, 249);
            this.pnlReportList.Dock = DockStyle.Top;
            this.pnlReportList.Location = new Point(0, 33);
            this.pnlReportList.Name = "pnlReportList";
            this.pnlReportList.Size = new Size(506, 106);
            this.pnlReportList.TabIndex = 1;
            // 
            // pnlReportTop
            // 
            this.pnlReportTop.BackColor = Color.FromArgb(243, 243, 243);
            this.pnlReportTop.Controls.Add(this.btnPrintReport);
            this.pnlReportTop.Controls.Add(this.btnSelectReportTemplate);
            this.pnlReportTop.Controls.Add(this.pnlReportDescription);
            this.pnlReportTop.Dock = DockStyle.Top;
            this.pnlReportTop.Location = new Point(0, 0);
            this.pnlReportTop.Name = "pnlReportTop";
            this.pnlReportTop.Size = new Size(506, 33);
            this.pnlReportTop.TabIndex = 0;
            // 
            // btnPrintReport
            // 
            this.btnPrintReport.ButtonText = "";
            this.btnPrintReport.Location = new Point(21, 4);
            this.btnPrintReport.Name = "btnPrintReport";
            this.btnPrintReport.Size = new Size(70, 26);
            this.btnPrintReport.TabIndex = 2;
            // 
            // btnSelectReportTemplate
            // 
            this.btnSelectReportTemplate.ButtonText = "";
            this.btnSelectReportTemplate.Location = new Point(97, 4);
            this.btnSelectReportTemplate.Name = "btnSelectReportTemplate";
            this.btnSelectReportTemplate.Size = new Size(70, 26);
            this.btnSelectReportTemplate.TabIndex = 0;
            this.btnSelectReportTemplate.Visible = false;
            // 
            // pnlReportDescription
            // 
            this.pnlReportDescription.Controls.Add(this.pbReportDescription);
            this.pnlReportDescription.Dock = DockStyle.Right;
            this.pnlReportDescription.Location = new Point(396, 0);
            this.pnlReportDescription.Name = "pnlReportDescription";
            this.pnlReportDescription.Padding = new Padding(0, 5, 10, 0);
            this.pnlReportDescription.Size = new Size(110, 33);
            this.pnlReportDescription.TabIndex = 0;
            // 
            // pbReportDescription
            // 
            this.pbReportDescription.Dock = DockStyle.Fill;
            this.pbReportDescription.Image = ((Image)(resources.GetObject("pbReportDescription.Image")));
            this.pbReportDescription.Location = new Point(0, 5);
            this.pbReportDescription.Name = "pbReportDescription";
            this.pbReportDescription.Size = new Size(100, 28);
            this.pbReportDescription.TabIndex = 0;
            this.pbReportDescription.TabStop = false;
            // 
            // TSCMReportPrinter
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlAll);
            this.Name = "TSCMReportPrinter";
            this.Size = new Size(506, 650);
            this.Load += new EventHandler(this.reportPrinter_Load);
            this.pnlAll.ResumeLayout(false);
            this.pnlReportTop.ResumeLayout(false);
            this.pnlReportDescription.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbReportDescription)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
