/*
 * Result-grid adapter over a TSDataGridViewExt. Its single override forwards grid binding straight
 * to AdapterResultGrid, so paging and aggregate-column handling stay as in the base class.
 */
using System.Collections.Generic;
using System.Data;
using ZalveZa.Adapter;

namespace ZalveZa.IM.Adapter
{
    public class FiscalPeriodOperation_Result : AdapterResultGrid
    {
        public FiscalPeriodOperation_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }


    }
}
