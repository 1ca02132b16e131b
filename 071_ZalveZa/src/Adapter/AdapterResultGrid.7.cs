/*
 * Reads primary-key sequences and selections out of the result grid, applies returned save data,
 * switches the grid's editability by page status, imports multi-select data and tracks cell edits.
 * Status changes and imports go first to the plugin query, if there is one, along with a delegate
 * to the local handler, and the local handler runs only when the plugin leaves Handled false.
 * Returned save data works the other way: it is applied locally first and then passed to the
 * plugin. Cell events set the shared flags kmx, kmy and kmz, and unless knq suspends it,
 * CellValueChanged runs per-row handling through grdMain_CellBeginEdit. CellValidating must run
 * before CellValueChanged so that knw and knx can mark a value written back unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.Plugin;
using ZalveZa.Presentation;
using ZalveZa.UIControl;

namespace ZalveZa.Adapter
{
    /// <summary>
    /// 提供給Result畫面使用，只有Result畫面才需要實作此類別，
    /// AdapterResultGrid可認為就是ResultGrid，其包含一個myGrid( DataGridView)，
    /// 但更進一步包含了資料庫存取、快速鍵等動作。
    /// AdapterResultGrid和Plugin都需要存取myGrid的部分功能，所以精心設計了AdapterResultGrid和Plugin間
    /// 的一些連結方式。
    /// </summary>
    public partial class AdapterResultGrid: IAdapterResult
    {
        /// <summary>
        /// Joins the PKey values of the view's rows with commas, collapsing only adjacent repeats,
        /// and finds which entry the current row belongs to. Rows "A","A","","B","A" give "A,B,A".
        /// A current row 2 (blank) gets index 0, the index of the run before it, and a current row
        /// 4 gets index 2.
        /// </summary>
        public void GetPKeyValueSeq(out string strPKeyValueSeq, out int iSeqIndex)
        {
            // Callers get "" and -1 when there is no key, no source or no key column, or when no
            // row is current.
            strPKeyValueSeq = "";
            iSeqIndex = -1;
            string strPKey = PKey;
            string strTemp = "";
            string strBK;

            if (string.IsNullOrEmpty(strPKey))
            {
                /* 沒有strPKey，直接離開 */
                return;
            }

            DataView dvSource = (DataView)grdMain.DataSource;
            if (dvSource == null)
            {
                /* 沒有來源,直接離開 */
                return;
            }

            if (dvSource.Table.Columns.Contains(strPKey) == false)
            {
                /* 沒有strPKey，直接離開 */
                return;
            }

            // Index of the latest entry added; it stays -1 until the first non-blank key, so a
            // blank row above every key yields -1.
            int iSeqTempIndex = -1;
            int iMaxRowCount = dvSource.Count;
            for (int iRowInx = 0; iRowInx <= iMaxRowCount - 1; iRowInx++)
            {
                strBK = dvSource[iRowInx][strPKey].ToString().TrimEnd();
                if (strBK == "")
                {
                    // A blank key adds no entry but still reports the run it follows, so the
                    // current row always maps to an entry index.
                    if (grdMain.CurrentCellAddress.Y == iRowInx) iSeqIndex = iSeqTempIndex;
                    continue;
                }
                // Only a change from the previous non-blank key starts a new entry; a key that
                // returns after another key is listed again.
                if (strTemp != strBK)
                {
                    strPKeyValueSeq = strPKeyValueSeq + ((strPKeyValueSeq == "") ? "" : ",") + strBK;
                    strTemp = strBK;
                    iSeqTempIndex = iSeqTempIndex + 1;
                }

                if (grdMain.CurrentCellAddress.Y == iRowInx)
                {
                    /* 取得SeqIndex */
                    iSeqIndex = iSeqTempIndex;
                }
            }
        }

        /// <summary>
        /// Lists the distinct PKey values of the highlighted rows. When no row is highlighted, it
        /// lists them from the table ReadMultiSelect returns instead. Both paths walk backwards,
        /// skip blank keys and drop only a value equal to the one just added.
        /// </summary>
        public List<string> GetSelectedPKeyValueSeq()
        {
            List<String> lstPKySeq = new List<string>();
            string strPKey = PKey;
            // Without a key, a source or the key column there is nothing to read, so an empty
            // list, never null, is returned.
            if (string.IsNullOrEmpty(strPKey) || grdMain.DataSource == null || !grdMain.DataSource.Table.Columns.Contains(strPKey)) { return lstPKySeq; }
            DataGridViewSelectedRowCollection dragSelRows = ((DataGridView)grdMain).SelectedRows;
            DataTable dtMultiSelectData = null;
            if (dragSelRows == null || dragSelRows.Count == 0)
            {
                // The multi-select table is read only as the fallback, so highlighted rows always
                // take precedence over it.
                dtMultiSelectData = ReadMultiSelect();
                if (dtMultiSelectData == null || dtMultiSelectData.Rows.Count == 0) { return lstPKySeq; }
            }

            string strPKeyPreVal = "";
            if (dragSelRows != null && dragSelRows.Count > 0)
            {
                for (int row = dragSelRows.Count - 1; row >= 0; row--)
                {
                    DataRowView dr = (DataRowView)dragSelRows[row].DataBoundItem;
                    string strPKeyVal = dr[strPKey].ToString().TrimEnd();
                    if (strPKeyVal == "") continue;
                    if (strPKeyPreVal == strPKeyVal) continue;
                    strPKeyPreVal = strPKeyVal;
                    lstPKySeq.Add(strPKeyVal);
                }
            }
            else
            {
                for (int row = dtMultiSelectData.Rows.Count - 1; row >= 0; row--)
                {
                    DataRow dr = dtMultiSelectData.Rows[row];
                    string strPKeyVal = dr[strPKey].ToString().TrimEnd();
                    if (strPKeyVal == "") continue;
                    if (strPKeyPreVal == strPKeyVal) continue;
                    strPKeyPreVal = strPKeyVal;
                    lstPKySeq.Add(strPKeyVal);
                }
            }
            return lstPKySeq;
        }

        /// <summary>
        /// Pairs the rows sent with the rows returned; kmt, kmu and kmv are handed through to the
        /// grid unchanged.
        /// </summary>
        public Dictionary<DataRow, DataRow> GetOriginalAndReturnRelation(DataSet dsReturn)
        {
            return grdMain.GetOriginalAndReturnRelation(dsReturn, kmt, kmu, kmv);
        }

        /// <summary>
        /// The local handler writes into eventArgs first, and the plugin then receives the same
        /// eventArgs, so it can see and overwrite HasError and ErrorMsg. Unlike the status and
        /// import paths, the plugin here runs after the local code, whatever Handled holds.
        /// </summary>
        public void TransactReturnData(System.Data.DataSet dsReturn, bool bNotAcceptChanges, out bool bHasError, out string strErrorMsg)
        {
            TransactReturnDataEventArgs eventArgs = new TransactReturnDataEventArgs(dsReturn, kmt, kmu, kmv,
              bNotAcceptChanges, false, "");
            OnTransactReturnData(eventArgs);

            if (_args.PluginQuery != null)
            {
                /* 通知伺服端需要處理 */
                _args.PluginQuery.OnTransactReturnData(eventArgs);
            }
            bHasError = eventArgs.HasError;
            strErrorMsg = eventArgs.ErrorMsg;
            // Inputs are marked unchanged only after a clean apply, so a failed apply keeps the
            // grid's pending-change state.
            if (bHasError == false)
            {
                ResetInputUnChanged();
            }
        }

        /// <summary>
        /// Unpacks the values packed into the event args, lets the grid apply the returned DataSet,
        /// and copies the grid's error result back into the args for the caller to read.
        /// </summary>
        protected virtual void OnTransactReturnData(ZalveZa.Presentation.TransactReturnDataEventArgs args)
        {

            DataSet dsReturn = args.ReturnDataSet;
            string strTableName = args.InsertTableName;
            string strOriginalPKey = args.UpdateTableName;
            bool bNotAcceptChanges = args.NotAcceptChanges;

            string strErrorMsg;
            bool bHasError;
            string strUniqueTableName = args.DeleteTableName;
            grdMain.TransactReturnData(dsReturn, strTableName, strOriginalPKey,
              strUniqueTableName,
              bNotAcceptChanges, out bHasError, out strErrorMsg);
            args.HasError = bHasError;
            args.ErrorMsg = strErrorMsg;
        }

        /// <summary>
        /// A read-only grid takes no input, so it reports no error without scanning. Otherwise the
        /// first row with a non-empty ErrorText makes the result true.
        /// </summary>
        public bool GridHasError()
        {
            bool bGridError = false;
            string strErrDesc;
            int iMaxRowIndex;
            if (grdMain.ReadOnly == true)
            {
                return false;
            }

            for (int i = 0, loopTo = iMaxRowIndex = grdMain.Rows.Count - 1; i <= loopTo; i++)
            {
                strErrDesc = grdMain.Rows[i].ErrorText;
                if (strErrDesc != "")
                {
                    /* 至少有一列有錯誤訊息 */
                    bGridError = true;
                    break;
                }
            }
            return bGridError;
        }

        /// <summary>
        /// 當Client Detail change status 時，把狀態通知下面的Grid
        /// </summary>
        /// <param name="strPageStatusType"></param>
        /// <remarks></remarks>
        public void ChangeStatusByParent(string strPageStatusType)
        {
            // The delegate lets the plugin call the default handling itself while it decides
            // whether to set Handled.
            PlgChangeStatusByParentEventArgs eventArgs;
            eventArgs = new PlgChangeStatusByParentEventArgs(strPageStatusType,
              new ChangeStatusByParentMethod(OnChangeStatusByParent));
            if (_args.PluginQuery != null)
            {
                /* 通知伺服端需要處理 */
                _args.PluginQuery.ChangeStatusByParent(eventArgs);
            }
            if (eventArgs.Handled)
            {
                /* 已經由伺服端處理, 不需在由Client端處理 */
            }
            else
            {
                /* 伺服端沒處理,這時由Client端處理 */
                OnChangeStatusByParent(eventArgs);
            }
        }

        /// <summary>
        /// Finishes any pending edit, then picks the add, delete and update permissions and the
        /// config column for the status. "_Approved", for instance, reads the DGAdd_Approved flags
        /// and the ReadOnly_Approved column. An unlisted status leaves all three false and the
        /// "ReadOnly" key, so the grid becomes read-only with no adding or deleting.
        /// </summary>
        protected virtual void OnChangeStatusByParent(ZalveZa.Presentation.ChangeStatusByParentEventArgs args)
        {
            string strFName;
            try
            {
                TimeWatch.Start("AdapterResultGrid_OnChangeStatusByParent");
                // Commits the cell being edited before editability changes, so a pending value is
                // not left in an editor that is about to be locked.
                this.grdMain.EndEdit();
                string strStatus = (string)(args.PageStatusType);
                bool bAdd = false;
                bool bDel = false;
                bool bEdit = false;
                string strPropertyKey = "ReadOnly";
                if (strStatus == "_Edit" || strStatus == "_Add")
                {// 一般操作,重新model
                    bAdd = this._args.DataGridAllowAdd;
                    bDel = this._args.DataGridAllowDelete;
                    bEdit = this._args.DataGridAllowUpdate;
                    strPropertyKey = "ReadOnly";
                }
                else if (strStatus == "_VersionDone")
                {// 整版搬移狀態
                    bAdd = this._args.DGAdd_VersionDone;
                    bDel = this._args.DGDelete_VersionDone;
                    bEdit = this._args.DGUpdate_VersionDone;
                    strPropertyKey = "ReadOnly_VersionDone";
                }
                else if (strStatus == "_Approved")
                {// 核准狀態
                    bAdd = this._args.DGAdd_Approved;
                    bDel = this._args.DGDelete_Approved;
                    bEdit = this._args.DGUpdate_Approved;
                    strPropertyKey = "ReadOnly_Approved";
                }
                else if (strStatus == "_Completed")
                {// 發動狀態
                    bAdd = this._args.DGAdd_Completed;
                    bDel = this._args.DGDelete_Completed;
                    bEdit = this._args.DGUpdate_Completed;
                    strPropertyKey = "ReadOnly_Completed";
                }
                else if (strStatus == "_Canceled")
                {// 作廢狀態
                    bAdd = this._args.DGAdd_Canceled;
                    bDel = this._args.DGDelete_Canceled;
                    bEdit = this._args.DGUpdate_Canceled;
                    strPropertyKey = "ReadOnly_Canceled";
                }
                this.grdMain.AllowUserToAddRows = bAdd;
                this.grdMain.AllowUserToDeleteRows = bDel;
                TimeWatch.Start("AdapterResultGrid_OnChangeStatusByParent_ReadOnly1");
                // Selection mode and the per-column defaults are touched only when ReadOnly
                // actually flips, which saves work on repeated calls with the same status.
                if (this.grdMain.ReadOnly != !bEdit)
                {
                    this.grdMain.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
                    this.grdMain.ReadOnly = !bEdit;
                    // Making the grid editable would otherwise leave every column editable, so
                    // each text box column goes back to its DefaultReadOnly.
                    if (grdMain.ReadOnly == false)
                    {
                        /*當ResultGrid不是readonly狀態時,要檢查有那些欄位存取keyin讀取readonly,把這些欄位改成readonly方式傳給後段 */
                        for (int iCol = 0, loopTo = grdMain.Columns.Count - 1; iCol <= loopTo; iCol++)
                        {
                            if (grdMain.Columns[iCol] is TSDataGridViewTextBoxColumn)
                            {
                                TSDataGridViewTextBoxColumn cell = (TSDataGridViewTextBoxColumn)grdMain.Columns[iCol];
                                cell.ReadOnly = cell.DefaultReadOnly;
                            }
                        }
                    }
                }
                TimeWatch.End("AdapterResultGrid_OnChangeStatusByParent_ReadOnly1");
                //
                TimeWatch.Start("AdapterResultGrid_OnChangeStatusByParent_ReadOnly2");
                // The per-field setting for this status then overrides the defaults. Fields
                // missing from the grid, and columns that are not text box columns, are skipped.
                foreach (System.Data.DataRow row in ResultConfigTable.Rows)
                {
                    strFName = row["FieldName"].ToString().TrimEnd();

                    if (grdMain.ContainsColumn(strFName) == false)
                    {
                        continue;
                    }
                    bool xbRowValue = WinFunction.ToBoolean(row[strPropertyKey]);
                    TSDataGridViewTextBoxColumn gridCol = this.grdMain.Columns[strFName] as TSDataGridViewTextBoxColumn;
                    if (gridCol == null)
                    {
                        continue;
                    }
                    gridCol.ReadOnly = xbRowValue;
                }

                TimeWatch.End("AdapterResultGrid_OnChangeStatusByParent_ReadOnly2");
                // 新增狀態時,清掉複製過來資料的PKEY
                if (strStatus == "_Add")
                {
                    // Runs last, after editability is set, so the copied rows are turned into new
                    // rows under the add permissions.
                    DataGridViewCopyToAdd();
                }

                TimeWatch.End("AdapterResultGrid_OnChangeStatusByParent");
            }
            finally
            {
                // Runs even when an exception leaves the status change half done.
                this.grdMain.ShowEditingIcon = true;
            }
        }

        /// <summary>
        /// Empties the PKey and, where present, the parent key cell in every grid row. It then
        /// marks each bound DataRow as newly added, so saving inserts the copies instead of
        /// updating the originals.
        /// </summary>
        void DataGridViewCopyToAdd()
        {
            int i, iRowMax;
            DataGridViewRow grdRow;
            DataRowView drv;
            TimeWatch.Start("AdapterResultGrid_DataGridViewCopyToAdd");
            for (i = 0, iRowMax = grdMain.Rows.Count - 1; i <= iRowMax; i++)
            {
                grdRow = this.grdMain.Rows[i];
                // The key columns are checked on every row and cleared only when the grid has
                // them, so a grid without a key column still gets its rows re-marked.
                if (this.PKey != "" && this.grdMain.ContainsColumn(this.PKey))
                {
                    //項目:一般流程當進行Copy To Add 中,清掉PKEY
                    grdRow.Cells[PKey].Value = DBNull.Value;
                }
                if (_args.ParentPKeyField != "" && grdMain.ContainsColumn(_args.ParentPKeyField))
                {
                    // 有Parent 表示Master Detail架構,清掉 Parent PKEY欄位
                    grdRow.Cells[_args.ParentPKeyField].Value = DBNull.Value;
                }

                drv = grdRow.DataBoundItem as System.Data.DataRowView;
                // A row with no DataRowView behind it, such as the new-row placeholder, has no
                // DataRow to re-mark.
                if (drv == null)
                {
                    continue;
                }
                DataRow dr = drv.Row;
                // DataRow.SetAdded works only on an Unchanged row, so AcceptChanges must come
                // first, even though it drops the row's original values.
                dr.AcceptChanges();
                dr.SetAdded();
            }
            TimeWatch.End("AdapterResultGrid_DataGridViewCopyToAdd");
        }

        /// <summary>
        /// 透過備用表，把需要及單行多選的部分讀入主資料庫
        /// </summary>
        /// <remarks></remarks>
        public List<DataGridViewRow> ImportMultiInputData(DataTable dtImport)
        {
            // Follows the same plugin-first pattern as ChangeStatusByParent; the rows returned are
            // whatever AffectRows holds once the chosen handler has run.
            PlgImportMultiInputDataEventArgs eventArgs;
            eventArgs = new PlgImportMultiInputDataEventArgs(dtImport,
              new ImportMultiInputDataMethod(OnImportMultiInputData));
            if (_args.PluginQuery != null)
            {
                /* 通知伺服端需要處理 */
                this._args.PluginQuery.OnImportMultiInputData(eventArgs);
            }
            if (eventArgs.Handled == false)
            {
                /* 伺服端沒處理,這時由Client端處理 */
                OnImportMultiInputData(eventArgs);
            }
            return eventArgs.AffectRows;
        }

        /// <summary>
        /// 透過備用表，把需要及單行多選的部分讀入主資料庫
        /// </summary>
        /// <remarks></remarks>
        protected virtual void OnImportMultiInputData(ZalveZa.Presentation.ImportMultiInputDataEventArgs args)
        {
            // Starts with an empty list, so callers of the local path get a non-null list.
            args.AffectRows = new List<System.Windows.Forms.DataGridViewRow>();
            System.Data.DataTable dtImport = args.ImportTable;
            if (this.Presentation != null)
            {
                /* 使用sort(現有result已有sort條件)  */
                int intParentKeyIndex = -1;
                string[] thisSort = null;
                System.Data.DataTable dtConfig = null;
                string strMySort = "";
                // A child result takes its sort configuration from the parent edit presentation. A
                // stand-alone result asks its own presentation.
                if (this.Presentation.ParentPresentation != null)
                {
                    ((ZalveZa.Presentation.PresentationEdit)this.Presentation.ParentPresentation).GetResultConfig(this.Presentation,
                      out intParentKeyIndex, out thisSort, out dtConfig);
                }
                else
                {
                    this.Presentation.GetResultConfig(out intParentKeyIndex, out thisSort, out dtConfig);
                }

                if (thisSort != null && thisSort.Length > 0)
                {
                    // The sort array is read in groups of three: entry i is the field and entry
                    // i+2 is "D" for descending. {"Code","x","D","Qty","x","A"} becomes "Code
                    // DESC,Qty ".
                    for (int i = 0; i < thisSort.Length; i += 3)
                    {
                        /* 取得排序內容 */
                        strMySort = strMySort + (strMySort == "" ? "" : ",") + thisSort[i] + " " + (thisSort[i + 2] == "D" ? "DESC" : "");
                    }
                    try
                    {
                        // Sorting the default view and copying it with ToTable replaces dtImport
                        // with a sorted copy; the caller's table keeps its order.
                        dtImport.DefaultView.Sort = strMySort;
                        dtImport = dtImport.DefaultView.ToTable();
                    }
                    catch
                    {
                        // 排序失敗時,依原順序讀入
                    }
                }
            }

            try
            {
                // The hourglass is hidden in finally, so a failing import never leaves the wait
                // cursor showing.
                ShowHourGlass();
                this.grdMain.ImportData(dtImport);
                // Marks the input as changed, since imported rows have not been saved.
                ResetInputChanged();
            }
            finally
            {
                HideHourGlass();
            }
        }

        /// <summary>
        /// Passes the values straight to the grid, which inserts a row and fills it.
        /// </summary>
        public void InsertNewRowAndFill(params Object[] objParms)
        {
            Controls.TSDataGridViewExt curGrid = grdMain;
            curGrid.InsertNewRowAndFill(objParms);
        }

        public void DeleteAllRows()
        {
            this.grdMain.DeleteAllRows();
        }
        // 從新定義訂單Grid底色
        public void ChangeBlueRedStyle(bool IsRedBill)
        {
            // The red style sets both the grid background and the default cell colour; the blue
            // style sets only the background.
            if (IsRedBill == true)
            {
                // 紅單
                this.grdMain.BackgroundColor = GetRedBillColor();
                this.grdMain.DefaultCellStyle.BackColor = GetBlueBillColor();
            }
            else
            {
                // 藍單
                this.grdMain.BackgroundColor = GetBlueBillColor();
            }
        }


        // Mono's CommitEdit (every EndEdit: a bill's loading and status change, the save reading its lines, a toolbar
        // click) writes the current cell's edited value back, changed or not, raising CellValueChanged. CellValidating,
        // raised just before, keeps the cell (knw) and the value (knx) of such a write that changes nothing: no user's change.
        private DataGridViewCell knw;
        private object knx;

        /// <summary>
        /// knx always records the value being committed, but knw keeps the cell only when
        /// CompareValueObject finds that value equal to the one the cell already holds, and null
        /// otherwise.
        /// </summary>
        void grdMain_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            DataGridViewCell cell = grdMain[e.ColumnIndex, e.RowIndex];
            knw = CommonFuntion.CompareValueObject(cell.Value, e.FormattedValue) ? cell : null;
            knx = e.FormattedValue;
        }

        /// <summary>Whether the cell's change is such a write of its value back unchanged (a header cell's never is).</summary>
        protected bool IsWriteBack(DataGridViewCellEventArgs e)
        {
            // The change counts as a write-back only for the very cell recorded at validation
            // whose value still matches the recorded one. Any other cell, or a value that has
            // since changed, counts as a real edit.
            return e.RowIndex >= 0 && e.ColumnIndex >= 0 && knw == grdMain[e.ColumnIndex, e.RowIndex] && CommonFuntion.CompareValueObject(knw.Value, knx);
        }

        void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report index -1. They are ignored here, as are changes made while a
            // computed value is written (knn false) and a commit writing a cell's value back unchanged.
            if (e.ColumnIndex < 0)
            {
                return;
            }

            if (e.RowIndex < 0)
            {
                return;
            }

            if (knn == false || IsWriteBack(e))
            {
                return;
            }

            try
            {
                // kmx is set before the suspension check, so edits made while calculation is
                // suspended still set it; edits to the multi-select column never do.
                string strFieldname = ((string)(grdMain.Columns[e.ColumnIndex].Name));
                if (!string.Equals(strFieldname, MC_strMultiSelectColumnName, StringComparison.CurrentCultureIgnoreCase))
                {
                    kmx = true;
                }

                if (knq == true)
                {
                    /* 暫停GridView Cell改動欄位的計算 */
                    return;
                }

                try
                {
                    ShowHourGlass();
                    // In the multi-select column, a row whose aggregate-row-type field holds a
                    // value has its tick reset to 0, so aggregate rows cannot stay selected.
                    if (strFieldname == MC_strMultiSelectColumnName)
                    {
                        /* 多選專用欄位 */
                        DataRowView drv = grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;
                        if (drv != null && grdMain.DataSource != null
                            && grdMain.DataSource.Table.Columns.Contains(WinFunction.AggregateRowTypeFieldName))
                        {
                            object vAggregateRowType = drv[WinFunction.AggregateRowTypeFieldName];
                            if (vAggregateRowType != null && vAggregateRowType != DBNull.Value)
                            {
                                grdMain[e.ColumnIndex, e.RowIndex].Value = 0;
                            }
                        }
                    }

                    // Runs the same per-row handling that CalColumnExpressionOneRow uses, keyed by
                    // the changed field and its row.
                    grdMain_CellBeginEdit(grdMain, strFieldname, e.RowIndex);
                }
                finally
                {
                    HideHourGlass();
                }
            }
            catch (Exception ex) { HandleException(ex); }
        }
        void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only records that an edit ended; other code reads kmz.
                kmz = true;
            }
            catch (Exception ex) { HandleException(ex); }
        }
        void grdMain_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only records that a cell was clicked; other code reads kmy.
                kmy = true;
            }
            catch (Exception ex) { HandleException(ex); }
        }

        /// <summary>
        /// PR4083 完成多選的Grid，點第一行在點第二列時會影響第一行的 不應該
        /// 如果多選第一行的合計列與其他列結計算列有關會把合計刷掉
        /// 所以在GridValueChange前後，停掉與合計列計算值的部分
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void grdMain_ResumeCal(Object sender, System.EventArgs e)
        {
            try
            {
                // The event wrappers let the grid turn calculation off and on around its own value
                // changes without calling into this class directly.
                ResumeGridCellValueChangedCal();
            }
            catch (Exception ex) { HandleException(ex); }

        }
        void grdMain_SuspendCal(Object sender, System.EventArgs e)
        {
            try
            {
                SuspendGridCellValueChangedCal();
            }
            catch (Exception ex) { HandleException(ex); }
        }

        /// <summary>
        /// 單行動態變化欄位
        /// </summary>
        /// <param name="grdTarget">異動的gridView</param>
        /// <param name="strCauseByColFieldName">異動觸發來源欄</param>
        /// <param name="iRowIndex">觸發來源欄所在列的index值</param>
        /// <remarks></remarks>
        public void CalColumnExpressionOneRow(ZalveZa.Controls.TSDataGridViewExt grdTarget,
          string strCauseByColFieldName, int iRowIndex)
        {
            // Lets other code run the per-row handling for a chosen grid, field and row without a
            // real cell change. It shows the hourglass for as long as the handling takes.
            try
            {
                ShowHourGlass();
                this.grdMain_CellBeginEdit(grdTarget, strCauseByColFieldName, iRowIndex);
            }
            finally
            {
                HideHourGlass();
            }
        }

        /// <summary>
        /// 暫停GridView Cell改動欄位的計算
        /// </summary>
        public void SuspendGridCellValueChangedCal()
        {
            // knq is a single flag, not a counter: one resume ends any number of suspends, and
            // nested callers must not rely on pairing.
            this.knq = true;
        }


        /// <summary>
        /// 恢復GridView Cell改動欄位的計算
        /// </summary>
        public void ResumeGridCellValueChangedCal()
        {
            // Clears knq, so CellValueChanged again goes on to the per-row handling after setting
            // kmx.
            this.knq = false;
        }
    }

}
