/*
 * Lets the user keep named colour schemes per login. The list view holds a default entry followed
 * by the saved schemes, and the grid shows the rows of the selected scheme. Selecting a list item
 * records it in loadedItem and key, reloads dataViewColorList for the item's ID, and asks the
 * presentation to refresh. The move buttons swap ManualSeq values between neighbouring grid rows.
 * Save gathers the checked rows in ManualSeq order and either overwrites the selected scheme or
 * opens a naming dialog; Delete and Clear call the server and rebuild the list.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.Styles;
using ZalveZa.UIControl;

namespace ZalveZa.PT.Adapter
{
    public partial class PTOuterOrderDetail4ColorConfig_Result : AdapterResultGrid
    {
        /// <summary>
        /// Returns the scheme rows last set by RefreshDataGridView, or null while the default
        /// entry, which has an empty ID, is the one shown.
        /// </summary>
        internal DataView GetColorDataView()
        {
            return dataViewColorList;
        }

        /// <summary>
        /// The list item whose scheme was last loaded by a selection change.
        /// </summary>
        private ListViewItem loadedItem;

        #region 事件

        #region 事件——grdMain_BoolCellBeginEdit

        /// <summary>
        /// Blocks ticking the Visible checkbox on rows whose NCodeItemID is DBNull or blank, so
        /// every row that can be checked carries an ID for Save to send.
        /// </summary>
        private void grdMain_BoolCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    if (grdMain.Columns[e.ColumnIndex].DataPropertyName == "Visible")
                    {
                        object objValue = grdMain["NCodeItemID", e.RowIndex].Value;
                        string NCodeItemIDStr = "";
                        if (objValue != System.DBNull.Value)
                            NCodeItemIDStr = objValue.ToString().TrimEnd();
                        // Setting Cancel stops the checkbox from entering edit mode, so the value
                        // stays as it is.
                        e.Cancel = (NCodeItemIDStr == "");
                    }
                }
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }

        #endregion

        #region 事件——lvwMain_ItemSelectionChanged,lvwMain_LostFocus

        /// <summary>
        /// Fires for both deselection and selection. Only the selecting event is acted on, and only
        /// when it names a different item object than the last one loaded.
        /// </summary>
        private void lvwMain_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            try
            {
                if (e.IsSelected)
                {
                    // This compares object identity, not names. After Load_ListViewColor rebuilds
                    // the list, an item with the same name is a new object, so selecting it still
                    // reloads the grid.
                    if (!ReferenceEquals(loadedItem, e.Item))
                    {
                        loadedItem = e.Item;
                        // The item's Name is remembered so that lvwMain_LostFocus can find and
                        // reselect it by key.
                        key = e.Item.Name;

                        string NCodeItemIDStr = "";
                        if (e.Item.Tag != null)
                        {
                            // The Tag holds the scheme ID as a string. The default item's Tag is
                            // an empty string, which leads RefreshDataGridView to clear the grid
                            // source.
                            NCodeItemIDStr = e.Item.Tag.ToString().TrimEnd();
                        }

                        RefreshDataGridView(NCodeItemIDStr);
                    }
                }
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }


        /// <summary>
        /// Clicking empty space in a ListView clears its selection. This handler puts the selection
        /// back on the item remembered in key and reloads its rows, so the grid never shows rows
        /// with no scheme selected.
        /// </summary>
        private void lvwMain_LostFocus(object sender, EventArgs e)
        {
            try
            {
                if (lvwMain.SelectedItems.Count == 0)
                {
                    // If key no longer names an item, for example after a deleted scheme
                    // disappears from the list, nothing is reselected.
                    if (lvwMain.Items.ContainsKey(key))
                    {
                        lvwMain.Items[key].Selected = true;
                        string NCodeItemIDStr = "";
                        if (lvwMain.Items[key].Tag != null)
                        {
                            NCodeItemIDStr = lvwMain.Items[key].Tag.ToString().TrimEnd();
                        }

                        RefreshDataGridView(NCodeItemIDStr);
                    }
                }
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }


        /// <summary>
        /// An empty ID clears the source, while any other ID loads that scheme's rows. Either way
        /// the presentation then re-runs its refresh query.
        /// </summary>
        private void RefreshDataGridView(string NCodeItemIDStr)
        {
            if (NCodeItemIDStr == "")
            {
                dataViewColorList = null;
            }
            else
            {
                dataViewColorList = GetOOOCColorNCodeItems(NCodeItemIDStr);
            }
            ((PresentationQuery)this.Presentation).PerformQuery4Refresh();
        }


        /// <summary>
        /// Loads the item rows of one scheme. The parameter holds a scheme ID even though it is
        /// named strProjectID.
        /// </summary>
        private DataView GetOOOCColorNCodeItems(string strProjectID)
        {
            int iRet = 0; CYSAREX.Data.Contants.enDataProxyError error; string strErr;

            string filter;//过滤条件
            error = CYSAREX.Data.Contants.enDataProxyError.None;
            strErr = "";
            filter = "";
            // The ID is parsed to a long before it goes into the filter text, so only digits reach
            // the filter. A non-numeric ID throws FormatException here, and the calling handler's
            // catch receives it.
            filter = "OOCCProjectID = " + Convert.ToInt64(strProjectID).ToString();
            DataView dataViewColor = ZalveZa.Data.WSSynCaller.GetOnePage(false, 2003303, filter, ref iRet, ref error, ref strErr);
            WinFunction.ParseDBReturn(iRet, error, strErr);
            return dataViewColor;
        }

        #endregion

        #region 事件——OnChangeStatusByParent

        /// <summary>
        /// When the parent page switches to add mode, the scheme list is rebuilt and the default
        /// entry is selected, which loads an empty grid.
        /// </summary>
        protected override void OnChangeStatusByParent(ChangeStatusByParentEventArgs args)
        {
            base.OnChangeStatusByParent(args);
            if (args.PageStatusType == "_Add")
            {
                ListViewItem li = new ListViewItem();
                Load_ListViewColor(out li);
                li.Selected = true;
            }
        }

        #endregion

        #region 事件——Load_ListViewColor

        /// <summary>
        /// Load_ListViewColor
        /// 查询ListViewColor数据源
        /// </summary>
        /// <param name="_li">默认方案对应的项</param>
        private void Load_ListViewColor(out ListViewItem _li)
        {
            // Rebuilds lvwMain from the server. The default entry comes first, then one entry per
            // saved scheme of the current login. The default entry is returned through _li so that
            // callers can select it.
            int iRet = 0; CYSAREX.Data.Contants.enDataProxyError error; string strErr;

            System.Data.DataView dataViewListColor;

            string filter;//过滤条件
            error = CYSAREX.Data.Contants.enDataProxyError.None;
            strErr = "";
            filter = "";
            // Single quotes in the login name are doubled so that the name stays one string
            // literal inside the filter expression. A null login name becomes an empty string.
            filter = "LoginName = '" + (AppConfig.Settings.LoginName ?? "").Replace("'", "''") + "'";
            dataViewListColor = ZalveZa.Data.WSSynCaller.GetOnePage(false, 2003304, filter, ref iRet, ref error, ref strErr);
            WinFunction.ParseDBReturn(iRet, error, strErr);
            // Existing items are cleared before reloading, so previously held ListViewItem
            // references, including loadedItem, no longer belong to the list.
            lvwMain.Items.Clear();

            // The default entry is added before the null check, so the list holds it even when the
            // query returns no view.
            _li = CreateListViewItem(defaultColorProject, "");

            if (dataViewListColor == null)
            {
                return;
            }

            // Each row becomes an item whose text is ColorProject and whose Tag is the
            // OOCCProjectID string. Rows keep the order of the returned view.
            foreach (System.Data.DataRowView dr in dataViewListColor)
            {
                string strName = "";
                string strID = "";
                strID = dr["OOCCProjectID"].ToString().TrimEnd();
                strName = dr["ColorProject"].ToString().TrimEnd();
                CreateListViewItem(strName, strID);
            }
        }

        #region CreateListViewItem
        /// <summary>
        /// Appends one item and returns it, or returns null when the list control does not exist.
        /// </summary>
        private ListViewItem CreateListViewItem(string strText, string strTagID)
        {
            if (lvwMain == null)
            {
                return null;
            }

            lvwMain.BeginUpdate();

            ListViewItem li = new ListViewItem();

            // Name is set to the display text because lvwMain_LostFocus looks items up by this
            // key. With duplicate scheme names, the keyed lookup finds the first match.
            li.Name = strText;

            li.Text = strText;

            li.Tag = strTagID;

            li.ImageIndex = 0;

            lvwMain.Items.Add(li);

            lvwMain.EndUpdate();

            return li;
        }

        #endregion

        #endregion

        /// <summary>
        /// Throws when the grid has no current row. The move handlers rely on this before they read
        /// CurrentRow, and their catch blocks show the message.
        /// </summary>
        private void CheckDataSecrity()
        {
            if (grdMain.CurrentRow == null)
            {
                throw new Exception("请选择需要移动的行。");
            }
        }


        #region btnMoveDown_Click

        /// <summary>
        /// Moves the current row one place down by swapping its ManualSeq with the next grid row's
        /// value. The ManualSeq values are expected to run 0 to row count minus 1, in step with row
        /// positions. Example with three rows seq 0,1,2 and the cursor on seq 1: the check compares
        /// 2 with 3 and passes, the next row's value is 2, the current row becomes 2 and the next
        /// row becomes 1, and the cursor moves to index 2.
        /// </summary>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            try
            {
                CheckDataSecrity();
                DataRowView drCurrent = grdMain.CurrentRow.DataBoundItem as DataRowView;
                int ColIndex = grdMain.CurrentRow.Index;

                int intManualSeqCurrent = Convert.ToInt32(drCurrent["ManualSeq"]);

                int colCount = grdMain.Rows.Count;
                // A row whose seq plus one equals the row count is treated as the last row. The
                // thrown message reaches the user through DealWithError.
                if (intManualSeqCurrent + 1 == colCount)
                {
                    //最后一行不需要继续往下移
                    throw new Exception("选择行已经移至最下面。");
                }

                DataRowView drNext = null;
                // This fallback value is used only when the current seq is already past the row
                // count; in that case no next row is read and only the current row changes.
                int intManualSeqNext = colCount - 1;
                if (intManualSeqCurrent + 1 < colCount)
                {
                    drNext = grdMain.Rows[grdMain.CurrentRow.Index + 1].DataBoundItem as DataRowView;
                    // If the next row has no ManualSeq, the method returns without changing
                    // anything.
                    if (drNext["ManualSeq"] == System.DBNull.Value || drNext["ManualSeq"].ToString().TrimEnd() == "")
                    {
                        return;
                    }
                    intManualSeqNext = Convert.ToInt32(drNext["ManualSeq"]);
                }

                drCurrent["ManualSeq"] = intManualSeqNext;
                if (drNext != null)
                {
                    drNext["ManualSeq"] = intManualSeqCurrent;
                }

                // The current cell is moved to the next index in the NCodeName column, so repeated
                // clicks keep moving the same row.
                grdMain.CurrentCell = grdMain.Rows[ColIndex + 1].Cells["NCodeName"];
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }
        #endregion

        #region btnMoveUp_Click

        /// <summary>
        /// This is the mirror image of btnMoveDown_Click. Example: the cursor on seq 2 with the
        /// previous row at seq 1 gives current 1 and previous 2, and the cursor moves up one index.
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            try
            {
                CheckDataSecrity();
                DataRowView drCurrent = grdMain.CurrentRow.DataBoundItem as DataRowView;
                int ColIndex = grdMain.CurrentRow.Index;

                int intManualSeqCurrent = Convert.ToInt32(drCurrent["ManualSeq"]);
                if (intManualSeqCurrent == 0)
                {
                    //第一行不需要继续往前移
                    throw new Exception("选择行已经移至最上面。");
                }

                DataRowView drPrevious = null;
                int intManualSeqPrevious = 0;
                // A negative ManualSeq also passes the zero check. In that case no previous row is
                // read and the current row is simply set to 0.
                if (intManualSeqCurrent > 0)
                {
                    drPrevious = grdMain.Rows[grdMain.CurrentRow.Index - 1].DataBoundItem as DataRowView;
                    intManualSeqPrevious = Convert.ToInt32(drPrevious["ManualSeq"]);
                }
                drCurrent["ManualSeq"] = intManualSeqPrevious;

                if (drPrevious != null)
                {
                    drPrevious["ManualSeq"] = intManualSeqCurrent;
                }

                // The cursor follows the row that moved up.
                grdMain.CurrentCell = grdMain.Rows[ColIndex - 1].Cells["NCodeName"];
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }
        #endregion

        #region btnCancel_Click
        /// <summary>
        /// 清除按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // After confirmation, sends only the session ID to the server so that all of the
            // user's saved schemes are cleared. The list is then rebuilt, leaving just the default
            // entry selected.
            try
            {
                if (WinFunction.ShowConfirmMessage("确认清空所有分色方案？") == DialogResult.Yes)
                {
                    int iOutputRows;
                    CYSAREX.Data.Contants.enDataProxyError enumDataProxyError;
                    string outErrorString;
                    int iOutputRowCount;

                    iOutputRows = 0;
                    enumDataProxyError = CYSAREX.Data.Contants.enDataProxyError.None;
                    outErrorString = "";
                    iOutputRowCount = 0;

                    int WebCaseIDAttached = 2003304;

                    //attached parameter
                    DataView dataViewAttached = null; DataSet dataSetAttached = null;

                    // The server call takes its input as a one-row DataTable named IN whose
                    // columns carry the parameters.
                    DataTable dt = new DataTable("IN");

                    dt.Columns.Add("SessionID", typeof(long));

                    DataRow dr = dt.NewRow();
                    dr["SessionID"] = AppConfig.Settings.SessionID;

                    dt.Rows.Add(dr);

                    dt.AcceptChanges();

                    ZalveZa.Data.WSSynCaller.Execute(WebCaseIDAttached, dt, "",
                        ref dataViewAttached, ref dataSetAttached, ref iOutputRows, ref enumDataProxyError, ref outErrorString, ref iOutputRowCount);
                    WinFunction.ParseDBReturn(iOutputRows, enumDataProxyError, outErrorString);
                    // Success requires zero returned rows, no proxy error, and an empty error
                    // string together; anything else shows the server's error text.
                    if (iOutputRows == 0 && enumDataProxyError == CYSAREX.Data.Contants.enDataProxyError.None && outErrorString == "")
                    {
                        WinFunction.ShowNormalMessage("方案清空成功！");
                        ListViewItem li = new ListViewItem();
                        Load_ListViewColor(out li);
                        // Selecting the fresh default item raises ItemSelectionChanged, which
                        // clears the grid source.
                        li.Selected = true;
                    }
                    else
                    {
                        WinFunction.ShowErrorMessage(outErrorString);
                    }
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region btnDelete_Click

        /// <summary>
        /// 删除按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Starting from the default name means that, with nothing selected or focused, the
                // default-scheme guard below stops the deletion.
                string colorProject = defaultColorProject;
                string strID = "";
                if (lvwMain.SelectedItems.Count > 0)
                {
                    colorProject = lvwMain.SelectedItems[0].Text.TrimEnd();
                    // Selected items take priority over the focused item. The selected text is
                    // trimmed, while the focused text is used as it is.
                    strID = lvwMain.SelectedItems[0].Tag.ToString().TrimEnd();//获得当前选择的方案ID
                }
                else if (lvwMain.FocusedItem != null)
                {
                    colorProject = lvwMain.FocusedItem.Text;
                    strID = lvwMain.FocusedItem.Tag.ToString().TrimEnd();//获得当前选择的方案ID
                }

                if (colorProject == defaultColorProject)
                {
                    //默认方案不允许删除
                    WinFunction.ShowNormalMessage("默认方案不可删除！");
                    return;
                }

                if (WinFunction.ShowConfirmMessage("确认删除分色方案[" + colorProject + "]？") == DialogResult.Yes)
                {
                    int iOutputRows;
                    CYSAREX.Data.Contants.enDataProxyError enumDataProxyError;
                    string outErrorString;
                    int iOutputRowCount;

                    iOutputRows = 0;
                    enumDataProxyError = CYSAREX.Data.Contants.enDataProxyError.None;
                    outErrorString = "";
                    iOutputRowCount = 0;

                    int WebCaseIDAttached = 2003303;

                    //attached parameter
                    DataView dataViewAttached = null; DataSet dataSetAttached = null;

                    DataTable dt = new DataTable("IN");

                    dt.Columns.Add("SessionID", typeof(long));

                    dt.Columns.Add("OOCCProjectID", typeof(long));

                    DataRow dr = dt.NewRow();
                    dr["SessionID"] = AppConfig.Settings.SessionID;

                    // Parsing happens here, so a Tag that is not numeric throws FormatException
                    // into the catch below before any server call.
                    dr["OOCCProjectID"] = Convert.ToInt64(strID);

                    dt.Rows.Add(dr);

                    dt.AcceptChanges();

                    ZalveZa.Data.WSSynCaller.Execute(WebCaseIDAttached, dt, "",
                        ref dataViewAttached, ref dataSetAttached, ref iOutputRows, ref enumDataProxyError, ref outErrorString, ref iOutputRowCount);
                    WinFunction.ParseDBReturn(iOutputRows, enumDataProxyError, outErrorString);
                    if (iOutputRows == 0 && enumDataProxyError == CYSAREX.Data.Contants.enDataProxyError.None && outErrorString == "")
                    {
                        WinFunction.ShowNormalMessage("方案删除成功！");
                        ListViewItem li = new ListViewItem();
                        // The list is rebuilt and the default entry selected, so the deleted
                        // scheme's rows leave the grid.
                        Load_ListViewColor(out li);
                        li.Selected = true;
                    }
                    else
                    {
                        WinFunction.ShowErrorMessage(outErrorString);
                    }
                }
                else
                {
                    //操作取消
                    return;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        #endregion

        #region btnSave_Click

        /// <summary>
        /// Saves the grid's checked rows as a scheme. A selected non-default scheme is overwritten
        /// once confirmed; otherwise the user names a new scheme in a dialog.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {

                string colorProject = defaultColorProject;
                //get current select node ID
                string colorProjectID = "";
                if (lvwMain.SelectedItems.Count > 0)
                {
                    colorProject = lvwMain.SelectedItems[0].Text.TrimEnd();
                    colorProjectID = lvwMain.SelectedItems[0].Tag.ToString().TrimEnd();//获得当前选择的方案ID
                }
                else if (lvwMain.FocusedItem != null)
                {
                    colorProject = lvwMain.FocusedItem.Text;
                    colorProjectID = lvwMain.FocusedItem.Tag.ToString().TrimEnd();//获得当前选择的方案ID
                }

                //有勾选的可选排版方案
                DataView dataSource = new DataView(this.ReadDataSource().ToTable());
                // isnull treats a missing Visible value as 0, so only rows explicitly ticked are
                // kept.
                dataSource.RowFilter = "isnull(Visible,0) <> 0";
                dataSource.Sort = "ManualSeq";
                DataTable dataViewAll;
                dataViewAll = dataSource.ToTable();

                //分色方案的可选排版方案ID
                string str = "";
                string strColorName = "";
                string strShowSeq = "";

                int iCount;
                iCount = dataViewAll.Rows.Count;

                // Builds three parallel comma-joined lists: IDs, names, and positions. The
                // position is the row index among checked rows, so skipped rows without IDs leave
                // gaps. Example: A with ID 5, a blank-ID row, then B with ID 7 give "5,7", "A,B"
                // and "0,2".
                for (int i = 0; i < iCount; i++)
                {
                    DataRow dr = dataViewAll.Rows[i];
                    string strID = dr["NCodeItemID"].ToString().TrimEnd();
                    string ColumnName = dr["NCodeName"].ToString().TrimEnd();

                    if (strID != "")
                    {
                        if (str != "")
                        {
                            str += ",";
                        }
                        str += strID;

                        if (strColorName != "")
                        {
                            strColorName += ",";
                        }
                        strColorName += ColumnName;

                        if (strShowSeq != "")
                        {
                            strShowSeq += ",";
                        }
                        strShowSeq += i.ToString();
                    }
                }

                // For the default scheme, the overwrite question is never asked because of
                // short-circuit evaluation. Answering No to it falls through to saving as a new
                // scheme.
                if (colorProject != defaultColorProject && WinFunction.ShowConfirmMessage("是否覆盖原方案？") == DialogResult.Yes)
                {
                    int iOutputRows;
                    CYSAREX.Data.Contants.enDataProxyError enumDataProxyError;
                    string outErrorString;
                    int iOutputRowCount;

                    iOutputRows = 0;
                    enumDataProxyError = CYSAREX.Data.Contants.enDataProxyError.None;
                    outErrorString = "";
                    iOutputRowCount = 0;

                    int WebCaseIDAttached = 2003301;

                    //attached parameter
                    DataView dataViewAttached = null; DataSet dataSetAttached = null;

                    DataTable dt = new DataTable("IN");

                    dt.Columns.Add("SessionID", typeof(long));

                    dt.Columns.Add("OOCCProjectID", typeof(long));

                    dt.Columns.Add("ColorProject", typeof(string));

                    dt.Columns.Add("NCodeItemIDStr", typeof(string));

                    dt.Columns.Add("ColorNameStr", typeof(string));

                    dt.Columns.Add("ShowSeqStr", typeof(string));

                    DataRow drIn = dt.NewRow();
                    drIn["SessionID"] = AppConfig.Settings.SessionID;
                    // colorProjectID comes from the selected item's Tag and is non-empty for saved
                    // schemes, since only the default entry has an empty Tag.
                    drIn["OOCCProjectID"] = Convert.ToInt64(colorProjectID);
                    drIn["ColorProject"] = colorProject;
                    drIn["NCodeItemIDStr"] = str;
                    drIn["ColorNameStr"] = strColorName;
                    drIn["ShowSeqStr"] = strShowSeq;

                    dt.Rows.Add(drIn);

                    dt.AcceptChanges();

                    ZalveZa.Data.WSSynCaller.Execute(WebCaseIDAttached, dt, "",
                        ref dataViewAttached, ref dataSetAttached, ref iOutputRows, ref enumDataProxyError, ref outErrorString, ref iOutputRowCount);
                    WinFunction.ParseDBReturn(iOutputRows, enumDataProxyError, outErrorString);
                    if (iOutputRows == 0 && enumDataProxyError == CYSAREX.Data.Contants.enDataProxyError.None && outErrorString == "")
                    {
                        WinFunction.ShowNormalMessage("方案保存成功！");
                    }
                    else
                    {
                        WinFunction.ShowErrorMessage(outErrorString);
                    }
                }
                else
                {
                    // The dialog receives the three lists already built, and after it closes its
                    // bSave, OOCCProjectID and ColorProject properties are read.
                    frmPTOuterOrderColorConfigProjectName ProjectName = new frmPTOuterOrderColorConfigProjectName(str, strColorName, strShowSeq);

                    ProjectName.ShowDialog();

                    if (ProjectName.bSave)
                    {
                        if (ProjectName.OOCCProjectID != "")
                        {
                            // The new scheme is appended to the list without a reload. Selecting
                            // it raises ItemSelectionChanged, which loads its rows from the
                            // server.
                            ListViewItem li = CreateListViewItem(ProjectName.ColorProject, ProjectName.OOCCProjectID);
                            if (li != null)
                            {
                                li.Selected = true;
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
        #endregion

        #endregion
    }
}
