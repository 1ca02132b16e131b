/*
 * Decides whether a report may be shown by checking its two-character tier prefix against the
 * tiers the current licence covers. The constructor refreshes permissions, then stores the highest
 * enabled tier together with every lower tier. VerifyReport only reads that stored list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalveZa;
using ZalveZa.Constants;

namespace ZalveZa.PageCommon.RENVATORGreenHelp
{
    public class RENVATORGreenReportHelp
    {
        private List<string> _List;

        public RENVATORGreenReportHelp()
        {
            // Permissions are read first so the RENVATORGreen flags below hold current values.
            CommonHelper.ReadDoorPermission();

            List<string> list = new List<string>();

            // Only the highest set flag decides the list: V3 alone gives v3, v2 and v1. With no
            // flag set, the list stays empty and every report is rejected.
            if (CommonHelper.RENVATORGreen_V5)
            {
                list.Add("v5");
                list.Add("v4");
                list.Add("v3");
                list.Add("v2");
                list.Add("v1");
            }
            else if (CommonHelper.RENVATORGreen_V4)
            {
                list.Add("v4");
                list.Add("v3");
                list.Add("v2");
                list.Add("v1");
            }
            else if (CommonHelper.RENVATORGreen_V3)
            {
                list.Add("v3");
                list.Add("v2");
                list.Add("v1");
            }
            else if (CommonHelper.RENVATORGreen_V2)
            {
                list.Add("v2");
                list.Add("v1");
            }
            else if (CommonHelper.RENVATORGreen_V1)
            {
                list.Add("v1");
            }

            // Logs the V1 flag whichever branch ran.
            ErrorTxtFileLog.WriteErrorLog("RENVATORGreen_V1", CommonHelper.RENVATORGreen_V1.ToString(), @"ClientErrerLog");

            _List = list;
        }

        public bool VerifyReport(string ReportName)
        {
            // Names shorter than three characters are rejected. A null name throws. For "V3Sales",
            // the prefix "v3" is lower-cased and accepted if it is in the list.
            if (ReportName.Length < 3)
                return false;
            string ver = ReportName.Substring(0, 2).ToLower();
            if (_List.Contains(ver))
                return true;
            return false;
        }
    }
}
