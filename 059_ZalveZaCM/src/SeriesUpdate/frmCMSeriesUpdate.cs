/*
 * Lets the user compare formula entries on the server with those in the local database and pick
 * which ones to download, across two tabs. One tab shows structure series with their factory
 * series levels, the other shows BOM item classes. Selecting a tree node fetches that node's
 * server list and matches each server row to a local row by name. The result is cached as one
 * DataView per node in nodeDataViews. Checkbox handlers on both grids keep newSelectedQty, the
 * count of checked rows marked not downloaded, within allowDownloadQty. The download button
 * collects checked rows from every cached view, hands them to the process dialog, and then
 * refreshes the allowance from the web service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using CYSAREX.Data.Contants;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Data;
using ZalveZa.Helper;

using ZalveZa.PageCommon;



namespace ZalveZa.CM.SeriesUpdate
{
    public class frmCMSeriesUpdate : ZalveZa.UIBase.UIPageBase
    {
        /// <summary>
        /// Keeps the parameter dictionary the page was created with.
        /// </summary>
        private StringDict pageParameters;
        /// <summary>
        /// Inserted verbatim inside "in (...)" in the DataTable filters of both trees, so it must
        /// already be a comma-separated list in filter-expression syntax. An empty string turns the
        /// name filter off.
        /// </summary>
        private string factoryShortNames;
        /// <summary>
        /// Set only after the WP tree and grid columns are built, so later tab switches do not
        /// rebuild them or discard the cached views.
        /// </summary>
        private bool wpTreeLoaded;
        private bool bomTreeLoaded;
        /// <summary>
        /// Local BOM rows keyed by ItemNCodeName, first occurrence kept. The map is filled on the
        /// first BOM node selection and reused for every later node.
        /// </summary>
        private Dictionary<string, DataRow> localBOMItems;
        /// <summary>
        /// Local factory series rows keyed by NormalizeName of FactorySeriesName, first occurrence
        /// kept. The map is filled once, on the first WP node that needs it.
        /// </summary>
        private Dictionary<string, DataRow> localFactorySeries;
        /// <summary>
        /// Distinct ServerItemNCodeID values from the bought list, loaded in OnLoad. Membership
        /// decides each grid row's IsBought text, and that text drives all of the counting below.
        /// </summary>
        private List<long> boughtItemNCodeIDs;
        /// <summary>
        /// One view per tree node from both trees, keyed by the TreeNode instance. Download scans
        /// all of them, so checks made on nodes that are no longer displayed still go into the
        /// download.
        /// </summary>
        private Dictionary<TreeNode, DataView> nodeDataViews;
        /// <summary>
        /// Ceiling for newSelectedQty, computed as defaultAllowDownloadQty plus
        /// WebServiceHelper.UnUsedQty. It is recomputed after the buy and download dialogs close.
        /// </summary>
        private int allowDownloadQty;
        /// <summary>
        /// Running count of checked rows whose IsBought is the not-downloaded marker, summed over
        /// every cached view. Rows already downloaded never change it.
        /// </summary>
        private int newSelectedQty;

        private long defaultAllowDownloadQty;

        private System.ComponentModel.IContainer components;
        private ERPToolStrip erpToolStrip1;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripButton btnDownload;
        private System.Windows.Forms.TabControl tbMain;
        private System.Windows.Forms.TabPage tpWP;
        private System.Windows.Forms.Panel panel2;
        private TSDataGridViewExt grdMainWP;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TreeView tvStructSeries;
        private System.Windows.Forms.TabPage tpBOM;
        private System.Windows.Forms.Panel panel4;
        private TSDataGridViewExt grdMainBOM;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TreeView tvBOMHeader;
        private System.Windows.Forms.ToolStripLabel lblUnUsedQty;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripButton btnFormulaBuy;
        private TSCheckBox cbMarkLog;


        /// <summary>
        /// Reads the optional FactoryShortNames parameter and computes the download allowance. The
        /// label write comes after InitializeComponent because lblUnUsedQty exists only once that
        /// has run. Example: a system value of 20 and an UnUsedQty of 5 give an allowance of 25,
        /// which the label shows.
        /// </summary>
        public frmCMSeriesUpdate(StringDict pageParms)
        {

            // Default Config

            this.allowDownloadQty = 10;

            if (pageParms.ContainsKey("FactoryShortNames"))
            {
                this.factoryShortNames = pageParms["FactoryShortNames"];
            }
            else
            {
                this.factoryShortNames = "";
            }

            InitializeComponent();

            this.pageParameters = pageParms;

            this.nodeDataViews = new Dictionary<TreeNode, DataView>();

            // The value is read as a long and narrowed to int when the allowance is computed two
            // lines below.
            ZalveZa.PageCommon.PageCommonHelper.SBSystemValue.SBSystemValue_Get("SOLRELIADefaultAllowDownloadQty", out defaultAllowDownloadQty);

            int unUsedQty = WebServiceHelper.UnUsedQty;
            this.allowDownloadQty = (int)this.defaultAllowDownloadQty + unUsedQty;

            this.lblUnUsedQty.Text = this.allowDownloadQty.ToString();

            this.btnFormulaBuy.Image = Styles.Sheet.GetButtonImage("btnBalanceApportion");

            this.PageTitle = "系列更新查询";
        }

        public override void PreShowPage()
        {
            base.PreShowPage();

            // Raises the page-ready notification with fresh arguments after the base class has
            // prepared the page.
            UIReadyEventArgs reArgs = new UIReadyEventArgs();
            OnPageReady(reArgs);
        }


        
        /// <summary>
        /// Sets up both tree image lists, wires every handler, builds the first tab, and loads the
        /// bought list. Grid tables are created only on tree node selection, so the bought list is
        /// in place before any IsBought text is computed.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // WPTreeview ImageList init
            this.tvStructSeries.HideSelection = false;
            // The order images are added sets the ImageIndex meanings for this tree: 0 for the
            // root, 1 for series and level nodes, 2 for child nodes.
            this.tvStructSeries.ImageList = new ImageList();
            this.tvStructSeries.ImageList.ImageSize = Styles.Sheet.Images.TVCodeTop.Size;
            this.tvStructSeries.ImageList.Images.Add(Styles.Sheet.Images.TVCodeTop);
            this.tvStructSeries.ImageList.Images.Add(Styles.Sheet.Images.TVCodeItem);
            this.tvStructSeries.ImageList.Images.Add(Styles.Sheet.Images.TVCodeChild);

            this.tvBOMHeader.HideSelection = false;
            // This tree has one extra leading image, so its indices run 0 for the first image, 1
            // for the root position, 2 for item nodes and 3 for childless nodes. BuildBOMTreeView
            // uses the root index 0 and the others as described there.
            this.tvBOMHeader.ImageList = new ImageList();
            this.tvBOMHeader.ImageList.ImageSize = Styles.Sheet.Images.TVCodeTop.Size;
            this.tvBOMHeader.ImageList.Images.Add(Styles.Sheet.Images.TVCodeWarehouse);
            this.tvBOMHeader.ImageList.Images.Add(Styles.Sheet.Images.TVCodeTop);
            this.tvBOMHeader.ImageList.Images.Add(Styles.Sheet.Images.TVCodeItem);
            this.tvBOMHeader.ImageList.Images.Add(Styles.Sheet.Images.TVCodeChild);

            this.tbMain.SelectedIndexChanged += TabControl1_SelectedIndexChanged;

            // The first tab is built directly because SelectedIndexChanged does not fire for the
            // tab that is selected at start.
            this.LoadWPTab();

            this.btnClose.Click += BtnClose_Click;

            this.btnDownload.Click += new System.EventHandler(this.BtnDownload_Click);

            this.btnFormulaBuy.Click += BtnFormulaBuy_Click;

            this.tvStructSeries.AfterSelect += new TreeViewEventHandler(this.TVStructSeries_AfterSelect);
            this.tvBOMHeader.AfterSelect += new TreeViewEventHandler(this.TVBOMHeader_AfterSelect);

            // Both grids share one begin-edit handler and one value-changed handler. Each handler
            // works on its sender, so the count stays shared across tabs.
            this.grdMainWP.BoolCellBeginEdit += GrdMainWP_BoolCellBeginEdit;
            this.grdMainBOM.BoolCellBeginEdit += GrdMainWP_BoolCellBeginEdit;

            this.grdMainWP.CellValueChanged += new DataGridViewCellEventHandler(this.GrdMainWP_CellValueChanged);
            this.grdMainBOM.CellValueChanged += new DataGridViewCellEventHandler(this.GrdMainWP_CellValueChanged);

            // Only the WP grid gets the column-level bulk select handlers. The BOM grid is limited
            // to per-cell toggling.
            this.grdMainWP.TSColumnSelectAll += GrdMainWP_TSColumnSelectAll;
            this.grdMainWP.TSColumnDisSelectAll += GrdMainWP_TSColumnDisSelectAll;
            this.grdMainWP.TSColumnSelectSelection += GrdMainWP_TSColumnSelectSelection;
            this.grdMainWP.TSColumnDisSelectSelection += GrdMainWP_TSColumnDisSelectSelection;
            this.grdMainWP.TSColumnSelectConvert += GrdMainWP_TSColumnSelectConvert;

            this.lblUnUsedQty.Click += LblUnUsedQty_Click;

            DataTable formulaBought = WebServiceHelper.GetSOLRELIAFormulaBought();

            this.boughtItemNCodeIDs = new List<Int64>();
            foreach (DataRow row in formulaBought.Rows)
            {
                // Convert.ToInt64 throws on a DBNull ID. The Contains check below drops repeats in
                // linear time.
                Int64 itemNCodeID = Convert.ToInt64(row["ServerItemNCodeID"]);

                if (this.boughtItemNCodeIDs.Contains(itemNCodeID))
                {
                    continue;
                }
                else
                {
                    this.boughtItemNCodeIDs.Add(itemNCodeID);
                }

            }
        }

        /// <summary>
        /// Checks every row of the grid's current view. Each not-downloaded row uses one unit of
        /// the allowance, and the loop stops at the first row that would go over. Rows checked
        /// before the stop stay checked. Example: allowance 10, count 8, and three unchecked
        /// not-downloaded rows. The first two raise the count to 10, and the third shows the
        /// message and returns.
        /// </summary>
        private void GrdMainWP_TSColumnSelectAll(object sender, DataGridViewColumnHandledEventArgs e)
        {
            try
            {
                // For other columns Handled is left unset, so the grid performs its default
                // behaviour.
                if (e.Column.DataPropertyName.TrimEnd() != "Select")
                {
                    return;
                }
                // Marking the event handled keeps the grid from running its own bulk toggle as
                // well as this one.
                e.Handled = true;

                TSDataGridViewExt grid = sender as TSDataGridViewExt;
                for (int i = 0, count = grid.Rows.Count; i < count; i++)
                {
                    // The value is written to the bound DataRow, and newSelectedQty is adjusted by
                    // hand in this loop.
                    DataRow row = ((DataRowView)grid.Rows[i].DataBoundItem).Row;
                    bool selected = Convert.ToBoolean(row["Select"]);
                    bool notDownloaded = row["IsBought"].ToString().Trim() == "未下载";
                    if (selected)
                    {
                        continue;
                    }
                    if (notDownloaded)
                    {
                        if (this.newSelectedQty >= this.allowDownloadQty)
                        {
                            WinFunction.ShowNormalMessage(string.Format("所选新增公式数({0})已达上限({1}),操作取消.", this.newSelectedQty, this.allowDownloadQty));
                            return;
                        }
                        this.newSelectedQty++;
                    }
                    row["Select"] = true;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Unchecks every checked row and gives one unit back for each not-downloaded row. No limit
        /// check is needed because the count only falls.
        /// </summary>
        private void GrdMainWP_TSColumnDisSelectAll(object sender, DataGridViewColumnHandledEventArgs e)
        {
            try
            {
                if (e.Column.DataPropertyName.TrimEnd() != "Select")
                {
                    return;
                }
                e.Handled = true;

                TSDataGridViewExt grid = sender as TSDataGridViewExt;
                for (int i = 0, count = grid.Rows.Count; i < count; i++)
                {
                    DataRow row = ((DataRowView)grid.Rows[i].DataBoundItem).Row;
                    bool selected = Convert.ToBoolean(row["Select"]);
                    bool notDownloaded = row["IsBought"].ToString().Trim() == "未下载";
                    if (!selected)
                    {
                        continue;
                    }
                    if (notDownloaded)
                    {
                        this.newSelectedQty--;
                    }
                    row["Select"] = false;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// When whole rows are selected, those rows are used. Otherwise the rows of the selected
        /// cells are used. A row with several selected cells is visited more than once, but the
        /// already-selected skip makes the repeat visits no-ops, so it is counted once.
        /// </summary>
        private void GrdMainWP_TSColumnSelectSelection(object sender, DataGridViewColumnHandledEventArgs e)
        {
            try
            {
                if (e.Column.DataPropertyName.TrimEnd() != "Select")
                {
                    return;
                }
                e.Handled = true;

                TSDataGridViewExt grid = sender as TSDataGridViewExt;
                // Whole-row selection takes precedence, so any selected cells are ignored when at
                // least one full row is selected.
                if (grid.SelectedRows.Count > 0)
                {
                    for (int i = 0, count = grid.SelectedRows.Count; i < count; i++)
                    {
                        DataRow row = ((DataRowView)grid.SelectedRows[i].DataBoundItem).Row;
                        bool selected = Convert.ToBoolean(row["Select"]);
                        bool notDownloaded = row["IsBought"].ToString().Trim() == "未下载";
                        if (selected)
                        {
                            continue;
                        }
                        if (notDownloaded)
                        {
                            if (this.newSelectedQty >= this.allowDownloadQty)
                            {
                                WinFunction.ShowNormalMessage(string.Format("所选新增公式数({0})已达上限({1}),操作取消.", this.newSelectedQty, this.allowDownloadQty));
                                return;
                            }
                            this.newSelectedQty++;
                        }
                        row["Select"] = true;
                    }
                }
                else if (grid.SelectedCells.Count > 0)
                {
                    for (int i = 0, count = grid.SelectedCells.Count; i < count; i++)
                    {
                        int rowIndex = grid.SelectedCells[i].RowIndex;
                        DataRow row = ((DataRowView)grid.Rows[rowIndex].DataBoundItem).Row;
                        bool selected = Convert.ToBoolean(row["Select"]);
                        bool notDownloaded = row["IsBought"].ToString().Trim() == "未下载";
                        if (selected)
                        {
                            continue;
                        }
                        if (notDownloaded)
                        {
                            if (this.newSelectedQty >= this.allowDownloadQty)
                            {
                                WinFunction.ShowNormalMessage(string.Format("所选新增公式数({0})已达上限({1}),操作取消.", this.newSelectedQty, this.allowDownloadQty));
                                return;
                            }
                            this.newSelectedQty++;
                        }
                        row["Select"] = true;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// The mirror of the selection-based select: it unchecks the rows of the selected rows or
        /// cells and returns one unit per not-downloaded row.
        /// </summary>
        private void GrdMainWP_TSColumnDisSelectSelection(object sender, DataGridViewColumnHandledEventArgs e)
        {
            try
            {
                if (e.Column.DataPropertyName.TrimEnd() != "Select")
                {
                    return;
                }
                e.Handled = true;

                TSDataGridViewExt grid = sender as TSDataGridViewExt;
                if (grid.SelectedRows.Count > 0)
                {
                    for (int i = 0, count = grid.SelectedRows.Count; i < count; i++)
                    {
                        DataRow row = ((DataRowView)grid.SelectedRows[i].DataBoundItem).Row;
                        bool selected = Convert.ToBoolean(row["Select"]);
                        bool notDownloaded = row["IsBought"].ToString().Trim() == "未下载";
                        if (!selected)
                        {
                            continue;
                        }
                        if (notDownloaded)
                        {
                            this.newSelectedQty--;
                        }
                        row["Select"] = false;
                    }
                }
                else if (grid.SelectedCells.Count > 0)
                {
                    for (int i = 0, count = grid.SelectedCells.Count; i < count; i++)
                    {
                        int rowIndex = grid.SelectedCells[i].RowIndex;
                        DataRow row = ((DataRowView)grid.Rows[rowIndex].DataBoundItem).Row;
                        bool selected = Convert.ToBoolean(row["Select"]);
                        if (!selected)
                        {
                            continue;
                        }
                        // In this branch IsBought is read only after the unchecked rows are
                        // skipped. The outcome is the same as in the row branch.
                        bool notDownloaded = row["IsBought"].ToString().Trim() == "未下载";
                        if (notDownloaded)
                        {
                            this.newSelectedQty--;
                        }
                        row["Select"] = false;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Inverts every row in grid order. Units freed by unchecking earlier rows can be used by
        /// later rows. The loop stops at the first row that would pass the limit, leaving later
        /// rows untouched. Example: allowance 10, count 10. A checked not-downloaded row drops the
        /// count to 9, the next unchecked one raises it to 10, and the one after that stops the
        /// loop.
        /// </summary>
        private void GrdMainWP_TSColumnSelectConvert(object sender, DataGridViewColumnHandledEventArgs e)
        {
            try
            {
                if (e.Column.DataPropertyName.TrimEnd() != "Select")
                {
                    return;
                }
                e.Handled = true;

                TSDataGridViewExt grid = sender as TSDataGridViewExt;
                for (int i = 0, count = grid.Rows.Count; i < count; i++)
                {
                    DataRow row = ((DataRowView)grid.Rows[i].DataBoundItem).Row;
                    bool selected = Convert.ToBoolean(row["Select"]);
                    bool notDownloaded = row["IsBought"].ToString().Trim() == "未下载";
                    if (selected)
                    {
                        if (notDownloaded)
                        {
                            this.newSelectedQty--;
                        }
                        row["Select"] = false;
                    }
                    else
                    {
                        if (notDownloaded)
                        {
                            if (this.newSelectedQty >= this.allowDownloadQty)
                            {
                                WinFunction.ShowNormalMessage(string.Format("所选新增公式数({0})已达上限({1}),操作取消.", this.newSelectedQty, this.allowDownloadQty));
                                return;
                            }
                            this.newSelectedQty++;
                        }
                        row["Select"] = true;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Runs before the user toggles a checkbox. It cancels an attempt to check a not-downloaded
        /// row when the count equals the allowance, so the value never changes. Unchecking is
        /// always allowed.
        /// </summary>
        private void GrdMainWP_BoolCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                TSDataGridViewExt grid = sender as TSDataGridViewExt;
                if (grid.Columns[e.ColumnIndex].DataPropertyName != "Select")
                {
                    return;
                }

                bool isChecked = Convert.ToBoolean(grid[e.ColumnIndex, e.RowIndex].Value);
                // The cell is looked up by the column name IsBought, which both InitWPGridColumns
                // and InitBOMGridColumns set.
                bool notDownloaded = grid["IsBought", e.RowIndex].Value.ToString().Trim() == "未下载";
                // The non-short-circuit & evaluates both flags, and only the case
                // unchecked-to-checked on a not-downloaded row is limited.
                if (!isChecked & notDownloaded)
                {
                    if (this.newSelectedQty == this.allowDownloadQty)
                    {
                        WinFunction.ShowNormalMessage(string.Format("所选新增公式数({0})已达上限({1}),操作取消.", this.newSelectedQty, this.allowDownloadQty));
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Adjusts the shared count after a checkbox value changes. The handler detaches itself so
        /// that its own revert write does not re-enter it, and the finally block reattaches it,
        /// even on the early returns.
        /// </summary>
        private void GrdMainWP_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            TSDataGridViewExt grid = sender as TSDataGridViewExt;
            grid.CellValueChanged -= new DataGridViewCellEventHandler(this.GrdMainWP_CellValueChanged);
            try
            {
                if (grid.Columns[e.ColumnIndex].DataPropertyName != "Select")
                {
                    return;
                }

                bool isChecked = Convert.ToBoolean(grid[e.ColumnIndex, e.RowIndex].Value);
                bool notDownloaded = grid["IsBought", e.RowIndex].Value.ToString().Trim() == "未下载";
                // & binds tighter than &&, so this reads as (checked and not downloaded) and at
                // the limit. Example: count 10 of 10 with a newly checked not-downloaded row
                // writes false back and leaves the count at 10.
                if (isChecked & notDownloaded && this.newSelectedQty >= this.allowDownloadQty)
                {
                    grid[e.ColumnIndex, e.RowIndex].Value = false;
                    return;
                }
                if (notDownloaded)
                {
                    // Example: count 3, checking a not-downloaded row gives 4 and unchecking it
                    // returns 3. Downloaded rows leave the count unchanged.
                    this.newSelectedQty += isChecked ? 1 : -1;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                grid.CellValueChanged += new DataGridViewCellEventHandler(this.GrdMainWP_CellValueChanged);
            }
        }

        /// <summary>
        /// Clicking the allowance label is the only way shown to reveal cbMarkLog. Its Checked
        /// state is passed to the process dialog as bMarkLog.
        /// </summary>
        private void LblUnUsedQty_Click(object sender, EventArgs e)
        {
            try
            {
                this.cbMarkLog.Visible = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Opens the buy dialog modally. After it closes, the allowance and label are recomputed
        /// from the web service. Existing checks and newSelectedQty are left as they are.
        /// </summary>
        private void BtnFormulaBuy_Click(object sender, EventArgs e)
        {
            try
            {
                RequestPage.ShowDialogPage(new frmFormulaBuyQty());

                int unUsedQty = WebServiceHelper.UnUsedQty;
                this.allowDownloadQty = (int)this.defaultAllowDownloadQty + unUsedQty;
                this.lblUnUsedQty.Text = this.allowDownloadQty.ToString();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void BtnDownload_Click(object sender, EventArgs e)
        {
            try
            {
                // EndEdit commits any checkbox edit still in progress into its DataRow, so the
                // Select query below sees it.
                this.grdMainWP.EndEdit();
                DataView wpView = (DataView)this.grdMainWP.DataSource;
                if (wpView != null)
                {
                    // Only the tables bound to the two grids at this moment are accepted. Tables
                    // of other cached views are read as they stand.
                    wpView.Table.AcceptChanges();
                }

                this.grdMainBOM.EndEdit();
                DataView bomView = (DataView)this.grdMainBOM.DataSource;
                if (bomView != null)
                {
                    bomView.Table.AcceptChanges();
                }

                List<DataRow> selectedRows = new List<DataRow>();
                foreach (DataView view in this.nodeDataViews.Values)
                {
                    // A filter made of just a boolean column name returns rows where it is true.
                    // It queries view.Table, so any RowFilter on the view itself has no effect
                    // here.
                    List<DataRow> viewSelectedRows = view.Table.Select("Select").ToList();
                    if (viewSelectedRows.Count > 0)
                    {
                        // Union compares DataRow references. Rows from different node tables never
                        // match, so this adds each view's checked rows to the list.
                        selectedRows = selectedRows.Union(viewSelectedRows).ToList();
                    }
                }

                // Only the new count is checked against the allowance. Example: allowance 10 and
                // 12 checked rows of which 4 are not downloaded passes, and the message would show
                // 12 as the total and 4 as new.
                if (this.allowDownloadQty < this.newSelectedQty)
                {
                    WinFunction.ShowNormalMessage(string.Format("\r\n本次下载数大于剩余可下载公式数,操作取消,请检查后再操作\r\n    可下载数:       {0}\r\n    本次总下载数:   {1}  \r\n    新增下载数:     {2}", this.allowDownloadQty, selectedRows.Count, this.newSelectedQty));
                    return;
                }

                RequestPage.ShowDialogPage(new frmSeriesUpdateProcess(false, selectedRows) { bMarkLog = this.cbMarkLog.Checked });

                // The allowance is refreshed after the dialog closes. The checks and
                // newSelectedQty are not reset.
                int unUsedQty = WebServiceHelper.UnUsedQty;
                this.allowDownloadQty = (int)this.defaultAllowDownloadQty + unUsedQty;
                this.lblUnUsedQty.Text = this.allowDownloadQty.ToString();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void BtnClose_Click(object sender, EventArgs e)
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

        /// <summary>
        /// Index 0 is the WP tab and index 1 the BOM tab. Each loader returns early after its first
        /// build.
        /// </summary>
        private void TabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int selectedIndex = this.tbMain.SelectedIndex;
                if (selectedIndex == 0)
                {
                    this.LoadWPTab();
                }
                else if (selectedIndex == 1)
                {
                    this.LoadBOMTab();
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// The flag is set only after both steps succeed. If the build throws, a later tab switch
        /// tries again.
        /// </summary>
        private void LoadWPTab()
        {
            if (this.wpTreeLoaded)
            {
                return;
            }
            this.BuildWPTreeView();
            this.InitWPGridColumns();
            this.wpTreeLoaded = true;
        }

        /// <summary>
        /// Builds a root node, one child per structure series with its DataRow as Tag, and under
        /// each series its factory series levels, nested through ParentLevelID. The name filter
        /// applies only to top-level levels. Nested levels follow their parent whatever their name.
        /// Series and level nodes use image 1 and the root uses image 0.
        /// </summary>
        public void BuildWPTreeView()
        {
            this.tvStructSeries.Nodes.Clear();

            DataView seriesView = SeriesUpdateHelper.WPDoorStructSeries_GetAll();
            DataTable levelTable = SeriesUpdateHelper.GetFactorySeriseLevel();
            // Null results from either helper leave the tree cleared and empty.
            if (this.tvStructSeries == null || seriesView == null || levelTable == null)
            {
                return;
            }

            Dictionary<long, TreeNode> seriesNodes = new Dictionary<long, TreeNode>();
            Dictionary<long, TreeNode> levelNodes = new Dictionary<long, TreeNode>(0);
            // Maps each placed level ID to its series ID. It is filled alongside levelNodes during
            // the recursion.
            Dictionary<long, long> levelSeries = new Dictionary<long, long>(0);

            TreeNode rootNode = new TreeNode("型材系列");
            rootNode.SelectedImageIndex = 0;
            rootNode.ImageIndex = 0;

            foreach (DataRowView rowView in seriesView)
            {
                long seriesID = Convert.ToInt64(rowView["DoorStructSeriesID"]);
                string seriesName = rowView["DoorStructSeriesName"].ToString().TrimEnd() + "系列";
                TreeNode seriesNode = new TreeNode();
                seriesNode.Text = seriesName;
                seriesNode.Tag = rowView.Row;
                seriesNode.SelectedImageIndex = 1;
                seriesNode.ImageIndex = 1;
                rootNode.Nodes.Add(seriesNode);
                seriesNodes.Add(seriesID, seriesNode);
            }

            // The added column starts as null on every row. AddSeriesLevelNodes sets it to true
            // for each row it places, which the next filter relies on.
            if (!levelTable.Columns.Contains("IsAdded"))
            {
                levelTable.Columns.Add("IsAdded", typeof(bool));
            }

            foreach (long seriesID in seriesNodes.Keys)
            {
                this.AddSeriesLevelNodes(seriesNodes[seriesID], seriesID, 0L, ref levelTable, ref levelNodes, ref levelSeries);
            }

            // Picks top-level rows the recursion left unmarked, such as those dropped by the name
            // filter or those whose series is absent from seriesView.
            DataRow[] restRows = levelTable.Select("IsAdded is null and isnull( ParentLevelID, 0) = 0 ");
            for (int i = 0; i < restRows.Length; i++)
            {
                DataRow levelRow = restRows[i];
                long levelID = Convert.ToInt64(levelRow["FactorySeriesLevelID"]);
                long seriesID = Convert.ToInt64(levelRow["DoorStructSeriesID"]);
                string levelName = levelRow["FactorySeriesLevelName"].ToString();
                if (!levelNodes.ContainsKey(levelID))
                {
                    continue;
                }
                if (!seriesNodes.ContainsKey(seriesID))
                {
                    continue;
                }
                TreeNode levelNode = new TreeNode();
                levelNode.Text = levelName;
                levelNode.Tag = levelRow;
                levelNode.SelectedImageIndex = 1;
                levelNode.ImageIndex = 1;
                seriesNodes[seriesID].Nodes.Add(levelNode);
                levelNodes.Add(levelID, levelNode);
                levelSeries.Add(levelID, seriesID);
            }

            this.tvStructSeries.Nodes.Add(rootNode);
            // After the single Add, TopNode is the root, so expanding it shows the series level.
            this.tvStructSeries.TopNode.Expand();
        }

        /// <summary>
        /// Depth-first walk. Each call selects the levels of one series under one parent, adds a
        /// node per row, marks the row, and recurses with that row's ID as the new parent. Example:
        /// level 10 with no parent and level 11 under 10 in series 5 gives root call(5,0) → node 10
        /// → call(5,10) → node 11 → call(5,11), which finds nothing. levelNodes.Add throws if one
        /// level ID is reached twice.
        /// </summary>
        private void AddSeriesLevelNodes(TreeNode parentNode, long seriesID, long parentLevelID, ref DataTable levelTable, ref Dictionary<long, TreeNode> levelNodes, ref Dictionary<long, long> levelSeries)
        {
            string filter;
            if (parentLevelID != 0L)
            {
                filter = string.Format("DoorStructSeriesID = {0} and ParentLevelID = {1}", seriesID, parentLevelID);
            }
            else
            {
                // isnull(ParentLevelID, 0) = 0 treats both DBNull and 0 as a top-level parent.
                filter = string.Format("DoorStructSeriesID = {0} and isnull(ParentLevelID, 0) = 0", seriesID);
                if (this.factoryShortNames != "")
                {
                    // The name restriction is added only at the top level, so nested levels are
                    // never filtered by name.
                    filter = filter + " and FactorySeriesLevelName in (" + this.factoryShortNames + ")";
                }
            }

            DataRow[] levelRows = levelTable.Select(filter);
            for (int i = 0; i < levelRows.Length; i++)
            {
                DataRow levelRow = levelRows[i];
                long levelID = Convert.ToInt64(levelRow["FactorySeriesLevelID"]);
                string levelName = levelRow["FactorySeriesLevelName"].ToString();
                TreeNode levelNode = new TreeNode();
                levelNode.Text = levelName;
                levelNode.Tag = levelRow;
                levelNode.SelectedImageIndex = 1;
                levelNode.ImageIndex = 1;
                parentNode.Nodes.Add(levelNode);
                levelNodes.Add(levelID, levelNode);
                levelSeries.Add(levelID, seriesID);
                levelRow["IsAdded"] = true;
                this.AddSeriesLevelNodes(levelNode, seriesID, levelID, ref levelTable, ref levelNodes, ref levelSeries);
            }
            // Commits the IsAdded marks. This runs at the end of every recursive call, not just
            // the outermost one.
            levelTable.AcceptChanges();
        }

        /// <summary>
        /// Rebuilds the WP grid's bound columns. Setting the grid's ReadOnly to false overrides the
        /// designer value of true, and every column except Select is read-only, so only the
        /// checkbox can be edited. DataPropertyName values must match the column names of the
        /// per-node table built in TVStructSeries_AfterSelect.
        /// </summary>
        private void InitWPGridColumns()
        {
            this.grdMainWP.AllowUserToOrderColumns = false;
            this.grdMainWP.ReadOnly = false;
            this.grdMainWP.AllowUserToResizeRows = false;
            this.grdMainWP.AllowUserToAddRows = false;
            this.grdMainWP.AllowUserToCopyRows = false;
            this.grdMainWP.AllowUserToDeleteRows = false;
            this.grdMainWP.Columns.Clear();

            TSDataGridViewTextBoxColumn column = new TSDataGridViewTextBoxColumn();

            column = new TSDataGridViewTextBoxColumn();
            column.Visible = true;
            column.CanBeEmpty = false;
            column.ReadOnly = false;
            column.TSValueType = enTSTextBoxValueType.Bool;
            column.NeedSum = false;
            column.HeaderText = "";
            column.Width = 30;
            column.UseCheckBox = true;
            // Name equals DataPropertyName, so the handlers can both index grid["IsBought", row]
            // and compare DataPropertyName with Select.
            column.DataPropertyName = column.Name = "Select";
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.grdMainWP.Columns.Add(column);

            column = new TSDataGridViewTextBoxColumn();
            column.Visible = true;
            column.CanBeEmpty = true;
            column.ReadOnly = true;
            column.TSValueType = enTSTextBoxValueType.String;
            column.NeedSum = false;
            column.HeaderText = "";
            column.Width = 200;
            column.DataPropertyName = column.Name = "ServerFactorySeriesName";
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.grdMainWP.Columns.Add(column);

            column = new TSDataGridViewTextBoxColumn();
            column.Visible = true;
            column.CanBeEmpty = true;
            column.ReadOnly = true;
            column.TSValueType = enTSTextBoxValueType.String;
            column.NeedSum = false;
            column.HeaderText = "";
            column.Width = 130;
            column.DataPropertyName = column.Name = "ServerUpdateTime";
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.grdMainWP.Columns.Add(column);

            column = new TSDataGridViewTextBoxColumn();
            column.Visible = true;
            column.CanBeEmpty = true;
            column.ReadOnly = true;
            column.TSValueType = enTSTextBoxValueType.String;
            column.NeedSum = false;
            column.HeaderText = "";
            column.Width = 130;
            column.DataPropertyName = column.Name = "LocalUpdateTime";
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.grdMainWP.Columns.Add(column);

            column = new TSDataGridViewTextBoxColumn();
            column.Visible = true;
            column.CanBeEmpty = true;
            column.ReadOnly = true;
            column.TSValueType = enTSTextBoxValueType.String;
            column.NeedSum = false;
            column.HeaderText = "";
            column.Width = 130;
            column.DataPropertyName = column.Name = "IsBought";
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.grdMainWP.Columns.Add(column);
        }

        /// <summary>
        /// Builds or reuses the grid table for a selected series or level node. The root has no
        /// Parent and is ignored. A cached view is rebound as it is, so earlier checks survive
        /// reselection. Otherwise the node's server list is fetched, and each server row is matched
        /// to a local row by normalized name to fill the local columns.
        /// </summary>
        private void TVStructSeries_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                TreeNode node = e.Node;
                if (node == null || node.Parent == null || node.Tag == null)
                {
                    return;
                }

                DataView view = new DataView();
                if (this.nodeDataViews.ContainsKey(node))
                {
                    view = this.nodeDataViews[node];
                    this.grdMainWP.DataSource = view;
                    return;
                }

                DataTable table = new DataTable("FactorySerise");
                DataRow nodeRow = node.Tag as DataRow;
                string seriesID = "";
                string levelID = "";
                if (nodeRow.Table.Columns.Contains("DoorStructSeriesID"))
                {
                    seriesID = nodeRow["DoorStructSeriesID"].ToString();
                }
                if (nodeRow.Table.Columns.Contains("FactorySeriesLevelID"))
                {
                    // A DataRow indexer returns DBNull rather than null, and DBNull's ToString is
                    // empty, so a missing level ID also becomes an empty string.
                    levelID = nodeRow["FactorySeriesLevelID"] != null ? nodeRow["FactorySeriesLevelID"].ToString() : "";
                }

                DataTable serverTable = SeriesUpdateHelper.GetFactorySeriseList(seriesID, levelID);

                if (this.localFactorySeries == null)
                {
                    this.localFactorySeries = new Dictionary<string, DataRow>();
                    // The local query is not restricted to the node, so one map built here serves
                    // every later node.
                    DataTable localTable = this.GetLocalFactorySeries().ToTable();
                    for (int i = 0, count = localTable.Rows.Count; i < count; i++)
                    {
                        DataRow localRow = localTable.Rows[i];
                        string localName = localRow["FactorySeriesName"].ToString();
                        // NormalizeName is applied to both local and server names (see the server
                        // side below), so full-width and ASCII punctuation variants match.
                        this.NormalizeName(ref localName);
                        if (!this.localFactorySeries.ContainsKey(localName))
                        {
                            this.localFactorySeries.Add(localName, localRow);
                        }
                    }
                }

                table.Columns.Add("Select", typeof(bool));
                table.Columns.Add("LocalFactorySeriesName", typeof(string));
                table.Columns.Add("ServerFactorySeriesName", typeof(string));
                table.Columns.Add("Control", typeof(string));
                table.Columns.Add("NewFactorySeriesName", typeof(string));
                table.Columns.Add("ServerUpdateTime", typeof(string));
                table.Columns.Add("LocalUpdateTime", typeof(string));
                table.Columns.Add("FactorySeriesID", typeof(long));
                table.Columns.Add("ServerItemNCodeID", typeof(long));
                table.Columns.Add("LocalItemNCodeID", typeof(long));
                table.Columns.Add("LocalFactorySeriesID", typeof(long));
                table.Columns.Add("IsBought", typeof(string));

                for (int i = 0, count = serverTable.Rows.Count; i < count; i++)
                {
                    DataRow newRow = table.NewRow();
                    DataRow serverRow = serverTable.Rows[i];
                    string seriesName = serverRow["FactorySeriesName"].ToString();
                    this.NormalizeName(ref seriesName);

                    newRow["Select"] = false;
                    newRow["ServerFactorySeriesName"] = serverRow["FactorySeriesName"];
                    // Convert.ToDateTime throws on a DBNull server time. The outer catch then
                    // reports the error and no view is cached for the node.
                    newRow["ServerUpdateTime"] = Convert.ToDateTime(serverRow["UpdateTime"]).ToString("yyyy-MM-dd hh:mm:ss");
                    newRow["Control"] = 1;
                    newRow["LocalUpdateTime"] = "";
                    newRow["LocalItemNCodeID"] = 0;
                    newRow["LocalFactorySeriesID"] = 0;

                    if (this.localFactorySeries.ContainsKey(seriesName))
                    {
                        DataRow localRow = this.localFactorySeries[seriesName];
                        // This stores the normalized server name, not the local row's own text.
                        newRow["LocalFactorySeriesName"] = seriesName;
                        newRow["LocalUpdateTime"] = localRow["UpdateTime"] != DBNull.Value ? Convert.ToDateTime(localRow["UpdateTime"]).ToString("yyyy-MM-dd hh:mm:ss") : "";
                        newRow["LocalItemNCodeID"] = localRow["ItemNCodeID"];
                        newRow["LocalFactorySeriesID"] = localRow["FactorySeriesID"];
                    }
                    else
                    {
                        newRow["LocalUpdateTime"] = "";
                    }

                    newRow["FactorySeriesID"] = serverRow["FactorySeriesID"];
                    // Convert.ToInt64 throws on a DBNull ItemNCodeID. The outer catch then reports
                    // it and no view is cached for the node.
                    long itemNCodeID = Convert.ToInt64(serverRow["ItemNCodeID"]);
                    newRow["ServerItemNCodeID"] = itemNCodeID;
                    // IsBought depends only on whether the server ItemNCodeID is in
                    // boughtItemNCodeIDs. It is never recomputed after a download.
                    newRow["IsBought"] = this.boughtItemNCodeIDs.Contains(itemNCodeID) ? "已下载" : "未下载";
                    table.Rows.Add(newRow);
                }

                // Accepting changes makes every row start Unchanged before the table is bound.
                table.AcceptChanges();
                view.Table = table;
                this.nodeDataViews.Add(node, view);
                this.grdMainWP.DataSource = view;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Runs a direct query for all local factory series with their item and BOM header. The
        /// return code and error are passed to WinFunction.ParseDBReturn before the view is
        /// returned. The left joins can give several rows per series, and the caller's map keeps
        /// the first per name.
        /// </summary>
        private DataView GetLocalFactorySeries()
        {
            int ret = 0;
            enDataProxyError error = enDataProxyError.None;
            string errorMessage = "";
            int rowCount = 0;
            DataView view = WSSynCaller.DirectQuery("\r\nselect  fs.FactorySeriesID, fs.FactorySeriesName, fs.DoorStructSeriesID, fs.FactorySeriesImage,\r\n        i.NCodeItemID as ItemNCodeID,bdh.BOMDoorHeaderID, fs.FactorySeriesLevelID,\r\n        fs.ApproveStatus, fs.PostInUse, fs.UpdateTime\r\nfrom    dbo.WPFactorySeries fs\r\n    left join MMItemBase i on\r\n        fs.FactorySeriesID = i.WPFactorySeriesID\r\n    left join MMBOMDoorHeader bdh on\r\n        i.NCodeItemID = bdh.ItemNCodeID\r\n", "", ref ret, ref error, ref errorMessage, ref rowCount);
            WinFunction.ParseDBReturn(ret, error, errorMessage);
            return view;
        }

        /// <summary>
        /// Same lazy pattern as LoadWPTab. The flag stays false if the build or column setup
        /// throws.
        /// </summary>
        private void LoadBOMTab()
        {
            if (this.bomTreeLoaded)
            {
                return;
            }
            this.BuildBOMTreeView();
            this.InitBOMGridColumns();
            this.bomTreeLoaded = true;
        }

        /// <summary>
        /// Filters the fetched tree table to top-level rows of the class whose ID the filter fixes
        /// and that have no parent, optionally limited by name, sorted by leaf flag then NCode.
        /// Leaf rows get no children. Other rows are filled by AddBOMChildNodes.
        /// </summary>
        public void BuildBOMTreeView()
        {
            string nameFilter = this.factoryShortNames != "" ? " and fTVItemName in (" + this.factoryShortNames + ") " : "";
            DataView bomView = SeriesUpdateHelper.GetBOMDoorTree().DefaultView;
            bomView.RowFilter = "fTVNCodeClassID = 1009 and fTVParentItemID = 0" + nameFilter;
            bomView.Sort = "fTVNCodeIsLeaf,NCode";

            // The top rows are copied to a table before the loop because AddBOMChildNodes
            // reassigns bomView.RowFilter, which would change a view being iterated.
            DataTable topTable = bomView.ToTable();
            this.tvBOMHeader.Nodes.Clear();
            TreeNode rootNode = new TreeNode("物料类别");
            rootNode.ImageIndex = 0;
            rootNode.SelectedImageIndex = 0;

            foreach (DataRow row in topTable.Rows)
            {
                string itemName = row["fTVItemName"].ToString().Trim();
                // Convert.ToInt32 throws on IDs beyond int range, even though the result is stored
                // in a long.
                long itemID = Convert.ToInt32(row["fTVItemID"]);
                TreeNode itemNode = new TreeNode(itemName);
                itemNode.Tag = row;
                // A nonzero leaf flag gives image 2 and skips the child lookup. Otherwise children
                // are added and the node gets image 1.
                if (Convert.ToInt16(row["fTVNCodeIsLeaf"]) != 0)
                {
                    itemNode.ImageIndex = 2;
                    itemNode.SelectedImageIndex = 2;
                }
                else
                {
                    this.AddBOMChildNodes(itemNode.Nodes, itemID, bomView);
                    itemNode.ImageIndex = 1;
                    itemNode.SelectedImageIndex = 1;
                }
                rootNode.Nodes.Add(itemNode);
            }

            this.tvBOMHeader.Nodes.Add(rootNode);
            this.tvBOMHeader.TopNode.Expand();
        }

        /// <summary>
        /// Replaces the shared view's RowFilter with a parent-ID filter only, so the class and name
        /// conditions from BuildBOMTreeView do not apply to children. Each level is copied with
        /// ToTable before recursing because the recursive call overwrites the filter. Example:
        /// parent 7 with child 8 that has no children: filter 7 yields row 8, the recursion on 8
        /// finds nothing and returns, and node 8 gets image 3.
        /// </summary>
        private void AddBOMChildNodes(TreeNodeCollection nodes, long parentItemID, DataView bomView)
        {
            bomView.RowFilter = "fTVParentItemID = " + parentItemID;
            if (bomView.Count <= 0)
            {
                return;
            }

            DataTable childTable = bomView.ToTable();
            for (int i = 0, count = childTable.Rows.Count; i < count; i++)
            {
                string itemName = childTable.Rows[i]["fTVItemName"].ToString().Trim();
                long itemID = Convert.ToInt64(childTable.Rows[i]["fTVItemID"]);
                TreeNode itemNode = new TreeNode(itemName);
                itemNode.Tag = childTable.Rows[i];
                itemNode.ImageIndex = 2;
                itemNode.SelectedImageIndex = 2;
                this.AddBOMChildNodes(itemNode.Nodes, itemID, bomView);
                // Nodes with children keep image 2 and childless nodes switch to image 3.
                if (itemNode.Nodes.Count == 0)
                {
                    itemNode.ImageIndex = 3;
                    itemNode.SelectedImageIndex = 3;
                }
                nodes.Add(itemNode);
            }
        }

        /// <summary>
        /// Same column setup as InitWPGridColumns, except the name column binds to
        /// ServerItemNCodeName from the BOM node table.
        /// </summary>
        private void InitBOMGridColumns()
        {
            this.grdMainBOM.AllowUserToOrderColumns = false;
            this.grdMainBOM.ReadOnly = false;
            this.grdMainBOM.AllowUserToResizeRows = false;
            this.grdMainBOM.AllowUserToAddRows = false;
            this.grdMainBOM.AllowUserToCopyRows = false;
            this.grdMainBOM.AllowUserToDeleteRows = false;
            this.grdMainBOM.Columns.Clear();

            TSDataGridViewTextBoxColumn column = new TSDataGridViewTextBoxColumn();

            column = new TSDataGridViewTextBoxColumn();
            column.Visible = true;
            column.CanBeEmpty = false;
            column.ReadOnly = false;
            column.TSValueType = enTSTextBoxValueType.Bool;
            column.NeedSum = false;
            column.HeaderText = "";
            column.Width = 30;
            column.UseCheckBox = true;
            column.DataPropertyName = column.Name = "Select";
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.grdMainBOM.Columns.Add(column);

            column = new TSDataGridViewTextBoxColumn();
            column.Visible = true;
            column.CanBeEmpty = true;
            column.ReadOnly = true;
            column.TSValueType = enTSTextBoxValueType.String;
            column.NeedSum = false;
            column.HeaderText = "";
            column.Width = 200;
            column.DataPropertyName = column.Name = "ServerItemNCodeName";
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.grdMainBOM.Columns.Add(column);

            column = new TSDataGridViewTextBoxColumn();
            column.Visible = true;
            column.CanBeEmpty = true;
            column.ReadOnly = true;
            column.TSValueType = enTSTextBoxValueType.String;
            column.NeedSum = false;
            column.HeaderText = "";
            column.Width = 130;
            column.DataPropertyName = column.Name = "ServerUpdateTime";
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.grdMainBOM.Columns.Add(column);

            column = new TSDataGridViewTextBoxColumn();
            column.Visible = true;
            column.CanBeEmpty = true;
            column.ReadOnly = true;
            column.TSValueType = enTSTextBoxValueType.String;
            column.NeedSum = false;
            column.HeaderText = "";
            column.Width = 130;
            column.DataPropertyName = column.Name = "LocalUpdateTime";
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.grdMainBOM.Columns.Add(column);

            column = new TSDataGridViewTextBoxColumn();
            column.Visible = true;
            column.CanBeEmpty = true;
            column.ReadOnly = true;
            column.TSValueType = enTSTextBoxValueType.String;
            column.NeedSum = false;
            column.HeaderText = "";
            column.Width = 130;
            column.DataPropertyName = column.Name = "IsBought";
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.grdMainBOM.Columns.Add(column);
        }

        /// <summary>
        /// Builds or reuses the grid table for a selected BOM node. The root has no Tag, and
        /// casting null yields null, so it is ignored. Unlike the WP side, names are matched
        /// without NormalizeName. FactorySeriesID and LocalFactorySeriesID are always 0, and the
        /// server ID column is ItemNCodeID rather than ServerItemNCodeID, so rows collected for
        /// download carry different columns depending on the tab they came from.
        /// </summary>
        private void TVBOMHeader_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (this.tvBOMHeader.SelectedNode == null)
            {
                return;
            }

            TreeNode node = e.Node;
            DataRow nodeRow = (DataRow)node.Tag;
            if (nodeRow == null)
            {
                return;
            }

            DataView view = new DataView();
            if (this.nodeDataViews.ContainsKey(node))
            {
                view = this.nodeDataViews[node];
                this.grdMainBOM.DataSource = view;
                return;
            }

            string itemID = nodeRow["fTVItemID"].ToString();
            DataTable serverTable = SeriesUpdateHelper.GetBOMDoorList(itemID);

            if (this.localBOMItems == null)
            {
                this.localBOMItems = new Dictionary<string, DataRow>();
                // The local map is built from the query made for the first node selected and
                // reused for all later nodes.
                DataTable localTable = this.GetLocalBOMDoorList(itemID).ToTable();
                for (int i = 0, count = localTable.Rows.Count; i < count; i++)
                {
                    DataRow localRow = localTable.Rows[i];
                    string localName = localRow["ItemNCodeName"].ToString();
                    if (!this.localBOMItems.ContainsKey(localName))
                    {
                        this.localBOMItems.Add(localName, localRow);
                    }
                }
            }

            DataTable table = new DataTable("FactorySerise");
            table.Columns.Add("Select", typeof(bool));
            table.Columns.Add("LocalItemNCodeName", typeof(string));
            table.Columns.Add("ServerItemNCodeName", typeof(string));
            table.Columns.Add("Control", typeof(int));
            table.Columns.Add("NewItemNCodeName", typeof(string));
            table.Columns.Add("ServerUpdateTime", typeof(string));
            table.Columns.Add("LocalUpdateTime", typeof(string));
            table.Columns.Add("FactorySeriesID", typeof(long));
            table.Columns.Add("ItemNCodeID", typeof(long));
            table.Columns.Add("LocalItemNCodeID", typeof(long));
            table.Columns.Add("LocalFactorySeriesID", typeof(long));
            table.Columns.Add("IsBought", typeof(string));

            for (int i = 0, count = serverTable.Rows.Count; i < count; i++)
            {
                DataRow newRow = table.NewRow();
                DataRow serverRow = serverTable.Rows[i];
                string itemName = serverRow["ItemNCodeName"].ToString();

                newRow["Select"] = false;
                newRow["ServerItemNCodeName"] = serverRow["ItemNCodeName"];
                newRow["ServerUpdateTime"] = Convert.ToDateTime(serverRow["UpdateTime"]).ToString("yyyy-MM-dd hh:mm:ss");
                newRow["Control"] = 1;
                newRow["LocalUpdateTime"] = "";
                newRow["LocalItemNCodeID"] = 0;
                newRow["LocalFactorySeriesID"] = 0;

                if (this.localBOMItems.ContainsKey(itemName))
                {
                    DataRow localRow = this.localBOMItems[itemName];
                    // The local time is left empty when the header's UpdateTime is DBNull.
                    newRow["LocalUpdateTime"] = localRow["UpdateTime"] != DBNull.Value ? Convert.ToDateTime(localRow["UpdateTime"]).ToString("yyyy-MM-dd hh:mm:ss") : "";
                    newRow["LocalItemNCodeName"] = localRow["ItemNCodeName"];
                    newRow["LocalItemNCodeID"] = localRow["NCodeItemID"];
                    newRow["LocalFactorySeriesID"] = 0;
                }
                else
                {
                    newRow["LocalUpdateTime"] = "";
                }

                newRow["FactorySeriesID"] = 0;
                long itemNCodeID = Convert.ToInt64(serverRow["NCodeItemID"]);
                newRow["ItemNCodeID"] = itemNCodeID;
                newRow["IsBought"] = this.boughtItemNCodeIDs.Contains(itemNCodeID) ? "已下载" : "未下载";
                table.Rows.Add(newRow);
            }

            table.AcceptChanges();
            view.Table = table;
            this.nodeDataViews.Add(node, view);
            this.grdMainBOM.DataSource = view;
        }

        /// <summary>
        /// Queries local BOM door headers joined to their codes and item base rows, keeping item
        /// type 0 and codes not marked forbidden. It returns the item ID, NCode, name and header
        /// update time. Errors go through WinFunction.ParseDBReturn as in GetLocalFactorySeries.
        /// </summary>
        private DataView GetLocalBOMDoorList(string itemID)
        {
            int ret = 0;
            enDataProxyError error = enDataProxyError.None;
            string errorMessage = "";
            int rowCount = 0;
            DataView view = WSSynCaller.DirectQuery(string.Format("\r\nselect  n.NCodeItemID, n.NCode, n.NCodeName as ItemNCodeName, h.UpdateTime\r\nfrom dbo.MMBOMDoorHeader h\r\n\tinner join dbo.BDNCode n on\r\n\t\th.ItemNCodeID = n.NCodeItemID\r\n\tinner join dbo.MMItemBase i on\r\n\t\th.ItemNCodeID = i.NCodeItemID\r\nwhere  i.ItemType=0 AND \r\n    ((n.NCodeForbidden = 0) )\r\n", itemID), "", ref ret, ref error, ref errorMessage, ref rowCount);
            WinFunction.ParseDBReturn(ret, error, errorMessage);
            return view;
        }

        private void NormalizeName(ref string name)
        {
            // Maps full-width parentheses, comma and semicolon to their ASCII forms, so "A（B）" and
            // "A(B)" produce the same key.
            name = name.Replace("（", "(").Replace("）", ")").Replace("，", ",").Replace("；", ";");
        }

        /// <summary>
        /// Disposes designer-created components when called from Dispose rather than a finalizer,
        /// then lets the base class finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls. Within each tab page, controls dock in reverse order
        /// of addition, so the left panel takes its strip first, the splitter sits beside it, and
        /// the fill panel takes the rest. The grids start read-only here; the Init*GridColumns
        /// methods later switch that off. cbMarkLog sits directly on the page and starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCMSeriesUpdate));
            this.erpToolStrip1 = new ERPToolStrip();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnDownload = new System.Windows.Forms.ToolStripButton();
            this.lblUnUsedQty = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.btnFormulaBuy = new System.Windows.Forms.ToolStripButton();
            this.tbMain = new System.Windows.Forms.TabControl();
            this.tpWP = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.grdMainWP = new TSDataGridViewExt();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tvStructSeries = new System.Windows.Forms.TreeView();
            this.tpBOM = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.grdMainBOM = new TSDataGridViewExt();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tvBOMHeader = new System.Windows.Forms.TreeView();
            this.cbMarkLog = new TSCheckBox();
            this.erpToolStrip1.SuspendLayout();
            this.tbMain.SuspendLayout();
            this.tpWP.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMainWP)).BeginInit();
            this.panel1.SuspendLayout();
            this.tpBOM.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMainBOM)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // erpToolStrip1
            // 
            this.erpToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnDownload,
            this.lblUnUsedQty,
            this.toolStripLabel2,
            this.btnFormulaBuy});
            this.erpToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.erpToolStrip1.Name = "erpToolStrip1";
            this.erpToolStrip1.Size = new System.Drawing.Size(799, 35);
            this.erpToolStrip1.TabIndex = 2;
            this.erpToolStrip1.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnDownload
            // 
            this.btnDownload.Image = global::ZalveZa.Properties.Resources.Download;
            this.btnDownload.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnDownload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(57, 32);
            this.btnDownload.Text = "";
            this.btnDownload.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDownload.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // lblUnUsedQty
            // 
            this.lblUnUsedQty.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblUnUsedQty.Name = "lblUnUsedQty";
            this.lblUnUsedQty.Size = new System.Drawing.Size(17, 32);
            this.lblUnUsedQty.Text = "";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(143, 32);
            this.toolStripLabel2.Text = "";
            // 
            // btnFormulaBuy
            // 
            this.btnFormulaBuy.Image = ((System.Drawing.Image)(resources.GetObject("btnFormulaBuy.Image")));
            this.btnFormulaBuy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFormulaBuy.Name = "btnFormulaBuy";
            this.btnFormulaBuy.Size = new System.Drawing.Size(57, 32);
            this.btnFormulaBuy.Text = "";
            this.btnFormulaBuy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tbMain
            // 
            this.tbMain.Controls.Add(this.tpWP);
            this.tbMain.Controls.Add(this.tpBOM);
            this.tbMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbMain.Location = new System.Drawing.Point(0, 35);
            this.tbMain.Name = "tbMain";
            this.tbMain.SelectedIndex = 0;
            this.tbMain.Size = new System.Drawing.Size(799, 503);
            this.tbMain.TabIndex = 3;
            // 
            // tpWP
            // 
            this.tpWP.Controls.Add(this.panel2);
            this.tpWP.Controls.Add(this.splitter1);
            this.tpWP.Controls.Add(this.panel1);
            this.tpWP.Location = new System.Drawing.Point(4, 22);
            this.tpWP.Name = "tpWP";
            this.tpWP.Padding = new System.Windows.Forms.Padding(3);
            this.tpWP.Size = new System.Drawing.Size(791, 477);
            this.tpWP.TabIndex = 0;
            this.tpWP.Text = "";
            this.tpWP.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.grdMainWP);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(206, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(582, 471);
            this.panel2.TabIndex = 9;
            // 
            // grdMainWP
            // 
            this.grdMainWP.AllowUserToDeleteRows = false;
            this.grdMainWP.AllowUserToOrderColumns = true;
            this.grdMainWP.CanPaste = true;
            this.grdMainWP.ColumnNotDisplayQuickFilter = ((System.Collections.Generic.List<string>)(resources.GetObject("grdMainWP.ColumnNotDisplayQuickFilter")));
            this.grdMainWP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMainWP.IncludeNCodeForbidden = false;
            this.grdMainWP.Location = new System.Drawing.Point(0, 0);
            this.grdMainWP.Name = "grdMainWP";
            this.grdMainWP.ReadOnly = true;
            this.grdMainWP.RowHeadersWidth = 20;
            this.grdMainWP.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
            this.grdMainWP.RowTemplate.Height = 23;
            this.grdMainWP.Size = new System.Drawing.Size(582, 471);
            this.grdMainWP.TabIndex = 26;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(203, 3);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 471);
            this.splitter1.TabIndex = 8;
            this.splitter1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tvStructSeries);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 471);
            this.panel1.TabIndex = 7;
            // 
            // tvStructSeries
            // 
            this.tvStructSeries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvStructSeries.Location = new System.Drawing.Point(0, 0);
            this.tvStructSeries.Name = "tvStructSeries";
            this.tvStructSeries.Size = new System.Drawing.Size(200, 471);
            this.tvStructSeries.TabIndex = 0;
            // 
            // tpBOM
            // 
            this.tpBOM.Controls.Add(this.panel4);
            this.tpBOM.Controls.Add(this.splitter2);
            this.tpBOM.Controls.Add(this.panel3);
            this.tpBOM.Location = new System.Drawing.Point(4, 22);
            this.tpBOM.Name = "tpBOM";
            this.tpBOM.Padding = new System.Windows.Forms.Padding(3);
            this.tpBOM.Size = new System.Drawing.Size(791, 477);
            this.tpBOM.TabIndex = 1;
            this.tpBOM.Text = "";
            this.tpBOM.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.grdMainBOM);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(206, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(582, 471);
            this.panel4.TabIndex = 2;
            // 
            // grdMainBOM
            // 
            this.grdMainBOM.AllowUserToDeleteRows = false;
            this.grdMainBOM.AllowUserToOrderColumns = true;
            this.grdMainBOM.CanPaste = true;
            this.grdMainBOM.ColumnNotDisplayQuickFilter = ((System.Collections.Generic.List<string>)(resources.GetObject("grdMainBOM.ColumnNotDisplayQuickFilter")));
            this.grdMainBOM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMainBOM.IncludeNCodeForbidden = false;
            this.grdMainBOM.Location = new System.Drawing.Point(0, 0);
            this.grdMainBOM.Name = "grdMainBOM";
            this.grdMainBOM.ReadOnly = true;
            this.grdMainBOM.RowHeadersWidth = 20;
            this.grdMainBOM.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
            this.grdMainBOM.RowTemplate.Height = 23;
            this.grdMainBOM.Size = new System.Drawing.Size(582, 471);
            this.grdMainBOM.TabIndex = 27;
            // 
            // splitter2
            // 
            this.splitter2.Location = new System.Drawing.Point(203, 3);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(3, 471);
            this.splitter2.TabIndex = 1;
            this.splitter2.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tvBOMHeader);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(200, 471);
            this.panel3.TabIndex = 0;
            // 
            // tvBOMHeader
            // 
            this.tvBOMHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvBOMHeader.Location = new System.Drawing.Point(0, 0);
            this.tvBOMHeader.Name = "tvBOMHeader";
            this.tvBOMHeader.Size = new System.Drawing.Size(200, 471);
            this.tvBOMHeader.TabIndex = 33;
            // 
            // cbMarkLog
            // 
            this.cbMarkLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbMarkLog.Caption = "";
            this.cbMarkLog.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.cbMarkLog.CaptionValidation = "";
            this.cbMarkLog.Checked = false;
            this.cbMarkLog.Location = new System.Drawing.Point(555, 6);
            this.cbMarkLog.Name = "cbMarkLog";
            this.cbMarkLog.ReadOnly = false;
            this.cbMarkLog.Size = new System.Drawing.Size(74, 23);
            this.cbMarkLog.TabIndex = 4;
            this.cbMarkLog.Text = "";
            this.cbMarkLog.Value4DB = 0;
            this.cbMarkLog.Visible = false;
            // 
            // frmCMSeriesUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbMarkLog);
            this.Controls.Add(this.tbMain);
            this.Controls.Add(this.erpToolStrip1);
            this.Name = "frmCMSeriesUpdate";
            this.Size = new System.Drawing.Size(799, 538);
            this.erpToolStrip1.ResumeLayout(false);
            this.erpToolStrip1.PerformLayout();
            this.tbMain.ResumeLayout(false);
            this.tpWP.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMainWP)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tpBOM.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMainBOM)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
