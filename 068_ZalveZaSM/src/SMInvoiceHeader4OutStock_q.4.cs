/*
 * Defines a permission-aware query form for invoice headers tied to outgoing stock. It reports its
 * query layout, result adapter and button adapter types to the UIQueryPerm base, and builds those
 * objects when the base asks for them. ShowListView builds a customer lookup. It turns the user's
 * customer-class, account-manager and region data permissions into a SQL-style filter, fetches one
 * page of non-forbidden customers and describes two list columns. Dispose releases designer
 * components and then calls DoDispose.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZENROVIO.Base;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.SM.Presentation;

namespace ZalveZa.SM
{
    public class SMInvoiceHeader4OutStock_q : UIQueryPerm
    {
        /// <summary>
        /// 显示抬头
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private List<SM.Controls.CustomerListViewModel.ListViewColumns> ShowListView(out DataTable dt)
        {
            //检查权限
            string strCustRegion = "";
            // Filters are built only when customer data permission checking is on for the
            // application. Otherwise strCustRegion stays empty and all non-forbidden customers are
            // queried.
            if (ZalveZa.AppShop.ApplicationPermission.App_CustomerDataPermission)
            {
                string strCustomerClass = "";           //客户类别
                string strEmployeeID = string.Empty;    //客户经理
                string strRegion = "";                  //客户区域

                // A true flag or an empty list leaves that dimension unrestricted. A clause is
                // added only when the flag is false and the list is non-empty.
                bool blnCustomerClass = false;          //客户类别
                bool blnEmployeeID = false;             //客户经理
                bool blnRegionID = false;               //客户区域

                //客户类别
                ZalveZa.UIBase_Perm.CustomerDataPermission.CDP4CustomerData_Get(ZalveZa.UIBase_Perm.DataPermissionType.CustomerType, out strCustomerClass, out blnCustomerClass);
                //客户经理
                ZalveZa.UIBase_Perm.EmployeeDataPermission.CDP4EmployeeData_Get(out strEmployeeID, out blnEmployeeID);
                //客户区域
                ZalveZa.UIBase_Perm.RegionDataPermission.CDP4RegionData_Get(out strRegion, out blnRegionID);

                // 客户分类
                if (!blnCustomerClass && strCustomerClass != "")
                {
                    if (strCustRegion != "")
                    {
                        strCustRegion = "(" + strCustRegion + ") and ";
                    }
                    // Each permission getter returns an ID list that is pasted straight into an in
                    // (...) clause, so a class list of 3,7 yields NCodeItemID in (3,7).
                    strCustRegion += "NCodeItemID in (" + strCustomerClass + ")";
                }

                // 客户经理
                if (!blnEmployeeID && strEmployeeID != "")
                {
                    // Later clauses are joined with and, so a user limited to class 3 and manager
                    // 5 gets NCodeItemID in (3) and CustomerEmpNCodeID in (5).
                    if (strCustRegion != "")
                    {
                        strCustRegion += " and ";
                    }
                    strCustRegion += " CustomerEmpNCodeID in (" + strEmployeeID + ")";
                }

                // 客户区域
                if (!blnRegionID && !string.IsNullOrWhiteSpace(strRegion))
                {
                    // Region is tested with IsNullOrWhiteSpace, so a whitespace-only list also
                    // leaves region unfiltered, unlike the other two checks.
                    if (strCustRegion != "")
                    {
                        strCustRegion += " and ";
                    }
                    strCustRegion += " RegionNCodeID in (" + strRegion + ")";
                }
            }

            int num = 0;
            CYSAREX.Data.Contants.enDataProxyError error_cde = 0;
            string error_message = "";
            // The base condition excludes forbidden customers, and any permission filter is
            // appended with and, giving for example NCodeForbidden = 0 and NCodeItemID in (3,7).
            string cond = "NCodeForbidden = 0";
            if (strCustRegion != "")
            {
                if (cond != "")
                {
                    cond += " and ";
                }
                cond += strCustRegion;
            }
            // Fetches a single page from source 31100 with the assembled condition, and num,
            // error_cde and error_message are filled by reference.
            DataView dv =
                ZalveZa.Data.WSSynCaller.GetOnePage(false, 31100, cond, ref num, ref error_cde, ref error_message);

            // The returned status goes to ParseDBReturn before dv is converted into a table.
            WinFunction.ParseDBReturn(num, error_cde, error_message);

            // dt hands the fetched rows back to the caller, while the return value only describes
            // how to display them.
            dt = dv.ToTable();

            List<SM.Controls.CustomerListViewModel.ListViewColumns> vh_customer =
                new List<SM.Controls.CustomerListViewModel.ListViewColumns>();
            // Each column is keyed by a data field, here RegionNCodeName then NCodeName, with
            // headings for customer region and customer at widths 75 and 100.
            SM.Controls.CustomerListViewModel.ListViewColumns hc =
                new SM.Controls.CustomerListViewModel.ListViewColumns("RegionNCodeName");
            hc.ColumnName = "客户区域";
            hc.Width = 75;
            hc.Alignment = HorizontalAlignment.Left;
            vh_customer.Add(hc);

            hc = new SM.Controls.CustomerListViewModel.ListViewColumns("NCodeName");
            hc.ColumnName = "客户";
            hc.Width = 100;
            hc.Alignment = HorizontalAlignment.Left;
            vh_customer.Add(hc);
            return vh_customer;
        }

        /// <summary>
        /// UIQuery的数据查,的Type
        /// </summary>
        protected override Type PresentationQueryType
        {
            get
            {
                return typeof(Presentation.SMInvoiceHeader4OutStock_Query);
            }
        }

        /// <summary>
        /// UIQuery的数据查,的Type
        /// </summary>
        protected override Type AdapterResultType
        {
            get
            {
                return typeof(Adapter.SMInvoiceHeader4OutStock_Result);
            }
        }

        /// <summary>
        /// UIQuery的数据操作,的Type
        /// </summary>
        protected override Type AdapterButtonType
        {
            get
            {
                return typeof(Adapter.SMInvoiceHeader4OutStock_Button);
            }
        }

        /// <summary>
        /// 获取UIQuery的数据查询设置
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            // The result adapter gets the main grid, this form and several form fields, and is
            // also stored in AdapterResult so the base class can reach it.
            AdapterResult
                = new Adapter.SMInvoiceHeader4OutStock_Result(this.grdMain, strInvoiceNCodeIDList, strOutStockInovoiceMethModeData, strOutStockDiscountModeData, this, fieldvalues,cusquery);
            return AdapterResult;
        }

        /// <summary>
        /// 获取UIQuery的界面布局
        /// </summary>
        /// <returns></returns>
        protected override PresentationQuery OnGetPresentationQuery()
        {
            // The query layout is built from the start-up parameters and the controls inside the
            // condition group box.
            PresentationQuery = new Presentation.SMInvoiceHeader4OutStock_Query(this.StartUpParams, this.gbxCondition.Controls);
            return PresentationQuery;
        }

        /// <summary>
        /// 获取UIQuery的增删改操作
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override IAdapterButton OnGetAdapterButton(UIOpenButtonEventArgs e)
        {
            // The as cast yields null if GetER returns anything other than an
            // SMInvoiceHeader4OutStock_Button.
            AdapterButton = WinFunction.GetER(this, e) as
                                Adapter.SMInvoiceHeader4OutStock_Button;
            return AdapterButton;
        }

        /// <summary>
        /// ShowMainPage
        /// </summary>
        /// <param name="ipage"></param>
        public void ShowMainPage(IPageApp ipage)
        {
            ERPToolStripMenuItem[] om = tsbInsertHelperItem();
            // Shows the page in the currently selected tab, cast to SMTab, passing true as the
            // third argument.
            ShowMainPage(TSMaintabControlEx1.SelectedTab as SMTab, ipage, true);
        }

        /// <summary>
        /// 释放内存
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // DoDispose runs whether or not disposing is true, after the component container is
            // released.
            DoDispose(disposing);
        }
    }
}
