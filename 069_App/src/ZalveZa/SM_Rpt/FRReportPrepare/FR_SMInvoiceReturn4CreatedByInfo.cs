/*
 * Fills in the bill maker's name, phone and mobile number for the rows of a sales-return report
 * before preview. It keeps only the incoming rows that have a detail ID, or all rows if the user
 * agrees. It then gathers the CreatedBy logins, finds their employee code IDs, and fetches those
 * codes' contact fields. The two lookup views are re-filtered for each row to copy the matches
 * into three added columns, and the table is registered as the report's first data source.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.ReportExt;
namespace ZalveZa.SM_Rpt.FRReportPrepare
{
    /// <summary>
    /// 老‘销售退货单-制单人信息’
    /// </summary>
    public class FR_SMInvoiceReturn4CreatedByInfo
    {
        public static void MakeReport(RequestReportArgs e)
        {
            //true：完成弹出用户设置界面的工作（使用上一个窗口中的DataSource作为参数），如果全部为用户设置的界面只能是通过界面的点击 
            e.Handled = true;

            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(e);

            //第一步：准备要显示的数据源
            DataTable dtRecord = null;//实际要显示的数据
            DataTable dtAll = e.DataSource.Tables[0];//如果不进行显示数据源的其他准备，那么直接打印的数据源

            DataView dvInvoiceDetail = new DataView(dtAll);
            // Only rows with a detail ID are kept; ToTable copies them into a new table.
            dvInvoiceDetail.RowFilter = "InvoiceDetailID is not null";
            dtRecord = dvInvoiceDetail.ToTable();

            if (dtRecord.Rows.Count == 0)//没有选中数据
            {
                DialogResult dlgrst = WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？",MessageBoxDefaultButton.Button2);
                if (dlgrst == DialogResult.No)
                {
                    // Throwing stops the report preparation when the user declines the slow
                    // preview of all rows.
                    throw new Exception("");//不继续
                }
                // From here, the added columns and filled values go into the caller's own source
                // table, not into a copy.
                dtRecord = dtAll;
            }

            //取得与明细有关的其他数据
            StringBuilder sbCreatedBy = new StringBuilder();
            foreach (DataRow drRecord in dtRecord.Rows)
            {
                string createdBy = drRecord["CreatedBy"].ToString();//制单人
                // Builds a list such as 'ann','o''neil', for the IN filter; doubling quotes keeps
                // a login that contains an apostrophe as one literal.
                sbCreatedBy.Append(string.Format("'{0}',", createdBy.Replace("'", "''")));
            }
            // An empty list becomes the filter "1 <> 1", which matches nothing, instead of an
            // invalid "in ()".
            DataView dvLoginInfo = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1000, "EmployeeNCodeID,LoginNameCurr", string.IsNullOrWhiteSpace(sbCreatedBy.ToString()) ? "1 <> 1" : string.Format("LoginNameCurr in ({0})", sbCreatedBy.ToString().TrimEnd(',')));


            StringBuilder sbEmployeeNCodeID = new StringBuilder();
            foreach (DataRowView drvRecord in dvLoginInfo)
            {
                if (drvRecord["EmployeeNCodeID"].ToString().Trim() != "" && drvRecord["EmployeeNCodeID"] != DBNull.Value)
                {
                    if (sbEmployeeNCodeID.Length > 0)
                    {
                        sbEmployeeNCodeID.Append(",");
                    }
                    sbEmployeeNCodeID.Append(drvRecord["EmployeeNCodeID"].ToString());
                }

            }

            // If no employee IDs were found, "0" keeps the IN list well-formed; for example, IDs 5
            // and 9 give "NCodeItemID in (5,9)".
            if (string.IsNullOrWhiteSpace(sbEmployeeNCodeID.ToString()))
            {
                sbEmployeeNCodeID.Append("0");
            }

            DataView dvNCodeItem = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(32500, "NCodeName,PhoneNumber,MobilePhoneNo,NCodeItemID", string.Format("NCodeItemID in ({0})", sbEmployeeNCodeID.ToString().TrimEnd(',')));

            //要显示的数据，需要添加一些列的
            if (dtRecord.Columns.Contains("MakeBillEmpNCodeName")==false)
            {
                dtRecord.Columns.Add("MakeBillEmpNCodeName",typeof(string));
            }
            if (dtRecord.Columns.Contains("MakeBillEmpPhoneNumber") == false)
            {
                dtRecord.Columns.Add("MakeBillEmpPhoneNumber", typeof(string));
            }
            if (dtRecord.Columns.Contains("MakeBillEmpMobilePhoneNo") == false)
            {
                dtRecord.Columns.Add("MakeBillEmpMobilePhoneNo", typeof(string));
            }

            foreach (DataRow drRecord in dtRecord.Rows)
            {
                // The same login view is re-filtered for every row; when a login matches several
                // entries, only the first is used.
                dvLoginInfo.RowFilter = string.Format("LoginNameCurr = '{0}'", drRecord["CreatedBy"].ToString().Replace("'", "''"));
                if (dvLoginInfo.Count == 0)
                {
                    // Rows whose login has no match are skipped, so their new columns stay DBNull
                    // rather than empty strings.
                    continue;
                }
                string employeeNCodeID = dvLoginInfo[0].Row["EmployeeNCodeID"].ToString();
                bool fitFindEmployee = employeeNCodeID != "";
                // An empty employee ID falls back to 0, so the filter expression stays valid and
                // finds no code item.
                dvNCodeItem.RowFilter = string.Format("NCodeItemID = {0}", fitFindEmployee ? employeeNCodeID : "0");
                if (dvNCodeItem.Count > 0)
                {
                    drRecord["MakeBillEmpNCodeName"] = dvNCodeItem[0]["NCodeName"].ToString();
                    drRecord["MakeBillEmpPhoneNumber"] = dvNCodeItem[0]["PhoneNumber"].ToString();
                    drRecord["MakeBillEmpMobilePhoneNo"] = dvNCodeItem[0]["MobilePhoneNo"].ToString();
                }
                else
                {
                    drRecord["MakeBillEmpNCodeName"] = "";
                    drRecord["MakeBillEmpPhoneNumber"] = "";
                    drRecord["MakeBillEmpMobilePhoneNo"] = "";
                }
            }
            // Accepting changes marks the filled-in values as the rows' unchanged state.
            dtRecord.AcceptChanges();//接受

            // After this call, the prepared table is registered under the report's first data
            // name.
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(e);

            //第二步：将数据源信息传递给报表预览窗体
            e.ReportParms.AddDataSource(e.ReportParms.GetDataName(0), null, dtRecord, null);

            App.TableMapping.TableBizObjMapper.EnsureTableBizObj(e, dtRecord);
        }
    }
}
