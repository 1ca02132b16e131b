/*
 * Grid result adapter that lets the base class bind a page of results, then moves the current cell
 * to the first row's second column if any rows arrived.
 */
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Core;
using ZalveZa.Data;
using ZalveZa.PageCommon.Adapter;

namespace ZalveZa.SM.Adapter
{
    public class BDBoardDetail_Result : ItemAttribQueryPage_Result
    {
        public BDBoardDetail_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        protected override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, System.Collections.Generic.List<System.Data.DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            // With an empty page the current cell is left as the base set it; the index 1 needs at
            // least two columns.
            if(grdMain.Rows.Count>0)
                grdMain.CurrentCell = grdMain.Rows[0].Cells[1];
        }
    }
}
