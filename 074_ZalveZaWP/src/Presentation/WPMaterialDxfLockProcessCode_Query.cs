/*
 * Fetches material DXF lock process codes for one item level. Each run creates a fresh adapter and
 * passes ItemLevel, leaving the other filters null, to fill the wrapper's DataSet.
 */
using System.Windows.Forms;
using ZENROVIO.Base;
using ZalveZa.Adapter;
using ZalveZa.Presentation;

namespace ZalveZa.WP.Presentation
{
    public class WPMaterialDxfLockProcessCode_Query : PresentationQuery
    {
        /// <summary>
        /// Read when the query runs, so it must be set beforehand; left unset it passes 0.
        /// </summary>
        public long ItemLevel { get; set; }
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            AdapterBizServer.BizServerMaterialDxfLockProcessCode adapterBizServerPQMaterialDxfLockProcessCode = new AdapterBizServer.BizServerMaterialDxfLockProcessCode();
            adapterBizServerPQMaterialDxfLockProcessCode.QueryMaterialDxfLockProcessCodes(null,ItemLevel, null, null, null, e.DataSetWrapper.DataSet, out e.QueryResult);
        }
    }
}
