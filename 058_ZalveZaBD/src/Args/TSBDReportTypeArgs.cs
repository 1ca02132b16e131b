/*
 * Wraps one report type ID, fixed at construction and only readable afterwards.
 */
namespace ZalveZa.BD.Args
{
    public class TSBDReportTypeArgs
    {

        public TSBDReportTypeArgs(long lReportTypeID)
        {
            this.lReportTypeID = lReportTypeID;
        }
        //讀取者
        private long lReportTypeID;
        public long ReportTypeID { get { return lReportTypeID; } }
    }
}
