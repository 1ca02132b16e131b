/*
 * Lists report templates in a grid. On download it fetches report data, packs its two tables into
 * a single-row table and passes that to a stored-procedure call chosen by a fixed function number.
 * The constructor builds the grid columns and shows and wires the custom-type button only when the
 * application custom type equals 4095. OnLoad wires the close and download buttons and binds the
 * report list. PreShowPage raises the ready event right after base preparation.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.CM.SeriesUpdate;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;
using System.Data.SqlClient;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;
namespace ZalveZa.CM
{
    public partial class CMReportTemplateDownload_q : ZalveZa.UIBase.UIPageBase
    {
        public CMReportTemplateDownload_q()
        {
            InitializeComponent();

            this.DialogSizeAuto = true;
            this.PageTitle = "";
            // InitGrid runs after InitializeComponent, so its grid settings, such as ReadOnly
            // false, replace the designer values.
            InitGrid();

            // When the check passes, the button text comes from SeriesUpdateHelper.CustomerType;
            // otherwise the button is hidden and never gets a click handler.
            if (ZalveZa.AppShop.ApplicationPermission.App_CustomType == 4095)
            {
                btnCustomType.Text = SeriesUpdateHelper.CustomerType.ToString();
                btnCustomType.Click += btnCustomType_Click;
            }
            else
                btnCustomType.Visible = false;
        }

        public override void  PreShowPage()
        {
            base.PreShowPage();
            // Raises the ready event as soon as base preparation finishes.
            this.OnPageReady(new UIReadyEventArgs());
        }

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                btnClose.Click += new EventHandler(btnClose_Click);
                btnDownload.Click += new EventHandler(btnDownload_Click);

                // A null list leaves the grid unbound, but the buttons above are already wired and
                // still work.
                DataTable dtWH = SeriesUpdateHelper.GetReportList();
                if (dtWH == null)
                    return;
                // Binding the default view fills the InitGrid columns through their
                // DataPropertyName values Select, ReportTemplateName and ReportTemplateID.
                this.grdMain.DataSource = dtWH.DefaultView;
            }
            catch (Exception ex)
            {
                // Any exception from loading goes to WinFunction.DealWithError instead of escaping
                // OnLoad.
                WinFunction.DealWithError(ex);
            }
        }

        void InitGrid()
        {
            grdMain.AllowUserToOrderColumns = false;
            grdMain.ReadOnly = false;
            grdMain.AllowUserToResizeRows = false;
            grdMain.AllowUserToAddRows = false;
            grdMain.AllowUserToCopyRows = false;
            grdMain.AllowUserToDeleteRows = false;
            // Clearing first leaves exactly the three columns added below.
            grdMain.Columns.Clear();

            TSDataGridViewTextBoxColumn col = new TSDataGridViewTextBoxColumn();
            col.Visible = true;
            col.CanBeEmpty = false;
            col.ReadOnly = false;
            // Boolean type with UseCheckBox makes this a check box bound to Select, and the only
            // one of the three columns not read-only.
            col.TSValueType = enTSTextBoxValueType.Boolean;
            col.NeedSum = false;
            col.HeaderText = "";
            col.Width = 30;
            col.UseCheckBox = true;
            col.DataPropertyName = "Select";
            col.Name = "Select";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            grdMain.Columns.Add(col);

            col = new TSDataGridViewTextBoxColumn();
            col.Visible = true;
            col.CanBeEmpty = true;
            col.ReadOnly = true;
            col.TSValueType = enTSTextBoxValueType.String;
            col.NeedSum = false;
            col.HeaderText = "";
            col.Width = 200;
            col.DataPropertyName = "ReportTemplateName";
            col.Name = "ReportTemplateName";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            grdMain.Columns.Add(col);

            col = new TSDataGridViewTextBoxColumn();
            // The hidden column keeps each row's template ID without showing it.
            col.Visible = false;
            col.CanBeEmpty = true;
            col.ReadOnly = true;
            col.TSValueType = enTSTextBoxValueType.String;
            col.NeedSum = false;
            col.HeaderText = "";
            col.Width = 200;
            col.DataPropertyName = "ReportTemplateID";
            col.Name = "ReportTemplateID";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            grdMain.Columns.Add(col);
        }

        void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.ShowErrorMessage(ex.ToString());
            }
        }

        void btnDownload_Click(object sender, EventArgs e)
        {
            // Data is fetched again on each click, and the result must hold tables named
            // BDReportInfo and BDReportTemplate.
            DataSet ds = SeriesUpdateHelper.GetReportData();

            // The call takes one table, so both report tables are nested as cell values of a
            // single row.
            DataTable dtReport = new DataTable();
            dtReport.Columns.Add("BDReportInfo", typeof(DataTable));
            dtReport.Columns.Add("BDReportTemplate", typeof(DataTable));

            DataRow dr = dtReport.NewRow();
            dr["BDReportInfo"] = ds.Tables["BDReportInfo"];
            dr["BDReportTemplate"] = ds.Tables["BDReportTemplate"];
            dtReport.Rows.Add(dr);
            // AcceptChanges marks the new row as unchanged before it is sent.
            dtReport.AcceptChanges();

            // 更新数据库
            int IntFuncID = 1017708;
            string StrErrInfo = "";

            DataView dv = null;
            DataSet dst = null;
            PageCommonHelper.ClientExcuteSQL.ExecuteSP(IntFuncID, dtReport, ref dv, ref dst, ref StrErrInfo);
            // A non-empty StrErrInfo after the call counts as failure; an empty one counts as
            // success.
            if (StrErrInfo != "")
            {
                WinFunction.ShowErrorMessage(StrErrInfo);
                return;
            }
            else
            {
                WinFunction.ShowNormalMessage("更新成功!");
            }
        }

        void btnCustomType_Click(object sender, EventArgs e)
        {
            CMSetCustomType frm = new CMSetCustomType();
            RequestPage.ShowDialogPage(frm);

            // CustomerType is read again after ShowDialogPage returns, so the button shows any
            // value the dialog set.
            btnCustomType.Text = SeriesUpdateHelper.CustomerType.ToString();
        }
    }
}
