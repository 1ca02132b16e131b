/*
 * Builds a borderless, non-activating popup window for one TSDataGridView column, holding a
 * tri-state check tree and a toolbar of buttons and drop-down menus. The constructor lays out the
 * controls, titles the window from the column and puts one initial node in the tree. It also hides
 * the popup when the grid loses focus, and clears loadComplete whenever the popup becomes hidden.
 * Callers set three display flags through SetFilterState, which shows the form; RefreshControls
 * reads those flags to enable toolbar buttons and choose one of the two layouts in LayoutPanels.
 * Row data comes from ResolveDataTable, which prefers cachedResult over the table behind the
 * grid's DataView.
 */
namespace App.Filtering
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using ZalveZa.UIControl;

    internal partial class ColumnFilterPopup : System.Windows.Forms.Form
    {
        private TSDataGridView grid;
        /// <summary>
        /// Backing delegate for the subscriber list; only AddQuickFilterSort and
        /// RemoveQuickFilterSort change it, and both swap it atomically.
        /// </summary>
        private QuickFilterSortEventHandler quickFilterSortHandler;
        /// <summary>
        /// Built lazily by BuildColumnTable and then reused, so it reflects the grid's visible
        /// columns as they were on the first call.
        /// </summary>
        private DataTable filterTable;
        private TSDataGridViewTextBoxColumn filterColumn;
        private List<string> textValues;
        private List<decimal> decimalValues;
        private List<DateTime> dateValues;
        /// <summary>
        /// Holds whatever AddTriStateTreeNode returned for the initial node added in the
        /// constructor.
        /// </summary>
        private object filterItems;
        private bool filterShown;
        private bool sortShown;
        private bool filterEnabled;
        private object filterPanel;
        private object sortPanel;
        private bool pendingRefresh;
        private object pollTimer;
        /// <summary>
        /// Used by ResolveDataTable only while it contains the filter column's DataPropertyName;
        /// otherwise the grid's own table is used.
        /// </summary>
        private DataTable cachedResult;
        /// <summary>
        /// Starts true and is set to false by HandleLoadComplete each time the form becomes hidden;
        /// nothing shown here sets it back to true.
        /// </summary>
        private bool loadComplete = true;
        private Point checkOffset = Point.Empty;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel clearButton;
        private System.Windows.Forms.Panel bindingSource;
        private System.Windows.Forms.Panel headerBrush;
        private System.Windows.Forms.Panel headerControl;
        private System.Windows.Forms.Panel borderPen;
        private System.Windows.Forms.Panel progressTimer;
        private System.Windows.Forms.Button leftPanel;
        private System.Windows.Forms.Button rightPanel;
        private ZalveZa.UIControl.TriStateTreeView checkTree;
        private System.Windows.Forms.Label filterInput;
        private System.Windows.Forms.ToolStrip backgroundBrush;
        private System.Windows.Forms.ToolStripButton applyButton;
        private System.Windows.Forms.ToolStripButton cancelButton;
        private System.Windows.Forms.ToolStripButton clearFilterToggle;
        private System.Windows.Forms.ToolStripButton textFilterToggle;
        private System.Windows.Forms.ToolStripSeparator bottomLabel;
        private System.Windows.Forms.ToolStripButton dateFilterToggle;
        private System.Windows.Forms.ToolStripButton nullFilterToggle;
        private System.Windows.Forms.ToolStripDropDownButton columnMenu;
        private System.Windows.Forms.ToolStripMenuItem equalDateItem;
        private System.Windows.Forms.ToolStripSeparator dateFilter;
        private System.Windows.Forms.ToolStripMenuItem moreDateItem;
        private System.Windows.Forms.ToolStripMenuItem moreOrEqualDateItem;
        private System.Windows.Forms.ToolStripMenuItem lessDateItem;
        private System.Windows.Forms.ToolStripMenuItem lessOrEqualDateItem;
        private System.Windows.Forms.ToolStripMenuItem betweenDateItem;
        private System.Windows.Forms.ToolStripSeparator cellFont;
        private System.Windows.Forms.ToolStripMenuItem headerFont;
        private System.Windows.Forms.ToolStripMenuItem rowHeight;
        private System.Windows.Forms.ToolStripMenuItem columnWidth;
        private System.Windows.Forms.ToolStripSeparator selectionColor;
        private System.Windows.Forms.ToolStripMenuItem hoverColor;
        private System.Windows.Forms.ToolStripMenuItem scrollBar;
        private System.Windows.Forms.ToolStripMenuItem lastWeekItem;
        private System.Windows.Forms.ToolStripSeparator dropDown;
        private System.Windows.Forms.ToolStripMenuItem checkBoxList;
        private System.Windows.Forms.ToolStripMenuItem radioGroup;
        private System.Windows.Forms.ToolStripMenuItem lastMonthItem;
        private System.Windows.Forms.ToolStripSeparator cancelLink;
        private System.Windows.Forms.ToolStripMenuItem nextQuarterItem;
        private System.Windows.Forms.ToolStripMenuItem progressBar;
        private System.Windows.Forms.ToolStripMenuItem lastQuarterItem;
        private System.Windows.Forms.ToolStripSeparator tabControl;
        private System.Windows.Forms.ToolStripMenuItem listFilterItem;
        private System.Windows.Forms.ToolStripMenuItem dockPanel;
        private System.Windows.Forms.ToolStripMenuItem quarter2Item;
        private System.Windows.Forms.ToolStripMenuItem contextMenu;
        private System.Windows.Forms.ToolStripMenuItem listBoxItems;
        private System.Windows.Forms.ToolStripSeparator comboItems;
        private System.Windows.Forms.ToolStripMenuItem month01Item;
        private System.Windows.Forms.ToolStripMenuItem imageList;
        private System.Windows.Forms.ToolStripMenuItem gridLines;
        private System.Windows.Forms.ToolStripMenuItem borderStyle;
        private System.Windows.Forms.ToolStripMenuItem month05Item;
        private System.Windows.Forms.ToolStripMenuItem margin;
        private System.Windows.Forms.ToolStripMenuItem anchorStyle;
        private System.Windows.Forms.ToolStripMenuItem dockStyle;
        private System.Windows.Forms.ToolStripMenuItem autoSize;
        private System.Windows.Forms.ToolStripMenuItem month10Item;
        private System.Windows.Forms.ToolStripMenuItem accessibleName;
        private System.Windows.Forms.ToolStripMenuItem month12Item;
        private System.Windows.Forms.ToolStripSeparator cursorShape;
        private System.Windows.Forms.ToolStripMenuItem customDateItem;
        private System.Windows.Forms.ToolStripDropDownButton editorPanel;
        private System.Windows.Forms.ToolStripMenuItem equalNumberItem;
        private System.Windows.Forms.ToolStripMenuItem mask;
        private System.Windows.Forms.ToolStripSeparator placeholder;
        private System.Windows.Forms.ToolStripMenuItem hintText;
        private System.Windows.Forms.ToolStripMenuItem errorText;
        private System.Windows.Forms.ToolStripMenuItem errorIcon;
        private System.Windows.Forms.ToolStripMenuItem lessOrEqualNumberItem;
        private System.Windows.Forms.ToolStripMenuItem betweenNumberItem;
        private System.Windows.Forms.ToolStripSeparator pageSize;
        private System.Windows.Forms.ToolStripMenuItem maxTenItem;
        private System.Windows.Forms.ToolStripMenuItem moreThanAvgItem;
        private System.Windows.Forms.ToolStripMenuItem lessThanAvgItem;
        private System.Windows.Forms.ToolStripSeparator endIndex;
        private System.Windows.Forms.ToolStripMenuItem customNumberItem;
        private System.Windows.Forms.ToolStripDropDownButton columnMenu2;
        private System.Windows.Forms.ToolStripMenuItem containsTextItem;
        private System.Windows.Forms.ToolStripMenuItem columnIndex;
        private System.Windows.Forms.ToolStripSeparator rowIndex;
        private System.Windows.Forms.ToolStripMenuItem cellValue;
        private System.Windows.Forms.ToolStripMenuItem headerValue;
        private System.Windows.Forms.ToolStripSeparator footerValue;
        private System.Windows.Forms.ToolStripMenuItem startTextItem;
        private System.Windows.Forms.ToolStripMenuItem avgValue;
        private System.Windows.Forms.ToolStripSeparator minValue;
        private System.Windows.Forms.ToolStripMenuItem customTextItem;
        private System.Windows.Forms.ToolStripSeparator countValue;
        private System.Windows.Forms.Button lastValue;

        /// <summary>
        /// Lock-free add: reads the current delegate, combines the new handler into it, and stores
        /// the result only if the field still holds the value that was read. If another thread
        /// changed the field in between, CompareExchange returns that newer delegate, and the loop
        /// retries with it so no concurrent subscription is lost.
        /// </summary>
        public void AddQuickFilterSort(QuickFilterSortEventHandler value)
        {
            QuickFilterSortEventHandler handler2;
            QuickFilterSortEventHandler handler = this.quickFilterSortHandler;
            while (true)
            {
                handler2 = handler;
                handler = Interlocked.CompareExchange<QuickFilterSortEventHandler>(ref this.quickFilterSortHandler, (QuickFilterSortEventHandler) Delegate.Combine(handler2, value), handler2);
                if (ReferenceEquals(handler, handler2))
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Mirrors AddQuickFilterSort with Delegate.Remove. Removing a handler that is not
        /// subscribed leaves the list as it was, and removing the last one leaves the field null.
        /// </summary>
        public void RemoveQuickFilterSort(QuickFilterSortEventHandler value)
        {
            QuickFilterSortEventHandler handler2;
            QuickFilterSortEventHandler handler = this.quickFilterSortHandler;
            while (true)
            {
                handler2 = handler;
                handler = Interlocked.CompareExchange<QuickFilterSortEventHandler>(ref this.quickFilterSortHandler, (QuickFilterSortEventHandler) Delegate.Remove(handler2, value), handler2);
                if (ReferenceEquals(handler, handler2))
                {
                    return;
                }
            }
        }

        /// <summary>
        /// BuildControls must run first, because every later line uses controls it creates.
        /// bindingSource must already have a BackgroundImage, because its width is copied from that
        /// image.
        /// </summary>
        public ColumnFilterPopup(TSDataGridView dataGridView, TSDataGridViewTextBoxColumn column)
        {
            this.BuildControls();
            this.grid = dataGridView;
            this.filterColumn = column;
            // The title is the column's show text plus an underscore, followed by the header text.
            // For example, show text "Sales" and header "Amount" give "Sales_Amount"; with empty
            // or null show text, the title is just "Amount".
            this.Text = ((!string.IsNullOrEmpty(TSDataGridView.GetGridViewShowText(column))) ? (TSDataGridView.GetGridViewShowText(column) + "_") : "") + column.HeaderText;
            this.bindingSource.Width = this.bindingSource.BackgroundImage.Width;
            Color backColor = Color.FromArgb(0xf9, 0xf8, 0xf7);
            this.backgroundBrush.BackColor = backColor;
            this.headerBrush.BackColor = backColor;
            this.borderPen.BackColor = Color.FromArgb(0xc5, 0xc5, 0xc5);
            this.rightPanel.BackColor = SystemColors.Control;
            this.leftPanel.BackColor = SystemColors.Control;
            // The tree starts with a single node holding fixed text, and that node's handle is
            // kept in filterItems.
            this.filterItems = AddTriStateTreeNode(this.checkTree, this.checkTree.Nodes, "(加载中...)", true);
            // Subscribing to the grid's LostFocus makes the popup hide whenever focus leaves the
            // grid.
            dataGridView.LostFocus += new EventHandler(this.HandleRefreshRequested);
            this.VisibleChanged += new EventHandler(this.HandleLoadComplete);
        }

        /// <summary>
        /// Runs on every VisibleChanged, but acts only on the transition to hidden. Exceptions are
        /// passed to ForwardToCommonFunction, so a failure here does not escape the event.
        /// </summary>
        private void HandleLoadComplete(object sender, EventArgs e)
        {
            try
            {
                if (!this.Visible)
                {
                    this.loadComplete = false;
                }
            }
            catch (Exception exception)
            {
                ForwardToCommonFunction(this, exception);
            }
        }

        /// <summary>
        /// Style is replaced outright rather than OR'd, so every style bit from the base class is
        /// dropped. Position is taken from Location so the window is created where the form was
        /// already placed.
        /// </summary>
        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                System.Windows.Forms.CreateParams createParams = base.CreateParams;
                // WS_THICKFRAME | WS_CHILD
                createParams.Style = 0x40000 | 0x40000000;
                // WS_EX_NOACTIVATE | WS_EX_TOOLWINDOW
                createParams.ExStyle = createParams.ExStyle | (0x8000000 | 0x80);
                createParams.X = this.Location.X;
                createParams.Y = this.Location.Y;
                return createParams;
            }
        }

        /// <summary>
        /// Any hide failure goes to ForwardToCommonFunction instead of propagating into the grid's
        /// focus event.
        /// </summary>
        private void HandleRefreshRequested(object sender, EventArgs e)
        {
            try
            {
                this.Hide();
            }
            catch (Exception exception)
            {
                ForwardToCommonFunction(this, exception);
            }
        }

        /// <summary>
        /// The first row has empty HeaderText and ColumnName, and then one row follows for each
        /// visible column in display order. For example, visible columns "Name" (show text "A") and
        /// "Date" (no show text) give the rows "", "A_Name" and "Date". Each row is added to the
        /// table before its fields are filled.
        /// </summary>
        private DataTable BuildColumnTable()
        {
            if (this.filterTable == null)
            {
                this.filterTable = new DataTable();
                this.filterTable.Columns.Add("HeaderText", typeof(string));
                this.filterTable.Columns.Add("ColumnName", typeof(string));
                DataRow emptyRow = this.filterTable.NewRow();
                emptyRow["HeaderText"] = "";
                emptyRow["ColumnName"] = "";
                this.filterTable.Rows.Add(emptyRow);
                // GetFirstColumn and GetNextColumn with Visible skip hidden columns and follow
                // display order, not collection order.
                DataGridViewColumn column = this.grid.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                while (column != null)
                {
                    DataRow row = this.filterTable.NewRow();
                    this.filterTable.Rows.Add(row);
                    row["ColumnName"] = column.DataPropertyName;
                    TSDataGridViewTextBoxColumn column1 = column as TSDataGridViewTextBoxColumn;
                    if (column1 != null)
                    {
                        if (!string.IsNullOrEmpty(TSDataGridView.GetGridViewShowText(column1)))
                        {
                            // Only TSDataGridViewTextBoxColumn carries show text; other column
                            // types fall through to their plain HeaderText.
                            row["HeaderText"] = $"{TSDataGridView.GetGridViewShowText(column1)}_{column1.HeaderText}";
                        }
                        else
                        {
                            row["HeaderText"] = column1.HeaderText;
                        }
                    }
                    else
                    {
                        row["HeaderText"] = column.HeaderText;
                    }
                    column = this.grid.Columns.GetNextColumn(column, DataGridViewElementStates.Visible, DataGridViewElementStates.None);
                }
            }
            return this.filterTable;
        }

        /// <summary>
        /// Returns cachedResult while it still has this popup's column. Otherwise it returns the
        /// table behind the grid's DataSource, or null when there is none. DataSource must be a
        /// DataView or null, because the cast throws for any other type.
        /// </summary>
        private DataTable ResolveDataTable()
        {
            if ((this.cachedResult != null) && this.cachedResult.Columns.Contains(this.filterColumn.DataPropertyName))
            {
                return this.cachedResult;
            }
            DataView view = (DataView) this.grid.DataSource;
            if (view == null)
            {
                return null;
            }
            return view.Table;
        }

        /// <summary>
        /// Stores the three flags that RefreshControls reads, then shows the form; the flags must
        /// be set before Show so that anything reacting to the display uses the new values.
        /// </summary>
        public void SetFilterState(bool filterShown, bool sortShown, bool filterEnabled)
        {
            this.filterShown = filterShown;
            this.sortShown = sortShown;
            this.filterEnabled = filterEnabled;
            this.Show();
        }

        /// <summary>
        /// Changes only Enabled, so the form stays visible while its input is blocked or restored.
        /// </summary>
        private void SetFilterVisible(bool visible)
        {
            this.Enabled = visible;
        }

        /// <summary>
        /// The three toolbar buttons follow filterShown alone. The input label appears only when
        /// sortShown is true and filterShown does not pair with a false filterEnabled. For example,
        /// sortShown=true, filterShown=true, filterEnabled=false gives the compact layout, while
        /// sortShown=true with filterShown=false gives the tall layout and clears the label.
        /// </summary>
        private void RefreshControls()
        {
            this.applyButton.Enabled = this.filterShown;
            this.cancelButton.Enabled = this.filterShown;
            this.clearFilterToggle.Enabled = this.filterShown;
            if (!this.sortShown)
            {
                this.LayoutPanels(false);
            }
            else if (this.filterShown && !this.filterEnabled)
            {
                this.LayoutPanels(false);
            }
            else
            {
                this.filterInput.Text = "";
                this.LayoutPanels(true);
            }
        }

        /// <summary>
        /// The two layouts change progressTimer's height (73 or 30) and the form's height (395 or
        /// 350) together, so the form grows or shrinks with that panel. Both pairs must be changed
        /// together to keep the layout consistent.
        /// </summary>
        private void LayoutPanels(bool showInput)
        {
            if (showInput)
            {
                this.filterInput.Visible = true;
                this.progressTimer.Height = 73;
                this.Height = 395;
            }
            else
            {
                this.filterInput.Visible = false;
                this.progressTimer.Height = 30;
                this.Height = 350;
            }
        }

        /// <summary>
        /// Exposes the owning grid as a plain Control, for callers that need only positioning or
        /// focus.
        /// </summary>
        public Control GridControl() => 
            ((Control) this.grid);
    }
}
