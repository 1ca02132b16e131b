/*
 * Query page for series unit formulas whose only member, the query hook, does nothing when a query
 * runs.
 */
using TSMessageBox = ZalveZa.PageCommon.PageCommonHelper.TSMessageBox;
using ZalveZa.Presentation;
using ZalveZa.PageCommon;
using ZalveZa.StyleResource;
using ZalveZa.UIBase;
using ZENROVIO.Base;
using ZalveZa.Adapters;
using TD.BaseType.MO;
using TD.BaseType.DTO;
using ZalveZa.BaseType;
using ZalveZa.PERef;

namespace ZalveZa.WP.Presentation
{
    public partial class WPSeriesUnitFormula_Query : PresentationQuery
    {
        /// <summary>
        /// Empty body: no data is loaded.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {

        }
    }
}
