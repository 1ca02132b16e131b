/*
 * Runs the real cutting-length price calculation for one invoice detail and raises an error when
 * the collected counts call for one. It reads the detail's door-structure series, then loops over
 * the WP programs linked to the detail. For each program it calls Cal_SMInvoiceDetailWPSubject and
 * CalProductDetailSub, and for program type 0 it also calls UpdateToInvoiceDetailWPSubject. The
 * shared dfg entry "WPDoorName" carries the current row's door name while those calls run. After
 * each pass, the counts in dfi are summed into a local dictionary, which decides at the end
 * whether an exception is thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Diagnostics;
using ZENROVIO.IBLLWP;                                                            //使用IBLLSMInvoiceDetailWPSubject
using ZENROVIO.DALFactoryWP;                                               //使用DALWPFactory类
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants;
using System.Web.Services;
using System.Xml.XPath;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// WP真实扣件类
    /// </summary>
    public partial class BLLSMInvoiceDetailWPSubject : ZENROVIO.BLLCommon.BLLObjectBase, IBLLSMInvoiceDetailWPSubject
    {
        #region 方法  

        /// <summary>
        ///  设置扣件真实下料长度进行计算
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="LoginName"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="BOMHeaderID"></param>
        /// <param name="ProgramID"></param>
        /// <param name="dtCalResult"></param>
        /// <param name="InvoiceHeaderType"></param>
        /// <param name="ProgramType"></param>
        /// <param name="TempMMBOMDetailSQL"></param>
        public void CalPriceAll(
            DALExecuteArgs args,
            t_BigID SessionID,
            t_nUser LoginName,
            t_BigID InvoiceDetailID,
            t_BigID BOMHeaderID,
            t_BigID ProgramID,
            DataTable dtCalResult,
            t_Status InvoiceHeaderType,
            t_Status ProgramType,
            t_nText TempMMBOMDetailSQL)
        {
            // Both stay 0 when the lookup returns no rows or a value does not parse, because
            // TryParse sets its out value to 0 on failure; a series of 0 means the detail is
            // treated as having no door structure.
            int doorStructSeriesID = 0;
            long itemNCodeID = 0;

            using (DataTable dtStruct
                   = (DataTable)this.dew.GetDoorStructByInvoiceDetailID(args, InvoiceDetailID))
            {
                // Only the first returned row is read, so any further rows for the same detail are
                // ignored here.
                if (dtStruct.Rows.Count > 0)
                {
                    int.TryParse(dtStruct.Rows[0]["DoorStructSeriesID"].ToString(), out doorStructSeriesID);
                    long.TryParse(dtStruct.Rows[0]["ItemNCodeID"].ToString(), out itemNCodeID);
                }
            }

            // Resets the shared dfg map so a value left by an earlier call cannot leak into this
            // calculation; "WPDoorName" starts empty and is set per program row below.
            dfg.Clear();
            dfg.Add("WPDoorName", "");

            StringBuilder s = new StringBuilder();
            // Sums the dfi counts across every calculation pass, keyed by the same strings dfi
            // uses; for example, dfi holding {"A":1} after two passes gives {"A":2}.
            Dictionary<string, int> dictionary = new Dictionary<string, int>(0);
            // This flag can also be cleared later when the program lookup returns no rows, which
            // sends control to the single-program fallback further down.
            bool hasDoorStruct = doorStructSeriesID > 0;

            if (hasDoorStruct)
            {
                // Program type 0 runs the full path with door names and detail updates, while type
                // 1 runs a reduced path; any other type does no per-row work.
                if (ProgramType.Value == 0)
                {
                    DataTable dtProgram = new DataTable();
                    using (dtProgram = (DataTable)this.dew.GetWPProgramByInvoiceDetailID(args, InvoiceDetailID))
                    {
                        int programCount = 0;

                        // 只有单体门设计一个产品
                        bool isSingleProduct = true;
                        // Series 3 and 4 are the multi-product structures, so every program row is
                        // processed for them; for any other series only the first row with a
                        // ProgramID is used.
                        if (doorStructSeriesID == 3 || doorStructSeriesID == 4)
                        {
                            isSingleProduct = false;
                        }

                        bool isWPSplit = false;
                        // The split flag is taken from the first row only and then applies to the
                        // whole table.
                        if (dtProgram.Rows.Count > 0)
                        {
                            isWPSplit = dtProgram.Rows[0]["IsWPSplit"].ToString() == "1";
                        }
                        if (isWPSplit)
                        {
                            // When split, only the rows belonging to this invoice detail are kept,
                            // and the filtered copy replaces dtProgram for the loop and for the
                            // row counts below.
                            dtProgram.DefaultView.RowFilter = "InvoiceDetailID = " + InvoiceDetailID.Value;
                            dtProgram = dtProgram.DefaultView.ToTable();
                        }

                        foreach (DataRow dr in dtProgram.Rows)
                        {
                            // programCount only increases for rows with a non-empty ProgramID, so
                            // in single-product mode the first such row is calculated and the loop
                            // stops before the second.
                            if (isSingleProduct && (programCount > 0))
                            {
                                break;
                            }
                            if (dr["ProgramID"].ToString() != "")
                            {
                                // isCalAll is false for every row under series 3, and under series
                                // 4 it is false for rows whose own DoorStructSeriesID is not "4";
                                // in all other cases it is true.
                                bool isCalAll = true;
                                if (doorStructSeriesID == 3)
                                {
                                    isCalAll = false;
                                }
                                else if (doorStructSeriesID == 4 && dr["DoorStructSeriesID"].ToString() != "4")
                                {
                                    isCalAll = false;
                                }

                                t_BigID programID = new t_BigID(Convert.ToInt64(dr["ProgramID"]));
                                // In single-product mode with more than one row, the door name
                                // passed on is blank because only one row is calculated. Otherwise
                                // the row's WPDoorName is used.
                                t_nText doorName = isSingleProduct && (dtProgram.Rows.Count > 1) ? new t_nText("")
                                : new t_nText(dr["WPDoorName"]);
                                t_BigID ncodeID = new t_BigID(Convert.ToInt64(dr["ItemNCodeID"]));
                                t_nDesc ncodeName = new t_nDesc(dr["NCodeName"].ToString());
                                // dfg always gets the real door name, even when doorName above was
                                // blanked.
                                dfg["WPDoorName"] = dr["WPDoorName"].ToString();
                                this.Cal_SMInvoiceDetailWPSubject(args, SessionID, LoginName, InvoiceDetailID,
                                    BOMHeaderID, programID, ProgramType, doorName
                                );
                                this.CalProductDetailSub(args, SessionID, InvoiceDetailID, programID, dtCalResult,
                                    isCalAll, ProgramType, TempMMBOMDetailSQL
                                );

                                // Rows whose SingleNumName is null or empty are tagged with this
                                // row's door name, and rows that already carry a value keep it.
                                if (dtCalResult.Columns.Contains("SingleNumName"))
                                {
                                    for (int i3 = 0; i3 < dtCalResult.Rows.Count; i3++)
                                    {
                                        DataRow dr3 = dtCalResult.Rows[i3];
                                        if (dr3["SingleNumName"] == DBNull.Value || dr3["SingleNumName"].ToString() == "")
                                        {
                                            dr3["SingleNumName"]
                                                = dr["WPDoorName"].ToString();
                                        }
                                    }
                                }
                                // Blank ItemNCodeID cells are filled with this program row's
                                // ItemNCodeID, not with the one read from the door-structure
                                // lookup.
                                if (dtCalResult.Columns.Contains("ItemNCodeID"))
                                {
                                    for (int index = 0; index < dtCalResult.Rows.Count; index++)
                                    {
                                        DataRow dr4 = dtCalResult.Rows[index];
                                        if (dr4["ItemNCodeID"] == DBNull.Value || dr4["ItemNCodeID"].ToString() == "")
                                        {
                                            dr4["ItemNCodeID"] = ncodeID.Value;
                                        }
                                    }
                                }

                                // Writes the results for this program, passing the row's NCode
                                // data and also the ProgramID argument from the caller.
                                this.UpdateToInvoiceDetailWPSubject(args, SessionID,
                                    InvoiceDetailID, programID, dtCalResult, isCalAll,
                                    ProgramType, doorName.Value, doorStructSeriesID, ProgramID, ncodeID, ncodeName
                                );
                                // The dfi counts from this pass are added into the running totals,
                                // so the same key seen in two programs adds up.
                                if (dfi.Count > 0)
                                {
                                    foreach (string key in dfi.Keys)
                                    {
                                        if (dictionary.ContainsKey(key))
                                        {
                                            dictionary[key]
                                                = dictionary[key] + dfi[key];
                                        }
                                        else
                                        {
                                            dictionary.Add(key, dfi[key]);
                                        }
                                    }
                                }
                                programCount++;
                            }
                        }
                        // The row count is checked after any split filtering, so a filter that
                        // removes every row also counts as having no door structure.
                        if (dtProgram.Rows.Count == 0)
                        {
                            hasDoorStruct = false;
                        }
                        // Clears the shared door name once the loop ends so later calls do not see
                        // the last row's name.
                        dfg["WPDoorName"] = "";
                    }
                }
                else if (ProgramType.Value == 1)
                {
                    // The type 1 path uses the program-detail lookup, applies no single-product
                    // limit or split filter, and passes the door name "None".
                    using (DataTable dtProgram
                           = (DataTable)this.dew.GetWPProgramDetailByInvoiceDetailID(args, InvoiceDetailID))
                    {
                        foreach (DataRow dr in dtProgram.Rows)
                        {
                            if (dr["ProgramID"].ToString() != "")
                            {
                                bool isCalAll = true;
                                if (doorStructSeriesID == 3)
                                {
                                    isCalAll = false;
                                }
                                else if (doorStructSeriesID == 4 && dr["DoorStructSeriesID"].ToString() != "4")
                                {
                                    isCalAll = false;
                                }

                                t_BigID programID = new t_BigID(Convert.ToInt64(dr["ProgramID"]));
                                dfg["WPDoorName"] = dr["WPDoorName"].ToString();
                                // Unlike type 0, this path does not fill SingleNumName or
                                // ItemNCodeID and does not call UpdateToInvoiceDetailWPSubject.
                                this.Cal_SMInvoiceDetailWPSubject(args, SessionID, LoginName, InvoiceDetailID,
                                    BOMHeaderID, programID, ProgramType, new t_nText("None")
                                );
                                this.CalProductDetailSub(args, SessionID, InvoiceDetailID, programID, dtCalResult,
                                    isCalAll, ProgramType, TempMMBOMDetailSQL
                                );
                                if (dfi.Count > 0)
                                {
                                    foreach (string key in dfi.Keys)
                                    {
                                        if (dictionary.ContainsKey(key))
                                        {
                                            dictionary[key]
                                                = dictionary[key] + dfi[key];
                                        }
                                        else
                                        {
                                            dictionary.Add(key, dfi[key]);
                                        }
                                    }
                                }
                            }
                        }
                        if (dtProgram.Rows.Count == 0)
                        {
                            hasDoorStruct = false;
                        }
                        dfg["WPDoorName"] = "";
                    }
                }
            }

            // The fallback runs when there is no door structure or no program rows were found. It
            // also runs for series 3, so that series gets one full calculation on the caller's
            // ProgramID after its partial per-row passes.
            if (!hasDoorStruct || doorStructSeriesID == 3)
            {
                // The fallback needs a non-zero ProgramID from the caller; otherwise nothing is
                // calculated and only earlier totals can raise an error.
                if (ProgramID.Value != null && ProgramID.Value != 0)
                {
                    this.Cal_SMInvoiceDetailWPSubject(args, SessionID,
                        LoginName, InvoiceDetailID, BOMHeaderID,
                        ProgramID, ProgramType, new t_nText("")
                    );

                    this.CalProductDetailSub(args, SessionID, InvoiceDetailID,
                        ProgramID, dtCalResult, true, ProgramType, TempMMBOMDetailSQL
                    );

                    // Blank ItemNCodeID cells get the value read from the door-structure lookup,
                    // which is 0 when that lookup found nothing.
                    if (dtCalResult.Columns.Contains("ItemNCodeID"))
                    {
                        for (int j = 0; j < dtCalResult.Rows.Count; j++)
                        {
                            DataRow dr6 = dtCalResult.Rows[j];

                            if (dr6["ItemNCodeID"] == DBNull.Value || dr6["ItemNCodeID"].ToString() == "")
                            {
                                dr6["ItemNCodeID"] = itemNCodeID;
                            }
                        }
                    }

                    // The fallback update always calculates in full and passes an empty door name,
                    // NCode ID 0 and an empty NCode name.
                    this.UpdateToInvoiceDetailWPSubject(args, SessionID,
                        InvoiceDetailID, ProgramID, dtCalResult,
                        true, ProgramType, "", doorStructSeriesID,
                        ProgramID, new t_BigID(0L), new t_nDesc("")
                    );

                    if (dfi.Count > 0)
                    {
                        foreach (string key in dfi.Keys)
                        {
                            if (dictionary.ContainsKey(key))
                            {
                                dictionary[key]
                                    = dictionary[key] + dfi[key];
                            }
                            else
                            {
                                dictionary.Add(key, dfi[key]);
                            }
                        }
                    }
                }
            }

            // Invoice header type 7 never builds a message, so the totals collected for it never
            // lead to an exception.
            if (dictionary.Count > 0 && InvoiceHeaderType.Value != 7)
            {
                // With more than one distinct key, the message is a blank line, each key on its
                // own line, and a closing blank line. For example, keys "A" and "B" give four
                // lines.
                if (dictionary.Count > 1)
                {
                    s.AppendLine("");
                    foreach (string key in dictionary.Keys)
                    {
                        s.AppendLine(key);
                    }
                    s.AppendLine("");
                }
                else
                {
                    // With a single key, only its count is checked; the loop looks at that one
                    // entry and then stops.
                    foreach (string key in dictionary.Keys)
                    {
                        if (dictionary[key] > 1)
                        {
                            s.AppendFormat("", key);
                        }
                        break;
                    }
                }
            }

            dictionary.Clear();

            // The exception is raised only when text was added to s, for example by the multi-key
            // branch above.
            if (s.Length > 0)
            {
                // An error while writing to the event log is caught, so the exception below is
                // still thrown.
                try
                {
                    using (EventLog eventLog = new EventLog())
                    {
                        eventLog.Source = "AlteFen_CalItem";
                        eventLog.WriteEntry(s.ToString());
                    }
                }
                catch (Exception e)
                {
                }
                // The same message that was logged is thrown to the caller, which ends the
                // calculation after all per-program updates have already been made.
                throw new Exception(s.ToString());
            }
        }
        #endregion
    }
}
