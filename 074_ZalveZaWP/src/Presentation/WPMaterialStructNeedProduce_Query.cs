/*
 * Queries material type factory series data for one pair of IDs. Both IDs have private setters and
 * can be set only through Reset, which code in the same assembly must call before the query runs.
 * OnPerformQuery then passes both to a new adapter that fills the wrapper's DataSet.
 */
using System.Windows.Forms;
using ZENROVIO.Base;
using ZalveZa.Adapter;
using ZalveZa.Presentation;

namespace ZalveZa.WP.Presentation
{
    public class WPMaterialStructNeedProduce_Query : PresentationQuery
    {
        public long FactorySeriesMaterialID
        {
            get;private set;
        }
        public long MaterialTypeID
        {
            get; private set;
        }
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            AdapterBizServer.BizServerMaterialStructNeedProduce adapterBizServerPQMaterialType = new AdapterBizServer.BizServerMaterialStructNeedProduce();
            adapterBizServerPQMaterialType.GetMaterialTypeFactorySeries(FactorySeriesMaterialID,MaterialTypeID, e.DataSetWrapper.DataSet, out e.QueryResult);
        }
        /// <summary>
        /// If Reset is never called, both IDs stay at 0 when the query runs.
        /// </summary>
        internal void Reset(long lFactorySeriesMaterialID,long lMaterialTypeID)
        {
            FactorySeriesMaterialID = lFactorySeriesMaterialID;
            MaterialTypeID = lMaterialTypeID;
        }
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            base.OnHandleQueryResult(args);
        }
    }
}
