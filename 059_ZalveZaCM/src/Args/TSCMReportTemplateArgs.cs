/*
 * Carries a single ReportTemplateID long to a handler; the constructor sets it, and it is exposed
 * read-only.
 */
namespace ZalveZa.CM.Args
{
    public class TSCMReportTemplateArgs
    {
        private long _ReportTemplateID;
        public long ReportTemplateID
        {
            get { return _ReportTemplateID; }
        }

        public TSCMReportTemplateArgs(long ReportTemplateID)
        {
            this._ReportTemplateID = ReportTemplateID;
        }
    }
}
