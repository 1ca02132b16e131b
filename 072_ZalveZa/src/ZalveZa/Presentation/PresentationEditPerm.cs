/*
 * Adds permission checks and print-status recording to an edit page. BeforePerformAction verifies
 * operation codes before an action runs, cancels or throws on denial, and turns
 * "_btnGridSelectSourceMT" actions into a multi-select dialog whose result goes back to the child
 * grid chosen by i_Count. SetPrintArgs fills the shared fields listInvoiceNO, listInvoiceDetailID,
 * listPrintType, i_count, ReportTemplateID and PrintBy, and InsertPrintReportStatus reads them, so
 * SetPrintArgs must run first. SetPrintReportStatusByInvoice sends the current record's bill
 * fields to a stored procedure, and the data-permission handler checks customer access.
 */
using System;
using System.Collections.Generic;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;
using System.Data;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.AppShop;
using System.Windows.Forms;
using ZalveZa.IAdapter;
using ZalveZa.AppConfig;
using ZalveZa.Helper;
using ZalveZa.IEventArgs;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.Presentation
{
    public partial class PresentationEditPerm : PresentationEdit
    {
        /// <summary>
        /// Checks customer data permission only when the app setting is on and _BizObjID is
        /// "10003": it reads NCodeItemID from the editor and passes it to
        /// CDP4VerifyCustomerPermissionShowMessage. For any other BizObjID, oCustomerNCodeID stays
        /// null and nothing is checked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PresentationEditPerm_UINeedDataPermission(object sender, UINeedDataPermissionEventArgs e)
        {
            try
            {
                if (ApplicationPermission.App_CustomerDataPermission && PageParms.ContainsKey("_BizObjID"))
                {
                    object oCustomerNCodeID = null;
                    if (PageParms["_BizObjID"].Equals("10003"))//客户档案
                    {
                        oCustomerNCodeID = AdapterField.GetEditorValue("NCodeItemID");
                    }
                    if (oCustomerNCodeID != null)
                    {
                        // The DBNull test must come before Convert.ToInt64, which throws
                        // InvalidCastException on DBNull.Value.
                        if (oCustomerNCodeID != DBNull.Value)
                        {
                            long lCustomerNCodeID = Convert.ToInt64(oCustomerNCodeID);
                            CustomerDataPermission.CDP4VerifyCustomerPermissionShowMessage(lCustomerNCodeID);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Without this the caller would go on with the UI operation even though the
                // permission check failed.
                e.IsContinue = false;//关键
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Runs the base checks first, then permission checks, then the special handling for
        /// source-select actions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void BeforePerformAction(string strAction, out bool IsCancel)
        {
            bool b = true;
            string s = "";
            base.BeforePerformAction(strAction, out IsCancel);
            try
            {
                // The three exact report-template actions and any action starting with
                // "GenReportTemp" share the P_ReportTemplateConfig operation code. If the check
                // throws, the catch below cancels the action.
                if (strAction.Equals("ReportTemplateConfig"))
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("P_ReportTemplateConfig");
                }
                else if (strAction.Equals("ReportTemplateConfig1"))
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("P_ReportTemplateConfig");
                }
                else if (strAction.Equals("ReportTemplateConfig2"))
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("P_ReportTemplateConfig");
                }
                else if (strAction.StartsWith("GenReportTemp"))
                {
                    PerformVerifyPermission.VerifyPermissionByOptCode("P_ReportTemplateConfig");
                }
                if (AdapterButton != null)
                {
                    // Quotes in the action are doubled so the Select filter stays a valid literal;
                    // an action O'X becomes 'O''X'. Only rows with a non-empty ButtonOperationCode
                    // match.
                    DataRow[] drs = ((AdapterButtonToolStrip)AdapterButton).ButtonConfigTable.Select("MTButtonAction='" + strAction.Replace("'", "''") + "' and ButtonOperationCode<>''");
                    // The exact "GenReportTemp" action skips this second check because it was
                    // verified above. "GenReportTemp1" still goes through it.
                    if (!strAction.Equals("GenReportTemp"))
                    {
                        if (drs.Length != 0)
                        {
                            // Uses only the first matching row's code, with trailing spaces
                            // trimmed.
                            PerformVerifyPermission.VerifyPermission((drs[0]["ButtonOperationCode"].ToString()).TrimEnd(), out b, out s);
                        }
                        else if (PageParms.ContainsKey("_BizObjID") && PageParms["_BizObjID"] != "")
                        {
                            // Fallback when no button row is configured: asks for a code by
                            // numeric BizObjID and action. A non-numeric id makes Convert.ToInt32
                            // throw, which the catch turns into a cancel. An empty code means no
                            // check.
                            string verifyItemCode = (string)new PerformVerifyPermission().GetButtonOperationCode(Convert.ToInt32(PageParms["_BizObjID"]), strAction);
                            if (verifyItemCode != "")
                            {
                                PerformVerifyPermission.VerifyPermission(verifyItemCode, out b, out s);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors cancel the action and show the message instead of propagating.
                IsCancel = true;
                WinFunction.ShowNormalMessage(ex.Message);
            }
            // b starts true and turns false only when VerifyPermission reports a denial. This sits
            // outside the try, so the thrown exception is not swallowed and aborts the caller, not
            // just sets IsCancel.
            if (!b)
            {
                WinFunction.ShowNormalMessage("该账户没有[" + s + "]权限，操作被取消");
                throw new Exception("");
            }
            // Runs even if the catch already cancelled. A numeric suffix picks the child grid:
            // "_btnGridSelectSourceMT2" sets i_Count to 2. With no suffix, i_Count keeps its
            // previous value.
            if (strAction.StartsWith("_btnGridSelectSourceMT"))
            {
                IsCancel = true;
                if (strAction.Length > "_btnGridSelectSourceMT".Length)
                {
                    i_Count = Convert.ToInt32(strAction.Substring("_btnGridSelectSourceMT".Length));
                }
                SelectSourceMT();
            }
        }
        /// <summary>
        /// Resets all shared print state, then fills three parallel lists, one index per print
        /// entry, with -1 marking an unused id. PrintType 0 gives one entry from the master record.
        /// PrintType 1 gives one per row of the first table. Any other value leaves the lists empty
        /// and i_count 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void SetPrintArgs(RequestReportArgs args, int PrintType)
        {
            listInvoiceDetailID = new List<long>();
            listInvoiceNO = new List<long>();
            listPrintType = new List<int>();
            i_count = 0;
            if (PrintType == 0)
            {
                DataRow dr = (DataRow)args.MTRecordDR;
                // A missing InvoiceNo column, a null value or a blank value all record -1.
                if (dr.Table.Columns.Contains("InvoiceNo") && dr["InvoiceNo"] != DBNull.Value && dr["InvoiceNo"].ToString().Trim() != "")
                {
                    listInvoiceNO.Add(Convert.ToInt64(dr["InvoiceNo"]));
                }
                else
                {
                    listInvoiceNO.Add(-1);
                }
                listInvoiceDetailID.Add(-1);
                listPrintType.Add(0);
                i_count = 1;
            }
            else if (PrintType == 1)
            {
                // InvoiceDetailID wins over InvoiceNO. A row with both becomes type 1 with its
                // detail id. A row with neither becomes type 0 with -1 for both.
                for (int i = 0; i < args.DataSource.Tables[0].Rows.Count; i++)
                {
                    if (args.DataSource.Tables[0].Rows[i]["InvoiceDetailID"] != DBNull.Value)
                    {
                        listInvoiceDetailID.Add(Convert.ToInt64(args.DataSource.Tables[0].Rows[i]["InvoiceDetailID"]));
                        listInvoiceNO.Add(-1);
                        listPrintType.Add(1);
                    }
                    else if (args.DataSource.Tables[0].Rows[i]["InvoiceNO"] != DBNull.Value)
                    {
                        listInvoiceNO.Add(Convert.ToInt64(args.DataSource.Tables[0].Rows[i]["InvoiceNO"]));
                        listInvoiceDetailID.Add(-1);
                        listPrintType.Add(0);
                    }
                    else
                    {
                        listInvoiceDetailID.Add(-1);
                        listInvoiceNO.Add(-1);
                        listPrintType.Add(0);
                    }
                }
                i_count = args.DataSource.Tables[0].Rows.Count;
            }
            // Without a template config, the recorded template id is -1.
            if (args.ReportTemplateConfig != null)
            {
                ReportTemplateID = Convert.ToInt64(args.ReportTemplateConfig["ReportTemplateID"]);
            }
            else
            {
                ReportTemplateID = -1;
            }
            PrintBy = AppConfig.Settings.LoginName;
        }
        /// <summary>
        /// Builds one row per entry recorded by SetPrintArgs and sends the whole table in a single
        /// ExecuteSP call. PrintReportStatusID is left null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void InsertPrintReportStatus()
        {
            DataTable dtBillReport = new DataTable();
            DataView dv = null;
            DataSet ds = null;
            dtBillReport.Columns.Add("PrintReportStatusID", typeof(long));
            dtBillReport.Columns.Add("InvoiceDetailID", typeof(long));
            dtBillReport.Columns.Add("ReportTemplateID", typeof(long));
            dtBillReport.Columns.Add("PrintBy", typeof(string));
            dtBillReport.Columns.Add("InvoiceNO", typeof(long));
            dtBillReport.Columns.Add("PrintType", typeof(int));
            // i_count must match the list lengths, as SetPrintArgs leaves them.
            for (int i = 0; i < i_count; i++)
            {
                DataRow row = dtBillReport.NewRow();
                row["PrintReportStatusID"] = DBNull.Value;
                // Type 0 writes the invoice number, which may be -1, and nulls the detail id. Type
                // 1 does the reverse.
                if (listPrintType[i] == 0)
                {
                    row["InvoiceNO"] = listInvoiceNO[i];
                    row["InvoiceDetailID"] = DBNull.Value;
                }
                else if (listPrintType[i] == 1)
                {
                    row["InvoiceNO"] = DBNull.Value;
                    row["InvoiceDetailID"] = listInvoiceDetailID[i];
                }
                row["ReportTemplateID"] = ReportTemplateID;
                row["PrintBy"] = PrintBy;
                row["PrintType"] = listPrintType[i];
                dtBillReport.Rows.Add(row);
            }
            PageCommonHelper.ClientExcuteSQL.ExecuteSP(1024700, dtBillReport, ref dv, ref ds);
        }
        /// <summary>
        /// Copies BillVersionDone, ApproveStatus and InvoiceNO from the master record into a
        /// one-row table and sends it. It returns quietly if any of the three columns is missing.
        /// Errors are reported, not thrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void SetPrintReportStatusByInvoice()
        {
            try
            {
                DataRow dr = (DataRow)MTRecordDR;
                if (dr.Table.Columns.Contains("BillVersionDone") == false)
                {
                    return;
                }
                if (dr.Table.Columns.Contains("ApproveStatus") == false)
                {
                    return;
                }
                if (dr.Table.Columns.Contains("InvoiceNO") == false)
                {
                    return;
                }
                DataTable dt = new DataTable();
                dt.Columns.Add("BillVersionDone", typeof(Byte));
                dt.Columns.Add("ApproveStatus", typeof(Byte));
                dt.Columns.Add("InvoiceNO", typeof(long));
                DataRow dr1 = dt.NewRow();
                DataView dv1 = null;
                DataSet ds1 = null;
                dr1["BillVersionDone"] = dr["BillVersionDone"];
                dr1["ApproveStatus"] = dr["ApproveStatus"];
                dr1["InvoiceNO"] = dr["InvoiceNO"];
                dt.Rows.Add(dr1);
                // The row goes out marked Unchanged rather than Added.
                dt.AcceptChanges();
                PageCommonHelper.ClientExcuteSQL.ExecuteSP(1024701, dt, ref dv1, ref ds1);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Opens page 307 as a modal multi-select in view mode, passing the BizObjID taken from the
        /// selected grid's ValidateFieldBizObjID. The child at i_Count must be a PresentationQuery.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SelectSourceMT()
        {
            AdapterResultGridMT aMT = ((PresentationQuery)this.PresentationChildren[i_Count]).AdapterResult as AdapterResultGridMT;
            int iBizObjID = 307;
            int iValidateBizObjID = aMT.ValidateFieldBizObjID;
            StringDict dictParms = new StringDict();
            dictParms.Add("_PageStatus", "_View");
            dictParms.Add("_SelectMultiType", "_btnGridSelectSourceMT");
            dictParms.Add("_BizObjID", iValidateBizObjID.ToString());
            MultiPromptSelectNeedArgs args = new MultiPromptSelectNeedArgs(iBizObjID, dictParms);
            // Subclasses may change dictParms here. The call comes before the page is built, so
            // their changes take effect.
            this.OnRefMultiPromptSelectParmsNeed(args);
            object pageApp = RequestPage.GetPageByURLParams(RequestPage.ConvertDictToArray(iBizObjID, dictParms));
            ((ITSPromptForm)pageApp).PromptReturn += new PromptReturnEventHandler(SelectSourceMT_PromptReturn);
            RequestPage.ShowDialogPage((IPageApp)pageApp);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnRefMultiPromptSelectParmsNeed(MultiPromptSelectNeedArgs args)
        {
        }
        /// <summary>
        /// A subclass consumes the result by returning true from PromptReturn4MSB. Otherwise the
        /// result goes to the grid at i_Count, which must still point at the grid that opened the
        /// dialog.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SelectSourceMT_PromptReturn(object sender, PromptReturnArgs ex)
        {
            if (PromptReturn4MSB(ex))
            {
                return;
            }
            ZalveZa.Adapter.AdapterResultGridMT aMT = ((PresentationQuery)this.PresentationChildren[i_Count]).AdapterResult as ZalveZa.Adapter.AdapterResultGridMT;
            aMT.ApplyPromptReturn(ex);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual bool PromptReturn4MSB(PromptReturnArgs e)
        {
            // By default the result is never consumed, so it always reaches the grid.
            return false;
        }
        /// <summary>
        /// After the base sets the source page values, the TSRefSourceNewForm setting switches the
        /// page type to 307. The flag starts false, so the base value stays unless GetConfigValue
        /// sets it true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnRefSourcePageParmsNeed4MT(ref int iSourcePageType, ref int iSourceBizObjID, StringDict dictParms)
        {
            base.OnRefSourcePageParmsNeed4MT(ref iSourcePageType, ref iSourceBizObjID, dictParms);
            bool blSourceNewForm = false;
            AppConfig.Settings.GetConfigValue("TSRefSourceNewForm", ref blSourceNewForm);
            if (blSourceNewForm)
            {
                iSourcePageType = 307;
            }
        }
    }
}
