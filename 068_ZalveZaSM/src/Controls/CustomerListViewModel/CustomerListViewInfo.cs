/*
 * Builds a customer list for a bill list view and ranks each customer by how many bills they have.
 * A bill-info dictionary must first be assigned through DictBillInfo. GetCurrentModelCustomer maps
 * a view type to the table stored under "HeaderBill" or "DetailBill", picks a bill-type name, and
 * passes a copy of that table to GetCustomer. GetCustomer collects customer IDs and per-customer
 * bill counts, builds a filter for leaf customers and narrows it with the user's customer,
 * employee, department and region data rights when customer data permission is on. It then queries
 * the customer view, fills a CurrentBillNum column and returns a sorted table.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    public class CustomerListViewInfo
    {
        /// <summary>
        /// Static state shared by every caller. It starts empty, so each mapped case in
        /// GetCurrentModelCustomer throws KeyNotFoundException until a dictionary holding the
        /// needed key has been assigned.
        /// </summary>
        static Dictionary<string, System.Data.DataTable> _dictBillInfo = new Dictionary<string, System.Data.DataTable>();

        /// <summary>
        /// Set-only: it replaces the whole dictionary reference rather than merging into it, and
        /// only the methods in this class read the field.
        /// </summary>
        public static Dictionary<string, System.Data.DataTable> DictBillInfo
        {
            set { _dictBillInfo = value; }         
        }
        /// <summary>
        /// 获取供应商列表
        /// </summary>
        /// <param name="mCustomerListViewType">供应商信息显示类型</param>
        /// <returns></returns>
        public static System.Data.DataTable GetCurrentModelCustomer(CustomerListViewType mCustomerListViewType)
        {
            // Order, subscription, return, approval, create and gathering types read the header
            // table. PMC, production, in-stock and print types read the detail table. The third
            // argument is true for the two approval types and AddBill, so those list every leaf
            // customer rather than only customers that have bills.
            switch (mCustomerListViewType)
            {
                case CustomerListViewType.OutStock:
                case CustomerListViewType.OutStockPlan:
                case CustomerListViewType.OutStockFinish:
                case CustomerListViewType.OutStockFact:
                case CustomerListViewType.OutStockFactNew:
                case CustomerListViewType.OutStockList:
                    return GetCustomer(_dictBillInfo["HeaderBill"].Copy(), "OutStockBill", false);
                case CustomerListViewType.PMCBill:
                    return GetCustomer(_dictBillInfo["DetailBill"].Copy(), "PMCBill", false);
                case CustomerListViewType.ProductProcess:
                    return GetCustomer(_dictBillInfo["DetailBill"].Copy(), "ProductProcessBill", false);
                case CustomerListViewType.Subscription:
                    return GetCustomer(_dictBillInfo["HeaderBill"].Copy(), "ReceiveBill", false);
                case CustomerListViewType.Return:
                    return GetCustomer(_dictBillInfo["HeaderBill"].Copy(), "ReturnBill", false);
                case CustomerListViewType.Bill4ManagerApprove:
                    return GetCustomer(_dictBillInfo["HeaderBill"].Copy(), "ManagerApprove", true);
                case CustomerListViewType.Bill4PriceApprove:
                    return GetCustomer(_dictBillInfo["HeaderBill"].Copy(), "PriceApprove", true);
                case CustomerListViewType.AddBill:
                    return GetCustomer(_dictBillInfo["HeaderBill"].Copy(), "CreateBill", true);
                case CustomerListViewType.Gathering:
                    return GetCustomer(_dictBillInfo["HeaderBill"].Copy(), "GatheringBill", false);
                case CustomerListViewType.InStock:
                    return GetCustomer(_dictBillInfo["DetailBill"].Copy(), "InStockBill", false);
                case CustomerListViewType.Print:
                    return GetCustomer(_dictBillInfo["DetailBill"].Copy(), "CalculateBill", false);
                default:
                    // Any view type not mapped above returns null, so callers must handle a null
                    // table.
                    return null;
            }
        }
        /// <summary>
        /// 获取供应商列表
        /// </summary>
        /// <param name="dtBillInfo">单据信息</param>
        /// <param name="strBillTypeName">供应商信息显示类型</param>
        /// <param name="bolIsReadAll">是否读取全部</param>
        /// <returns></returns>
        public static System.Data.DataTable GetCustomer(System.Data.DataTable dtBillInfo, string strBillTypeName,
            bool bolIsReadAll)
        {
            // Stays null on the row-scanning branch; the counting loop further down relies on that
            // to skip the nested-bill path.
            System.Data.DataRow[] dtr = null;
            var strNCodeItemIDs = "";
            Dictionary<string, int> dict = new Dictionary<string, int>();
            // Only these exact names, or an empty name, count bills by scanning rows. Any other
            // name is looked up as a summary row by BillTypeName.
            if (strBillTypeName == "ProductProcess" || strBillTypeName == "OutStock" ||
                strBillTypeName == "OutStockPlan" || strBillTypeName == "OutStockFact" ||
                strBillTypeName == "")
            {
                //计算每个供应商的单据数量..
                foreach (System.Data.DataRow row in dtBillInfo.Rows)
                {
                    // Example: rows with CustomerNCodeID 5, 7, 5 and one blank give
                    // strNCodeItemIDs "5,7,5" and dict {5:2, 7:1}; the blank row is skipped.
                    var strCustomerNCodeID = row["CustomerNCodeID"].ToString();
                    if (strCustomerNCodeID == "")
                        continue;
                    if (strNCodeItemIDs != "")
                    {
                        strNCodeItemIDs += ",";
                    }
                    strNCodeItemIDs += strCustomerNCodeID;
                    if (!dict.ContainsKey(strCustomerNCodeID))
                    {
                        dict.Add(strCustomerNCodeID, 1);
                        continue;
                    }
                    dict[strCustomerNCodeID] = dict[strCustomerNCodeID] + 1;
                }
            }
            else
            {
                // Only the first matching summary row is used; if nothing matches, the ID list
                // stays empty and dict stays empty.
                dtr = dtBillInfo.Select(("BillTypeName='" + strBillTypeName) + "'");
                if (dtr.Length != 0)
                {
                    // CustomerNCodeIDStr is used as a ready-made comma-separated ID list.
                    strNCodeItemIDs = (dtr[0])["CustomerNCodeIDStr"].ToString();
                    var strCustomerBillCount = (dtr[0])["CustomerBillCount"].ToString();
                    if (strCustomerBillCount != "")
                    {
                        // Entries are separated by ';', each shaped "[id,count]". Example:
                        // "[5,2];[7,1];" gives dict {5:2, 7:1}, and the trailing empty entry is
                        // skipped. A repeated id keeps its first count, an entry without a comma
                        // throws IndexOutOfRangeException, and a non-numeric count throws
                        // FormatException.
                        string[] billCounts = strCustomerBillCount.Split(';');
                        for (int i = 0; i < billCounts.Length; i++)
                        {
                            var strBillCount = billCounts[i];
                            if (strBillCount == "")
                                continue;
                            var strKey = strBillCount.Split(',')[0].Replace("[", "");
                            var strCount = strBillCount.Split(',')[1].Replace("]", "");
                            if (!dict.ContainsKey(strKey))
                            {
                                dict.Add(strKey, Convert.ToInt32(strCount));
                            }
                        }
                    }
                }
            }
            // With no collected IDs the list becomes "0", which keeps the in-list below from being
            // empty.
            if (strNCodeItemIDs == "")
            {
                strNCodeItemIDs = "0";
            }
            var strWhere = string.Empty;
            // Read-all drops the ID restriction, so every leaf customer is listed whether or not
            // it has bills.
            if (bolIsReadAll)
            {
                strWhere = "NCodeIsLeaf = 1";
            }
            else
            {
                strWhere = "NCodeItemID in (" + strNCodeItemIDs + ") and NCodeIsLeaf = 1";
            }
            //单据表的过滤条件
            var strBillWhere = string.Empty;
            //客户表的权限条件
            var strWhere2 = string.Empty;
            var strCustomerIds = string.Empty;
            var strEmployeeNCodeIDs = "";
            var strDepartmentNCodeIDs = string.Empty;
            var strRegionNCodeIDs = string.Empty;
            #region 设置供应商可见权限
            // This block runs only when the application-wide flag is on. Otherwise strBillWhere
            // stays empty and the counts come from dict.
            if (ZalveZa.AppShop.ApplicationPermission.App_CustomerDataPermission)
            {
                bool bolIsReadAll2;
                ZalveZa.UIBase_Perm.CustomerDataPermission.CDP4CustomerData_Get(ZalveZa.UIBase_Perm.DataPermissionType.BigBill, out strCustomerIds, out bolIsReadAll2);
                bool bolIsReadAllEmployee;
                ZalveZa.UIBase_Perm.EmployeeDataPermission.CDP4EmployeeData_Get(out strEmployeeNCodeIDs, out bolIsReadAllEmployee);
                bool bolIsReadAll1;
                ZalveZa.UIBase_Perm.DepartmentDataPermission.CDP4DepartmentData_Get(out strDepartmentNCodeIDs, out bolIsReadAll1);
                bool bolIsReadAll3;
                ZalveZa.UIBase_Perm.RegionDataPermission.CDP4RegionData_Get(out strRegionNCodeIDs, out bolIsReadAll3);

                // Each right adds a clause only when the user lacks read-all for it and received a
                // non-empty list. Each clause goes both to the customer filter (strWhere2) and to
                // the bill filter (strBillWhere); here the customer table is matched on
                // NCodeItemID and the bills on CustomerNCodeID.
                if (!bolIsReadAll2 && strCustomerIds != "")
                {
                    if (strWhere2 != "")
                    {
                        strWhere2 = "(" + strWhere2 + ") and ";
                    }
                    strWhere2 = strWhere2 + "NCodeItemID in (" + strCustomerIds + ")";
                    if (strBillWhere != "")
                    {
                        strBillWhere = "(" + strBillWhere + ") and ";
                    }
                    strBillWhere = strBillWhere + "CustomerNCodeID in (" + strCustomerIds + ")";
                }
                // Employee rights match the customer's CustomerEmpNCodeID and the bill's
                // MarkUserNCodeID. Later clauses are joined with a plain " and ", which is fine
                // because each one is a single in-list.
                if (!bolIsReadAllEmployee && strEmployeeNCodeIDs != "")
                {
                    if (strWhere2 != "")
                    {
                        strWhere2 = strWhere2 + " and ";
                    }
                    strWhere2 = strWhere2 + " CustomerEmpNCodeID in (" + strEmployeeNCodeIDs + ")";
                    if (strBillWhere != "")
                    {
                        strBillWhere = strBillWhere + " and ";
                    }
                    strBillWhere = strBillWhere + " MarkUserNCodeID in (" + strEmployeeNCodeIDs + ")";
                }
                //获取该用户的部门信息,并加入查询的关键信息中..
                if (!bolIsReadAll1 && !string.IsNullOrWhiteSpace(strDepartmentNCodeIDs))
                {
                    if (strWhere2 != "")
                    {
                        strWhere2 = strWhere2 + " and ";
                    }
                    strWhere2 = strWhere2 + " DepartmentNCodeID in (" + strDepartmentNCodeIDs + ")";
                    if (strBillWhere != "")
                    {
                        strBillWhere = strBillWhere + " and ";
                    }
                    strBillWhere = strBillWhere + " DepartmentNCodeID in (" + strDepartmentNCodeIDs + ")";
                }
                //获取该用户的区域信息,并加入查询的关键信息中..
                if (!bolIsReadAll3 && !string.IsNullOrWhiteSpace(strRegionNCodeIDs))
                {
                    if (strWhere2 != "")
                    {
                        strWhere2 = strWhere2 + " and ";
                    }
                    strWhere2 = strWhere2 + " RegionNCodeID in (" + strRegionNCodeIDs + ")";
                    if (strBillWhere != "")
                    {
                        strBillWhere = strBillWhere + " and ";
                    }
                    strBillWhere = strBillWhere + " RegionNCodeID in (" + strRegionNCodeIDs + ")";
                }
                // When any right applies, the permission filter is added to the leaf and
                // bill-customer filter built above.
                if (!string.IsNullOrWhiteSpace(strWhere2))
                {
                    strWhere = "(" + strWhere + ") and (" + strWhere2 + ")";
                }
            }
            #endregion

            // strSql holds only the column list for the view query, and strWhere supplies the
            // filter.
            var strSql =
                "NCodeItemID,NCodeName,RegionNCodeName";
            System.Data.DataTable ctlCustomer = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(31101, strSql, strWhere).Table;
            // The column is added when it is missing so that every row can be ranked. Customers
            // that get no count keep DBNull.
            if (!ctlCustomer.Columns.Contains("CurrentBillNum"))
            {
                ctlCustomer.Columns.Add("CurrentBillNum", typeof(int));
            }
            foreach (System.Data.DataRow row in ctlCustomer.Rows)
            {
                // When rights produced a bill filter and a summary row was looked up, the count is
                // recomputed from that row's nested BillTable under the same rights. Example:
                // strBillWhere "CustomerNCodeID in (5,7)" and customer 7 give the filter
                // "CustomerNCodeID in (5,7) and CustomerNCodeID = 7", so only visible bills are
                // counted. The RowFilter on that table's DefaultView is overwritten for each
                // customer.
                if (ZalveZa.AppShop.ApplicationPermission.App_CustomerDataPermission &&
                    !string.IsNullOrWhiteSpace(strBillWhere) && dtr != null)
                {
                    // If no summary row matched, every customer is skipped and CurrentBillNum
                    // stays DBNull.
                    if (dtr.Length == 0)
                        continue;
                    System.Data.DataTable dtBillTable = (System.Data.DataTable)dtr[0]["BillTable"];
                    //计算每个供应商的单据数量..
                    dtBillTable.DefaultView.RowFilter = strBillWhere + " and CustomerNCodeID = " + row["NCodeItemID"];
                    System.Data.DataView dvBillTable = dtBillTable.DefaultView;
                    row["CurrentBillNum"] = dvBillTable.Count;
                    continue;
                }
                // Otherwise the count comes from dict, and customers missing from it keep DBNull.
                if (!dict.ContainsKey(row["NCodeItemID"].ToString()))
                    continue;
                row["CurrentBillNum"] = dict[row["NCodeItemID"].ToString()];
            }
            ctlCustomer.DefaultView.Sort = "CurrentBillNum desc,RegionNCodeName asc"; //根据客户单据数量排序;
            // ToTable copies the sorted view into a new table, so the returned rows are physically
            // in ranked order even for callers that ignore DefaultView.
            ctlCustomer = ctlCustomer.DefaultView.ToTable();
            return ctlCustomer;
        }

    }
}
