/*
 * Loads material parameters: a new adapter fills the wrapper's DataSet, with a null first
 * argument, and returns its outcome through e.QueryResult.
 */
using System.Windows.Forms;
using ZENROVIO.Base;
using ZalveZa.Adapter;
using ZalveZa.Presentation;

namespace ZalveZa.WP.Presentation
{
    public class WPMaterialParm_Query : PresentationQuery
    {
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            AdapterBizServer.BizServerMaterialParm adapterBizServerPQMaterialParm = new AdapterBizServer.BizServerMaterialParm();
            adapterBizServerPQMaterialParm.QueryMaterialParms(null,e.DataSetWrapper.DataSet, out e.QueryResult);
        }
    }
}
