using System.Collections.Generic;
using System.Data;

using ZalveZa.Adapter;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4InStock_Result : ItemAttribQueryPage_PermResult
    {
        protected override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

            this.customerListView.CustomerInfo = dvResult.Table;
            this.customerListView.BuildListView();
            // A list view counting all bills marks this result as not a partial receipt result.
            // All rows are then greyed and locked.
            IsIFParInStockResult = !customerListView.IsAllBill;

            OnGridSetDataSourceForMe(ref dvResult);

            bIsSetRowCanEdit = true;
        }

        private void OnGridSetDataSourceForMe(ref DataView evForMe)
        {
        }
    }
}
