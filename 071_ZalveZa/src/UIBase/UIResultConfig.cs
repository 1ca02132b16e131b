/*
 * Lets the user set the sort order and the frozen-column count for a query result. The fields of
 * resultInfo.FieldTable fill the field list, and the user adds them to an order grid bound to
 * dtOrder's default view. That view is sorted by SortSeq, so moving a row up or down only rewrites
 * SortSeq values and the grid re-sorts itself. Checking the lock box makes the stored
 * resultInfo.OrderBy the answer and hides the editing buttons. Callers read the results through
 * GetOrderBy, GetOrderByString and GetFrozenColCount, and each event handler passes its exceptions
 * to uiError.
 */
namespace ZalveZa.UIBase
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using ZalveZa.Controls;
    using ZalveZa.Helper;
    using ZalveZa.Presentation;
    using ZalveZa.UIControl;

    public partial class UIResultConfig : UserControl
    {
        /// <summary>
        /// Source of the field table and of the stored OrderBy string, which is used while the lock
        /// box is checked.
        /// </summary>
        private QueryResultInfo resultInfo;
        /// <summary>
        /// Backing table of the order grid, with one row per chosen field; its DefaultView is
        /// sorted by SortSeq and bound to grdOrder.
        /// </summary>
        private DataTable dtOrder;
        private DataTable dtList;
        /// <summary>
        /// Position in the field list where the next Find click starts, so repeated clicks step
        /// through later matches.
        /// </summary>
        private int searchIndex;
        
        private IContainer components;
        private TabControl tabConfig;
        private TabPage tabOrder;
        /// <summary>
        /// Aliases over the controls the designer creates; chkLock means "use the stored ordering"
        /// and chkNoFrozen means "no frozen columns".
        /// </summary>
        private CheckBox chkLock { get { return chkOrderUseDefault; } }
        private Button btnOrderAdd;
        private Button btnOrderRemove { get { return btnOrderDelete; } }
        private Button btnOrderUp;
        private Button btnOrderDown;
        protected TSDataGridViewExt grdOrder;
        private ListBox lstField { get { return lstOrderFields; } }
        private TabPage tabList;
        private Button btnListUp;
        private NumericUpDown nudFrozenCol { get { return txtFrozenColCount; } }
        private Button btnListDown;
        private Label lblFrozenCol;
        private CheckBox chkNoFrozen { get { return chkListUseDefault; } }
        private Button btnListShow;
        private Button btnListHide;
        protected TSDataGridViewExt grdList;
        private Label lblFieldList;
        private Label lblOrderList;
        private Button btnReset;
        private Button btnFind { get { return btnFindSort; } }
        private TextBox txtFind { get { return txtOrderFindContent; } }
        private Label lblFind;
        private NumericUpDown nudColumnCount;
        private Label lblColumnCount;
        private ToolTip toolTip;

        public UIResultConfig(QueryResultInfo infoResult)
        {
            this.InitializeComponent();
            this.grdList.CurrentCellChanged += new EventHandler(this.grdList_CurrentCellChanged);
            this.SaveLocationFormat(this.grdList, true);
            this.grdList.RememberLocation(true);
            this.RestoreLocationFormat(this.grdList, "ShowSeq");
            // resultInfo must be assigned before InitOrderGrid, which builds the field list from
            // resultInfo.FieldTable.
            this.resultInfo = infoResult;
            this.InitOrderGrid();
            this.InitData();
            this.InitState();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // Opens both grids for editing but keeps their caption columns fixed, so only the
                // checkbox and value cells can change.
                this.grdOrder.ReadOnly = false;
                this.grdOrder.Columns["FieldCaption"].ReadOnly = true;
                this.grdList.ReadOnly = false;
                this.grdList.Columns["FieldCaption"].ReadOnly = true;
                this.AfterLoad();
            }
            catch (Exception exception)
            {
                this.uiError(exception);
            }
        }

        private void btnOrderRemove_Click(object e, EventArgs m)
        {
            try
            {
                // Removing the bound row takes the row out of dtOrder's view; the SortSeq values
                // of the remaining rows are left as they are.
                this.grdOrder.Rows.RemoveAt(this.grdOrder.CurrentCellAddress.Y);
            }
            catch (Exception exception)
            {
                this.uiError(exception);
            }
        }

        private void btnOrderDown_Click(object e, EventArgs m)
        {
            int rowIndex;
            DataRowView view;
            try
            {
                Point currentCellAddress = this.grdOrder.CurrentCellAddress;
                rowIndex = currentCellAddress.Y;
                // On the last row there is nothing below to swap with, so the click does nothing.
                if (rowIndex + 1 >= this.grdOrder.RowCount)
                {
                    return;
                }
                view = this.grdOrder.Rows[rowIndex].DataBoundItem as DataRowView;
                DataRowView nextView = this.grdOrder.Rows[rowIndex + 1].DataBoundItem as DataRowView;
                // Writes row positions rather than swapping the stored SortSeq values; for
                // example, with current row 1 the row gets 2 and row 2 gets 1. The sorted view
                // then moves the row down.
                view["SortSeq"] = rowIndex + 1;
                nextView["SortSeq"] = rowIndex;
                // Moves the current cell along with the row so that repeated clicks keep moving
                // the same field.
                this.grdOrder.CurrentCell = (this.grdOrder.Rows[rowIndex + 1].Cells["FieldCaption"]);
            }
            catch (Exception exception)
            {
                this.uiError(exception);
            }
        }

        private void btnOrderUp_Click(object e, EventArgs m)
        {
            int rowIndex;
            DataRowView view;
            try
            {
                Point currentCellAddress = this.grdOrder.CurrentCellAddress;
                rowIndex = currentCellAddress.Y;
                // Row 0, or -1 when there is no current cell, cannot move up.
                if (rowIndex <= 0)
                {
                    return;
                }
                view = this.grdOrder.Rows[rowIndex].DataBoundItem as DataRowView;
                DataRowView previousView = this.grdOrder.Rows[rowIndex - 1].DataBoundItem as DataRowView;
                view["SortSeq"] = rowIndex - 1;
                previousView["SortSeq"] = rowIndex;
                this.grdOrder.CurrentCell = (this.grdOrder.Rows[rowIndex - 1].Cells["FieldCaption"]);
            }
            catch (Exception exception)
            {
                this.uiError(exception);
            }
        }

        private void btnFind_Click(object e, EventArgs m)
        {
            bool flag;
            DataRowView view;
            try
            {
                string text = this.txtFind.Text.Trim();
                if (text == "")
                {
                    return;
                }
                // Once a search has reached the end, the next click wraps around to the first
                // item.
                if (this.searchIndex >= this.lstField.Items.Count)
                {
                    this.searchIndex = 0;
                }
                flag = false;
                while (this.searchIndex < this.lstField.Items.Count)
                {
                    view = this.lstField.Items[this.searchIndex] as DataRowView;
                    // A hit is the first caption at or after searchIndex that does not sort before
                    // the text, ignoring case, rather than a prefix match. For example, with text
                    // "b" the caption "Amount" is skipped and "Balance" is chosen.
                    if ((view != null) && (string.Compare(((string) view["FieldCaption"].ToString().Trim(new char[0])), text, StringComparison.CurrentCultureIgnoreCase) >= 0))
                    {
                        flag = true;
                        this.lstField.SelectedIndex = this.searchIndex;
                        // Moves past the hit so the next click continues from the following item.
                        this.searchIndex++;
                        break;
                    }
                    this.searchIndex++;
                }
                if (!flag)
                {
                    // Shown when no item from searchIndex to the end matches; searchIndex is then
                    // at the end, so the next click starts over from the top.
                    MessageBox.Show("已完成搜索。");
                }
            }
            catch (Exception exception)
            {
                this.uiError(exception);
            }
        }

        private void btnOrderAdd_Click(object e, EventArgs m)
        {
            try
            {
                this.AddOrderField();
            }
            catch (Exception exception)
            {
                this.uiError(exception);
            }
        }

        private void lstField_DoubleClick(object e, EventArgs m)
        {
            try
            {
                this.AddOrderField();
            }
            catch (Exception exception)
            {
                this.uiError(exception);
            }
        }

        private void AddOrderField()
        {
            DataRowView view;
            string str;
            bool flag;
            int num;
            int index;
            string str2;
            DataRow row;
            // While locked, the grid is not the source of the ordering, so nothing is added.
            if (this.chkLock.Checked)
            {
                return;
            }
            if (this.lstField.SelectedIndex < 0)
            {
                MessageBox.Show("请选择需要排序的字段。");
                return;
            }
            view = this.lstField.SelectedItem as DataRowView;
            if (view == null)
            {
                return;
            }
            str = (string) view["FieldName"].ToString().Trim(new char[0]);
            flag = false;
            index = this.grdOrder.Rows.Count;
            // Field names are compared case-insensitively so a field cannot be added twice; a
            // duplicate only moves the focus to its existing row.
            for (num = 0; num < index; num++)
            {
                str2 = (string) ((DataRowView) this.grdOrder.Rows[num].DataBoundItem)["FieldName"].ToString().Trim(new char[0]);
                if (string.Equals(str, str2, StringComparison.CurrentCultureIgnoreCase))
                {
                    flag = true;
                    this.grdOrder.CurrentCell = this.grdOrder["FieldCaption", num];
                    break;
                }
            }
            if (flag)
            {
                return;
            }
            row = (DataRow) this.dtOrder.NewRow();
            row["FieldName"] = str;
            row["FieldCaption"] = view["FieldCaption"].ToString().Trim(new char[0]);
            row["DataType"] = view["DataType"].ToString().Trim(new char[0]);
            // New fields start ascending, keeping SortAsc and SortDesc opposite as the cell-change
            // handler does.
            row["SortAsc"] = 1;
            row["SortDesc"] = 0;
            // SortSeq equal to the current row count places the new row last in the SortSeq-sorted
            // view.
            row["SortSeq"] = this.grdOrder.RowCount;
            this.dtOrder.Rows.Add(row);
        }

        private void chkLock_CheckedChanged(object e, EventArgs m)
        {
            try
            {
                bool isLocked = this.chkLock.Checked;
                // Locking makes the whole grid read-only; unlocking must make the caption column
                // read-only again, because only the checkbox columns are meant to be edited.
                this.grdOrder.ReadOnly = isLocked;
                if (!isLocked)
                {
                    this.grdOrder.Columns["FieldCaption"].ReadOnly = true;
                }
                this.btnOrderDown.Visible = !isLocked;
                this.btnOrderAdd.Visible = !isLocked;
                this.btnOrderUp.Visible = !isLocked;
                this.btnOrderRemove.Visible = !isLocked;
                // The find box and button are hidden together with the order buttons while locked.
                this.txtFind.Visible = !isLocked;
                this.btnFind.Visible = !isLocked;
            }
            catch (Exception exception)
            {
                this.uiError(exception);
            }
        }

        private void grdOrder_CellValueChanged(object e, DataGridViewCellEventArgs m)
        {
            string str;
            try
            {
                // Unhooks the handler while it writes the paired cell so that write does not
                // re-enter this method; the finally block always hooks it back.
                this.grdOrder.CellValueChanged -= new DataGridViewCellEventHandler(this.grdOrder_CellValueChanged);
                // Events for header cells carry index -1 and are ignored.
                if ((m.ColumnIndex >= 0) && (m.RowIndex >= 0))
                {
                    DataGridViewRow row = (DataGridViewRow) this.grdOrder.Rows[m.RowIndex];
                    str = (string) this.grdOrder.Columns[m.ColumnIndex].Name;
                    if (str == "SortAsc")
                    {
                        // Keeps the two flags opposite: checking SortAsc (1) sets SortDesc to 0,
                        // and clearing it sets SortDesc to 1; the SortDesc branch does the
                        // reverse.
                        bool si = Convert.ToBoolean(row.Cells["SortAsc"].Value);
                        row.Cells["SortDesc"].Value = si ? 0 : 1;
                    }
                    else if (str == "SortDesc")
                    {
                        bool sd = Convert.ToBoolean(row.Cells["SortDesc"].Value);
                        row.Cells["SortAsc"].Value = sd ? 0 : 1;
                    }
                }
            }
            catch (Exception exception)
            {
                this.uiError(exception);
            }
            finally
            {
                this.grdOrder.CellValueChanged += new DataGridViewCellEventHandler(this.grdOrder_CellValueChanged);
            }
        }

        private void InitOrderGrid()
        {
            DataView view;
            TSDataGridViewTextBoxColumn column;
            view = new DataView(this.resultInfo.FieldTable);
            // Lists only fields marked visible by either column that also have a non-empty
            // caption, with visible ones first and then by caption.
            view.RowFilter = "( Visible<> 0 or Visibility<>0 ) and isnull(FieldCaption,'')<>''";
            view.Sort = "Visible desc,FieldCaption";
            this.lstField.DisplayMember = "FieldCaption";
            this.lstField.ValueMember = "FieldName";
            this.lstField.DataSource = view;
            // Columns are added by hand with DataPropertyName set so they bind by name to the
            // dtOrder columns created below.
            this.grdOrder.ReadOnly = false;

            column = new TSDataGridViewTextBoxColumn();
            this.grdOrder.Columns.Add(column);
            column.HeaderText = "";
            column.Name = column.DataPropertyName = "FieldCaption";
            column.UseCheckBox = false;
            column.TSValueType = enTSTextBoxValueType.String;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column.PromptButtonType = enPromptButtonType.None;
            column.ReadOnly = true;
            column.Width = 200;

            column = new TSDataGridViewTextBoxColumn();
            this.grdOrder.Columns.Add(column);
            column.HeaderText = "";
            column.Name = column.DataPropertyName = "SortAsc";
            column.UseCheckBox = true;
            column.TSValueType = enTSTextBoxValueType.Number;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column.PromptButtonType = enPromptButtonType.None;
            column.ReadOnly = false;
            column.Width = 50;

            column = new TSDataGridViewTextBoxColumn();
            this.grdOrder.Columns.Add(column);
            column.HeaderText = "";
            column.Name = column.DataPropertyName = "SortDesc";
            column.UseCheckBox = true;
            column.TSValueType = enTSTextBoxValueType.Number;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column.PromptButtonType = enPromptButtonType.None;
            column.ReadOnly = false;
            column.Width = 50;

            // Header height of 22 pixels (0x16).
            this.grdOrder.ColumnHeadersHeight = 0x16;

            this.dtOrder = new DataTable();
            this.dtOrder.Columns.Add("FieldCaption", typeof(string));
            this.dtOrder.Columns.Add("FieldName", typeof(string));
            this.dtOrder.Columns.Add("DataType", typeof(string));
            // The sort flags are stored as bytes, 0 or 1, which the grid shows as checkboxes.
            this.dtOrder.Columns.Add("SortAsc", typeof(byte));
            this.dtOrder.Columns.Add("SortDesc", typeof(byte));
            this.dtOrder.Columns.Add("SortSeq", typeof(int));
            // Sorting the bound view by SortSeq is what lets the Up and Down buttons reorder rows
            // just by changing SortSeq.
            this.dtOrder.DefaultView.Sort = "SortSeq";
            this.grdOrder.DataSource = this.dtOrder.DefaultView;
        }

        public string[] GetOrderBy()
        {
            string[] strArray;
            int rowCount;
            DataGridViewRow row;
            DataRowView view;
            string str;
            bool flag;
            bool flag2;
            strArray = null;
            // While locked, returns the stored OrderBy split on commas, or null when it is empty,
            // whatever its shape.
            if (this.chkLock.Checked)
            {
                if (string.IsNullOrEmpty(this.resultInfo.OrderBy))
                {
                    return strArray;
                }
                strArray = this.resultInfo.OrderBy.Split(new char[] { ',' });
                return strArray;
            }
            // Three entries per row, in grid order (the SortSeq order), so the array order is the
            // sort priority; an empty grid gives an empty array, not null.
            strArray = new string[this.grdOrder.RowCount * 3];
            rowCount = this.grdOrder.RowCount;
            for (int i = 0; i < rowCount; i++)
            {
                row = (DataGridViewRow) this.grdOrder.Rows[i];
                view = (DataRowView) row.DataBoundItem;
                str = (string) view["FieldName"].ToString().Trim(new char[0]);
                object dataType = view["DataType"].ToString().Trim(new char[0]);
                flag = Convert.ToBoolean(row.Cells["SortAsc"].Value);
                bool flag4;
                bool flag5;
                // Only the first out flag from WinFunction.euk, computed from the field's data
                // type, is used; it decides the "Q" marker.
                WinFunction.euk(dataType, out flag2, out flag4, out flag5);
                strArray[(i * 3)] = str;
                strArray[((i * 3) + 1)] = flag2 ? "Q" : "";
                // For example, rows Code ascending and Amount descending, with the euk flag clear
                // for both, give Code, "", A, Amount, "", D.
                strArray[((i * 3) + 2)] = flag ? "A" : "D";
            }
            return strArray;
        }

        private string GetOrderByString()
        {
            string orderBy;
            string[] strArray;
            orderBy = "";
            if (this.chkLock.Checked)
            {
                // While locked, the stored string is returned as is and may be null.
                return (string) this.resultInfo.OrderBy;
            }
            strArray = this.GetOrderBy();
            if ((strArray != null))
            {
                // Joins the triples back into one string, for example "Code,,A,Amount,,D".
                orderBy = string.Join(",", strArray);
            }
            return orderBy;
        }

        public int GetFrozenColCount()
        {
            if (this.chkNoFrozen.Checked)
            {
                // -1 means frozen columns are turned off, which keeps it apart from a count of 0
                // taken from the number box.
                return -1;
            }
            return Convert.ToInt32(this.nudFrozenCol.Value);
        }
    }
}
