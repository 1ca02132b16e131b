/*
 * Stores and reads which printer each report template uses on the current computer, kept in the
 * BDPrinterConfig table by template ID and machine name. Select builds the filter and fetches rows
 * through WSSynCaller.GetOnePage, and both GetPrinter overloads call it for a single ID and report
 * whether any row matched. Save and Delete send SQL text through WSSynCaller.DirectCall, and every
 * call hands its count, error and message to WinFunction.ParseDBReturn.
 */
using System;
using System.Collections.Generic;

using System.Data;
using ZalveZa.Data;

using ZalveZa.Helper;
using CYSAREX.Data.Contants;
using System.Windows.Forms;

namespace BD {
    internal class PrinterManager {

        public PrinterManager() {
        }
#region Query
        /// <summary>
        /// 根据模板 ID 获取对应本地打印机。
        /// </summary>
        /// <param name="lstReportTemplateID"></param>
        /// <returns></returns>
        public static DataTable Select(IEnumerable<int> lstReportTemplateID) {
            // Joins the IDs with commas for the IN clause, so {3, 7, 9} becomes "3,7,9".
            string strIDList = "";
            foreach (var item in lstReportTemplateID) {
                if (strIDList != "") {
                    strIDList += ",";
                }
                strIDList += item.ToString();
            }
            // An empty sequence leaves the list empty, and "in()" is not valid SQL, so an empty
            // table is returned without a query.
            if (strIDList == "") {
                return new DataTable();
            }
            int resultCount = 0;
            enDataProxyError err = enDataProxyError.None;
            string exp = "";

            // The MachineName filter restricts results to this computer's rows, so each machine
            // keeps its own printer per template.
            string strWhere = string.Format(" ReportTemplateID in({0}) and MachineName='{1}'", strIDList, System.Environment.MachineName);
            DataView dv = WSSynCaller.GetOnePage(false, 37802, strWhere, ref resultCount, ref err, ref exp);
            WinFunction.ParseDBReturn(resultCount, err, exp);
            return dv.Table;
        }


#endregion
#region Save

        /// <summary>
        /// 获取打印机配置
        /// </summary>
        /// <param name="iReportTemplateID"></param>
        /// <returns></returns>
        public static bool GetPrinter(int iReportTemplateID, out string strPrinter) {
            // When several rows match, only the first is read, and its name is trimmed.
            if (PrinterManager.Select(new int[] { iReportTemplateID }) is DataTable dt && dt.Rows.Count > 0) {
                strPrinter = dt.Rows[0]["PrinterName"].ToString().Trim();
                return true;
            }
            // strPrinter is null when nothing matched.
            strPrinter = null;
            return false;
            
        }
        /// <summary>
        /// 获取打印机配置
        /// </summary>
        /// <param name="iReportTemplateID"></param>
        /// <returns></returns>
        public static bool GetPrinter(int iReportTemplateID, out DataTable dt) {
            if (PrinterManager.Select(new int[] { iReportTemplateID }) is DataTable dtPrinter && dtPrinter.Rows.Count > 0) {
                // The caller receives a copy of the table that Select returned.
                dt = dtPrinter.Copy();
                return true;
            }
            // When nothing matched, the caller gets an empty table rather than null.
            dt = new DataTable();
            return false;
        }

        /// <summary>
        /// 保存打印机配置
        /// </summary>
        /// <param name="iReportTemplateID"></param>
        public static void Save(int iReportTemplateID, Object strPrinterName) {

            // Doubling single quotes keeps a printer name that contains an apostrophe inside the
            // SQL string literal; a null argument becomes an empty name.
            string strSafePrinterName = Convert.ToString(strPrinterName).Replace("'", "''");

            // One batch updates the row for this template and machine if it exists, and otherwise
            // inserts it.
            string exp =
$@"if exists(select 1 from BDPrinterConfig where ReportTemplateID={iReportTemplateID} and MachineName='{System.Environment.MachineName}')
begin
    update BDPrinterConfig set PrinterName='{strSafePrinterName}' where ReportTemplateID={iReportTemplateID} and MachineName='{System.Environment.MachineName}'
end
else
begin
    insert BDPrinterConfig(ReportTemplateID,PrinterName,MachineName) values({iReportTemplateID}, '{strSafePrinterName}','{System.Environment.MachineName}')
end";

            int iResultCount = 0;
            enDataProxyError err = enDataProxyError.None;
            string othExp = "";
            int ts = 0;

            WSSynCaller.DirectCall(exp, null, ref iResultCount, ref err, ref othExp, ref ts);
            WinFunction.ParseDBReturn(iResultCount, err, othExp, ts);
        }

        /// <summary>
        /// 删除打印机配置
        /// </summary>
        /// <param name="iReportTemplateID"></param>
        public static void Delete(int iReportTemplateID) {

            // There is no MachineName condition here, so this template's setting is removed for
            // every machine.
            string exp = string.Format(@"delete BDPrinterConfig where ReportTemplateID={0}", iReportTemplateID);

            int iResultCount = 0;
            enDataProxyError err = enDataProxyError.None;
            string othExp = "";
            int ts=0;

            WSSynCaller.DirectCall(exp, null, ref iResultCount, ref err, ref othExp, ref ts);
            WinFunction.ParseDBReturn(iResultCount, err, othExp, ts);
        }
#endregion
    }
}
