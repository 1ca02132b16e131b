/*
 * Queries material types for one factory series. FactorySeriesID is read when the query runs and
 * goes to a new adapter that fills the wrapper's DataSet; left unset, it passes 0.
 */
using System.Windows.Forms;
using ZENROVIO.Base;
using ZalveZa.Adapter;
using ZalveZa.Presentation;

namespace ZalveZa.WP.Presentation
{
    public class WPMaterialTypeNeedProduce_Query : PresentationQuery
    {
        public long FactorySeriesID {  get;  set; }
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            AdapterBizServer.BizServerMaterialTypeNeedProduce adapterBizServerPQMaterialType = new AdapterBizServer.BizServerMaterialTypeNeedProduce();
            adapterBizServerPQMaterialType.QueryMaterialTypes(FactorySeriesID, e.DataSetWrapper.DataSet, out e.QueryResult);
        }
    }
}
