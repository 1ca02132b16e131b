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
        private QuickFilterSortEventHandler quickFilterSortHandler;
        private DataTable filterTable;
        private TSDataGridViewTextBoxColumn filterColumn;
        private List<string> textValues;
        private List<decimal> decimalValues;
        private List<DateTime> dateValues;
        private object filterItems;
        private bool filterShown;
        private bool sortShown;
        private bool filterEnabled;
        private object filterPanel;
        private object sortPanel;
        private bool pendingRefresh;
        private object pollTimer;
        private DataTable cachedResult;
        private bool loadComplete = true;
        private Point checkOffset = Point.Empty;
        private object components;
        private object clearButton;
        private Control bindingSource;
        private Control headerBrush;
        private object headerControl;
        private Control borderPen;
        private Control progressTimer;
        private Control leftPanel;
        private Control rightPanel;
        private TreeView checkTree;
        private Control filterInput;
        private ToolStrip backgroundBrush;
        private ToolStripItem applyButton;
        private ToolStripItem cancelButton;
        private ToolStripItem clearFilterToggle;
        private object textFilterToggle;
        private object bottomLabel;
        private object dateFilterToggle;
        private object nullFilterToggle;
        private object columnMenu;
        private object equalDateItem;
        private object dateFilter;
        private object moreDateItem;
        private object moreOrEqualDateItem;
        private object lessDateItem;
        private object lessOrEqualDateItem;
        private object betweenDateItem;
        private object cellFont;
        private object headerFont;
        private object rowHeight;
        private object columnWidth;
        private object selectionColor;
        private object hoverColor;
        private object scrollBar;
        private object lastWeekItem;
        private object dropDown;
        private object checkBoxList;
        private object radioGroup;
        private object lastMonthItem;
        private object cancelLink;
        private object nextQuarterItem;
        private object progressBar;
        private object lastQuarterItem;
        private object tabControl;
        private object listFilterItem;
        private object dockPanel;
        private object quarter2Item;
        private object contextMenu;
        private object listBoxItems;
        private object comboItems;
        private object month01Item;
        private object imageList;
        private object gridLines;
        private object borderStyle;
        private object month05Item;
        private object margin;
        private object anchorStyle;
        private object dockStyle;
        private object autoSize;
        private object month10Item;
        private object accessibleName;
        private object month12Item;
        private object cursorShape;
        private object customDateItem;
        private object editorPanel;
        private object equalNumberItem;
        private object mask;
        private object placeholder;
        private object hintText;
        private object errorText;
        private object errorIcon;
        private object lessOrEqualNumberItem;
        private object betweenNumberItem;
        private object pageSize;
        private object maxTenItem;
        private object moreThanAvgItem;
        private object lessThanAvgItem;
        private object endIndex;
        private object customNumberItem;
        private object columnMenu2;
        private object containsTextItem;
        private object columnIndex;
        private object rowIndex;
        private object cellValue;
        private object headerValue;
        private object footerValue;
        private object startTextItem;
        private object avgValue;
        private object minValue;
        private object customTextItem;
        private object countValue;
        private object lastValue;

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

        public ColumnFilterPopup(TSDataGridView dataGridView, TSDataGridViewTextBoxColumn column)
        {
            this.BuildControls();
            this.grid = dataGridView;
            this.filterColumn = column;
            this.Text = ((!string.IsNullOrEmpty(TSDataGridView.GetGridViewShowText(column))) ? (TSDataGridView.GetGridViewShowText(column) + "_") : "") + column.HeaderText;
            this.bindingSource.Width = this.bindingSource.BackgroundImage.Width;
            Color backColor = Color.FromArgb(0xf9, 0xf8, 0xf7);
            this.backgroundBrush.BackColor = backColor;
            this.headerBrush.BackColor = backColor;
            this.borderPen.BackColor = Color.FromArgb(0xc5, 0xc5, 0xc5);
            this.rightPanel.BackColor = SystemColors.Control;
            this.leftPanel.BackColor = SystemColors.Control;
            this.filterItems = AddTriStateTreeNode(this.checkTree, this.checkTree.Nodes, "(加载中...)", true);
            dataGridView.LostFocus += new EventHandler(this.HandleRefreshRequested);
            this.VisibleChanged += new EventHandler(this.HandleLoadComplete);
        }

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

        public void SetFilterState(bool filterShown, bool sortShown, bool filterEnabled)
        {
            this.filterShown = filterShown;
            this.sortShown = sortShown;
            this.filterEnabled = filterEnabled;
            this.Show();
        }

        private void SetFilterVisible(bool visible)
        {
            this.Enabled = visible;
        }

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

        public Control GridControl() => 
            ((Control) this.grid);
    }
}
