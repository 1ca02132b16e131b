/*
 * Drives a fax result screen with three views and a fax list. A tree of fax categories becomes a
 * filter string for the main query. Selecting a row in the main grid fills the fax list with that
 * header's detail documents and loads the resend grid for the same header. Clicking a document in
 * the list sends its detail ID to a service call. Several members share state across calls: _sqlQ
 * is taken from the base Presentation on the first data bind, dicNodes is filled by _InitNodes,
 * and _reSendQuery is built once and guarded by _reSendQueryOpened. _InitNodes must run before the
 * first bind, because OnGridSetDataSource looks up dicNodes["ReportFax"].
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.Data;

using ZalveZa.UIControl;
using CYSAREX.Data.Contants;

using ZalveZa.BaseType;
using ZalveZa.SM.Presentation;

namespace ZalveZa.SM.Adapter
{    
	public partial class FCSendFax_Result:AdapterResultGrid
	{        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void grdMain_SelectionChanged(object sender,EventArgs e)
        {
                // Any failure is caught here and handed to WinFunction.DealWithError. This
                // includes a null header cell, whose ToString would throw.
                try
                {
                    if (grdMain.SelectedCells.Count > 0)
                    {
                        // Only the row of the first entry in SelectedCells is used when several
                        // cells are selected.
                        int iRowIndex = grdMain.SelectedCells[0].RowIndex;
                        
                        // The header ID is kept as a string and used both for the detail lookup
                        // and as the resend query's source ID.
                        string sm_StrSearchGuid = grdMain.Rows[iRowIndex].Cells["FCSendFaxTaskHeaderID"].Value.ToString();
                        
                        GenerateDetailTable(sm_StrSearchGuid);
                        
                        OpenReSendQuery(sm_StrSearchGuid);
                    }
                }
                catch (Exception doExceptionUIController)
                {
                    WinFunction.DealWithError(doExceptionUIController);
                }
        }
        
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // These boolean columns are added to the underlying table before base binding, so the
            // grid sees them. DataColumnCollection.Add throws on a duplicate name, so this expects
            // a table that lacks both columns.
            dvResult.Table.Columns.Add("IsReSendFax", typeof(System.Boolean));
            dvResult.Table.Columns.Add("IsDelete", typeof(System.Boolean));
            
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

                    // _sqlQ is resolved lazily here, after base binding, so tvFaxType_AfterSelect
                    // has a query object by the time a tree node is selected.
                    if (_sqlQ == null)
                    {
                        _sqlQ = base.Presentation as FCSendFax_Query;
                    }
            
            // On a new query, selecting the ReportFax node raises AfterSelect, which runs a
            // filtered query. NewQuery is then cleared so later binds leave the user's tree
            // selection alone.
            if (NewQuery)
            {
                tvFaxType.SelectedNode = dicNodes["ReportFax"];
                
                NewQuery = false;
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void _InitNodes()
        {
            // BeginUpdate/EndUpdate bracket the construction so the tree does not repaint per
            // node. Every node is also stored in dicNodes under its Name, and dicNodes.Add throws
            // if a key is already present, so this runs once per dicNodes lifetime.
            tvFaxType.BeginUpdate();
            
            // The resulting layout is TopFax > {ReportFax > Suc/Fail/Wait, DefineFax >
            // Suc/Fail/Wait, FaxDeleted}. Node Names double as the keys that GenerateSearchStr
            // switches on.
            TreeNode tnTopFax = new TreeNode("传真箱");
            tnTopFax.Name = "TopFax";
            tnTopFax.ImageIndex = 0;
            dicNodes.Add("TopFax", tnTopFax);
            
            TreeNode tnReportFax = new TreeNode("报表传真");
            tnReportFax.Name = "ReportFax";
            tnReportFax.ImageIndex = 1;
            dicNodes.Add("ReportFax", tnReportFax);
            
            TreeNode tnReportFax_Suc = new TreeNode("发送成功");
            tnReportFax_Suc.Name = "ReportFax_Suc";
            tnReportFax_Suc.ImageIndex = 3;
            dicNodes.Add("ReportFax_Suc", tnReportFax_Suc);
            
            TreeNode tnReportFax_Fail = new TreeNode("发送失败");
            tnReportFax_Fail.Name = "ReportFax_Fail";
            tnReportFax_Fail.ImageIndex = 4;
            dicNodes.Add("ReportFax_Fail", tnReportFax_Fail);
            
            TreeNode tnReportFax_Wait = new TreeNode("正在发送");
            tnReportFax_Wait.Name = "ReportFax_Wait";
            tnReportFax_Wait.ImageIndex = 5;
            dicNodes.Add("ReportFax_Wait", tnReportFax_Wait);
            
            tnReportFax.Nodes.Add(tnReportFax_Suc);
            tnReportFax.Nodes.Add(tnReportFax_Fail);
            tnReportFax.Nodes.Add(tnReportFax_Wait);
            
            TreeNode tnDefinFax = new TreeNode("自定义传真");
            tnDefinFax.Name = "DefineFax";
            tnDefinFax.ImageIndex = 2;
            dicNodes.Add("DefineFax", tnDefinFax);
            
            TreeNode tnDefinFax_Suc = new TreeNode("发送成功");
            tnDefinFax_Suc.Name = "DefineFax_Suc";
            tnDefinFax_Suc.ImageIndex = 3;
            dicNodes.Add("DefineFax_Suc", tnDefinFax_Suc);
            
            TreeNode tnDefinFax_Fail = new TreeNode("发送失败");
            tnDefinFax_Fail.Name = "DefineFax_Fail";
            tnDefinFax_Fail.ImageIndex = 4;
            dicNodes.Add("DefineFax_Fail", tnDefinFax_Fail);
            
            TreeNode tnDefinFax_Wait = new TreeNode("正在发送");
            tnDefinFax_Wait.Name = "DefineFax_Wait";
            tnDefinFax_Wait.ImageIndex = 5;
            dicNodes.Add("DefineFax_Wait", tnDefinFax_Wait);
            
            tnDefinFax.Nodes.Add(tnDefinFax_Suc);
            tnDefinFax.Nodes.Add(tnDefinFax_Fail);
            tnDefinFax.Nodes.Add(tnDefinFax_Wait);
            
            TreeNode tnDeleted = new TreeNode("已删除传真");
            tnDeleted.Name = "FaxDeleted";
            tnDeleted.ImageIndex = 6;
            dicNodes.Add("FaxDeleted", tnDeleted);
            
            tnTopFax.Nodes.Add(tnReportFax);
            tnTopFax.Nodes.Add(tnDefinFax);
            tnTopFax.Nodes.Add(tnDeleted);
            
            tvFaxType.Nodes.Add(tnTopFax);
            
            tvFaxType.EndUpdate();
            
            // The AfterSelect handler is attached only after all nodes exist and are expanded.
            tvFaxType.ExpandAll();
            
            tvFaxType.AfterSelect += tvFaxType_AfterSelect;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tvFaxType_AfterSelect(object sender, TreeViewEventArgs e)
        {
                try
                {
                    // The node's Name, not its display text, picks the filter.
                    string sm_StrFaxType = e.Node.Name;
                    
                    string sm_SearchIdx = GenerateSearchStr(sm_StrFaxType);
                    
                    // The filter is stored on the main query, and PerformQuery rebinds the grid
                    // through OnGridSetDataSource.
                    _sqlQ.CriteriaFilter = sm_SearchIdx;
                    
                    _sqlQ.PerformQuery();
                    
                    // When the category is empty, the resend grid is requeried with an empty
                    // source ID and the fax list is cleared, so no stale details from a previous
                    // row stay visible.
                    if (((DataView)ReadDataSource()).Count == 0)
                    {
                        OpenReSendQuery("");
                        
                        lstFax.Items.Clear();
                    }
                }
                catch (Exception doExceptionUIController)
                {
                    WinFunction.DealWithError(doExceptionUIController);
                }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GenerateSearchStr(string strFaxType)
        {
            // Every filter starts by requiring a null SourceFCSendFaxTaskHeaderID, so rows that
            // point to a source header never appear in the main grid. Those rows are queried
            // separately by OpenReSendQuery.
            string strReturn = "SourceFCSendFaxTaskHeaderID is null";
            
            // The ReportFax and DefineFax branches differ only in whether ReportTemplateName is
            // non-empty or empty (null counts as empty). Their Suc, Fail and Wait leaves add
            // SendStatus/ReSendStatus pairs. For example, "ReportFax_Fail" yields
            // "SourceFCSendFaxTaskHeaderID is null and IsRemove <> 1 and
            // isnull(ReportTemplateName,'') <> '' and ( SendStatus=3 and ReSendStatus in (2,10))".
            // SendStatus 3 with ReSendStatus 1 falls under Suc instead. "TopFax" or any unmatched
            // name falls through with the base clause only, so removed rows are included too.
            switch (strFaxType)
            {
                case "ReportFax":
                    strReturn = strReturn + " and IsRemove <> 1 and isnull(ReportTemplateName,'') <> ''";
                    break;
                case "ReportFax_Suc":
                    strReturn = strReturn + " and IsRemove <> 1 and isnull(ReportTemplateName,'') <> '' and (( SendStatus=2 and ReSendStatus in ( 10,1,2)) or ( SendStatus=3 and ReSendStatus = 1))";
                    break;
                case "ReportFax_Fail":
                    strReturn = strReturn + " and IsRemove <> 1 and isnull(ReportTemplateName,'') <> '' and ( SendStatus=3 and ReSendStatus in (2,10))";
                    break;
                case "ReportFax_Wait":
                    strReturn = strReturn + " and IsRemove <> 1 and isnull(ReportTemplateName,'') <> '' and ( SendStatus in (0,1) and ReSendStatus in ( 0,10)) ";
                    break;
                case "DefineFax":
                    strReturn = strReturn + " and IsRemove <> 1 and isnull(ReportTemplateName,'') = ''";
                    break;
                case "DefineFax_Suc":
                    strReturn = strReturn + " and IsRemove <> 1 and isnull(ReportTemplateName,'') = '' and (( SendStatus=2 and ReSendStatus in( 10,1,2)) or ( SendStatus=3 and ReSendStatus = 1))";
                    break;
                case "DefineFax_Fail":
                    strReturn = strReturn + " and IsRemove <> 1 and isnull(ReportTemplateName,'') = '' and ( SendStatus=3 and ReSendStatus in (2,10))";
                    break;
                case "DefineFax_Wait":
                    strReturn = strReturn + " and IsRemove <> 1 and isnull(ReportTemplateName,'') = '' and ( SendStatus in (0,1) and ReSendStatus in ( 0,10)) ";
                    break;
                case "FaxDeleted":
                    strReturn = strReturn + " and IsRemove=1";
                    break;
            }
            
            return strReturn;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OpenReSendQuery(string strSourceHeaderID)
        {
            // After the first call, the existing query is reused: only its source ID changes
            // before requerying.
            if (_reSendQueryOpened)
            {
                _reSendQuery.SourceFCSendFaxTaskHeaderID = strSourceHeaderID;
                
                _reSendQuery.PerformQuery();
                
                return;
            }
            
            // The query object is configured by a _BizObjID parameter plus _paramsHQLAddon.
            StringDict dicParams = new StringDict();
            dicParams.Add("_BizObjID", "3203");
            
            _reSendQuery = new FCReSendFax_Query(dicParams, _paramsHQLAddon);
            
            _reSendQuery.SourceFCSendFaxTaskHeaderID = strSourceHeaderID;
            
            // The handler is attached before OpenByConfig so it can supply an adapter bound to
            // grdReSendFax when the query opens its result.
            _reSendQuery.UIOpenResult += ReSendQuery_UIOpenResult;
            
            _reSendQuery.OpenByConfig();
            
            // A developer configuration menu is added to the resend grid only when AppConfig
            // allows it.
            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
            {
                _reSendQuery.CreateDevConfigMenu(new Control[] { grdReSendFax });
            }
            
            // The flag is set last. If construction or OpenByConfig throws, the flag stays false
            // and the next call builds a fresh query.
            _reSendQueryOpened = true;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReSendQuery_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // Binds the resend query's results to grdReSendFax through a plain
                // AdapterResultGrid.
                e.ResultAdapter = new AdapterResultGrid(grdReSendFax);
            }
            catch (Exception doExceptionUIController)
            {
                WinFunction.DealWithError(doExceptionUIController);
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GenerateDetailTable(string SourceGuid)
        {
            // The list is cleared first, so an empty detail view leaves it empty.
            lstFax.Items.Clear();
            
            foreach (DataRowView drv in GetDetail(SourceGuid))
            {
                // Each item shows SourceDocumentName and carries its DataRowView in Tag, which
                // lstFax_Click reads back.
                ListViewItem item = new ListViewItem(drv["SourceDocumentName"].ToString());

                item.Tag = drv;

                lstFax.Items.Add(item);
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private DataView GetDetail(string strHeaderGuid)
        {
            int out_int_QueryIntPageFileTotalCount = 0;
            enDataProxyError out_enum_QueryClientDataProxyError = default(enDataProxyError);
            string out_string_QueryServerMessage = "";
            
            // If the string does not parse, TryParse leaves lHeaderID at 0, and the filter becomes
            // "FCSendFaxTaskHeaderID = 0". Parsing to long also keeps only digits in the
            // concatenated filter.
            long lHeaderID;
            long.TryParse(strHeaderGuid, out lHeaderID);
            
            // The count, error code and server message come back through the ref arguments. They
            // are passed to WinFunction.ParseDBReturn before the view is returned.
            DataView dv = WSSynCaller.GetOnePage(false, 320100, "FCSendFaxTaskHeaderID = " + lHeaderID, ref out_int_QueryIntPageFileTotalCount, ref out_enum_QueryClientDataProxyError, ref out_string_QueryServerMessage);
            
            WinFunction.ParseDBReturn(out_int_QueryIntPageFileTotalCount, out_enum_QueryClientDataProxyError, out_string_QueryServerMessage);
            
            return dv;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lstFax_Click(object sender, FileDownloadEventArgs e)
        {
            try
            {
                // Tag holds the detail DataRowView stored by GenerateDetailTable.
                DataRowView dv = (DataRowView) e.Item.Tag;
                
                // Builds a one-row input table named "IN". Only FCSendFaxTaskDetailID is filled,
                // and the FCFaxContent byte-array column is left empty in the row.
                DataTable dt = new DataTable("IN");

                dt.Columns.Add("FCSendFaxTaskDetailID", typeof(long));
                dt.Columns.Add("FCFaxContent", typeof(System.Byte[]));

                DataRow doDR = dt.NewRow();
                
                doDR["FCSendFaxTaskDetailID"] = dv["FCSendFaxTaskDetailID"];

                dt.Rows.Add(doDR);
                
                // AcceptChanges commits the added row, so its RowState is Unchanged rather than
                // Added when the table is passed on.
                dt.AcceptChanges();
                
                int out_int_QueryIntPageFileTotalCount = 0;
                enDataProxyError out_enum_QueryClientDataProxyError = default(enDataProxyError);
                string out_string_QueryServerMessage = "";
                int out_int_FCMagLog = 0;
                DataView dvResult = null;
                DataSet dsResult = null;
                
                // Status results return through the ref arguments and are checked by
                // ParseDBReturn. Any exception from the call or the check goes to DealWithError.
                WSSynCaller.Execute(320003, dt, "", ref dvResult, ref dsResult, ref out_int_QueryIntPageFileTotalCount, ref out_enum_QueryClientDataProxyError, ref out_string_QueryServerMessage, ref out_int_FCMagLog);
                
                WinFunction.ParseDBReturn(out_int_QueryIntPageFileTotalCount, out_enum_QueryClientDataProxyError, out_string_QueryServerMessage);
            }
            catch (Exception doExceptionUIController)
            {
                WinFunction.DealWithError(doExceptionUIController);
            }
        }

    }
}
