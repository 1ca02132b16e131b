/*
 * Collects a plan start date and a work procedure for a set of production tasks, then sends them
 * on as one table. The constructor copies the caller's task table, defaults the date to now and
 * wires the procedure editor to load its list on demand. On save, both inputs are checked, one row
 * per task is built with the same date and procedure, and the table goes to
 * ExecuteProgress.ExecuteNewLog with its sort and caption settings.
 */
using System;
using System.Windows.Forms;
using ZalveZa.PageCommon;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.Controls;
using ZalveZa.Styles;
using ZalveZa.UIControl;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.PT.ProductPlan
{
    public partial class frmLinkageMakeKnown : ZalveZa.UIBase.UIPageBase
    {
        /// <summary>
        /// Snapshot of the caller's task rows; btnSave_Click reads ProductionTaskName and
        /// ProductionTaskNo from each row, so the source table must have both columns.
        /// </summary>
        System.Data.DataTable dtClone = null;
        public frmLinkageMakeKnown(System.Data.DataTable dtReust)
        {
            InitializeComponent();
            btnSave.Image = Sheet.GetButtonImage("btnSave");
            btnClose.Image = Sheet.GetButtonImage("btnClose");
            this.DialogSizeAuto = true;
            // Copy() takes structure and data, so later edits to the caller's table do not change
            // the rows saved here.
            dtClone = dtReust.Copy();
            // Starting with the current date means the empty-date check in btnSave_Click passes
            // unless the user clears the field.
            txtPlanStartWorkingDate.Value4DB = System.DateTime.Now;
            // The popup list shows only the NCodeName column.
            txtProcedure.ListColumns.Clear();
            txtProcedure.ListColumns.Add("NCodeName");
            // The procedure list is fetched through GetWorkProcedure each time the popup asks for
            // data, not once at construction.
            txtProcedure.PopupGetDataSource += new EventHandler(txtProcedure_PopupGetDataSource);
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs args = new UIReadyEventArgs();
            // Raises the page-ready event only after the base class has prepared the page.
            OnPageReady(args);
        }
        #region 工具条事件
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            System.Data.DataView dvOut = null;
            System.Data.DataSet dsAdd = null;

            try
            {
                // Each check shows a message and returns early, so nothing is built or sent while
                // either editor is empty.
                if (txtPlanStartWorkingDate.Text == "")
                {
                    WinFunction.ShowErrorMessage("请选择有效的计划开工时间！");
                    return;
                }
                if (txtProcedure.Text == "")
                {
                    WinFunction.ShowErrorMessage("请选择有效的工序！");
                    return;
                }
                DateTime dtm = (DateTime)txtPlanStartWorkingDate.Value4DB;
                // If the conversion fails, the exception goes to the catch below and nothing is
                // sent.
                long iWorkProcedureNCodeID = System.Convert.ToInt64(txtProcedure.SelectedID);
                string sWorkProcedureNCodeName = (string)txtProcedure.Text;


                // Every row gets the same date, procedure ID and procedure name; for example,
                // three tasks in dtClone give three rows that differ only in task number and name.
                System.Data.DataTable dt = new System.Data.DataTable();
                dt.Columns.Add("ProductionTaskNo", typeof(long));
                dt.Columns.Add("ProductionTaskName", typeof(string));
                dt.Columns.Add("WorkProcedureNCodeID", typeof(long));
                dt.Columns.Add("NCodeName", typeof(string));
                dt.Columns.Add("PlanStartWorkingDate", typeof(DateTime));

                System.Data.DataRow drNew;

                foreach (System.Data.DataRow dr in dtClone.Rows)
                {
                    drNew = dt.NewRow();
                    drNew["PlanStartWorkingDate"] = dtm;
                    drNew["WorkProcedureNCodeID"] = iWorkProcedureNCodeID;
                    drNew["ProductionTaskName"] = dr["ProductionTaskName"];
                    drNew["ProductionTaskNo"] = dr["ProductionTaskNo"];
                    drNew["NCodeName"] = sWorkProcedureNCodeName;

                    dt.Rows.Add(drNew);
                    // Accepting after each add leaves every row Unchanged when the loop ends.
                    dt.AcceptChanges();
                }

                string strSortTableCaption = "生产链_任务单生产计划";
                string strSortProcedureName = "联动排产_保存";
                string strDefaultOrderColName = "ProductionTaskName";
                string sqlFieldName = "ProductionTaskNo";

                // One-row table that pairs the ProductionTaskName field with its display caption
                // for the call below.
                System.Data.DataTable dtblFieldCaption = new System.Data.DataTable();
                dtblFieldCaption.Columns.Add("FieldName", typeof(string));
                dtblFieldCaption.Columns.Add("FieldCaption", typeof(string));
                System.Data.DataRow drNewFieldCaption = dtblFieldCaption.NewRow();
                drNewFieldCaption["FieldName"] = "ProductionTaskName";
                drNewFieldCaption["FieldCaption"] = "任务单编号";
                dtblFieldCaption.Rows.Add(drNewFieldCaption);

                // Sends the built rows with the sort caption, procedure name, default order column
                // ProductionTaskName and key field ProductionTaskNo.
                ExecuteProgress.ExecuteNewLog(
                    20080,
                    2008008,
                    dt,
                    "",
                    "",
                    strSortTableCaption,
                    strSortProcedureName,
                    strDefaultOrderColName,
                    dtblFieldCaption,
                    sqlFieldName,
                    out dsAdd,
                    out dvOut);
            }
            catch (Exception ex)
            {
                // Errors from the conversions or the call are reported here rather than escaping
                // the click handler.
                WinFunction.DealWithError(ex);
            }

        }
        #endregion

        #region 工序数据源
        private void txtProcedure_PopupGetDataSource(object sender, EventArgs e)
        {
            this.txtProcedure.DataSource = GetWorkProcedure();
        }

        private System.Data.DataView GetWorkProcedure()
        {
            // The query result is cast to DataView, so any other returned type throws here.
            return (System.Data.DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(35500, "");
        }
        #endregion

    }
}
