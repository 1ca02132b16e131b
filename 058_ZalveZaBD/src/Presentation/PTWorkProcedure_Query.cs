/*
 * Adds two grid actions and a print hook to a permission-aware query page, each driven by the rows
 * selected in the result grid. Delete and serial creation pack the selected rows into a DataTable,
 * pass it to a numbered stored procedure, then re-run the query to refresh the grid. Before a
 * report renders, its first table is cut down to the selected rows and given barcode image bytes.
 */
using System;
using System.Collections.Generic;
using ZalveZa.Presentation;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.GridFillHelper;
using System.Data.Common;
using ZENROVIO.Base;
using ZalveZa.BaseType;
using System.Data;
using ZalveZa.PageCommon.ServerExcuteSQL;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.BarcodeLib;

namespace ZalveZa.BD.Presentation {
    public class PTWorkProcedure_Query : PresentationQueryPerm {
        public PTWorkProcedure_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void CustomAction(string strAction) {
            base.CustomAction(strAction);
            // The selection is read once here, before the action is matched, so both branches see
            // the same rows.
            List<DataRow> dataBInfo = AdapterResult.ReadSelectedLine();

            if (strAction == "btnDelete") {
                if (dataBInfo.Count == 0) {
                    WinFunction.ShowNormalMessage("请选择需要删除的数据行！");
                    return;
                }

                // Clone copies only the schema, so ImportRow can carry the selected rows into a
                // standalone table for the procedure.
                DataTable dtDelete = dataBInfo[0].Table.Clone();
                foreach (DataRow row in dataBInfo) {
                    dtDelete.ImportRow(row);
                }

                DataSet dstRead = null;
                DataView dvChangeInfo = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1012402, dtDelete, ref dvChangeInfo, ref dstRead);

                // Re-querying refreshes the grid; the ref outputs are not read.
                this.PerformQuery();
            } else if (strAction == "btnCreateSN") {
                if (dataBInfo.Count == 0) {
                    WinFunction.ShowNormalMessage("请选择需要生成条码的数据行！");
                    return;
                }

                DataTable dtSN = new DataTable();
                dtSN.Columns.Add("WorkProcedureNCodeID", typeof(long));
                dtSN.Columns.Add("WorkProcedureSN", typeof(string));
                // Only rows with a code item and no serial yet are sent. With three selected rows,
                // one already serialised and one with a null NCodeItemID, a single row goes out,
                // with WorkProcedureSN left null.
                foreach (DataRow row in dataBInfo) {
                    if (row["WorkProcedureSN"] != DBNull.Value) {
                        continue;
                    }
                    if(row["NCodeItemID"] == DBNull.Value){
                        continue;
                    }

                    DataRow rowNew = dtSN.NewRow();
                    rowNew["WorkProcedureNCodeID"] = row["NCodeItemID"];

                    dtSN.Rows.Add(rowNew);
                }
                DataSet dstRead = null;
                DataView dvChangeInfo = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1012404, dtSN, ref dvChangeInfo, ref dstRead);

                this.PerformQuery();
            }
        }

        protected override void OnRequestReportArgsReady(RequestReportArgs args) {
            base.OnRequestReportArgsReady(args);
            List<DataRow> dataBInfo = AdapterResult.ReadSelectedLine();
            if (dataBInfo.Count == 0) {
                WinFunction.ShowNormalMessage("请选择需要打印的数据行！");
                return;
            }
            // Gathers the code item IDs of the selection; rows without one add nothing.
            List<long> sNCode = new List<long>();
            foreach (DataRow row in dataBInfo) {
                if (row["NCodeItemID"] == DBNull.Value) {
                    continue;
                }
                sNCode.Add(Convert.ToInt64(row["NCodeItemID"]));
            }

            DataSet dstRead = (DataSet)args.DataSource;
            DataTable dtReport = dstRead.Tables[0];
            // The column is added only if it is missing, so a data source that already has it
            // keeps it.
            if (!dtReport.Columns.Contains("WorkProcedureSNByte")) {
                dtReport.Columns.Add("WorkProcedureSNByte", typeof(byte[]));
            }

            int count = dtReport.Rows.Count;
            // The count is tracked by hand because rows are removed in place. After RemoveAt,
            // index and count both step back, so the row that shifts into this slot is checked
            // next. Rows with a null NCodeItemID stay in the report.
            for (int index = 0; index < count; index++) {
                DataRow drSame = dtReport.Rows[index];
                if (drSame["NCodeItemID"] == DBNull.Value) {
                    continue;
                }
                long code = Convert.ToInt64(drSame["NCodeItemID"]);
                if (!sNCode.Contains(code)) {
                    dtReport.Rows.RemoveAt(index);
                    index--;
                    count--;
                    continue;
                }
                // Trailing spaces are trimmed first, and an empty code leaves the image cell
                // unset.
                string strCode = drSame["NCode"].ToString().TrimEnd();
                if (strCode != "") {
                    byte[] imgBytes;
                    imgBytes = ZalveZa.BarcodeLib.Helper.GetBarImageBaseByte(strCode);
                    drSame["WorkProcedureSNByte"] = imgBytes;
                }
            }
        }
    }
}
