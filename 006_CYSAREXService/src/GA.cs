/*
 * Data holders for analytics report events. Values are set only through the constructors, and the
 * protected setters stop outside code from changing them later. The purchase subclass passes its
 * purchase dimension to the base as Dimension and adds two extra identifier strings.
 */
using System;

namespace CYSAREX.Service
{
    public class GAReportData
    {
        public GAReportData(int pid, string category, string action, string label, string dimension, string account)
        {
            Pid = pid;
            Category = category;
            Action = action;
            Label = label;
            Dimension = dimension;
            Account = account;
        }

        public int Pid { get; protected set; }
        public string Category { get; protected set; }
        public string Action { get; protected set; }
        public string Label { get; protected set; }
        public string Dimension { get; protected set; }
        public string Account { get; protected set; }
    }

    public class GAReportDataPurchase : GAReportData
    {
        /// <summary>
        /// purchaseDimension becomes the base Dimension property; the two id strings are stored
        /// only on this subclass.
        /// </summary>
        public GAReportDataPurchase(int pid, string category, string action, string label, string purchaseDimension, string account,
            String ga3Pid, String ga4Pid)
            : base(pid, category, action, label, purchaseDimension, account)
        {
            GA3Pid = ga3Pid;
            GA4Pid = ga4Pid;
        }

        public String GA3Pid { get; protected set; }
        public String GA4Pid { get; protected set; }
    }
}
