/*
 * Builds the report tables for a print preview from the rows passed in a RequestReportArgs.
 * FillReportTables runs a fixed chain of stages, each reading what the previous one built. It
 * keeps the selected detail rows, fetches serial-code records and door headers by comma-separated
 * ID lists, and repeats each row by a per-type multiplier from its door header. It then adds
 * barcode and detail images and a child-material table with images. GetAccessoryContent,
 * GetBomHeaderView and ConvertImageToByte serve those stages. Results are registered on
 * args.ReportParms, and some tables are also appended to the incoming DataSet.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.PageCommon;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.SM_Rpt;
using App.TableMapping;
using Reporting2;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace App.Reporting2
{
    /// <summary>
    /// Stateless static helper; every value lives in locals of a single FillReportTables call, so
    /// calls share nothing.
    /// </summary>
    internal class ReportDataHelper
    {

        #region "订单打印"
        /// <summary>
        /// Expects e to be a RequestReportArgs whose DataSource is a DataSet. Its first table must
        /// carry InvoiceDetailID, BOMDoorHeaderID and BOMHeaderID, and the rows must end up with
        /// SNCode and SNCodeType.
        /// </summary>
        public static void FillReportTables(object e)
        {
            RequestReportArgs args = (RequestReportArgs)e;
            Dictionary<string, double> ht = new Dictionary<string, double>();
            DateTime dt;

            dt = DateTime.Now;
            ht.Add("A", (DateTime.Now - dt).TotalMilliseconds);

            // Marks the request as handled before the report parameters are built from it.
            args.Handled = true;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

            DataTable sourceDT = ((DataSet)args.DataSource).Tables[0];
            DataView dataSource = new DataView(sourceDT);
            // Keeps only rows that carry a detail ID; these are the rows that drive every later
            // lookup.
            dataSource.RowFilter = "InvoiceDetailID is not null";
            DataTable rptDT = dataSource.ToTable();

            // With no such rows, the user is asked to confirm, with No as the default button.
            // Answering No aborts by throwing an exception with an empty message; Yes falls back
            // to the whole source table.
            if (rptDT.Rows.Count == 0)
            {
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                    throw new Exception("");
                rptDT = sourceDT;
            }

            // Builds three comma-separated ID lists for SQL IN clauses. Detail IDs 5 and 7 give
            // "5,7". Null values are skipped and duplicates are kept.
            string strDetailIDS = "";
            string strDoorHeadIDS = "";
            string strHeadIDS = "";
            foreach (DataRow dr in rptDT.Rows)
            {
                if (dr["InvoiceDetailID"] != DBNull.Value)
                {
                    if (strDetailIDS != "")
                        strDetailIDS += ",";
                    strDetailIDS += dr["InvoiceDetailID"].ToString();
                }
                if (dr["BOMDoorHeaderID"] != DBNull.Value)
                {
                    if (strDoorHeadIDS != "")
                        strDoorHeadIDS += ",";
                    strDoorHeadIDS += dr["BOMDoorHeaderID"].ToString();
                }
                // A row without a BOMHeaderID is left out of the header list only; the two lists
                // above still take its IDs.
                if (dr["BOMHeaderID"] == DBNull.Value)
                    continue;
                if (strHeadIDS != "")
                    strHeadIDS += ",";
                strHeadIDS += dr["BOMHeaderID"].ToString();
            }
            ht.Add("B", (DateTime.Now - dt).TotalMilliseconds);

            //查询入库记录
            dt = DateTime.Now;
            // "1<>1" stands in when there are no detail IDs, so the query returns an empty view
            // with the full schema. Records whose SNCode appears as a CLableID in IMSN are
            // excluded.
            DataView dvIM = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1013300, strDetailIDS != "" ? "InvoiceDetailID in (" + strDetailIDS + ") and  SNCode not in (select distinct isnull(CLableID,'') from IMSN)" : "1<>1");
            DataTable labelDT = dvIM.ToTable().Clone();
            labelDT.Clear();
            Dictionary<string, long> labelDetails = new Dictionary<string, long>();
            // Rows that name a label are gathered into a quoted, quote-escaped list, such as
            // 'L1','L2'. When a label repeats, the first row's InvoiceDetailID is kept for it.
            dvIM.RowFilter = "isnull(CLableID,'')<>''";
            string strLabels = "";
            foreach (DataRowView drv in dvIM)
            {
                if (strLabels != "")
                    strLabels += ",";
                strLabels = strLabels + "'" + drv["CLableID"].ToString().Replace("'", "''") + "'";
                if (!labelDetails.ContainsKey(drv["CLableID"].ToString()))
                    labelDetails.Add(drv["CLableID"].ToString(), Convert.ToInt64(drv["InvoiceDetailID"]));
                labelDT.Rows.Add(drv.Row.ItemArray);
            }
            // With an empty TableName, the DataSet gives the added copy a default name, so
            // repeated adds don't clash.
            labelDT.TableName = "";
            ((DataSet)args.DataSource).Tables.Add(labelDT.Copy());
            ht.Add("C", (DateTime.Now - dt).TotalMilliseconds);

            dt = DateTime.Now;
            // Rows without a label become the detail table as they are. The rows whose SNCode
            // equals a collected label are fetched next and re-pointed to that label's detail ID.
            // For example, label 'L1' seen on detail 42 gives the fetched row with SNCode L1
            // InvoiceDetailID 42.
            dvIM.RowFilter = "isnull(CLableID,'')=''";
            DataTable detailDT = dvIM.ToTable();
            if (strLabels != "")
            {
                DataView dvSNCodes = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1013300, "SNCode in (" + strLabels + ")");
                foreach (DataRowView drv in dvSNCodes)
                {
                    string snCode = drv["SNCode"].ToString();
                    if (labelDetails.ContainsKey(snCode))
                        drv.Row["InvoiceDetailID"] = labelDetails[snCode];
                    detailDT.ImportRow(drv.Row);
                }
            }
            DataView dvDetails = detailDT.DefaultView;
            ht.Add("D", (DateTime.Now - dt).TotalMilliseconds);

            dt = DateTime.Now;
            // Keeps the first row returned for each door header ID; the duplication stage reads
            // the multipliers from it.
            Dictionary<long, DataRow> doorHeads = new Dictionary<long, DataRow>();
            using (DataView dvDoors = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1011600, strDoorHeadIDS != "" ? "BOMDoorHeaderID in (" + strDoorHeadIDS + ")" : "1<>1"))
            {
                foreach (DataRowView drv in dvDoors)
                {
                    long doorHeadID = Convert.ToInt64(drv["BOMDoorHeaderID"]);
                    if (doorHeads.ContainsKey(doorHeadID))
                        continue;
                    doorHeads.Add(doorHeadID, drv.Row);
                }
            }
            ht.Add("E", (DateTime.Now - dt).TotalMilliseconds);

            dt = DateTime.Now;
            // Simulated rows fill an empty detail table only when there is no template config and
            // BizObjID is 99999.
            if (detailDT.Rows.Count == 0 && args.ReportTemplateConfig == null && args.BizObjID == 99999)
                SimulatedDataFiller.FillFromSimulation(3, ref detailDT);

            //定义表结构
            foreach (DataColumn dc in dvDetails.Table.Columns)
            {
                // Adds detail columns missing from the source schema, so the clone below can hold
                // both sets of values.
                if (rptDT.Columns.Contains(dc.ColumnName))
                    continue;
                rptDT.Columns.Add(dc.ColumnName, dc.DataType);
            }

            DataTable reportDT = rptDT.Clone();
            foreach (DataRowView drv in dvDetails)
            {
                string detailID = drv["InvoiceDetailID"].ToString();
                // Each detail record takes a copy of the first source row with the same detail ID,
                // and records with no match are dropped. Non-empty detail values overwrite the
                // copy, while empty-string values keep the source value.
                DataRow[] drs = rptDT.Select("InvoiceDetailID=" + detailID);
                if (drs.Length == 0)
                    continue;
                reportDT.ImportRow(drs[0]);
                DataRow newRow = reportDT.Rows[reportDT.Rows.Count - 1];
                foreach (DataColumn dc in dvDetails.Table.Columns)
                {
                    if (drv[dc.ColumnName].ToString() == "")
                        continue;
                    newRow[dc.ColumnName] = drv[dc.ColumnName];
                }
            }
            ht.Add("F", (DateTime.Now - dt).TotalMilliseconds);

            //按子码数量复制明细
            dt = DateTime.Now;
            // SNCodeType 0 to 6 selects which multiplier column of the door header applies. A null
            // multiplier counts as 1. Any other type leaves the count at 0, so no copies are made.
            DataTable copyDT = reportDT.Clone();
            foreach (DataRow dr in reportDT.Rows)
            {
                long doorHeadID = Convert.ToInt64(dr["BOMDoorHeaderID"]);
                int snCodeType = Convert.ToInt32(dr["SNCodeType"]);
                if (!doorHeads.ContainsKey(doorHeadID))
                    continue;
                int count = 0;
                DataRow head = doorHeads[doorHeadID];
                switch (snCodeType)
                {
                    case 0:
                        count = head["FramSNMulValue"] == DBNull.Value ? 1 : Convert.ToInt32(head["FramSNMulValue"]);
                        break;
                    case 1:
                        count = head["FanSNMulValue"] == DBNull.Value ? 1 : Convert.ToInt32(head["FanSNMulValue"]);
                        break;
                    case 2:
                        count = head["GlassSNMulValue"] == DBNull.Value ? 1 : Convert.ToInt32(head["GlassSNMulValue"]);
                        break;
                    case 3:
                        count = head["WaistSNMulValue"] == DBNull.Value ? 1 : Convert.ToInt32(head["WaistSNMulValue"]);
                        break;
                    case 4:
                        count = head["BoardSNMulValue"] == DBNull.Value ? 1 : Convert.ToInt32(head["BoardSNMulValue"]);
                        break;
                    case 5:
                        count = head["FittingSNMulValue"] == DBNull.Value ? 1 : Convert.ToInt32(head["FittingSNMulValue"]);
                        break;
                    case 6:
                        count = head["OtherSNMulValue"] == DBNull.Value ? 1 : Convert.ToInt32(head["OtherSNMulValue"]);
                        break;
                }
                // The row already present counts as one. A multiplier of 3 adds two copies, giving
                // three rows in total. A multiplier of 1 or less adds none.
                count--;
                while (count > 0)
                {
                    copyDT.ImportRow(dr);
                    count--;
                }
            }
            ht.Add("G", (DateTime.Now - dt).TotalMilliseconds);

            //获取条形码
            dt = DateTime.Now;
            // Copies are appended after all originals; the sort near the end places them next to
            // their source rows.
            foreach (DataRow dr in copyDT.Rows)
                reportDT.ImportRow(dr);
            reportDT.Columns.Add("TSSNCodeImageByte", typeof(byte[]));
            foreach (DataRow dr in reportDT.Rows)
            {
                // Trailing spaces are trimmed so the barcode encodes only the code itself.
                string snCode = dr["SNCode"].ToString().TrimEnd();
                dr["TSSNCodeImageByte"] = ZalveZa.BarcodeLib.Helper.GetBarImageBaseByte(snCode);
            }
            ht.Add("H", (DateTime.Now - dt).TotalMilliseconds);

            dt = DateTime.Now;
            if (!reportDT.Columns.Contains("InvoiceDetailImage"))
                reportDT.Columns.Add("InvoiceDetailImage", typeof(byte[]));
            foreach (DataRow dr in reportDT.Rows)
            {
                // A null detail ID is looked up as 0. Rows with no stored image keep DBNull in
                // InvoiceDetailImage.
                long detailID = dr["InvoiceDetailID"] != DBNull.Value ? Convert.ToInt64(dr["InvoiceDetailID"]) : 0L;
                Image image = TSCommonData.GetImageFromValue4DBMsg(GetAccessoryContent(detailID, "2"));
                if (image == null)
                    continue;
                dr["InvoiceDetailImage"] = ConvertImageToByte(new Bitmap(image));
            }
            // Fan sizes come from door info keyed by the same detail ID list used for the
            // serial-code query.
            DataTable fanSizeDT = TSCommonData.GetWPFanSize(TSCommonData.GetWPDoorInfo(strDetailIDS));
            ht.Add("I", (DateTime.Now - dt).TotalMilliseconds);

            //获取子物料资料
            dt = DateTime.Now;
            DataView dvChilds = null;
            DataTable rptChilds = null;
            // An empty header list becomes "0", which keeps the IN clause well formed.
            if (string.IsNullOrWhiteSpace(strHeadIDS))
                strHeadIDS = "0";
            dvChilds = GetBomHeaderView(strHeadIDS);
            if (dvChilds != null)
            {
                rptChilds = dvChilds.Table;
                if (rptChilds.Rows.Count == 0 && args.ReportTemplateConfig == null && args.BizObjID == 99999)
                    SimulatedDataFiller.FillFromSimulation(2, ref rptChilds);

                // The child table takes every parent column plus the Child* columns, so parent
                // values can be copied onto child rows.
                foreach (DataColumn dc in rptDT.Columns)
                {
                    if (rptChilds.Columns.Contains(dc.ColumnName))
                        continue;
                    rptChilds.Columns.Add(dc.ColumnName, dc.DataType);
                }
                if (!rptChilds.Columns.Contains("ChildItemDescription"))
                    rptChilds.Columns.Add("ChildItemDescription", typeof(string));
                if (!rptChilds.Columns.Contains("ChildItemImage"))
                    rptChilds.Columns.Add("ChildItemImage", typeof(byte[]));
                if (!rptChilds.Columns.Contains("ChildUOM"))
                    rptChilds.Columns.Add("ChildUOM", typeof(string));

                // For each parent row with a header ID, child rows with that ID get their UOM and
                // Description copied into the Child* columns. They also get every shared column
                // overwritten with parent values. When several parent rows share a header ID, the
                // last one's values remain.
                foreach (DataRow dr in rptDT.Rows)
                {
                    string part = dr["BOMHeaderID"].ToString().TrimEnd();
                    if (part == "")
                        continue;
                    // The filter is reset on each pass, so the inner loop sees only the current
                    // header's children.
                    dvChilds.RowFilter = "BOMHeaderID = " + part;

                    foreach (DataRowView drv in dvChilds)
                    {
                        drv["ChildUOM"] = drv["UOM"];
                        drv["ChildItemDescription"] = drv["Description"];
                        foreach (DataColumn dc in rptDT.Columns)
                        {
                            if (!rptChilds.Columns.Contains(dc.ColumnName))
                                continue;
                            drv[dc.ColumnName] = dr[dc.ColumnName];
                        }
                    }
                }

                // Child rows with a null or zero item ID get no image.
                foreach (DataRow dr in rptChilds.Rows)
                {
                    long childID = dr["ChildItemNCodeID"] == DBNull.Value ? 0L : Convert.ToInt64(dr["ChildItemNCodeID"]);
                    if (childID == 0L)
                        continue;
                    try
                    {
                        byte[] imageBytes = ConvertImageToByte(new Bitmap(CommonHelper.GetImgFromAccessory(childID, eAccessoryBillType.NCodeImg, "")));
                        dr["ChildItemImage"] = imageBytes;
                    }
                    catch (Exception ex)
                    {
                        // Any image failure is rethrown with the full text of the original
                        // exception as its message.
                        throw new Exception(ex.ToString());
                    }
                }
            }
            ht.Add("J", (DateTime.Now - dt).TotalMilliseconds);

            dt = DateTime.Now;
            // Sorts by detail ID, then SNCodeType. ToTable turns the sorted view into a new table
            // in that order.
            reportDT.DefaultView.Sort = "InvoiceDetailID asc,SNCodeType asc";
            reportDT = reportDT.DefaultView.ToTable();

            // The data source setup must run before the main table is registered under data name 0
            // and mapped to its business object.
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);
            args.ReportParms.AddDataSource(args.ReportParms.GetDataName(0), null, reportDT, null);
            TableBizObjMapper.EnsureTableBizObj(args, reportDT);

            if (dvChilds != null)
            {
                // The child table is registered under a fixed name first. Its name is then cleared
                // so the DataSet gives the appended copy a default name.
                args.ReportParms.AddDataSource("DataSet_10027_销售订单子物料明细", null, rptChilds, null);
                rptChilds.TableName = "";
                ((DataSet)args.DataSource).Tables.Add(rptChilds.Copy());
            }

            // The fan-size table is registered only when one was returned.
            if (fanSizeDT != null)
                args.ReportParms.AddDataSource("窗扇尺寸", null, fanSizeDT, null);
        }

        /// <summary>
        /// Reads one page of accessory rows matching the bill ID, a bill type of 0 and the
        /// quote-escaped file name. The status is passed to ParseDBReturn. Returns the first row's
        /// AccessoryContent as text, or null when nothing matches.
        /// </summary>
        public static string GetAccessoryContent(long num, object filename)
        {

            int count = 0;
            string msg = "";
            enDataProxyError type = 0;
            byte i = 0;
            DataView dv = null;
            dv = WSSynCaller.GetOnePage(
                false,
                49802,
                "AccessoryBillID= " + num + " and AccessoryBillType =" + i + " and AccessoryFileName = '" + Convert.ToString(filename).Replace("'", "''") + "'", ref count, ref type, ref msg);

            WinFunction.ParseDBReturn(count, type, msg);

            if (dv.Count == 0)
            {
                return null;
            }

            return dv[0]["AccessoryContent"].ToString();
        }

        /// <summary>
        /// p is inserted into the IN clause as given, so it must already be a comma-separated list
        /// of numeric IDs. The caller treats a null view as "no child data".
        /// </summary>
        private static DataView GetBomHeaderView(object p)
        {
            int count = 0;
            enDataProxyError type = 0;
            string msg = "";
            string Where = "BOMHeaderID in( " + p + ")";
            DataView dv = WSSynCaller.GetOnePage(false, 55300, Where, ref count, ref type, ref msg);
            WinFunction.ParseDBReturn(count, type, msg);
            return dv;
        }

        /// <summary>
        /// Encodes the image as GIF into a memory stream and returns its bytes; the stream is
        /// closed in the finally block.
        /// </summary>
        private static byte[] ConvertImageToByte(Image image)
        {
            System.IO.MemoryStream ms = null;
            try
            {
                ms = new System.IO.MemoryStream();
                image.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);

                byte[] byteImage = new Byte[ms.Length];
                byteImage = ms.ToArray();
                return byteImage;
            }
            catch (ArgumentNullException ex)
            {
                throw ex;
            }
            finally
            {
                ms.Close();
            }
        }

        #endregion

    }
}
