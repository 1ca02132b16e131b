/*
 * Identifies a report info record by id, and optionally by name; both values keep public setters,
 * so handlers can change them.
 */
namespace ZalveZa.CM.Args
{
    public class TSCMReportInfoArgs
    {
        /// <summary>
        /// This overload leaves ReportInfoName null, so any handler reading the name has to allow
        /// for that.
        /// </summary>
        public TSCMReportInfoArgs(long lReportInfoID)
        {
            this._ReportInfoID = lReportInfoID;
        }
        public TSCMReportInfoArgs(long lReportInfoID,string strReportInfoName)
        {
            this._ReportInfoID = lReportInfoID;
            this._ReportInfoName = strReportInfoName;
        }
        private long _ReportInfoID;
        public long ReportInfoID
        {
            get { return _ReportInfoID; }
            set { _ReportInfoID = value; }
        }
        private string _ReportInfoName;
        public string ReportInfoName
        {
            get { return _ReportInfoName; }
            set { _ReportInfoName = value; }
        }
    }
}
