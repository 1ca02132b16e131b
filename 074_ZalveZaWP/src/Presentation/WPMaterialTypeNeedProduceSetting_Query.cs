/*
 * Loads material type factory series rows through GetAllMaterialTypeFactorySeries, which takes no
 * filter arguments. A fresh adapter fills the wrapper's DataSet and sets e.QueryResult on each
 * run.
 */
using System.Windows.Forms;
using ZENROVIO.Base;
using ZalveZa.Adapter;
using ZalveZa.Presentation;

namespace ZalveZa.WP.Presentation
{
    public class WPMaterialTypeNeedProduceSetting_Query : PresentationQuery
    {
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            AdapterBizServer.BizServerMaterialStructNeedProduce adapterBizServerPQMaterialType = new AdapterBizServer.BizServerMaterialStructNeedProduce();
            adapterBizServerPQMaterialType.GetAllMaterialTypeFactorySeries(e.DataSetWrapper.DataSet, out e.QueryResult);
        }
    }
}
