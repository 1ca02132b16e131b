/*
 * Prepares a field permission grid in which each row sits at level 0, 1 or 2 and belongs either to
 * a user group (UserGroupID set, UserID 0) or to one user (UserID set, UserGroupID 0). Before
 * binding, OnGridSetDataSource marks child rows with no PermissionControlFieldID as inheriting and
 * copies query and edit rights into them from a matching parent row, then shows or hides columns
 * according to the query screen's criteria. After binding, grdMain_DataBindingComplete locks the
 * right cells of inheriting rows. grdMain_CellValueChanged then keeps parents and children in step
 * as rights are toggled, and treats an edit right as requiring the query right. Parents and
 * children are matched on FieldName, on UserGroupID or UserID, and between levels 1 and 2 also on
 * ParentOperationGroupCode, with IsUnderOwnRightsLevel1 telling whether a level 2 row's level 1
 * parent keeps its own rights.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using ZalveZa.SBBase.Presentation;
using ZalveZa.UIControl;

namespace ZalveZa.SBBase.Adapter
{
    public partial class PermissionField_Result : ZalveZa.Adapter.AdapterResultGrid
    {
        // 透過 Override DataGridView DataSource 方式 MPC 傳遞，將 dataSource 先行修改後再覆寫 DataView
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            #region 先判斷各欄位與父層的 連動情形

            // Rebuilt on every bind and filled as the loop advances, keyed by view position, so it
            // only ever holds rows at or before the current one. A child row can therefore take
            // its rights only from a parent that appears earlier in the view.
            dicFind = new Dictionary<System.Int64, DataRowView>(1000);

            DataRowView dvrComponent;

            for (int indexRow = 0; indexRow < dvResult.Count; indexRow++)
            {
                #region 取得欄位資料撰寫程式碼
                // Null rights and IDs are read as false and 0, so a row with a null RightByParent
                // counts as holding its own rights.
                dvrComponent = dvResult[indexRow];

                // A null or 0 PermissionControlFieldID is what lets a level 1 or 2 row take part
                // in the inheritance search below; rows with a nonzero ID keep the flags they were
                // loaded with.
                Int64 intPermissionControlFieldIDOrigin = dvrComponent["PermissionControlFieldID"] != DBNull.Value ? Convert.ToInt32(dvrComponent["PermissionControlFieldID"]) : 0;
                int intFieldLevel = Convert.ToInt32(dvrComponent["FieldLevel"]);
                bool blnRightByParent = dvrComponent["RightByParent"] != DBNull.Value ? Convert.ToBoolean(dvrComponent["RightByParent"]) : false;
                bool blnRightFieldQueryOrigin = dvrComponent["RightFieldQuery"] != DBNull.Value ? Convert.ToBoolean(dvrComponent["RightFieldQuery"]) : false;
                bool blnRightFieldEditOrigin = dvrComponent["RightFieldEdit"] != DBNull.Value ? Convert.ToBoolean(dvrComponent["RightFieldEdit"]) : false;
                string strFieldNameOrigin = Convert.ToString(dvrComponent["FieldName"]).TrimEnd();
                string strParentOperationGroupCodeOrigin = Convert.ToString(dvrComponent["ParentOperationGroupCode"]).TrimEnd();
                string strOperationGroupCodeOrigin = Convert.ToString(dvrComponent["OperationGroupCode"]).TrimEnd();
                // Exactly one of UserGroupID and UserID being nonzero picks which ID a parent must
                // share; a row with both or neither nonzero matches no branch and is left as
                // loaded.
                int intUserGroupIDOrigin = dvrComponent["UserGroupID"] != DBNull.Value ? Convert.ToInt32(dvrComponent["UserGroupID"]) : 0;
                int intUserIDOrigin = dvrComponent["UserID"] != DBNull.Value ? Convert.ToInt32(dvrComponent["UserID"]) : 0;
                #endregion

                // The current row is added before the search, so the scan also visits the row
                // itself, but it never matches because the required parent level differs from its
                // own.
                dicFind.Add(indexRow, dvrComponent);

                // Level 0 rows are roots and keep the rights they were loaded with; any other
                // level also falls through unchanged.
                switch (intFieldLevel)
                {
                    case 0:
                        break;

                    case 1:
                        // Example: the row at index 7 is level 1, FieldName "Amount", UserGroupID
                        // 3, UserID 0, PermissionControlFieldID null. The scan over indexes 0 to 7
                        // stops at the first level 0 "Amount" row for group 3 and copies its query
                        // and edit flags into row 7, setting RightByParent true.
                        if (intPermissionControlFieldIDOrigin == 0)
                            foreach (KeyValuePair<Int64, DataRowView> Item in dicFind)
                            {
                                #region

                                // The shared variable now points at the candidate parent; it is
                                // pointed back at the current row before anything is written.
                                dvrComponent = Item.Value;

                                int intFieldLevel2 = Convert.ToInt32(dvrComponent["FieldLevel"]);
                                bool blnRightByParent2 = dvrComponent["RightByParent"] != DBNull.Value ? Convert.ToBoolean(dvrComponent["RightByParent"]) : false;
                                bool blnRightFieldQuery2 = dvrComponent["RightFieldQuery"] != DBNull.Value ? Convert.ToBoolean(dvrComponent["RightFieldQuery"]) : false;
                                bool blnRightFieldEdit2 = dvrComponent["RightFieldEdit"] != DBNull.Value ? Convert.ToBoolean(dvrComponent["RightFieldEdit"]) : false;
                                string strFieldNameOrigin2 = Convert.ToString(dvrComponent["FieldName"]).TrimEnd();
                                string strParentOperationGroupCodeOrigin2 = Convert.ToString(dvrComponent["ParentOperationGroupCode"]).TrimEnd();
                                string strOperationGroupCodeOrigin2 = Convert.ToString(dvrComponent["OperationGroupCode"]).TrimEnd();
                                int intUserGroupIDOrigin2 = dvrComponent["UserGroupID"] != DBNull.Value ? Convert.ToInt32(dvrComponent["UserGroupID"]) : 0;
                                int intUserIDOrigin2 = dvrComponent["UserID"] != DBNull.Value ? Convert.ToInt32(dvrComponent["UserID"]) : 0;

                                // Group-only row: the candidate must be level 0 with the same
                                // trimmed FieldName and the same UserGroupID.
                                if (intUserGroupIDOrigin != 0 && intUserIDOrigin == 0)
                                {
                                    #region 判斷欄位是否存在階層2且只有UG
                                    if (intFieldLevel2 != 0 ||
                                        strFieldNameOrigin2 != strFieldNameOrigin ||
                                        intUserGroupIDOrigin2 != intUserGroupIDOrigin)
                                        continue;
                                    else
                                    {
                                        // Without this reassignment the flags would be written
                                        // onto the candidate parent instead of the child.
                                        dvrComponent = dvResult[indexRow];
                                        dvrComponent["RightByParent"] = true;
                                        dvrComponent["RightFieldQuery"] = blnRightFieldQuery2;
                                        dvrComponent["RightFieldEdit"] = blnRightFieldEdit2;
                                    }
                                    #endregion
                                    // Only the first matching parent counts; later matches in the
                                    // dictionary are never read.
                                    break;
                                }
                                // User-only row: the same test as above, but the parent must share
                                // the UserID instead of the group.
                                if (intUserGroupIDOrigin == 0 && intUserIDOrigin != 0)
                                {
                                    #region 判斷欄位是否存在階層2且只有U
                                    if (intFieldLevel2 != 0 ||
                                        strFieldNameOrigin2 != strFieldNameOrigin ||
                                        intUserIDOrigin2 != intUserIDOrigin)
                                        continue;
                                    else
                                    {
                                        dvrComponent = dvResult[indexRow];
                                        dvrComponent["RightByParent"] = true;
                                        dvrComponent["RightFieldQuery"] = blnRightFieldQuery2;
                                        dvrComponent["RightFieldEdit"] = blnRightFieldEdit2;
                                    }
                                    #endregion
                                    // First matching parent wins, as in the group branch.
                                    break;
                                }
                                #endregion
                            }
                        break;

                    case 2:
                        // A level 2 row needs a level 1 parent with the same FieldName,
                        // ParentOperationGroupCode and group or user. Level 1 rows earlier in the
                        // view have already been given inherited values in this same loop, so a
                        // level 2 row under an inheriting level 1 row ends up with the level 0
                        // rights.
                        if (intPermissionControlFieldIDOrigin == 0)
                            foreach (KeyValuePair<Int64, DataRowView> Item in dicFind)
                            {
                                #region

                                // Candidate rows are read through the shared variable again, and
                                // it is restored to the current row before writing.
                                dvrComponent = Item.Value;

                                int intFieldLevel2 = Convert.ToInt32(dvrComponent["FieldLevel"]);
                                bool blnRightByParent2 = dvrComponent["RightByParent"] != DBNull.Value ? Convert.ToBoolean(dvrComponent["RightByParent"]) : false;
                                bool blnRightFieldQuery2 = dvrComponent["RightFieldQuery"] != DBNull.Value ? Convert.ToBoolean(dvrComponent["RightFieldQuery"]) : false;
                                bool blnRightFieldEdit2 = dvrComponent["RightFieldEdit"] != DBNull.Value ? Convert.ToBoolean(dvrComponent["RightFieldEdit"]) : false;
                                string strFieldNameOrigin2 = Convert.ToString(dvrComponent["FieldName"]).TrimEnd();
                                string strParentOperationGroupCodeOrigin2 = Convert.ToString(dvrComponent["ParentOperationGroupCode"]).TrimEnd();
                                string strOperationGroupCodeOrigin2 = Convert.ToString(dvrComponent["OperationGroupCode"]).TrimEnd();
                                int intUserGroupIDOrigin2 = dvrComponent["UserGroupID"] != DBNull.Value ? Convert.ToInt32(dvrComponent["UserGroupID"]) : 0;
                                int intUserIDOrigin2 = dvrComponent["UserID"] != DBNull.Value ? Convert.ToInt32(dvrComponent["UserID"]) : 0;

                                if (intUserGroupIDOrigin != 0 && intUserIDOrigin == 0)
                                {
                                    #region 判斷欄位是否存在階層2且只有UG
                                    // A candidate that differs in level, field, parent group code
                                    // or group is skipped, and the scan moves on.
                                    if (intFieldLevel2 != 1 ||
                                        strFieldNameOrigin2 != strFieldNameOrigin ||
                                        strParentOperationGroupCodeOrigin2 != strParentOperationGroupCodeOrigin ||
                                        intUserGroupIDOrigin2 != intUserGroupIDOrigin)
                                        continue;
                                    else
                                    {
                                        // Writes go to the level 2 row being processed, with the
                                        // flags of the level 1 row found.
                                        dvrComponent = dvResult[indexRow];
                                        dvrComponent["RightByParent"] = true;
                                        dvrComponent["RightFieldQuery"] = blnRightFieldQuery2;
                                        dvrComponent["RightFieldEdit"] = blnRightFieldEdit2;
                                    }
                                    #endregion
                                    break;
                                }
                                if (intUserGroupIDOrigin == 0 && intUserIDOrigin != 0)
                                {
                                    #region 判斷欄位是否存在階層2且只有U
                                    // User-only variant of the level 2 match, comparing UserID
                                    // instead of UserGroupID.
                                    if (intFieldLevel2 != 1 ||
                                        strFieldNameOrigin2 != strFieldNameOrigin ||
                                        strParentOperationGroupCodeOrigin2 != strParentOperationGroupCodeOrigin ||
                                        intUserIDOrigin2 != intUserIDOrigin)
                                        continue;
                                    else
                                    {
                                        // Same write as in the group branch, onto the current row.
                                        dvrComponent = dvResult[indexRow];
                                        dvrComponent["RightByParent"] = true;
                                        dvrComponent["RightFieldQuery"] = blnRightFieldQuery2;
                                        dvrComponent["RightFieldEdit"] = blnRightFieldEdit2;
                                    }
                                    #endregion
                                    break;
                                }
                                #endregion
                            }
                        break;
                }
            }
            #endregion

            #region 更改欄位顯示

            // The base binding runs after the inheritance pass, so the grid shows the rows already
            // adjusted.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

            // The presentation must be a PermissionField_Query; the next line reads it without a
            // null check.
            PermissionField_Query objYCQ = this.Presentation as PermissionField_Query;
            // The three query criteria are kept on the instance after this call.
            strFieldName = objYCQ.FieldName;
            strParentOperationGroupCode = objYCQ.ParentOperationGroupCode;
            strOperationGroupCode = objYCQ.OperationGroupCode;

            // No criteria: the field columns are shown and OperationGroup is hidden.
            if (strFieldName == "" && strParentOperationGroupCode == "" && strOperationGroupCode == "")
            {
                grdMain.Columns["FieldName"].Visible = true;
                grdMain.Columns["FieldCaption"].Visible = true;
                grdMain.Columns["ParentOperationGroup"].Visible = true;
                grdMain.Columns["OperationGroup"].Visible = false;
            }

            // Only a field name given: the field name and caption columns are hidden.
            if (strFieldName != "" && strParentOperationGroupCode == "" && strOperationGroupCode == "")
            {
                grdMain.Columns["FieldName"].Visible = false;
                grdMain.Columns["FieldCaption"].Visible = false;
                grdMain.Columns["ParentOperationGroup"].Visible = true;
                grdMain.Columns["OperationGroup"].Visible = false;
            }

            // Field name and parent group given: OperationGroup becomes visible as well.
            if (strFieldName != "" && strParentOperationGroupCode != "" && strOperationGroupCode == "")
            {
                grdMain.Columns["FieldName"].Visible = false;
                grdMain.Columns["FieldCaption"].Visible = false;
                grdMain.Columns["ParentOperationGroup"].Visible = true;
                grdMain.Columns["OperationGroup"].Visible = true;
            }

            // All three criteria give the same layout as the case above. Any other combination,
            // such as a parent group without a field name, leaves the columns as they were.
            if (strFieldName != "" && strParentOperationGroupCode != "" && strOperationGroupCode != "")
            {
                grdMain.Columns["FieldName"].Visible = false;
                grdMain.Columns["FieldCaption"].Visible = false;
                grdMain.Columns["ParentOperationGroup"].Visible = true;
                grdMain.Columns["OperationGroup"].Visible = true;
            }
            #endregion
        }

        /// <summary>
        /// Runs after the grid finishes binding and sets, row by row, which permission cells can be
        /// edited, based on the RightByParent values bound into the grid.
        /// </summary>
        private void grdMain_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            #region 設定可編輯與不可編輯

            // Reassigned for every row, so no value carries over from the previous row.
            bool blnFindCondition = false;

            for (int rowindex = 0; rowindex < grdMain.Rows.Count; rowindex++)
            {
                #region
                DataGridViewCellCollection dgvrComponent = grdMain.Rows[rowindex].Cells;

                // FieldLevel is read from the grid cell and converted directly, so every bound row
                // needs a value there.
                int intFieldLevelOrigin3 = Convert.ToInt32(dgvrComponent["FieldLevel"].Value);

                // A null RightByParent is read as false, so the row's rights stay editable.
                if (dgvrComponent["RightByParent"].Value != DBNull.Value)
                    blnFindCondition = Convert.ToBoolean(dgvrComponent["RightByParent"].Value);
                else
                    blnFindCondition = false;

                // Level 0 rows have no parent to inherit from, so their RightByParent cell is
                // locked. The read-only state of that cell on level 1 and 2 rows is not changed
                // here.
                if (intFieldLevelOrigin3 == 0)
                    dgvrComponent["RightByParent"].ReadOnly = true;

                #region 設定查詢與編輯權限欄位可否編輯
                // An inheriting row shows its parent's rights, so both right cells are locked.
                // Otherwise both are unlocked, which also undoes any lock left from an earlier
                // state.
                if (blnFindCondition)
                {
                    dgvrComponent["RightFieldQuery"].ReadOnly = true;
                    dgvrComponent["RightFieldEdit"].ReadOnly = true;
                }
                else
                {
                    dgvrComponent["RightFieldQuery"].ReadOnly = false;
                    dgvrComponent["RightFieldEdit"].ReadOnly = false;
                }
                #endregion
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// Cascades an edit of RightByParent, RightFieldQuery or RightFieldEdit to the linked rows;
        /// edits to any other column match no branch and do nothing.
        /// </summary>
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            #region 自動開啟連動的查詢權限

            // The rows are copied into a new table whose order follows the grid's view, so a row's
            // index in the copy equals its grid row index. Filtering this copy never changes what
            // the grid shows, but values written to grid cells below are not seen in the copy.
            DataView dvResult = ((DataView)grdMain.DataSource).ToTable().DefaultView;

            int intRowIndexOrigin = e.RowIndex;
            int intColumnIndexOrigin = e.ColumnIndex;
            string strColumnName = grdMain.Columns[intColumnIndexOrigin].Name;

            // The edited row's flags and keys are read from the copy by grid row index.
            DataRowView objDataRowView = dvResult[intRowIndexOrigin];
            DataGridViewCellCollection dgvCell = grdMain.Rows[intRowIndexOrigin].Cells;

            int intFieldLevelOrigin = Convert.ToInt32(objDataRowView["FieldLevel"]);
            bool blnRightByParentOrigin = objDataRowView["RightByParent"] != DBNull.Value ? Convert.ToBoolean(objDataRowView["RightByParent"]) : false;
            bool blnRightFieldQueryOrigin = objDataRowView["RightFieldQuery"] != DBNull.Value ? Convert.ToBoolean(objDataRowView["RightFieldQuery"]) : false;
            bool blnRightFieldEditOrigin = objDataRowView["RightFieldEdit"] != DBNull.Value ? Convert.ToBoolean(objDataRowView["RightFieldEdit"]) : false;
            string strFieldNameOrigin = Convert.ToString(objDataRowView["FieldName"]).TrimEnd();
            string strParentOperationGroupCodeOrigin = Convert.ToString(objDataRowView["ParentOperationGroupCode"]).TrimEnd();
            string strOperationGroupCodeOrigin = Convert.ToString(objDataRowView["OperationGroupCode"]).TrimEnd();
            int intUserGroupIDOrigin = objDataRowView["UserGroupID"] != DBNull.Value ? Convert.ToInt32(objDataRowView["UserGroupID"]) : 0;
            int intUserIDOrigin = objDataRowView["UserID"] != DBNull.Value ? Convert.ToInt32(objDataRowView["UserID"]) : 0;

            // Target grid cells and indexes for the rows reached by the cascades below.
            DataGridViewCellCollection dgvCellResult;
            int intRowIndexResult;

            // RightByParent toggled: the row either starts copying a parent's rights or gets them
            // back to manage itself.
            if (strColumnName == "RightByParent")
            {
                // Level 1 row: its parent is the level 0 row of the same field and the same group
                // or user that holds its own rights.
                if (intFieldLevelOrigin == 1)
                {
                    // Now inheriting: the right cells are locked and take the parent's values.
                    if (blnRightByParentOrigin)
                    {
                        dgvCell["RightFieldQuery"].ReadOnly = true;
                        dgvCell["RightFieldEdit"].ReadOnly = true;

                        // If the row has both IDs or neither, no filter is set, and the count
                        // below is taken over all rows of the copy.
                        if (intUserGroupIDOrigin != 0 && intUserIDOrigin == 0)
                            dvResult.RowFilter = "FieldLevel = 0 And FieldName = '" + strFieldNameOrigin + "' And UserGroupID = " + intUserGroupIDOrigin + " And ( RightByParent = 0 Or RightByParent is null )";
                        else if (intUserGroupIDOrigin == 0 && intUserIDOrigin != 0)
                            dvResult.RowFilter = "FieldLevel = 0 And FieldName = '" + strFieldNameOrigin + "' And UserID = " + intUserIDOrigin + " And ( RightByParent = 0 Or RightByParent is null )";

                        // The rights are copied only when exactly one parent is found; zero or
                        // several leave the cells as they are.
                        if (dvResult.Count == 1)
                        {
                            objDataRowView = dvResult[0];
                            dgvCell["RightFieldQuery"].Value = objDataRowView["RightFieldQuery"] != DBNull.Value ? Convert.ToBoolean(objDataRowView["RightFieldQuery"]) : false;
                            dgvCell["RightFieldEdit"].Value = objDataRowView["RightFieldEdit"] != DBNull.Value ? Convert.ToBoolean(objDataRowView["RightFieldEdit"]) : false;
                        }

                        // Clears the filter so the copy is unfiltered again before the method
                        // returns.
                        dvResult.RowFilter = "";
                    }
                    else
                    {
                        // No longer inheriting: the right cells are unlocked for direct editing.
                        dgvCell["RightFieldQuery"].ReadOnly = false;
                        dgvCell["RightFieldEdit"].ReadOnly = false;

                        if (intUserGroupIDOrigin != 0 && intUserIDOrigin == 0)
                            dvResult.RowFilter = "FieldLevel = 0 And FieldName = '" + strFieldNameOrigin + "' And UserGroupID = " + intUserGroupIDOrigin + " And ( RightByParent = 0 Or RightByParent is null )";
                        else if (intUserGroupIDOrigin == 0 && intUserIDOrigin != 0)
                            dvResult.RowFilter = "FieldLevel = 0 And FieldName = '" + strFieldNameOrigin + "' And UserID = " + intUserIDOrigin + " And ( RightByParent = 0 Or RightByParent is null )";

                        // When exactly one level 0 parent exists, its rights are pushed down to
                        // the inheriting level 2 children of this row.
                        if (dvResult.Count == 1)
                        {
                            objDataRowView = dvResult[0];
                            bool blnRightFieldQueryParent = objDataRowView["RightFieldQuery"] != DBNull.Value ? Convert.ToBoolean(objDataRowView["RightFieldQuery"]) : false;
                            bool blnRightFieldEditParent = objDataRowView["RightFieldEdit"] != DBNull.Value ? Convert.ToBoolean(objDataRowView["RightFieldEdit"]) : false;

                            //階層2更改
                            if (intUserGroupIDOrigin != 0 && intUserIDOrigin == 0)
                                dvResult.RowFilter = "FieldLevel = 2 And FieldName = '" + strFieldNameOrigin + "' And ParentOperationGroupCode = '" + strParentOperationGroupCodeOrigin + "' And UserGroupID = " + intUserGroupIDOrigin + " And RightByParent = 1";
                            else if (intUserGroupIDOrigin == 0 && intUserIDOrigin != 0)
                                dvResult.RowFilter = "FieldLevel = 2 And FieldName = '" + strFieldNameOrigin + "' And ParentOperationGroupCode = '" + strParentOperationGroupCodeOrigin + "' And UserID = " + intUserIDOrigin + " And RightByParent = 1";

                            // Each inheriting level 2 row in the same parent group gets the level
                            // 0 values and is locked.
                            for (int index = 0; index < dvResult.Count; index++)
                            {
                                objDataRowView = dvResult[index];
                                // The position in the copied table is used as the grid row index.
                                intRowIndexResult = dvResult.Table.Rows.IndexOf(objDataRowView.Row);
                                dgvCellResult = grdMain.Rows[intRowIndexResult].Cells;

                                // Assigning a cell Value raises CellValueChanged again for that
                                // row, so these writes can start their own cascades.
                                dgvCellResult["RightFieldQuery"].Value = blnRightFieldQueryParent;
                                dgvCellResult["RightFieldQuery"].ReadOnly = true;
                                dgvCellResult["RightFieldEdit"].Value = blnRightFieldEditParent;
                                dgvCellResult["RightFieldEdit"].ReadOnly = true;
                            }

                            dvResult.RowFilter = "";
                        }
                    }
                }
                else if (intFieldLevelOrigin == 2)
                {
                    // Level 2 row now inheriting: the nearest parent holding its own rights
                    // supplies the values.
                    if (blnRightByParentOrigin)
                    {
                        dgvCell["RightFieldQuery"].ReadOnly = true;
                        dgvCell["RightFieldEdit"].ReadOnly = true;

                        // The level 1 parent must also share ParentOperationGroupCode.
                        if (intUserGroupIDOrigin != 0 && intUserIDOrigin == 0)
                            dvResult.RowFilter = "FieldLevel = 1 And FieldName = '" + strFieldNameOrigin + "' And ParentOperationGroupCode = '" + strParentOperationGroupCodeOrigin + "' And UserGroupID = " + intUserGroupIDOrigin + " And ( RightByParent = 0 Or RightByParent is null )";
                        else if (intUserGroupIDOrigin == 0 && intUserIDOrigin != 0)
                            dvResult.RowFilter = "FieldLevel = 1 And FieldName = '" + strFieldNameOrigin + "' And ParentOperationGroupCode = '" + strParentOperationGroupCodeOrigin + "' And UserID = " + intUserIDOrigin + " And ( RightByParent = 0 Or RightByParent is null )";

                        // Exactly one level 1 parent with its own rights is used directly.
                        if (dvResult.Count == 1)
                        {
                            objDataRowView = dvResult[0];
                            dgvCell["RightFieldQuery"].Value = objDataRowView["RightFieldQuery"] != DBNull.Value ? Convert.ToBoolean(objDataRowView["RightFieldQuery"]) : false;
                            dgvCell["RightFieldEdit"].Value = objDataRowView["RightFieldEdit"] != DBNull.Value ? Convert.ToBoolean(objDataRowView["RightFieldEdit"]) : false;
                        }
                        else
                        {
                            // Otherwise the values come from the level 0 row of the same field
                            // with its own rights, again only when exactly one matches.
                            if (intUserGroupIDOrigin != 0 && intUserIDOrigin == 0)
                                dvResult.RowFilter = "FieldLevel = 0 And FieldName = '" + strFieldNameOrigin + "' And UserGroupID = " + intUserGroupIDOrigin + " And ( RightByParent = 0 Or RightByParent is null )";
                            else if (intUserGroupIDOrigin == 0 && intUserIDOrigin != 0)
                                dvResult.RowFilter = "FieldLevel = 0 And FieldName = '" + strFieldNameOrigin + "' And UserID = " + intUserIDOrigin + " And ( RightByParent = 0 Or RightByParent is null )";

                            if (dvResult.Count == 1)
                            {
                                objDataRowView = dvResult[0];
                                dgvCell["RightFieldQuery"].Value = objDataRowView["RightFieldQuery"] != DBNull.Value ? Convert.ToBoolean(objDataRowView["RightFieldQuery"]) : false;
                                dgvCell["RightFieldEdit"].Value = objDataRowView["RightFieldEdit"] != DBNull.Value ? Convert.ToBoolean(objDataRowView["RightFieldEdit"]) : false;
                            }
                        }

                        // Clears the filter after the lookup.
                        dvResult.RowFilter = "";
                    }
                    else
                    {
                        // Level 2 row managing its own rights: the cells are unlocked and keep
                        // their current values.
                        dgvCell["RightFieldQuery"].ReadOnly = false;
                        dgvCell["RightFieldEdit"].ReadOnly = false;
                    }
                }
                // Ends the handler so the other column branches do not run for this edit.
                return;
            }

            // Query right toggled on the edited row.
            if (strColumnName == "RightFieldQuery")
            {
                // An edit right without a query right is not allowed, so turning query off also
                // clears edit on this row.
                if (!blnRightFieldQueryOrigin)
                    dgvCell["RightFieldEdit"].Value = false;

                // Level 0: inheriting level 1 rows of the same field and group or user take the
                // new value.
                if (intFieldLevelOrigin == 0)
                {
                    if (intUserGroupIDOrigin != 0 && intUserIDOrigin == 0)
                        dvResult.RowFilter = "FieldLevel = 1 And FieldName = '" + strFieldNameOrigin + "' And UserGroupID = " + intUserGroupIDOrigin + " And RightByParent = 1";
                    else if (intUserGroupIDOrigin == 0 && intUserIDOrigin != 0)
                        dvResult.RowFilter = "FieldLevel = 1 And FieldName = '" + strFieldNameOrigin + "' And UserID = " + intUserIDOrigin + " And RightByParent = 1";

                    // The level 2 pass is nested here, so it runs only when at least one
                    // inheriting level 1 row exists.
                    if (dvResult.Count > 0)
                    {
                        for (int index = 0; index < dvResult.Count; index++)
                        {
                            objDataRowView = dvResult[index];
                            intRowIndexResult = dvResult.Table.Rows.IndexOf(objDataRowView.Row);
                            dgvCellResult = grdMain.Rows[intRowIndexResult].Cells;

                            // Each child is locked and takes the new query value; a false value
                            // also clears its edit right.
                            dgvCellResult["RightFieldQuery"].Value = blnRightFieldQueryOrigin;
                            dgvCellResult["RightFieldQuery"].ReadOnly = true;
                            if (!blnRightFieldQueryOrigin)
                                dgvCellResult["RightFieldEdit"].Value = false;
                        }

                        // Level 2 rows are matched without ParentOperationGroupCode, so every
                        // inheriting level 2 row of the field is set to the level 0 value unless
                        // its level 1 parent holds its own rights.
                        if (intUserGroupIDOrigin != 0 && intUserIDOrigin == 0)
                            dvResult.RowFilter = "FieldLevel = 2 And FieldName = '" + strFieldNameOrigin + "' And UserGroupID = " + intUserGroupIDOrigin + " And RightByParent = 1";
                        else if (intUserGroupIDOrigin == 0 && intUserIDOrigin != 0)
                            dvResult.RowFilter = "FieldLevel = 2 And FieldName = '" + strFieldNameOrigin + "' And UserID = " + intUserIDOrigin + " And RightByParent = 1";

                        for (int index = 0; index < dvResult.Count; index++)
                        {
                            objDataRowView = dvResult[index];
                            // A separate DataView is used for the check, so this loop's filtered
                            // view stays intact while it iterates.
                            if (IsUnderOwnRightsLevel1(dvResult.Table, strFieldNameOrigin, Convert.ToString(objDataRowView["ParentOperationGroupCode"]).TrimEnd(), intUserGroupIDOrigin, intUserIDOrigin))
                                continue;
                            intRowIndexResult = dvResult.Table.Rows.IndexOf(objDataRowView.Row);
                            dgvCellResult = grdMain.Rows[intRowIndexResult].Cells;

                            // Same update as for the level 1 rows: query set and locked, edit
                            // cleared when query is false.
                            dgvCellResult["RightFieldQuery"].Value = blnRightFieldQueryOrigin;
                            dgvCellResult["RightFieldQuery"].ReadOnly = true;
                            if (!blnRightFieldQueryOrigin)
                                dgvCellResult["RightFieldEdit"].Value = false;
                        }
                    }

                    // Clears the filter after both passes.
                    dvResult.RowFilter = "";
                }
                else if (intFieldLevelOrigin == 1)
                {
                    // Level 1: only inheriting level 2 children in this row's parent group are
                    // updated. A level 2 edit changes only its own row.
                    if (intUserGroupIDOrigin != 0 && intUserIDOrigin == 0)
                        dvResult.RowFilter = "FieldLevel = 2 And FieldName = '" + strFieldNameOrigin + "' And ParentOperationGroupCode = '" + strParentOperationGroupCodeOrigin + "' And UserGroupID = " + intUserGroupIDOrigin + " And RightByParent = 1";
                    else if (intUserGroupIDOrigin == 0 && intUserIDOrigin != 0)
                        dvResult.RowFilter = "FieldLevel = 2 And FieldName = '" + strFieldNameOrigin + "' And ParentOperationGroupCode = '" + strParentOperationGroupCodeOrigin + "' And UserID = " + intUserIDOrigin + " And RightByParent = 1";

                    for (int index = 0; index < dvResult.Count; index++)
                    {
                        objDataRowView = dvResult[index];
                        intRowIndexResult = dvResult.Table.Rows.IndexOf(objDataRowView.Row);
                        dgvCellResult = grdMain.Rows[intRowIndexResult].Cells;

                        // The children copy the new query value and are locked; a false value also
                        // clears their edit right.
                        dgvCellResult["RightFieldQuery"].Value = blnRightFieldQueryOrigin;
                        dgvCellResult["RightFieldQuery"].ReadOnly = true;
                        if (!blnRightFieldQueryOrigin)
                            dgvCellResult["RightFieldEdit"].Value = false;
                    }

                    dvResult.RowFilter = "";
                }
                // Ends the handler after the query cascade.
                return;
            }

            // Edit right toggled on the edited row.
            if (strColumnName == "RightFieldEdit")
            {
                // Granting edit also grants query on this row; revoking edit leaves query
                // unchanged.
                if (blnRightFieldEditOrigin)
                    dgvCell["RightFieldQuery"].Value = true;

                // This mirrors the view cascade. Inheriting level 1 rows, and then inheriting level
                // 2 rows of the field whose level 1 parent has no own rights, take the new edit right.
                if (intFieldLevelOrigin == 0)
                {
                    if (intUserGroupIDOrigin != 0 && intUserIDOrigin == 0)
                        dvResult.RowFilter = "FieldLevel = 1 And FieldName = '" + strFieldNameOrigin + "' And UserGroupID = " + intUserGroupIDOrigin + " And RightByParent = 1";
                    else if (intUserGroupIDOrigin == 0 && intUserIDOrigin != 0)
                        dvResult.RowFilter = "FieldLevel = 1 And FieldName = '" + strFieldNameOrigin + "' And UserID = " + intUserIDOrigin + " And RightByParent = 1";

                    // The level 2 pass runs only when at least one inheriting level 1 row was
                    // found.
                    if (dvResult.Count > 0)
                    {
                        for (int index = 0; index < dvResult.Count; index++)
                        {
                            objDataRowView = dvResult[index];
                            intRowIndexResult = dvResult.Table.Rows.IndexOf(objDataRowView.Row);
                            dgvCellResult = grdMain.Rows[intRowIndexResult].Cells;

                            // Each inheriting level 1 row takes the edit value and is locked; a
                            // true value also sets its query right.
                            dgvCellResult["RightFieldEdit"].Value = blnRightFieldEditOrigin;
                            dgvCellResult["RightFieldEdit"].ReadOnly = true;
                            if (blnRightFieldEditOrigin)
                                dgvCellResult["RightFieldQuery"].Value = true;
                        }

                        // Level 2 rows of the field are matched without ParentOperationGroupCode;
                        // the check inside the loop drops those under a level 1 parent with its
                        // own rights.
                        if (intUserGroupIDOrigin != 0 && intUserIDOrigin == 0)
                            dvResult.RowFilter = "FieldLevel = 2 And FieldName = '" + strFieldNameOrigin + "' And UserGroupID = " + intUserGroupIDOrigin + " And RightByParent = 1";
                        else if (intUserGroupIDOrigin == 0 && intUserIDOrigin != 0)
                            dvResult.RowFilter = "FieldLevel = 2 And FieldName = '" + strFieldNameOrigin + "' And UserID = " + intUserIDOrigin + " And RightByParent = 1";

                        for (int index = 0; index < dvResult.Count; index++)
                        {
                            objDataRowView = dvResult[index];
                            // Checked against the copy, so a level 1 row's RightByParent is taken
                            // as it stood when the handler began.
                            if (IsUnderOwnRightsLevel1(dvResult.Table, strFieldNameOrigin, Convert.ToString(objDataRowView["ParentOperationGroupCode"]).TrimEnd(), intUserGroupIDOrigin, intUserIDOrigin))
                                continue;
                            intRowIndexResult = dvResult.Table.Rows.IndexOf(objDataRowView.Row);
                            dgvCellResult = grdMain.Rows[intRowIndexResult].Cells;

                            // Same update as for level 1: edit set and locked, and query set when
                            // edit is granted.
                            dgvCellResult["RightFieldEdit"].Value = blnRightFieldEditOrigin;
                            dgvCellResult["RightFieldEdit"].ReadOnly = true;
                            if (blnRightFieldEditOrigin)
                                dgvCellResult["RightFieldQuery"].Value = true;
                        }
                    }

                    dvResult.RowFilter = "";
                }
                else if (intFieldLevelOrigin == 1)
                {
                    // Level 1: only inheriting level 2 children sharing this row's
                    // ParentOperationGroupCode follow the new edit value.
                    if (intUserGroupIDOrigin != 0 && intUserIDOrigin == 0)
                        dvResult.RowFilter = "FieldLevel = 2 And FieldName = '" + strFieldNameOrigin + "' And ParentOperationGroupCode = '" + strParentOperationGroupCodeOrigin + "' And UserGroupID = " + intUserGroupIDOrigin + " And RightByParent = 1";
                    else if (intUserGroupIDOrigin == 0 && intUserIDOrigin != 0)
                        dvResult.RowFilter = "FieldLevel = 2 And FieldName = '" + strFieldNameOrigin + "' And ParentOperationGroupCode = '" + strParentOperationGroupCodeOrigin + "' And UserID = " + intUserIDOrigin + " And RightByParent = 1";

                    for (int index = 0; index < dvResult.Count; index++)
                    {
                        objDataRowView = dvResult[index];
                        intRowIndexResult = dvResult.Table.Rows.IndexOf(objDataRowView.Row);
                        dgvCellResult = grdMain.Rows[intRowIndexResult].Cells;

                        // Granting edit to a child also grants it query, matching the rule on the
                        // edited row.
                        dgvCellResult["RightFieldEdit"].Value = blnRightFieldEditOrigin;
                        dgvCellResult["RightFieldEdit"].ReadOnly = true;
                        if (blnRightFieldEditOrigin)
                            dgvCellResult["RightFieldQuery"].Value = true;
                    }

                    // Clears the filter after the level 1 cascade.
                    dvResult.RowFilter = "";
                }
            }
            #endregion
        }

        /// <summary>
        /// Tells whether a level 2 row has a single level 1 parent that holds its own rights.
        /// </summary>
        private bool IsUnderOwnRightsLevel1(DataTable dtSource, string strFieldNameChild, string strParentOperationGroupCodeChild, int intUserGroupIDChild, int intUserIDChild)
        {
            // Example: field "Amount", parent group "G1", UserGroupID 3 builds the filter for
            // level 1 rows of "Amount" in "G1" for group 3 that do not inherit.
            string strFilter = "FieldLevel = 1 And FieldName = '" + strFieldNameChild + "' And ParentOperationGroupCode = '" + strParentOperationGroupCodeChild + "'";
            // Any row that is not group-only is matched by UserID, so a row with both IDs 0 is
            // looked up with UserID = 0.
            if (intUserGroupIDChild != 0 && intUserIDChild == 0)
                strFilter += " And UserGroupID = " + intUserGroupIDChild;
            else
                strFilter += " And UserID = " + intUserIDChild;
            strFilter += " And ( RightByParent = 0 Or RightByParent is null )";
            // A new view over the table applies its own filter and leaves every other view of the
            // table unchanged.
            DataView dvParent = new DataView(dtSource, strFilter, "", DataViewRowState.CurrentRows);
            // True only for exactly one match; no match or duplicate matches give false, and the
            // caller then lets the level 2 row follow level 0.
            return dvParent.Count == 1;
        }
    }
}
