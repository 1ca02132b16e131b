/*
 * Shows tab-separated clipboard text, such as cells copied from Excel, as a checkable list with
 * one column-name drop-down above each pasted column, and writes the checked rows into the bound
 * table of a given grid. The constructor builds the drop-down choices from the grid's visible,
 * editable columns, reads the clipboard through InitPasteData, then creates the drop-downs with
 * InitGrid. That order matters because InitPasteData sets the column count and width that InitGrid
 * uses. On submit, btnSubmit_Click checks the mappings and builds a table keyed by the chosen data
 * property names. It lets BeforePasteExcelData subscribers inspect or cancel that table, then
 * copies it into the grid's table from the current row down.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Constants.GA;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.UIBase;

namespace ZalveZa.PageCommon.ImportData
{
    /// <summary>
    /// 批量导入EXCEL数据
    /// </summary>
    public class BDBatchPasteExcelData : UIPageBase
    {
        /// <summary>
        /// Raised from btnSubmit_Click with the mapped rows just before they are written; a handler
        /// that sets Cancel on the args stops the write and leaves the dialog open.
        /// </summary>
        public event BeforePasteExcelDataHandler BeforePasteExcelData;

        #region 成员变量
        private DataTable _pasteData;//目标Grid可用列（列名下拉框数据源）
        private DataTable _destinationData;//剪贴板数据
        private TSDataGridViewExt _destinationGrid;//目标Grid，对于窗体控件有两种方式，一、由程序员提供数据源和数据显示列表，二、由程序员直接提供目标窗体控件，程序员需要响应导入成功事件将数据重新绑定到目标控件上，本接口采用第二种方式。
        /// <summary>
        /// Starts at 80 and is set to 400 or 200 by InitPasteData for one- or two-column pastes; it
        /// sizes both the list columns and the drop-downs, so each drop-down lines up over its
        /// column.
        /// </summary>
        private int _width; //每一列的宽度
        private List<ComboBox> _cmbCols;//每一列对应的下拉框（显示列名）
        /// <summary>
        /// Set to 10 in the constructor, but InitPasteData overwrites it with the widest pasted
        /// line's field count before InitGrid reads it.
        /// </summary>
        private int dataNum;//剪贴板数据列数
        private PasteExcelObject _pasteExcelObject;
        #endregion

        #region 构造函数
        /// <summary>
        /// 导入EXCEL参为目标Grid
        /// </summary>
        /// <param name="grdMain">目标显示Grid</param>
        public BDBatchPasteExcelData(TSDataGridViewExt grdMain, PasteExcelObject ePasteExcelObject)
        {
            _width = 80;

            InitComponent();

            _pasteExcelObject = ePasteExcelObject;

            // Right-clicks in the list open the check/uncheck context menu.
            this.lvData.MouseUp += new MouseEventHandler(lvData_MouseUp);

            this.DialogSizeAuto = true;

            this.TSStyleChanged();

            dataNum = 10;

            _destinationData = new DataTable();
            _destinationGrid = grdMain;
            _pasteData = new DataTable();
            // ColumnName holds the grid column's DataPropertyName, which later names the target
            // table column; ColumnText holds the header text that the drop-downs display.
            _pasteData.Columns.Add("ColumnName");
            _pasteData.Columns.Add("ColumnText");

            //初始化数据
            //剪贴板数据属性，目标Grid中哪些哪些列是可用的，会作为剪贴板数据的列属性，并称为“列名”，显示到列选择下拉框中
            foreach (DataGridViewColumn col in _destinationGrid.Columns)
            {
                //在最前面增加一空行
                if (_pasteData.Rows.Count == 0)
                {
                    // Added once, on the first grid column, so every drop-down starts with a blank
                    // choice meaning "not mapped". Its ColumnName is DBNull, which reads as an
                    // empty string at submit and is skipped. A grid with no columns gets no blank
                    // row.
                    DataRow drwNew = _pasteData.NewRow();
                    _pasteData.Rows.Add(drwNew);
                }

                // Only visible, editable columns become targets, so hidden or read-only columns
                // can never be pasted into.
                if (col.Visible && !col.ReadOnly)
                {
                    DataRow dr = _pasteData.NewRow();
                    dr["ColumnName"] = col.DataPropertyName;
                    dr["ColumnText"] = col.HeaderText;
                    _pasteData.Rows.Add(dr);
                }
            }
            _pasteData.AcceptChanges();

            // Must run before InitGrid, because it replaces dataNum and _width, which decide how
            // many drop-downs are made and how wide they are.
            InitPasteData();

            InitGrid(dataNum);
        }
        #endregion

        #region 事件
        void lvData_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Only the right button opens the menu; the point is in lvData's client
                // coordinates, so the menu appears at the cursor.
                if (e.Button == MouseButtons.Right)
                {
                    contextMenuStrip1.Show(lvData, new Point(e.X, e.Y));
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Wired to the btnDeleteItem menu entry; it only unchecks the selected rows, so they are
        /// skipped on submit but stay in the list.
        /// </summary>
        void btnNoCheck_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (ListViewItem newItem in lvData.SelectedItems)
                {
                    newItem.Checked = false;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Checks every selected row so that submit will write it.
        /// </summary>
        void btnCheckSelected_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (ListViewItem newItem in lvData.SelectedItems)
                {
                    newItem.Checked = true;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 取消按钮点击事件
        /// <para name="e">事件类型</para>
        /// <para name="o">事件来源</para>
        /// </summary>
        void btnCancel_Click(object sender, EventArgs e)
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
        /// 数据导入按钮点击事件
        /// <para name="e">事件类型</para>
        /// <para name="o">事件来源</para>
        /// </summary>
        void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // CheckCmb and CheckDuplicate throw when nothing is mapped or a mapping repeats;
                // the catch below shows the message and the dialog stays open. CheckRight only
                // asks, and an answer other than Yes returns before anything changes.
                CheckCmb();
                CheckDuplicate();

                if (!CheckRight())
                {
                    return;
                }

                // _destinationData is rebuilt from the checked items' Tag rows; below, only its
                // row count is used, to size the target table.
                _destinationData.Clear();

                //勾选的数据
                for (int index = 0; index < lvData.CheckedItems.Count; index++)
                {
                    ListViewItem item = (ListViewItem)lvData.CheckedItems[index];
                    if (item.Checked)
                    {
                        DataRow dr = item.Tag as DataRow;
                        _destinationData.ImportRow(dr);
                    }
                }
                // The paste starts at the target grid's current row, so the grid must have a
                // current row and be bound to a DataView.
                DataGridViewRow dgvRow = _destinationGrid.CurrentRow;
                int existCurrentRows = dgvRow.Index;
                //目标表格实际包含的行信息
                DataTable tabDestination = ((DataView)_destinationGrid.DataSource).Table;
                int tblRowCount = _destinationData.Rows.Count;
                // Pre-adds empty rows so the table is long enough: for example, 5 checked rows
                // pasted at current row 2 add 3 rows, and a negative result adds none.
                int addRowsCount = tblRowCount - existCurrentRows;
                for (int i = 0; i < addRowsCount; i++)
                {
                    DataRow drwNew = tabDestination.NewRow();
                    tabDestination.Rows.Add(drwNew);//增加空行
                }
                //选定的列
                DataTable Temp = new DataTable();
                foreach (ComboBox cmb in _cmbCols)
                {
                    DataRowView drv = cmb.SelectedItem as DataRowView;
                    if (drv != null)
                    {
                        string strdrv = drv["ColumnName"].ToString();
                        if (strdrv != "" && !Temp.Columns.Contains(strdrv))
                        {
                            Temp.Columns.Add(drv["ColumnName"].ToString());
                        }
                    }

                }
                // Starts at 1 to skip the blank placeholder item at the top of the list.
                for (int i = 1; i < this.lvData.Items.Count; i++)
                {
                    ListViewItem item = this.lvData.Items[i];
                    if (item.Checked)
                    {
                        DataRow nRow = Temp.NewRow();
                        // Drop-down j maps pasted field j, because SubItems[0] is the item's own
                        // text, which is the first pasted field.
                        for (int j = 0; j < _cmbCols.Count; j++)
                        {
                            DataRowView drv = _cmbCols[j].SelectedItem as DataRowView;
                            if (drv != null)
                            {
                                string strdrv = drv["ColumnName"].ToString();
                                if (strdrv != "")
                                {
                                    try
                                    {
                                        // Lines with fewer fields than there are drop-downs leave
                                        // the remaining cells DBNull; an error setting a cell is
                                        // ignored, so one bad value does not stop the row.
                                        if (item.SubItems.Count > j)
                                        {
                                            nRow[strdrv] = item.SubItems[j].Text;
                                        }
                                    }
                                    catch (Exception)
                                    { }
                                }
                            }
                        }
                        Temp.Rows.Add(nRow);
                    }
                }

                Temp.AcceptChanges();
                // Subscribers see the fully mapped table before any cell of the target is written.
                PasteExcelDataArgs antv = new PasteExcelDataArgs(Temp);
                OnBeforePasteExcelData(antv);
                //自定义事件取消导入时，直接返回
                if (antv.Cancel)
                {
                    return;
                }

                //填充数据
                foreach (DataRow drToDelete in tabDestination.Rows)
                {
                    // Table.Rows still holds rows in the Deleted state, which the grid's DataView
                    // hides, so the start index moves past one table row for each deleted row
                    // anywhere in the table.
                    if (drToDelete.RowState == DataRowState.Deleted)
                    {
                        existCurrentRows++;
                    }
                }
                foreach (DataRow dr in Temp.Rows)
                {
                    // Keeps at least one spare row beyond the row being written by adding two rows
                    // at a time: with 5 rows and start index 4, 5 <= 5 adds two rows, giving 7,
                    // and row 4 is filled.
                    if (tabDestination.Rows.Count <= (existCurrentRows + 1))
                    {
                        tabDestination.Rows.Add(tabDestination.NewRow()); //添加新行
                        tabDestination.Rows.Add(tabDestination.NewRow());
                    }

                    DataRow editRow = tabDestination.Rows[existCurrentRows];
                    foreach (DataColumn column in Temp.Columns)
                    {
                        // Values are copied by name, so every mapped ColumnName must be a column
                        // of the target table. Otherwise the exception goes to DealWithError, rows
                        // written earlier stay written, and the dialog stays open.
                        editRow[column.ColumnName] = dr[column.ColumnName];
                    }
                    existCurrentRows++;
                }

                // Reached only after every row is written; a cancel or error earlier leaves the
                // dialog open.
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 覆盖上下文方法
        public override void TSStyleChanged()
        {
            base.TSStyleChanged();
            //更新BackColor
            Color backColor = ZalveZa.Styles.CustomStyle.ColorAppBack;
            // Applies the application background color after the base style update, so it is not
            // overridden by base.TSStyleChanged.
            this.BackColor = backColor;
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs args = new UIReadyEventArgs();
            // Raises the page-ready notification each time the page is about to be shown.
            OnPageReady(args);
        }
        #endregion

        #region 内部方法
        /// <summary>
        /// 初始化每一列对应的列名下拉框
        /// </summary>
        /// <param name="gridRow">列数</param>
        private void InitGrid(int gridRow)
        {
            // Rebuilds the drop-down list from scratch, one drop-down per pasted column, laid out
            // left to right in pnlHeader.
            _cmbCols = new List<ComboBox>();
            int row = 0;//下拉框横向位置
            for (int i = 0; i < gridRow; i++)
            {
                //初始化下拉框
                ComboBox cmb = new ComboBox();
                // Each drop-down gets its own copy of the choice table; drop-downs bound to one
                // shared table would share a CurrencyManager, and all of them would move to the
                // same selection.
                cmb.DataSource = _pasteData.Copy();
                cmb.DisplayMember = "ColumnText";
                // The x position advances by _width, so drop-down i sits at i * _width; with
                // _width 80 the third drop-down is at 160.
                cmb.Location = new Point(row, 0);
                cmb.Name = "cb_" + i;
                cmb.Size = new Size(_width, 20);

                //增加下拉框到数组
                _cmbCols.Add(cmb);
                this.pnlHeader.Controls.Add(cmb);
                row += _width;
            }
        }

        /// <summary>
        /// 读取剪贴板数据并初始化数据列表
        /// </summary>
        private void InitPasteData()
        {
            // Lines are split on CRLF only and empty lines are skipped; each remaining line is
            // split on tabs. For example, "a\tb\r\nc\r\n" gives the rows {a,b} and {c}, and
            // dataNum becomes 2. Empty clipboard text makes no rows, columns or drop-downs, so
            // submit then fails in CheckCmb.
            string[] lines = Clipboard.GetText().Split(new string[] { "\r\n" }, StringSplitOptions.None);
            dataNum = 0;

            List<String[]> dataList = new List<String[]>();
            foreach (string s in lines)
            {
                if (s != "")
                {
                    String[] dataRow = s.Split('\t');
                    dataList.Add(dataRow);
                    if (dataRow.Length > dataNum)
                    {
                        dataNum = dataRow.Length;
                    }
                }
            }
            // Pastes with only one or two columns get wider columns, so the list is not left
            // narrow.
            if (dataNum == 1)
            {
                _width = 400;
            }
            else if (dataNum == 2)
            {
                _width = 200;
            }
            // gridWidth is the columns' total plus 20. For example, 20 columns at 80 give 1620; on
            // a 1366-pixel screen the page is capped at 1316 while the list keeps 1620.
            int gridWidth = dataNum * _width + 20;
            if (gridWidth > (Screen.PrimaryScreen.Bounds.Width - 50))
            {
                this.Width = (Screen.PrimaryScreen.Bounds.Width - 50);
                this.lvData.Width = gridWidth;
            }
            else
            {
                this.Width = gridWidth;
            }
            //初始化导入表头
            for (int i = 0; i < dataNum; i++)
            {
                // The list and _destinationData get matching Column_i columns, so cell i of a row
                // and field i of its item hold the same value.
                this.lvData.Columns.Add("Column_" + i, _width);
                _destinationData.Columns.Add("Column_" + i);
            }
            //首行为空行，不参与导入
            ListViewItem nItem = new ListViewItem();
            nItem.Checked = false;
            this.lvData.Items.Add(nItem);
            //初始化导入Grid
            foreach (String[] s in dataList)
            {
                if (s.Length == 0)
                {
                    continue;
                }
                DataRow nRow = _destinationData.NewRow();
                nRow[0] = s[0];
                // The first field becomes the item's text and the rest become sub-items, so
                // SubItems index j is pasted field j.
                ListViewItem newItem = new ListViewItem(s[0]);
                for (int i = 1; i < s.Length; i++)
                {
                    nRow[i] = s[i];
                    newItem.SubItems.Add(s[i]);
                }
                // Every pasted row starts checked, and Tag keeps its DataRow for submit.
                newItem.Checked = true;
                newItem.Tag = nRow;
                this.lvData.Items.Add(newItem);
                _destinationData.Rows.Add(nRow);
            }
            _destinationData.AcceptChanges();
        }

        private void CheckDuplicate()
        {
            // Compares the header texts that the drop-downs display, mapping each to its 1-based
            // position; blank ones are ignored but still count toward the position. If drop-downs
            // 1 and 3 show the same text, it throws naming columns 1 and 3.
            Dictionary<string, int> dictionary = new Dictionary<string, int>();
            int index = 1;
            foreach (string cmbText in _cmbCols.Select(cmb => cmb.Text))
            {
                if (cmbText != "")
                {
                    if (dictionary.ContainsKey(cmbText))
                    {
                        throw new Exception(string.Concat("第", dictionary[cmbText], "列和第", index, "列的列名[", cmbText, "]重复，无法导入该数据！"));
                    }
                    dictionary.Add(cmbText, index);
                }
                index++;
            }
        }

        private bool CheckRight()
        {
            // Collects a 1-based column tag for each unmapped drop-down and asks the user once; it
            // returns false only when some drop-down is blank and the answer is not Yes.
            bool result = true;
            string ErrText = "";
            int col = 1;
            foreach (string cmbText in _cmbCols.Select(cmb => cmb.Text))
            {
                if (cmbText == "")
                {
                    if (ErrText == "")
                    {
                        ErrText = "[第" + col + "列]";
                    }
                    else
                    {
                        ErrText = ErrText + "[第" + col + "列]";
                    }
                }
                col++;
            }
            if (ErrText != "")
            {
                ErrText = ErrText + "尚未选择对应关系，是否继续导入？";
                if (WinFunction.ShowConfirmMessage(ErrText) != DialogResult.Yes)
                {
                    result = false;
                }
            }

            return result;
        }

        private void CheckCmb()
        {
            // Throws when no drop-down has a selection, including when there are no drop-downs at
            // all; one mapped drop-down is enough to pass.
            bool isNoSelect = true;
            foreach (Control control in _cmbCols.Where(control => control.Text != ""))
            {
                isNoSelect = false;
            }
            if (isNoSelect)
            {
                throw new Exception("未选择关联列名，请点选下拉框选择每一列关联的列名！");
            }
        }
        
        protected virtual void OnBeforePasteExcelData(PasteExcelDataArgs e)
        {
            // Subscribers run synchronously, so their Cancel choice is already known when this
            // method returns.
            if (this.BeforePasteExcelData != null)
            {
                BeforePasteExcelData(this, e);
            }
        }
        #endregion

        #region 重写方法
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu, so disposing it here also frees the menu with the
            // page.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 组件设计器生成的代码
        private void InitComponent()
        {
            // lvData uses checkboxes in Details view with full-row selection; the check/uncheck
            // handlers and the submit loop rely on these settings.
            this.components = new System.ComponentModel.Container();
            this.lvData = new System.Windows.Forms.ListView();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlDesc = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnDeleteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDeleteAll = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCheckSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCheckAll = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlDesc.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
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
            this.btnSubmit.Location = new System.Drawing.Point(15, 8);
            this.btnSubmit.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 1;
            this.btnSubmit.Text = "";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            this.btnCancel.Location = new System.Drawing.Point(12, 8);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.pnlDesc.Controls.Add(this.lblTitle);
            this.pnlDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDesc.Location = new System.Drawing.Point(0, 0);
            this.pnlDesc.Name = "pnlDesc";
            this.pnlDesc.Size = new System.Drawing.Size(426, 69);
            this.pnlDesc.TabIndex = 3;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.ForeColor = System.Drawing.Color.Red;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "label1";
            this.lblTitle.Size = new System.Drawing.Size(426, 69);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pnlButton.Controls.Add(this.panel1);
            this.pnlButton.Controls.Add(this.panel2);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton.Location = new System.Drawing.Point(0, 364);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(426, 40);
            this.pnlButton.TabIndex = 4;
            this.panel1.Controls.Add(this.btnSubmit);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(218, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(101, 40);
            this.panel1.TabIndex = 3;
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(319, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(107, 40);
            this.panel2.TabIndex = 4;
            // pnlHeader is the strip that InitGrid fills with the column-name drop-downs.
            this.pnlHeader.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 69);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(426, 33);
            this.pnlHeader.TabIndex = 5;
            // The menu entries map as follows: btnDeleteItem unchecks the selected rows,
            // btnDeleteAll unchecks all rows, btnCheckSelected checks the selected rows, and
            // btnCheckAll checks every row except the blank first one.
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.btnDeleteItem, this.btnDeleteAll, this.btnCheckSelected, this.btnCheckAll });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(155, 92);
            this.btnDeleteItem.Name = "btnDeleteItem";
            this.btnDeleteItem.Size = new System.Drawing.Size(154, 22);
            this.btnDeleteItem.Text = "";
            this.btnDeleteItem.Click += new System.EventHandler(this.btnNoCheck_Click);
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.Size = new System.Drawing.Size(154, 22);
            this.btnDeleteAll.Text = "";
            this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
            this.btnCheckSelected.Name = "btnCheckSelected";
            this.btnCheckSelected.Size = new System.Drawing.Size(154, 22);
            this.btnCheckSelected.Text = "";
            this.btnCheckSelected.Click += new System.EventHandler(this.btnCheckSelected_Click);
            this.btnCheckAll.Name = "btnCheckAll";
            this.btnCheckAll.Size = new System.Drawing.Size(154, 22);
            this.btnCheckAll.Text = "";
            this.btnCheckAll.Click += new System.EventHandler(this.btnCheckAll_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.lvData);
            this.Controls.Add(this.pnlButton);
            this.Controls.Add(this.pnlDesc);
            this.Name = "BDBatchPasteExcelData";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(426, 404);
            this.pnlDesc.ResumeLayout(false);
            this.pnlButton.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Unchecks every item, which only excludes rows from the paste; nothing is removed from
        /// the list.
        /// </summary>
        void btnDeleteAll_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (ListViewItem newItem in lvData.Items)
                {
                    newItem.Checked = false;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnCheckAll_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (ListViewItem newItem in lvData.Items)
                {
                    // Index 0 is the blank placeholder and stays unchecked.
                    if (newItem.Index > 0)
                    {
                        newItem.Checked = true;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Holds the context menu created in InitComponent; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView lvData;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel pnlDesc;
        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem btnDeleteItem;
        private System.Windows.Forms.ToolStripMenuItem btnDeleteAll;
        private System.Windows.Forms.ToolStripMenuItem btnCheckSelected;
        private System.Windows.Forms.ToolStripMenuItem btnCheckAll;
        #endregion
    }

}
