/*
 * Loads and saves the glass item's structure and size settings for one invoice detail line.
 * PerformInitCellSize runs stored procedure 1026201 for a detail ID, fills the cell, note and
 * stick tables and byte lists in fields, draws the structure picture, and fills the size grid gvi
 * from the saved code list and size description. PerformStructInfoSave reads the shape grid gvk
 * and the size grid, reuses the structure header ID in gts or builds a new one through GenFormula,
 * and submits a single row to procedure 1026200. Both methods therefore share the gt-prefixed
 * fields, so the load should run before a save for that same detail.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using ZalveZa.UIBase;
using ZalveZa.PageCommon;
using CYSAREX.Data.Contants;
using ZalveZa.SLDBAction;
using ZalveZa.Controls;

namespace ZalveZa.SM
{
    /// <summary>
    /// 玻璃项目。
    /// </summary>
    public partial class SMSalesOrderDetailGlassItem_b : UIPageBase
    {
        #region method

        /// <summary>
        /// 将结构尺寸设置信息储存在传入的invoiceDetailID表示的记录下。
        /// </summary>
        /// <param name="lInvoiceDetailID">明细ID。</param>
        public void PerformStructInfoSave(long lInvoiceDetailID)
        {
            //这里因为是自动保存的缘故，直接保存，不进行try操作
            string strSLBOMParmCode = "";
            string strSLBOMDoorParmValue = "";

            #region 初始化

            // Committing any pending cell edit first means the values read below include what the
            // user is still typing in an active cell.
            gvi.EndEdit();
            gvk.EndEdit();
            // The shape grid must be bound to a DataView, or this cast throws.
            DataView dvDetail = (DataView)gvk.DataSource;

            #endregion

            #region  部分数据

            // A nonzero gts is an existing structure header; it is kept unless some shape's
            // convert flag differs from the saved one.
            if (gts > 0)
            {
                // Saved shape rows for this detail, read through the same ID 1026200 that the save
                // below submits to.
                DataView dv = (DataView)LookUpView(1026200,
                                    string.Concat("InvoiceDetailID=", lInvoiceDetailID));

                //判定是否属于'宽边'和'窄边'
                foreach (DataRowView drv in dvDetail)
                {
                    string strShapeIndexName = drv["BOMDoorShapeIndexName"].ToString();
                    if (strShapeIndexName == "") continue;

                    dv.RowFilter = string.Concat("BOMDoorShapeIndexName='", strShapeIndexName, "'");
                    // Shapes with no name, or with no saved row, are skipped, so only a changed
                    // flag on an already saved shape forces regeneration.
                    if (dv.Count <= 0) continue;

                    // A null flag counts as false on both sides, so null against false is no
                    // change.
                    bool bSavedConvert = dv[0]["IsContainConvert"] != DBNull.Value && Convert.ToBoolean(dv[0]["IsContainConvert"]);
                    bool bCurrentConvert = drv["IsContainConvert"] != DBNull.Value && Convert.ToBoolean(drv["IsContainConvert"]);
                    if (bSavedConvert == bCurrentConvert) continue;

                    //转换状态已改变，需要重新生成结构
                    gts = 0;
                    break;
                }
            }

            if (gts == 0)
            {
                // Keyed by the trimmed shape name; when two rows share a name, the later row's
                // flag wins.
                Dictionary<string, bool> dicConvert = new Dictionary<string, bool>();
                foreach (DataRowView drv in dvDetail)
                {
                    string strShapeIndexName = drv["BOMDoorShapeIndexName"].ToString().Trim();
                    bool bConvert = drv["IsContainConvert"] != DBNull.Value && Convert.ToBoolean(drv["IsContainConvert"]);
                    dicConvert[strShapeIndexName] = bConvert;
                }

                long lStructSeriesID;
                string strStructSeriesName;
                // If no series matches gua, the ID stays 0 and the name stays empty.
                GetStructSeriesByNCode(gua, out lStructSeriesID, out strStructSeriesName);

                long lHeaderID = 0;
                // The byte lists go in the order note (gto), cell (gtn), stick (gtp); the load
                // fills them from NoteInfo, CellInfo and StickInfo.
                gtg.GenFormula(ref lHeaderID, lStructSeriesID, strStructSeriesName, gto, gtn, gtp, dicConvert, 1, 1, gtz, gtt);
                // Storing the new header in gts lets later saves reuse it until a convert flag
                // changes again.
                gts = lHeaderID;
            }

            //形成xml的value-index
            foreach (DataRow dr in DTReturnSizeValue.Rows)
            {
                // Every code and value is followed by "\r", so both strings keep a trailing "\r";
                // rows W=1200 and H=800 give values "1200\r800\r".
                strSLBOMParmCode += SaveQueryStr(dr["ParmCode"].ToString()) + "\r";

                //对应取出玻璃尺寸的CODE
                strSLBOMDoorParmValue += string.Concat(dr["ParmValue"].ToString(), "\r");
            }
            #endregion

            //将联动后的系列结构信息保存下来
            DataTable dtSubmit = new DataTable();
            dtSubmit.Columns.Add("InvoiceDetailID", typeof(Int64));
            dtSubmit.Columns.Add("FactorySeriesID", typeof(Int64));
            dtSubmit.Columns.Add("BOMDoorStructHeaderID", typeof(Int64));
            // These columns hold whole tables, so one row carries the frame, cell, note and stick
            // data together.
            dtSubmit.Columns.Add("DTWindowFrame", typeof(DataTable));
            dtSubmit.Columns.Add("DTCell", typeof(DataTable));
            dtSubmit.Columns.Add("DTNote", typeof(DataTable));
            dtSubmit.Columns.Add("DTStick", typeof(DataTable));
            dtSubmit.Columns.Add("FixedYTType", typeof(int));
            dtSubmit.Columns.Add("ActivityYTType", typeof(int));
            dtSubmit.Columns.Add("SLBOMParmCode", typeof(string));
            dtSubmit.Columns.Add("SLBOMDoorParmValue", typeof(string));

            DataRow drNewRow = dtSubmit.NewRow();
            drNewRow["BOMDoorStructHeaderID"] = gts;
            drNewRow["FactorySeriesID"] = gtt;
            drNewRow["InvoiceDetailID"] = lInvoiceDetailID;
            // ToTable takes a snapshot of the rows currently visible in the view.
            drNewRow["DTWindowFrame"] = dvDetail.ToTable();

            //格子
            drNewRow["DTCell"] = gtk;
            //标签
            drNewRow["DTNote"] = gtm;
            //结合条
            drNewRow["DTStick"] = gtl;

            //将数据传入到sql中保存下来
            drNewRow["SLBOMParmCode"] = strSLBOMParmCode;

            //玻璃规格设置
            drNewRow["SLBOMDoorParmValue"] = strSLBOMDoorParmValue;

            dtSubmit.Rows.Add(drNewRow);
            dtSubmit.AcceptChanges();

            DataView dvResult = null;
            DataSet dsSave = null;
            // The single row is submitted; the result view and dataset are not read afterwards.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1026200,
                dtSubmit, ref dvResult, ref dsSave);
        }

        /// <summary>
        /// 返回尺寸的值。
        /// </summary>
        public DataTable DTReturnSizeValue
        {
            // A new table is built from the grid on each access, so it reflects the grid only at
            // that moment.
            get
            {
                DataTable dtReturnSizeValue = new DataTable();
                dtReturnSizeValue.Columns.Add("ParmCode", typeof(string));
                dtReturnSizeValue.Columns.Add("ParmValue", typeof(decimal));

                foreach (DataGridViewRow drTmp in gvi.Rows)
                {
                    DataRow drNewRow = dtReturnSizeValue.NewRow();

                    string strParmCode = drTmp.Cells["尺寸对象"].Value.ToString().Trim();
                    decimal dTmpValue = 0;
                    // Text that does not parse becomes 0, for example "12.5" gives 12.5 and "abc"
                    // gives 0.
                    if (!decimal.TryParse(drTmp.Cells["尺寸值"].Value.ToString().Trim(),
                        out dTmpValue))
                        dTmpValue = 0;

                    drNewRow["ParmCode"] = strParmCode;
                    drNewRow["ParmValue"] = dTmpValue;

                    dtReturnSizeValue.Rows.Add(drNewRow);
                }

                dtReturnSizeValue.AcceptChanges();

                return dtReturnSizeValue;
            }

        }

        /// <summary>
        /// 加载明细的结构尺寸设置信息。
        /// </summary>
        /// <param name="lInvoiceDetailID">明细ID。</param>
        private void PerformInitCellSize(long lInvoiceDetailID)
        {
            // The helper is created on first use and reused afterwards; the save also calls
            // GenFormula on it.
            if (gtg == null)
                gtg = new CommonFunction();
            gtg.miLockShowType = gud;

            gxq(lInvoiceDetailID);

            DataTable dtQuery = new DataTable();
            dtQuery.Columns.Add("InvoiceDetailID", typeof(Int64));
            dtQuery.Columns.Add("DTCell", typeof(DataTable));
            dtQuery.Columns.Add("DTNote", typeof(DataTable));
            dtQuery.Columns.Add("DTStick", typeof(DataTable));
            dtQuery.Columns.Add("DTSL", typeof(DataTable));
            // Only the detail ID is set; the other columns are placeholders whose values come back
            // in the result row.
            dtQuery.Columns.Add("CellInfo", typeof(List<byte[]>));
            dtQuery.Columns.Add("StickInfo", typeof(List<byte[]>));
            dtQuery.Columns.Add("NoteInfo", typeof(List<byte[]>));

            DataRow drQuery = dtQuery.NewRow();
            drQuery["InvoiceDetailID"] = lInvoiceDetailID;
            dtQuery.Rows.Add(drQuery);

            DataView dvResult = null;
            DataSet dsResult = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1026201, dtQuery, ref dvResult, ref dsResult);

            // On an empty result the method returns before touching the fields or the grid, so
            // earlier values stay.
            if (dsResult.Tables.Count <= 0)
                return;
            if (dsResult.Tables[0].Rows.Count <= 0)
                return;

            // Result columns carry an "@" prefix, matching the procedure's output parameter names.
            DataRow drResult = dsResult.Tables[0].Rows[0];
            //格子
            gtk = drResult["@DTCell"] as DataTable;
            //标签
            gtm = drResult["@DTNote"] as DataTable;
            //结合条
            gtl = drResult["@DTStick"] as DataTable;
            //玻璃尺寸
            DataTable dt = drResult["@DTSL"] as DataTable;
            gtn = drResult["@CellInfo"] as List<byte[]>;
            gtp = drResult["@StickInfo"] as List<byte[]>;
            gto = drResult["@NoteInfo"] as List<byte[]>;

            // Copies are drawn so the stored tables are not affected by whatever the drawing does
            // to its inputs.
            gtg.DrawStructPicture(gtl.Copy(), gtk.Copy(), gtm.Copy(), gve);

            // With no size spec the picture is still drawn, but gvi keeps its previous rows.
            if (dt.Rows.Count <= 0)//没有规格设置
                return;

            string strSLBOMDoorParmValue = dt.Rows[0]["RelateParmCode"].ToString().Trim();
            //获取所有尺寸大小间设置信息
            string strDoorSizeDesc = dt.Rows[0]["DoorSizeDesc"].ToString();
            //分割同组不同的尺寸
            string[] strInvoiceSaveItemCode = strSLBOMDoorParmValue.Split(new char[] { '\r' });

            gvi.Rows.Clear();
            foreach (string strCode in strInvoiceSaveItemCode)
            {
                // Codes containing "HL" are hidden while gud is 0; the second loop must skip
                // exactly the same codes.
                if (gud == 0 && strCode.Contains("HL"))
                    continue;

                // The trailing carriage return was trimmed off before the split, so no blank row
                // appears at the end of the grid.
                gvi.Rows.Add(new object[] { strCode, "" });
            }

            // iRow counts only the rows actually added, so it stays aligned with the grid rows.
            int iRow = 0;
            DataTable dt2 = PerformStickParmSizeInit(strDoorSizeDesc);

            foreach (string strSelected in strInvoiceSaveItemCode)
            {
                if (gud == 0 && strSelected.Contains("HL"))
                    continue;

                //找出尺寸代号对应的尺寸
                DataRow[] drSlt = dt2.Select("SizeCode='" + strSelected + "'");

                //最终进行数据绑定
                if (drSlt.Length > 0)
                    gvi.Rows[iRow].Cells[1].Value = drSlt[0]["SizeValue"];

                iRow++;
            }
        }

        /// <summary>
        /// 初始化尺寸信息。
        /// </summary>
        /// <param name="IDStr">尺寸设置字符串。</param>
        /// <returns>尺寸数据表信息。</returns>
        private DataTable PerformStickParmSizeInit(string IDStr)
        {
            DataTable dtCellValueTmp = new DataTable();
            dtCellValueTmp.Columns.Add("SizeCode", typeof(string));
            dtCellValueTmp.Columns.Add("SizeValue", typeof(decimal));

            // An empty description gives an empty table with both columns, so the Select calls
            // still work.
            if (IDStr == "")
                return dtCellValueTmp;

            string[] strTemp = IDStr.Split(new char[] { ';' });

            for (int i = 0; i < strTemp.Length; i++)
            {
                //获取单个尺寸
                string strSingle = strTemp[i];

                // Pieces without "=" are ignored, for example the empty piece left after a
                // trailing ";".
                if (strSingle == "" || !strSingle.Contains("="))
                    continue;

                DataRow drNewRow = dtCellValueTmp.NewRow();
                // For "W1=1200;H1=800" this gives rows W1 with 1200 and H1 with 800.
                drNewRow["SizeCode"] = strSingle.Split(new char[] { '=' })[0];
                // The text after the first "=" (up to any second "=") is stored in a decimal
                // column, which converts it.
                drNewRow["SizeValue"] = strSingle.Split(new char[] { '=' })[1];
                dtCellValueTmp.Rows.Add(drNewRow);
            }

            return dtCellValueTmp;
        }

        /// <summary>
        /// 根据物料编码取得结构系列。
        /// </summary>
        /// <param name="itemNcodeID">物料编码ID。</param>
        /// <param name="upstructSeriesID">结构系列ID。</param>
        /// <param name="upstructSeriesName">结构系列名称。</param>
        private void GetStructSeriesByNCode(long itemNcodeID, out long upstructSeriesID, out string upstructSeriesName)
        {
            // Outputs start at 0 and empty, so a query with no rows returns them unchanged.
            upstructSeriesID = 0;
            upstructSeriesName = "";

            DataView dv;
            Int32 msgCode = 0;
            enDataProxyError msgType = default(enDataProxyError);
            string msgInfo = "";
            int iReturn = 0;
            dv = ZalveZa.Data.WSSynCaller.DirectQuery(@"
select s.*, l.*
from dbo.SLFactorySeries s
    inner join dbo.MMBOMDoorHeader i on 
        i.FactorySeriesID = s.FactorySeriesID
    inner join dbo.SLBOMDoorStructSeries l on
        s.DoorStructSeriesID = l.DoorStructSeriesID
where i.ItemNCodeID = " + itemNcodeID + @"
", "", ref msgCode, ref msgType, ref msgInfo, ref iReturn);

            // Errors reported by the query are handled before its view is read.
            CatchDALException(msgCode, msgType, msgInfo);

            if (dv.Count > 0)
            {
                // Only the first joined row is used when several match.
                upstructSeriesID = Convert.ToInt64(dv[0]["DoorStructSeriesID"]);
                upstructSeriesName = dv[0]["DoorStructSeriesName"].ToString().Trim();
            }

        }
        #endregion

        #region 特殊控件事件

        private void pnlSize_GWidthAddButton_Click(object sender, System.EventArgs e)
        {

            try
            {
                // Opens the panel for code "44005"; any exception goes to CatchBLLException
                // instead of leaving the click handler.
                pnlShow_Click("44005");
            }
            catch (Exception ex)
            {
                CatchBLLException(ex);
            }
        }

        #endregion


    }
}
