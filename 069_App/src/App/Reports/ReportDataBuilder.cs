/*
 * Prepares the data for a printed report. PrepareReportSource takes the request arguments and
 * keeps the invoice-detail rows of the first table, or all rows if the user agrees to that. It
 * trims those rows and gathers their distinct BOMHeaderID values. Those IDs drive a service query
 * through GetBomInfo, and each returned BOM row gets the source columns added and filled from its
 * matching source row. The source table is registered as the report's first data set, and the BOM
 * view is registered under a fixed data-set name, with a renamed copy also appended to the
 * request's data source. The remaining helpers wrap single-page service queries and turn an image
 * into GIF bytes, and the constructor runs a startup initializer and then the instance hook.
 */
using System;
using System.ComponentModel;
using System.Data;
using ZalveZa.UIBase;
using CYSAREX.Data.Contants;

using System.Linq;

using ZalveZa.BaseType;
using Microsoft.Reporting.WinForms;
using ZalveZa.ReportExt;

using ZalveZa.BarcodeLib;
using System.Windows.Forms;
using ZalveZa.Helper;
using System.IO;
using ZalveZa.PageCommon;
using ZalveZa.GA;

namespace App.Reports
{
    internal partial class ReportDataBuilder
    {
        // The constructor's instance hook, declared from its call; the files show no work in it.
        internal static void InitEvent(object instance) { }
        #region 打印相关函数
        /// <summary>
        /// Expects sender to be a RequestReportArgs, and any other type throws InvalidCastException
        /// at the cast. The first table of the request's DataSource must have the columns
        /// InvoiceDetailID, DetailDescription and BOMHeaderID, which are read directly below.
        /// </summary>
        public static void PrepareReportSource(object sender)
        {
            RequestReportArgs reportArgs = (RequestReportArgs)sender;
            // Marked handled before any data work, so it stays set even when the method later
            // throws.
            reportArgs.Handled = true;

            var pageTitle = reportArgs.PageTitle;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(reportArgs);

            var bizEntity = reportArgs.DataSource;
            DataTable dtAll = bizEntity.Tables[0];

            // Rows with a null InvoiceDetailID are dropped, and ToTable gives a separate table, so
            // edits made to dtSource below leave dtAll untouched.
            DataView dvInvoice = new DataView(dtAll);
            dvInvoice.RowFilter = "InvoiceDetailID is not null";
            DataTable dtSource = dvInvoice.ToTable();

            if (dtSource.Rows.Count == 0)
            {
                DialogResult sb = WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2);
                if (sb == DialogResult.No)
                {
                    // Declining cancels by throwing, so nothing below runs and no data source is
                    // added; the caller has to catch this exception.
                    throw new Exception("");
                }
                else
                {
                    // From here dtSource is dtAll itself, so the trimming below changes the
                    // request's own table.
                    dtSource = dtAll;
                }
            }

            DataTable dtBOMParm = new DataTable();
            dtBOMParm.Columns.Add("BOMParmName", typeof(string));
            dtBOMParm.Columns.Add("NCodeName", typeof(string));

            foreach (DataColumn col in dtSource.Columns)
            {
                string strColumnName = col.ColumnName;
                if (strColumnName.Contains("_C_") || strColumnName.Contains("_P_"))
                {
                    foreach (DataRow rowSource in dtSource.Rows)
                    {
                        if (rowSource[strColumnName].ToString().TrimEnd() != "")
                        {
                            DataRow newRow = dtBOMParm.NewRow();
                            newRow["BOMParmName"] = strColumnName;
                            newRow["NCodeName"] = rowSource[strColumnName].ToString().TrimEnd();
                            dtBOMParm.Rows.Add(newRow);
                            dtBOMParm.AcceptChanges();
                        }
                    }
                }
            }

            string strBOMID = "";

            ///////////将BomHeaderID放进DataIn
            foreach (DataRow rowSource in dtSource.Rows)
            {
                // DetailDescription is written back trimmed on both ends, while the IDs below are
                // only trimmed at the end for comparison.
                rowSource["DetailDescription"] = rowSource["DetailDescription"].ToString().Trim();

                //保存前清除空格
                string strT = rowSource["BOMHeaderID"].ToString().TrimEnd();
                string strInvoiceDetailID = rowSource["InvoiceDetailID"].ToString().TrimEnd();
                string strNCodeID = rowSource["ItemNCodeID"].ToString().TrimEnd();

                // Wrapping both the list and the ID in commas makes the test match whole IDs. With
                // strBOMID "12" and strT "1", ",12," does not contain ",1,", so 1 is added, and
                // source IDs 5, 12, 5 yield "5,12".
                if (strT != "" && !("," + strBOMID + ",").Contains("," + strT + ","))
                {
                    if (strBOMID != "")
                        strBOMID += ",";
                    strBOMID += strT;
                }
            }

            DataView dvAccessoryGrp = null;
            DataTable dtAccessoryGrp = null;

            // With no BOM IDs the query gets "0", so the IN list is never empty.
            if (string.IsNullOrWhiteSpace(strBOMID))
                strBOMID = "0";

            dvAccessoryGrp = GetBomInfo(strBOMID);

            if (dvAccessoryGrp != null)
            {
                dtAccessoryGrp = dvAccessoryGrp.Table;

                // Source columns missing from the BOM table are added with the same data type, so
                // the copy loop below can write every shared column name.
                foreach (DataColumn col in dtSource.Columns)
                {
                    if (dtAccessoryGrp.Columns.Contains(col.ColumnName))
                        continue;
                    dtAccessoryGrp.Columns.Add(col.ColumnName, col.DataType);
                }
                if (!dtAccessoryGrp.Columns.Contains("ChildItemDescription"))
                    dtAccessoryGrp.Columns.Add("ChildItemDescription", typeof(string));

                foreach (DataRow rowSource in dtSource.Rows)
                {
                    //保存前清除空格
                    string strT = rowSource["BOMHeaderID"].ToString().TrimEnd();

                    if (strT != "")
                    {
                        // The trimmed ID is pasted unquoted into the filter, e.g. "BOMHeaderID =
                        // 5", so the view now shows only BOM rows of this source row's header.
                        dvAccessoryGrp.RowFilter = "BOMHeaderID = " + strT;

                        foreach (DataRowView rowView in dvAccessoryGrp)
                        {
                            // Description is saved into ChildItemDescription before the copy, so
                            // the BOM line's own description survives if a source column named
                            // Description overwrites it.
                            rowView["ChildItemDescription"] = rowView["Description"];

                            // Every column present in both tables takes the source value. When
                            // several source rows share a BOMHeaderID, each later row overwrites
                            // the same BOM rows, so the last source row wins.
                            foreach (DataColumn col in dtSource.Columns)
                            {
                                if (!dtAccessoryGrp.Columns.Contains(col.ColumnName))
                                    continue;
                                rowView[col.ColumnName] = rowSource[col.ColumnName];
                            }
                        }
                    }
                }
            }

            // After the helper builds its data sources, dtSource is added under the report's first
            // data name and then passed to EnsureTableBizObj.
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(reportArgs);
            ((IReportParms)reportArgs.ReportParms).AddDataSource(((IReportParms)reportArgs.ReportParms).GetDataName(0), null, dtSource, null);
            App.TableMapping.TableBizObjMapper.EnsureTableBizObj(reportArgs, dtSource);

            // Without a BOM view, only the main data set is registered.
            if (dvAccessoryGrp == null)
            {
                return;
            }

            ((IReportParms)reportArgs.ReportParms).AddDataSource("DataSet_10028_非钢化玻璃采购单", null, dvAccessoryGrp, null);

            // The table is renamed before copying so the copy carries the fixed data-set name.
            // Copy gives a table that belongs to no DataSet, because a DataTable can belong to
            // only one DataSet and Tables.Add throws for a table that is already in another one.
            dtAccessoryGrp.TableName = "DataSet_10028_非钢化玻璃采购单";
            bizEntity.Tables.Add(dtAccessoryGrp.Copy());
        }

        #region 函数
        /// <summary>
        /// 查询打印数据服务函数
        /// </summary>
        /// <param name="obj">BOMHeaderID列表</param>
        /// <returns></returns>
        private static DataView GetBomInfo(object obj)
        {
            int totalRecord = 0;
            enDataProxyError dataProxyError = 0;
            string errInfo = "";
            #region 获取打印报表数据

            // obj is pasted into an IN list, so "5,12" gives "BOMHeaderID in( 5,12)", and the
            // query also keeps only rows whose ItemAttrib6Value contains the LIKE pattern's text.
            // totalRecord, dataProxyError and errInfo come back by ref and go to ParseDBReturn
            // before the view is returned.
            DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false,
                55300,
                "BOMHeaderID in( " +
                obj+") and  ItemAttrib6Value like '%非钢化%'",
                ref
                totalRecord,
                ref
                dataProxyError,
                ref
                errInfo);

            WinFunction.ParseDBReturn(totalRecord, dataProxyError, errInfo);
            return dv;

            #endregion

        }
       
        #endregion

        #region 函数
        private static DataView GetBOMParms(object e)
        {
            int totalRecord = 0;
            enDataProxyError dataProxyError = 0;
            string errInfo = "";
            #region 获取打印报表数据

            // e is appended unquoted after "BizObjID =", so a value of 7 gives "BizObjID =7", and
            // the result passes through ParseDBReturn like the other queries.
            DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false,
                19600,
                "BizObjID =" + e,
                ref
                totalRecord,
                ref
                dataProxyError,
                ref
                errInfo);

            WinFunction.ParseDBReturn(totalRecord, dataProxyError, errInfo);
            return dv;

            #endregion

        }

       
        /// <summary>
        /// 将图片转换为Gif格式的字节数组
        /// </summary>
        /// <returns></returns>
        private static byte[] getImgf(object e)
        {
            System.IO.MemoryStream ms = null;
            try
            {
                // e must be a System.Drawing.Image. The image is written as GIF into the stream,
                // ToArray returns all the written bytes, and the finally block closes the stream
                // on both success and failure.
                ms = new System.IO.MemoryStream();
                //指定Image的类格式为Gif
                ((System.Drawing.Image)e).Save(ms, System.Drawing.Imaging.ImageFormat.Gif);

                //申请Byte数组，指定长度为ms的长度
                byte[] byteImage = new Byte[ms.Length];
                //把MemoryStream中的数据转换Byte数据，并存储到byteImage中
                byteImage = ms.ToArray();

                return byteImage;
            }
            catch (ArgumentNullException ex)
            {
                throw ex;
            }
            finally
            {
                ///关闭流
                ms.Close();
            }
        }

        public static string GetAccessoryContent(long id, object strValue)
        {
            int totalRecord = 0;
            enDataProxyError dataProxyError = 0;
            string errInfo = "";
            byte accessoryBillType = 0;

            // The bill type is fixed at 0, and single quotes in the file name are doubled so the
            // quoted literal stays intact: O'Brien.txt becomes 'O''Brien.txt'.
            System.Data.DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false,
                 49802,
                 "AccessoryBillID= " + id + " and AccessoryBillType =" + accessoryBillType + " and AccessoryFileName = '" + Convert.ToString(strValue).Replace("'", "''") + "'",
                 ref
                 totalRecord,
                 ref
                 dataProxyError,
                 ref
                 errInfo);

            WinFunction.ParseDBReturn(totalRecord, dataProxyError, errInfo);

            // Only the first matching row's AccessoryContent is returned, as text, and with no
            // match the result is null.
            if (dv.Count > 0)
            { return (dv[0]["AccessoryContent"]).ToString(); }
            return null;

        }

        #endregion

        #region 30028报表打印固有函数

        public ReportDataBuilder()
        {
            // gpj runs before InitEvent receives the new instance.
            Startup.ReportInitializer.gpj();
            InitEvent(this);
        }

        #endregion

        #endregion

    }
}
