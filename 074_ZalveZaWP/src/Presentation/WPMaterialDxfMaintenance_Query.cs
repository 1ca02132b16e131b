/*
 * Queries DXF data for maintenance. Each run builds a new adapter and passes ItemLevel and
 * JustDXF, both read at call time, so callers set them first. Results fill the wrapper's DataSet
 * and e.QueryResult.
 */
using System.Windows.Forms;
using ZENROVIO.Base;
using ZalveZa.Adapter;
using ZalveZa.Presentation;

namespace ZalveZa.WP.Presentation
{
    public class WPMaterialDxfMaintenance_Query : PresentationQuery
    {
        public long ItemLevel { get; set; }
        /// <summary>
        /// 是否仅DXF
        /// </summary>
        public bool JustDXF { get; set; }
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            AdapterBizServer.BizServerMaterialDxfLockProcessCode adapterBizServerPQMaterialDxfLockProcessCode = new AdapterBizServer.BizServerMaterialDxfLockProcessCode();
            adapterBizServerPQMaterialDxfLockProcessCode.QueryDxfForMaintenance(null,ItemLevel, JustDXF, e.DataSetWrapper.DataSet, out e.QueryResult);
        }
    }
}
