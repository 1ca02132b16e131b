/*
 * Prepares the data table for an invoice report when a report request arrives. It keeps only
 * source rows that carry an invoice detail ID, or every row if the user agrees. It adds image,
 * description and per-structure columns, then fills the structure columns from BOM door rows
 * fetched by GetBomDoorData and grouped by BOM header ID. The finished table is registered as the
 * report's first data source, plus a fan-size table when one is returned. Smaller static helpers
 * query rows by business object ID, encode an image as GIF bytes and read an attachment's content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalveZa.BaseType;
using ZalveZa.SM_Rpt;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace InvoiceReports5
{
    class InvoiceReportHelper
    {

        /// <summary>
        /// 数据处理与数据加载
        /// </summary>
        /// <param name="e">报表请求参数</param>
        public static void PrepareInvoiceReport(object e)
        {
            RequestReportArgs args = (RequestReportArgs)e;
            args.Handled = true;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

            // Assumes DataSource is a DataSet with at least one table; only its first table is
            // read.
            DataTable dtSource = ((DataSet)args.DataSource).Tables[0];
            DataView dvSelected = new DataView(dtSource);
            dvSelected.RowFilter = "InvoiceDetailID is not null";
            // ToTable copies the filtered rows into a new table, so column additions and edits
            // below leave the source table untouched on this path.
            DataTable dtMaster = dvSelected.ToTable();
            if (dtMaster.Rows.Count == 0)
            {
                // Button2 makes No the default answer; declining aborts the whole preparation by
                // throwing.
                if (ZalveZa.Helper.WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    throw new Exception("");
                }
                // On this fallback path dtMaster is the source table itself, so every column added
                // and value written below also changes the DataSet's table.
                dtMaster = dtSource;
            }

            // Each column is added only when missing, so a table that already has it does not
            // raise a duplicate column error.
            if (dtMaster.Columns.Contains("InvoiceDetailGlassStyleImage") == false)
            {
                dtMaster.Columns.Add("InvoiceDetailGlassStyleImage", typeof(byte[]));
            }
            if (dtMaster.Columns.Contains("InvoiceDetailImage") == false)
            {
                dtMaster.Columns.Add("InvoiceDetailImage", typeof(byte[]));
            }
            if (dtMaster.Columns.Contains("InvoiceItemImage") == false)
            {
                dtMaster.Columns.Add("InvoiceItemImage", typeof(byte[]));
            }
            if (dtMaster.Columns.Contains("GlassStyleDescription") == false)
            {
                dtMaster.Columns.Add("GlassStyleDescription", typeof(string));
            }
            new ZalveZa.SM_Rpt.Function.ParmDescFunction();

            //汇总BOM表头ID与发票明细ID
            string strBOMHeaderID = "";
            string strInvoiceDetailID = "";
            foreach (DataRow dr in dtMaster.Rows)
            {
                // Requires a DetailDescription column; the trimmed text is written back into the
                // row.
                dr["DetailDescription"] = dr["DetailDescription"].ToString().Trim();
                string tmpBOMHeaderID = dr["BOMHeaderID"].ToString().TrimEnd();
                string tmpInvoiceDetailID = dr["InvoiceDetailID"].ToString().TrimEnd();
                // Wrapping both sides in commas makes the test match whole IDs only: with list
                // "12,345", candidate "34" checks ",12,345," for ",34,", finds nothing and is
                // appended, while "345" is found and skipped.
                if (tmpBOMHeaderID != "" && !("," + strBOMHeaderID + ",").Contains("," + tmpBOMHeaderID + ","))
                {
                    if (strBOMHeaderID != "")
                    {
                        strBOMHeaderID = strBOMHeaderID + ",";
                    }
                    strBOMHeaderID = strBOMHeaderID + tmpBOMHeaderID;
                }
                // Invoice detail IDs are not de-duplicated; a row without one contributes nothing
                // to the list.
                if (tmpInvoiceDetailID != "")
                {
                    if (strInvoiceDetailID != "")
                    {
                        strInvoiceDetailID = strInvoiceDetailID + ",";
                    }
                    strInvoiceDetailID = strInvoiceDetailID + tmpInvoiceDetailID;
                }
            }

            // The comma list of detail IDs goes through GetWPDoorInfo into GetWPFanSize; the
            // result may be null and is checked before registration.
            DataTable dtFanSize = TSCommonData.GetWPFanSize(TSCommonData.GetWPDoorInfo(strInvoiceDetailID));

            //按结构N码创建描述列
            string sqlText = "\r\nselect NCodeItemID,NCodeName\r\nfrom dbo.BDNCode\r\nwhere NCodeClassID = 1025\r\n";
            int pageCount = 0;
            CYSAREX.Data.Contants.enDataProxyError de = 0;
            string strmessageError = "";
            int recordCount = 0;
            DataView dvNCode = ZalveZa.Data.WSSynCaller.DirectQuery(sqlText, null, ref pageCount, ref de, ref strmessageError, ref recordCount);
            // Each N-code name yields five columns, named with the 结构描述_ prefix, the name and a
            // suffix; quantity is int, the other four are string. For name "A" the first is
            // 结构描述_A_长度.
            foreach (DataRowView drvNCode in dvNCode)
            {
                string Structure = drvNCode["NCodeName"].ToString().TrimEnd();
                if (dtMaster.Columns.Contains("结构描述_" + Structure + "_长度") == false)
                {
                    dtMaster.Columns.Add("结构描述_" + Structure + "_长度", typeof(string));
                }
                if (dtMaster.Columns.Contains("结构描述_" + Structure + "_宽") == false)
                {
                    dtMaster.Columns.Add("结构描述_" + Structure + "_宽", typeof(string));
                }
                if (dtMaster.Columns.Contains("结构描述_" + Structure + "_颜色") == false)
                {
                    dtMaster.Columns.Add("结构描述_" + Structure + "_颜色", typeof(string));
                }
                if (dtMaster.Columns.Contains("结构描述_" + Structure + "_玻璃材质") == false)
                {
                    dtMaster.Columns.Add("结构描述_" + Structure + "_玻璃材质", typeof(string));
                }
                if (dtMaster.Columns.Contains("结构描述_" + Structure + "_数量") == false)
                {
                    dtMaster.Columns.Add("结构描述_" + Structure + "_数量", typeof(int));
                }
            }

            // An empty list becomes "0" so the IN clause built in GetBomDoorData always has
            // content.
            if (String.IsNullOrWhiteSpace(strBOMHeaderID))
            {
                strBOMHeaderID = "0";
            }

            //按BOM表头ID分组结构数据
            Dictionary<long, List<DataRowView>> childDict = new Dictionary<long, List<DataRowView>>();
            foreach (DataRowView drv in GetBomDoorData(strBOMHeaderID))
            {
                // Rows with a null or zero BOM header ID are skipped and never grouped.
                long BOMHeaderID = Convert.ToInt64(drv["BOMHeaderID"] == DBNull.Value ? 0 : drv["BOMHeaderID"]);
                if (BOMHeaderID == 0)
                {
                    continue;
                }
                List<DataRowView> childList;
                if (childDict.ContainsKey(BOMHeaderID) == false)
                {
                    childList = new List<DataRowView>();
                    childDict.Add(BOMHeaderID, childList);
                }
                childDict[BOMHeaderID].Add(drv);
            }

            // Values are written only where a matching structure column exists, so structure names
            // not returned by the N-code query are ignored. When several child rows share a
            // structure name, the last one processed overwrites the earlier ones.
            foreach (DataRow dr in dtMaster.Rows)
            {
                long BOMHeaderID = Convert.ToInt64(dr["BOMHeaderID"] == DBNull.Value ? 0 : dr["BOMHeaderID"]);
                if (BOMHeaderID != 0 && childDict.ContainsKey(BOMHeaderID))
                {
                    foreach (DataRowView drv in childDict[BOMHeaderID])
                    {
                        string Structure = drv["BOMDoorStructNCodeName"].ToString().TrimEnd();
                        // Length and width are formatted with "0", so fractions are rounded to
                        // whole numbers, for example 1234.6 becomes "1235"; null gives an empty
                        // string.
                        string str长度 = drv["ItemAttrib1Value"] == DBNull.Value ? "" : Convert.ToDecimal(drv["ItemAttrib1Value"]).ToString("0");
                        string str宽 = drv["ItemAttrib2Value"] == DBNull.Value ? "" : Convert.ToDecimal(drv["ItemAttrib2Value"]).ToString("0");
                        string str颜色 = drv["ItemAttrib4Value"].ToString().TrimEnd();
                        string str玻璃材质 = drv["ItemAttrib6Value"].ToString().TrimEnd();
                        // A null child quantity is written as 0.
                        int qty = drv["ChildItemQty"] == DBNull.Value ? 0 : Convert.ToInt32(drv["ChildItemQty"]);

                        if (dtMaster.Columns.Contains("结构描述_" + Structure + "_长度"))
                        {
                            dr["结构描述_" + Structure + "_长度"] = str长度;
                        }
                        if (dtMaster.Columns.Contains("结构描述_" + Structure + "_宽"))
                        {
                            dr["结构描述_" + Structure + "_宽"] = str宽;
                        }
                        if (dtMaster.Columns.Contains("结构描述_" + Structure + "_颜色"))
                        {
                            dr["结构描述_" + Structure + "_颜色"] = str颜色;
                        }
                        if (dtMaster.Columns.Contains("结构描述_" + Structure + "_玻璃材质"))
                        {
                            dr["结构描述_" + Structure + "_玻璃材质"] = str玻璃材质;
                        }
                        if (dtMaster.Columns.Contains("结构描述_" + Structure + "_数量"))
                        {
                            dr["结构描述_" + Structure + "_数量"] = qty;
                        }
                    }
                }
            }

            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);
            // dtMaster is registered under the report's first data name after the args-based data
            // sources have been built.
            args.ReportParms.AddDataSource(args.ReportParms.GetDataName(0), null, dtMaster, null);
            App.TableMapping.TableBizObjMapper.EnsureTableBizObj(e, dtMaster);
            if (dtFanSize != null)
            {
                // The fan-size table is added under its own name only when GetWPFanSize returned
                // one.
                args.ReportParms.AddDataSource("窗扇尺寸", null, dtFanSize, null);
            }
        }


        /// <summary>
        /// 获取BOM门窗结构数据
        /// </summary>
        /// <param name="e">BOM表头ID，逗号分隔</param>
        private static DataView GetBomDoorData(object e)
        {
            int pageCount = 0;
            CYSAREX.Data.Contants.enDataProxyError de = 0;
            string strmessageError = "";

            // The ID list is rebuilt from items that parse as long, after trimming, so "12, x ,34"
            // becomes "12,34" before it is placed in the filter.
            string strIDs = string.Join(",", Convert.ToString(e).Split(',')
                .Select(s => s.Trim())
                .Where(s => { long id; return long.TryParse(s, out id); })
                .ToArray());
            // If no item parses, "0" keeps the IN clause syntactically complete.
            if (strIDs == "")
            {
                strIDs = "0";
            }

            // Formula type 0 rows also need a positive ItemAttrib1Value. Types 1 and 2 need only a
            // non-negative quantity, with null counted as 0. Rows of any other formula type are
            // excluded.
            DataView Services =
            ZalveZa.Data.WSSynCaller.GetOnePage(false, 55300,
                "BOMHeaderID in( " + strIDs + ") and \r\n" +
                "((BOMDoorFormulaType=0 and isnull(ItemAttrib1Value,0)>0 and isnull(ChildItemQty,0)>=0) or\r\n" +
                "(BOMDoorFormulaType=1 and isnull(ChildItemQty,0)>=0) or\r\n" +
                "(BOMDoorFormulaType=2 and isnull(ChildItemQty,0)>=0))"
                , ref pageCount, ref de, ref strmessageError);
            // The page count, error code and message from the query are handed to ParseDBReturn
            // before the view is returned.
            ZalveZa.Helper.WinFunction.ParseDBReturn(pageCount, de, strmessageError);
            return Services;
        }


        /// <summary>
        /// 获取报表原始数据
        /// </summary>
        /// <param name="e">业务对象ID</param>
        private static DataView GetOriginalData(object e)
        {
            int pageCount = 0;
            CYSAREX.Data.Contants.enDataProxyError de = 0;
            string strmessageError = "";

            // e is concatenated into the filter as it stands, so it must already be numeric ID
            // text.
            DataView Services =
                ZalveZa.Data.WSSynCaller.GetOnePage(false, 19600,
                "BizObjID =" + e, ref pageCount, ref de, ref strmessageError);


            ZalveZa.Helper.WinFunction.ParseDBReturn(pageCount, de, strmessageError);


            return Services;
        }


        /// <summary>
        /// 将图片转换为GIF字节数组
        /// </summary>
        /// <param name="e">图片</param>
        private static byte[] GetImageBytes(object e)
        {
            System.IO.MemoryStream stream = null;
            try
            {
                stream = new System.IO.MemoryStream();
                // A non-Image argument fails this cast with InvalidCastException, which the catch
                // below does not handle.
                Image iBar = (Image)e;
                // The image is always encoded as GIF, whatever its original format.
                iBar.Save(stream, System.Drawing.Imaging.ImageFormat.Gif);
                byte[] byImage = new Byte[(int)stream.Length];
                byImage = stream.ToArray();

                return byImage;
            }
            catch (ArgumentNullException ex)
            {

                throw ex;


            }
            finally
            {
                // Runs on both the return and the exception paths, closing the memory stream.
                stream.Close();
            }

        }





        /// <summary>
        /// 获取附件内容
        /// </summary>
        /// <param name="AccessoryBillID">附件单据ID</param>
        /// <param name="o">附件文件名</param>
        public static string GetAccessoryContent(long AccessoryBillID, object o)
        {
            // The bill type is fixed at 0, so only attachments of that type are matched.
            byte AccessoryBillType = 0;
            int pageCount = 0;
            CYSAREX.Data.Contants.enDataProxyError de = 0;
            string strmessageError = "";
            DataView Services = null;
            // Single quotes in the file name are doubled so the name stays one SQL string literal,
            // for example it's.txt becomes 'it''s.txt'.
            Services = ZalveZa.Data.WSSynCaller.GetOnePage(false, 49802,
                "AccessoryBillID= " + AccessoryBillID + " and AccessoryBillType =" + AccessoryBillType + " and AccessoryFileName = '" + Convert.ToString(o).Replace("'", "''") + "'"
                , ref pageCount, ref de, ref strmessageError);
            ZalveZa.Helper.WinFunction.ParseDBReturn(pageCount, de, strmessageError);

            // Returns null when no attachment matches; otherwise only the first row's content is
            // used, and a DBNull value comes back as an empty string.
            if (Services.Count == 0)
            {
                return null;
            }
            else
            {
                string content = Services[0]["AccessoryContent"].ToString();
                return content;
            }
        }


    }
}
