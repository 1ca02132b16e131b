/*
 * Adapter for the result grid of a page that lists glass-series items under a tree of series
 * codes. Selecting a tree node gathers the IDs of that node and all its descendants and hands them
 * to the query page. Context-menu handlers add or remove series nodes, then reload the tree data
 * and select a node again. Grid edits depend on the selected node being a leaf and on two
 * permission flags. Edits to certain columns start a thread that marshals back to the grid's
 * thread and saves the row through a stored procedure. Multi-row input drops rows that already
 * have an item ID and fills defaults on the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.PageCommon;
using ZalveZa.AppShop;
using ZalveZa.Presentation;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.UIBase_Perm.Controls;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// 玻璃明细的适配器
    /// </summary>
    public partial class BDGlassDetail_Result : ItemAttribQueryPage_Result
    {
        /// <summary>
        /// Hands the grid to the base class and does no other setup.
        /// </summary>
        public BDGlassDetail_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        private void dgvData_CellPromptBizObjCreated(object sender, ZalveZa.Controls.CellPromptBizObjCreatedArgs e)
        {
            try
            {
                // DataPropertyName is the bound data column, not the header text, so the test
                // matches field names.
                string strColumnName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;

                if (strColumnName.Equals("StockBillUOMID") ||  strColumnName.Equals("SndUOMID"))
                {

                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Editing is cancelled if no tree node is selected, if that node is not a leaf, or if the
        /// row's item ID fails the matching permission flag. The leaf check sets Cancel without
        /// returning, and the later branches only ever set Cancel to true, so no branch undoes an
        /// earlier cancel. For example, on a leaf node with ID 0 and _isAllowEditNewItem true, the
        /// edit goes ahead. A negative ID matches neither branch.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            bool isLeaf;
            long lNCodeItemID;

            try
            {
                TreeNode selectNode = _tsTreeNcode.mSelectedTreeNode;

                if (selectNode == null || selectNode.Tag == null)
                {
                    e.Cancel = true;
                    return;
                }

                isLeaf = Convert.ToBoolean((selectNode.Tag as DataRow)["fTVNCodeIsLeaf"]);
                // A DBNull item ID is read as 0, which the checks below treat as an unsaved row.
                lNCodeItemID = this.grdMain["NCodeItemID", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt64(this.grdMain["NCodeItemID", e.RowIndex].Value);

                //非末级的玻璃系列下不允许编辑
                if (!isLeaf)
                    e.Cancel = true;

                if (lNCodeItemID > 0 && !_isAllowEditSavedItem)
                {
                    e.Cancel = true;
                }
                else if (lNCodeItemID == 0 && !_isAllowEditNewItem)
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Deletes the clicked series node after several checks. When TreeType is 0, the node is
        /// refused if IsExistsItem reports related items or if the node is not a leaf. The user
        /// must then confirm. After RemoveNCode succeeds, the tree is reloaded and the parent of
        /// the selected node is selected again. If there is no parent, the method returns before
        /// reloading.
        /// </summary>
        private void _trvMenu_DeleteNCodeEventHandler(object sender, TreeViewEventArgs e)
        {
            try
            {
                DataRow dr = e.Node.Tag as DataRow;

                if (dr != null)
                {
                    //数据删除操作
                    long lSelectNodeItemID = long.Parse(dr["fTVItemID"].ToString().TrimEnd());
                    string itemName = (string)dr["fTVItemName"].ToString().TrimEnd();
                    int iNCodeClassID = _tsTreeNcode.TVNCodeClassID;
                    bool isLeaf = Convert.ToBoolean(dr["fTVNCodeIsLeaf"]);
                    bool IsTopNode = false;
                    if(dr.Table.Columns.Contains("IsTopNode"))
                    IsTopNode = Convert.ToBoolean(dr["IsTopNode"]);
                    
                    bool isPermitDelete = true;
                    // Passed unchanged to RemoveNCode as its third argument.
                    int estate = 1000303;
                    if (_tsTreeNcode.TreeType == 0)
                    {
                        //判断被选类型下面是否存在关联关系，如果有关联关系则不能进行编辑操作
                        bool isExistsDetail = _tsTreeNcode.IsExistsItem(iNCodeClassID, lSelectNodeItemID, 1000304);

                        if (isExistsDetail == true)
                        {
                            WinFunction.ShowNormalMessage("玻璃系列[" + itemName + "]存在关联的物料，无法删除！");
                            return;
                        }
                    }

                    if (!isLeaf && _tsTreeNcode.TreeType == 0)
                    {
                        WinFunction.ShowErrorMessage("存在下级内容，必须先删除下级的相关信息");
                        return;
                    }


                    if (isPermitDelete)
                    {
                        if (WinFunction.ShowConfirmMessage("是否确定删除?") == System.Windows.Forms.DialogResult.Yes)
                        {
                            try
                            {
                                _tsTreeNcode.RemoveNCode(lSelectNodeItemID, iNCodeClassID, estate);


                                //选择被删除结点的父节点
                                TreeNode parentNode = this._tsTreeNcode.mSelectedTreeNode.Parent as TreeNode;
                                if (parentNode == null)
                                    return;
                                DataRow Pdr = parentNode.Tag as DataRow;

                                // A DBNull or blank parent ID becomes "0". For example, "   "
                                // trims to "" and yields 0.
                                string parentItemID = Pdr["fTVItemID"] == DBNull.Value || Pdr["fTVItemID"].ToString().TrimEnd() == "" ? "0" : Pdr["fTVItemID"].ToString().TrimEnd();
                                long lParentItemID = Convert.ToInt64(parentItemID);
                                _tsTreeNcode.mSelectedTreeNode = null;

                                //刷新树型数据
                                DataView dv = _tsTreeNcode.GetNCodeTVDataByView((int)ZalveZa.AppMeta.BasePageTypeIndex.MaterialGlassSeriesTreeView, "NCodeClassID=" + iNCodeClassID) as DataView;

                                // Limits the reloaded view to the current code class. For class 5
                                // the filter is "fTVNCodeClassID = 5".
                                dv.RowFilter = "fTVNCodeClassID = " + iNCodeClassID.ToString();
                                _tsTreeNcode.TreeViewDataSource = dv;
                                _tsTreeNcode.ReBuldTreeView();

                                //定位父节点
                                _tsTreeNcode.SelectNodeByItemID(lParentItemID);


                            }
                            catch (Exception ex)
                            {
                                WinFunction.DealWithError(ex);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// Adds a child under the clicked node. The clicked node's own item ID becomes the parent
        /// of the new node, or 0 when the node counts as a top node. If the node already has
        /// related items, the user must confirm, because the message says those items move to the
        /// new child. The tree is reloaded and BDAddForm.NCodeItemID is selected however the form
        /// was closed.
        /// </summary>
        private void _trvMenu_AddChildNCodeEventHandler(object sender, TreeViewEventArgs e)
        {
            int iNCodeClassID = 0;
            DataRow dr;
            long itemID;
            string itemName;
            bool IsTopNode;
            long lParentItemID;
            bool isPermitAdd;
            BDAddNewNCode BDAddForm;
            DataView dv;

            try
            {
                if (e.Node != null)
                {
                    if (e.Node.Tag == null)
                        return;

                    dr = (DataRow)e.Node.Tag;
                    itemID = Int64.Parse(dr["fTVItemID"].ToString().TrimEnd());
                    itemName = dr["fTVItemName"].ToString().TrimEnd();
                    // The top-node default is "has no parent node". An IsTopNode column in the
                    // row, when present, overrides it.
                    IsTopNode = e.Node.Parent == null;
                    if (dr.Table.Columns.Contains("IsTopNode"))
                        IsTopNode = Convert.ToBoolean(dr["IsTopNode"]);

                    lParentItemID = dr["fTVItemID"] == DBNull.Value ? 0 : Convert.ToInt64(dr["fTVItemID"].ToString().TrimEnd());
                    if (IsTopNode)
                    {
                        lParentItemID = 0;
                    }

                    iNCodeClassID = _tsTreeNcode.TVNCodeClassID;
                    isPermitAdd = true;

                    if (_tsTreeNcode.IsExistsItem(iNCodeClassID, itemID, 1000304))
                    {
                        if (WinFunction.ShowConfirmMessage("玻璃系列[" + itemName + "]存在关联的物料，如果添加下级，则系统会自动将物料关联到新增的型材系列，确定新增吗？") != DialogResult.Yes)
                            isPermitAdd = false;
                    }

                    if (!isPermitAdd)
                        return;

                    // The third constructor argument is passed as 0.
                    BDAddForm = new BDAddNewNCode(iNCodeClassID, lParentItemID, 0);
                    BDAddForm.Show();
                    RequestPage.ShowDialogPage(BDAddForm);

                    //刷新树型数据
                    dv = _tsTreeNcode.GetNCodeTVDataByView((int)ZalveZa.AppMeta.BasePageTypeIndex.MaterialGlassSeriesTreeView, "NCodeClassID=" + iNCodeClassID) as DataView;
                    dv.RowFilter = "fTVNCodeClassID = " + iNCodeClassID;
                    _tsTreeNcode.TreeViewDataSource = dv;
                    _tsTreeNcode.ReBuldTreeView();

                    //定位被添加结点
                    _tsTreeNcode.SelectNodeByItemID(BDAddForm.NCodeItemID);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// Runs the query for the selected series and all its descendants. It walks the node table
        /// level by level, filtering on fTVParentItemID. Take node 10 with children 11 and 12,
        /// where 12 has child 20. The first pass gives "10,11,12,". The filter "in (11,12)" then
        /// adds 20. The filter "in (20)" matches nothing, so the loop stops, and the trimmed list
        /// is "10,11,12,20".
        /// </summary>
        private void _trvMenu_AfterSelect(object sender, TreeViewEventArgs e)
        {
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();

            if (_entryPage == null)
            {
                // _entryPage is taken from Presentation the first time any node is selected.
                _entryPage = this.Presentation as ZalveZa.SM.Presentation.BDGlassDetail_Query;
            }

            try
            {
                DataRow dr = e.Node.Tag as DataRow;
                DataView dv = dr != null ? dr.Table.DefaultView : null;
                // Resetting this makes the next CurrentCellChanged push its row to _entryData,
                // even when the row index is the same as before the new query.
                _currentRowIndex = -1;
                if (dr != null)
                {

                    string itemID = dr["fTVItemID"] == DBNull.Value ? "0" : dr["fTVItemID"].ToString();
                    // The filter is set on the table's DefaultView itself, so the last filter
                    // stays on that view after this method.
                    dv.RowFilter = "fTVParentItemID = " + itemID;

                    strBuilder.Append(itemID).Append(",");
                    StringBuilder addToBuilder = new StringBuilder();
                    while (dv.Count > 0)
                    {
                        foreach (System.Data.DataRowView drv in dv)
                        {
                            itemID = drv["fTVItemID"] == DBNull.Value ? "0" : drv["fTVItemID"].ToString();

                            strBuilder.Append(itemID).Append(",");
                            addToBuilder.Append(itemID).Append(",");

                        }
                        // addToBuilder holds only the IDs found at the current level, so each pass
                        // looks just one level deeper.
                        dv.RowFilter = string.Format("fTVParentItemID in ({0})", addToBuilder.ToString().TrimEnd(new char[] { ',' }));
                        addToBuilder.Clear();
                    }

                    if (string.IsNullOrWhiteSpace(strBuilder.ToString()))
                    {
                        strBuilder.Append('0');
                    }

                    _entryPage.mstrMeterialSeriesNCodeID = strBuilder.ToString().TrimEnd(new char[] { ',' });
                    _entryPage.PerformQuery();
                }
                else
                {
                    // Without a DataRow tag, the numeric MeterialSeriesNCodeID is set to 0 and the
                    // ID list is not used.
                    _entryPage.MeterialSeriesNCodeID = 0;
                    _entryPage.PerformQuery();

                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// Passes the current grid row to _entryData once for each change of row. The handler does
        /// nothing in prompt mode (_PromptMode "1"). A null current cell clears the entry row and
        /// resets the index.
        /// </summary>
        private void grdMain_CurrentCellChanged(object sender, EventArgs e)
        {
            int rowIndex;

            try
            {
                if (base.PageParms.ContainsKey("_PromptMode") && base.PageParms["_PromptMode"] == "1")
                {
                    return;
                }
                if (this.grdMain.CurrentCell == null)
                {
                    _entryData.SetCurrentDataRow(null, 2);
                    _currentRowIndex = -1;
                    return;
                }
                rowIndex = this.grdMain.CurrentCell.RowIndex;
                // Moving between cells of the same row does not push the row again.
                if (_currentRowIndex == rowIndex)
                {
                    return;
                }
                // Rows without an item ID are not pushed, and _currentRowIndex stays as it was, so
                // returning later to a saved row still triggers a push.
                if (this.grdMain.Rows[rowIndex].Cells["NCodeItemID"].Value == DBNull.Value)
                {
                    return;
                }
                _entryData.SetCurrentDataRow(this.grdMain.Rows[rowIndex], 2);
                _currentRowIndex = rowIndex;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Saves the row when one of the listed columns changes and NCodeName is not empty. Each
        /// change starts a new thread running UpdateErrorText with the grid row. _UpdateThread
        /// keeps only the latest thread.
        /// </summary>
        private void _gridViewDetail_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            string colName;

            try
            {

                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    colName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;

                    if (colName.Equals("StockBillUOMID") ||
                        colName.Equals("SndUOMID") ||
                        colName.Equals("NCode") ||
                        colName.Equals("NCodeName") ||
                        colName.Equals("LowStorage") ||
                        colName.Equals("SaftyStorage") ||
                        colName.Equals("HightStorage"))
                    {
                        if (this.grdMain["NCodeName", e.RowIndex].Value.ToString() != "")
                        {
                            _UpdateThread = new System.Threading.Thread(UpdateErrorText);
                            _UpdateThread.Start(this.grdMain.Rows[e.RowIndex]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// The work is wrapped in a delegate and run on the grid's thread. A single-row copy of the
        /// bound row gets series and unit defaults and is sent to a stored procedure. The number
        /// 1001905 is chosen for rows without an item ID, and 1001906 otherwise. After a 1001905
        /// call, the returned item is read back into the bound row.
        /// </summary>
        private void UpdateErrorText(object e)
        {

            MethodInvoker invoke = new MethodInvoker(() =>
            {
                System.Data.DataView dvConstruction = null;
                System.Data.DataSet dsConstruction = null;
                try
                {
                    // The series ID for the saved row comes from the tree node selected at the
                    // time the delegate runs.
                    DataRow drcid = this._trvMenu.SelectedNode.Tag as DataRow;
                    DataGridViewRow row = e as DataGridViewRow;
                    DataRowView drv = row.DataBoundItem as DataRowView;
                    // Clone copies only the schema, so dtadd holds just this one row. The defaults
                    // set below do not change the grid's row.
                    DataTable dtadd = (DataTable)drv.DataView.Table.Clone();
                    DataRow newDataRow = dtadd.NewRow();
                    newDataRow.ItemArray = drv.Row.ItemArray;
                    newDataRow["ItemType"] = (int)ItemTypeIndex.MaterialGlassSeries;
                    newDataRow["MeterialSeriesNCodeID"] = drcid["fTVItemID"];
                    newDataRow["UOMGroupID"] = (int)ItemDefaultIndex.PermantentUOMGroupDefault;
                    newDataRow["PurchaseUOMID"] = (int)ItemDefaultIndex.PermantentUOMDefault;
                    newDataRow["SalesUOMID"] = (int)ItemDefaultIndex.PermantentUOMDefault;
                    newDataRow["ComputeUOMID"] = (int)ItemDefaultIndex.PermantentUOMDefault;
                    newDataRow["ItemIsLockRate"] = (int)ItemDefaultIndex.PermantentLockRateComputeDefault;
                    int spnum = 1001906;
                    if (drv["NCodeItemID"] == DBNull.Value || drv["NCodeItemID"].ToString() == "")
                    {

                        newDataRow["StockBillUOMID"] = (int)ItemDefaultIndex.PermantentUOMDefault;
                        newDataRow["SndUOMID"] = (int)ItemDefaultIndex.PermantentLockRatePrintMarkDefault;
                        spnum = 1001905;
                    }
                    dtadd.Rows.Add(newDataRow);

                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(spnum, dtadd, ref dvConstruction, ref dsConstruction);



                    // Only the first row of the first result table is read. @NCodeItemID and
                    // @NCode come from its columns.
                    if (spnum == 1001905 && dsConstruction.Tables.Count > 0 && dsConstruction.Tables[0].Rows.Count > 0)
                    {
                        if (dsConstruction.Tables[0].Rows[0]["@NCodeItemID"] != DBNull.Value)
                        {
                            long ncodeitemiD = Convert.ToInt64(dsConstruction.Tables[0].Rows[0]["@NCodeItemID"]);
                        }
                        // The filter is built by concatenation. For a returned ID of 57 it is
                        // "NCodeItemID = 57".
                        DataView dvItemView =  ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery((int)ZalveZa.AppMeta.BasePageTypeIndex.MaterialItemQuery, "NCodeItemID = " + dsConstruction.Tables[0].Rows[0]["@NCodeItemID"]);

                        DataRow cdRow = drv.Row;
                        if (dvItemView.Count > 0  && cdRow != null)
                        {
                            lock (cdRow.Table)
                            {
                                // Copies every column that the bound table shares with the item
                                // query. Columns the query lacks keep their values.
                                foreach (DataColumn column in cdRow.Table.Columns)
                                {
                                    string colname = column.ColumnName;
                                    if (dvItemView.Table.Columns.Contains(colname))
                                        cdRow[colname] = dvItemView[0][colname];
                                }
                                cdRow["NCodeItemID"] = dsConstruction.Tables[0].Rows[0]["@NCodeItemID"];
                                cdRow["NCode"] = dsConstruction.Tables[0].Rows[0]["@NCode"];
                                cdRow["StockBillUOMID"] = (int)ItemDefaultIndex.PermantentUOMDefault;
                                cdRow["SndUOMID"] = (int)ItemDefaultIndex.PermantentLockRatePrintMarkDefault;
                                // AcceptChanges leaves the row Unchanged, which SetModified needs.
                                // The row then ends in the Modified state instead of Added.
                                cdRow.AcceptChanges();
                                cdRow.SetModified();
                            }



                        }
                    }

                    // This line is reached only when nothing above threw, so a failed save leaves
                    // the row's error text as it was.
                    row.ErrorText = "";

                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            });

            // When this runs on the worker thread, Invoke blocks it until the grid's thread has
            // run the delegate.
            if (grdMain.InvokeRequired)
            {
                grdMain.Invoke(invoke);
            }
            else
            {
                invoke();
            }

        }
        



        #region 重载方法

        /// <summary>
        /// Calls the base class only.
        /// </summary>
        protected override void OnCurrentRowIndexChanged(EventArgs e)
        {
            base.OnCurrentRowIndexChanged(e);
        }
        /// <summary>
        /// Prepares multi-row input for insertion. The method returns if the insert table is
        /// missing or no tree node is selected. Rows with an item ID above 0 are removed. The
        /// remaining rows get the glass-series item type, the selected node's ID and the default
        /// units.
        /// </summary>
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            string strTableName;
            TreeNode selectNode;
            DataRow drPar = null;
            DataTable tlBigParent;
            int j;
            int iCount;
            long lNCodeItemID;

            base.OnReadMultiInput(args);

            strTableName = args.InsertTableName;

            if (!args.DSMultiInput.Tables.Contains(strTableName))
                return;

            selectNode = this._tsTreeNcode.mSelectedTreeNode;
            if (selectNode == null || selectNode.Tag == null)
                return;

            drPar = selectNode.Tag as DataRow;

            tlBigParent = args.DSMultiInput.Tables[strTableName];

            j = 0;
            iCount = tlBigParent.Rows.Count;

            while (j < iCount)
            {
                lNCodeItemID = tlBigParent.Rows[j]["NCodeItemID"] == DBNull.Value ? 0 : Convert.ToInt64(tlBigParent.Rows[j]["NCodeItemID"]);

                if (lNCodeItemID > 0)
                {
                    // After RemoveAt, the next row moves into index j. Decrementing j and iCount
                    // makes the loop check that row next. For IDs [5, DBNull, 7], both 5 and 7 are
                    // removed and only the DBNull row is filled.
                    tlBigParent.Rows.RemoveAt(j);
                    j--;
                    iCount--;
                }
                else
                {
                    tlBigParent.Rows[j]["ItemType"] = (int)ItemTypeIndex.MaterialGlassSeries;
                    tlBigParent.Rows[j]["MeterialSeriesNCodeID"] = drPar["fTVItemID"];

                    tlBigParent.Rows[j]["UOMGroupID"] = (int)ItemDefaultIndex.PermantentUOMGroupDefault;
                    tlBigParent.Rows[j]["PurchaseUOMID"] = (int)ItemDefaultIndex.PermantentUOMDefault;
                    tlBigParent.Rows[j]["StockBillUOMID"] = (int)ItemDefaultIndex.PermantentUOMDefault;
                    tlBigParent.Rows[j]["SalesUOMID"] = (int)ItemDefaultIndex.PermantentUOMDefault;
                    tlBigParent.Rows[j]["ComputeUOMID"] = (int)ItemDefaultIndex.PermantentUOMDefault;
                    tlBigParent.Rows[j]["ItemIsLockRate"] = (int)ItemDefaultIndex.PermantentLockRateDefault;
                    tlBigParent.Rows[j]["SndUOMID"] = (int)ItemDefaultIndex.PermantentLockRatePrintMarkDefault;
                    // This second assignment to ItemIsLockRate replaces the one two lines above,
                    // so the compute default is the value kept.
                    tlBigParent.Rows[j]["ItemIsLockRate"] = (int)ItemDefaultIndex.PermantentLockRateComputeDefault;
                }

                j++;
            }
        }
        /// <summary>
        /// Calls the base class only.
        /// </summary>
        protected override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, System.Collections.Generic.List<System.Data.DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }
        
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();

            // Only under this client flag do the two price columns follow the
            // App_SOLRELIACostBudget permission. Under other flags, visibility stays as the base
            // class set it. The Contains checks skip columns that are absent from the grid.
            if (ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.OpenSourceSupportVer)
            {
                if (grdMain.Columns.Contains("ItemEvaluatePrice"))
                {
                    grdMain.Columns["ItemEvaluatePrice"].Visible = ApplicationPermission.App_SOLRELIACostBudget;
                }

                if (grdMain.Columns.Contains("DoorComputePriceMinArea"))
                {
                    grdMain.Columns["DoorComputePriceMinArea"].Visible = ApplicationPermission.App_SOLRELIACostBudget;
                }
            }

        }

        #endregion
        #region 字段
        /// <summary>
        /// Set from Presentation the first time a node is selected, and then used to run queries.
        /// </summary>
        ZalveZa.SM.Presentation.BDGlassDetail_Query _entryPage = null;
        /// <summary>
        /// Index of the grid row last pushed to _entryData, or -1 when there is none.
        /// </summary>
        int _currentRowIndex = -1;
        /// <summary>
        /// Holds only the most recent save thread started from CellValueChanged.
        /// </summary>
        Thread _UpdateThread;
        /// <summary>
        /// Receives the current grid row, or null, in grdMain_CurrentCellChanged.
        /// </summary>
        ZalveZa.SM.MaterialConfig.ItemCompanyQuery _entryData;
        /// <summary>
        /// Its selected node's DataRow supplies the series ID when a row is saved.
        /// </summary>
        TreeView _trvMenu;
        /// <summary>
        /// Tree control that supplies the selected node, code class, tree type, data reload and
        /// node lookup by item ID.
        /// </summary>
        BDNCodePage_tv _tsTreeNcode;
        /// <summary>
        /// Allows editing of rows whose item ID is above 0.
        /// </summary>
        bool _isAllowEditSavedItem;
        /// <summary>
        /// Allows editing of rows whose item ID is 0 or DBNull.
        /// </summary>
        bool _isAllowEditNewItem;
        #endregion
    }
}
