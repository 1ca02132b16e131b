/*
 * Drives a grid of parts and auxiliary-material items that is filtered by a category tree held in
 * bdnCodePage_tvParent. Selecting a tree node gathers that node's ID and the IDs of all its
 * descendants into a comma list, then hands the list to the query presentation and re-runs the
 * query. Adding or deleting a category goes through the tree control; the tree data is then
 * reloaded and rebuilt, and a node is reselected. Editing a grid cell needs a selected leaf
 * category and the matching add or edit permission. Changing a key column saves the row through a
 * stored procedure; a newly inserted row is then reloaded from the database into the bound row.
 * Rows brought in through multi-input get the same item type and selected category that the save
 * path stamps.
 */
using ZalveZa.Adapter;
using ZalveZa.Presentation;
using ZalveZa.SM.Presentation;

namespace ZalveZa.SM.Adapter
{
	public partial class BDPartsDetail_Result : AdapterResultGrid
	{
		public BDPartsDetail_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
			: base(dataGrid)
		{
		}
        /// <summary>
        /// When the grid opens the lookup for the UOMGroupID column, this limits the choices with
        /// the criteria string below. Other columns get no extra criteria. Errors are reported
        /// through DealWithError instead of being passed up to the grid.
        /// </summary>
        private void BDPartsDetail_Result_CellPromptBizObjCreated(object sender, ZalveZa.Controls.CellPromptBizObjCreatedArgs e)
        {
            try
            {
                if (string.Equals(this.grdMain.Columns[e.ColumnIndex].DataPropertyName, "UOMGroupID"))
                {
                    e.CriteriaCustomer = "UOMGroupID not in(2,3)";
                }
            }
            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        void BDPartsDetail_Result_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            try
            {
                // The edit is cancelled when no tree node is selected or the selected node carries
                // no data row. The leaf flag below is read from that row.
                System.Windows.Forms.TreeNode selectedTreeNode = this.bdnCodePage_tvParent.mSelectedTreeNode;
                if (selectedTreeNode == null || selectedTreeNode.Tag == null)
                {
                    e.Cancel = true;
                    return;
                }

                // 叶子才允许编辑
                bool isLeaf = System.Convert.ToBoolean((selectedTreeNode.Tag as System.Data.DataRow)["fTVNCodeIsLeaf"]);

                // A DBNull NCodeItemID is read as 0, which marks a row that has not been saved
                // yet.
                object itemIDValue = this.grdMain["NCodeItemID", e.RowIndex].Value;
                long nCodeItemID = itemIDValue == System.DBNull.Value ? 0L : System.Convert.ToInt64(itemIDValue);

                // A non-leaf category cancels the edit, and the permission checks still run after
                // it. They can only set Cancel to true, so they never undo this.
                if (!isLeaf)
                {
                    e.Cancel = true;
                }

                // Saved rows (ID above 0) need edit permission and unsaved rows (ID 0) need add
                // permission. A negative ID passes neither check, so only the leaf rule applies to
                // it.
                if (nCodeItemID > 0)
                {
                    if (!this.hasEditPermission)
                        e.Cancel = true;
                }
                else if (nCodeItemID == 0)
                {
                    if (!this.hasAddPermission)
                        e.Cancel = true;
                }
            }
            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        void bdnCodePage_tvParent_AddChildNCodeEventHandler(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            try
            {
                if (e.Node == null || e.Node.Tag == null)
                {
                    return;
                }

                System.Data.DataRow rowTV = (System.Data.DataRow)e.Node.Tag;
                long lItemID = System.Convert.ToInt64(rowTV["fTVItemID"].ToString().TrimEnd());
                string sName = rowTV["fTVItemName"].ToString().TrimEnd();

                // A node counts as top-level when it has no parent in the TreeView. If the row has
                // an IsTopNode column, that column decides instead.
                bool isTopNode = e.Node.Parent == null;
                if (rowTV.Table.Columns.Contains("IsTopNode"))
                    isTopNode = System.Convert.ToBoolean(rowTV["IsTopNode"]);

                // The new child's parent code is this node's ID, or 0 for a top node. For example,
                // a non-top node with ID 15 gives nPCode 15, and a top node gives 0.
                long nPCode = rowTV["fTVItemID"] == System.DBNull.Value ? 0L : System.Convert.ToInt64(rowTV["fTVItemID"].ToString().TrimEnd());
                if (isTopNode)
                    nPCode = 0;

                // If items are already linked to this category, the user must confirm. The message
                // warns that those items will be moved to the new child category.
                bool isExists = this.bdnCodePage_tvParent.IsExistsItem(this.bdnCodePage_tvParent.TVNCodeClassID, lItemID, 1000304);
                if (isExists)
                {
                    if (ZalveZa.Helper.WinFunction.ShowConfirmMessage("配件及辅料分类[" + sName + "]存在关联的物料，如果添加下级，则系统会自动将物料关联到新增的配件及辅料分类，确定新增吗？") != System.Windows.Forms.DialogResult.Yes)
                        return;
                }

                // The dialog is built from the tree's class ID, the parent code worked out above,
                // and 0.
                ZalveZa.UIBase_Perm.Controls.BDAddNewNCode frm = new ZalveZa.UIBase_Perm.Controls.BDAddNewNCode(this.bdnCodePage_tvParent.TVNCodeClassID, nPCode, 0); //添加弹出新窗体
                frm.Show();
                ZalveZa.BaseType.RequestPage.ShowDialogPage(frm);
                // The tree data is reloaded for the same class: the query condition and the
                // RowFilter both limit it to that class ID. The tree is then rebuilt from this
                // view.
                System.Data.DataView dvtv = this.bdnCodePage_tvParent.GetNCodeTVDataByView(1006601, "NCodeClassID=" + this.bdnCodePage_tvParent.TVNCodeClassID);
                dvtv.RowFilter = "fTVNCodeClassID = " + this.bdnCodePage_tvParent.TVNCodeClassID;
                this.bdnCodePage_tvParent.TreeViewDataSource = dvtv;
                this.bdnCodePage_tvParent.ReBuldTreeView();

                // Selects the node whose ID the dialog exposes in NCodeItemID.
                this.bdnCodePage_tvParent.SelectNodeByItemID(frm.NCodeItemID);
            }
            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        void bdnCodePage_tvParent_DeleteNCodeEventHandler(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            System.Windows.Forms.TreeNode trNode;
            System.Data.DataRow rowExsist = null;
            long lQCode = 0;

            try
            {
                System.Data.DataRow rowTV = e.Node.Tag as System.Data.DataRow;
                if (rowTV != null)
                {
                    long lparentItemID = System.Convert.ToInt64(rowTV["fTVItemID"].ToString().TrimEnd());
                    string sName = rowTV["fTVItemName"].ToString().TrimEnd();
                    int nClassID = this.bdnCodePage_tvParent.TVNCodeClassID;
                    bool isExists = false;

                    // Both the linked-item check and the non-leaf check apply only when TreeType
                    // is 0. For other tree types, only the confirmation prompt stands before
                    // removal.
                    if (this.bdnCodePage_tvParent.TreeType == 0)
                        isExists = this.bdnCodePage_tvParent.IsExistsItem(nClassID, lparentItemID, 1000304);

                    bool isLeaf = System.Convert.ToBoolean(rowTV["fTVNCodeIsLeaf"]);
                    bool isTopNode = rowTV.Table.Columns.Contains("IsTopNode") ? System.Convert.ToBoolean(rowTV["IsTopNode"]) : true;
                    if (isExists)
                    {
                        ZalveZa.Helper.WinFunction.ShowNormalMessage("配件及辅料分类[" + sName + "]存在关联的物料，无法删除！");
                        return;
                    }

                    if (!isLeaf && this.bdnCodePage_tvParent.TreeType == 0)
                    {
                        ZalveZa.Helper.WinFunction.ShowErrorMessage("存在下级内容，必须先删除下级的相关信息");
                        return;
                    }

                    // Errors from the removal and the reload are reported here. The outer catch
                    // handles failures before this point, such as a null node.
                    try
                    {
                        if (ZalveZa.Helper.WinFunction.ShowConfirmMessage("是否确定删除?") != System.Windows.Forms.DialogResult.Yes)
                            return;

                        this.bdnCodePage_tvParent.RemoveNCode(lparentItemID, nClassID, 1000303);

                        // The node to reselect after deletion is the parent of the currently
                        // selected node. When there is no parent, the method returns before the
                        // tree is reloaded.
                        trNode = this.bdnCodePage_tvParent.mSelectedTreeNode.Parent;
                        if (trNode == null)
                            return;

                        rowExsist = trNode.Tag as System.Data.DataRow;
                        // The parent's ID is read only when it is neither DBNull nor blank.
                        // Otherwise lQCode stays 0.
                        if (rowExsist["fTVItemID"] != System.DBNull.Value
                            && rowExsist["fTVItemID"].ToString().TrimEnd() != "")
                        {
                            lQCode = System.Convert.ToInt64(rowExsist["fTVItemID"].ToString().TrimEnd());
                        }

                        // The selection is cleared before the data source is replaced and the tree
                        // is rebuilt.
                        this.bdnCodePage_tvParent.mSelectedTreeNode = null;

                        System.Data.DataView dv = this.bdnCodePage_tvParent.GetNCodeTVDataByView(1006601, "NCodeClassID=" + nClassID);

                        dv.RowFilter = "fTVNCodeClassID = " + nClassID;
                        this.bdnCodePage_tvParent.TreeViewDataSource = dv;
                        this.bdnCodePage_tvParent.ReBuldTreeView();
                        this.bdnCodePage_tvParent.SelectNodeByItemID(lQCode);
                    }
                    catch (System.Exception ex)
                    { ZalveZa.Helper.WinFunction.DealWithError(ex); }
                }
            }
            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        void bdnCodePage_tvParent_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            System.Text.StringBuilder sbNCodeItemID = new System.Text.StringBuilder();
            string curNCodeItemID = string.Empty;

            // The query presentation is resolved lazily from Presentation the first time a node is
            // selected.
            if (this.queryPresentation == null)
                this.queryPresentation = this.Presentation as BDPartsDetail_Query;

            try
            {
                System.Data.DataRow rowTV = e.Node.Tag as System.Data.DataRow;
                // The walk reuses the tree table's DefaultView and changes its RowFilter. That
                // filter stays set after this method returns.
                System.Data.DataView dvTWTemp = (System.Data.DataView)(rowTV.Table.DefaultView);
                if (rowTV != null)
                {
                    curNCodeItemID = rowTV["fTVItemID"] == System.DBNull.Value ? "0" : rowTV["fTVItemID"].ToString();

                    // A breadth-first walk over the tree rows. Example: selected node 5 has
                    // children 8 and 9, and 9 has child 12. The filter on parent 5 yields 8 and 9;
                    // the filter "in (8,9)" yields 12; "in (12)" yields nothing. The result is
                    // "5,8,9,12,".
                    dvTWTemp.RowFilter = "fTVParentItemID = " + curNCodeItemID;

                    sbNCodeItemID.Append(curNCodeItemID + ",");


                    System.Text.StringBuilder sbParentItemID = new System.Text.StringBuilder();
                    while (dvTWTemp.Count > 0)
                    {
                        foreach (System.Data.DataRowView drv in dvTWTemp)
                        {
                            curNCodeItemID = drv["fTVItemID"] == System.DBNull.Value ? "0" : drv["fTVItemID"].ToString();

                            sbNCodeItemID.Append(curNCodeItemID + ",");

                            // sbParentItemID holds only the current level's IDs, which become the
                            // next level's parent filter. It is cleared after each level.
                            sbParentItemID.Append(curNCodeItemID + ",");
                        }

                        dvTWTemp.RowFilter = string.Format("fTVParentItemID in ({0})", sbParentItemID.ToString().TrimEnd(','));
                        sbParentItemID.Clear();
                    }


                    // An empty list falls back to "0" so the query still gets a value.
                    if (string.IsNullOrWhiteSpace(sbNCodeItemID.ToString()))
                        sbNCodeItemID.Append("0");

                    // The trailing comma is trimmed, and the list goes to the presentation as a
                    // string of IDs.
                    this.queryPresentation.mstrMeterialSeriesNCodeID = sbNCodeItemID.ToString().TrimEnd(',');

                    this.queryPresentation.PerformQuery();
                }
                else
                {
                    // When the node carries no data row, the category ID is set to 0 and the query
                    // runs anyway.
                    this.queryPresentation.MeterialSeriesNCodeID = 0;

                    this.queryPresentation.PerformQuery();
                }
            }
            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }


        void BDEvaluatePriceModel_Result_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            string currentName = null;
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    currentName = (string)this.grdMain.Columns[e.ColumnIndex].DataPropertyName;

                    // Only changes to these key columns trigger a save.
                    if (currentName.Equals("NCodeName")
                            || currentName.Equals("NCode")
                            || currentName.Equals("ItemModel")
                            || currentName.Equals("UOMGroupID")
                            || currentName.Equals("SaftyStorage")
                            || currentName.Equals("LowStorage")
                            || currentName.Equals("HightStorage"))
                    {
                        // A save also needs both NCodeName and UOMGroupID to be non-empty.
                        if (this.grdMain.Rows[e.RowIndex].Cells["NCodeName"].Value.ToString() != ""
                            && this.grdMain.Rows[e.RowIndex].Cells["UOMGroupID"].Value.ToString() != "")
                        {
                            // Each qualifying change starts a new thread and stores it in
                            // ThreadRefresh, replacing the earlier reference. The grid row is
                            // passed as the thread argument.
                            ThreadRefresh = new System.Threading.Thread(
                                new System.Threading.ParameterizedThreadStart(ThreadMethodRefreshData));
                            ThreadRefresh.Start(this.grdMain.Rows[e.RowIndex]);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 根据编码重新加载数据，需要建立线程。
        /// </summary>
        /// <param name="grdRowObject"></param>
        private void ThreadMethodRefreshData(object grdRowObject)
        {
            // The save and the refresh are wrapped in one delegate. The code at the end runs this
            // delegate on the grid's UI thread.
            System.Windows.Forms.MethodInvoker refreshThreadMethod = new System.Windows.Forms.MethodInvoker(delegate
            {
                System.Data.DataView dv = null;
                System.Data.DataSet ds = null;
                try
                {
                    // The category ID is taken from the selected node of tvNCodeList, not from
                    // bdnCodePage_tvParent.
                    System.Data.DataRow selectRow = this.tvNCodeList.SelectedNode.Tag as System.Data.DataRow;
                    System.Windows.Forms.DataGridViewRow currentGrdRow
                        = grdRowObject as System.Windows.Forms.DataGridViewRow;

                    System.Data.DataRowView currentBindRow
                        = currentGrdRow.DataBoundItem as System.Data.DataRowView;

                    // Clone copies only the schema. The procedure gets a one-row table holding a
                    // copy of the bound row's values, with ItemType 3 and the category ID stamped
                    // on it.
                    System.Data.DataTable dt = (System.Data.DataTable)currentBindRow.DataView.Table.Clone();
                    System.Data.DataRow drNew = dt.NewRow();
                    drNew.ItemArray = currentBindRow.Row.ItemArray;

                    drNew["ItemType"] = 3;
                    drNew["MeterialSeriesNCodeID"] = selectRow["fTVItemID"];
                    dt.Rows.Add(drNew);

                    // The first procedure index is used when the bound row has no NCodeItemID yet
                    // (DBNull or blank). Otherwise the second index is used.
                    int sqlIndex = 1001905;
                    if (currentBindRow["NCodeItemID"] != System.DBNull.Value &&
                        currentBindRow["NCodeItemID"].ToString() != "")
                       sqlIndex = 1001906; 

                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(
                        sqlIndex,
                        dt,
                        ref dv,
                        ref ds);

                    // Only the first index returns output values. The first row of the first
                    // result table carries @NCodeItemID and @NCode.
                    if (sqlIndex == 1001905)
                    {
                        if (ds.Tables.Count > 0 &&
                                ds.Tables[0].Rows.Count > 0)
                        {
                            if (ds.Tables[0].Rows[0]["@NCodeItemID"] != System.DBNull.Value)
                            {
                                long dd = System.Convert.ToInt64(ds.Tables[0].Rows[0]["@NCodeItemID"]);
                            }
                            // The saved record is fetched again through view query 30800, filtered
                            // on the ID the procedure returned.
                            System.Data.DataView dvTemp = (System.Data.DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(
                            30800,
                            "NCodeItemID = " + ds.Tables[0].Rows[0]["@NCodeItemID"]);

                            System.Data.DataRow drTemp = (currentGrdRow.DataBoundItem as System.Data.DataRowView).Row;
                            if (dvTemp.Count > 0 && drTemp != null)
                            {
                                // 换成锁定的方式才行。
                                lock (drTemp.Table)
                                {
                                    foreach (System.Data.DataColumn column in drTemp.Table.Columns)
                                    {
                                        string colName = column.ColumnName;
                                        // Only columns found in both tables are copied. Grid
                                        // columns with no match in the query keep their values.
                                        if (!dvTemp.Table.Columns.Contains(colName)) continue;
                                        drTemp[colName] = dvTemp[0][colName];
                                    }

                                    // After the copy, the ID and code are taken from the
                                    // procedure's output values.
                                    drTemp["NCodeItemID"] = ds.Tables[0].Rows[0]["@NCodeItemID"];
                                    drTemp["NCode"] = ds.Tables[0].Rows[0]["@NCode"];
                                    // AcceptChanges makes the loaded values the row's original
                                    // values. SetModified then leaves the row in the Modified
                                    // state instead of Added.
                                    drTemp.AcceptChanges();
                                    drTemp.SetModified();
                                }
                            }
                        }
                    }

                }
                catch (System.Exception ex)
                {
                    ZalveZa.Helper.WinFunction.DealWithError(ex);
                }
            });

            // The delegate is invoked on the UI thread when this runs on a worker thread, as it
            // does when started from the cell-change handler. Otherwise it runs directly.
            bool needShowWaitGIF = (grdMain.InvokeRequired == true) ? true : false;
            if (needShowWaitGIF == true)
                grdMain.Invoke(refreshThreadMethod);
            else
                refreshThreadMethod();
        }

        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();

            // With the simple-bill permission, the low and high storage columns are hidden.
            if (ZalveZa.AppShop.ApplicationPermission.App_SimpleBill)
            {
                // Each column is looked up by name and changed only if the grid has it, so a
                // missing column does not throw.
                if (this.grdMain.Columns.Contains("LowStorage"))
                    this.grdMain.Columns["LowStorage"].Visible = false;

                if (this.grdMain.Columns.Contains("HightStorage"))
                    this.grdMain.Columns["HightStorage"].Visible = false;
            }

            // The price columns below are changed only for the SOLRELIA client, and their visibility
            // follows the SOLRELIA cost-budget permission.
            if (ZalveZa.AppConfig.Settings.ClientSoftFlag != ZalveZa.AppConfig.Settings.enClientSoftFlag.SOLRELIA)
                return;

            if (this.grdMain.Columns.Contains("ItemEvaluatePrice"))
                this.grdMain.Columns["ItemEvaluatePrice"].Visible = ZalveZa.AppShop.ApplicationPermission.App_SOLRELIACostBudget;

            if (this.grdMain.Columns.Contains("DoorComputePriceMinArea"))
                this.grdMain.Columns["DoorComputePriceMinArea"].Visible = ZalveZa.AppShop.ApplicationPermission.App_SOLRELIACostBudget;
        }

        /// <summary>
        /// 
        /// </summary>
        protected override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, System.Collections.Generic.List<System.Data.DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);


            // After the base class binds the data, the current cell moves to the first cell of the
            // first row, but only when rows exist.
            if (this.grdMain.Rows.Count > 0)
                this.grdMain.CurrentCell = this.grdMain.Rows[0].Cells[0];
        }

        /// <summary>
        /// 
        /// </summary>
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            string sTableName = null;
            System.Windows.Forms.TreeNode currentTreeNode = null;
            System.Data.DataRow currentDR = null;

            // The base handling runs first. The rows are stamped only when the insert table exists
            // and a tree node with a data row is selected.
            base.OnReadMultiInput(args);

            sTableName = args.InsertTableName;
            if (!args.DSMultiInput.Tables.Contains(sTableName)) return;

            currentTreeNode = this.bdnCodePage_tvParent.mSelectedTreeNode;
            if (currentTreeNode == null || currentTreeNode.Tag == null) return;

            currentDR = currentTreeNode.Tag as System.Data.DataRow;
            foreach (System.Data.DataRow dr in args.DSMultiInput.Tables[sTableName].Rows)
            {
                // Imported rows get the same ItemType 3 and selected category ID that the save
                // path puts on a grid row before calling the stored procedure.
                dr["ItemType"] = 3;
                dr["MeterialSeriesNCodeID"] = currentDR["fTVItemID"];
            }
        }
    }
}
