/*
 * Provides a small always-on-top search dialog over one column of a grid, the column of the cell
 * passed to the constructor. Find Next moves the grid's current cell to the next matching row, and
 * Find All selects every matching cell. Between clicks, findRowIndex holds where the last scan
 * stopped, so repeated Find Next clicks step through matches. Both buttons use that one field, so
 * a Find All changes where the next Find Next starts.
 */
using System;
using System.Windows.Forms;
using ZalveZa.UIControl;
using System.Drawing;
using ZalveZa.Styles;
using ZalveZa.Helper;

namespace ZalveZa.Controls
{
    public partial class frmGridFind : TSForm
    {
        #region 私有变量

        private TSDataGridViewExt grdMain;
        private DataGridViewCell currentCell;
        /// <summary>
        /// Holds -1 before any search; otherwise the row where the last scan stopped or matched,
        /// which may equal Rows.Count once a scan runs off the end.
        /// </summary>
        private int findRowIndex;
        
        private System.ComponentModel.IContainer componentContainer = null;
        private TSEditor txtInput;
        private System.Windows.Forms.Button btnFindNext;
        private System.Windows.Forms.Button btnFindAll;
        private System.Windows.Forms.Button btnClose;
        #endregion

        #region 构造和析构
        public frmGridFind(TSDataGridViewExt _grdMain, DataGridViewCell _currentCell)
        {
            findRowIndex = -1;
            gvu(this);
            InitializeComponent();
            TSStyleChanged();
            MinimizeBox = false;
            MaximizeBox = false;
            Icon = Sheet.AppIcon;
            TopMost = true;
            grdMain = _grdMain;
            currentCell = _currentCell;

            // The title names the searched column; every search reads this cell's ColumnIndex, so
            // the dialog never searches any other column.
            string headerText = grdMain.Columns[currentCell.ColumnIndex].HeaderText;
            Text = "" + headerText;
            btnFindNext.Click += new EventHandler(btnFindNext_Click);
            btnFindAll.Click += new EventHandler(btnFindAll_Click);
            btnClose.Click += new EventHandler(btnClose_Click);
        }

        #endregion

        #region 方法

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (System.Exception error) { WinFunction.DealWithError(error); }
        }

        #region 自定义方法

        /// <summary>
        /// 应用界面风格
        /// </summary>
        public void TSStyleChanged()
        {
            Color AppBackColor = CustomStyle.ColorAppBack;
            BackColor = AppBackColor;
        }

        #endregion

        private void btnFindAll_Click(object sender, EventArgs e)
        {
            try
            {
                string s = txtInput.Text.Trim();
                if (s == "") { return; }
                // The loop leaves findRowIndex at Rows.Count, so the next Find Next wraps and
                // starts from row 0.
                findRowIndex = 0;
                int columnIndex = currentCell.ColumnIndex;
                for (; findRowIndex < grdMain.Rows.Count; findRowIndex++)
                {
                    DataGridViewRow r = grdMain.Rows[findRowIndex];
                    object v = r.Cells[columnIndex].Value;
                    // Matching here uses Contains, so it is case-sensitive, while Find Next
                    // ignores case; cells with a null value are skipped.
                    if (v != null && v.ToString().Contains(s))
                    {
                        // Adds the cell to the selection without moving the current cell or
                        // clearing earlier selections.
                        r.Cells[currentCell.ColumnIndex].Selected = true;
                    }
                }
            }
            catch (System.Exception error) { WinFunction.DealWithError(error); }
        }

        private void btnFindNext_Click(object sender, EventArgs e)
        {
            try
            {
                string s = txtInput.Text.Trim();
                if (s == "") { return; }
                // After a match the scan resumes one row later; with 5 rows and a last match at
                // row 4, it becomes 5, which is past 4, so it wraps to 0.
                if (findRowIndex >= 0)
                {
                    findRowIndex++;
                    if (findRowIndex > grdMain.Rows.Count - 1)
                    {
                        findRowIndex = 0;
                    }
                }
                else
                {
                    // The first click checks the starting cell's own row too.
                    findRowIndex = currentCell.RowIndex;
                }
                bool n = false;
                int p = currentCell.ColumnIndex;
                // One click scans only to the last row and does not wrap; the wrap happens on the
                // next click.
                for (; findRowIndex < grdMain.Rows.Count; findRowIndex++)
                {
                    DataGridViewRow r = grdMain.Rows[findRowIndex];
                    object v = r.Cells[p].Value;
                    if (v != null && v.ToString().IndexOf(s, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        n = true;
                        // Setting CurrentCell makes the grid scroll to the match and keeps
                        // findRowIndex on that row for the next click.
                        grdMain.CurrentCell = r.Cells[currentCell.ColumnIndex];
                        break;
                    }
                }
                if (!n)
                {
                    // Shown when no match exists between the start row and the end of the grid.
                    WinFunction.ShowNormalMessage("已完成搜索。");
                }
            }
            catch (Exception error) { WinFunction.DealWithError(error); }
        }
        #endregion

        #region Windows 窗体设计器生成的代码

        protected override void Dispose(bool disposing)
        {
            if (disposing && componentContainer != null)
                componentContainer.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnFindNext = new System.Windows.Forms.Button();
            this.btnFindAll = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.txtInput = new TSEditor();
            this.SuspendLayout();
            // 
            // btnFindNext
            // 
            this.btnFindNext.Location = new System.Drawing.Point(58, 67);
            this.btnFindNext.Name = "btnFindNext";
            this.btnFindNext.Size = new System.Drawing.Size(75, 23);
            this.btnFindNext.TabIndex = 1;
            this.btnFindNext.Text = "搜索下一个(&N)";
            this.btnFindNext.UseVisualStyleBackColor = true;
            // 
            // btnFindAll
            // 
            this.btnFindAll.Location = new System.Drawing.Point(146, 67);
            this.btnFindAll.Name = "btnFindAll";
            this.btnFindAll.Size = new System.Drawing.Size(75, 23);
            this.btnFindAll.TabIndex = 2;
            this.btnFindAll.Text = "查找全部(&A)";
            this.btnFindAll.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(234, 67);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(58, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "取消";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // txtInput
            // 
            this.txtInput.Caption = "";
            this.txtInput.IncludeNCodeForbidden = false;
            this.txtInput.Location = new System.Drawing.Point(15, 25);
            this.txtInput.Name = "txtInput";
            this.txtInput.NCodeClassID = 0;
            this.txtInput.PromptBizObjID = 0;
            this.txtInput.ResetInputPromptDataNextTime = false;
            this.txtInput.SelectionStart = 0;
            this.txtInput.ShowImageBox = false;
            this.txtInput.Size = new System.Drawing.Size(274, 21);
            this.txtInput.TabIndex = 0;
            this.txtInput.Text = "";
            this.txtInput.WordWrap = true;
            // 
            // frmGridFind
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(310, 98);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnFindAll);
            this.Controls.Add(this.btnFindNext);
            this.Controls.Add(this.txtInput);
            this.Name = "frmGridFind";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
