/*
 * Prepares a report's data before rendering: it keeps only rows that carry an invoice detail id,
 * or every row once the user agrees, stores an image per row taken from accessory content, and
 * registers the table as the report's data source. It then gives each table column a caption in
 * the first dataset's field list. Each lookup is one paged web-service query followed by
 * ParseDbReturn, which passes the returned thread id, error type and dataset id to
 * WinFunction.ParseDBReturn.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.IO;

using System.Data;

using ZalveZa.Report;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using System.Drawing;

namespace ReportHelpers
{
    internal partial class ReportHelper
    {
        // The constructor's instance hook, declared from its call; the files show no work in it.
        internal static void InitializeInstance(object instance) { }
        #region 函数
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrepareReportData(object e)
        {
            RequestReportArgs ob = (RequestReportArgs)e;

            // Handled is set before any other step, so it stays set even when a later step throws,
            // such as the cancel below.
            ob.Handled = true;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(ob);

            //填充数据源
            DataSet ds = (DataSet)ob.DataSource;
            DataTableCollection dtt = ds.Tables;
            // Only the first table is read; a DataSet without tables throws here.
            DataTable dt = dtt[0];

            DataView dv = new DataView(dt);
            dv.RowFilter = "InvoiceDetailID is not null";
            // ToTable copies the matching rows into a new table, so edits to dt1 leave dt alone
            // while the filter matched something.
            DataTable dt1 = dv.ToTable();
            if (dt1.Rows.Count == 0)
            {
                // With no matching rows the user is asked, defaulting to the second button; No
                // throws an exception with an empty message, which ends preparation, otherwise the
                // unfiltered table itself is used and edited.
                if (WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    throw new Exception("");
                }
                dt1 = dt;
            }
            // Rows get their image as a byte array in this column, added only when the table lacks
            // it.
            if (dt1.Columns.Contains("InvoiceDetailImage") == false)
                dt1.Columns.Add("InvoiceDetailImage", typeof(byte[]));

            String BOMHeaderIDs = "";
            foreach (DataRow i in dt1.Rows)
            {
                i["DetailDescription"] = i["DetailDescription"].ToString().Trim();
                string BOMHeaderID = i["BOMHeaderID"].ToString().TrimEnd(new char[0]);
                string InvoiceDetailID = i["InvoiceDetailID"].ToString().TrimEnd(new char[0]);
                string productnumber = i["ItemNCodeID"].ToString().TrimEnd(new char[0]);

                // Both ids go through Convert.ToInt64, so a non-numeric InvoiceDetailID, or an
                // ItemNCodeID that is empty or non-numeric, throws FormatException for the whole
                // report.
                if (InvoiceDetailID != "")
                {
                    long inspectmethod = Convert.ToInt64(InvoiceDetailID);
                    long c = Convert.ToInt64(productnumber);
                    // Looks first for the accessory named "2" under the invoice detail id, then
                    // for "1" under the item code id.
                    string a = GetAccessoryContent(inspectmethod, "2");
                    if (string.IsNullOrEmpty(a))
                    {
                        a = GetAccessoryContent(c, "1");
                    }
                    Image im = (Image)ZalveZa.SM_Rpt.TSCommonData.GetImageFromValue4DBMsg(a);
                    if (im != null)
                    {
                        // The image is copied into a new Bitmap and encoded as GIF bytes; both
                        // images are disposed once stored.
                        Bitmap bmp = new Bitmap(im);
                        byte[] data = ConvertImageToBytes(bmp);
                        i["InvoiceDetailImage"] = data;
                        bmp.Dispose();
                        im.Dispose();
                    }
                }

                // Collects distinct non-empty BOM header ids as a comma list, e.g. "12", "7", "12"
                // gives "12,7".
                if (BOMHeaderID == "")
                {
                    continue;
                }
                if (BOMHeaderIDs.Contains(BOMHeaderID))
                {
                    continue;
                }
                if (BOMHeaderIDs != "")
                {
                    BOMHeaderIDs = BOMHeaderIDs + ",";
                }
                BOMHeaderIDs = BOMHeaderIDs + BOMHeaderID;
            }

            ReportRdlParms ReportParm = (ReportRdlParms)ob.ReportParms;
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(ob);
            ((IReportParms)ob.ReportParms).AddDataSource(((IReportParms)ob.ReportParms).GetDataName(0), null, dt1, null);
            App.TableMapping.TableBizObjMapper.EnsureTableBizObj(e, dt1);

            // Without any data source the field captions below are not touched.
            if (ReportParm.ReportDataSources.Count <= 0)
            {
                return;
            }

            DataSetType doctype = ReportParm.DataSetsType[0];
            DataView dictView = LoadViewById("10006");
            // A column missing from the field list is added when a caption is found: the
            // dictionary row's HeaderText, or FieldCaption if that is blank; without a row, the
            // dataset field's name, else the column name. A dictionary row with both values blank
            // means the column is not added.
            foreach (DataColumn col in dt1.Columns)
            {
                if (doctype.Fields.GetByName(col.ColumnName) == null)
                {
                    string FieldName = "";
                    // The same view is reused, refiltered for each column name.
                    dictView.RowFilter = "FieldName='" + col.ColumnName + "'";
                    if (dictView.Count > 0)
                    {
                        if (dictView[0]["HeaderText"].ToString().TrimEnd(new char[0]) != "")
                        {
                            FieldName = dictView[0]["HeaderText"].ToString().TrimEnd(new char[0]);
                        }
                        else
                        {
                            FieldName = dictView[0]["FieldCaption"].ToString().TrimEnd(new char[0]);
                        }
                    }
                    else if (ReportParm.DataSetsType[0].Fields.GetByName(col.ColumnName) != null)
                    {
                        FieldName = ReportParm.DataSetsType[0].Fields.GetByName(col.ColumnName).ChineseName;
                    }
                    else
                    {
                        FieldName = col.ColumnName;
                    }

                    if (FieldName != "")
                    {
                        FieldType ftn = new FieldType(col, FieldName);
                        doctype.Fields.Add(ftn);
                    }
                }
                else
                {
                    // An existing field's caption is replaced only when a dictionary row or a
                    // dataset field supplies one; otherwise it keeps its current caption.
                    string strfields = "";
                    dictView.RowFilter = "FieldName='" + col.ColumnName + "'";
                    if (dictView.Count > 0)
                    {
                        if (dictView[0]["HeaderText"].ToString().TrimEnd(new char[0]) != "")
                        {
                            strfields = dictView[0]["HeaderText"].ToString().TrimEnd(new char[0]);
                        }
                        else
                        {
                            strfields = dictView[0]["FieldCaption"].ToString().TrimEnd(new char[0]);
                        }
                        doctype.Fields.GetByName(col.ColumnName).ChineseName = strfields;
                    }
                    else if (ReportParm.DataSetsType[0].Fields.GetByName(col.ColumnName) != null)
                    {
                        strfields = ReportParm.DataSetsType[0].Fields.GetByName(col.ColumnName).ChineseName;
                        doctype.Fields.GetByName(col.ColumnName).ChineseName = strfields;
                    }
                }
            }
            // Writes the edited field list back as the first dataset type.
            ReportParm.DataSetsType[0] = doctype;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DataView LoadViewById(object e)
        {
            int riThreadID = 0;
            CYSAREX.Data.Contants.enDataProxyError rvErrorType = default(CYSAREX.Data.Contants.enDataProxyError);
            string rvDataSetID = "";

            // Returns one page of rows whose BizObjID equals the argument's text, after
            // ParseDbReturn handles the call's status values.
            DataView dw =
            ZalveZa.Data.WSSynCaller.GetOnePage(false, 19600, "BizObjID =" + e, ref riThreadID, ref rvErrorType, ref rvDataSetID);
            ParseDbReturn(riThreadID, rvErrorType, rvDataSetID);
            return dw;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte[] ConvertImageToBytes(object e)
        {
            MemoryStream ms = null;
            try
            {
                ms = new MemoryStream();
                ((Image)e).Save(ms, ImageFormat.Gif);
                byte[] data = ms.ToArray();
                return data;
            }
            catch (ArgumentNullException ae)
            {
                throw ae;
            }
            finally
            {
                ms.Close();
            }
        }
        #endregion
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String GetAccessoryContent(long e, object o)
        {
            // The bill type is always 0, so only the bill id and file name vary; quotes in the
            // file name are doubled for the filter.
            byte filetype = 0;

            int riThreadID = 0;
            CYSAREX.Data.Contants.enDataProxyError rvErrorType = default(CYSAREX.Data.Contants.enDataProxyError);
            string rvDataSetID = "";

            DataView dws = ZalveZa.Data.WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + e + " and AccessoryBillType =" + filetype + " and AccessoryFileName = '" + Convert.ToString(o).Replace("'", "''") + "'", ref riThreadID, ref rvErrorType, ref rvDataSetID);
            ParseDbReturn(riThreadID, rvErrorType, rvDataSetID);

            // Returns null when no accessory matches, otherwise the first row's AccessoryContent
            // as text.
            if (dws.Count == 0)
            {
                return null;
            }
            String timsHead
                = dws[0]["AccessoryContent"].ToString();
            return timsHead;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportHelper()
        {
            // Static setup runs before the instance hook on every construction.
            InitializeStatics();
            InitializeInstance(this);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ParseDbReturn(int e, CYSAREX.Data.Contants.enDataProxyError o, object @as)
        {
            // The third argument is cast to string, so a non-string value throws
            // InvalidCastException.
            ZalveZa.Helper.WinFunction.ParseDBReturn(e, o, (string)@as);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeStatics()
        {
            // Called from the constructor, so the report initializer runs each time a ReportHelper
            // is created.
            Startup.ReportInitializer.Initialize();
        }
    }
}
