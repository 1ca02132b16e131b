/*
 * Drives the result grid of an order query page. It adjusts columns once they are built, colors
 * each row by its status flags, draws progress cells, and opens popups or dialogs when stock,
 * button, gathering or calculation cells are clicked. Each time a data source is set, it hands the
 * result table to the customer list view and loads work procedure progress into processValueView,
 * which GetWorkProcedureText and GetWorkProcedureView then filter per detail row. A row's Tag
 * holds a List<string> of serial codes that is shared by the stock popups, the IsPlanOutStockAll
 * and Z_Select edits, and GetPlanOutStockSN. Several handlers detach grdMain_CellValueChanged
 * while they write cells, so their own writes do not run it again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.Controls;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.AppShop;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.Presentation;
using System.Data;
using ZalveZa.UIControl;
using ZalveZa.AppConfig;

using ZalveZa.SM.SNForm;
using ZalveZa.SM.Controls;
using ZalveZa.SM.Presentation;
using ZalveZa.Helper;
using System.Drawing;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// Builds on the permission-aware attribute query result and adds order-specific formatting,
    /// click handling and serial-number collection for the bound grid.
    /// </summary>
    public class SMInvoiceHeader4Simple_Result : ItemAttribQueryPage_PermResult
    {
        /// <summary>
        /// Only forwards the grid to the base constructor, so every field below starts at its
        /// default value (null, false or zero).
        /// </summary>
        public SMInvoiceHeader4Simple_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        /// <summary>
        /// Receives the full result table after each data source change, and supplies the default
        /// customer filter through CriterialFilterString.
        /// </summary>
        private CustomerListView customerListView;
        /// <summary>
        /// A one-row table built when a gathering cell is clicked and imported by
        /// EditPresentation_UIReady; it is created once, its columns are added only when missing,
        /// and its rows are cleared on each click.
        /// </summary>
        private DataTable receiveDataTable;
        /// <summary>
        /// Set true after each data source change and cleared by the first CellFormatting pass,
        /// which then invalidates the whole grid once.
        /// </summary>
        private bool isDataSourceRefreshed;
        private bool isInitialized;
        /// <summary>
        /// Keyed by InvoiceDetailID; each inner map goes from a "Current...OutStockPlanQty" column
        /// name to the quantity CalculatePlanOutStockQty computed for it.
        /// </summary>
        private Dictionary<long, Dictionary<string, decimal>> planOutStockQtys;
        /// <summary>
        /// Holds a column name; OnGridColumnBuilt shows only the date column whose name equals it.
        /// </summary>
        private string dateType;
        /// <summary>
        /// Progress rows for every detail ID in the result; its RowFilter is overwritten by each
        /// lookup, so only one detail's rows are visible at a time.
        /// </summary>
        private DataView processValueView;
        /// <summary>
        /// A temporary override of the customer filter; the empty string means the list view's own
        /// filter is used.
        /// </summary>
        private string customerListViewCriteria;

        /// <summary>
        /// A read-only view of isInitialized.
        /// </summary>
        internal bool IsInitialized
        {
            get
            {
                return isInitialized;
            }
        }

        /// <summary>
        /// Compared with the five date column names in OnGridColumnBuilt; for example,
        /// "PlannedTime" leaves only PlannedTime visible, while a null value or any other string
        /// hides all five.
        /// </summary>
        internal string DateType
        {
            get
            {
                return dateType;
            }
            set
            {
                dateType = value;
            }
        }

        /// 打开收款单后触发该事件
        private void EditPresentation_UIReady(object sender, UIReadyEventArgs e)
        {
            ((IAdapterResult)((PresentationQuery)((PresentationEdit)sender).PresentationChildren[0]).AdapterResult).ImportMultiInputData(receiveDataTable);
        }

        /// <summary>
        /// Calls the base first so that the columns exist, then swaps in progress cell templates,
        /// hides columns that depend on permissions, and picks one date column.
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();

            // Each column is checked with Contains first, so a layout that lacks the column is
            // skipped instead of raising an error.
            if (grdMain.Columns.Contains("InStockProcess"))
            {
                grdMain.Columns["InStockProcess"].CellTemplate = new TSDataGridViewProcessCell();
            }

            if (grdMain.Columns.Contains("OutStockProcess"))
            {
                grdMain.Columns["OutStockProcess"].CellTemplate = new TSDataGridViewProcessCell();
            }

            if (grdMain.Columns.Contains("GathingStatusProcess"))
            {
                grdMain.Columns["GathingStatusProcess"].CellTemplate = new TSDataGridViewProcessCell();
            }

            if (grdMain.Columns.Contains("DetailGathingStatusProcess"))
            {
                grdMain.Columns["DetailGathingStatusProcess"].CellTemplate = new TSDataGridViewProcessCell();
            }

            if (grdMain.Columns.Contains("RequireProcess"))
            {
                grdMain.Columns["RequireProcess"].CellTemplate = new TSDataGridViewProcessCell();
            }

            // AllowProduceTime2 stays visible only with the PMC manager permission.
            if (grdMain.Columns.Contains("AllowProduceTime2"))
            {
                if (!ApplicationPermission.App_PMCManager)
                {
                    grdMain.Columns["AllowProduceTime2"].Visible = false;
                }
            }

            if (grdMain.Columns.Contains("FinishPercent"))
            {
                grdMain.Columns["FinishPercent"].CellTemplate = new TSDataGridViewProcessCell();
            }

            // The date columns are toggled only when all five are present, and exactly one of them
            // can be visible, chosen by DateType.
            if (grdMain.Columns.Contains("BillDate") && grdMain.Columns.Contains("PlannedTime") && grdMain.Columns.Contains("ProduceCompleteTime")
                && grdMain.Columns.Contains("InStockTime") && grdMain.Columns.Contains("OutStockTime"))
            {
                grdMain.Columns["BillDate"].Visible = DateType == "BillDate";
                grdMain.Columns["PlannedTime"].Visible = DateType == "PlannedTime";
                grdMain.Columns["ProduceCompleteTime"].Visible = DateType == "ProduceCompleteTime";
                grdMain.Columns["InStockTime"].Visible = DateType == "InStockTime";
                //发货时间
                grdMain.Columns["OutStockTime"].Visible = DateType == "OutStockTime";
            }

            //看看该版本是否是带序列号管理的
            if (grdMain.Columns.Contains("IsCreateSN"))
            {
                // IsCreateSN is hidden unless the SN manager permission is held.
                if (!ApplicationPermission.App_SNManager)
                {
                    grdMain.Columns["IsCreateSN"].Visible = false;
                }
            }

            //看看该版本是否是带生产管控的
            if (Settings.NeedWebRegister)
            {
                // LockCalculate is hidden only when web registration is required and this
                // permission is also missing; either condition alone leaves the column visible.
                if (!ApplicationPermission.RENVATORGreen_SNManager)
                {
                    if (grdMain.Columns.Contains("LockCalculate"))
                    {
                        grdMain.Columns["LockCalculate"].Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Order matters: the base binds the view first; the list view then gets the data, the
        /// refresh flag is set, and progress values are loaded from the grid's new DataSource,
        /// which LoadProcessValues reads.
        /// </summary>
        protected override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, System.Collections.Generic.List<System.Data.DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            // dvResult.Table is the whole underlying table, so the customer list sees every row of
            // it, whatever filter the view applies.
            customerListView.CustomerInfo = dvResult.Table;
            customerListView.BuildListView();
            isDataSourceRefreshed = true;
            // Must run after the base call, because LoadProcessValues collects detail IDs from the
            // grid's current DataSource.
            LoadProcessValues();
        }

        /// 客户列表的Filter被修改后，触发的事件。
        private void CustomerListView_QueryFilter(object sender, Controls.CustomerListViewModel.CirterialArgs e)
        {
            // Runs the query with the list view's new filter, and reports any error through
            // DealWithError.
            try
            {
                // The override is set before PerformQuery, so that anything reading
                // CustomerListViewCriteria during the query gets the new filter string.
                CustomerListViewCriteria = e.CirterialFilterString;
                ((SMInvoiceHeader4Simple_Query)Presentation).PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                // Reset in finally, even when the query throws, so later reads fall back to the
                // list view's own filter.
                CustomerListViewCriteria = "";
            }
        }

        /// <summary>
        /// 当前选中的客户查询条件。
        /// </summary>
        public string CustomerListViewCriteria
        {
            // Only the exact empty string falls back to the list view; any other value, including
            // null, is returned as it is.
            get
            {
                if (customerListViewCriteria == "")
                    return (string)customerListView.CriterialFilterString;
                else
                    return customerListViewCriteria;
            }
            set
            {
                customerListViewCriteria = value;
            }
        }

        /// <summary>
        /// Sets Cnacel on every status message event this receives, whatever the message type.
        /// </summary>
        private void Result_ShowStatusMessage(object sender, StatusMessageArgs e)
        {
            try
            {
                e.Cnacel = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Shows a fixed legend explaining the row colors whenever a current cell exists; it
        /// returns quietly when the current cell is cleared.
        /// </summary>
        private void grdMain_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (grdMain.CurrentCell == null)
                    return;
                RequestPage.ShowStatusMessage("颜色/状态：白底黑字/保存；绿/已审核；橙/已确认；天蓝/允许生产；白底灰字/已结单", StatusMessageType.Information);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Runs for each cell being formatted. It reads the row's status columns on every call,
        /// picks a foreground color by priority, and then applies per-column adjustments keyed on
        /// DataPropertyName.
        /// </summary>
        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Header cells arrive with negative indices and have no data row, so they are
                // skipped.
                if (e.ColumnIndex < 0)
                    return;
                if (e.RowIndex < 0)
                    return;

                // A value that is empty after trimming counts as "0"; any other text, such as "1"
                // or "2", counts as set.
                string allowProduce;
                if (grdMain["IsAllowProduce", e.RowIndex].Value.ToString().TrimEnd() != "")
                    allowProduce = grdMain["IsAllowProduce", e.RowIndex].Value.ToString().TrimEnd();
                else
                    allowProduce = "0";

                string approveStatus;
                if (grdMain["ApproveStatus", e.RowIndex].Value.ToString().TrimEnd() != "")
                    approveStatus = grdMain["ApproveStatus", e.RowIndex].Value.ToString().TrimEnd();
                else
                    approveStatus = "0";

                string billVersionDone;
                if (grdMain["BillVersionDone", e.RowIndex].Value.ToString().TrimEnd() != "")
                    billVersionDone = grdMain["BillVersionDone", e.RowIndex].Value.ToString().TrimEnd();
                else
                    billVersionDone = "0";

                // DBNull.ToString() is empty, so a null IsCompleted or IsCanceled is false without
                // calling Convert.ToBoolean.
                bool isCompleted = grdMain["IsCompleted", e.RowIndex].Value.ToString().TrimEnd() != ""
                    && Convert.ToBoolean(grdMain["IsCompleted", e.RowIndex].Value);
                bool isCanceled = grdMain["IsCanceled", e.RowIndex].Value.ToString().TrimEnd() != ""
                    && Convert.ToBoolean(grdMain["IsCanceled", e.RowIndex].Value);

                // Priority goes canceled (light gray), completed (gray), allowed to produce (dark
                // blue), approved (dark orange), version done (green); a row that is both approved
                // and allowed to produce shows dark blue, and a row with no flags keeps the
                // default color.
                if (isCanceled)
                {
                    e.CellStyle.ForeColor = Color.LightGray;
                }
                else if (isCompleted)
                {
                    e.CellStyle.ForeColor = Color.Gray;
                }
                else if (allowProduce != "0")
                {
                    e.CellStyle.ForeColor = Color.DarkBlue;
                }
                else if (approveStatus != "0")
                {
                    e.CellStyle.ForeColor = Color.DarkOrange;
                }
                else if (billVersionDone != "0")
                {
                    e.CellStyle.ForeColor = Color.Green;
                }

                // Runs after the status chain, so it overrides that color: a positive modify
                // status turns the text red, and otherwise a closed row turns light gray.
                if (grdMain["DetailModifyStatus", e.RowIndex].Value != DBNull.Value)
                {
                    short modifyStatus = Convert.ToInt16(grdMain["DetailModifyStatus", e.RowIndex].Value);
                    bool isClosed = grdMain["IsClosed", e.RowIndex].Value != DBNull.Value && Convert.ToBoolean(grdMain["IsClosed", e.RowIndex].Value);
                    if (modifyStatus > 0)
                    {
                        e.CellStyle.ForeColor = Color.Red;
                    }
                    else if (isClosed)
                    {
                        e.CellStyle.ForeColor = Color.LightGray;
                    }
                }

                // Formatting matches columns by DataPropertyName, while the click and
                // value-changed handlers match by column Name.
                string columnName = grdMain.Columns[e.ColumnIndex].DataPropertyName;

                //入库、出货进度Process
                if (columnName.Equals("InStockProcess") || columnName.Equals("OutStockProcess"))
                {
                    // The as-cast leaves stockCell null when the column does not use the process
                    // template, and the null check then skips it; stock progress shows a bar with
                    // whole-number text.
                    TSDataGridViewProcessCell stockCell = grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                    if (stockCell != null)
                    {
                        stockCell.IsDisplayProcess = true;
                        stockCell.FormatString = "0";
                    }
                }

                if (columnName.Equals("GathingStatusProcess"))
                {
                    TSDataGridViewProcessCell gathingCell = grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                    // When TSDataGridViewAlternatingEventArgs reports the row the same as the one
                    // above, the bar is turned off, so a run of such rows shows it only on its
                    // first row.
                    bool isSameAsPrevious = false;
                    if (e.RowIndex > 0)
                    {
                        DataRowView previousRowView = grdMain.Rows[e.RowIndex - 1].DataBoundItem as DataRowView;
                        DataRowView currentRowView = grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;
                        isSameAsPrevious = new TSDataGridViewAlternatingEventArgs(previousRowView.Row, currentRowView.Row).IsSame;
                    }
                    if (gathingCell != null && !isSameAsPrevious)
                    {
                        gathingCell.IsDisplayProcess = true;
                        gathingCell.FormatString = "0.00";
                    }
                    else
                    {
                        gathingCell.IsDisplayProcess = false;
                    }
                }

                // Detail-level gathering progress is shown on every row, with two decimals.
                if (columnName.Equals("DetailGathingStatusProcess"))
                {
                    TSDataGridViewProcessCell detailGathingCell = grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                    if (detailGathingCell != null)
                    {
                        detailGathingCell.IsDisplayProcess = true;
                        detailGathingCell.FormatString = "0.00";
                    }
                }

                if (columnName.Equals("RequireProcess"))
                {
                    TSDataGridViewProcessCell requireCell = grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                    if (requireCell != null)
                    {
                        requireCell.IsDisplayProcess = true;
                        requireCell.FormatString = "0";
                        // The painting handler is removed before it is added on every format
                        // pass, so the cell keeps a single subscription.
                        requireCell.TSProcessPainting -= RequireProcess_Painting;
                        requireCell.TSProcessPainting += RequireProcess_Painting;
                    }
                }

                // In these flag columns, a value of exactly "1" gets a honeydew background and any
                // other non-null value gets dark gray.
                if (columnName.Equals("IsAllowProduce") || columnName.Equals("IsPlanned") || columnName.Equals("IsCalculateMeterial")
                    || columnName.Equals("IsCompleted") || columnName.Equals("IsCreateSN"))
                {
                    TSDataGridViewTextBoxCell flagCell = grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewTextBoxCell;
                    if (flagCell != null && flagCell.Value != null)
                    {
                        if (flagCell.Value.ToString() == "1")
                            e.CellStyle.BackColor = Color.Honeydew;
                        else
                            e.CellStyle.BackColor = Color.DarkGray;
                    }
                }

                // IsIned holds "done/total" text; the cell is honeydew when there are exactly two
                // parts and the first is above zero, so "3/10" is honeydew and "0/10" or "7" is
                // dark gray.
                if (columnName.Equals("IsAllIned"))
                {
                    string isIned = grdMain.Rows[e.RowIndex].Cells["IsIned"].Value.ToString();
                    if (grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] is TSDataGridViewTextBoxCell && isIned != "")
                    {
                        string[] inedQtys = isIned.Split('/');
                        bool hasIned = false;
                        if (inedQtys.Length == 2 && !string.IsNullOrEmpty(inedQtys[0]) && Convert.ToInt32(inedQtys[0]) > 0)
                        {
                            hasIned = true;
                        }
                        e.CellStyle.BackColor = hasIned ? Color.Honeydew : Color.DarkGray;
                    }
                }

                // The same rule as IsAllIned, read from the IsOuted text.
                if (columnName.Equals("IsAllOuted"))
                {
                    string isOuted = grdMain.Rows[e.RowIndex].Cells["IsOuted"].Value.ToString();
                    if (grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] is TSDataGridViewTextBoxCell && isOuted != "")
                    {
                        string[] outedQtys = isOuted.Split('/');
                        bool hasOuted = false;
                        if (outedQtys.Length == 2 && !string.IsNullOrEmpty(outedQtys[0]) && Convert.ToInt32(outedQtys[0]) > 0)
                        {
                            hasOuted = true;
                        }
                        e.CellStyle.BackColor = hasOuted ? Color.Honeydew : Color.DarkGray;
                    }
                }

                // IsPlanned also matches the flag rule above; this extra green foreground applies
                // only when the cell is a process cell whose value is "1".
                if (columnName.Equals("IsPlanned"))
                {
                    TSDataGridViewProcessCell plannedCell = grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                    if (plannedCell != null && plannedCell.Value != null && plannedCell.Value.ToString() == "1")
                    {
                        e.CellStyle.ForeColor = Color.Green;
                    }
                }

                // Shows elapsed days against LimitTime, counted from the day production was
                // allowed; the cell is blanked when there is no allow-produce time.
                if (columnName.Equals("LimitTimeProcess"))
                {
                    if (grdMain["AllowProduceTime2", e.RowIndex].Value.ToString() == "")
                    {
                        e.Value = "";
                        // Returning here also skips the later steps for this cell, including the
                        // Z_Select read-only rule and the one-time grid invalidation.
                        return;
                    }

                    int limitTime = grdMain["LimitTime", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt32(grdMain["LimitTime", e.RowIndex].Value);
                    DateTime allowProduceTime = Convert.ToDateTime(grdMain["AllowProduceTime2", e.RowIndex].Value);
                    int inStockStatus = grdMain["InStockStatus", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt32(grdMain["InStockStatus", e.RowIndex].Value);
                    // Converting to a "yyyy-MM-dd" string and back drops the time of day, so only
                    // whole calendar days are compared.
                    allowProduceTime = Convert.ToDateTime(allowProduceTime.ToString("yyyy-MM-dd"));

                    TimeSpan passedTime;
                    // InStockStatus 2 measures up to the invoice's in-stock date; any other status
                    // measures up to today.
                    if (inStockStatus == 2)
                    {
                        // A missing in-stock time falls back to now, which makes it the same as
                        // the today branch.
                        DateTime inStockTime = grdMain["InvoiceInStockTime", e.RowIndex].Value == DBNull.Value ? DateTime.Now : Convert.ToDateTime(grdMain["InvoiceInStockTime", e.RowIndex].Value);
                        inStockTime = Convert.ToDateTime(inStockTime.ToString("yyyy-MM-dd"));
                        passedTime = inStockTime - allowProduceTime;
                    }
                    else
                    {
                        passedTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")) - allowProduceTime;
                    }
                    // One day is added so that the start day itself counts. For example, if
                    // production was allowed four days ago, 4 days have passed and 5 are used.
                    TimeSpan usedTime = passedTime.Add(new TimeSpan(1, 0, 0, 0, 0));

                    // Once used days reach the limit, the text turns red and gets (limit minus
                    // used) appended, which is zero or negative: limit 5 with 7 used appends "-2".
                    if (limitTime <= usedTime.Days && e.Value.ToString() != "")
                    {
                        //超时显示红色
                        e.CellStyle.ForeColor = Color.Red;
                        e.Value = string.Concat(e.Value, "   ", (limitTime - usedTime.Days).ToString());
                    }
                    else if (e.Value.ToString() != "")
                    {
                        // Under the limit, the text is replaced by "used\limit"; the C# literal
                        // "\\" is a single backslash, so 5 used of 7 reads "5\7".
                        e.Value = usedTime.Days.ToString() + "\\" + limitTime;
                    }
                }

                // Completion percentage is drawn as a bar with whole-number text whenever the cell
                // has a value.
                if (columnName.Equals("FinishPercent"))
                {
                    TSDataGridViewProcessCell finishCell = grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                    if (finishCell.Value != null)
                    {
                        finishCell.IsDisplayProcess = true;
                        finishCell.FormatString = "0";
                    }
                }

                // Button text for rows that have a detail ID: planned rows show their procedure
                // chain, and unplanned rows show "未派单". The same text goes into both
                // CellButtonText and Value.
                if (columnName.Equals("ButtonAction") || columnName.Equals("NewButtonAction"))
                {
                    int invoiceDetailID = grdMain["InvoiceDetailID", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt32(grdMain["InvoiceDetailID", e.RowIndex].Value);
                    // Rows without a detail ID return here, which skips every step further down
                    // for that cell.
                    if (invoiceDetailID == 0)
                        return;

                    bool isPlanned = grdMain["IsPlanned", e.RowIndex].Value == DBNull.Value ? false : Convert.ToBoolean(grdMain["IsPlanned", e.RowIndex].Value);
                    TSDataGridViewTextBoxCell buttonCell = grdMain[e.ColumnIndex, e.RowIndex] as TSDataGridViewTextBoxCell;
                    // GetWorkProcedureText rewrites processValueView.RowFilter on each call, so
                    // any earlier filter on the shared view is lost.
                    string buttonText = isPlanned ? GetWorkProcedureText(grdMain["InvoiceDetailID", e.RowIndex].Value.ToString()) : "未派单";
                    buttonCell.CellButtonText = buttonText;
                    buttonCell.Value = buttonText;
                }

                // The picture button gets its label only for item types 30 and 40; the cell is
                // made read-only for every other type.
                if (columnName.Equals("ButtonActionPic"))
                {
                    // A DBNull ItemType is replaced by 0 before conversion, so such rows take the
                    // read-only branch.
                    int itemType = Convert.ToInt32(grdMain["ItemType", e.RowIndex].Value == DBNull.Value ? (object)0 : grdMain["ItemType", e.RowIndex].Value);
                    TSDataGridViewTextBoxCell picCell = grdMain[e.ColumnIndex, e.RowIndex] as TSDataGridViewTextBoxCell;
                    if (itemType == 30 || itemType == 40)
                    {
                        picCell.CellButtonText = "查看图片";
                    }
                    else
                    {
                        picCell.ReadOnly = true;
                    }
                }

                // Rows that have no customer ID cannot have their selection box ticked.
                if (grdMain["CustomerNCodeID", e.RowIndex].Value == DBNull.Value)
                {
                    grdMain["Z_Select", e.RowIndex].ReadOnly = true;
                }

                // After a data source change, the first formatted cell invalidates the whole grid
                // once, so all cells repaint with the newly loaded progress values; clearing the
                // flag stops this from repeating.
                if (isDataSourceRefreshed)
                {
                    grdMain.Invalidate();
                    isDataSourceRefreshed = false;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Handles clicks on the stock progress, serial quantity and calculation cells, and ignores
        /// header cells and rows without a detail ID. It dispatches on the column Name.
        /// </summary>
        private void grdMain_ProcessCellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                    return;
                long invoiceDetailID = (grdMain["InvoiceDetailID", e.RowIndex].Value == DBNull.Value) ? 0 : Convert.ToInt32(grdMain["InvoiceDetailID", e.RowIndex].Value);
                if (invoiceDetailID == 0)
                    return;
                string columnName = grdMain.Columns[e.ColumnIndex].Name;

                // The in-stock popup opens only for planned rows; with the SN manager permission
                // it works on the row's serial list, otherwise it gets the row itself.
                if (columnName == "InStockProcess")
                {
                    if (grdMain["IsPlanned", e.RowIndex].Value != DBNull.Value && Convert.ToBoolean(grdMain["IsPlanned", e.RowIndex].Value))
                    {
                        if (ApplicationPermission.App_SNManager)
                        {
                            List<string> sns;
                            DataGridViewRow row = grdMain.Rows[e.RowIndex];
                            // The serial list is created the first time it is needed and kept in
                            // Tag, so the in-stock popup, the out-stock popup and
                            // GetPlanOutStockSN all share the same list object.
                            if (row.Tag == null)
                            {
                                sns = new List<string>();
                                row.Tag = sns;
                            }
                            else
                                sns = row.Tag as List<string>;

                            DataGridViewCell cell = grdMain[e.ColumnIndex, e.RowIndex];
                            // The grid's origin is converted to screen coordinates, and the popup
                            // is placed at the clicked cell's right edge.
                            Point location = grdMain.Parent.PointToScreen(new Point(grdMain.Location.X, grdMain.Location.Y));
                            SNInStockBillNew inStockBill = new SNInStockBillNew(invoiceDetailID, sns, (TSDataGridViewTextBoxCell)cell, grdMain.Rows[e.RowIndex]);
                            TSPopupContainer popup = new TSPopupContainer(grdMain, inStockBill);
                            inStockBill.mPopup = popup;
                            int x1 = grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).X;
                            int y1 = grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Y;
                            // For example, a grid origin at screen (100,200) and a cell rectangle
                            // at X 50, Y 30, width 80 puts the popup at (230,230).
                            popup.Show(new Point(location.X + x1 + grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Width, location.Y + y1));
                        }
                        else
                        {
                            Point location = grdMain.Parent.PointToScreen(new Point(grdMain.Location.X, grdMain.Location.Y));
                            SNInStockBill inStockBill = new SNInStockBill(grdMain.Rows[e.RowIndex]);
                            inStockBill.Tag = grdMain.Rows[e.RowIndex];
                            TSPopupContainer popup = new TSPopupContainer(grdMain, inStockBill);
                            inStockBill.mPopup = popup;
                            inStockBill.mgrdMain = grdMain;
                            int x1 = grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).X;
                            int y1 = grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Y;
                            popup.Show(new Point(location.X + x1 + grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Width, location.Y + y1));
                            // Focus moves into the popup after it is shown.
                            inStockBill.FocusFirstControl();
                        }
                    }
                }
                else if (columnName == "OutStockProcess")
                {
                    if (grdMain["IsPlanned", e.RowIndex].Value != DBNull.Value && Convert.ToBoolean(grdMain["IsPlanned", e.RowIndex].Value))
                    {
                        if (ApplicationPermission.App_SNManager)
                        {
                            List<string> sns;
                            DataGridViewRow row = grdMain.Rows[e.RowIndex];
                            if (row.Tag == null)
                            {
                                sns = new List<string>();
                                row.Tag = sns;
                            }
                            else
                                sns = row.Tag as List<string>;

                            DataGridViewCell cell = grdMain[e.ColumnIndex, e.RowIndex];
                            Point location = grdMain.Parent.PointToScreen(new Point(grdMain.Location.X, grdMain.Location.Y));
                            SNOutStockPlan outStockPlan = new SNOutStockPlan(invoiceDetailID, sns, (TSDataGridViewTextBoxCell)cell, grdMain.Rows[e.RowIndex]);
                            // The check handler is attached to each out-stock plan popup created,
                            // so ticking a serial there can tick the row's Z_Select.
                            outStockPlan.TSItemChecked += OutStockPlan_ItemChecked;
                            TSPopupContainer popup = new TSPopupContainer(grdMain, outStockPlan);
                            outStockPlan.mPopup = popup;
                            int x1 = grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).X;
                            int y1 = grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Y;
                            popup.Show(new Point(location.X + x1 + grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Width, location.Y + y1));
                        }
                        else
                        {
                            Point location = grdMain.Parent.PointToScreen(new Point(grdMain.Location.X, grdMain.Location.Y));
                            SNOutStockBill outStockBill = new SNOutStockBill(grdMain.Rows[e.RowIndex]);
                            outStockBill.Tag = grdMain.Rows[e.RowIndex];
                            TSPopupContainer popup = new TSPopupContainer(grdMain, outStockBill);
                            outStockBill.mPopup = popup;
                            outStockBill.mgrdMain = grdMain;
                            int x1 = grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).X;
                            int y1 = grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Y;
                            popup.Show(new Point(location.X + x1 + grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Width, location.Y + y1));
                            outStockBill.FocusFirstControl();
                        }
                    }
                }
                else if (columnName == "SNQty")
                {
                    // The serial print popup opens for any row with a detail ID; unlike the stock
                    // popups, it does not check IsPlanned.
                    Point location = grdMain.Parent.PointToScreen(new Point(grdMain.Location.X, grdMain.Location.Y));
                    SNPrintBill printBill = new SNPrintBill(grdMain.Rows[e.RowIndex]);
                    TSPopupContainer popup = new TSPopupContainer(grdMain, printBill);
                    printBill.mPopup = popup;
                    printBill.mgrdMain = grdMain;
                    int x1 = grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).X;
                    int y1 = grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Y;
                    popup.Show(new Point(location.X + x1 + grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Width, location.Y + y1));
                    printBill.FocusFirstControl();
                }
                else if (columnName == "LockCalculate")
                {
                    // The calculation branch has its own try block, so its errors are reported
                    // here before control returns to the outer handler.
                    try
                    {
                        string bomHeaderID = grdMain["BOMHeaderID", e.RowIndex].Value.ToString().TrimEnd();
                        string bomDoorHeaderID = grdMain["BOMDoorHeaderID", e.RowIndex].Value.ToString().TrimEnd();
                        string itemNCodeID = grdMain["ItemNCodeID", e.RowIndex].Value.ToString().TrimEnd();
                        string wpDoorInfoID = grdMain["InvoiceDetailWPDoorInfoID", e.RowIndex].Value.ToString().TrimEnd();
                        string invoiceNo = grdMain["InvoiceNo", e.RowIndex].Value.ToString().TrimEnd();
                        string detailID = grdMain["InvoiceDetailID", e.RowIndex].Value.ToString().TrimEnd();

                        // Needs both an invoice number and IsAllowProduce; the second missing
                        // shows the "该订单未确认并算料" message.
                        if (invoiceNo == "")
                            return;

                        bool isAllowProduce = grdMain["IsAllowProduce", e.RowIndex].Value != DBNull.Value && Convert.ToBoolean(grdMain["IsAllowProduce", e.RowIndex].Value);
                        if (!isAllowProduce)
                        {
                            WinFunction.ShowErrorMessage("该订单未确认并算料");
                            return;
                        }

                        // The permission is checked before any rows or selection state are
                        // gathered.
                        PerformVerifyPermission.VerifyPermissionDirect(10001, "btnMeterial");

                        // Every grid row that has a detail ID is handed to the dialog as its
                        // underlying DataRow.
                        List<DataRow> listDataRows = new List<DataRow>();
                        for (int n = 0; n < grdMain.Rows.Count; n++)
                        {
                            if (grdMain["InvoiceDetailID", n].Value.ToString() != "")
                            {
                                listDataRows.Add(((DataRowView)grdMain.Rows[n].DataBoundItem).Row);
                            }
                        }

                        List<long> lstSelected;
                        // The ticked detail IDs are saved before the dialog opens, and
                        // SetOriginalRowsSelected ticks them again by InvoiceDetailID after the
                        // re-query.
                        ReadSelectRows(out lstSelected);
                        BeforeRefreshResult();

                        // The bill status is worked out from the clicked row's bound DataRow and
                        // passed to the dialog as a string.
                        BillStatus billStatus = TSBillStatus.GetBillStatus(((DataRowView)grdMain.Rows[e.RowIndex].DataBoundItem).Row);

                        // The StringDict is filled through its Dictionary<string,string> view:
                        // edit mode, the invoice number as parent key, the detail ID as key, and
                        // the BOM and door identifiers.
                        StringDict smParms = new StringDict();
                        Dictionary<string, string> parmDict = smParms;
                        parmDict.Add("_PageStatus", "_Edit");
                        parmDict.Add("_ParentPKeyValue", invoiceNo);
                        parmDict.Add("BillStatus", billStatus.ToString());
                        parmDict.Add("_PKeyValue", detailID);
                        parmDict.Add((string)u.bg.jbj, (string)u.bg.jbk);
                        parmDict.Add("ItemNCodeID", itemNCodeID);
                        parmDict.Add("BOMHeaderID", bomHeaderID);
                        parmDict.Add("BOMDoorHeaderID", bomDoorHeaderID);
                        parmDict.Add("InvoiceDetailWPDoorInfoID", wpDoorInfoID);

                        // The dialog opens read-only and modal; the query runs again after it
                        // closes, so changes made through it show in the grid.
                        SMBOMDoorDetailCustomer smBOMDoorDetailCustomer = new SMBOMDoorDetailCustomer(smParms, listDataRows);
                        smBOMDoorDetailCustomer.ParmIsReadOnly = true;
                        RequestPage.ShowDialogPage((IPageApp)smBOMDoorDetailCustomer);

                        ((PresentationQuery)Presentation).PerformQuery();
                        SetOriginalRowsSelected(lstSelected);
                        AfterRefreshResult();
                    }
                    catch (Exception ex)
                    {
                        WinFunction.DealWithError(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// When an edit is committed, OutStockDescription is saved at once, and IsPlanOutStockAll
        /// ticks Z_Select and merges in the detail's serials that have not been shipped.
        /// </summary>
        private void grdMain_CellEditCommitted(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                    return;

                long invoiceDetailID = (grdMain["InvoiceDetailID", e.RowIndex].Value == DBNull.Value) ? 0 : Convert.ToInt32(grdMain["InvoiceDetailID", e.RowIndex].Value);
                if (invoiceDetailID == 0) return;

                string columnName = grdMain.Columns[e.ColumnIndex].Name;

                if (columnName == "OutStockDescription")
                {
                    SaveOutStockDescription(e.RowIndex, invoiceDetailID);
                }
                else if (columnName == "IsPlanOutStockAll")
                {
                    DataGridViewRow row = grdMain.Rows[e.RowIndex];

                    try
                    {
                        // Detached while Z_Select is written, so grdMain_CellValueChanged does not
                        // run its Z_Select branch for this write.
                        grdMain.CellValueChanged -= grdMain_CellValueChanged;

                        List<string> sns;
                        if (row.Tag == null)
                        {
                            sns = new List<string>();
                            row.Tag = sns;
                        }
                        else
                            sns = row.Tag as List<string>;

                        grdMain["Z_Select", e.RowIndex].Value = 1;

                        // View query 1013300 returns the serial codes whose SNOuStockStatus is 0
                        // for this detail ID.
                        DataView dvCheck = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1013300, "SNOuStockStatus=0 and InvoiceDetailID=" + invoiceDetailID);
                        foreach (DataRowView drv in dvCheck)
                        {
                            // Codes already in the row's list are skipped, so committing the edit
                            // twice does not add duplicates.
                            if (sns.Contains(drv["SNCode"].ToString()))
                                continue;
                            sns.Add(drv["SNCode"].ToString());
                        }
                    }
                    finally
                    {
                        // Reattached in finally, so a failed query does not leave the
                        // value-changed handler detached.
                        grdMain.CellValueChanged += grdMain_CellValueChanged;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Sends one detail's out-stock description to stored procedure 1000138, together with the
        /// session ID and login name; a DBNull description is sent as the empty string, and the
        /// returned view and dataset are not read.
        /// </summary>
        private void SaveOutStockDescription(int rowIndex, long invoiceDetailID)
        {
            string outStockDescription = grdMain["OutStockDescription", rowIndex].Value == DBNull.Value ?
                "" : grdMain["OutStockDescription", rowIndex].Value.ToString();

            // A one-row parameter table whose column names and types are the procedure's inputs.
            DataTable dt = new DataTable();
            dt.Columns.Add("SessionID", typeof(long));
            dt.Columns.Add("LoginName", typeof(string));
            dt.Columns.Add("InvoiceDetailID", typeof(long));
            dt.Columns.Add("OutStockDescription", typeof(string));

            DataRow dr = dt.NewRow();
            dr["SessionID"] = Settings.SessionID;
            dr["LoginName"] = Settings.LoginName;
            dr["InvoiceDetailID"] = invoiceDetailID;
            dr["OutStockDescription"] = outStockDescription;

            dt.Rows.Add(dr);
            dt.AcceptChanges();

            DataView dvResult = null;
            DataSet dsReturn = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000138, dt, ref dvResult, ref dsReturn);
        }

        /// <summary>
        /// A click on a gathering column opens a new receive bill prefilled from this row; a click
        /// on any other column opens the invoice edit page, with next and previous navigation over
        /// the grid's invoices.
        /// </summary>
        private void grdMain_GathingCellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex < 0)
                    return;
                if (e.RowIndex < 0)
                    return;

                string invoiceNo = grdMain["InvoiceNo", e.RowIndex].Value.ToString().TrimEnd();
                // Rows without an invoice number ignore the click.
                if (invoiceNo == "")
                    return;

                // The columns are matched by index, and each is checked with Contains first,
                // because either gathering column may be absent.
                if ((grdMain.Columns.Contains("GathingStatusProcess") && e.ColumnIndex == grdMain.Columns["GathingStatusProcess"].Index) || (grdMain.Columns.Contains("DetailGathingStatusProcess") && e.ColumnIndex == grdMain.Columns["DetailGathingStatusProcess"].Index))
                {
                    // Needs operation code "M24.M"; without it, the click is cancelled with a
                    // message.
                    if (!PerformVerifyPermission.VerifyHasPermissionByOptCode("M24.M"))
                    {
                        WinFunction.ShowErrorMessage("该账户没有[收款单]权限，操作被取消");
                        return;
                    }

                    bool isAllowProduce = grdMain["IsAllowProduce", e.RowIndex].Value == DBNull.Value ? false : Convert.ToBoolean(grdMain["IsAllowProduce", e.RowIndex].Value);
                    if (!isAllowProduce)
                    {
                        WinFunction.ShowErrorMessage("该订单未确认并算料，不能进行收款");
                        return;
                    }

                    // A non-negative unreceived amount becomes the amount to receive, and a
                    // negative one becomes the refund: -150 gives a refund of 150 and 0 to
                    // receive.
                    decimal shouldReceiveAmount = 0;
                    decimal refundAmount = 0;
                    decimal unReceivedAmount = grdMain["UnOriginalGenReceivedAmount", e.RowIndex].Value == DBNull.Value ? decimal.Zero : Convert.ToDecimal(grdMain["UnOriginalGenReceivedAmount", e.RowIndex].Value);
                    long customerNCodeID = grdMain["CustomerNCodeID", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt64(grdMain["CustomerNCodeID", e.RowIndex].Value);
                    if (unReceivedAmount >= decimal.Zero)
                        shouldReceiveAmount = unReceivedAmount;
                    else
                        refundAmount = Math.Abs(unReceivedAmount);

                    // The table keeps its columns across clicks, but its rows are cleared every
                    // time, so it holds only the invoice clicked last when UIReady imports it.
                    if (receiveDataTable == null)
                        receiveDataTable = new DataTable();
                    if (!receiveDataTable.Columns.Contains("ReceiveDetailType"))
                        receiveDataTable.Columns.Add("ReceiveDetailType", typeof(int));
                    if (!receiveDataTable.Columns.Contains("InvoiceNo"))
                        receiveDataTable.Columns.Add("InvoiceNo", typeof(long));
                    if (!receiveDataTable.Columns.Contains("InvoiceName"))
                        receiveDataTable.Columns.Add("InvoiceName", typeof(string));
                    if (!receiveDataTable.Columns.Contains("BillDate"))
                        receiveDataTable.Columns.Add("BillDate", typeof(DateTime));
                    if (!receiveDataTable.Columns.Contains("OriginalInvoiceAmount"))
                        receiveDataTable.Columns.Add("OriginalInvoiceAmount", typeof(decimal));
                    if (!receiveDataTable.Columns.Contains("OriginalDetailReceivedAmount"))
                        receiveDataTable.Columns.Add("OriginalDetailReceivedAmount", typeof(decimal));
                    if (!receiveDataTable.Columns.Contains("OriginalUnReceivedAmount"))
                        receiveDataTable.Columns.Add("OriginalUnReceivedAmount", typeof(decimal));
                    if (!receiveDataTable.Columns.Contains("OriginalRealReceiveAmount"))
                        receiveDataTable.Columns.Add("OriginalRealReceiveAmount", typeof(decimal));
                    if (!receiveDataTable.Columns.Contains("OtherReceiveNo"))
                        receiveDataTable.Columns.Add("OtherReceiveNo", typeof(decimal));

                    receiveDataTable.Rows.Clear();
                    DataRow dr = receiveDataTable.NewRow();
                    // Detail type 1 marks the row as a receive line for this invoice.
                    dr["ReceiveDetailType"] = 1;
                    dr["InvoiceNo"] = grdMain["InvoiceNo", e.RowIndex].Value;
                    dr["InvoiceName"] = grdMain["InvoiceName", e.RowIndex].Value;
                    dr["BillDate"] = grdMain["BillDate", e.RowIndex].Value;
                    dr["OriginalInvoiceAmount"] = grdMain["OriginalInvoiceAmount", e.RowIndex].Value;
                    // A blank received amount is stored as 0 rather than DBNull.
                    dr["OriginalDetailReceivedAmount"] = grdMain["OriginalGenReceivedAmount", e.RowIndex].Value.ToString().TrimEnd() == "" ? (object)0 : grdMain["OriginalGenReceivedAmount", e.RowIndex].Value;
                    dr["OriginalUnReceivedAmount"] = grdMain["UnOriginalGenReceivedAmount", e.RowIndex].Value;
                    // The real receive amount starts equal to the whole unreceived amount.
                    dr["OriginalRealReceiveAmount"] = grdMain["UnOriginalGenReceivedAmount", e.RowIndex].Value;
                    dr["OtherReceiveNo"] = DBNull.Value;
                    receiveDataTable.Rows.Add(dr);
                    receiveDataTable.AcceptChanges();

                    string moduleLog;
                    // The module log is taken from the page parameters when present, and otherwise
                    // defaults to "订单管理".
                    if (((Dictionary<string, string>)PageParms).ContainsKey("_ModuleLog"))
                        moduleLog = ((Dictionary<string, string>)PageParms)["_ModuleLog"];
                    else
                        moduleLog = "订单管理";

                    // The first element is the page ID, and the rest are key/value pairs; "_Add"
                    // opens a new receive bill for this customer.
                    string[] urlParams = new string[]
                    {
                        "30009",
                        "_ModuleLog", moduleLog,
                        "_BizObjID", "10010",
                        "CustomerNCodeID", customerNCodeID.ToString(),
                        "IsFromReceive", "1",
                        "OriginalShouldReceiveAmount", shouldReceiveAmount.ToString().TrimEnd(),
                        "OriginalRefundAmount", refundAmount.ToString().TrimEnd(),
                        "OriginalCurrencyReceiveAmount", unReceivedAmount.ToString().TrimEnd(),
                        "_PageStatus", "_Add"
                    };
                    // The UIReady handler is attached before the modal dialog is shown, so the
                    // prefilled row is imported once the page's edit presentation is ready.
                    UIBill receivePage = (UIBill)RequestPage.GetPageByURLParams(urlParams);
                    ((PresentationEdit)receivePage.EditPresentation).UIReady += EditPresentation_UIReady;
                    RequestPage.ShowDialogPage((IPageApp)receivePage);
                    ((PresentationQuery)Presentation).PerformQuery();
                }
                else
                {
                    // Any other column opens the invoice, after the OpenView permission check on
                    // business object 10000.
                    PerformVerifyPermission.VerifyPermissionDirect(10000, "OpenView");

                    // Builds a comma-joined list of distinct invoice numbers in grid order, plus
                    // the position of the clicked one: rows A,A,B,C,B with B clicked give "A,B,C"
                    // and index 1.
                    string invoiceNoSeq = "";
                    int invoiceNoSeqIndex = 0;
                    List<string> invoiceNos = new List<string>();
                    int seqIndex = 0;
                    for (int i = 0; i < grdMain.Rows.Count; i++)
                    {
                        string rowInvoiceNo = grdMain["InvoiceNo", i].Value.ToString();
                        if (rowInvoiceNo == "")
                            continue;
                        if (invoiceNos.Contains(rowInvoiceNo))
                            continue;
                        invoiceNos.Add(rowInvoiceNo);
                        if (invoiceNoSeq != "")
                            invoiceNoSeq = invoiceNoSeq + ",";
                        invoiceNoSeq = invoiceNoSeq + rowInvoiceNo;
                        if (invoiceNo.Equals(rowInvoiceNo))
                            invoiceNoSeqIndex = seqIndex;
                        seqIndex++;
                    }

                    string preferenceBill = grdMain["PreferenceBill", e.RowIndex].Value.ToString().TrimEnd();
                    string bizObjID = "10000";
                    // The URL opens the invoice in edit mode, and the sequence and index let that
                    // page move between the listed invoices.
                    IPageApp invoicePage = (IPageApp)RequestPage.GetPageByURL("30002?_BizObjID=" + bizObjID + "&_PKeyValue=" + invoiceNo
                        + "&_PageStatus=_Edit&_MTPageStatus=_Edit&_PKeyValueSeq=" + invoiceNoSeq
                        + "&_PKeyValueSeqIndex=" + invoiceNoSeqIndex.ToString() + "&PreferenceBill=" + preferenceBill);
                    RequestPage.ShowDialogPage(invoicePage);
                    // The query runs again here only when the invoice page reports changed data.
                    if (invoicePage.IsDataDirty)
                    {
                        ((PresentationQuery)Presentation).PerformQuery();
                    }
                }
                ((PresentationQuery)Presentation).PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Handles the in-cell buttons, matching columns by DataPropertyName as formatting does; a
        /// null detail ID becomes 0.
        /// </summary>
        private void grdMain_CellButtonClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string columnName = grdMain.Columns[e.ColumnIndex].DataPropertyName;
                long invoiceDetailID;
                if (grdMain["InvoiceDetailID", e.RowIndex].Value == DBNull.Value)
                {
                    invoiceDetailID = 0;
                }
                else
                {
                    invoiceDetailID = Convert.ToInt32(grdMain["InvoiceDetailID", e.RowIndex].Value);
                }

                //工序流程进度
                if (columnName == "NewButtonAction")
                {
                    // The procedure popup opens only for planned rows.
                    bool isPlanned = grdMain["IsPlanned", e.RowIndex].Value != DBNull.Value && Convert.ToBoolean(grdMain["IsPlanned", e.RowIndex].Value);
                    if (!isPlanned)
                        return;

                    // Takes this detail's finished and unfinished steps from the shared progress
                    // view.
                    DataView dvWorkProcedure = GetWorkProcedureView(invoiceDetailID.ToString());
                    Point location = grdMain.Parent.PointToScreen(new Point(grdMain.Location.X, grdMain.Location.Y));
                    WorkProcedure4Simple workProcedure = new WorkProcedure4Simple(dvWorkProcedure, int.Parse(invoiceDetailID.ToString()));
                    // The popup can ask for a re-query through WorkProcedure_AutoQuery.
                    workProcedure.TSAutoQueryEventHandler += WorkProcedure_AutoQuery;
                    workProcedure.Tag = grdMain.Rows[e.RowIndex];
                    TSPopupContainer popup = new TSPopupContainer(grdMain, workProcedure);
                    workProcedure.mPopup = popup;
                    Rectangle cellRect = grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                    popup.Show(new Point(location.X + cellRect.X + cellRect.Width, location.Y + cellRect.Y));
                }
                //产品图片
                else if (columnName == "ButtonActionPic")
                {
                    // The picture popup is looked up by detail ID and placed at the cell's right
                    // edge, like the other popups.
                    TSShowProductPic productPic = new TSShowProductPic(invoiceDetailID);
                    TSPopupContainer popup = new TSPopupContainer(grdMain, productPic);
                    Point location = grdMain.Parent.PointToScreen(new Point(grdMain.Location.X, grdMain.Location.Y));
                    Rectangle cellRect = grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                    popup.Show(new Point(location.X + cellRect.X + cellRect.Width, location.Y + cellRect.Y));
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Runs the page query again when a procedure popup asks for it.
        /// </summary>
        private void WorkProcedure_AutoQuery(object sender, EventArgs e)
        {
            ((PresentationQuery)Presentation).PerformQuery();
        }

        /// <summary>
        /// Sets the right-hand text of a requirement progress bar: "超N天" when Number1 exceeds
        /// Number2, otherwise "剩N天". The int cast truncates, so 12.7 against 10 gives "超2天", and
        /// equal numbers give "剩0天".
        /// </summary>
        private void RequireProcess_Painting(object sender, TSProcessPaintArgs e)
        {
            try
            {
                decimal number1 = e.Number1;
                decimal number2 = e.Number2;
                if (number1 > number2)
                {
                    e.CellProcessRightText = "超" + (int)(number1 - number2) + "天";
                }
                else
                {
                    e.CellProcessRightText = "剩" + (int)(number2 - number1) + "天";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// A serial check from the out-stock popup: ReturnObject1 is the row and ReturnObject2 is
        /// the check state. A checked serial ticks Z_Select with the value-changed handler
        /// detached; an uncheck leaves Z_Select as it was.
        /// </summary>
        private void OutStockPlan_ItemChecked(object sender, TSObjectEventArgs e)
        {
            try
            {
                DataGridViewRow row = e.ReturnObject1 as DataGridViewRow;

                if (Convert.ToBoolean(e.ReturnObject2))
                {
                    grdMain.CellValueChanged -= grdMain_CellValueChanged;
                    row.Cells["Z_Select"].Value = 1;
                    grdMain.CellValueChanged += grdMain_CellValueChanged;
                }

                // The whole grid repaints in both cases, so the row's look follows the popup.
                grdMain.Invalidate();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Reacts to value changes on rows with a detail ID: IsPlanOutStockAll fills or empties the
        /// row's serial list, Z_Select computes or drops the planned quantities, and
        /// OutStockDescription is saved.
        /// </summary>
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                    return;
                long invoiceDetailID = (grdMain["InvoiceDetailID", e.RowIndex].Value == DBNull.Value) ? 0 : Convert.ToInt32(grdMain["InvoiceDetailID", e.RowIndex].Value);
                if (invoiceDetailID == 0)
                    return;
                string columnName = grdMain.Columns[e.ColumnIndex].Name;

                if (columnName == "IsPlanOutStockAll")
                {
                    DataGridViewRow row = grdMain.Rows[e.RowIndex];
                    bool isPlanOutStockAll = grdMain["IsPlanOutStockAll", e.RowIndex].Value != DBNull.Value && Convert.ToBoolean(grdMain["IsPlanOutStockAll", e.RowIndex].Value);

                    try
                    {
                        // Detached so that writing Z_Select below does not run this handler again.
                        grdMain.CellValueChanged -= grdMain_CellValueChanged;

                        List<string> sns;
                        if (row.Tag == null)
                        {
                            sns = new List<string>();
                            row.Tag = sns;
                        }
                        else
                            sns = row.Tag as List<string>;

                        // When set, Z_Select is ticked and the unshipped serials are merged in
                        // without duplicates; when cleared, the row's serial list is emptied.
                        if (isPlanOutStockAll)
                        {
                            grdMain["Z_Select", e.RowIndex].Value = 1;

                            DataView dvCheck = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1013300, "SNOuStockStatus=0 and InvoiceDetailID=" + invoiceDetailID);
                            foreach (DataRowView drv in dvCheck)
                            {
                                if (sns.Contains(drv["SNCode"].ToString()))
                                    continue;
                                sns.Add(drv["SNCode"].ToString());
                            }
                        }
                        else
                        {
                            sns.Clear();
                        }
                        grdMain.InvalidateRow(e.RowIndex);
                    }
                    finally
                    {
                        grdMain.CellValueChanged += grdMain_CellValueChanged;
                    }
                }
                else if (columnName == "Z_Select")
                {
                    // Read before IsPlanOutStockAll is forced to 1, so it reflects the user's tick
                    // or untick.
                    bool isSelected = Convert.ToBoolean(grdMain["Z_Select", e.RowIndex].Value);

                    //默认要选中是计划发货
                    grdMain["IsPlanOutStockAll", e.RowIndex].Value = 1;
                    grdMain.InvalidateRow(e.RowIndex);

                    DataGridViewRow row = grdMain.Rows[e.RowIndex];
                    bool isPlanOutStockAll = grdMain["IsPlanOutStockAll", e.RowIndex].Value != DBNull.Value && Convert.ToBoolean(grdMain["IsPlanOutStockAll", e.RowIndex].Value);

                    // The non-short-circuit & evaluates both flags; the quantities are computed
                    // only when both are true.
                    if (isSelected & isPlanOutStockAll)
                    {
                        if (row.Cells["InvoiceDetailID"].Value == DBNull.Value)
                            return;

                        // A null or empty map is replaced by a new one, and any existing entry for
                        // this detail is removed, so the Add in CalculatePlanOutStockQty never
                        // meets a duplicate key.
                        if (planOutStockQtys == null || planOutStockQtys.Count == 0)
                        {
                            planOutStockQtys = new Dictionary<long, Dictionary<string, decimal>>();
                        }
                        else if (planOutStockQtys.ContainsKey(invoiceDetailID))
                        {
                            planOutStockQtys.Remove(invoiceDetailID);
                        }
                        decimal totalQty;
                        // The total it outputs is not used here; the per-part values are written
                        // into the row and cached in planOutStockQtys.
                        CalculatePlanOutStockQty(ref row, invoiceDetailID, out totalQty);
                        grdMain.InvalidateRow(e.RowIndex);
                        return;
                    }

                    // An untick, or a row not marked for full out-stock, drops the cached
                    // quantities for that detail.
                    if (planOutStockQtys != null && planOutStockQtys.ContainsKey(invoiceDetailID))
                    {
                        planOutStockQtys.Remove(invoiceDetailID);
                    }
                    grdMain.InvalidateRow(e.RowIndex);
                }
                else if (columnName == "OutStockDescription")
                {
                    SaveOutStockDescription(e.RowIndex, invoiceDetailID);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// For each part key, it reads "Fact{part}SNQty" and "{part}OutStockPlanQty" and writes
        /// "Current{part}OutStockPlanQty", using only the dictionary's keys to build the names. The
        /// result is max(0, fact − plan): Fan with fact 10 and plan 4 gives 6, and Glass with fact
        /// 3 and plan 5 gives 0.
        /// </summary>
        private void CalculatePlanOutStockQty(ref DataGridViewRow row, long invoiceDetailID, out decimal totalQty)
        {
            Dictionary<string, string> partNames = new Dictionary<string, string>();
            partNames.Add("Fram", "门框");
            partNames.Add("Fan", "门扇");
            partNames.Add("Glass", "玻璃");
            partNames.Add("Board", "板材");
            partNames.Add("Waist", "腰头");
            partNames.Add("Fitting", "配件");
            partNames.Add("Other", "其它");

            Dictionary<string, decimal> currentQtys = new Dictionary<string, decimal>();
            totalQty = decimal.Zero;

            foreach (string part in partNames.Keys)
            {
                string factColumn = "Fact" + part + "SNQty";
                string planColumn = part + "OutStockPlanQty";

                decimal factQty = row.Cells[factColumn].Value == DBNull.Value ? decimal.Zero : Convert.ToDecimal(row.Cells[factColumn].Value);
                decimal planQty = row.Cells[planColumn].Value == DBNull.Value ? decimal.Zero : Convert.ToDecimal(row.Cells[planColumn].Value);

                // Parts whose fact quantity is zero or less are skipped, so their Current column
                // keeps its old value and they do not appear in the cached map.
                if (!(factQty > decimal.Zero))
                    continue;

                decimal currentQty = (factQty - planQty < decimal.Zero) ? decimal.Zero : factQty - planQty;
                row.Cells["Current" + planColumn].Value = currentQty;
                currentQtys.Add("Current" + planColumn, currentQty);
                totalQty = totalQty + currentQty;
            }

            // The grid edit is committed before the result is cached. The caller must have created
            // planOutStockQtys and removed any earlier entry for this detail.
            grdMain.EndEdit();
            planOutStockQtys.Add(invoiceDetailID, currentQtys);
        }

        /// <summary>
        /// Sums the amounts to receive and refund over the ticked rows for a receive bill, and
        /// requires all of them to share one customer. customerNCodeID returns the value of the
        /// last row processed.
        /// </summary>
        internal List<DataRow> ReadReceiveRows(out decimal shouldReceiveAmount, out decimal refundAmount, out long customerNCodeID)
        {
            shouldReceiveAmount = decimal.Zero;
            refundAmount = decimal.Zero;
            customerNCodeID = 0;
            long firstCustomerNCodeID = 0;
            long lastInvoiceNo = 0;
            DataTable dtSelected = base.ReadMultiSelect();
            List<DataRow> lstRows = new List<DataRow>();
            // With no selection table, it returns an empty list and every output stays zero.
            if (dtSelected == null)
                return lstRows;

            for (int i = 0, count = dtSelected.Rows.Count; i < count; i++)
            {
                DataRow dr = dtSelected.Rows[i];
                // Rows without an invoice number are skipped and do not count towards the customer
                // check.
                if (dr["InvoiceNo"] == DBNull.Value || dr["InvoiceNo"].ToString() == "")
                    continue;

                long invoiceNo = Convert.ToInt64(dr["InvoiceNo"]);
                customerNCodeID = Convert.ToInt64(dr["CustomerNCodeID"]);
                // A second customer ID that differs from the first throws "所选的订单的客户必须一致！", and no
                // partial result is returned.
                if (firstCustomerNCodeID != 0 && firstCustomerNCodeID != customerNCodeID)
                {
                    throw new Exception("所选的订单的客户必须一致！");
                }
                if (firstCustomerNCodeID == 0)
                {
                    firstCustomerNCodeID = customerNCodeID;
                }

                // An invoice is counted only when its number differs from the previous counted
                // row's. Consecutive rows of the same invoice count once: rows 7(100), 7(100),
                // 8(−40) give 100 to receive, 40 to refund and two rows. The same invoice
                // appearing again after a different one is counted again.
                if (lastInvoiceNo != invoiceNo)
                {
                    lastInvoiceNo = invoiceNo;
                    decimal amount = dr["UnOriginalGenReceivedAmount"].ToString().TrimEnd() != "" ? Convert.ToDecimal(dr["UnOriginalGenReceivedAmount"]) : decimal.Zero;
                    lstRows.Add(dr);
                    if (amount >= decimal.Zero)
                    {
                        shouldReceiveAmount = shouldReceiveAmount + amount;
                    }
                    else
                    {
                        refundAmount = refundAmount + Math.Abs(amount);
                    }
                }
            }
            return lstRows;
        }

        /// <summary>
        /// Collects the detail IDs of the checked rows and skips rows whose ID is DBNull.
        /// </summary>
        public void ReadSelectRows(out List<long> lstSelected)
        {
            lstSelected = new List<long>();
            foreach (DataRow dr in base.ReadSelectedCheckBox())
            {
                if (dr["InvoiceDetailID"] != System.DBNull.Value)
                {
                    lstSelected.Add(Convert.ToInt64(dr["InvoiceDetailID"]));
                }
            }
        }

        /// <summary>
        /// Ticks Z_Select directly on the bound rows whose detail ID is in the list; it never
        /// clears the ticks of other rows.
        /// </summary>
        public void SetOriginalRowsSelected(List<long> lstSelected)
        {
            foreach (DataRowView dr in ((TSDataGridView)grdMain).DataSource)
            {
                if (dr["InvoiceDetailID"] != System.DBNull.Value)
                {
                    long lngInvoiceDetailID = Convert.ToInt64(dr["InvoiceDetailID"]);

                    if (lstSelected.Contains(lngInvoiceDetailID))
                    {
                        dr["Z_Select"] = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Collects the non-zero detail IDs of the given rows, then sets IsPlanOutStockAll to 1 on
        /// the matching rows of the bound view, writing to the data rows rather than to the grid
        /// cells.
        /// </summary>
        public void setRowsIsPlanOutStockAll(List<DataRow> lstSelectedRows)
        {
            DataView dvResult = ((TSDataGridView)grdMain).DataSource;

            List<long> lstSelectedKeys = new List<long>();

            foreach (DataRow drRow in lstSelectedRows)
            {
                long lngInvoiceDetailID = 0;
                if (drRow["InvoiceDetailID"] != System.DBNull.Value)
                {
                    lngInvoiceDetailID = Convert.ToInt64(drRow["InvoiceDetailID"]);
                }

                if (lngInvoiceDetailID != 0)
                {
                    lstSelectedKeys.Add(lngInvoiceDetailID);
                }

            }

            foreach (DataRowView dr in dvResult)
            {
                if (dr["InvoiceDetailID"] != System.DBNull.Value)
                {
                    long lngInvoiceDetailID = Convert.ToInt64(dr["InvoiceDetailID"]);

                    if (lstSelectedKeys.Contains(lngInvoiceDetailID))
                    {
                        dr["IsPlanOutStockAll"] = 1;
                    }

                }
            }
        }

        /// <summary>
        /// Collects every non-null detail ID in the bound view and loads their procedure progress
        /// into processValueView in one query.
        /// </summary>
        private void LoadProcessValues()
        {
            DataView dv = (DataView)((TSDataGridView)grdMain).DataSource;
            List<string> lstPKey = new List<string>();
            DataTable dt;
            for (int i = 0; i < dv.Count; i++)
            {
                if (dv[i]["InvoiceDetailID"] == System.DBNull.Value)
                {
                    continue;
                }
                lstPKey.Add(dv[i]["InvoiceDetailID"].ToString());
            }

            // With no detail IDs there is no query, and processValueView keeps whatever view it
            // held before.
            if (lstPKey.Count > 0)
            {
                //获取工序进度
                QueryProcessValues(lstPKey, out dt);
                // QueryProcessValues leaves dt null when the stored procedure returns no rows, and
                // an empty table is used instead.
                if (dt == null)
                {
                    dt = new DataTable();
                    dt.Columns.Add("InvoiceDetailID", typeof(long));
                }
                // The table's default view becomes the shared lookup that formatting and the
                // procedure popup filter by detail ID.
                processValueView = (DataView)dt.DefaultView;
            }
        }

        /// <summary>
        /// Returns the procedure chain for one detail: finished steps get "●" and unfinished ones
        /// "◎", joined by "--". Steps A finished and B pending read "●A--◎B". When no step is
        /// unfinished, including when there are no rows at all, it returns "已完工".
        /// </summary>
        private string GetWorkProcedureText(string invoiceDetailID)
        {
            if (string.IsNullOrEmpty(invoiceDetailID))
            {
                return "";
            }

            string text = "";
            int unfinishedCount = 0;
            // This overwrites the shared RowFilter; GetWorkProcedureView sets the same filter, so
            // each caller must set it before reading the view.
            processValueView.RowFilter = "InvoiceDetailID = " + invoiceDetailID;
            foreach (DataRowView drv in processValueView)
            {
                // A step counts as finished when its finished quantity reaches the work quantity;
                // both are converted to Int16.
                bool isFinished = Convert.ToInt16(drv["ProcedureFinishQty"]) >= Convert.ToInt16(drv["WorkProcedureQty"]);
                string procedureName = drv["NCodeName"].ToString();
                unfinishedCount += isFinished ? 0 : 1;
                if (text != "")
                {
                    text += "--";
                }
                text += isFinished ? "●" + procedureName : "◎" + procedureName;
            }

            if (unfinishedCount == 0)
            {
                return "已完工";
            }
            else
            {
                return text;
            }
        }

        private void QueryProcessValues(List<string> lstPKey, out DataTable dtProcessValue)
        {
            dtProcessValue = null;

            if (lstPKey.Count > 0)
            {
                DataTable dtParm = new DataTable();
                dtParm.Columns.Add("OBJInvoiceDetailList", typeof(object));
                dtParm.Columns.Add("DTAllWorkProcedure", typeof(DataTable));
                dtParm.Columns.Add("DTProcessValue", typeof(DataTable));

                DataRow drParm = dtParm.NewRow();
                drParm["OBJInvoiceDetailList"] = lstPKey;
                dtParm.Rows.Add(drParm);
                dtParm.AcceptChanges();

                DataView dvResult = null;
                DataSet dsReturn = null;

                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1012302, dtParm, ref dvResult, ref dsReturn);

                // dtProcessValue stays null when no table or row comes back, or when that column
                // does not hold a DataTable.
                if (dsReturn.Tables.Count > 0 && dsReturn.Tables[0].Rows.Count > 0)
                {
                    dtProcessValue = dsReturn.Tables[0].Rows[0]["@DTProcessValue"] as DataTable;
                }
            }
        }

        /// 重新处理进度浮动框
        private DataView GetWorkProcedureView(string invoiceDetailID)
        {
            // A three-column table of step ID, step name and finished flag for the procedure
            // popup.
            DataTable dtResult = new DataTable("Result");
            dtResult.Columns.Add("WorkProcedureNCodeID", typeof(int));
            dtResult.Columns.Add("WorkProcedureNCodeName", typeof(string));
            dtResult.Columns.Add("IsFinish", typeof(bool));

            processValueView.RowFilter = "InvoiceDetailID = " + invoiceDetailID;

            foreach (DataRowView drv in processValueView)
            {
                // The same finished rule as GetWorkProcedureText, so the popup and the button text
                // agree.
                bool isFinish = Convert.ToInt16(drv["ProcedureFinishQty"]) >= Convert.ToInt16(drv["WorkProcedureQty"]);
                string procedureName = drv["NCodeName"].ToString();
                // The step ID goes through Convert.ToInt32.
                int procedureNCodeID = Convert.ToInt32(drv["WorkProcedureNCodeID"]);

                DataRow dr = dtResult.NewRow();
                dr["WorkProcedureNCodeID"] = procedureNCodeID;
                dr["WorkProcedureNCodeName"] = procedureName;
                dr["IsFinish"] = isFinish;
                dtResult.Rows.Add(dr);
            }

            dtResult.AcceptChanges();

            return (DataView)dtResult.DefaultView;
        }

        /// <summary>
        /// Returns true when no IsAllIned column exists. Otherwise it returns false if any ticked
        /// row's InStockProcess text "done/total" has two different parts: "10/10" passes and
        /// "8/10" fails. It checks every row and does not stop at the first mismatch.
        /// </summary>
        public bool VertifyIsAllIned()
        {
            bool bolResult = true;
            if (!grdMain.Columns.Contains("IsAllIned"))
                return bolResult;

            foreach (DataGridViewRow dr in grdMain.Rows)
            {
                // Rows with a DBNull or false Z_Select are not checked.
                if (dr.Cells["Z_Select"].Value == System.DBNull.Value)
                    continue;
                if (!Convert.ToBoolean(dr.Cells["Z_Select"].Value))
                    continue;

                //入库数量与订单数量不一致
                string[] inStockQtys = dr.Cells["InStockProcess"].Value.ToString().Split('/');
                if (inStockQtys[0] != inStockQtys[1])
                {
                    bolResult = false;
                }
            }

            return bolResult;
        }

        /// <summary>
        /// Gathers the serial codes stored in the Tag of each selected detail row. A selected row
        /// with no serial list asks whether to skip it; answering no stops the search with
        /// bolIsContinue false.
        /// </summary>
        public void GetPlanOutStockSN(out List<string> lstSN, out bool bolIsContinue)
        {
            lstSN = new List<string>();
            bolIsContinue = true;
            foreach (DataGridViewRow dr in this.grdMain.Rows)
            {
                //判断是否被选中
                if (dr.Cells["Z_Select"].Value.ToString() == "1" && dr.Cells["InvoiceDetailID"].Value.ToString() != "")
                {
                    // The row's CustomBrand text names the line in the confirmation prompt.
                    string strOrder = dr.Cells["CustomBrand"].Value.ToString();//生产单号
                    if (dr.Tag == null)
                    {
                        if (WinFunction.ShowConfirmMessage("生产单[" + strOrder + "]已确认发货！是否忽略该明细行？") == DialogResult.Yes)
                            continue;
                        bolIsContinue = false;
                        // Returning here leaves lstSN holding the serials gathered from the rows
                        // before this one.
                        return;
                    }

                    //添加序列号
                    foreach (string s in (dr.Tag) as List<string>)
                    {
                        lstSN.Add(s);
                    }
                }
            }
        }
    }
}
