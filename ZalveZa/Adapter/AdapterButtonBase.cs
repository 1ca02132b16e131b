// Members of AdapterButtonBase that PresentationEdit calls and the class did not declare, written from their callers:
// the direct-fax ("export") template, and the adapter name/tag it reads for the approve action text (set by no file
// here).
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
    }
}
