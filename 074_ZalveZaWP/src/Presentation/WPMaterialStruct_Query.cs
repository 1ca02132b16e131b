/*
 * Fetches material type factory series through the material-structure adapter, passing null for
 * both leading arguments, and fills the wrapper's DataSet and e.QueryResult with the outcome.
 */
using System.Windows.Forms;
using ZENROVIO.Base;
using ZalveZa.Adapter;
using ZalveZa.Presentation;

namespace ZalveZa.WP.Presentation
{
    public class WPMaterialStruct_Query : PresentationQuery
    {
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            AdapterBizServer.BizServerMaterialStruct adapterBizServerPQMaterialType = new AdapterBizServer.BizServerMaterialStruct();
            adapterBizServerPQMaterialType.GetMaterialTypeFactorySeries(null,null, e.DataSetWrapper.DataSet, out e.QueryResult);
        }
    }
}
