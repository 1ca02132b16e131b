/*
 * Result page for sale order glass frames that reuses the multi-unit item result page and only
 * overrides grid binding to pass the data through unchanged.
 */
#region 引入命名空间

using System.Collections.Generic;
using System.Data;
using ZalveZa.PageCommon.Adapter;


#endregion

namespace ZalveZa.SM.Adapter
{
    #region CMSaleOrderGlassFrame_Result

    /// <summary>
    /// CMSaleOrderGlassFrame_Result
    /// </summary>
    public partial class CMSaleOrderGlassFrame_Result : ItemWithMultiUOMPage_Result
    {
        /// <summary>
        /// Called with the result view, the page to show, the total page count and the aggregate
        /// columns.
        /// </summary>
        protected override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, 
            List<System.Data.DataColumn> lstAggregateAddColumns)
        {
            // All four arguments reach the base binding unchanged, so paging and aggregates work
            // exactly as in the parent page.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }
    }
    #endregion
}
