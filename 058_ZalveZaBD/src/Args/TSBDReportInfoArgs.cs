/*
 * Holds a report info ID and, optionally, its name and template bytes as a read-only argument
 * object whose fields only the constructors set.
 */
using System;



namespace ZalveZa.BD.Args
{
    public   class TSBDReportInfoArgs
    {
        //讀取者
        private long lReportInfoID;
        public long ReportInfoID { get { return lReportInfoID; } }

        private string strReportInfoName;
        public string ReportInfoName { get { return strReportInfoName; } }

        private byte[] arrTemplateDataImage;
        public byte[] TemplateDataImage { get { return arrTemplateDataImage; } }

        //建構者
        public TSBDReportInfoArgs(long ReportInfoID)
        {
            // With this constructor, ReportInfoName and TemplateDataImage stay null.
            this.lReportInfoID = ReportInfoID;
        }

        public TSBDReportInfoArgs(long ReportInfoID, string ReportInfoName, Byte[] TemplateDataImage)
        {
            this.lReportInfoID = ReportInfoID;
            this.strReportInfoName = ReportInfoName;
            // The caller's array reference is stored, not copied, so later changes to that array
            // show through TemplateDataImage.
            this.arrTemplateDataImage = TemplateDataImage;
        }
    }
}
