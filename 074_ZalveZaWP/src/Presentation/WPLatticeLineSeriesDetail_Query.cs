/*
 * Loads lattice line series detail rows. Each query run creates a new business-server adapter,
 * passes null for all five leading filter arguments, and fills the wrapper's DataSet, with the
 * outcome returned through e.QueryResult.
 */
using ZENROVIO.Base;
using ZalveZa.Adapter;
using ZalveZa.Presentation;
using System.Windows.Forms;

namespace ZalveZa.WP.Presentation
{
    public class WPLatticeLineSeriesDetail_Query : PresentationQuery
    {
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            AdapterBizServer.BizServerLatticeLineSeriesDetail adapterBizServerLatticeLineSeriesDetail = new AdapterBizServer.BizServerLatticeLineSeriesDetail();
            adapterBizServerLatticeLineSeriesDetail.QueryLatticeLineSeriesDetail(null,null,null,null,null, e.DataSetWrapper.DataSet, out e.QueryResult);
        }
    }
}
