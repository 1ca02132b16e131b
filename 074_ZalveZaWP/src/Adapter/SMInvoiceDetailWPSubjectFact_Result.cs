/*
 * Grid result adapter that shows some cells in the sequence and category columns with read-only
 * colors, makes the grid editable and turns off its blank new row before each page of data is
 * bound, and reloads data after a business data proxy finishes. The two formatting handlers only
 * paint cells; whether a cell can be edited is still decided by its own ReadOnly flag.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYSAREX.BizWPBrowser.WorkPapers.Proxy;
using ZalveZa.UIBase;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using CYSAREX.Data;
using CYSAREX.Data.Contants;

namespace ZalveZa.WP.Adapter
{
    /// <summary>
    /// 销售发票与工作注册表的关系,Grid类型
    /// </summary>
    public partial class SMInvoiceDetailWPSubjectFact_Result : AdapterResultGrid
    {
        /// <summary>
        /// 获取前面固定的列名称
        /// </summary>
        /// <returns></returns>
        private List<string> GetTopFixedColumnNames()
        {
            return null;
        }

        #region 销售发票生成时配套预算只读处理

        /// <summary>
        /// 序号处理
        /// </summary> 
        private void RowCost_CellFormattingSeqNo(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // This handler is raised for every cell being formatted, so any column other than the
            // sequence column leaves at once.
            if (this.DataGridColumnSeqNo != e.ColumnIndex)
            {
                return;
            }
            // Read-only colors are applied only when the cell has a value, no cell is being
            // edited, and the grid as a whole is editable. The read-only test looks at the row's
            // first cell. A grid that is fully read-only keeps its normal colors.
            if (e.Value != null && !this.DataGridView.IsCurrentCellInEditMode && this.DataGridView.ReadOnly == false && this.DataGridView.Rows[e.RowIndex].Cells[0].ReadOnly)
            {
                e.CellStyle.BackColor = EditingColoring.BackColorReadOnly;
                e.CellStyle.ForeColor = EditingColoring.ForeColorReadOnly;
            }
        }

        /// <summary>
        /// 类别处理
        /// </summary> 
        private void RowCost_CellFormattingCategory(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (this.DataGridColumnCategory != e.ColumnIndex)
            {
                return;
            }
            // Same rule as the sequence column, except that the read-only flag is read from the
            // category cell itself.
            if (e.Value != null && !this.DataGridView.IsCurrentCellInEditMode && this.DataGridView.ReadOnly == false && this.DataGridView.Rows[e.RowIndex].Cells[this.DataGridColumnCategory].ReadOnly)
            {
                e.CellStyle.BackColor = EditingColoring.BackColorReadOnly;
                e.CellStyle.ForeColor = EditingColoring.ForeColorReadOnly;
            }
        }

        #endregion 销售发票生成时配套预算只读处理

        /// <summary>
        /// 赋值数据源
        /// </summary>
        /// <param name="dvResult"></param>
        /// <param name="iToPageIndex"></param>
        /// <param name="iPageTotalCount"></param>
        /// <param name="lstAggregateAddColumns"></param>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            if (this.DataGridView != null)
            {
                // The grid is made editable before the base class binds the page, so each cell's
                // ReadOnly flag decides what can change. The blank new row is switched off, so
                // only bound rows are shown.
                this.DataGridView.ReadOnly = false;
                if (this.DataGridView.AllowUserToAddRows)
                {
                    this.DataGridView.AllowUserToAddRows = false;
                }
            }

            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        #region 保存成功时特殊处理

        private void BizDalComplete(object sender, BizDataObjectProxyCompletedArgs e)
        {
            // The grid reloads on success and also on the DownloadError and ProxyDangered states.
            // Any other state leaves the grid as it was.
            if (e.ProxyState == enDataProxyError.None ||
               e.ProxyState == enDataProxyError.DownloadError ||
               e.ProxyState == enDataProxyError.ProxyDangered)
            {
                this.LoadData();
            }
        }

        #endregion 保存成功时特殊处理

        #region 新增

        /// <summary>
        /// 发票登记簿多条件查询
        /// </summary>
        public void InsertFact()
        {
        }

        #endregion 新增
    }
}
