/*
 * Builds a parameter grid for a list of BOM header IDs. The IDs are joined into one comma string
 * and sent through ExecuteSP. The nested tables that come back are pivoted into one row per
 * header, with one string column per displayed parameter. Each header's raw value rows are also
 * returned in a dictionary keyed by header ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Data;
using System.Windows.Forms;
namespace ZalveZa.AM.CommonFunction
{
    public class SMCommonFunction
    {
        /// <summary>
        /// Both outputs are created first, so an empty or missing result leaves callers with a
        /// column-less table and an empty dictionary.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FunctionForGetParmValue(List<string> lstBOMHeader,out DataTable dtAllParmValue
                                                  ,out Dictionary<long,DataTable> dictParmValue)
        {
            dtAllParmValue = new DataTable();
            dictParmValue = new Dictionary<long, DataTable>();
            string strBOMHeader = "";
            int intCode = 1000113;

            // Joins the IDs with commas, so ["5","7"] gives "5,7"; an empty list leaves an empty
            // string.
            for (int i = 0; i < lstBOMHeader.Count; i++)
            {
                if (strBOMHeader != "")
                {
                    strBOMHeader += ",";
                }
                strBOMHeader += lstBOMHeader[i];
            }

            DataTable dtIN = null;
            DataSet dsOut = null;
            DataView dv = null;

            DataRow row = null;

            dtIN = new DataTable("IN");
            dtIN.Columns.Add("SessionID", typeof(long));
            dtIN.Columns.Add("LoginName", typeof(string));
            dtIN.Columns.Add("BOMHeaderIDstr", typeof(string));

            dtIN.Columns.Add("DTAllParm", typeof(DataTable));
            dtIN.Columns.Add("DTParmValue", typeof(DataTable));

            // Only the header string is filled; the other input columns stay null in the single
            // row.
            row = dtIN.NewRow();
            row["BOMHeaderIDstr"] = strBOMHeader;
            dtIN.Rows.Add(row);
            dtIN.AcceptChanges();


            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(intCode, dtIN, ref dv, ref dsOut);
            if (dsOut != null
                && dsOut.Tables.Count > 0
                && dsOut.Tables[0].Rows.Count > 0)
            {
                DataRow rowTMP = dsOut.Tables[0].Rows[0];
                // The first result row carries two nested tables: parameter definitions and
                // parameter values.
                DataTable dtTMP = dsOut.Tables[0].Rows[0]["@DTAllParm"] as DataTable;
                DataView dvTMP = new DataView(dsOut.Tables[0].Rows[0]["@DTParmValue"] as DataTable);

                // Keeps definitions with ParamType 0 and a non-zero IsDisplay; only these become
                // output columns.
                DataRow[] rowsTMP = dtTMP.Select("ParamType = 0 and IsDisplay <> 0");

                dtAllParmValue.Columns.Add("BOMHeaderID", typeof(long));
                #region 返回数据
                // Makes one output row per listed ID, in list order. A repeated ID gives a
                // repeated row, but only its first value table is kept. Convert.ToInt64 requires
                // each ID to be numeric.
                foreach (string rowTMPStr in lstBOMHeader)
                {
                    row = dtAllParmValue.NewRow();
                    row["BOMHeaderID"] = rowTMPStr;
                    dtAllParmValue.Rows.Add(row);

                    // The filter narrows the view to this header, so ToTable copies only that
                    // header's value rows.
                    dvTMP.RowFilter = "BOMHeaderID = " + rowTMPStr;
                    if (!dictParmValue.ContainsKey(Convert.ToInt64(rowTMPStr)))
                    {
                        dictParmValue.Add(Convert.ToInt64(rowTMPStr), dvTMP.ToTable());
                    }
                }
                dtAllParmValue.AcceptChanges();


                Dictionary<string, DataRow> dictTMP_ParmValue = new Dictionary<string, DataRow>();


                // Reads dvTMP.Table, the unfiltered source, so every value row is indexed under
                // "parmID,headerID", e.g. "12,5". Add throws if a pair repeats.
                foreach (DataRow drTMP in dvTMP.Table.Rows)
                {
                    long DatParmID = Convert.ToInt64(drTMP["BOMDoorParmID"]);
                    long BOMHeaderID = Convert.ToInt64(drTMP["BOMHeaderID"]);

                    dictTMP_ParmValue.Add(DatParmID + "," + BOMHeaderID, drTMP);
                }
                foreach (DataRow drTMP in rowsTMP)
                {
                    string colNameTMP = drTMP["ColumnName"].ToString().TrimEnd();
                    long intTMPParmID = Convert.ToInt64(drTMP["BOMDoorParmID"]);

                    string ParmContentTMP = drTMP["ParmCodeContent"].ToString().TrimEnd();
                    if (ParmContentTMP != "")
                    {
                        int ParmTypeTMP;
                        int.TryParse(ParmContentTMP, out ParmTypeTMP);
                    }


                    // If a column name appears twice, the first matching definition supplies its
                    // values; cells with no value row stay DBNull.
                    if (!dtAllParmValue.Columns.Contains(colNameTMP))
                    {
                        dtAllParmValue.Columns.Add(colNameTMP, typeof(string));

                        foreach (DataRow rowTmpTmp in dtAllParmValue.Rows)
                        {
                            if (dictTMP_ParmValue.ContainsKey(intTMPParmID + "," + rowTmpTmp["BOMHeaderID"].ToString()))
                            {
                                DataRow rowTMP1 = dictTMP_ParmValue[("" + intTMPParmID + "," + rowTmpTmp["BOMHeaderID"].ToString())];

                                rowTmpTmp[colNameTMP] = rowTMP1["BOMDoorParmValue"];
                            }
                        }
                    }
                }
                #endregion
            }
        }
  
    }
}
