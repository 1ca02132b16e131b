/*
 * Carries a single ReportTypeID long to a handler; the constructor sets it, and no setter exists
 * afterwards.
 */
namespace ZalveZa.CM.Args
{
    public class TSCMReportTypeArgs
    {
        private long _ReportTypeID;
        public long ReportTypeID
        {
            get { return _ReportTypeID; }
        }

        public TSCMReportTypeArgs(long lReportTypeID)
        {
            this._ReportTypeID = lReportTypeID;
        }
    }
}
