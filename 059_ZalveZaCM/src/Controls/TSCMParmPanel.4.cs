/*
 * When a width or height editor accepts its mask, rescans the panel's parameter table to gather
 * the door's numeric size values and two content-coded values, then raises the mde callback with
 * them in a TSSLDoorStructHeaderParamValueArgs. Any exception along the way is written out through
 * Debug rather than thrown.
 */
namespace ZalveZa.CM.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using ZalveZa.BaseType;
    using ZalveZa.SLDBAction.IArgs;
    using ZalveZa.SLDBAction.ISLDB.SLDBBll;
    using ZalveZa.StyleResource;
    using ZalveZa.UIBase_Perm;
    using ZalveZa.UIBase_Perm.Controls;

    public partial class TSCMParmPanel : UserControl
    {
        private void TSEditorAfterMaskAccepted(object sender, EventArgs e)
        {
            try
            {
                string str = null;
                string str4 = null;
                decimal result = 0M;
                ITSEditorNew new2 = sender as ITSEditorNew;
                DataRow row = new2.Tag as DataRow;
                // The sender's Tag must hold the parameter's DataRow; trailing whitespace is
                // trimmed so "H  " compares as "H".
                string codeOfBOMParmCode = row["BOMParmCode"].ToString().TrimEnd(new char[0]);
                string str2 = codeOfBOMParmCode;
                // An edit to "H" is reported as "W", so the callback gets the same code for either
                // dimension.
                if (codeOfBOMParmCode == "H")
                {
                    str2 = "W";
                }
                // Edits to any other parameter end here and raise nothing.
                if ((codeOfBOMParmCode.ToUpper() != "W") && (codeOfBOMParmCode.ToUpper() != "H"))
                {
                    return;
                }
                DataTable table;
                this.GetParmValueTable(out table);
                string str5 = "";
                string str6 = "";
                Dictionary<string, string> otherArgs = new Dictionary<string, string>();
                string[] sizeCodes = new string[]
                {
                    "W", "W1", "W2", "W3", "W4", "W5", "W6", "W7", "W8", "W9", "W10", "W11", "W12", "W13", "W14", "W15",
                    "H", "H1", "H2", "H3", "H4", "H5", "H6", "H7", "H8", "H9", "H10", "H11", "H12", "H13", "H14", "H15"
                };
                foreach (DataRow parmRow in table.Rows)
                {
                    codeOfBOMParmCode = parmRow["BOMParmCode"].ToString().TrimEnd(new char[0]);
                    str = parmRow["BOMParmValue"].ToString().TrimEnd(new char[0]);
                    str4 = parmRow["ParmCodeContent"].ToString().TrimEnd(new char[0]);
                    // Only rows whose code is W..W15 or H..H15 and whose value parses as a decimal
                    // feed the size dictionary.
                    if ((Array.IndexOf(sizeCodes, codeOfBOMParmCode.ToUpper()) >= 0) && decimal.TryParse(str, out result))
                    {
                        if ((str.TrimEnd(new char[0]) == "") || (result == 0M))
                        {
                            // A zero size empties the collected sizes and stops the scan, so
                            // content rows after it are not read, yet the callback still fires.
                            otherArgs.Clear();
                            break;
                        }
                        // The first row seen for a code wins; later duplicates are ignored.
                        if (!otherArgs.ContainsKey(codeOfBOMParmCode))
                        {
                            // The "0" format drops the fraction, so 1200.4 becomes "1200".
                            otherArgs.Add(codeOfBOMParmCode, result.ToString("0"));
                        }
                    }
                    // Content code "3" fills the third callback string and "15" the fourth; for
                    // repeats, the last matching row wins.
                    if (str4 == "3")
                    {
                        str6 = str.TrimEnd(new char[0]);
                    }
                    if (str4 == "15")
                    {
                        str5 = str.TrimEnd(new char[0]);
                    }
                }
                if (this.mde != null)
                {
                    TSSLDoorStructHeaderParamValueArgs ctl = new TSSLDoorStructHeaderParamValueArgs(otherArgs, str2, str6, str5);
                    this.mde(sender, ctl);
                }
            }
            catch (Exception exception)
            {
                Debug.WriteException(exception);
            }
        }
    }
}
