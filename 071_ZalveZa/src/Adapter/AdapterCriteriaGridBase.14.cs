/*
 * Keeps a per-column layout table (listFieldTable) in step with the result grid, and saves or
 * clears the default sort and grid layout stored on the server. The two interface methods write a
 * column's report width or display position into listFieldTable. SaveResultConfigAsDefault builds
 * a header table from the form's controls and a row table from listFieldTable, sends both in one
 * multi-submit call, and gathers any per-row errors into a single exception. The toolbar handlers
 * confirm with the user before saving or clearing, then refresh parameters through Presentation.
 * The prompt handler copies values returned from a cell prompt into the matching cells of the
 * criteria grid row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data;

using CYSAREX.Data.BaseType;

using CYSAREX.Library;using CYSAREX.Library.Collections;using CYSAREX.Library.Utility;
using CYSAREX.Data.Contants;
using CYSAREX.Library.ExceptionEx;
using ZalveZa.Data;
using ZalveZa.StyleResource;
using ZalveZa.UIControl;
using ZalveZa.IAdapter;

using ZalveZa.WSClient;
using ZalveZa.Presentation;
using ZalveZa.Helper;
using Constants = CYSAREX.Data.Contants.Constants;

namespace ZalveZa.Adapter
{
    /// <summary>
    /// 所有继承自 <see cref="AdapterCriteriaGridBase"/> 类的查询适配设计器类
    /// 的公共基类。
    /// </summary>
    public abstract partial class AdapterCriteriaGridBase : AdapterCriteriaProject,
        IAdapterCriteria
    {
        void IAdapterCriteria.CSTUpdateColWidth(string strColName, decimal decWidth_rpt)
        {
            // With no layout table loaded there is nothing to update, so the call does nothing.
            if (listFieldTable == null) return;
            DataView dvw = new DataView(listFieldTable);
            try
            {
                // The value is written only when exactly one row has this MappingName; no match or
                // duplicate matches leave the table unchanged.
                dvw.RowFilter = "MappingName='" + strColName + "'";
                if (dvw.Count == 1)
                    dvw[0].Row["Width_rpt"] = decWidth_rpt;
            }
            finally
            {
                if (dvw != null) dvw.Dispose();
            }
        }

        void IAdapterCriteria.CSTUpdateColShowSeq(string strColName, int iShowSeq)
        {
            // Same lookup as the width update, but it sets the column's ShowSeq position.
            if (listFieldTable == null) return;
            DataView dvw = new DataView(listFieldTable);
            try
            {
                dvw.RowFilter = "MappingName='" + strColName + "'";
                if (dvw.Count == 1)
                    dvw[0].Row["ShowSeq"] = iShowSeq;
            }
            finally
            {
                if (dvw != null) dvw.Dispose();
            }
        }
        /// <summary>
        /// 将当前排序及表格设置作为系统默认值提交保存。
        /// </summary>
        public void SaveResultConfigAsDefault()
        {
            #region 更新多表 Auto_List

            // Both tables are keyed by this id, so BizObjID is read once into a local.
            int D_BizObjID = BizObjID;
            // The header table carries one row of list-level settings; SessionID and LoginName are
            // declared but not set in this method.
            DataTable dtbIn = new DataTable("IN");
            dtbIn.Columns.Add("SessionID", typeof(long));
            dtbIn.Columns.Add("LoginName", typeof(string));
            dtbIn.Columns.Add("BizObjID", typeof(int));
            dtbIn.Columns.Add("OrderBy", typeof(string));
            dtbIn.Columns.Add("FrozenColCount", typeof(int));
            dtbIn.Columns.Add("ListUseDefault", typeof(byte));
            dtbIn.Columns.Add("OrderUseDefault", typeof(byte));
            dtbIn.Columns.Add("AutoClearQuickFilter", typeof(byte));
            dtbIn.Columns.Add("DisableQuickFilter", typeof(byte));
            dtbIn.Columns.Add("MenuID", typeof(int));
            dtbIn.Columns.Add("DevMenuFlag", typeof(int));

            string strOrderBy = GetOrderByString();
            DataRow rowIn = dtbIn.NewRow();
            rowIn["BizObjID"] = D_BizObjID;
            rowIn["OrderBy"] = strOrderBy;
            // The frozen column count comes from the jgb control's Value.
            rowIn["FrozenColCount"] = Convert.ToInt32(jgb.Value);
            // Each checkbox is stored as 1 when checked and 0 otherwise.
            rowIn["ListUseDefault"] = chkListUseDefault.Checked ? (short)1 : (short)0;
            rowIn["OrderUseDefault"] = chkOrderUseDefault.Checked ? (short)1 : (short)0;
            // These two checkboxes may be null on some forms, and a null checkbox is sent as 0.
            rowIn["AutoClearQuickFilter"] = chkAutoClearQuickFilter != null && chkAutoClearQuickFilter.Checked ? (short)1 : (short)0;
            rowIn["DisableQuickFilter"] = chkDisableQuickFilter != null && chkDisableQuickFilter.Checked ? (short)1 : (short)0;
            // MenuID is filled only when MenuType is 2; otherwise it stays DBNull. The grid rows
            // below follow the same rule.
            if (this.MenuType == 2)
                rowIn["MenuID"] = MenuID;
            rowIn["DevMenuFlag"] = DevMenuFlag;
            dtbIn.Rows.Add(rowIn);
            // AcceptChanges is called on the header table only; rows added later to dtbGrid keep
            // the Added state.
            dtbIn.AcceptChanges();

            // The table name comes from GetMultiInputTableName with 18514 and the Insert type. The
            // same name is used after the call to find this table's per-row results.
            DataTable dtbGrid = new DataTable(WinFunction.GetMultiInputTableName(D_BizObjID, 18514, 0, "", WinFunction.enMultiInputType.Insert));
            dtbGrid.Columns.Add("BizObjID", typeof(int));
            dtbGrid.Columns.Add("MappingName", typeof(string));
            dtbGrid.Columns.Add("Visible", typeof(byte));
            dtbGrid.Columns.Add("PrintDisplay", typeof(byte));
            dtbGrid.Columns.Add("ColumnNeedSum", typeof(byte));
            dtbGrid.Columns.Add("Width_rpt", typeof(float));
            dtbGrid.Columns.Add("ShowSeq", typeof(int));
            dtbGrid.Columns.Add("Alignment", typeof(byte));
            dtbGrid.Columns.Add("MenuID", typeof(int));
            dtbGrid.Columns.Add("DevMenuFlag", typeof(int));

            // Pending cell edits in the layout grid are committed first; otherwise the value being
            // edited would not yet be in listFieldTable and would be left out of the saved defaults.
            ResetShowSeq();

            DataRow rowDest;
            string strMappingName;
            // Each layout row becomes one saved grid row, unless one of the filters below skips
            // it.
            for (int i = 0; i < listFieldTable.Rows.Count; i++)
            {
                rowDest = listFieldTable.Rows[i];
                // Deleted rows are skipped because reading field values from a deleted DataRow
                // throws.
                if (rowDest.RowState == DataRowState.Deleted) { continue; }

                strMappingName = "";
                // If MappingName cannot be read, the empty catch leaves it as "" and the row is
                // skipped on the next line.
                try {
                    strMappingName = rowDest["MappingName"].ToString().Trim();
                } catch{ }
                if (strMappingName == "") continue;
                // A column is left out only when it is hidden both on screen and in print;
                // Visible=0 with PrintDisplay=1 is still saved.
                if (!Convert.ToBoolean(rowDest["Visible"]) && !Convert.ToBoolean(rowDest["PrintDisplay"])) continue;

                DataRow rowGrid = dtbGrid.NewRow();
                rowGrid["BizObjID"] = D_BizObjID;
                rowGrid["MappingName"] = strMappingName;
                rowGrid["Visible"] = rowDest["Visible"];
                rowGrid["PrintDisplay"] = rowDest["PrintDisplay"];
                rowGrid["ColumnNeedSum"] = rowDest["ColumnNeedSum"];
                rowGrid["Width_rpt"] = rowDest["Width_rpt"];
                rowGrid["ShowSeq"] = rowDest["ShowSeq"];
                rowGrid["Alignment"] = rowDest["Alignment"];
                if (MenuType == 2) rowGrid["MenuID"] = MenuID;
                rowGrid["DevMenuFlag"] = DevMenuFlag;
                dtbGrid.Rows.Add(rowGrid);
            }

            // The header table and the grid table go into one DataSet, so both are sent in a
            // single request.
            DataSet dsIn = new DataSet();
            dsIn.Tables.Add(dtbIn);
            dsIn.Tables.Add(dtbGrid);

            DataView dv = null;
            DataSet ds = null;
            int retCode = 0;
            CYSAREX.Data.Contants.enDataProxyError retEnum = 0;
            string sqlError = "";
            int lineNumber = 0;
            // Request 18519 submits the DataSet; results and error details come back through the
            // ref parameters.
            WSSynCaller.MultiSubmit(0, 0, "", "", true, 18519, dsIn, 0L, "", ref dv, ref ds, ref retCode, ref retEnum, ref sqlError, ref lineNumber);
            // The call-level return values are checked before any per-row result is read.
            WinFunction.CheckDBReturn(retCode, retEnum, sqlError, lineNumber);

            // Per-row results are read only if the returned DataSet has a table with the grid
            // table's name.
            if (ds.Tables.Contains(dtbGrid.TableName))
            {
                string strErrors = "";
                DataTable dtbResult = ds.Tables[dtbGrid.TableName];
                for (int j = 0; j < dtbResult.Rows.Count; j++)
                {
                    DataRow rowResult = dtbResult.Rows[j];
                    retEnum = (CYSAREX.Data.Contants.enDataProxyError)Convert.ToInt32(rowResult["_ErrorDataProxy"]);
                    retCode = Convert.ToInt32(rowResult["_ErrorDataBase"]);
                    sqlError = rowResult["_ErrorDescription"].ToString().Trim();
                    lineNumber = Convert.ToInt32(rowResult["_ErrorRowIndex"]);
                    // A row whose database code and proxy code are both 0 succeeded and adds no
                    // message.
                    if (retCode == 0 && retEnum == 0) continue;

                    string strError = "";
                    int errorCode;
                    WinFunction.ParseDBReturn(retCode, retEnum, sqlError, lineNumber, ref strError, out errorCode);
                    // Messages are joined with line breaks; for example, two failed rows give two
                    // lines and no leading blank line.
                    strErrors = strErrors + (strErrors == "" ? "" : Environment.NewLine) + strError;
                }
                // The row errors are raised together, one per line, so the caller does not report
                // the save as successful.
                if (strErrors != "") throw new Exception(strErrors);
            }

            // Parameters are refreshed only after the save gets past every error check.
            // DefaultOrderBy is then set to the order string that was sent.
            Presentation.SynParameters();
            //存储当前窗口参数。
            DefaultOrderBy = strOrderBy;

            #endregion
        }

        /// <summary>
        /// 清空初始默认值。
        /// </summary>
        private void TSButtonClearDefault_Click(object sender, EventArgs e)
        {
            // Asks for confirmation, then clears the stored defaults for this business object, and
            // for this menu when MenuType is 2.
            try
            {
                if (DialogResult.Yes ==
                    ShowInfo("确实要清空排序及表格系统默认值吗？"))
                {
                    int retCode = 0;
                    CYSAREX.Data.Contants.enDataProxyError retEnum = 0;
                    string sqlError = "";
                    int lineNumber = 0;
                    DataView dv = null;
                    DataSet dsRet = null;
                    // The clear request needs only the identifying fields, so its IN table has no
                    // layout columns.
                    DataTable dtbIn = new DataTable("IN");
                    dtbIn.Columns.Add("SessionID", typeof(long));
                    dtbIn.Columns.Add("LoginName", typeof(string));
                    dtbIn.Columns.Add("BizObjID", typeof(int));
                    dtbIn.Columns.Add("MenuID", typeof(int));
                    dtbIn.Columns.Add("DevMenuFlag", typeof(int));
                   
                    //清空
                    DataRow rowIn = dtbIn.NewRow();
                    rowIn["BizObjID"] = BizObjID;
                    if (this.MenuType == 2) rowIn["MenuID"] = MenuID;
                    rowIn["DevMenuFlag"] = DevMenuFlag;
                    dtbIn.Rows.Add(rowIn);
                    dtbIn.AcceptChanges();
                    
                    // Request 18518 runs as a single execute with the IN table, not as a
                    // multi-submit.
                    WSSynCaller.Execute(18518, dtbIn, "", ref dv, ref dsRet,
                        ref retCode, ref retEnum, ref sqlError, ref lineNumber);
                    ZalveZa.Helper.WinFunction.CheckDBReturn(retCode, retEnum, sqlError, lineNumber);
                    Presentation.SynParameters();
                    // DefaultOrderBy is emptied to match the cleared server default.
                    DefaultOrderBy = "";
                    ShowMessage("排序及表格系统默认值已清空成功。");
                }
            }
            catch (Exception ex)
            {
                // Errors from the confirmation, the call or the return check all end here, so the
                // success message is skipped.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 设置初始默认值。
        /// </summary>
        private void TSButtonSetDefault_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is saved unless the user answers Yes.
                if (DialogResult.Yes ==
                    ShowInfo("确实要将当前排序及表格设置设为系统默认值吗？"))
                {
                    // Row-level errors are raised by the save as an exception, which suppresses
                    // the success message.
                    SaveResultConfigAsDefault();
                    ShowMessage("系统默认值已设置成功。");
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 单元格提示返回后，将返回行中的同名字段值填入当前行。
        /// </summary>
        private void OnCurrentCellPromptChanged(object e,
            CellPromptReturnArgs m)
        {
            // Prompt values are copied only when the isCriteriaInitialized flag is set.
            if (!isCriteriaInitialized) return;

            try
            {
                // Negative row or column indexes are ignored.
                if (m.RowIndex < 0 || m.ColumnIndex < 0) return;
                // Only prompts raised from the FieldValue column copy values.
                if (grdCriteria.Columns[m.ColumnIndex].Name != "FieldValue") return;

                DataGridViewRow rowViewCurrentData =
                   grdCriteria.Rows[m.RowIndex];
                // Both the column list and the provided row must be present; if either is null,
                // nothing is copied.
                if (m.InputColumnsProvidedValue != null && m.InputProvidedRow != null)
                {
                    foreach (DataColumn dcm in m.InputColumnsProvidedValue.Columns)
                    {
                        // Each column of InputColumnsProvidedValue names the target cell in the
                        // current row, and its value is taken from the same-named field of
                        // InputProvidedRow.
                        rowViewCurrentData.Cells[dcm.ColumnName].Value = m.InputProvidedRow[dcm.ColumnName];
                    }
                }
            }
            catch (Exception ex)
            {
                // If the grid has no cell for one of the provided column names, the exception is
                // handled here, and values already copied remain in place.
                WinFunction.DealWithError(ex);
            }
        }



    }
}
