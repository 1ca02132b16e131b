/*
 * Declares a partial result grid that overrides the data-source hook with an empty body and does
 * not call the base, so the base class's handling of the paged DataView is not run.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using CYSAREX.DataProxy.Mods;
using ZalveZa.Adapter;
using ZalveZa.Presentation;

namespace ZalveZa.WP.Adapter
{
    /// <summary>
    /// 公式配置
    /// </summary>
    public partial class WPDoorStructSeriesFormulaCondition_Result : AdapterResultGrid
    {
        /// <summary>
        /// Receives the result view, target page index, total page count and aggregate columns, but
        /// reads none of them.
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, System.Collections.Generic.List<System.Data.DataColumn> lstAggregateAddColumns)
        {
        }
    }
}
