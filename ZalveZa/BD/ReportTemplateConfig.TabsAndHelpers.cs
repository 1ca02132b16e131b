// ReportTemplateConfig's lost members (page 1054, the report template configuration of a page's print/preview
// buttons), written from their use in its pieces: the three tab queries the pieces create and refresh, the designer
// step that creates the fields ReportTemplateConfig.cs declares and wires them to the pieces' handlers, and the
// page-level message/refresh calls, pointed at the helpers ReportTemplateConfig.5.cs holds for them.
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BD.Presentation;
using ZalveZa.IUI;
using ZalveZa.Presentation;

namespace ZalveZa.BD
{
    public partial class ReportTemplateConfig
    {
        /// <summary>Tab 1: the page's own templates (BizObj 379).</summary>
        private ConfigReportTemplate_Query ucReportInfo;
        /// <summary>Tab 2: the templates the page refers to from report infos (BizObj 378).</summary>
        private ReportTemplateRef_Query refQuery;
        /// <summary>Tab 3: the report infos the page's templates come from.</summary>
        private ReportInfo_Query uiRptTemplateQuery;

        private void InitializeComponent()
        {
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.tabPage3 = new TabPage();
            this.gridView1 = new ZalveZa.Controls.TSDataGridViewExt();
            this.gridView2 = new ZalveZa.Controls.TSDataGridViewExt();
            this.gridView3 = new ZalveZa.Controls.TSDataGridViewExt();
            this.panel1 = new Panel();
            this.lblRepeatPrintInfo = new Label();
            this.SuspendLayout();

            this.tabPage1.Text = "报表模板";
            AddGrid(this.tabPage1, this.gridView1,
                this.btnAddReport = NewButton("新增", btnAddReport_Click),
                this.btnEditReport = NewButton("编辑", btnEditReport_Click),
                this.btnDeleteReport = NewButton("删除", btnDel_Click),
                this.btnBrowseReport = NewButton("浏览", tsmShowTemplate_Click));
            this.gridView1.CellDoubleClick += gridView1_RowHeaderMouseDoubleClick;
            this.gridView1.DataBindingComplete += tabPageT_DataBindingComplete;

            this.tabPage2.Text = "报表引用";
            AddGrid(this.tabPage2, this.gridView2,
                this.btnAdd2 = NewButton("新增", btnAdd_Click),
                this.btnEdit2 = NewButton("浏览", showTemplatedataToolStripMenuItem_Click),
                this.btnDelete2 = NewButton("删除", btnRemove_Click),
                this.button4 = NewButton("更新参数", tStripBtnUpdateParam_Click));
            this.gridView2.CellClick += dataGridViewExtAll_CellClick;
            this.gridView2.DataBindingComplete += dataGridViewExtAll_DataBindingComplete;
            this.lblRepeatPrintInfo.AutoSize = true;
            this.lblRepeatPrintInfo.ForeColor = Color.Red;
            this.lblRepeatPrintInfo.Text = "有模板需更新参数或选择字段";
            this.lblRepeatPrintInfo.Visible = false;
            this.btnRepeatPrintInfo = NewButton("选择字段", btnSelectFields_Click);
            this.btnRepeatPrintInfo.Dock = DockStyle.Right;
            this.lblRepeatPrintInfo.Dock = DockStyle.Left;
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Height = 30;
            this.panel1.Controls.Add(this.lblRepeatPrintInfo);
            this.panel1.Controls.Add(this.btnRepeatPrintInfo);
            this.tabPage2.Controls.Add(this.panel1);

            this.tabPage3.Text = "报表信息";
            AddGrid(this.tabPage3, this.gridView3,
                this.btnAdd3 = NewButton("导入", btnImport_Click),
                this.btnEdit3 = NewButton("编辑", btnEdit_Click),
                this.btnDelete3 = NewButton("删除", btnDelete_Click),
                this.usrAdd = NewButton("设计", btnViewDesign_Click),
                this.button5 = NewButton("更新参数", btnUpdateParam_Click));
            this.gridView3.CellDoubleClick += dgvResRpt_CellDoubleClick;

            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.SelectedIndexChanged += tabControl1_SelectedIndexChanged;
            this.Controls.Add(this.tabControl1);
            this.Name = "ReportTemplateConfig";
            this.Size = new Size(800, 500);
            this.ResumeLayout(false);
        }

        private static Button NewButton(string text, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.AutoSize = true;
            button.Click += click;
            return button;
        }

        private static void AddGrid(TabPage page, DataGridView grid, params Button[] buttons)
        {
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            FlowLayoutPanel bar = new FlowLayoutPanel();
            bar.Dock = DockStyle.Top;
            bar.Height = 32;
            bar.Controls.AddRange(buttons);
            page.Controls.Add(grid);
            page.Controls.Add(bar);
        }

        /// <summary>The selected tab's query is set up and run as the page is shown.</summary>
        private void InitPageControls()
        {
            RefreshView();
        }

        private void OnIsReady(object sender, ZalveZa.BaseType.UIReadyEventArgs args)
        {
            OnPageReady(args);
        }

        private void AddPageToCurrentWorkspace(IPageApp page)
        {
            ZalveZa.BaseType.RequestPage.ShowMainPage(page);
        }

        private void RefreshQueryPageToCurrentWorkspace(PresentationQuery query)
        {
            RefreshView(query);
        }

        /// <summary>Reruns a tab's query; the pieces also pass a template ID or a query not yet set up, which leave the tabs as they are.</summary>
        private void RefreshView(object presentation)
        {
            PresentationQuery query = presentation as PresentationQuery;
            if (query != null)
                RunQuery(query);
        }

        private void ShowError(Exception ex)
        {
            HandleError(ex);
        }

        private void ShowMessageError(string message)
        {
            ShowNormalMessage(message);
        }

        private void ShowMessageOk(string message)
        {
            ShowNormalMessage(message);
        }

        private DialogResult ShowMessageQuestion(string message)
        {
            return ShowConfirmMessage(message);
        }

        private DialogResult ShowPage(IPageApp page)
        {
            return ShowPageDialog(page);
        }

        /// <summary>Sets the list item at index (ReportTemplateConfig.6 InvokeIndexed).</summary>
        private static void hll(object target, int index, object value)
        {
            ((System.Collections.IList)target)[index] = value;
        }
    }
}
