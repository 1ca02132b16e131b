/*
 * A popup that sorts and filters the data a TSDataGridView shows for one column. SetProperty
 * stores the query state, and RefreshButtonStates turns it into enabled buttons and a taller or
 * shorter layout. BuildColumnTable lists the grid's visible columns once and caches the result.
 * GetFilteredTable picks which DataTable to read values from. CreateParams shapes the native
 * window so it can sit over the grid without taking activation.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using PopupSupport;

namespace ZalveZa.UIControl
{
    /*****
     *  이 Object는 DataGridView 상에 보여지는 DATA를 현 COLUMN에 대해 정렬 및 FILTER한다. 
     */
    public partial class TSColumnFilterSort_New : PopupWindow
    {
        #region Fields
        /// <summary>
        /// The owning grid, also exposed as OwnerControl; BuildColumnTable and GetFilteredTable
        /// dereference it, so it must be set before either runs.
        /// </summary>
        private TSDataGridView grid = null;
        /// <summary>
        /// Backing delegate for the QuickFilterSort event, combined and removed through its
        /// explicit accessors.
        /// </summary>
        private QuickFilterSortEventHandler quickFilterSortHandler;
        /// <summary>
        /// Built on first use and never cleared here, so columns shown or hidden later are not
        /// reflected.
        /// </summary>
        private System.Data.DataTable columnTable = null;
        /// <summary>
        /// Read by GetFilteredTable whenever cachedTable is set, so it must be non-null by then.
        /// </summary>
        private TSDataGridViewTextBoxColumn filterColumn = null;
        private System.Collections.Generic.List<string> distinctStrings = null;
        private System.Collections.Generic.List<decimal> decimalValues = null;
        private System.Collections.Generic.List<DateTime> dateValues = null;

        private TreeNode rootNode = null;
        /// <summary>
        /// Set together with scrollPagingMode and hasFilter only by SetProperty, and read by
        /// RefreshButtonStates.
        /// </summary>
        private bool allQueried = false;
        private bool scrollPagingMode = false;
        private bool hasFilter = false;

        private ClickOutsideFilter valueBinder;
        private System.Threading.Thread loadThread = null;
        private bool reloadPending = false;
        private System.Windows.Forms.Timer refreshTimer;
        /// <summary>
        /// Preferred over the grid's own table, but only while it contains the filter column's
        /// DataPropertyName.
        /// </summary>
        private DataTable cachedTable = null;

        private bool ignorePollTick = false;

        private Point menuLocation;

        private ToolStripMenuItem sortOptionMenuItem;
        private ToolStripMenuItem columnMoreMenuItem;

        #endregion Fields 

        #region Properties

        public Control OwnerControl
        {
            get { return this.grid; }
        }

        #endregion Properties 

        #region Delegates and Events

        public event QuickFilterSortEventHandler QuickFilterSort
        {
            add { this.quickFilterSortHandler += value; }
            remove { this.quickFilterSortHandler -= value; }
        }

        /// <summary>
        /// Only clears ignorePollTick once the popup is hidden; any exception goes to
        /// RunCommonRoutine instead of escaping the timer callback.
        /// </summary>
        private void OnPollTick(object sender, EventArgs e)
        {
            try
            {
                if (!this.Visible)
                    this.ignorePollTick = false;
            }
            catch (Exception err)
            {
                RunCommonRoutine(this, err);
            }
        }

        private void OnPollStarted(object sender, EventArgs e)
        {
        }

        #endregion Delegates and Events 
        protected override CreateParams CreateParams
        {
            get
            {
                int WS_CHILD = 1073741824;
                int WS_THICKFRAME = 262144;
                int WS_EX_NOACTIVATE = 134217728;
                int WS_EX_TOOLWINDOW = 128;

                CreateParams cp = base.CreateParams;
                // Assigns Style outright, dropping the base styles, while ExStyle below is OR-ed
                // so the base extended styles survive.
                cp.Style = WS_THICKFRAME | WS_CHILD;
                cp.ExStyle |= WS_EX_NOACTIVATE | WS_EX_TOOLWINDOW;
                // The native window starts at the control's current Location.
                cp.X = this.Location.X;
                cp.Y = this.Location.Y;

                return cp;
            }
        }
        #region Methods

        private DataTable BuildColumnTable()
        {
            if (columnTable != null)
                return columnTable;

            columnTable = new System.Data.DataTable();
            columnTable.Columns.Add("HeaderText", typeof(string));
            columnTable.Columns.Add("ColumnName", typeof(string));

            // A blank first row puts the real columns at index 1 onward, leaving an empty choice
            // at the top.
            DataRow emptyRow = this.columnTable.NewRow();
            emptyRow["HeaderText"] = "";
            emptyRow["ColumnName"] = "";
            columnTable.Rows.Add(emptyRow);

            DataGridViewColumn dataGridViewColumn = this.grid.Columns.GetFirstColumn(DataGridViewElementStates.Visible);

            while (dataGridViewColumn != null)
            {
                DataRow drTemp = this.columnTable.NewRow();
                columnTable.Rows.Add(drTemp);
                drTemp["ColumnName"] = dataGridViewColumn.DataPropertyName;

                TSDataGridViewTextBoxColumn TSTextBoxColumn = dataGridViewColumn as TSDataGridViewTextBoxColumn;

                if (TSTextBoxColumn == null)
                {
                    drTemp["HeaderText"] = dataGridViewColumn.HeaderText;
                }
                else
                {
                    string upperHeaderText = GetUpperHeaderText(TSTextBoxColumn);

                    // A grouped header joins with an underscore, e.g. upper "Sales" and header
                    // "Qty" give "Sales_Qty"; without an upper header only "Qty" is used.
                    if (string.IsNullOrEmpty(upperHeaderText))
                        drTemp["HeaderText"] = TSTextBoxColumn.HeaderText;
                    else
                        drTemp["HeaderText"] = upperHeaderText + "_" + TSTextBoxColumn.HeaderText;
                }

                // Walks visible columns in display order with no excluded states, ending when null
                // is returned.
                dataGridViewColumn = this.grid.Columns.GetNextColumn(dataGridViewColumn, DataGridViewElementStates.Visible, DataGridViewElementStates.None);
            }

            return columnTable;
        }

        /// <summary>
        /// Falls back to the table behind the grid's DataView; if DataSource is not a DataView,
        /// callers get null.
        /// </summary>
        private DataTable GetFilteredTable()
        {
            if (this.cachedTable != null && this.cachedTable.Columns.Contains(this.filterColumn.DataPropertyName))
            {
                return this.cachedTable;
            }

            DataView dataView = this.grid.DataSource as DataView;
            if (dataView == null) return null;
            return dataView.Table;
        }

        public void SetProperty(bool bAllQueried, bool bScrollPagingModeEnabled, bool bHasFilter)
        {
            this.allQueried = bAllQueried;
            this.scrollPagingMode = bScrollPagingModeEnabled;
            this.hasFilter = bHasFilter;
        }

        private void SetSearchEnabled(bool value)
        {
            this.Enabled = value;
        }

        /// <summary>
        /// Buttons follow allQueried alone. The loading layout appears only in scroll-paging mode
        /// when the data is not all queried or a filter exists. For example, paging on, allQueried
        /// true and hasFilter true gives enabled buttons plus the loading layout.
        /// </summary>
        private void RefreshButtonStates()
        {
            if (this.allQueried)
            {
                this.filterToggleButton.Enabled = true;
                this.clearAllButton.Enabled = true;
                this.filterClearButton.Enabled = true;
            }
            else
            {
                this.filterToggleButton.Enabled = false;
                this.clearAllButton.Enabled = false;
                this.filterClearButton.Enabled = false;
            }

            if (!this.scrollPagingMode)
            {
                this.SetLoadingState(false);
                return;
            }

            if (this.allQueried && !this.hasFilter)
            {
                this.SetLoadingState(false);
                return;
            }

            // The label text is cleared before it is made visible, so no earlier message shows.
            this.statusLabel.Text = "";
            this.SetLoadingState(true);
        }

        /// <summary>
        /// The loading layout makes the status panel 43 pixels taller and the popup 45 pixels
        /// taller, using fixed heights instead of adding to the current ones.
        /// </summary>
        private void SetLoadingState(bool loading)
        {
            if (loading)
            {
                this.statusLabel.Visible = true;
                this.statusPanel.Height = 73;
                this.Height = 395;
            }
            else
            {
                this.statusLabel.Visible = false;
                this.statusPanel.Height = 30;
                this.Height = 350;
            }
        }

        #endregion Methods 
    }
}
