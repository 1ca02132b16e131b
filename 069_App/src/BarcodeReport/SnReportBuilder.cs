/*
 * Prepares the data for a barcode (SN) report when a report request arrives. BuildReport takes the
 * first table of the request and keeps rows that carry an InvoiceDetailID, or all rows once the
 * user confirms. It then loads detail and door header rows by those IDs and overlays the detail
 * values onto the source rows. Rows are repeated according to a per-barcode-type multiplier taken
 * from the door header, and each row gets a rendered barcode image. The sorted result becomes the
 * report's first data source, with field captions set. The constructor runs InitializeEnvironment
 * before AttachHandlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.Report;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace BarcodeReport
{
    internal partial class SnReportBuilder
    {
        // The constructor's instance hook, declared from its call; the files show no work in it.
        internal static void AttachHandlers(object instance) { }
        /// <summary>
        /// InitializeEnvironment runs before AttachHandlers, so the report startup code has run
        /// before the instance hook sees the object.
        /// </summary>
        public SnReportBuilder()
        {
            InitializeEnvironment();
            AttachHandlers(this);
        }

        public static void BuildReport(object e)
        {
            // The argument must be a RequestReportArgs; any other type makes this cast throw
            // InvalidCastException.
            RequestReportArgs args = (RequestReportArgs)e;

            args.Handled = true;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

            #region  数据整理

            DataTable dtSource = args.DataSource.Tables[0];
            DataView dvSource = new DataView(dtSource);
            // Only rows with a non-null detail ID take part, which presumably means the rows the
            // user selected.
            dvSource.RowFilter = " InvoiceDetailID is not null";
            DataTable dtInvoice = dvSource.ToTable();
            if (dtInvoice.Rows.Count == 0)
            {
                // If the user answers No, the exception with an empty message aborts the build
                // before any query runs.
                if (DialogResult.No == ZalveZa.Helper.WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2))
                {
                    throw new Exception("");
                }
                // This reuses the request's own table rather than a copy, so the columns added
                // below are added to the request's source table itself.
                dtInvoice = dtSource;
            }

            #endregion

            // Both lists are built as comma-separated lists for the IN filters below; for example,
            // IDs 5 and 9 give "5,9". A null value is skipped for that list only.
            string invoiceDetailIds = "";
            string bomDoorHeaderIds = "";
            foreach (DataRow drInvoice in dtInvoice.Rows)
            {
                if (drInvoice["InvoiceDetailID"] != DBNull.Value)
                {
                    if (invoiceDetailIds != "")
                        invoiceDetailIds += ",";
                    invoiceDetailIds += Convert.ToInt64(drInvoice["InvoiceDetailID"]).ToString();
                }
                if (drInvoice["BOMDoorHeaderID"] == DBNull.Value)
                    continue;
                if (bomDoorHeaderIds != "")
                    bomDoorHeaderIds += ",";
                bomDoorHeaderIds += Convert.ToInt64(drInvoice["BOMDoorHeaderID"]).ToString();
            }

            DataView dvInvoiceDetail = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1013300, "InvoiceDetailID in (" + invoiceDetailIds + ")");
            // The first row seen for each BOMDoorHeaderID wins, and later duplicates are ignored.
            Dictionary<long, DataRow> dicDoorHeader = new Dictionary<long, DataRow>();
            using (DataView dvDoorHeader = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1011600, "BOMDoorHeaderID in (" + bomDoorHeaderIds + ")"))
            {
                foreach (DataRowView drvDoorHeader in dvDoorHeader)
                {
                    long doorHeaderId = Convert.ToInt64(drvDoorHeader["BOMDoorHeaderID"]);
                    if (dicDoorHeader.ContainsKey(doorHeaderId))
                        continue;
                    dicDoorHeader.Add(doorHeaderId, drvDoorHeader.Row);
                }
            }

            // Missing detail columns are added before Clone so that the imported rows can hold
            // every detail field.
            foreach (DataColumn dc in dvInvoiceDetail.Table.Columns)
            {
                if (dtInvoice.Columns.Contains(dc.ColumnName))
                    continue;
                dtInvoice.Columns.Add(dc.ColumnName, dc.DataType);
            }

            DataTable newdt = dtInvoice.Clone();

            //循环单据明细DataView。
            foreach (DataRowView drv in dvInvoiceDetail)
            {
                string invoiceDetailId = drv["InvoiceDetailID"].ToString();
                // Only the first matching source row is used. A detail with no matching source row
                // produces no output row.
                DataRow[] drs = dtInvoice.Select("InvoiceDetailID=" + invoiceDetailId);
                if (drs.Length == 0)
                    continue;

                newdt.ImportRow(drs[0]);
                DataRow newRow = newdt.Rows[newdt.Rows.Count - 1];
                foreach (DataColumn dc in dvInvoiceDetail.Table.Columns)
                {
                    //明细中的字段覆盖单据中的同名字段。
                    newRow[dc.ColumnName] = drv[dc.ColumnName];
                }
            }

            #region 按条码类型复制行

            // Copies are gathered in a separate table because adding rows to newdt while
            // enumerating its Rows would throw InvalidOperationException.
            DataTable dtCopies = newdt.Clone();
            foreach (DataRow row in newdt.Rows)
            {
                if (row["BOMDoorHeaderID"] == DBNull.Value)
                    continue;
                long doorHeaderId = Convert.ToInt64(row["BOMDoorHeaderID"]);
                int snCodeType = Convert.ToInt32(row["SNCodeType"]);
                if (!dicDoorHeader.ContainsKey(doorHeaderId))
                    continue;

                int copies = 0;
                DataRow doorHeader = dicDoorHeader[doorHeaderId];
                // SNCodeType values 0 to 6 each pick their own multiplier column, and a null
                // multiplier counts as 1. Any other type leaves copies at 0.
                switch (snCodeType)
                {
                    case 0:
                        copies = doorHeader["FramSNMulValue"] == DBNull.Value ? 1 : Convert.ToInt32(doorHeader["FramSNMulValue"]);
                        break;
                    case 1:
                        copies = doorHeader["FanSNMulValue"] == DBNull.Value ? 1 : Convert.ToInt32(doorHeader["FanSNMulValue"]);
                        break;
                    case 2:
                        copies = doorHeader["GlassSNMulValue"] == DBNull.Value ? 1 : Convert.ToInt32(doorHeader["GlassSNMulValue"]);
                        break;
                    case 3:
                        copies = doorHeader["WaistSNMulValue"] == DBNull.Value ? 1 : Convert.ToInt32(doorHeader["WaistSNMulValue"]);
                        break;
                    case 4:
                        copies = doorHeader["BoardSNMulValue"] == DBNull.Value ? 1 : Convert.ToInt32(doorHeader["BoardSNMulValue"]);
                        break;
                    case 5:
                        copies = doorHeader["FittingSNMulValue"] == DBNull.Value ? 1 : Convert.ToInt32(doorHeader["FittingSNMulValue"]);
                        break;
                    case 6:
                        copies = doorHeader["OtherSNMulValue"] == DBNull.Value ? 1 : Convert.ToInt32(doorHeader["OtherSNMulValue"]);
                        break;
                }

                // The row already in newdt counts as one print. A multiplier of 3 therefore adds 2
                // copies, while 1, 0, negatives or an unknown type add none.
                copies--;
                while (copies > 0)
                {
                    dtCopies.ImportRow(row);
                    copies--;
                }
            }

            foreach (DataRow row in dtCopies.Rows)
            {
                newdt.ImportRow(row);
            }

            #endregion

            newdt.Columns.Add("TSSNCodeImageByte", typeof(byte[]));

            // Images are cached by trimmed SN code, so a code shared by copies or several rows is
            // rendered only once.
            Dictionary<string, byte[]> dicGetImageByte = new Dictionary<string, byte[]>();

            foreach (DataRow row in newdt.Rows)
            {
                string snCode = row["SNCode"].ToString().TrimEnd();
                byte[] barImage = null;
                if (string.IsNullOrWhiteSpace(snCode))
                {
                    // Rows with a blank code keep a DBNull image.
                    continue;
                }
                else
                {
                    if (dicGetImageByte.ContainsKey(snCode))
                    {
                        barImage = dicGetImageByte[snCode];
                    }
                    else
                    {
                        barImage = ZalveZa.BarcodeLib.Helper.GetBarImageBaseByte(snCode);
                        dicGetImageByte.Add(snCode, barImage);
                    }
                    row["TSSNCodeImageByte"] = barImage;


                }
            }

            ReportRdlParms rp = (ReportRdlParms)args.ReportParms;
            // Sorting by detail and then by type puts the copies next to their originals. ToTable
            // turns that view order into a new table.
            newdt.DefaultView.Sort = "InvoiceDetailID asc,SNCodeType asc";
            newdt = newdt.DefaultView.ToTable();

            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);

            //自己生成DataSource数据集。
            IReportParms reportParms = (IReportParms)args.ReportParms;
            // The merged table is registered under the name of the report's first data set.
            reportParms.AddDataSource(reportParms.GetDataName(0), null, newdt, (Dictionary<string, string>)null);
            App.TableMapping.TableBizObjMapper.EnsureTableBizObj(args, newdt);

            // The SNName field is given the caption 条码名称 ("barcode name"). The field is created
            // from the column if the data set type lacks it.
            FieldType snNameField = rp.DataSetsType[0].Fields.GetByName("SNName");
            if (snNameField != null)
            {
                snNameField.ChineseName = "条码名称";
            }
            else
            {
                rp.DataSetsType[0].Fields.Add(new FieldType(newdt.Columns["SNName"], "条码名称"));
            }

            // An indexer element cannot be passed by ref, so it is copied to a local variable,
            // passed, and written back.
            DataSetType dataSetType = rp.DataSetsType[0];
            ZalveZa.SM_Rpt.TSCommonData.InitChineseName(10000, newdt, ref dataSetType);
            rp.DataSetsType[0] = dataSetType;
        }

        internal static void InitializeEnvironment()
        {
            // This runs once for each constructed builder, before the instance hook.
            Startup.ReportInitializer.Initialize();
        }
    }
}
