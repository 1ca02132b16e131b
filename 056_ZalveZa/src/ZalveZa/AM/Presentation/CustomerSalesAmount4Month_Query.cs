/*
 * Runs a paged query of customer sales amounts by month, tightening the grid filter with customer,
 * employee and region data permissions and the field filter with a document-status condition
 * chosen by the criteria's statistics-date option. After the base class loads a page, it appends a
 * totals row that sums every decimal column and is marked with _RowType "99". For business object
 * 10044 it also fills MobilePhoneNo by fetching phone numbers for all listed customers in one
 * call. Both query overrides fill the ddz criteria from AdapterCriteria on first use, and the
 * SetMSChart action opens chart settings and then runs the query again.
 */
using System;
using System.Globalization;
using System.Data;
using ZalveZa.Presentation;
using System.Windows.Forms;
using ZalveZa.IUI;
using ZalveZa.BaseType;
using ZalveZa.AM.Adapter;
using ZalveZa.AM.Report;
using ZalveZa.UIBase.HighSpeedProcessing;
using ZalveZa.Helper;
using ZalveZa.UIBase_Perm;
using ZalveZa.Data;

namespace ZalveZa.AM.Presentation
{
    /// <summary>
    /// 客户金额统计（月份）
    /// </summary>
    public partial class CustomerSalesAmount4Month_Query : PresentationQuery
    {
        public CustomerSalesAmount4Month_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// Rebuilds the query arguments with the extra permission and status conditions, then hands
        /// them to the base query.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // Filled on first use so either override can run first.
            if (ddz == null)
                ddz = AdapterCriteria as CustomerSalesAmount4Month_Criteria;

            string w = e.FieldsCriteria as string;
            string g = e.GridCriteria as string;
            int pi = e.ToPageIndex;
            bool tfp = e.ToFirstPage;
            bool tfpp = e.ToLastPage;

            // Permission filters apply only when customer data permission is switched on for the
            // application.
            if (ZalveZa.AppShop.ApplicationPermission.App_CustomerDataPermission)
            {
                string tempCustomerWhere = string.Empty;
                string empWhere = string.Empty;
                string tempresult = string.Empty; //区域
                bool tempemps = false;
                bool IsContainNulEmp = false;
                bool isContainNulRegion = false;
                CustomerDataPermission.CDP4CustomerData_Get(ZalveZa.UIBase_Perm.DataPermissionType.BizOwnCO, out tempCustomerWhere, out tempemps);
                EmployeeDataPermission.CDP4EmployeeData_Get(out empWhere, out IsContainNulEmp);//权限
                ZalveZa.UIBase_Perm.RegionDataPermission.CDP4RegionData_Get(out tempresult, out isContainNulRegion);//权限

                // Each permission filter is joined with "and", and the filter built so far is
                // wrapped in parentheses so an "or" inside it stays grouped; for example "A or B"
                // becomes "(A or B) and CustomerNCodeID in (1,2)". A true flag from the permission
                // call skips that filter.
                if (!tempemps && !string.IsNullOrWhiteSpace(tempCustomerWhere))
                {
                    if (g != "")
                        g = "(" + g + ") and ";
                    g = g + "CustomerNCodeID in (" + tempCustomerWhere + ")";
                }

                if (!IsContainNulEmp && !string.IsNullOrWhiteSpace(empWhere))
                {
                    if (g != "")
                        g = "(" + g + ") and ";
                    g = g + " CustomerEmpNCodeID in (" + empWhere + ")";
                }

                if (!isContainNulRegion && !string.IsNullOrWhiteSpace(tempresult))
                {
                    if (g != "")
                        g = "(" + g + ") and ";
                    g = g + " RegionNCodeID in (" + tempresult + ")";
                }
            }

            string statusWhere = "";
            int statisticsDateBy = (ddz as CustomerSalesAmount4Month_Criteria).StatisticsDateBy;
            // Options 2 to 6 each require one status column; any other value adds no status
            // condition.
            switch (statisticsDateBy)
            {
                case 2:
                    statusWhere = "BillVersionDone=1";
                    break;
                case 3:
                    statusWhere = "IsAllowProduce=1";
                    break;
                case 4:
                    statusWhere = "ApproveStatus=2";
                    break;
                case 5:
                    statusWhere = "IsAllowOutStock=1";
                    break;
                case 6:
                    statusWhere = "InvoiceDispatchStatus=2";
                    break;
            }

            if (statusWhere != "")
            {
                // The status condition is appended after " and " without parentheses; for example
                // w "X" with option 4 becomes "X and ApproveStatus=2".
                if (w != "")
                    w = w + " and ";
                w = w + statusWhere; //查询的条件
            }

            // New arguments carry the changed w and g along with the original paging values.
            PerformQueryEventArgs newArgs
                = new PerformQueryEventArgs(w, g, pi, tfp, tfpp);
            base.OnPerformQuery(newArgs);
        }

        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            // The base call runs first so the page data is loaded before the totals row is built.
            base.OnHandleQueryResult(args);

            if (ddz == null)
                ddz = AdapterCriteria as CustomerSalesAmount4Month_Criteria;

            DataView dv = args.ResultData;
            DataView spOutData = args.SPOutData;
            int pageIndex = args.ToPageIndex;
            int pageTotalCount = args.PageTotalCount;

            DataTable dt = dv.Table;
            // Both columns are added only when absent, so running this handler again on the same
            // table does not throw.
            if (!dt.Columns.Contains("_RowType"))
            {
                dt.Columns.Add("_RowType");
            }
            if (!dt.Columns.Contains("MobilePhoneNo"))
            {
                dt.Columns.Add("MobilePhoneNo", typeof(string));
            }
            // An empty result gets one blank row before the totals row is added.
            if (dt.Rows.Count == 0)
            {
                dt.Rows.Add(dt.NewRow());
            }

            string customerId = "";//用于装载客户编号的字符串
            DataTable customer = null;//装载客户信息
            if (BizObjID == 10044)
            {
                // Collects only ids that parse as numbers into a comma list, so ids 12, empty and
                // 15 give "12,15".
                for (int i = 0; i < dv.Count; i++)
                {
                    object rowCustomerId = dt.Rows[i]["CustomerNCodeID"];
                    decimal parsedId;
                    if (rowCustomerId != DBNull.Value && rowCustomerId.ToString() != ""
                        && decimal.TryParse(rowCustomerId.ToString(), NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out parsedId))
                    {
                        if (customerId != "")
                            customerId = customerId + ",";
                        customerId = customerId + rowCustomerId;
                    }
                }

                int customLength = 0;
                CYSAREX.Data.Contants.enDataProxyError proxyError = CYSAREX.Data.Contants.enDataProxyError.None;
                string InfoMsg = "";
                string sqlWhere = "NCodeItemID in (" + customerId + ")";//查询客户的条件
                // The remote lookup is skipped when no usable id was found, which also leaves
                // customer null.
                if (customerId != "")
                {
                    // Fetches only the id and phone columns in one page call; ParseDBReturn
                    // handles the returned length, error code and message.
                    customer = WSSynCaller.GetOnePage(false, 31101, "NCodeItemID, MobilePhoneNo", sqlWhere, ref customLength, ref proxyError, ref InfoMsg).ToTable();
                    WinFunction.ParseDBReturn(customLength, proxyError, InfoMsg);
                }
            }

            // The totals row is created apart from the table and only added after the loop, so it
            // is never summed into itself.
            DataRow row = dt.NewRow();
            for (int i = 0; i < dv.Count; i++)
            {
                for (int colConut = 0; colConut < dt.Columns.Count; colConut++)
                {
                    DataColumn column = dt.Columns[colConut];
                    if (column.DataType == typeof(decimal))
                    {
                        string columnName = column.ColumnName;
                        // A null value counts as zero, and so does the still-empty total on the
                        // first pass; values 100, null and 50 give 150.
                        decimal total = row[columnName] != DBNull.Value ? Convert.ToDecimal(row[columnName]) : decimal.Zero;
                        decimal tmpValue = dv[i][columnName] != DBNull.Value ? Convert.ToDecimal(dv[i][columnName]) : decimal.Zero;
                        row[columnName] = total + tmpValue;
                    }
                }

                // A non-empty id list means the customer table was fetched.
                if (customerId != "")
                {
                    string rowCustomerId = dt.Rows[i]["CustomerNCodeID"].ToString();
                    if (rowCustomerId != "")
                    {
                        // Copies the phone of the first matching customer; with no match,
                        // MobilePhoneNo stays empty.
                        DataRow[] tmpRow = customer.Select("NCodeItemID=" + rowCustomerId);
                        if (tmpRow.Length != 0)
                        {
                            dt.Rows[i]["MobilePhoneNo"] = tmpRow[0]["MobilePhoneNo"];
                        }
                    }
                }
            }

            string totalColumnName = "";
            if (PageParms.ContainsKey("_BizObjID") && PageParms["_BizObjID"] != null)
            {
                int gistValue = (ddz as CustomerSalesAmount4Month_Criteria).SalesMonthCollectionGistValue();
                int pageBizObjID = Convert.ToInt32(PageParms["_BizObjID"]);
                // Only business objects 10044 and 10052 get a label column: the region name when
                // the grouping value is 3, otherwise the customer name.
                if (pageBizObjID == 10044 || pageBizObjID == 10052)
                {
                    if (gistValue == 3)
                        totalColumnName = "RegionNCodeName";
                    else
                        totalColumnName = "CustomerNCodeName";
                }
            }
            // Other business objects name no label column, and their totals row goes unlabelled.
            if (totalColumnName != "")
                row[totalColumnName] = "合计";
            // Marks the appended row as the totals row.
            row["_RowType"] = "99";
            dt.Rows.Add(row);

            // Writes the values back so the caller sees the page data with its new totals row and
            // the original paging values.
            args.ResultData = dv;
            args.SPOutData = spOutData;
            args.ToPageIndex = pageIndex;
            args.PageTotalCount = pageTotalCount;
        }

        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);
            // After the chart settings dialog, the query runs again.
            if (strAction == "SetMSChart")
            {
                RequestPage.ShowDialogPage(new ChartSetting(BizObjID));
                PerformQuery();
            }
        }

    }
}
