/*
 * Builds the data table behind a door report. BuildDoorReport takes the request's first source
 * table and keeps only rows that have an InvoiceDetailID, or keeps every row if the user agrees.
 * It fills a glass description per row and gathers the distinct BOMHeaderIDs into a comma list.
 * For each structure name from a code query it adds five columns, then copies formula-row
 * attributes into them, matched by BOMHeaderID and structure name. The enriched table is then
 * registered as the report's first data source. The private helpers build filter strings for
 * WSSynCaller.GetOnePage and pass its error outputs to WinFunction.ParseDBReturn.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using App.TableMapping;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.Report;
using ZalveZa.SM_Rpt;
using ZalveZa.SM_Rpt.Function;
using ParmDescFunction = ZalveZa.SM_Rpt.Function.ParmDescFunction;
using Helper = ZalveZa.ReportExt.Helper;

namespace DoorReports
{
    /// <summary>
    /// 报表驱动类
    /// </summary>
    internal class DoorReportBuilder
    {
        /// <summary>
        /// 根据报表参数获得表格数据
        /// </summary>
        public static void BuildDoorReport(object e)
        {
            // The argument must be a RequestReportArgs; the cast throws InvalidCastException
            // otherwise.
            RequestReportArgs args = (RequestReportArgs)e;
            args.Handled = true;
            Helper.BuildParametersByReportArgs(args);

            // DataSource must be a DataSet, and only its first table is read.
            DataTable tblDataSource = ((DataSet)(args.DataSource)).Tables[0];
            DataTable tblNewStructInfo = new DataTable();

            // ToTable copies the filtered rows into a new table, so columns added later do not
            // touch tblDataSource in this path.
            DataView tDataViewTemp = new DataView(tblDataSource); //主表去除
            tDataViewTemp.RowFilter = "InvoiceDetailID is not null";
            tblNewStructInfo = tDataViewTemp.ToTable();
            // In the fallback below, tblNewStructInfo is the source table itself, so the added
            // columns and trimmed values change that table too.
            if (tblNewStructInfo.Rows.Count == 0)
            {
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？",
                                                   MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    // Declining aborts the whole build by throwing with an empty message, and the
                    // exception goes to the caller.
                    throw new Exception("");
                }
                tblNewStructInfo = tblDataSource;
            }

            #region 添加玻璃对应的材质
            // The guard avoids a DuplicateNameException when the source already carries this
            // column.
            if (!tblNewStructInfo.Columns.Contains("GlassStyleDescription")) //玻璃对应的材质
            {
                tblNewStructInfo.Columns.Add("GlassStyleDescription", typeof(string));
            }
            #endregion

            ParmDescFunction function = new ParmDescFunction();
            string strBOMHeaderID = "";

            #region 玻璃材质
            foreach (DataRow rowDetail in tblNewStructInfo.Rows)
            {
                rowDetail["DetailDescription"] = rowDetail["DetailDescription"].ToString().Trim();
                // TrimEnd with an empty array trims trailing white space; a DBNull cell gives ""
                // here, which the checks below treat as absent.
                string strDDID = rowDetail["BOMHeaderID"].ToString().TrimEnd(new char[0]);
                string strInovice = rowDetail["InvoiceDetailID"].ToString().TrimEnd(new char[0]);
                string strItemId = rowDetail["ItemNCodeID"].ToString().TrimEnd(new char[0]);

                // Only rows with an invoice detail get a glass description; other rows keep DBNull
                // in GlassStyleDescription.
                if (strInovice != "")
                {
                    // On these rows both ids must be numeric text, because Convert.ToInt64 throws
                    // FormatException on "" or non-digits.
                    long lInvoiceDetailID = Convert.ToInt64(strInovice);
                    long lItemId = Convert.ToInt64(strItemId);
                    // The parameter rows are fetched again for each detail row; the first row with
                    // ParmCodeContent 15 names the column that holds this row's glass id.
                    DataView dv = SMCommonFunction.BOMDoorParm();
                    dv.RowFilter = "ParmCodeContent = 15";
                    if (dv.Count > 0)
                    {
                        string strNCodeName = dv[0]["ColumnName"].ToString().TrimEnd(new char[0]);
                        if (tblNewStructInfo.Columns.Contains(strNCodeName))
                        {
                            string glassID = rowDetail[strNCodeName].ToString().TrimEnd(new char[0]);
                            // The description for the glass id is looked up with the fixed code
                            // 2017 and stored unchanged.
                            string strRedback = function.GetParmDescription(2017, glassID);
                            rowDetail["GlassStyleDescription"] = strRedback;
                        }
                    }
                }

                // Both sides are wrapped in commas so a whole id is matched and not a substring:
                // with list "112" and id "12", ",112," does not contain ",12,", so 12 is appended.
                // Ids keep their order of first appearance.
                if (strDDID != "" && !("," + strBOMHeaderID + ",").Contains("," + strDDID + ","))
                {
                    if (strBOMHeaderID != "")
                    {
                        strBOMHeaderID += ",";
                    }
                    strBOMHeaderID += strDDID;
                }
            }
            #endregion

            #region 添加结构名字信息
            string strSql = @"
select NCodeItemID,NCodeName
from dbo.BDNCode
where NCodeClassID = 1025
";
            int iDBRefCode = 0;
            enDataProxyError enDataPorxyError = enDataProxyError.None;
            string strErrorText = "";
            int iDBSegCode = 0;
            // Each NCodeName returned for code class 1025 becomes a prefix for five report
            // columns.
            DataView dvStruct = WSSynCaller.DirectQuery(strSql, null,
ref iDBRefCode, ref enDataPorxyError, ref strErrorText, ref iDBSegCode);
            foreach (DataRowView row in dvStruct)
            {
                string strNCode = row["NCodeName"].ToString().TrimEnd(new char[0]);
                // Each column is added only if missing, so repeated names or existing columns do
                // not throw. The _数量 column is int and the other four are string.
                if (tblNewStructInfo.Columns.Contains("结构描述_" + strNCode + "_长度") == false)
                {
                    tblNewStructInfo.Columns.Add("结构描述_" + strNCode + "_长度", typeof(string));
                }
                if (tblNewStructInfo.Columns.Contains("结构描述_" + strNCode + "_宽") == false)
                {
                    tblNewStructInfo.Columns.Add("结构描述_" + strNCode + "_宽", typeof(string));
                }
                if (tblNewStructInfo.Columns.Contains("结构描述_" + strNCode + "_颜色") == false)
                {
                    tblNewStructInfo.Columns.Add("结构描述_" + strNCode + "_颜色", typeof(string));
                }
                if (tblNewStructInfo.Columns.Contains("结构描述_" + strNCode + "_玻璃材质") == false)
                {
                    tblNewStructInfo.Columns.Add("结构描述_" + strNCode + "_玻璃材质", typeof(string));
                }
                if (tblNewStructInfo.Columns.Contains("结构描述_" + strNCode + "_数量") == false)
                {
                    tblNewStructInfo.Columns.Add("结构描述_" + strNCode + "_数量", typeof(int));
                }
            }
            #endregion

            #region 信息组合
            // Skipped when no row had a BOMHeaderID, so no formula query is made with an empty id
            // list.
            if (strBOMHeaderID != "")
            {
                //获得公式信息
                Dictionary<long, List<DataRowView>> dicFormulaItem = new Dictionary<long, List<DataRowView>>();
                // Formula rows are grouped by BOMHeaderID once, so each detail row below does one
                // dictionary lookup instead of scanning every formula row.
                foreach (DataRowView formulaRow in GetPriceFormulaInfoByOrderHeaderID(strBOMHeaderID))
                {
                    long lBOMHeaderID = Convert.ToInt64(formulaRow["BOMHeaderID"]);
                    if (dicFormulaItem.ContainsKey(lBOMHeaderID))
                    {
                        dicFormulaItem[lBOMHeaderID].Add(formulaRow);
                    }
                    else
                    {
                        List<DataRowView> lstFormulaRow = new List<DataRowView>();
                        lstFormulaRow.Add(formulaRow);
                        dicFormulaItem.Add(lBOMHeaderID, lstFormulaRow);
                    }
                }

                foreach (DataRow rowDetail in tblNewStructInfo.Rows)
                {
                    // Every row must hold a BOMHeaderID here, because Convert.ToInt64 on DBNull
                    // throws InvalidCastException.
                    long lBOMHeaderID = Convert.ToInt64(rowDetail["BOMHeaderID"]);
                    if (!dicFormulaItem.ContainsKey(lBOMHeaderID))
                    {
                        continue;
                    }
                    // If two formula rows of one header share a structure name, the later row
                    // overwrites the earlier values.
                    foreach (DataRowView formulaRow in dicFormulaItem[lBOMHeaderID])
                    {
                        string strNCode = formulaRow["BOMDoorStructNCodeName"].ToString().TrimEnd(new char[0]);

                        string strItemAttrib1Value = "";
                        if (formulaRow["ItemAttrib1Value"] != System.DBNull.Value)
                        {
                            // Format "0" drops the fraction with rounding: 1250.6 becomes "1251".
                            // DBNull stays "".
                            strItemAttrib1Value = Convert.ToDecimal(formulaRow["ItemAttrib1Value"]).ToString("0");
                        }

                        string strItemAttrib2Value = "";
                        if (formulaRow["ItemAttrib2Value"] != System.DBNull.Value)
                        {
                            strItemAttrib2Value = Convert.ToDecimal(formulaRow["ItemAttrib2Value"]).ToString("0");
                        }

                        string strItemAttrib4Value = formulaRow["ItemAttrib4Value"].ToString().TrimEnd(new char[0]);

                        string strItemAttrib6Value = formulaRow["ItemAttrib6Value"].ToString().TrimEnd(new char[0]);

                        int icount = 0;
                        // A null ChildItemQty is written as 0, not left empty.
                        if (formulaRow["ChildItemQty"] != System.DBNull.Value)
                        {
                            icount = Convert.ToInt32(formulaRow["ChildItemQty"]);
                        }
                        else
                        {
                            icount = 0;
                        }

                        #region 添加结构描述添加
                        // Columns exist only for names returned by the structure query; a formula
                        // row whose BOMDoorStructNCodeName is not among them writes nothing.
                        if (tblNewStructInfo.Columns.Contains("结构描述_" + strNCode + "_长度"))
                        {
                            rowDetail["结构描述_" + strNCode + "_长度"] = strItemAttrib1Value;
                        }
                        if (tblNewStructInfo.Columns.Contains("结构描述_" + strNCode + "_宽"))
                        {
                            rowDetail["结构描述_" + strNCode + "_宽"] = strItemAttrib2Value;
                        }
                        if (tblNewStructInfo.Columns.Contains("结构描述_" + strNCode + "_颜色"))
                        {
                            rowDetail["结构描述_" + strNCode + "_颜色"] = strItemAttrib4Value;
                        }
                        if (tblNewStructInfo.Columns.Contains("结构描述_" + strNCode + "_玻璃材质"))
                        {
                            rowDetail["结构描述_" + strNCode + "_玻璃材质"] = strItemAttrib6Value;
                        }
                        if (tblNewStructInfo.Columns.Contains("结构描述_" + strNCode + "_数量"))
                        {
                            rowDetail["结构描述_" + strNCode + "_数量"] = icount;
                        }
                        #endregion
                    }
                }
            }
            #endregion

            // ReportParms is cast to two types, and both variables refer to the same object.
            ReportRdlParms rdlParms = (ReportRdlParms)args.ReportParms;
            Helper.BuildDataSourceByReportArgs(args);
            IReportParms reportParms = (IReportParms)args.ReportParms;
            // The enriched table is registered under the first data name after the helper has
            // built the data sources.
            reportParms.AddDataSource(reportParms.GetDataName(0), null, tblNewStructInfo, null);
            TableBizObjMapper.EnsureTableBizObj(args, tblNewStructInfo);
            // DataSetsType[0] is copied out, passed by ref, and written back, so any change made
            // by InitChineseName reaches the stored element.
            if (rdlParms.ReportDataSources.Count > 0)
            {
                DataSetType dataSetType = rdlParms.DataSetsType[0];
                TSCommonData.InitChineseName(10001, tblNewStructInfo, ref dataSetType);
                rdlParms.DataSetsType[0] = dataSetType;
            }
        }

        /// <summary>
        /// 获取缩略图
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        private static byte[] SelectAttachFile(Image image)
        {

            // Encodes the image as GIF in memory and returns the bytes; the finally block closes
            // the stream on success and on failure.
            System.IO.MemoryStream stream = null;
            try
            {
                stream = new MemoryStream();
                image.Save(stream, System.Drawing.Imaging.ImageFormat.Gif);
                Byte[] arrayReturn = new Byte[stream.Length];
                // ToArray returns a new array of exactly stream.Length bytes, which replaces the
                // one allocated above.
                arrayReturn = stream.ToArray();
                return arrayReturn;
            }
            catch (ArgumentNullException e)
            {
                throw e;
            }
            finally
            {
                stream.Close();
            }
        }

        /// <summary>
        /// 根据单头ID获取公式相关信息
        /// </summary>
        private static DataView GetPriceFormulaInfoByOrderHeaderID(object strOrderHeaderID)
        {
            int iDBRefCode = 0;
            enDataProxyError enDataPorxyError = enDataProxyError.None;
            string strErrorText = "";

            // The list is rebuilt from pieces that parse as long, so only integers reach the
            // filter text: "12, x,34" becomes "12,34".
            string strHeaderIDs = "";
            foreach (string strID in Convert.ToString(strOrderHeaderID).Split(','))
            {
                long lHeaderID;
                if (long.TryParse(strID.Trim(), out lHeaderID))
                {
                    strHeaderIDs += (strHeaderIDs == "" ? "" : ",") + lHeaderID;
                }
            }

            // Keeps rows of these headers whose ChildItemQty is above zero, with nulls counted as
            // 0; formula type 0 also needs ItemAttrib1Value above zero.
            DataView dv = WSSynCaller.GetOnePage(
                false, 55300, "BOMHeaderID in( " + strHeaderIDs + ") and \r\n((BOMDoorFormulaType=0 and isnull(ItemAttrib1Value,0)>0 and isnull(ChildItemQty,0)>0) or\r\n(BOMDoorFormulaType=1 and isnull(ChildItemQty,0)>0) or\r\n(BOMDoorFormulaType=2 and isnull(ChildItemQty,0)>0))", 
                ref iDBRefCode,
                ref enDataPorxyError, ref strErrorText);
            // The error outputs of the query are handed to ParseDBReturn before the view is
            // returned.
            WinFunction.ParseDBReturn(iDBRefCode, enDataPorxyError, strErrorText);
            return dv;
        }

        /// <summary>
        /// A BOMHeaderId that does not parse leaves lBOMHeaderId at 0, so the filter becomes
        /// "BizObjID =0".
        /// </summary>
        private static DataView GetFormulaHeader(object BOMHeaderId)
        {
            int iDBRefCode = 0;
            enDataProxyError enDataPorxyError = enDataProxyError.None;
            string strErrorText = "";
            long lBOMHeaderId;
            long.TryParse(Convert.ToString(BOMHeaderId), out lBOMHeaderId);
            DataView dv = WSSynCaller.GetOnePage(
                false, 19600, "BizObjID =" + lBOMHeaderId, ref iDBRefCode,
                ref enDataPorxyError, ref strErrorText);
            WinFunction.ParseDBReturn(iDBRefCode, enDataPorxyError, strErrorText);
            return dv;
        }
        
        /// <summary>
        /// 获取附件文件 根据bizObjID
        /// </summary>
        /// <returns></returns>
        public static string GetAccessoryContent(long bizObjID, object accessoryFileName)
        {
            Int32 iDBRefCode = 0;
            enDataProxyError enDataPorxyError = enDataProxyError.None;
            string strErrorText = "";
            byte aByte = 0;
            // Single quotes in the file name are doubled so the name stays inside the string
            // literal: a'b.jpg becomes 'a''b.jpg'. The bill type is the byte 0 from aByte.
            DataView dv = WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + bizObjID + " and AccessoryBillType =" + aByte + " and AccessoryFileName = '" + Convert.ToString(accessoryFileName).Replace("'", "''") + "'", ref iDBRefCode, ref enDataPorxyError, ref strErrorText);
            #region 处理返回值，非法操作引起的错误
            WinFunction.ParseDBReturn(iDBRefCode, enDataPorxyError, strErrorText);
            #endregion
            // Returns null when no attachment matches; otherwise only the first match's
            // AccessoryContent is returned, as text.
            if (dv.Count == 0)
            {
                return null;
            }
            return dv[0]["AccessoryContent"].ToString();
        }
    }
}
