/*
 * Lets the user paste tab-separated clipboard text into an editable grid passed to the
 * constructor, and choose which grid column receives each pasted column. The constructor builds
 * the mapping choices from the grid's visible, writable columns. It then parses the clipboard into
 * a checked list and a DataTable, and only after that creates one drop-down per parsed column,
 * because parsing sets the column count and width. On confirm, the checks run, checked list rows
 * are remapped by drop-down choice into a temporary table, and that table is written over the
 * grid's underlying table starting at its current row. In both the list and the choice table,
 * index 0 is a blank placeholder meaning no column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using ZalveZa.UIBase;
using ZalveZa.Controls;
using ZalveZa.BaseType;

namespace ZalveZa.BD
{
    /// <summary>
    /// The clipboard is read only in the constructor, so pasting new clipboard contents needs a new
    /// instance of this page.
    /// </summary>
    public class BDBatchPasteExcelData : UIPageBase
    {
        /// <summary>
        /// Mapping choices: a blank first row, then one row per editable, visible grid column, with
        /// the bound data property in ColumnName and the header in ColumnText.
        /// </summary>
        DataTable dtDataTable; //数据库中列名
        /// <summary>
        /// One text column per parsed clipboard column; each list item's Tag points at its row
        /// here, and on confirm the table is refilled from the checked items.
        /// </summary>
        DataTable dtExcelData; //Excel数据源

        /// <summary>
        /// The grid that receives the data; its DataSource must be a DataView, because the confirm
        /// handler casts to it and writes to its Table.
        /// </summary>
        TSDataGridViewExt dgvMain;
        /// <summary>
        /// Pixel width of each list column and drop-down: 80 by default, widened to 400 or 200 when
        /// the clipboard has one or two columns.
        /// </summary>
        int ColumnWidth;
        /// <summary>
        /// Drop-down j maps list column j, so a box's position in this list is the pasted column
        /// index.
        /// </summary>
        System.Collections.Generic.List<ComboBox> cbColumnsList;
        /// <summary>
        /// Starts at 10 but is replaced by the widest clipboard row before the drop-downs are
        /// built.
        /// </summary>
        int ColumnCount;

        /// <summary>
        /// Order matters: the choice table must exist before the drop-downs copy it, and the
        /// clipboard must be parsed before the drop-downs are created, since parsing sets
        /// ColumnCount and ColumnWidth.
        /// </summary>
        public BDBatchPasteExcelData(TSDataGridViewExt grdMain)
        {
            ColumnWidth = 80;
            InitializeComponent();
            this.ClientSizeChanged += new System.EventHandler(this.BDBatchPasteExcelData_ClientSizeChanged);
            this.lvData.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSelectData_Click);
            DialogSizeAuto = true;
            TSStyleChanged();
            ColumnCount = 10;

            dtExcelData = new DataTable();
            dgvMain = grdMain;

            //添加到下拉框内数据
            dtDataTable = new DataTable();
            dtDataTable.Columns.Add("ColumnName");
            dtDataTable.Columns.Add("ColumnText");

            //动态生成下拉框数据
            foreach (DataGridViewColumn col in dgvMain.Columns)
            {
                //第一行为空行，代表不选择任何列
                if (dtDataTable.Rows.Count == 0)
                {
                    // Added inside the loop, so the blank choice exists only when the grid has at
                    // least one column.
                    dtDataTable.Rows.Add(dtDataTable.NewRow());
                }

                // Read-only or hidden columns are left out, so they can't be chosen as paste
                // targets.
                if (!col.ReadOnly && col.Visible)
                {
                    DataRow drUsedColumns = dtDataTable.NewRow();
                    drUsedColumns["ColumnName"] = col.DataPropertyName;
                    drUsedColumns["ColumnText"] = col.HeaderText;
                    dtDataTable.Rows.Add(drUsedColumns);
                }
            }

            dtDataTable.AcceptChanges();
            Initial_BDBatchPasteDataFromClipboard();
            dynamicCreateComboBoxByColumnCount(ColumnCount);
        }

        /// <summary>
        /// Hooked to MouseUp on the list: a right-click opens the row menu at the pointer, and
        /// other buttons do nothing.
        /// </summary>
        private void btnSelectData_Click(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    contextMenuStrip1.Show(lvData, new System.Drawing.Point(e.X, e.Y));
                    return;
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }            
        }

        /// <summary>
        /// Highlighted rows are not removed, only unchecked, so they are skipped on confirm and can
        /// be checked again.
        /// </summary>
        private void btnDeleteCheckedLine_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (ListViewItem item in lvData.SelectedItems)
                {
                    item.Checked = false;
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Unchecks every row, so nothing is pasted unless rows are checked again.
        /// </summary>
        private void btnEmpty_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (ListViewItem item in lvData.Items)
                {
                    item.Checked = false;
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Checks every highlighted row, including the blank row 0 if it is highlighted.
        /// </summary>
        private void btnSelectOpp_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (ListViewItem item in lvData.SelectedItems)
                {
                    item.Checked = true;
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (ListViewItem item in lvData.Items)
                {
                    //第一行为空行，不勾选
                    if (item.Index > 0)
                    {
                        item.Checked = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private void BDBatchPasteExcelData_ClientSizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Applies the application background colour after the base style pass.
        /// </summary>
        public override void TSStyleChanged()
        {
            base.TSStyleChanged();
            this.BackColor = ZalveZa.Styles.CustomStyle.ColorAppBack;
        }

        /// <summary>
        /// Signals page readiness to listeners once the base preparation is done.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs readyArgs = new UIReadyEventArgs();
            OnPageReady(readyArgs);
        }

        /// <summary>
        /// 根据列数动态生成列名下拉框
        /// </summary>
        private void dynamicCreateComboBoxByColumnCount(int columnCount)
        {
            // Boxes sit side by side in pnlHeader at x = i * ColumnWidth, lining up with list
            // columns of the same width; with 3 columns at width 80 they sit at 0, 80 and 160.
            cbColumnsList = new List<ComboBox>();
            int x = 0;
            int y = 0;

            for (int i = 0; i < columnCount; i++)
            {
                ComboBox cb = new ComboBox();
                cb.Name = "cb_" + i;
                cb.Size = new System.Drawing.Size(ColumnWidth, 20);
                cb.Location = new System.Drawing.Point(x, y);
                // Each box gets its own copy of the choice table, because boxes bound to one
                // shared source would share a binding position and change together.
                cb.DataSource = dtDataTable.Copy();
                // No ValueMember is set, so a box's Text is the header text; the checks compare
                // Text, while the import reads ColumnName from SelectedItem.
                cb.DisplayMember = "ColumnText";
                pnlHeader.Controls.Add(cb);
                cbColumnsList.Add(cb);
                x += ColumnWidth;
            }
        }

        /// <summary>
        /// 读取剪贴板数据并填充到列表中
        /// </summary>
        private void Initial_BDBatchPasteDataFromClipboard()
        {
            // Splitting on both CR and LF with empty entries removed turns CRLF endings into
            // single lines but also drops blank lines; empty clipboard text yields no lines, no
            // columns and no drop-downs.
            string[] lines = Clipboard.GetText().Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            int maxColumnCount = 0;
            List<string[]> rowList = new List<string[]>();

            for (int lineIndex = 0; lineIndex < lines.Length; lineIndex++)
            {
                // Tabs separate cells; a line with no tab gives one cell, and rows may differ in
                // length.
                string[] cells = lines[lineIndex].Split(new char[] { '\t' });
                rowList.Add(cells);
                if (cells.Length > maxColumnCount)
                {
                    maxColumnCount = cells.Length;
                }
            }

            // The widest row sets the column count; for example, rows of 3, 5 and 4 cells give 5
            // columns.
            ColumnCount = maxColumnCount;
            if (ColumnCount == 1)
            {
                ColumnWidth = 400;
            }
            else if (ColumnCount == 2)
            {
                ColumnWidth = 200;
            }

            // Example: 12 columns at 80 pixels give 12 * 80 + 20 = 980, used as the page width
            // when it is no more than the primary screen width minus 50.
            int listWidth = maxColumnCount * ColumnWidth + 20;
            if (listWidth <= Screen.PrimaryScreen.Bounds.Width - 50)
            {
                this.Width = listWidth;
            }
            else
            {
                this.Width = Screen.PrimaryScreen.Bounds.Width - 50;
                lvData.Width = maxColumnCount * ColumnWidth + 20;
            }

            for (int colIndex = 0; colIndex < maxColumnCount; colIndex++)
            {
                lvData.Columns.Add("Column_" + colIndex, ColumnWidth);
                dtExcelData.Columns.Add("Column_" + colIndex);
            }

            //第一行为空行
            ListViewItem emptyItem = new ListViewItem();
            // Index 0 of the list is the blank placeholder with no Tag; the confirm loop starts at
            // 1 to skip it.
            emptyItem.Checked = false;
            lvData.Items.Add(emptyItem);

            foreach (string[] cells in rowList)
            {
                if (cells.Length == 0) continue;

                DataRow excelRow = dtExcelData.NewRow();
                excelRow[0] = cells[0];
                ListViewItem lvItem = new ListViewItem(cells[0]);
                // Only rows with two or more cells get checked, because the check is set inside
                // this loop; a one-cell row stays unchecked until the user checks it.
                for (int cellIndex = 1, cellCount = cells.Length; cellIndex < cellCount; cellIndex++)
                {
                    excelRow[cellIndex] = cells[cellIndex];
                    lvItem.SubItems.Add(cells[cellIndex]);
                    lvItem.Checked = true;
                }
                // Tag links the list item to its DataRow, so confirm can re-import the checked
                // rows.
                lvItem.Tag = excelRow;
                lvData.Items.Add(lvItem);
                dtExcelData.Rows.Add(excelRow);
            }

            dtExcelData.AcceptChanges();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception x)
            {
                ZalveZa.Helper.WinFunction.DealWithError(x);
            }            
        }

        /// <summary>
        /// Steps run in order: CheckInput and CheckComboBoxRepeat throw to the catch below and
        /// leave the page open, while CheckWhetherSelected returning false after a No answer just
        /// returns.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                CheckInput();
                CheckComboBoxRepeat();
                if (!CheckWhetherSelected()) return;

                //清空Excel数据源
                dtExcelData.Clear();

                #region 将选择器数据转换到表格中
                // Rebuilds dtExcelData from the checked items; its row count becomes the number of
                // rows to paste.
                for (int r = 0, rCount = lvData.CheckedItems.Count; r < rCount; r++)
                {
                   ListViewItem lvRow = lvData.CheckedItems[r];

                    if (lvRow.Checked)
                    {
                        DataRow tempRow = lvRow.Tag as DataRow;
                        dtExcelData.ImportRow(tempRow);
                    }                    
                }
                #endregion

                #region 将导入数据添加到表格页面中
                //选择的行
                int startIndex = dgvMain.CurrentRow.Index;

                //导入的行数
                int excelRowCount = dtExcelData.Rows.Count;

                // Writes go to the DataView's underlying table, so new rows and values land in the
                // grid's data source rather than in its cells.
                DataTable dgvTable = ((DataView)((ZalveZa.UIControl.TSDataGridView)dgvMain).DataSource).Table;

                int index;
                DataRow dgvRow = null;
                // Appends blank rows before pasting; the bound subtracts the table's row count,
                // which is re-read on every pass as rows are added, and the fill loop below
                // appends more rows when it reaches the end.
                for (index = 0; index < (startIndex + excelRowCount - dgvTable.Rows.Count); index++)
                {
                    dgvRow = (DataRow)dgvTable.NewRow();
                    dgvTable.Rows.Add(dgvRow);
                }

                //根据ComboBox  将行数据与数据库中的数据对应
                DataTable Temp = new DataTable();

                //临时用DataTable保存
                for (int i = 0; i < cbColumnsList.Count; i++)
                {
                    // Temp gets one column per distinct chosen ColumnName, skipping blank choices
                    // and repeats, so it may have fewer columns than there are drop-downs.
                    System.Data.DataRowView comboBoxSelectedRow = cbColumnsList[i].SelectedItem as System.Data.DataRowView;
                    if (comboBoxSelectedRow != null)
                    {
                        string colName = comboBoxSelectedRow["ColumnName"].ToString();
                        if (colName != "")
                        {
                            if (!Temp.Columns.Contains(colName))
                            {
                                Temp.Columns.Add(colName);
                            }
                        }
                    }
                }

                //循环列表中所有行，第一行为空行
                for (int rowIndex = 1, rowsCount = lvData.Items.Count; rowIndex < rowsCount; rowIndex++)
                {
                    // Walks list items from index 1 and reads each item's Checked state directly;
                    // the values come from the item text, not from dtExcelData.
                    ListViewItem lvRow = (ListViewItem)lvData.Items[rowIndex];
                    if (lvRow.Checked)
                    {
                        //用来保存每一行
                        DataRow Row = Temp.NewRow();

                        //将ListView中内容按下拉框选择的列名设置到 Row中
                        for (int j = 0, colsCount = cbColumnsList.Count; j < colsCount; j++)
                        {
                            System.Data.DataRowView selectedColumn = cbColumnsList[j].SelectedItem as System.Data.DataRowView;
                            if (selectedColumn != null)
                            {
                                string colName = selectedColumn["ColumnName"].ToString();
                                if (colName != "")
                                {
                                    // Drop-down j takes the text of list column j of this row and
                                    // stores it under the chosen data property name; when two
                                    // boxes name the same property, the later one wins.
                                    Row[colName] = lvRow.SubItems[j].Text;
                                }
                            }
                        }

                        Temp.Rows.Add(Row);
                    }
                }

                Temp.AcceptChanges();

                //填入现有表格
                foreach (DataRow tempRow in Temp.Rows)
                {
                    // When the target index is past the end, two blank rows are appended, so the
                    // table can end with one spare blank row.
                    if (dgvTable.Rows.Count < startIndex + 1)
                    {
                        dgvTable.Rows.Add(dgvTable.NewRow());
                        dgvTable.Rows.Add(dgvTable.NewRow());
                    }

                    // Existing rows are overwritten from the current row downward, one pasted row
                    // per table row, and only Temp's columns change; with current row 3 and two
                    // pasted rows, table rows 3 and 4 are updated.
                    DataRow dgvRow1 = (DataRow)dgvTable.Rows[startIndex];
                    foreach (DataColumn col in Temp.Columns)
                    {
                        dgvRow1[col.ColumnName] = tempRow[col.ColumnName];
                    }
                    startIndex++;
                }
                #endregion

                // Closes only after all rows are written; any exception goes to DealWithError and
                // leaves the page open.
                Close();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 检查下拉框是否有重名
        /// </summary>
        private void CheckComboBoxRepeat()
        {
            // Maps each non-empty box text to its 1-based column number, and the first repeat
            // throws; for example, columns 2 and 5 both showing Name report 第2列和第5列.
            var dictList = new System.Collections.Generic.Dictionary<string, int>();
            int colNum = 1;
            foreach (ComboBox cb in cbColumnsList)
            {
                string columnName = cb.Text;
                if (columnName != "")
                {
                    if (dictList.ContainsKey(columnName))
                    {    
                        throw new Exception("第" + dictList[columnName] + "列和第" + colNum + "列的列名[" + columnName + "]重复，无法导入该数据！");
                    }
                    else
                    {
                        dictList.Add(columnName, colNum);
                    } 
                }
                colNum++;
            }
        }

        #region 列名下拉框检查
        /// <summary>
        /// 检查是否有未选择列名的下拉框，有则提示用户确认是否继续
        /// </summary>
        /// <returns></returns>
        private bool CheckWhetherSelected()
        {
 	        // Collects a marker such as [第1列][第3列] for each blank box, then asks the user whether
 	        // to go on; returns true when no box is blank or the user answers Yes.
 	        string returnContent = "";
            bool flag = true;

            for (int colIndex = 0; colIndex < cbColumnsList.Count; colIndex++)
            {
                if (cbColumnsList[colIndex].Text != "")
                {
                    continue;
                }
                else
                {
                    if (returnContent != "")
                    {
                        returnContent = returnContent + "";
                    }
                    returnContent = returnContent + "[第" + (colIndex + 1) + "列]";
                    continue;
                }
            }

            if (returnContent != "")
            {
                returnContent = returnContent + "=>" + "未选择关联列名，请点选下拉框选择每一列关联的列名！";

                if (ZalveZa.Helper.WinFunction.ShowConfirmMessage(returnContent) == DialogResult.Yes)
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }

            return flag;    
        }

        private void CheckInput()
        {
            // Throws unless at least one box has a selection; this also covers a clipboard with no
            // columns and so no boxes.
            bool ColumnNotNull = false;

            for (int colIndex = 0; colIndex < cbColumnsList.Count; colIndex++)
            {
                if (cbColumnsList[colIndex].Text != "")
                {
                    ColumnNotNull = true;
                    continue;
                }
            }
            if (ColumnNotNull == false)
            {
                throw new Exception("未选择关联列名，请点选下拉框选择每一列关联的列名！");
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Releases the designer-created components, including the context menu, before base
            // disposal.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region C# 窗体设计器生成的代码
        /// <summary>
        /// Designer layout: the description label at the top, the header panel for the drop-downs,
        /// the checkbox list filling the middle, OK and Cancel at the bottom, and the right-click
        /// menu wired to the four row handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lvData = new System.Windows.Forms.ListView();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlDesc = new System.Windows.Forms.Panel();
            this.lblDescContent = new System.Windows.Forms.Label();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.pnlButtonRight = new System.Windows.Forms.Panel();
            this.pnlButtonLeft = new System.Windows.Forms.Panel();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnDeleteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDeleteAll = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCheckSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCheckAll = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlDesc.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.pnlButtonRight.SuspendLayout();
            this.pnlButtonLeft.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();

            // 
            // lvData
            // 
            this.lvData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvData.CheckBoxes = true;
            this.lvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvData.FullRowSelect = true;
            this.lvData.Location = new System.Drawing.Point(0, 69);
            this.lvData.Name = "lvData";
            this.lvData.Size = new System.Drawing.Size(426, 295);
            this.lvData.TabIndex = 0;
            this.lvData.UseCompatibleStateImageBehavior = false;
            this.lvData.View = System.Windows.Forms.View.Details;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(15, 8);
            this.btnSubmit.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 1;
            this.btnSubmit.Text = "确定(&Y)";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(12, 8);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消(&Q)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlDesc
            // 
            this.pnlDesc.Controls.Add(this.lblDescContent);
            this.pnlDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDesc.Location = new System.Drawing.Point(0, 0);
            this.pnlDesc.Name = "pnlDesc";
            this.pnlDesc.Size = new System.Drawing.Size(426, 69);
            this.pnlDesc.TabIndex = 3;
            // 
            // lblDescContent
            // 
            this.lblDescContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDescContent.ForeColor = System.Drawing.Color.Red;
            this.lblDescContent.Location = new System.Drawing.Point(0, 0);
            this.lblDescContent.Name = "label1";
            this.lblDescContent.Size = new System.Drawing.Size(426, 69);
            this.lblDescContent.TabIndex = 0;
            this.lblDescContent.Text = "";
            this.lblDescContent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.pnlButtonRight);
            this.pnlButton.Controls.Add(this.pnlButtonLeft);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton.Location = new System.Drawing.Point(0, 364);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(426, 40);
            this.pnlButton.TabIndex = 4;
            // 
            // pnlButtonRight
            // 
            this.pnlButtonRight.Controls.Add(this.btnSubmit);
            this.pnlButtonRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlButtonRight.Location = new System.Drawing.Point(218, 0);
            this.pnlButtonRight.Name = "panel1";
            this.pnlButtonRight.Size = new System.Drawing.Size(101, 40);
            this.pnlButtonRight.TabIndex = 3;
            // 
            // pnlButtonLeft
            // 
            this.pnlButtonLeft.Controls.Add(this.btnCancel);
            this.pnlButtonLeft.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlButtonLeft.Location = new System.Drawing.Point(319, 0);
            this.pnlButtonLeft.Name = "panel2";
            this.pnlButtonLeft.Size = new System.Drawing.Size(107, 40);
            this.pnlButtonLeft.TabIndex = 4;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 69);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(426, 33);
            this.pnlHeader.TabIndex = 5;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnDeleteItem,
            this.btnDeleteAll,
            this.btnCheckSelected,
            this.btnCheckAll});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(155, 92);
            // 
            // btnDeleteItem
            // 
            this.btnDeleteItem.Name = "btnDeleteItem";
            this.btnDeleteItem.Size = new System.Drawing.Size(154, 22);
            this.btnDeleteItem.Text = "删除选择行";
            this.btnDeleteItem.Click += new System.EventHandler(this.btnDeleteCheckedLine_Click);
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.Size = new System.Drawing.Size(154, 22);
            this.btnDeleteAll.Text = "删除表格数据";
            this.btnDeleteAll.Click += new System.EventHandler(this.btnEmpty_Click);
            // 
            // btnCheckSelected
            // 
            this.btnCheckSelected.Name = "btnCheckSelected";
            this.btnCheckSelected.Size = new System.Drawing.Size(154, 22);
            this.btnCheckSelected.Text = "反选";
            this.btnCheckSelected.Click += new System.EventHandler(this.btnSelectOpp_Click);
            // 
            // btnCheckAll
            // 
            this.btnCheckAll.Name = "btnCheckAll";
            this.btnCheckAll.Size = new System.Drawing.Size(154, 22);
            this.btnCheckAll.Text = "全选";
            this.btnCheckAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // BDBatchPasteExcelData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.lvData);
            this.Controls.Add(this.pnlButton);
            this.Controls.Add(this.pnlDesc);
            this.Name = "BDBatchPasteExcelData";
            this.PageTitle = "选择需要导入数据";
            this.Size = new System.Drawing.Size(426, 404);
            this.pnlDesc.ResumeLayout(false);
            this.pnlButton.ResumeLayout(false);
            this.pnlButtonRight.ResumeLayout(false);
            this.pnlButtonLeft.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Checkbox list of parsed rows in Details view; item 0 is the blank placeholder, and every
        /// other item carries its DataRow in Tag.
        /// </summary>
        private System.Windows.Forms.ListView lvData;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSubmit;
        /// <summary>
        /// Hosts the drop-downs created at run time, one per parsed column.
        /// </summary>
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Panel pnlDesc;
        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.Panel pnlButtonLeft;
        private System.Windows.Forms.Panel pnlButtonRight;
        private System.Windows.Forms.Label lblDescContent;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem btnDeleteItem;
        private System.Windows.Forms.ToolStripMenuItem btnDeleteAll;
        private System.Windows.Forms.ToolStripMenuItem btnCheckAll;
        private System.Windows.Forms.ToolStripMenuItem btnCheckSelected;
    }
}
