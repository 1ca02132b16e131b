/*
 * Holds a list of report items and a dictionary from name to item; the constructor creates both
 * empty, with name keys compared case-insensitively under the invariant culture.
 */
using System;
using System.Collections.Generic;
using ZalveZa.RdlReport;

namespace ZalveZa.Report
{
    /// <summary>
    /// 报表中定义的有名称的项
    /// </summary>
    internal class ReportNames
    {
        private List<ReportItem> _ReportItems;
        private Dictionary<string, ReportItem> _ReportItemsDictionary;

        public ReportNames()
        {
            _ReportItems = new List<ReportItem>();
            _ReportItemsDictionary = new Dictionary<string, ReportItem>(StringComparer.InvariantCultureIgnoreCase);
        }
    }
}
