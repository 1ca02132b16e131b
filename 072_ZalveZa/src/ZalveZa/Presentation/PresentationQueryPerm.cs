/*
 * Narrows a query page's filter by the signed-in user's department and customer data permissions,
 * checks button permissions before actions, and records invoice print status. OnPerformQuery adds
 * "in (...)" conditions built from permission lists, keeps the combined field and grid filter in
 * filterCriteria for GetFilterCriteria, and hands rebuilt criteria to the base query.
 * BeforePerformAction looks up a button's operation code and stops the action by throwing when
 * verification denies it. SetPrintArgs fills parallel lists from the report data, which
 * InsertPrintReportStatus and SetPrintReportStatusByInvoice then turn into tables for two stored
 * procedure calls, so SetPrintArgs has to run before either of them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using ZalveZa.Adapter;
using ZalveZa.AppConfig;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.Presentation;
using ZalveZa.UIBase_Perm;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.Presentation
{
    public partial class PresentationQueryPerm : PresentationQuery
    {
        /// <summary>
        /// The flag becomes true only in the UINeedDataPermission handler below, and only while the
        /// application-wide customer data permission is switched on.
        /// </summary>
        internal bool IsDataPermissionGranted()
        {
            return isDataPermissionGranted;
        }

        /// <summary>
        /// Holds the PermissionType copied from the UINeedDataPermission event arguments, set
        /// together with the granted flag.
        /// </summary>
        internal int PermissionType
        {
            get { return permissionLevel; }
        }

        /// <summary>
        /// The value is the field criteria joined with the grid criteria and department list,
        /// captured before the customer, employee, region and department permission conditions are
        /// added. For BizObjID 303 it is not rebuilt and keeps its earlier value.
        /// </summary>
        internal string GetFilterCriteria()
        {
            return filterCriteria;
        }

        /// <summary>
        /// Grants data permission and records its level only when
        /// ApplicationPermission.App_CustomerDataPermission is true; otherwise the handler changes
        /// nothing.
        /// </summary>
        private void presentationQueryFrom_UINeedDataPermission(object sender, UINeedDataPermissionEventArgs e)
        {
            try
            {
                if (ApplicationPermission.App_CustomerDataPermission == true)
                {
                    isDataPermissionGranted = true;
                    permissionLevel = e.PermissionType;
                }
            }
            catch (Exception Ex)
            {
                // Any failure sets IsContinue to false so the sender stops instead of going on
                // with partial permission state.
                e.IsContinue = false;
                WinFunction.DealWithError(Ex);
            }
        }

        /// <summary>
        /// Each extra condition is appended with " and ". Example: field criteria "A=1", empty grid
        /// criteria and departmentCodeList "3,5" give grid criteria "DepartmentNCodeID in (3,5)"
        /// and filterCriteria "A=1 and DepartmentNCodeID in (3,5)".
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string strFieldsCriteria;
            string strGridCriteria;
            int iPageIndex;
            bool bolFirstPage, bolLastPage;

            string strCustomerCriteria;

            //客户权限
            bool bolAllCustomer;
            string strCustomerSQLIn;

            bool bolAllRelBill;
            string strRelBillSQLIn;

            bool bolAllEmployee;
            string strEmployeeSQLIn;

            bool bolAllRegion;
            string strRegionSQLIn;

            bool bolAllDep;
            string strDepSQLIn;

            int intBizObjID;
            DataTable dtResultConfig;

            strFieldsCriteria = e.FieldsCriteria;
            strGridCriteria = e.GridCriteria;
            iPageIndex = e.ToPageIndex;
            bolFirstPage = e.ToFirstPage;
            bolLastPage = e.ToLastPage;

            // BizObjID 303 skips every extra condition, so the base query receives the caller's
            // criteria unchanged.
            if (BizObjID != 303)
            {
                // "Null" and "All" are marker values rather than ID lists, so neither adds a
                // department clause.
                if (!string.IsNullOrEmpty(departmentCodeList) && departmentCodeList != "Null" && departmentCodeList != "All")
                {
                    if (strGridCriteria != "")
                        strGridCriteria = strGridCriteria + " and ";

                    strGridCriteria = strGridCriteria + "DepartmentNCodeID in (" + departmentCodeList + ")";
                }

                // filterCriteria is taken here, before the permission conditions further down, so
                // it never contains them.
                filterCriteria = strFieldsCriteria;
                if (strGridCriteria != "")
                {
                    if (filterCriteria != "")
                        filterCriteria = filterCriteria + " and ";

                    filterCriteria = filterCriteria + strGridCriteria;
                }

                if (ApplicationPermission.App_CustomerDataPermission == true)
                {
                    // The permission conditions are added only when the result configuration has a
                    // CustomerNCodeID or CustomerNCodeName field.
                    dtResultConfig = (DataTable)GetResultConfigData();
                    if (dtResultConfig.Select("FieldName='CustomerNCodeID' or FieldName='CustomerNCodeName'").Length > 0)
                    {
                        strCustomerCriteria = "";

                        // Each permission lookup returns an ID list for an SQL "in" clause plus a
                        // flag that means no restriction applies.
                        ZalveZa.UIBase_Perm.CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.CustomerQuery, out strCustomerSQLIn, out bolAllCustomer);
                        ZalveZa.UIBase_Perm.CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.RelBillQuery, out strRelBillSQLIn, out bolAllRelBill);
                        ZalveZa.UIBase_Perm.EmployeeDataPermission.CDP4EmployeeData_Get(out strEmployeeSQLIn, out bolAllEmployee);
                        ZalveZa.UIBase_Perm.RegionDataPermission.CDP4RegionData_Get(out strRegionSQLIn, out bolAllRegion);
                        ZalveZa.UIBase_Perm.DepartmentDataPermission.CDP4DepartmentData_Get(out strDepSQLIn, out bolAllDep);

                        // When all customers are allowed, both the customer list and the
                        // related-bill list are ignored; otherwise each non-empty list adds its
                        // own CustomerNCodeID clause, so a customer has to appear in both.
                        if (!bolAllCustomer)
                        {
                            if (strCustomerSQLIn != "")
                                strCustomerCriteria = "CustomerNCodeID in (" + strCustomerSQLIn + ")";

                            if (strRelBillSQLIn != "")
                            {
                                if (strCustomerCriteria != "")
                                    strCustomerCriteria = strCustomerCriteria + " and ";

                                strCustomerCriteria = strCustomerCriteria + "CustomerNCodeID in (" + strRelBillSQLIn + ")";
                            }
                        }

                        intBizObjID = BizObjID;
                        // An empty employee list adds no clause even when access is restricted;
                        // the region check below follows the same rule.
                        if (!bolAllEmployee && strEmployeeSQLIn != "")
                        {
                            if (strCustomerCriteria != "")
                                strCustomerCriteria = strCustomerCriteria + " and ";

                            // For BizObjID 10005 and 10008 the employee list is matched against
                            // MarkUserNCodeID instead of CustomerEmpNCodeID.
                            if (intBizObjID == 10005 || intBizObjID == 10008)
                            {
                                strCustomerCriteria = strCustomerCriteria + "MarkUserNCodeID in (" + strEmployeeSQLIn + ")";
                            }
                            else
                            {
                                strCustomerCriteria = strCustomerCriteria + "CustomerEmpNCodeID in (" + strEmployeeSQLIn + ")";
                            }
                        }

                        if (!bolAllRegion && strRegionSQLIn != "")
                        {
                            if (strCustomerCriteria != "")
                                strCustomerCriteria = strCustomerCriteria + " and ";

                            strCustomerCriteria = strCustomerCriteria + "RegionNCodeID in (" + strRegionSQLIn + ")";
                        }

                        // Department permission goes into the grid criteria rather than the
                        // customer criteria, and a whitespace-only list is treated as empty.
                        if (!bolAllDep && !string.IsNullOrWhiteSpace(strDepSQLIn))
                        {
                            if (strGridCriteria != "")
                                strGridCriteria = strGridCriteria + " and ";

                            strGridCriteria = strGridCriteria + " DepartmentNCodeID in (" + strDepSQLIn + ")";
                        }

                        // The combined customer, employee and region conditions are appended to
                        // the field criteria.
                        if (strCustomerCriteria != "")
                        {
                            if (strFieldsCriteria != "")
                                strFieldsCriteria = strFieldsCriteria + " and ";

                            strFieldsCriteria = strFieldsCriteria + strCustomerCriteria;
                        }
                    }
                }
            }

            // Only the two criteria strings change; page index and first/last page flags pass
            // through as received.
            PerformQueryEventArgs args = new PerformQueryEventArgs(strFieldsCriteria, strGridCriteria, iPageIndex, bolFirstPage, bolLastPage);
            base.OnPerformQuery(args);
        }

        /// <summary>
        /// The base check runs first and may already set IsCancel; the permission checks below run
        /// regardless.
        /// </summary>
        protected override void BeforePerformAction(string strAction, out bool IsCancel)
        {
            bool bHasPermission;
            string strErrMsg;
            DataRow[] drPermission;

            bHasPermission = true;
            strErrMsg = "";
            base.BeforePerformAction(strAction, out IsCancel);
            try
            {
                // The two report template configuration actions and GenReportTemp all require the
                // P_ReportTemplateConfig operation code.
                if (strAction == "ReportTemplateConfig1" || strAction == "ReportTemplateConfig2" || strAction == "GenReportTemp")
                {
                    ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("P_ReportTemplateConfig");
                }

                if (AdapterButton != null)
                {
                    // Finds the configured button whose MTButtonAction equals the action and whose
                    // ButtonOperationCode is not empty; only the first match is verified.
                    drPermission = ((AdapterButtonToolStrip)AdapterButton).ButtonConfigTable.Select("MTButtonAction='" + strAction + "' and ButtonOperationCode<>''");
                    // GenReportTemp skips the button-code check, leaving only the report template
                    // verification above.
                    if (!strAction.Equals("GenReportTemp"))
                    {
                        if (drPermission.Length > 0)
                        {
                            ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermission(drPermission[0]["ButtonOperationCode"].ToString().TrimEnd(), out bHasPermission, out strErrMsg);
                        }
                        else if (this.PageParms.ContainsKey("_BizObjID") && this.PageParms["_BizObjID"] != "")
                        {
                            string strButtonCode;
                            int intBizObjID;
                            intBizObjID = Convert.ToInt32(this.PageParms["_BizObjID"]);
                            ZalveZa.UIBase_Perm.PerformVerifyPermission pv = new ZalveZa.UIBase_Perm.PerformVerifyPermission();
                            strButtonCode = pv.GetButtonOperationCode(intBizObjID, strAction);
                            if (strButtonCode != "")
                            {
                                ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermission(strButtonCode, out bHasPermission, out strErrMsg);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception during the checks cancels the action and shows its message;
                // bHasPermission is still true unless a verification had already set it false.
                IsCancel = true;
                WinFunction.ShowNormalMessage(ex.Message);
            }

            // A denied permission shows the operation name from strErrMsg and then throws, so the
            // action is stopped by the exception rather than by IsCancel.
            if (bHasPermission == false)
            {
                WinFunction.ShowNormalMessage("该账户没有[" + strErrMsg + "]权限，操作被取消");
                throw new Exception("");
            }
        }

        /// <summary>
        /// Returns "" unless data call 1021700 finds exactly one row for the user. With
        /// HasAllDepartmentRight equal to 1 it returns "All"; otherwise it reads the departments of
        /// that row's PermissionDepartmentID through call 1021800 and joins their DepartmentNCodeID
        /// values, e.g. rows 4 and 9 give "4,9", or returns "Null" when there are none. These are
        /// the same markers OnPerformQuery skips.
        /// </summary>
        private string GetOrgAdmins(string strUserID)
        {
            string strAdmin;
            DataView dvResult;
            DataView dvOrgAdmin;
            int iErrorCode;
            CYSAREX.Data.Contants.enDataProxyError enErrCode;
            string strErrorMsg;

            strAdmin = "";
            iErrorCode = 0;
            enErrCode = default(CYSAREX.Data.Contants.enDataProxyError);
            strErrorMsg = "";
            dvOrgAdmin = ZalveZa.Data.WSSynCaller.GetOnePage(false, 1021700, "UserID = " + strUserID, ref iErrorCode, ref enErrCode, ref strErrorMsg);
            WinFunction.ParseDBReturn(iErrorCode, enErrCode, strErrorMsg);
            if (dvOrgAdmin.Count == 1)
            {
                if (Convert.ToInt32(dvOrgAdmin[0]["HasAllDepartmentRight"]) == 1)
                {
                    strAdmin = "All";
                    return strAdmin;
                }
                // The error variables from the first call are reused and checked again after this
                // call.
                dvResult = ZalveZa.Data.WSSynCaller.GetOnePage(false, 1021800, "PermissionDepartmentID = " + dvOrgAdmin[0]["PermissionDepartmentID"], ref iErrorCode, ref enErrCode, ref strErrorMsg);
                WinFunction.ParseDBReturn(iErrorCode, enErrCode, strErrorMsg);
                if (dvResult.Count > 0)
                {
                    foreach (DataRowView rowView in dvResult)
                    {
                        if (strAdmin != "")
                            strAdmin += ",";

                        strAdmin += rowView["DepartmentNCodeID"];
                    }
                }
                else
                {
                    strAdmin = "Null";
                    return strAdmin;
                }
                return strAdmin;
            }
            return strAdmin;
        }

        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            base.OnRequestReportArgsReady(args);
        }

        protected override void OnEndPrint(object sender, EventArgs e)
        {
            base.OnEndPrint(sender, e);
        }

        /// <summary>
        /// Fills four lists from the first table of the report data set, kept index-aligned with
        /// one entry per row. For PrintType 0 each row is recorded by its InvoiceNO, with -1 for a
        /// null invoice. For PrintType 1 rows with an InvoiceDetailID are recorded by detail ID
        /// with invoice -1 and type 1, and rows without one fall back to the invoice-level entry.
        /// </summary>
        protected void SetPrintArgs(RequestReportArgs args, int PrintType)
        {
            int i;
            long lngInvoiceNO;
            DataTable dtSource;
            DataRow drSource;

            invoiceDetailIds = new List<long>();
            invoiceNos = new List<long>();
            printTypes = new List<int>();
            distinctInvoiceNos = new List<long>();

            dtSource = ((DataSet)args.DataSource).Tables[0];
            for (i = 0; i < dtSource.Rows.Count; i++)
            {
                drSource = dtSource.Rows[i];
                if (PrintType == 0)
                {
                    if (drSource["InvoiceNO"] == DBNull.Value)
                    {
                        invoiceNos.Add(-1L);
                        invoiceDetailIds.Add(-1L);
                        printTypes.Add(0);
                        // distinctInvoiceNos holds each invoice number once, including -1 for rows
                        // without one.
                        if (!distinctInvoiceNos.Contains(-1L))
                            distinctInvoiceNos.Add(-1L);
                    }
                    else
                    {
                        lngInvoiceNO = Convert.ToInt64(drSource["InvoiceNO"]);
                        invoiceNos.Add(lngInvoiceNO);
                        invoiceDetailIds.Add(-1L);
                        printTypes.Add(0);
                        if (!distinctInvoiceNos.Contains(lngInvoiceNO))
                            distinctInvoiceNos.Add(lngInvoiceNO);
                    }
                }
                else if (PrintType == 1)
                {
                    if (drSource["InvoiceDetailID"] == DBNull.Value)
                    {
                        if (drSource["InvoiceNO"] == DBNull.Value)
                        {
                            invoiceDetailIds.Add(-1L);
                            invoiceNos.Add(-1L);
                            printTypes.Add(0);
                            if (!distinctInvoiceNos.Contains(-1L))
                                distinctInvoiceNos.Add(-1L);
                        }
                        else
                        {
                            lngInvoiceNO = Convert.ToInt64(drSource["InvoiceNO"]);
                            invoiceNos.Add(lngInvoiceNO);
                            invoiceDetailIds.Add(-1L);
                            printTypes.Add(0);
                            if (!distinctInvoiceNos.Contains(lngInvoiceNO))
                                distinctInvoiceNos.Add(lngInvoiceNO);
                        }
                    }
                    else
                    {
                        invoiceDetailIds.Add(Convert.ToInt64(drSource["InvoiceDetailID"]));
                        invoiceNos.Add(-1L);
                        printTypes.Add(1);
                        // The invoice number of a detail row is still collected so the per-invoice
                        // status update covers it.
                        lngInvoiceNO = Convert.ToInt64(drSource["InvoiceNO"]);
                        if (!distinctInvoiceNos.Contains(lngInvoiceNO))
                            distinctInvoiceNos.Add(lngInvoiceNO);
                    }
                }
            }

            // InsertPrintReportStatus writes this many rows and indexes all three lists up to it.
            printItemCount = dtSource.Rows.Count;
            // Without a report template configuration the template ID is -1.
            if (args.ReportTemplateConfig == null)
            {
                reportTemplateId = -1L;
            }
            else
            {
                reportTemplateId = Convert.ToInt64(((DataRow)args.ReportTemplateConfig)["ReportTemplateID"]);
            }
            printBy = Settings.LoginName;
        }

        /// <summary>
        /// Builds one status row per printed item: invoice-level rows fill InvoiceNO and detail
        /// rows fill InvoiceDetailID, with the other column null, plus template, login name and
        /// type. PrintReportStatusID is left null and the table is sent to stored procedure
        /// 1024700.
        /// </summary>
        protected void InsertPrintReportStatus()
        {
            DataTable dtStatus;
            DataView dvResult = null;
            DataSet dsResult = null;
            DataRow drStatus;
            int i;

            dtStatus = new DataTable();
            dtStatus.Columns.Add("PrintReportStatusID", typeof(long));
            dtStatus.Columns.Add("InvoiceDetailID", typeof(long));
            dtStatus.Columns.Add("ReportTemplateID", typeof(long));
            dtStatus.Columns.Add("PrintBy", typeof(string));
            dtStatus.Columns.Add("InvoiceNO", typeof(long));
            dtStatus.Columns.Add("PrintType", typeof(int));

            for (i = 0; i < printItemCount; i++)
            {
                drStatus = dtStatus.NewRow();
                drStatus["PrintReportStatusID"] = DBNull.Value;
                if (printTypes[i] == 0)
                {
                    drStatus["InvoiceNO"] = invoiceNos[i];
                    drStatus["InvoiceDetailID"] = DBNull.Value;
                }
                else if (printTypes[i] == 1)
                {
                    drStatus["InvoiceNO"] = DBNull.Value;
                    drStatus["InvoiceDetailID"] = invoiceDetailIds[i];
                }
                drStatus["ReportTemplateID"] = reportTemplateId;
                drStatus["PrintBy"] = printBy;
                drStatus["PrintType"] = printTypes[i];
                dtStatus.Rows.Add(drStatus);
            }

            PageCommonHelper.ClientExcuteSQL.ExecuteSP(1024700, dtStatus, ref dvResult, ref dsResult);
        }

        /// <summary>
        /// Sends one row per distinct invoice number to stored procedure 1024701, with only
        /// InvoiceNO filled and BillVersionDone and ApproveStatus left null. Nothing is sent when
        /// the list is null or empty, and errors are passed to WinFunction.DealWithError instead of
        /// being rethrown.
        /// </summary>
        protected void SetPrintReportStatusByInvoice()
        {
            DataView dvResult = null;
            DataSet dsResult = null;
            DataRow drInvoice;
            try
            {
                if (distinctInvoiceNos == null || distinctInvoiceNos.Count <= 0)
                    return;

                DataTable dtInvoice = new DataTable();
                dtInvoice.Columns.Add("BillVersionDone", typeof(byte));
                dtInvoice.Columns.Add("ApproveStatus", typeof(byte));
                dtInvoice.Columns.Add("InvoiceNO", typeof(long));
                foreach (long lngInvoiceNO in distinctInvoiceNos)
                {
                    drInvoice = dtInvoice.NewRow();
                    drInvoice["InvoiceNO"] = lngInvoiceNO;
                    dtInvoice.Rows.Add(drInvoice);
                }
                // AcceptChanges sets every added row to the Unchanged state before the table is
                // passed on.
                dtInvoice.AcceptChanges();
                PageCommonHelper.ClientExcuteSQL.ExecuteSP(1024701, dtInvoice, ref dvResult, ref dsResult);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
    }
}
