/*
 * Carries the data for a continuous preview request: either a collection of EMF print documents or
 * a FastReport report, together with fax and ambassador info collections. The two constructors
 * choose which of these sources is filled. Documents, fax info and ambassador info are fixed once
 * built. Report4PreviewContinuously, IPageReport and Handled stay settable so a receiver can
 * change or report back.
 */
using ZalveZa.ReportPreview;
using FastReport;
using ZalveZa.IUI;
namespace ZalveZa.BaseType
{
    public class GetPreviewContinuouslyPageEventArgs
    {
        private EMFPrintDocumentCollection _documents;
        private FastReport.Report _fastReport;
        private FaxInfoCollection _faxinfos;
        private AmbassadorInfoCollection _ambassadorInfos;
        private IPageApp _ipageReport;
        /// <summary>
        /// Starts false and is changed only through the Handled setter.
        /// </summary>
        private bool _handled = false;

        public EMFPrintDocumentCollection PrintDocuments
        {
            get { return _documents; }
        }

        public FastReport.Report Report4PreviewContinuously
        {
            get { return _fastReport; }
            set { _fastReport = value; }
        }

        public FaxInfoCollection FaxInfos
        {
            get { return _faxinfos; }
        }

        public AmbassadorInfoCollection AmbassadorInfos
        {
            get { return _ambassadorInfos; }
        }

        public IPageApp IPageReport
        {
            get { return _ipageReport; }
            set { _ipageReport = value; }
        }

        public bool Handled
        {
            get { return _handled; }
            set { _handled = value; }
        }

        public GetPreviewContinuouslyPageEventArgs(EMFPrintDocumentCollection docs, FaxInfoCollection faxInfos, AmbassadorInfoCollection ambassadorInfos)
        {
            _documents = docs;
            _faxinfos = faxInfos;
            _ambassadorInfos = ambassadorInfos;
        }

        /// <summary>
        /// Leaves PrintDocuments null, just as the other constructor leaves
        /// Report4PreviewContinuously null, so readers must check which source was supplied.
        /// </summary>
        public GetPreviewContinuouslyPageEventArgs(FastReport.Report fastReport, FaxInfoCollection faxInfos, AmbassadorInfoCollection ambassadorInfos)
        {
            _fastReport = fastReport;
            _faxinfos = faxInfos;
            _ambassadorInfos = ambassadorInfos;
        }
    }
}
