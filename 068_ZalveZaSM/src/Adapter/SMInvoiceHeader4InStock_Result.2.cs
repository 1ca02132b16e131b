/*
 * Loads the customers for a customer drop-down list on the in-stock invoice result page and keeps
 * the filter text that list adds to queries. GetCustomerListViewData builds a where clause from
 * the user's customer and employee data permissions. It then fetches the matching active customers
 * into a table and returns the region and customer column layout for the list.
 * CustomerListViewCriteria lets one query use a filter passed in for that call, and otherwise
 * falls back on the list view's own filter string.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.Adapter;
using ZalveZa.AppShop;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.SM.Controls;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// 
    /// </summary>
    public partial class SMInvoiceHeader4InStock_Result : ItemAttribQueryPage_PermResult
    {
        public SMInvoiceHeader4InStock_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            // Double-clicking a row opens that row's invoice; see grdMain_CellDoubleClick.
            grdMain.CellDoubleClick += grdMain_CellDoubleClick;
        }
        #region 下拉框数据

        /// <summary>
        /// Rebuilt from each result set in OnGridSetDataSource, which also reads its IsAllBill
        /// flag.
        /// </summary>
        CustomerListView customerListView = new CustomerListView();

        private ListView lvCustomer;

        /// <summary>
        /// Set to the trimmed Tag of the item picked in lvCustomer before a new query runs.
        /// </summary>
        private string sSelectedCustomerID;

        #region 查询下拉;

        /// <summary>
        /// 客户下拉框可以筛选字段
        /// </summary>
        public string CustomerListViewCriteria
        {
            // An empty backing field means no one-off filter is set, so the list view's current
            // filter is used instead.
            get
            {
                if (CustomerListViewCriteria_ == "")
                {
                    return customerListView.CriterialFilterString;
                }
                return CustomerListViewCriteria_;
            }
            set
            {
                CustomerListViewCriteria_ = value;
            }
        }
        #endregion

        private List<Controls.CustomerListViewModel.ListViewColumns> GetCustomerListViewData(out DataTable dtData)
        {
            string sPermissionFilter = "";
            // Permission filtering applies only when customer data permission is switched on;
            // otherwise only the forbidden flag filters the list.
            if (ApplicationPermission.App_CustomerDataPermission)
            {
                string sEmployeeIDs = "";
                string sCondition = string.Empty;
                string sCustomerIDs = null;
                bool bAllCustomer = false;
                bool bAllEmployee = false;
                CustomerDataPermission.CDP4CustomerData_Get(default(DataPermissionType), out sCustomerIDs, out bAllCustomer);
                EmployeeDataPermission.CDP4EmployeeData_Get(out sEmployeeIDs, out bAllEmployee);
                // A customer restriction is added only when the user is not allowed all customers
                // and the ID list is not empty; an empty list leaves customers unrestricted.
                if (!bAllCustomer && sCustomerIDs != "")
                {
                    if (sCondition != "")
                    {
                        sCondition = "(" + sCondition + ") and ";
                    }
                    sCondition = sCondition + "NCodeItemID in (" + sCustomerIDs + ")";
                }
                // Employee IDs are joined with "and", so both limits must hold. With customers
                // "1,2" and employees "7" the filter becomes NCodeItemID in (1,2) and
                // CustomerEmpNCodeID in (7).
                if (!bAllEmployee && sEmployeeIDs != "")
                {
                    if (sCondition != "")
                    {
                        sCondition += " and ";
                    }
                    sCondition = sCondition + " CustomerEmpNCodeID in (" + sEmployeeIDs + ")";
                }
                if (!string.IsNullOrWhiteSpace(sCondition))
                {
                    sPermissionFilter = sCondition;
                }
            }

            int iReturnValue = 0;
            enDataProxyError proxyError = default(enDataProxyError);
            string sErrorMessage = "";
            // Forbidden customers are always excluded; the permission filter, if any, is appended
            // after "and".
            string sWhere = "NCodeForbidden = 0";
            if (sPermissionFilter != "")
            {
                if (sWhere != "")
                {
                    sWhere += " and ";
                }
                sWhere += sPermissionFilter;
            }
            DataView dvCustomer = WSSynCaller.GetOnePage(false, 31100, sWhere, ref iReturnValue, ref proxyError, ref sErrorMessage);
            // Hands a non-zero return value or proxy error to the shared helper before the view is
            // used.
            WinFunction.ParseDBReturn(iReturnValue, proxyError, sErrorMessage);
            dtData = dvCustomer.ToTable();

            // Two display columns in this order: region at 75 pixels, then customer name at 100
            // pixels, both left aligned.
            List<Controls.CustomerListViewModel.ListViewColumns> lstColumns = new List<Controls.CustomerListViewModel.ListViewColumns>();
            Controls.CustomerListViewModel.ListViewColumns column = new Controls.CustomerListViewModel.ListViewColumns("RegionNCodeName");
            column.ColumnName = "客户区域";
            column.Width = 75;
            column.Alignment = HorizontalAlignment.Left;
            lstColumns.Add(column);
            column = new Controls.CustomerListViewModel.ListViewColumns("NCodeName");
            column.ColumnName = "客户";
            column.Width = 100;
            column.Alignment = HorizontalAlignment.Left;
            lstColumns.Add(column);
            return lstColumns;
        }
        #endregion
    }
}
