/*
 * Saves and reloads the glass structure of one invoice detail line. DTReturnSizeValue reads the
 * size grid gkk into a code/value table, and PerformStructInfoSave sends that table, the shape
 * grid gki and the fields gir, git, gis and giz to ExecuteSP in one parameter row, generating a
 * new structure header first when needed. LoadStructInfo goes the other way: it runs a second
 * stored call, fills those same fields and the byte lists giu, giv and giw from its output, and
 * rebuilds both grids. The field gie is created on first use by either method and then reused.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

using CYSAREX.Data.Contants;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;
using ZalveZa.Data;
using ZalveZa.SLDBAction;

namespace ZalveZa.CM
{
    public partial class CMSaleOrderGlass_b : UIPageBase
    {
        // Fields this class creates here, declared in no piece (lost with the designer piece).
        private ZalveZa.SLDBAction.CommonFunction gie;
        /// <summary>
        /// Builds a fresh table on every read, with one row per row of gkk: the code from cell
        /// "尺寸对象" and the integer from cell "尺寸值".
        /// </summary>
        public System.Data.DataTable DTReturnSizeValue
        {
            get
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("ParmCode", typeof(string));
                dt.Columns.Add("ParmValue", typeof(int));
                foreach (DataGridViewRow dr in gkk.Rows)
                {
                    string strParmCode = "";
                    int intValue = 0;
                    // Non-numeric text falls back to 0, so a cell holding "12a" is read as
                    // ParmValue 0 and the read does not fail.
                    if (!int.TryParse(dr.Cells["尺寸值"].Value.ToString().Trim(), out intValue))
                    {
                        intValue = 0;
                    }
                    DataRow pdr = dt.NewRow();
                    strParmCode = dr.Cells["尺寸对象"].Value.ToString().Trim();
                    pdr["ParmCode"] = strParmCode;
                    pdr["ParmValue"] = intValue;
                    dt.Rows.Add(pdr);
                }
                dt.AcceptChanges();
                return dt;
            }

        }

        /// <summary>
        /// Decides whether the header in giz can be kept, regenerates it through gie.GenFormula if
        /// not, then sends the header id, the shape rows, gir, git, gis and the joined size codes
        /// and values to ExecuteSP with code 1026200.
        /// </summary>
        public void PerformStructInfoSave(long lInvoiceDetailID)
        {
            // Ending edits first commits any value still being typed in either grid, so the reads
            // below include it.
            gkk.EndEdit();
            gki.EndEdit();
            System.Data.DataView dvShape = (System.Data.DataView)gki.DataSource;
            // A non-zero giz is an existing header. It is kept only while every named shape that
            // has a saved row still carries the same IsContainConvert flag.
            if (giz > 0L)
            {
                System.Data.DataView dvSaved = (System.Data.DataView)gop(1026200, "InvoiceDetailID=" + lInvoiceDetailID);
                foreach (DataRowView drv in dvShape)
                {
                    string strShapeName = drv["BOMDoorShapeIndexName"].ToString();
                    if (strShapeName == "")
                    {
                        continue;
                    }
                    // Narrows the saved rows to this shape. Shapes without a saved row are skipped
                    // and do not force regeneration.
                    dvSaved.RowFilter = "BOMDoorShapeIndexName='" + strShapeName + "'";
                    if (dvSaved.Count <= 0)
                    {
                        continue;
                    }
                    // A DBNull flag counts as false on both sides, so null against false is not
                    // treated as a change.
                    bool bSavedConvert = dvSaved[0]["IsContainConvert"] != DBNull.Value && Convert.ToBoolean(dvSaved[0]["IsContainConvert"]);
                    bool bCurrentConvert = drv["IsContainConvert"] != DBNull.Value && Convert.ToBoolean(drv["IsContainConvert"]);
                    if (bSavedConvert != bCurrentConvert)
                    {
                        // One mismatch is enough: clearing giz makes the next block generate a new
                        // header.
                        giz = 0L;
                        break;
                    }
                }
            }
            if (giz == 0L)
            {
                // Maps each shape name to its flag. If a name appears twice, the later row wins.
                Dictionary<string, bool> dicShapeConvert = new Dictionary<string, bool>();
                foreach (DataRowView drv in dvShape)
                {
                    string strShapeName = drv["BOMDoorShapeIndexName"].ToString().Trim();
                    bool bConvert = drv["IsContainConvert"] != DBNull.Value && Convert.ToBoolean(drv["IsContainConvert"]);
                    if (!dicShapeConvert.ContainsKey(strShapeName))
                    {
                        dicShapeConvert.Add(strShapeName, bConvert);
                    }
                    else
                    {
                        dicShapeConvert[strShapeName] = bConvert;
                    }
                }
                long lStructHeaderID = 0L;
                long lSeriesKey = glu(gii);
                string strStructType = "铝合金平开窗";
                if (gie == null)
                {
                    gie = new ZalveZa.SLDBAction.CommonFunction();
                }
                // GenFormula returns the new header id through the ref argument, which starts at
                // 0. The id is then kept in giz for later calls.
                gie.GenFormula(ref lStructHeaderID, lSeriesKey, strStructType, giv, giu, giw, dicShapeConvert, 1, 1, false, gja);
                giz = lStructHeaderID;
            }

            string psBOMParmCode = "";
            string psBOMParmValue = "";
            // Each code passes through gqy and each entry is followed by a carriage return, so two
            // size rows with values 10 and 20 give the value string "10\r20\r".
            foreach (DataRow dr in DTReturnSizeValue.Rows)
            {
                psBOMParmCode = psBOMParmCode + gqy(dr["ParmCode"].ToString()) + "\r";
                psBOMParmValue = psBOMParmValue + dr["ParmValue"].ToString() + "\r";
            }

            DataTable dt = new DataTable();
            dt.Columns.Add("InvoiceDetailID", typeof(long));
            dt.Columns.Add("FactorySeriesID", typeof(long));
            dt.Columns.Add("BOMDoorStructHeaderID", typeof(long));
            dt.Columns.Add("DTWindowFrame", typeof(DataTable));
            dt.Columns.Add("DTCell", typeof(DataTable));
            dt.Columns.Add("DTNote", typeof(DataTable));
            dt.Columns.Add("DTStick", typeof(DataTable));
            dt.Columns.Add("FixedYTType", typeof(int));
            dt.Columns.Add("ActivityYTType", typeof(int));
            dt.Columns.Add("SLBOMParmCode", typeof(string));
            dt.Columns.Add("SLBOMDoorParmValue", typeof(string));

            System.Data.DataRow dr1 = dt.NewRow();
            dr1["BOMDoorStructHeaderID"] = giz;
            dr1["FactorySeriesID"] = gja;
            dr1["InvoiceDetailID"] = lInvoiceDetailID;
            // ToTable copies only the rows visible through dvShape's current filter.
            dr1["DTWindowFrame"] = dvShape.ToTable();
            dr1["DTCell"] = gir;
            dr1["DTNote"] = git;
            dr1["DTStick"] = gis;
            dr1["SLBOMParmCode"] = psBOMParmCode;
            dr1["SLBOMDoorParmValue"] = psBOMParmValue;

            dt.Rows.Add(dr1);
            dt.AcceptChanges();
            System.Data.DataSet dsResult = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1026200, dt, ref dvShape, ref dsResult);
        }

        /// <summary>
        /// Fetches one page of rows for the invoice detail with code 1026300 and passes the three
        /// error outputs to gpr before returning the view.
        /// </summary>
        private System.Data.DataView GetStructDetailView(long lInvoiceDetailID)
        {
            int intErrorCode = 0;
            enDataProxyError proxyError = default(enDataProxyError);
            string strErrorMessage = "";
            System.Data.DataView dvResult = ZalveZa.Data.WSSynCaller.GetOnePage(false, 1026300, "InvoiceDetailID=" + lInvoiceDetailID, ref intErrorCode, ref proxyError, ref strErrorMessage);
            gpr(intErrorCode, proxyError, strErrorMessage);
            return dvResult;
        }

        /// <summary>
        /// Loads the saved structure of the invoice detail with code 1026201. It stores the
        /// returned tables and byte lists in the shared fields that PerformStructInfoSave later
        /// sends, and rebuilds the shape grid gki and the size grid gkk from them.
        /// </summary>
        private void LoadStructInfo(long lInvoiceDetailID)
        {
            if (gie == null)
            {
                gie = new ZalveZa.SLDBAction.CommonFunction();
            }
            // The parameter table carries only the detail id in its one row. The other typed
            // columns stay empty, and the results are read back from dsResult.
            DataTable dt = new DataTable();
            dt.Columns.Add("InvoiceDetailID", typeof(long));
            dt.Columns.Add("DTCell", typeof(DataTable));
            dt.Columns.Add("DTNote", typeof(DataTable));
            dt.Columns.Add("DTStick", typeof(DataTable));
            dt.Columns.Add("DTSL", typeof(DataTable));
            dt.Columns.Add("CellInfo", typeof(List<byte[]>));
            dt.Columns.Add("StickInfo", typeof(List<byte[]>));
            dt.Columns.Add("NoteInfo", typeof(List<byte[]>));
            DataRow dr = dt.NewRow();
            dr["InvoiceDetailID"] = lInvoiceDetailID;
            dt.Rows.Add(dr);

            System.Data.DataView dvResult = null;
            System.Data.DataSet dsResult = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1026201, dt, ref dvResult, ref dsResult);
            // With no table or no row, the method returns before touching any field or grid, so
            // the previous state stays in place.
            if (dsResult.Tables.Count <= 0)
            {
                return;
            }
            if (dsResult.Tables[0].Rows.Count <= 0)
            {
                return;
            }
            DataRow drResult = dsResult.Tables[0].Rows[0];
            // Output columns are read by name with an "@" prefix. Each as-cast gives null when its
            // column holds another type.
            gir = drResult["@DTCell"] as DataTable;
            git = drResult["@DTNote"] as DataTable;
            gis = drResult["@DTStick"] as DataTable;
            DataTable dtSL = drResult["@DTSL"] as DataTable;
            giu = drResult["@CellInfo"] as List<byte[]>;
            giw = drResult["@StickInfo"] as List<byte[]>;
            giv = drResult["@NoteInfo"] as List<byte[]>;

            // gra gets the freshly loaded gis, gir and git views before the shape grid is emptied
            // and rebuilt.
            gra(gie, gis.DefaultView, gir.DefaultView, git.DefaultView, gkb);
            gno(gki);
            ((System.Data.DataView)gki.DataSource).Table.Rows.Clear();
            gls(new Dictionary<string, string>());

            System.Data.DataView dvShape = (System.Data.DataView)gki.DataSource;
            // Adds one shape row per row of gir, each with PureQty 1. grd, given the shape name
            // and "F", chooses between gix and giy for IsContainConvert.
            foreach (DataRowView drvCell in gir.DefaultView)
            {
                DataRow drShape = dvShape.Table.NewRow();
                drShape["BOMDoorShapeIndexName"] = drvCell["BOMDoorShapeIndexName"];
                drShape["IsContainConvert"] = grd(drvCell["BOMDoorShapeIndexName"].ToString(), "F") ? gix : giy;
                drShape["PureQty"] = 1;
                dvShape.Table.Rows.Add(drShape);
            }
            // The filter hides rows with an empty name from the grid without removing them from
            // the table.
            dvShape.RowFilter = "BOMDoorShapeIndexName<>''";

            // Without a dtSL row, the size grid keeps whatever it showed before.
            if (dtSL.Rows.Count <= 0)
            {
                return;
            }
            DataRow drSL = dtSL.Rows[0];
            // gpm is called once for each of the two type columns that is not DBNull.
            if (drSL["FixedYTType"] != DBNull.Value)
            {
                gpm(drSL["FixedYTType"]);
            }
            if (drSL["ActivityYTType"] != DBNull.Value)
            {
                gpm(drSL["ActivityYTType"]);
            }
            // Trim removes a trailing carriage return before the split, so "W\rH\r" gives two
            // codes rather than a third empty one.
            string strRelateParmCode = dtSL.Rows[0]["RelateParmCode"].ToString().Trim();
            string strDoorSizeDesc = dtSL.Rows[0]["DoorSizeDesc"].ToString();
            string[] arrParmCode = strRelateParmCode.Split(new char[] { '\r' });

            // Rows are added in code order with a blank value, so index i in gkk matches index i
            // in arrParmCode below.
            gkk.Rows.Clear();
            for (int i = 0; i < arrParmCode.Length; i++)
            {
                gkk.Rows.Add(new object[] { arrParmCode[i], "" });
            }

            DataTable dtSizeValue = gme(strDoorSizeDesc);
            for (int i = 0; i < arrParmCode.Length; i++)
            {
                // Only the first row whose SizeCode equals the code is used. Codes without a match
                // keep the blank value.
                DataRow[] sizeRows = dtSizeValue.Select("SizeCode='" + arrParmCode[i] + "'");
                if (sizeRows.Length == 0)
                {
                    continue;
                }
                gkk.Rows[i].Cells[1].Value = sizeRows[0]["SizeValue"];
            }
        }
    }
}
