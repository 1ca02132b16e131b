/*
 * Keeps an outer-order material edit page: on close it offers to delete a header with no detail
 * rows, and its custom actions submit the header with chosen colour code IDs, open a split-colour
 * configuration dialog, or switch the page into change mode. Colour code IDs and names live in
 * nCodeNames, which AddSubmit adds to, SplitColorConfig replaces from the dialog result, and a
 * returned source page with relation 137 rebuilds before per-colour columns are added to the
 * detail grid. The detail grid, material query and field adapter are taken from the first child
 * presentation and the field adapter on first use, so several entry points resolve detailGrid
 * before using it. Server work goes through WSSynCaller commands and filtered page queries, and
 * results are passed to WinFunction.ParseDBReturn. Before an edit submit, any grid row with a
 * negative UnReSndInStockQty aborts the save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Grids.OuterOrderDetail;
using CYSAREX.Data.Contants;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.Presentation;
using ZalveZa.PT;
using ZalveZa.PT.Adapter;
using ZalveZa.PT.Presentation;
using ZalveZa.UIBase;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.IUI;

namespace OuterOrderEdit
{
    internal partial class OuterOrderEditPage : PresentationEditPerm
    {
        /// <summary>
        /// Copy of EditPageStatus taken when Change runs, then passed to the button adapter to set
        /// button states.
        /// </summary>
        private string editPageStatus;
        /// <summary>
        /// Cached on the first CustomAction from AdapterField; it stays null if the adapter is not
        /// of this type.
        /// </summary>
        private PTOuterOrderDetail4Material_Field materialField;
        /// <summary>
        /// Resolved lazily from the first child presentation's AdapterResult by CustomAction,
        /// OnUIRefPageReturn and BeforePerformAction.
        /// </summary>
        private OuterOrderDetailGrid detailGrid;
        /// <summary>
        /// The first child presentation cast to the material query; SplitColorConfig uses it to
        /// refresh the grid after the dialog closes.
        /// </summary>
        private PTOuterOrderDetail4Material_Query materialQuery;
        /// <summary>
        /// Set to true after the Change action; SplitColorConfig then opens the colour dialog
        /// writable even when the page status is not _Edit.
        /// </summary>
        private bool isInitialized;
        /// <summary>
        /// True while the page is in change mode: Change sets it and Abjuration clears it, and
        /// SplitColorConfig passes it to the dialog and uses it to put the grid back into edit.
        /// </summary>
        private bool isActionChange;
        /// <summary>
        /// Map from NCodeItemID to its trimmed name. AddSubmit adds to it, SplitColorConfig
        /// replaces the whole instance, and OnUIRefPageReturn clears and refills it.
        /// </summary>
        private Dictionary<long, string> nCodeNames = new Dictionary<long, string>();

        internal bool IsActionChange
        {
            get
            {
                return isActionChange;
            }
        }
        /// <summary>
        /// Returns the live dictionary, not a copy, so callers see later additions; after
        /// SplitColorConfig assigns a new instance, a reference taken earlier no longer tracks the
        /// field.
        /// </summary>
        internal Dictionary<long, String> GetNCodeNames()
        {
            return nCodeNames;
        }

        protected override void OnUIClose()
        {
            DataView vData;
            long nOuterOrderHeaderNo;
            // Only a numeric primary key is checked; a new or unparsable key skips the query and
            // goes straight to the base close.
            if (PKeyValue != "" && long.TryParse(PKeyValue, out nOuterOrderHeaderNo))
            {
                // With the left join, a header with details returns one row per detail with a
                // non-null ID, while a header with none returns one row whose detail ID is null.
                // Testing the first row is therefore enough.
                vData = (DataView)ClientExcuteSQL.ExecuteDirectSQL(@"
select  h.OuterOrderHeaderNo, d.OuterOrdeOutStockDetailID
from    dbo.PTOuterOrderHeader h
    left join dbo.PTOuterOrdeOutStockDetail d
        on d.OuterOrderHeaderNo = h.OuterOrderHeaderNo
where   h.OuterOrderHeaderNo = " + nOuterOrderHeaderNo);
                // Count of zero means the header row itself was not found, so nothing is offered.
                if (vData.Count >= 1 && vData[0]["OuterOrdeOutStockDetailID"] == DBNull.Value)
                {
                    if (WinFunction.ShowConfirmMessage("当前单据没有明细行，是否删除？") == DialogResult.Yes)
                    {
                        // Runs only on a Yes answer; base.OnUIClose below runs in every case,
                        // whether or not the delete was chosen.
                        PerformAction("DeleteDirect");
                    }
                }
            }
            base.OnUIClose();
            return;
        }

        /// <summary>
        /// 自定义操作
        /// </summary>
        /// <param name="sCustomActionName"></param>
        protected override void CustomAction(string sCustomActionName)
        {
            // These three lookups are cached once and reused by later actions; SplitColorConfig
            // relies on detailGrid and materialQuery being set here.
            if (materialField == null)
            {
                materialField = AdapterField as PTOuterOrderDetail4Material_Field;
            }
            if (detailGrid == null)
            {
                detailGrid = ((PresentationQuery)this.PresentationChildren[0]).AdapterResult as OuterOrderDetailGrid;
            }
            if (materialQuery == null)
            {
                materialQuery = this.PresentationChildren[0] as PTOuterOrderDetail4Material_Query;
            }

            // The base action runs first, so for AddSubmit the header has already been handled by
            // the base before the colour IDs are sent.
            base.CustomAction(sCustomActionName);

            if (sCustomActionName == "AddSubmit")
            {
                // An empty OuterOrderHeaderNo editor value leaves the number at 0, which is still
                // sent to the command.
                long nOuterOrderHeaderNo = 0;
                if (((IAdapterField)AdapterField).GetEditorValue("OuterOrderHeaderNo").ToString().TrimEnd() != "")
                {
                    nOuterOrderHeaderNo = Convert.ToInt64(((IAdapterField)AdapterField).GetEditorValue("OuterOrderHeaderNo"));
                }

                // Colour configuration rows come from the second child presentation, while the
                // detail grid is in the first.
                PTOuterOrderDetail4ColorConfig_Result pColorConfig = ((PresentationQuery)this.PresentationChildren[1]).AdapterResult as PTOuterOrderDetail4ColorConfig_Result;
                string sNCodeItemIDs = "";
                // Builds a comma list of visible, non-blank NCodeItemIDs and records each new ID's
                // name. Example: rows 5 visible, 7 hidden and 9 visible give "5,9", and nCodeNames
                // gains keys 5 and 9 if they were absent.
                foreach (DataRowView drv in (DataView)pColorConfig.ReadDataSource())
                {
                    if (drv["NCodeItemID"] == DBNull.Value)
                    {
                        continue;
                    }
                    if (drv["NCodeItemID"].ToString().TrimEnd() == "" || !Convert.ToBoolean(drv["Visible"]))
                    {
                        continue;
                    }
                    if (sNCodeItemIDs != "")
                    {
                        sNCodeItemIDs += ",";
                    }
                    sNCodeItemIDs += drv["NCodeItemID"].ToString().TrimEnd();

                    // The ContainsKey check keeps an earlier name for an ID instead of throwing on
                    // a duplicate key.
                    if (!nCodeNames.ContainsKey(Convert.ToInt64(drv["NCodeItemID"])))
                    {
                        nCodeNames.Add(Convert.ToInt64(drv["NCodeItemID"]), drv["NCodeName"].ToString().TrimEnd());
                    }
                }
                // If no configuration row qualified, every ID already held in nCodeNames is sent
                // instead, such as IDs loaded from a returned source page. Example: keys 12 and 15
                // give "12,15".
                if (sNCodeItemIDs == "")
                {
                    foreach (long nNCodeItemID in nCodeNames.Keys)
                    {
                        sNCodeItemIDs = sNCodeItemIDs + (sNCodeItemIDs == "" ? "" : ",") + nNCodeItemID.ToString();
                    }
                }

                // The command takes a single-row table whose column names match what command
                // 2003300 reads.
                DataTable parmTable_OP = new DataTable("IN");
                parmTable_OP.Columns.Add("OuterOrderHeaderNo", typeof(long));
                parmTable_OP.Columns.Add("NCodeItemIDstr", typeof(string));

                DataRow newRow_OP = parmTable_OP.NewRow();
                newRow_OP["OuterOrderHeaderNo"] = nOuterOrderHeaderNo;
                newRow_OP["NCodeItemIDstr"] = sNCodeItemIDs;
                parmTable_OP.Rows.Add(newRow_OP);
                parmTable_OP.AcceptChanges();

                int nSPID = 0;
                int nRows = 0;
                string sErrstr = "";
                enDataProxyError rt = enDataProxyError.None;
                DataView dvReturn_null = null;
                DataSet dsReturn = null;
                WSSynCaller.Execute_ByUIBase(0, 0, "", false, 2003300, parmTable_OP, 0, "", ref dvReturn_null, ref dsReturn, ref nSPID, ref rt, ref sErrstr, ref nRows);
                // Errors are reported through ParseDBReturn only; the action then ends without a
                // refresh.
                WinFunction.ParseDBReturn(nSPID, rt, sErrstr);
                return;
            }
            else if (sCustomActionName == "SplitColorConfig")
            {
                // The page status defaults to _Edit when the _PageStatus page parameter is absent.
                string vActionName = "_Edit";
                if ((this.PageParms).ContainsKey("_PageStatus"))
                {
                    vActionName = (this.PageParms)["_PageStatus"];
                }
                int nIsReadOnly = 1;
                // The dialog is writable in edit status or after Change has run; in every other
                // case it opens read-only with IsReadOnly 1.
                if (vActionName == "_Edit" || isInitialized)
                {
                    nIsReadOnly = 0;
                }

                StringDict parms = new StringDict();
                parms.Add("_BizObjID", "20043");
                parms.Add("OuterOrderHeaderNo", this.PKeyValue);
                parms.Add("IsMaterial", "1");
                parms.Add("IsReadOnly", nIsReadOnly.ToString().TrimEnd());
                parms.Add("IsActionChange", isActionChange ? "1" : "0");

                PTOuterOrderSplitColorConfig_q pConfigPage = new PTOuterOrderSplitColorConfig_q(parms);
                // Shown modally, so everything below runs only after the dialog closes.
                RequestPage.ShowDialogPage(pConfigPage);
                if ((pConfigPage.QueryPresentation as PTOuterOrderSplitColorConfig_Query).bIsChange)
                {
                    WinFunction.ShowNormalMessage("分色列配置保存成功！");
                }
                // Runs whether or not the configuration changed, so the grid is always reset and
                // rebuilt after the dialog.
                detailGrid.ResetSumColumns();

                PTOuterOrderSplitColorConfig_Result pConfigResult = ((PresentationQuery)pConfigPage.QueryPresentation).AdapterResult as PTOuterOrderSplitColorConfig_Result;
                // Replaces nCodeNames with the dialog's colour names before the grid is refreshed
                // and its columns rebuilt.
                nCodeNames = pConfigResult.GetColorNames();
                materialQuery.RefreshGridIfNoErr();
                detailGrid.RebuildGridColumns();
                Dictionary<long, string> dLeafColorNames = pConfigResult.GetLeafColorNames();

                string sOutStockDetailIDs = "";
                string sColorNames = "";
                // Joins every detail row's OuterOrdeOutStockDetailID into a comma list. Example:
                // rows 101 and 102 give "101,102".
                foreach (DataRowView drv in (DataView)detailGrid.ReadDataSource())
                {
                    string sOutStockDetailID = drv["OuterOrdeOutStockDetailID"].ToString().TrimEnd();
                    if (sOutStockDetailIDs != "")
                    {
                        sOutStockDetailIDs += ",";
                    }
                    sOutStockDetailIDs += sOutStockDetailID;
                }
                // Each leaf colour name is quoted, with single quotes doubled, for the SQL in
                // filter. Example: O'Neil becomes 'O''Neil' and two names give 'Red','O''Neil'.
                foreach (long nNCodeItemID in dLeafColorNames.Keys)
                {
                    string sColorName = dLeafColorNames[nNCodeItemID];
                    if (sColorNames != "")
                    {
                        sColorNames += ",";
                    }
                    sColorNames += "'" + sColorName.Replace("'", "''") + "'";
                }

                // Both lists must be non-empty; otherwise no in-stock rows are processed and the
                // grid is not requeried.
                if (sOutStockDetailIDs != "" && sColorNames != "")
                {
                    DataView vReOutStock = GetReOutStockDetailsByColors(sOutStockDetailIDs, sColorNames);
                    // Command 2003602 runs once per matching in-stock detail row. ExecuteCommand
                    // only shows a message on failure, so the loop goes on with the remaining
                    // rows.
                    foreach (DataRowView drv in vReOutStock)
                    {
                        DataTable parmTable_OP = new DataTable("IN");
                        parmTable_OP.Columns.Add("SessionID", typeof(long));
                        parmTable_OP.Columns.Add("LoginName", typeof(string));
                        parmTable_OP.Columns.Add("LockerID", typeof(long));
                        parmTable_OP.Columns.Add("OuterOrdeInStockDetailID", typeof(long));

                        DataRow newRow_OP = parmTable_OP.NewRow();
                        newRow_OP["SessionID"] = ZalveZa.AppConfig.Settings.SessionID;
                        newRow_OP["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
                        newRow_OP["LockerID"] = ZalveZa.AppConfig.Settings.LoginUserID;
                        newRow_OP["OuterOrdeInStockDetailID"] = drv["OuterOrdeInStockDetailID"];
                        parmTable_OP.Rows.Add(newRow_OP);
                        parmTable_OP.AcceptChanges();

                        ExecuteCommand(2003602, parmTable_OP);
                    }
                    ((PresentationQuery)this.PresentationChildren[0]).PerformQuery();
                }

                // The rebuild above can leave the grid out of edit status, so change mode puts it
                // back into _Edit.
                if (isActionChange)
                {
                    detailGrid.ChangeStatusByParent("_Edit");
                }
                return;
            }
            else if (sCustomActionName == "Change")
            {
                // isInitialized is set only after Change completes, so a later SplitColorConfig
                // opens the dialog writable.
                Change();
                isInitialized = true;
                return;
            }
            return ;
        }
        /// <summary>
        /// Switches the page into change mode: it records the current status, updates button states
        /// and visibility, shows the split-colour configuration button, and puts the detail grid
        /// into _Edit.
        /// </summary>
        private void Change()
        {
            isActionChange = true;
            editPageStatus = EditPageStatus;
            // The cast result is used without a null check, so AdapterButton must be a
            // PTOuterOrderDetail4Material_Button here.
            PTOuterOrderDetail4Material_Button pMaterialButton = AdapterButton as PTOuterOrderDetail4Material_Button;
            pMaterialButton.ChangeButtonStatus(editPageStatus);
            pMaterialButton.ChangeButtonsVisible(true);
            pMaterialButton.SetSplitColorConfigVisible(true);
            (((PresentationQuery)this.PresentationChildren[0]).AdapterResult as OuterOrderDetailGrid).ChangeStatusByParent("_Edit");
        }

        /// <summary>
        /// Clears change mode before running the page's Abjuration action, so the flag is already
        /// false while that action runs.
        /// </summary>
        private void Abjuration()
        {
            isActionChange = false;
            this.PerformAction("Abjuration");
        }
        
        /// <summary>
        /// 指派行关闭
        /// </summary>
        /// <param name="sPTOuterOrderSourceDetailIDs"></param>
        /// <param name="nPTApplySourceID">单据头ID</param>
        /// <param name="nCommandID"></param>
        /// <param name="nBizObjID"></param>
        /// <param name="bShowPage"></param>
        private void LineClose(string sPTOuterOrderSourceDetailIDs, long nPTApplySourceID, int nCommandID, int nBizObjID, bool bShowPage)
        {
            // Filled by ParseDBReturn with the text shown to the user when the command fails.
            string sRetErrInfo = "";

            // With bShowPage the work is handed to a dialog page opened through URL parameters,
            // and no server command is run from here.
            if (bShowPage)
            {
                // A list that is empty or only a comma opens no dialog.
                if (sPTOuterOrderSourceDetailIDs == "" || sPTOuterOrderSourceDetailIDs == ",")
                    return;

                // The dialog receives the current primary key as HeaderNo, not nPTApplySourceID.
                string sHeaderNo = this.PKeyValue.ToString().TrimEnd();
                IPageApp pLineClosePage = RequestPage.GetPageByURLParams(new string[] { "101", "_BizObjID", Convert.ToString(nBizObjID), "DetailIDStr", sPTOuterOrderSourceDetailIDs, "HeaderNo", sHeaderNo });
                RequestPage.ShowDialogPage(pLineClosePage);
                return;
            }

            if (sPTOuterOrderSourceDetailIDs == "")
                return;

            // The parameter table has five columns, but only LoginName, HeaderNo and DetailIDStr
            // receive values below.
            DataTable parmTable_OP = new DataTable("IN");

            parmTable_OP.Columns.Add("SessionID", typeof(long));
            parmTable_OP.Columns.Add("LoginName", typeof(string));
            parmTable_OP.Columns.Add("HeaderNo", typeof(long));
            parmTable_OP.Columns.Add("DetailIDStr", typeof(string));
            parmTable_OP.Columns.Add("LineClosedReason", typeof(String));

            int nRes = 0;
            int nRows = 0;
            string sErrstr = "";
            CYSAREX.Data.Contants.enDataProxyError rt = enDataProxyError.None;

            DataRow newRow_OP;

            newRow_OP = parmTable_OP.NewRow();
            newRow_OP["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;

            newRow_OP["HeaderNo"] = nPTApplySourceID;

            newRow_OP["DetailIDStr"] = sPTOuterOrderSourceDetailIDs;

            parmTable_OP.Rows.Add(newRow_OP);

            parmTable_OP.AcceptChanges();

            int nSPID = 0;

            DataView dvReturn_null = null;
            DataSet dsReturn = null;

            WSSynCaller.Execute_ByUIBase(0, 0, "", false, nCommandID, parmTable_OP, 0, "", ref dvReturn_null, ref dsReturn, ref nSPID, ref rt, ref sErrstr, ref nRows);

            // This ParseDBReturn overload also returns the message text and a result code through
            // sRetErrInfo and nRes.
            WinFunction.ParseDBReturn(nSPID, rt, sErrstr, nRows, ref sRetErrInfo, out nRes);

            // Any non-zero SPID, proxy error or error string counts as failure and shows the
            // parsed message instead of the success text.
            if (nSPID != 0 || rt != enDataProxyError.None || sErrstr != "")
            {
                WinFunction.ShowNormalMessage(sRetErrInfo);
                return;
            }

            WinFunction.ShowNormalMessage("行关闭成功");
        }

        /// <summary>
        /// Runs nCommandID with the header ID and the detail ID list as a single parameter row,
        /// then shows the parsed error or a success message using the same failure test as
        /// LineClose. No empty-list check is made here.
        /// </summary>
        private void AbjurationClose(string sPTOuterOrderSourceDetailIDs, long nPTApplySourceID, int nCommandID)
        {
            string sRetErrInfo = "";

            DataTable parmTable_OP = new DataTable("IN");

            parmTable_OP.Columns.Add("SessionID", typeof(long));
            parmTable_OP.Columns.Add("LoginName", typeof(string));
            parmTable_OP.Columns.Add("HeaderNo", typeof(long));
            parmTable_OP.Columns.Add("DetailIDStr", typeof(string));

            int nRes = 0;
            int nRows = 0;
            string sErrstr = "";
            CYSAREX.Data.Contants.enDataProxyError rt = enDataProxyError.None;

            DataRow newRow_OP;

            newRow_OP = parmTable_OP.NewRow();
            newRow_OP["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;

            newRow_OP["HeaderNo"] = nPTApplySourceID;

            newRow_OP["DetailIDStr"] = sPTOuterOrderSourceDetailIDs;

            parmTable_OP.Rows.Add(newRow_OP);

            parmTable_OP.AcceptChanges();

            int nSPID = 0;

            DataView dvReturn_null = null;
            DataSet dsReturn = null;

            WSSynCaller.Execute_ByUIBase(0, 0, "", false, nCommandID, parmTable_OP, 0, "", ref dvReturn_null, ref dsReturn, ref nSPID, ref rt, ref sErrstr, ref nRows);

            WinFunction.ParseDBReturn(nSPID, rt, sErrstr, nRows, ref sRetErrInfo, out nRes);

            if (nSPID != 0 || rt != enDataProxyError.None || sErrstr != "")
            {
                WinFunction.ShowNormalMessage(sRetErrInfo);
                return;
            }

            WinFunction.ShowNormalMessage("反行关闭成功");
        }

        /// <summary>
        /// Returns in-stock rows whose ReOuterOrdeOutStockDetailID is in the given comma list, read
        /// with page query 2003600.
        /// </summary>
        private DataView GetReOutStockDetails(string sDetailIDs)
        {
            int nRec = 0;
            enDataProxyError iret = enDataProxyError.None;
            string sErrInfo = "";
            string sFilter = "";

            // An empty list becomes the always-false filter 1 = 2, so the query returns no rows
            // and no malformed in clause is built.
            if (sDetailIDs == "")
            {
                sFilter = "1 = 2";
            }
            else
            {
                sFilter = "ReOuterOrdeOutStockDetailID in (" + sDetailIDs + ")";
            }

            DataView vResult = WSSynCaller.GetOnePage(false, 2003600, sFilter, ref nRec, ref iret, ref sErrInfo);
            WinFunction.ParseDBReturn(nRec, iret, sErrInfo);
            return vResult;
        }

        /// <summary>
        /// Same query as GetReOutStockDetails, also limited to rows whose ItemAttrib4, with null
        /// read as empty, is one of the pre-quoted colour names.
        /// </summary>
        private DataView GetReOutStockDetailsByColors(string sDetailIDs, string sColorNames)
        {
            int nRec = 0;
            enDataProxyError iret = enDataProxyError.None;
            string sErrInfo = "";
            string sFilter = "";

            // If either list is empty, the filter 1 = 2 returns no rows.
            if (sDetailIDs == "" || sColorNames == "")
            {
                sFilter = "1 = 2";
            }
            else
            {
                // sColorNames must already be quoted and comma-separated, as SplitColorConfig
                // builds it.
                sFilter = "ReOuterOrdeOutStockDetailID in (" + sDetailIDs + ") and isnull(ItemAttrib4,'') in (" + sColorNames + ")";
            }

            DataView vResult = WSSynCaller.GetOnePage(false, 2003600, sFilter, ref nRec, ref iret, ref sErrInfo);
            WinFunction.ParseDBReturn(nRec, iret, sErrInfo);
            return vResult;
        }

        /// <summary>
        /// Reads rows for one NCodeItemID with page query 30800; an empty ID gives the filter 1 = 2
        /// and no rows.
        /// </summary>
        private DataView GetNCodeItem(string sNCodeItemID)
        {
            int nRec = 0;
            enDataProxyError iret = enDataProxyError.None;
            string sErrInfo = "";
            string sFilter = "";

            if (sNCodeItemID == "")
            {
                sFilter = "1 = 2";
            }
            else
            {
                sFilter = "NCodeItemID = " + sNCodeItemID;
            }

            DataView vResult = WSSynCaller.GetOnePage(false, 30800, sFilter, ref nRec, ref iret, ref sErrInfo);
            WinFunction.ParseDBReturn(nRec, iret, sErrInfo);
            return vResult;
        }

        /// <summary>
        /// Reads rows whose OuterOrdeOutStockDetailID is in the comma list with page query 40200;
        /// an empty list returns no rows.
        /// </summary>
        private DataView GetOutStockDetails(string sDetailIDs)
        {
            int nRec = 0;
            enDataProxyError iret = enDataProxyError.None;
            string sErrInfo = "";
            string sFilter = "";

            if (sDetailIDs == "")
            {
                sFilter = "1 = 2";
            }
            else
            {
                sFilter = "OuterOrdeOutStockDetailID in (" + sDetailIDs + ")";
            }

            DataView vResult = WSSynCaller.GetOnePage(false, 40200, sFilter, ref nRec, ref iret, ref sErrInfo);
            WinFunction.ParseDBReturn(nRec, iret, sErrInfo);
            return vResult;
        }

        /// <summary>
        /// Runs one command with a prepared parameter table. Failure is only shown as a message and
        /// not thrown, so callers keep running after an error.
        /// </summary>
        private void ExecuteCommand(int nCommandID, DataTable parmTable)
        {
            int nSPID = 0;
            enDataProxyError rt = enDataProxyError.None;
            string sErrstr = "";
            int nRows = 0;
            string sRetErrInfo = "";
            int nRes = 0;
            DataView dvReturn_null = null;
            DataSet dsReturn = null;

            WSSynCaller.Execute_ByUIBase(0, 0, "", false, nCommandID, parmTable, 0, "", ref dvReturn_null, ref dsReturn, ref nSPID, ref rt, ref sErrstr, ref nRows);

            WinFunction.ParseDBReturn(nSPID, rt, sErrstr, nRows, ref sRetErrInfo, out nRes);

            if (nSPID != 0 || rt != enDataProxyError.None || sErrstr != "")
            {
                WinFunction.ShowNormalMessage(sRetErrInfo);
            }
        }

        protected override void OnRequestReportArgsReady(RequestReportArgs e)
        {
            base.OnRequestReportArgsReady(e);

            // A new record with no key filters on header 0 instead of building an incomplete
            // condition.
            string sSelectFilter = "OuterOrderHeaderNo=";
            sSelectFilter += ((this.PKeyValue == "") ? "0" : this.PKeyValue);
            DataView _ReportDataView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(2003202, sSelectFilter);
            _ReportDataView.Table.TableName = "入库成品";
            // The view is copied with ToTable before it is added to the report data set.
            e.DataSource.Tables.Add(_ReportDataView.ToTable(""));

            return;
        }

        public override void OnUIRefPageReturn(UIRefPageReturnArgs e)
        {
            base.OnUIRefPageReturn(e);

            if (detailGrid == null)
            {
                detailGrid = ((PresentationQuery)this.PresentationChildren[0]).AdapterResult as OuterOrderDetailGrid;
            }

            // Only relation 137 is handled here; any other returned page gets just the base
            // handling.
            if (e.BillRelationID != 137)
            {
                return;
            }

            object Returns = e.DetailReturn;
            string vDetialID = "";
            // DetailReturn is treated as a DataTable. Rows with a null ApplicationDetialID are
            // skipped and the rest are joined with commas.
            foreach (DataRow drSource in (Returns as DataTable).Rows)
            {
                if (drSource["ApplicationDetialID"] == DBNull.Value)
                {
                    continue;

                }

                vDetialID = vDetialID + (vDetialID == "" ? "" : ",") + drSource["ApplicationDetialID"].ToString();
            }
            // No usable detail ID leaves the grid and nCodeNames unchanged.
            if (vDetialID == "")
            {
                return;
            }

            int erecords = 0;
            enDataProxyError iret = enDataProxyError.None;
            string errDetail = "";
            int nRows = 0;
            DataView pDataViewPMApplicationDetial = ZalveZa.Data.WSSynCaller.DirectQuery(string.Format(@"
select	ItemAttrib4
from	dbo.PMApplicationDetial 
where	ApplicationDetialID in( {0} )
", vDetialID), "", ref erecords, ref iret, ref errDetail, ref nRows);

            string vColorNames = "";

            // Tracks the trimmed colour names already seen, so each distinct colour is quoted once
            // and kept in first-seen order.
            List<string> cIDs = new List<string>();

            foreach (DataRowView vdr in pDataViewPMApplicationDetial)
            {
                string vColorName = vdr["ItemAttrib4"].ToString().Trim();
                if (cIDs.Contains(vColorName))
                {
                    continue;
                }

                vColorNames = vColorNames + (vColorNames == "" ? "" : ",") + "'" + vColorName.Replace("'", "''") + "'";

                cIDs.Add(vColorName);
            }
            // Throws rather than returning when the source details have no colour rows at all. A
            // blank ItemAttrib4 still counts, as the quoted empty string.
            if (vColorNames == "")
            {
                throw new Exception("源单无任何颜色！");
            }

            // Looks up code rows in class 1008 whose NCodeName matches a collected colour.
            DataView vNCodeView = ZalveZa.Data.WSSynCaller.DirectQuery(string.Format(@"
select	NCodeItemID, NCodeName
from	dbo.BDNCode 
where	NCodeClassID = 1008 and  NCodeName in( {0} )
", vColorNames), "", ref erecords, ref iret, ref errDetail, ref nRows);
            WinFunction.ParseDBReturn(erecords, iret, errDetail);

            // Cleared only after both queries, so nCodeNames is replaced entirely by the colours
            // of this return.
            nCodeNames.Clear();

            foreach (string vColorName in cIDs)
            {
                // Each colour uses its first matching code row; colours with no code row are
                // skipped, and an ID already added is not added again.
                DataRow[] drColors = vNCodeView.Table.Select("NCodeName='" + vColorName.Replace("'", "''") + "'");
                if (drColors.Length == 0)
                {
                    continue;
                }
                if (nCodeNames.ContainsKey(Convert.ToInt64(drColors[0]["NCodeItemID"])))
                {
                    continue;
                }
                nCodeNames.Add(Convert.ToInt64(drColors[0]["NCodeItemID"]), drColors[0]["NCodeName"].ToString().Trim());
            }

            // Hides the normal grid and shows the split-colour grid before rebuilding columns, so
            // the rebuild applies to the split-colour layout.
            detailGrid.NormalGrid.Visible = false;
            detailGrid.SplitColorGrid.Visible = true;
            detailGrid.SplitColorGrid.BringToFront();
            detailGrid.RebuildGridColumns();

            DataView vData = (DataView)detailGrid.ReadDataSource();
            Dictionary<string, int> dColorClipper = new Dictionary<string, int>();
            int nNum = 0;

            // Gives each distinct colour name a number from 1 up, following the enumeration order
            // of nCodeNames, and reuses the number when two IDs share a name. Example: {12: Red,
            // 15: Blue} gives Red 1 and Blue 2.
            foreach (long nNCodeItemID in nCodeNames.Keys)
            {
                string sColorName = nCodeNames[nNCodeItemID];
                if (dColorClipper.ContainsKey(sColorName))
                {
                    nNum = dColorClipper[sColorName];
                }
                else
                {
                    nNum++;
                    dColorClipper.Add(sColorName, nNum);
                }

                // Each number gets four columns on the grid's data table, such as Color_1,
                // ColorQty_1, InStockID_1 and InStockQty_1 for number 1, and each is added only if
                // missing.
                string sColor = "Color_" + nNum.ToString();
                string sQty = "ColorQty_" + nNum.ToString();
                string sInStockID = "InStockID_" + nNum.ToString();
                string sInStockQty = "InStockQty_" + nNum.ToString();

                if (!vData.Table.Columns.Contains(sColor))
                {
                    vData.Table.Columns.Add(sColor, typeof(string));
                }
                if (!vData.Table.Columns.Contains(sQty))
                {
                    vData.Table.Columns.Add(sQty, typeof(decimal));
                }
                if (!vData.Table.Columns.Contains(sInStockID))
                {
                    vData.Table.Columns.Add(sInStockID, typeof(long));
                }
                if (!vData.Table.Columns.Contains(sInStockQty))
                {
                    vData.Table.Columns.Add(sInStockQty, typeof(decimal));
                }
            }

            // Passes the name-to-number map to the grid so its colour columns line up with the
            // numbered data columns.
            detailGrid.SetColorColumnIndexes(dColorClipper);
            return;
        }

        protected override void BeforePerformAction(string aActionName, out bool abort)
        {
            if (detailGrid == null)
            {
                detailGrid = ((PresentationQuery)this.PresentationChildren[0]).AdapterResult as OuterOrderDetailGrid;
            }

            // The base check runs first, and the quantity check below can only set abort to true,
            // never clear it.
            base.BeforePerformAction(aActionName, out abort);

            // 如果是保存操作
            if (aActionName == "EditSubmit")
            {
                // The filter is set on the grid's own data view, so the count reflects the grid
                // rows that have a negative UnReSndInStockQty.
                object dr = detailGrid.ReadDataSource();
                (dr as DataView).RowFilter = "UnReSndInStockQty  < 0";

                // Any negative row blocks the save. The error message says the material piece
                // quantity cannot exceed the accumulated allocated quantity.
                if ((dr as DataView).Count > 0)
                {
                    WinFunction.ShowErrorMessage("物料支数数量不能超出累计分摊数量。");
                    abort = true;
                }
            }
        }

    }
}
