// Members of AdapterButtonBase that PresentationQuery/PresentationEdit call and the class did not declare, written
// from their callers: the direct-fax ("export") template, the report-template rebuild under the query page's name,
// and the adapter name/tag PresentationEdit reads for the approve action text (set by no file here).
using System.Data;

namespace ZalveZa.Adapter
{
    public abstract partial class AdapterButtonBase
    {
        /// <summary>"AdapterExist" makes PresentationEdit take Tag as the approve/unapprove action text.</summary>
        public string AdapterName { get; set; }
        public object Tag { get; set; }

        /// <summary>The template the direct-fax button sends (PresentationEdit's DirectFax action).</summary>
        internal int GetExportReportTemplateID()
        {
            return defaultDirectFaxTemplateID;
        }

        /// <summary>The report templates the query page's template dialog returns rebuild the report buttons.</summary>
        internal void OnReportTemplateConfig(DataTable dtReportTemplate)
        {
            RebuildReportButtons(dtReportTemplate);
        }
    }
}
