/*
 * Result grid page for invoice material stock that overrides only how the grid receives its data.
 * It currently passes everything straight to the base page.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Helper;
using ZalveZa.Controls;
using ZalveZa.Adapter;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.PT.Adapter
{
    #region Form
    /// <summary>
    /// PTInvoiceMeterialStock_Result 剪料单
    /// </summary>
    public partial class PTInvoiceMeterialStock_Result : ItemAttribQueryPage_PermResult
    {

        /// <summary>
        /// Hands the page's view, target page index, total page count and aggregate columns to the
        /// base unchanged.
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

    }
    #endregion

}
