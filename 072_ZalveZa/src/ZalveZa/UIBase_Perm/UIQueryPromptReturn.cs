/*
 * Implements a query page on top of UIQuery that names its presentation query type, hands grdMain
 * and grdSelected to a UIQueryPromptReturn_Result, and adds a Ctrl+H find window over grdMain.
 * OnLoad hooks the host form's KeyDown, the key handler opens or reactivates a TSSpeedQuery
 * window, and that window's search event runs TSQuery_Action. Matches are marked LightYellow, and
 * any non-white original background is kept in the cell's Tag so it can be put back later. The
 * fields TSSpeedQuery, isSpeedQueryEnabled, grdMainLastSearchText and grdMainLastSearchCell carry
 * state between searches and between openings of the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.Presentation;
using ZalveZa.IAdapter;
using ZalveZa.Adapter;
using ZalveZa.UIBase;
using ZalveZa.Helper;
using ZalveZa.PageCommon;


namespace ZalveZa.UIBase_Perm
{
    public partial class UIQueryPromptReturn : UIQuery
    {
        /// <summary>
        /// The base query page uses this type to build its presentation query object.
        /// </summary>
        protected override Type PresentationQueryType
        {
            get
            {
                return typeof(UIQueryPromptReturn_Query);
            }
        }

        /// <summary>
        /// The result wraps both grids, so whatever reads the result can see the main rows and the
        /// selected rows.
        /// </summary>
        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            return new UIQueryPromptReturn_Result(this.grdMain, this.grdSelected);
        }

        /// <summary>
        /// Closes the find window, drops the reference and turns the shortcut off, so Ctrl+H does
        /// nothing until isSpeedQueryEnabled is set true again; calling it with no open window
        /// changes nothing.
        /// </summary>
        public void CloseTSSpeedQuery()
        {
            if (TSSpeedQuery != null)
            {
                TSSpeedQuery.Close();
                TSSpeedQuery = null;
                isSpeedQueryEnabled = false;
            }
        }

        //方便用户检索页面上所有数据
        private void TS_UIKeyDownEvent(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Modifiers must equal Control exactly, so Ctrl+Shift+H or Ctrl+Alt+H does not
                // open the window.
                if (e.Modifiers == Keys.Control)
                {
                    // Ctrl + H 快捷键被按下
                    if (e.KeyCode == Keys.H && isSpeedQueryEnabled)
                    {
                        // An open, undisposed window is brought to the front instead, so only one
                        // window exists and TSQuery_Action is subscribed once per window.
                        if (TSSpeedQuery != null && !TSSpeedQuery.IsDisposed)
                        {
                            TSSpeedQuery.Activate();
                            return;
                        }
                        // The new window is seeded with the last non-empty search text, so
                        // reopening it keeps the previous query.
                        TSSpeedQuery = new TSSpeedQuery(this.grdMain, grdMainLastSearchText);
                        TSSpeedQuery.Show();
                        //执行查询click操作
                        TSSpeedQuery.TSSearchActionEvent += new TSSpeedQuery.TSSearchActionEventHandler(TSQuery_Action);
                    }
                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 处理数据搜索快捷框查询的方法(通过委托实现)
        /// </summary>
        private void TSQuery_Action(object sender, SearchInfoArgs e)
        {
            try
            {
                //FromRow：第一被查找到的单元格所在行数
                //ToRow：最后被查找到的单元格所在行数
                //FromCell：第一被查找到的单元格所在列数

                if (e.SearchText != "")
                {
                    grdMainLastSearchText = e.SearchText;
                }
                else
                {//空白为恢复方法
                    foreach (DataGridViewColumn dgvColumn in e.GrdMain.Columns)
                    {
                        if (dgvColumn.Visible)
                        {
                            foreach (DataGridViewRow dgvRow in e.GrdMain.Rows)
                            {
                                //只处理显示的列
                                if (dgvRow.Cells[dgvColumn.DataPropertyName].Tag != null && dgvRow.Cells[dgvColumn.DataPropertyName].Tag is Color)
                                {//把以前被搜索的文本背景置于原样
                                    dgvRow.Cells[dgvColumn.DataPropertyName].Style.BackColor = (Color)dgvRow.Cells[dgvColumn.DataPropertyName].Tag;
                                }
                                else if (dgvRow.Cells[dgvColumn.DataPropertyName].Style.BackColor == System.Drawing.Color.LightYellow)
                                {
                                    dgvRow.Cells[dgvColumn.DataPropertyName].Style.BackColor = Color.White;
                                }
                            }
                        }
                    }
                    WinFunction.ShowNormalMessage("查找内容不能为空！");
                    return;
                }

                // SearchAll marks every visible cell whose text contains the query, ignoring case,
                // and clears marks on cells that no longer match; for example, "ab" matches the
                // values "CAB" and "Abc".
                if (e.EMSearchType == SearchType.SearchAll)
                {//单元格查找
                    int searchFountCnt = 0;
                    foreach (DataGridViewColumn dgvColumn in e.GrdMain.Columns)
                    {
                        if (dgvColumn.Visible)
                        {
                            foreach (DataGridViewRow dgvRow in e.GrdMain.Rows)
                            {
                                //只处理显示的列
                                object cellValue = dgvRow.Cells[dgvColumn.DataPropertyName].Value;
                                if (e.SearchText != "" && cellValue != null && cellValue.ToString().ToLower().Contains(e.SearchText.ToLower()))
                                {//相同时候将查找的单元格背景变成黄色
                                    //String.ToLower():将所有字母转换成小写字母
                                    if (dgvRow.Cells[dgvColumn.DataPropertyName].Style.BackColor != Color.White
                                        && dgvRow.Cells[dgvColumn.DataPropertyName].Style.BackColor != System.Drawing.Color.LightYellow)
                                    {//保存原来的背景色
                                        dgvRow.Cells[dgvColumn.DataPropertyName].Tag = dgvRow.Cells[dgvColumn.DataPropertyName].Style.BackColor;
                                    }
                                    dgvRow.Cells[dgvColumn.DataPropertyName].Style.BackColor = System.Drawing.Color.LightYellow;
                                    searchFountCnt = searchFountCnt + 1;
                                }
                                else if (dgvRow.Cells[dgvColumn.DataPropertyName].Tag != null && dgvRow.Cells[dgvColumn.DataPropertyName].Tag is Color)
                                {//把以前被搜索的文本背景置于原样
                                    dgvRow.Cells[dgvColumn.DataPropertyName].Style.BackColor = (Color)dgvRow.Cells[dgvColumn.DataPropertyName].Tag;
                                }
                                else if (dgvRow.Cells[dgvColumn.DataPropertyName].Style.BackColor == System.Drawing.Color.LightYellow)
                                {
                                    dgvRow.Cells[dgvColumn.DataPropertyName].Style.BackColor = Color.White;
                                }
                            }
                        }
                    }
                    // ResultCount reports how many cells were marked in this pass.
                    e.ResultCount = searchFountCnt;
                    if (searchFountCnt == 0)
                    {
                        WinFunction.ShowNormalMessage("该页面找不到正在搜索的数据！");
                    }
                }
                else
                {//一条条查找
                    //grdMainLastSearchCell：上一次刚刚被查找到并跳转到此Cell，将背景颜色换成原样
                    int lastSearchFoundRowIndex = 0;
                    int lastSearchFoundColIndex = 0;
                    // With no previous hit both indexes stay 0, so the scan starts at row 0,
                    // column 1.
                    if (grdMainLastSearchCell != null)
                    {
                        lastSearchFoundRowIndex = grdMainLastSearchCell.RowIndex;
                        lastSearchFoundColIndex = grdMainLastSearchCell.ColumnIndex;
                    }
                    // Example: a previous hit at row 3, column 2 resumes at row 3, column 3, and
                    // FromCell is reset to 0 for row 4 onward. ToRow comes from
                    // GetLastNotEmptyRowIndex and is inclusive.
                    int FromRow = lastSearchFoundRowIndex;
                    int FromCell = lastSearchFoundColIndex + 1;
                    int ToRow = e.GrdMain.GetLastNotEmptyRowIndex();
                    for (int i = FromRow; i <= ToRow; i++)
                    {
                        for (int j = FromCell; j < e.GrdMain.Columns.Count; j++)
                        {
                            if (e.GrdMain.Columns[j].Visible)
                            {
                                if (e.SearchText != "")
                                {
                                    DataGridViewCell dgvCurrent = e.GrdMain[j, i];
                                    // Values are lowercased and trailing white space is trimmed
                                    // before the check; a null value becomes an empty string and
                                    // only matches an empty query.
                                    string currentValue
                                        = dgvCurrent.Value != null ? dgvCurrent.Value.ToString().ToLower().TrimEnd(new char[0]) : "";

                                    if (currentValue.Contains(e.SearchText.ToLower()))
                                    {//相同时候将查找的单元格背景变成黄色且跳转到该单元格
                                        //.Contains():判断Body中是否包含content字符串,区分大小写,包含则将返回true
                                        //String.ToLower():将所有字母转换成小写字母
                                        e.GrdMain.CurrentCell = dgvCurrent;

                                        if (dgvCurrent.Style.BackColor != Color.White && dgvCurrent.Style.BackColor != System.Drawing.Color.LightYellow)
                                        {//下次匹配时候需要的是原来的颜色
                                            dgvCurrent.Tag = dgvCurrent.Style.BackColor;
                                        }
                                        dgvCurrent.Style.BackColor = System.Drawing.Color.LightYellow;
                                        e.ResultCount = 1;
                                        // The previous hit is unmarked only after the new one is
                                        // marked, and then the new cell is remembered and the
                                        // method returns, so each call advances by exactly one
                                        // match.
                                        if (grdMainLastSearchCell != null)
                                        {
                                            if (grdMainLastSearchCell.Tag != null && grdMainLastSearchCell.Tag is Color)
                                            {//把以前被搜索的文本背景置于原样
                                                grdMainLastSearchCell.Style.BackColor = (Color)grdMainLastSearchCell.Tag;
                                            }
                                            else if (grdMainLastSearchCell.Style.BackColor == System.Drawing.Color.LightYellow)
                                            {
                                                grdMainLastSearchCell.Style.BackColor = Color.White;
                                            }
                                        }
                                        grdMainLastSearchCell = dgvCurrent;
                                        return;
                                    }
                                    else
                                    {
                                        // Cells passed over without a match have any earlier mark
                                        // removed, so stale yellow from a SearchAll pass is
                                        // cleared as the scan moves forward.
                                        if (dgvCurrent.Tag != null && dgvCurrent.Tag is Color)
                                        {//把以前匹配项的背景色返回原样
                                            dgvCurrent.Style.BackColor = (Color)dgvCurrent.Tag;
                                        }
                                        else if (dgvCurrent.Style.BackColor == System.Drawing.Color.LightYellow)
                                        {
                                            dgvCurrent.Style.BackColor = Color.White;
                                        }
                                    }
                                }
                                else
                                {
                                    DataGridViewCell dgvCurrent = e.GrdMain[j, i];
                                    if (dgvCurrent.Tag != null && dgvCurrent.Tag is Color)
                                    {//把以前匹配项的背景色返回原样
                                        dgvCurrent.Style.BackColor = (Color)dgvCurrent.Tag;
                                    }
                                    else if (dgvCurrent.Style.BackColor == System.Drawing.Color.LightYellow)
                                    {
                                        dgvCurrent.Style.BackColor = Color.White;
                                    }
                                }
                            }
                        }
                        // Reaching ToRow without returning means no further match exists below the
                        // previous hit. The last hit is unmarked and forgotten, so the next call
                        // starts again from the top of the grid.
                        if (i == ToRow)
                        {
                            WinFunction.ShowNormalMessage("该页面找不到正在搜索的数据！");
                            if (grdMainLastSearchCell != null)
                            {
                                if (grdMainLastSearchCell.Tag != null && grdMainLastSearchCell.Tag is Color)
                                {//把以前被搜索的文本背景置于原样
                                    grdMainLastSearchCell.Style.BackColor = (Color)grdMainLastSearchCell.Tag;
                                }
                                else if (grdMainLastSearchCell.Style.BackColor == System.Drawing.Color.LightYellow)
                                {
                                    grdMainLastSearchCell.Style.BackColor = Color.White;
                                }
                            }
                            grdMainLastSearchCell = null;
                        }
                        // Every row after the first scanned row starts from column 0.
                        FromCell = 0;
                    }
                }
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Only defers to the base page; kept as the place for page-specific work before showing.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
        }

        /// <summary>
        /// The handler is attached to the containing form after base loading. FindForm returns null
        /// when the page has no form yet, and then Ctrl+H is never wired. The form's KeyDown sees
        /// keys typed in child controls only when the form's KeyPreview is on.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            Form tsFrm = this.FindForm();
            if (tsFrm != null)
            {
                tsFrm.KeyDown += new KeyEventHandler(TS_UIKeyDownEvent);
            }
        }


        /// <summary>
        /// Releases the designer component container before the base page's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: pnlTitle and pnlButton come from the base page and are only resized
        /// here, gbSelected fills the lower panel of splitConGrid, and the SetChildIndex calls fix
        /// the stacking order that docking uses.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbSelected = new System.Windows.Forms.GroupBox();
            this.splitConGrid = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.splitConGrid)).BeginInit();
            this.splitConGrid.Panel2.SuspendLayout();
            this.splitConGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(798, 44);
            // 
            // pnlButton
            // 
            this.pnlButton.Size = new System.Drawing.Size(798, 40);
            // 
            // gbSelected
            // 
            this.gbSelected.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSelected.Location = new System.Drawing.Point(0, 0);
            this.gbSelected.Name = "gbSelected";
            this.gbSelected.Size = new System.Drawing.Size(429, 92);
            this.gbSelected.TabIndex = 12;
            this.gbSelected.TabStop = false;
            this.gbSelected.Text = "";
            // 
            // splitConGrid
            // 
            this.splitConGrid.Location = new System.Drawing.Point(344, 212);
            this.splitConGrid.Name = "splitConGrid";
            this.splitConGrid.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitConGrid.Panel2
            // 
            this.splitConGrid.Panel2.Controls.Add(this.gbSelected);
            this.splitConGrid.Size = new System.Drawing.Size(429, 190);
            this.splitConGrid.SplitterDistance = 94;
            this.splitConGrid.TabIndex = 14;
            // 
            // UIQueryPromptReturn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitConGrid);
            this.Name = "UIQueryPromptReturn";
            this.Size = new System.Drawing.Size(798, 546);
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.splitConGrid, 0);
            this.splitConGrid.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitConGrid)).EndInit();
            this.splitConGrid.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
