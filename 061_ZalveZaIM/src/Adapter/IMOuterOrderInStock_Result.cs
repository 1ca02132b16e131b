/*
 * Result adapter for a grid that inherits all its behaviour from ItemAttribQueryPage_Result; its
 * data-source override hands every argument unchanged to the base class, so binding and paging
 * work exactly as there.
 */
using System.Collections.Generic;
using System.Data;
using ZalveZa.Adapter;
using ZalveZa.PageCommon.Adapter;

namespace ZalveZa.IM.Adapter
{
    /// <summary>
    /// IMOuterOrderInStock_Result
    /// </summary>
    public class IMOuterOrderInStock_Result : ItemAttribQueryPage_Result
    {
        public IMOuterOrderInStock_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }
    }
}
