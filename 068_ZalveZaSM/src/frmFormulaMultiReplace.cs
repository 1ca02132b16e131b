/*
 * Replaces text across the selected cells of a grid that the caller passes in. On a button click,
 * each selected cell's text has every occurrence of the first box's text replaced with the second
 * box's text. A cell is changed only if its column has no prompt button, its value type is not
 * int, and the cell is not read-only. A label then reports the count, and any exception goes to
 * WinFunction.DealWithError.
 */
namespace ZalveZa.SM
{
    using System;
    using System.Windows.Forms;
    using ZalveZa.BaseType;
    using ZalveZa.Controls;
    using ZalveZa.Helper;
    using ZalveZa.UIBase;
    using ZalveZa.UIControl;

    /// <summary>多型号替换</summary>
    public partial class frmFormulaMultiReplace : UIPageBase
    {
        /// <summary>
        /// The caller's grid, which is edited in place; this form does not dispose it.
        /// </summary>
        private TSDataGridViewExt grdMain;

        /// <summary>Initializes a new instance of the <see cref="frmFormulaMultiReplace" /> form.</summary>
        /// <param name="grdMain">数据表格</param>
        public frmFormulaMultiReplace(TSDataGridViewExt grdMain)
        {
            // This call is required by the designer.
            InitializeComponent();

            this.DialogSizeAuto          = true;
            this.grdMain                 = grdMain;
        }

        /// <summary>界面初始化准备完毕后执行.</summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs page = new UIReadyEventArgs();

            // Raised after the base setup, so page-ready handlers see a prepared page.
            this.OnPageReady(page);
        }

        /// <summary>执行替换操作</summary>
        private void btnReplace_Click(object sender, EventArgs e)
        {
            try
            {
                // TrimEnd strips only trailing whitespace, so leading spaces stay part of the
                // search text; an empty search string makes string.Replace throw, which the catch
                // below handles.
                string strTxtReplaceFromText = this.txtReplaceFrom.Text.TrimEnd();
                string strTxtReplaceToText   = this.txtReplaceTo.Text.TrimEnd();

                int waferCount = 0;

                // 开始覆盖数据
                // 行列循环
                foreach (DataGridViewCell cell in this.grdMain.SelectedCells)
                {
                    string dataPropertyName = string.Empty;
                    // The column is found again by DataPropertyName so that it can be cast to the
                    // extended column type for the checks below.
                    dataPropertyName = this.grdMain.Columns[cell.ColumnIndex].DataPropertyName;

                    // 只对没有prompt的datagridview操作
                    if (((TSDataGridViewTextBoxColumn)this.grdMain.Columns[dataPropertyName]).PromptButtonType
                        == enPromptButtonType.None)
                    {
                        // int类型不替换
                        if (((TSDataGridViewTextBoxColumn)this.grdMain.Columns[dataPropertyName]).ValueType != typeof(int))
                        {
                            // 只做非只读的数据操作
                            if (cell.ReadOnly == false)
                            {
                                cell.Value = cell.Value.ToString().Replace(strTxtReplaceFromText, strTxtReplaceToText);
                                // Counts edited cells, not matches: if three editable cells are
                                // selected and only one holds the search text, the label still
                                // reports 3.
                                waferCount++;
                            }
                        }
                    }
                }

                this.lblReplaceCount.Text = "已经完成搜索并进行了" + waferCount + "处替换。";
                this.lblReplaceCount.Visible = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
