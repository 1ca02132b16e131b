/*
 * Applies field permissions from the result configuration table to the grid's text columns and
 * handles the cell value-prompt events. Column building sets visibility and read-only state from
 * the RightFieldQuery and RightFieldEdit flags. It also attaches editing handlers that apply the
 * same rule again whenever an editor is shown. Prompt handlers read the shared ResultPromptConfig
 * table: type-0 rows decide how a returned selection is copied into the grid, and type-1 rows
 * supply source values for the prompt's search text and parameters. Every handler that reads a
 * DefaultView sets its RowFilter first, because that view is shared. Row-state changes fill empty
 * editable cells with configured default values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.Presentation;
using ZalveZa.IAdapter;
using ZalveZa.Helper;
using ZalveZa.Controls;
using ZalveZa.Plugin;
using ZalveZa.BizObj;

namespace ZalveZa.Adapter
{
    /// <summary>
    /// Adapter result数据视图封装：DataGridView
    /// </summary>
    public partial class AdapterResultGrid : IAdapterResult
    {
        #region DataGridView列构建

        /// <summary>
        /// 构建列
        /// </summary>
        private void BuildGridColumn(ref TSDataGridViewTextBoxColumn column, DataColumn dcGridField, bool isNewColumn, DataRow drResultConfig)
        {
            // The config table is fetched on every call, and filtering goes through its shared
            // DefaultView, so this call replaces whatever RowFilter another handler left there.
            DataTable resultConfigTable = (DataTable)Presentation.GetResultConfigTable();
            bool pivil = false,
                editable = false;
            int resultCount = 0;

            if (resultConfigTable != null)
            {
                resultConfigTable.DefaultView.RowFilter = string.Concat("FieldName='", column.DataPropertyName, "'");

                resultCount = resultConfigTable.DefaultView.Count;
            }

            // resultCount stays 0 when the table is null or has no row for this field, so the
            // column keeps its state and gets no EditingControlShowing handler.
            if (resultCount > 0)               
            {
                // When a field has several config rows, only the first row in the view is used.
                pivil = Convert.ToBoolean(resultConfigTable.DefaultView[0]["RightFieldQuery"]);

                editable = Convert.ToBoolean(resultConfigTable.DefaultView[0]["RightFieldEdit"]);

                // The query right is combined with AND, so it can only hide a column and never
                // shows one that is already hidden.
                column.Visible = column.Visible && pivil;

                // A column becomes read-only if the whole grid is read-only, the column already
                // was, or the edit right is missing; for example, editable = true on a read-only
                // grid still leaves the column read-only.
                column.ReadOnly = grdMain.ReadOnly 
                    || column.ReadOnly 
                    || !editable; 

                // The permission rule is applied again each time an editor opens, so later changes
                // to the config are picked up.
                column.EditingControlShowing += new EventHandler(column_EditingControlShowing);
            }

            // This handler is attached whether or not a config row exists, so foreign-key columns
            // always get the refresh.
            column.FKEditingControlShowing += new EventHandler(dataGridView_FKEditingControlShowing);
        }

        private void column_EditingControlShowing(object sender, EventArgs e)
        {
            try
            {
                TSDataGridViewTextBoxColumn c = (TSDataGridViewTextBoxColumn)sender;

                // A sender that is not a TSDataGridViewTextBoxColumn fails the cast; the exception
                // goes to DealWithError instead of leaving the grid's event.
                BuildEditControlRegex(c);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #region 处理通过外联字段带出的内容无法编辑的问题

        private void dataGridView_FKEditingControlShowing(object sender, EventArgs e)
        {
            try
            {
                TSDataGridViewTextBoxColumn column = (TSDataGridViewTextBoxColumn)sender;

                BuildEditControlRegex(column);

                // Runs after the permission refresh, so it sees the column's updated Visible and
                // ReadOnly state.
                FKEditingControlShowing(column);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 按结果配置中的字段权限刷新列的可见性与只读状态
        /// </summary>
        /// <param name="column"></param>
        private void BuildEditControlRegex(TSDataGridViewTextBoxColumn column)
        {
            DataTable resultConfigTable = (DataTable)Presentation.GetResultConfigTable(); 

            // With no config table, or no row for the field (next check), the column is left
            // exactly as it is.
            if (resultConfigTable == null)
            {
                return;
            }

            resultConfigTable.DefaultView.RowFilter = string.Concat("FieldName='", column.DataPropertyName, "'");

            if (resultConfigTable.DefaultView.Count <= 0)
            {
                return;
            }

            bool bQuery = Convert.ToBoolean(resultConfigTable.DefaultView[0]["RightFieldQuery"]);

            bool bPower = Convert.ToBoolean(resultConfigTable.DefaultView[0]["RightFieldEdit"]);

            try
            {
                // Both handlers are detached while Visible and ReadOnly are assigned. The finally
                // block reattaches them even if an assignment throws, which keeps one subscription
                // of each in place.
                column.FKEditingControlShowing -= new EventHandler(dataGridView_FKEditingControlShowing);
                column.EditingControlShowing -= new EventHandler(column_EditingControlShowing);

                // The same AND and OR rules as in BuildGridColumn apply, so repeated calls never
                // widen a column's rights.
                column.Visible = column.Visible && bQuery;
          
                column.ReadOnly = grdMain.ReadOnly
                    || column.ReadOnly
                    || !bPower; 
            }
            finally
            {
                column.FKEditingControlShowing += new EventHandler(dataGridView_FKEditingControlShowing);

                column.EditingControlShowing += new EventHandler(column_EditingControlShowing);          
            }
        }

        private void FKEditingControlShowing(TSDataGridViewTextBoxColumn column)
        {
        }

        #endregion

        /// <summary>
        /// An empty virtual hook that subclasses can override.
        /// </summary>
        protected virtual void OnGridColumnBuilt()
        {
        }

        /// <summary>
        /// 值提示页面返回，更新附加字段的值
        /// </summary>
        /// <param name="e"></param>
        private void gridView_SingleSelectPromptReturn(object sender, CellPromptReturnArgs e)
        {
            // Without prompt configuration, a prompt selection is not copied into any other field.
            if (_args.ResultPromptConfig == null || _args.ResultPromptConfig.Rows.Count <= 0)
            {
                return;
            }

            using (DataView dvPromptConfigType0 = new DataView(_args.ResultPromptConfig))
            {
                // Type-0 rows are matched on the column's Name, while the other prompt handlers
                // match on DataPropertyName.
                dvPromptConfigType0.RowFilter = string.Concat("FieldName='", grdMain.Columns[e.ColumnIndex].Name, "' and PromptActionType = 0");

                // When the edited field has type-0 rows, all type-1 rows (for any field) are
                // passed along. Multi-select is chosen when DTMultiSelect is non-null, otherwise
                // single-select.
                if (dvPromptConfigType0.Count > 0)
                {
                    using (DataView dvPromptConfigType1 = new DataView(_args.ResultPromptConfig))
                    {
                        dvPromptConfigType1.RowFilter = "PromptActionType = 1";

                        if (e.DTMultiSelect != null)
                        {
                            GridMultiSelectPromptReturn(e, dvPromptConfigType0, dvPromptConfigType1, new List<string>());

                            return;
                        }

                        GridSingleSelectPromptReturn(e, dvPromptConfigType0, dvPromptConfigType1, new List<string>());

                        return;
                    }
                }

                // Without type-0 rows, only multi-select returns are processed, with a null type-1
                // view; a single selection is ignored.
                if (e.DTMultiSelect != null)
                {
                    GridMultiSelectPromptReturn(e, dvPromptConfigType0, null, new List<string>());
                }
            }
        }

        private DataGridViewRow GridSingleSelectPromptReturn(CellPromptReturnArgs e, DataView dvPromptConfigType0, DataView dvPromptConfigType1, List<string> notCopyFields)
        {
            // The views passed in are disposed by the caller's using blocks once this returns, so
            // args should not keep them for later use.
            PlgAdapterResultPromptReturnArgs args = new PlgAdapterResultPromptReturnArgs(grdMain,
                e, dvPromptConfigType0, dvPromptConfigType1, notCopyFields, ResultConfigTable,
                OnGridSingleSelectPromptReturn);

            // The default copy runs only when Handled is false after args is built.
            if (!args.Handled)
            {
                OnGridSingleSelectPromptReturn(args);
            }

            // The plugin is called after the default copy, so it can inspect or replace
            // AffectRows.
            if (_args.PluginQuery != null)
            {
                _args.PluginQuery.AdapterResultPromptReturn(args);
            }

            // Returns the first affected row, or null when the list is empty.
            if (args.AffectRows.Count > 0)
            {
                return args.AffectRows[0];
            }

            return null;
        }

        protected virtual void OnGridSingleSelectPromptReturn(AdapterResultPromptReturnArgs args)
        {
            // The result is wrapped in a one-item list so that single and multi returns share the
            // AffectRows shape.
            DataGridViewRow rowAffect = WinFunction.GridSingleSelectPromptReturn((TSDataGridViewExt)args.DataGrid,
                (CellPromptReturnArgs)args.PromptReturnArgs, (DataView)args.PromptConfigType0, (DataView)args.PromptConfigType1, args.NotCopyFields);

            args.AffectRows = new List<DataGridViewRow>();
            args.AffectRows.Add(rowAffect);
        }

        private List<DataGridViewRow> GridMultiSelectPromptReturn(CellPromptReturnArgs e, DataView dvPromptConfigType0, DataView dvPromptConfigType1, List<string> notCopyFields)
        {
            PlgAdapterResultPromptReturnArgs args = new PlgAdapterResultPromptReturnArgs(grdMain,
                e, dvPromptConfigType0, dvPromptConfigType1, notCopyFields, ResultConfigTable,
                OnGridMultiSelectPromptReturn);

            if (!args.Handled)
            {
                OnGridMultiSelectPromptReturn(args);
            }

            if (_args.PluginQuery != null)
            {
                _args.PluginQuery.AdapterResultPromptMultiReturn(args);
            }

            // Returns the list as the default handler or the plugin left it.
            return args.AffectRows;
        }

        protected virtual void OnGridMultiSelectPromptReturn(AdapterResultPromptReturnArgs args)
        {
            List<DataGridViewRow> rowAffect = WinFunction.GridMultiSelectPromptReturn((TSDataGridViewExt)args.DataGrid,
                (CellPromptReturnArgs)args.PromptReturnArgs, (DataView)args.PromptConfigType0, (DataView)args.PromptConfigType1, args.NotCopyFields, (DataTable)args.ResultTable);

            args.AffectRows = rowAffect;
        }

        private void gridView_CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
            if (_args.ResultPromptConfig == null || _args.ResultPromptConfig.Rows.Count <= 0)
            {
                return;
            }

            StringBuilder sbDefaultSearchText = new StringBuilder();

            // The shared DefaultView is reused, so its filter is overwritten here.
            DataView dvPromptConfigType1 = _args.ResultPromptConfig.DefaultView;

            dvPromptConfigType1.RowFilter = string.Concat("FieldName='", grdMain.Columns[e.ColumnIndex].DataPropertyName, "' and PromptActionType = 1");

            DataGridViewRow row = grdMain.Rows[e.RowIndex];

            int err = 0;

            // For each type-1 row the source value is looked up in order: system parameter, then
            // the current row's cell, then PageParms if the value is still empty.
            for (int i = 0, count = dvPromptConfigType1.Count; i < count; i++)
            {
                string strOrgField = dvPromptConfigType1[i]["PromptOrgField"].ToString().Trim();
                string strDstField = dvPromptConfigType1[i]["PromptDstField"].ToString().Trim();

                string paramValue = "";

                if (!WinFunction.TryGetSystemParmValue(strOrgField, out paramValue))
                {
                    // The cell is read only when GetCellValueFromColumnName returns true for this
                    // field name; a null cell leaves paramValue as "".
                    if (WinFunction.GetCellValueFromColumnName(grdMain, strOrgField))
                    {
                        object cellValue = row.Cells[strOrgField].Value;

                        if (cellValue != null)
                        {
                            paramValue = cellValue.ToString().Trim();
                        }
                    }

                    if (string.IsNullOrEmpty(paramValue) && PageParms.ContainsKey(strOrgField))
                    {
                        paramValue = PageParms[strOrgField];
                    }
                }

                bool isString, isBoolean, isDateTime;

                // The configured DataType decides below whether the criterion is a plain equality
                // or a boolean test.
                WinFunction.ModeMatchUpDataType(dvPromptConfigType1[i]["DataType"].ToString().Trim(), out isString, out isBoolean, out isDateTime);

                // Non-boolean fields add a criterion of the form "Dst=" plus the value, passing
                // isString on to AddServerCriteria.
                if (!isBoolean)
                {
                    BizObjHelper.AddServerCriteria(ref sbDefaultSearchText, string.Concat(strDstField, "="), paramValue, isString, false);
                    continue;
                }

                // Boolean example: "1" gives "Flag <> 0 " and "0" gives "Flag = 0 ". Non-integer
                // text is appended raw after the field name, so "IS NULL" gives "Flag IS NULL". An
                // empty value adds nothing.
                err = 0;

                if (Int32.TryParse(paramValue, out err))
                {
                    if (err != 0)
                    {
                        BizObjHelper.AddServerCriteria(ref sbDefaultSearchText, "", string.Concat(strDstField, " <> 0 "), false, false);
                    }
                    else
                    {
                        BizObjHelper.AddServerCriteria(ref sbDefaultSearchText, "", string.Concat(strDstField, " = 0 "), false, false);
                    }
                }
                else if (paramValue != "")
                {
                    BizObjHelper.AddServerCriteria(ref sbDefaultSearchText, "", string.Concat(strDstField, " ", paramValue), false, false);
                }
            }

            string searchText = sbDefaultSearchText.ToString();

            // If no criterion was built, the prompt's default search text stays unchanged.
            if (searchText == "")
            {
                return;
            }

            string defaultSearchText = e.DefaultSearchText;

            // The existing default search is wrapped in parentheses and joined with "and"; for
            // example, "A=1" plus the new criteria gives "(A=1) and " followed by them.
            if (defaultSearchText != "")
            {
                defaultSearchText = string.Concat("(", defaultSearchText, ") and ");
            }

            defaultSearchText = string.Concat(defaultSearchText, searchText);

            e.DefaultSearchText = defaultSearchText;
        }

        /// <summary>
        /// 按值提示配置构建值提示参数,依次取系统参数值、当前行单元格值、页面参数集PageParms中的值
        /// </summary>
        private void gridView_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
            if (_args.ResultPromptConfig == null || _args.ResultPromptConfig.Rows.Count <= 0)
            {
                return;
            }

            // Uses the same lookup order as the search-text handler, but only null or DBNull falls
            // back to PageParms; an empty-string cell value is kept.
            DataView dvPromptConfigType1 = _args.ResultPromptConfig.DefaultView;

            dvPromptConfigType1.RowFilter = string.Concat("FieldName='", grdMain.Columns[e.ColumnIndex].DataPropertyName, "' and PromptActionType = 1");

            DataGridViewRow row = grdMain.Rows[e.RowIndex];

            for (int i = 0, count = dvPromptConfigType1.Count; i < count; i++)
            {
                string strOrgField = dvPromptConfigType1[i]["PromptOrgField"].ToString().Trim();
                string strDstField = dvPromptConfigType1[i]["PromptDstField"].ToString().Trim();

                object paramValue = null;

                string systemParmValue;

                // A system parameter wins even when its value is empty, and neither the cell nor
                // PageParms is consulted then.
                if (WinFunction.TryGetSystemParmValue(strOrgField, out systemParmValue))
                {
                    paramValue = systemParmValue;
                }
                else
                {
                    if (WinFunction.GetCellValueFromColumnName(grdMain, strOrgField))
                    {
                        paramValue = row.Cells[strOrgField].Value;
                    }

                    if ((paramValue == null || paramValue == DBNull.Value) && PageParms.ContainsKey(strOrgField))
                    {
                        paramValue = PageParms[strOrgField];
                    }
                }

                // When several rows target the same destination, the later row overwrites the
                // earlier one; Convert.ToString turns null and DBNull into "".
                if (e.Parms.ContainsKey(strDstField))
                {
                    e.Parms[strDstField] = Convert.ToString(paramValue);
                }
                else
                {
                    e.Parms.Add(strDstField, Convert.ToString(paramValue));
                }
            }
        }

        #region 处理单元格获得焦点时的值提示状态

        private void gridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (_args.ResultPromptConfig == null || _args.ResultPromptConfig.Rows.Count <= 0)
            {
                return;
            }

            DataView dvPromptConfigType1 = _args.ResultPromptConfig.DefaultView;

            // Only cells whose field has type-1 prompt rows are affected.
            dvPromptConfigType1.RowFilter = string.Concat("FieldName='", grdMain.Columns[e.ColumnIndex].DataPropertyName, "' and PromptActionType = 1");

            if (dvPromptConfigType1.Count <= 0)
            {
                return;
            }

            // The "as" cast makes cells of other types a no-op.
            TSDataGridViewTextBoxCell cell = grdMain[e.ColumnIndex, e.RowIndex] as TSDataGridViewTextBoxCell;

            if (cell == null)
            {
                return;
            }

            // Only cells whose prompt opens on the Enter or Space key are reset.
            if (cell.PromptButtonType != enPromptButtonType.ShowPromptForEnterKey
                && cell.PromptButtonType != enPromptButtonType.ShowPromptForSpaceKey)
            {
                return;
            }

            if (cell.PromptValueField == null)
            {
                return;
            }

            // Clears the cell's stored prompt value each time such a cell gets focus.
            cell.PromptValueField = null;
        }

        #endregion

        #endregion

        #region Q/A问题扫尾工作

        /// <summary>
        /// 去除字段名两端的方括号，返回原始字段名称
        /// </summary>
        private string GetOriginalFieldName(string fieldName)
        {
            // The result is non-empty only for bracketed names: " [Name] " gives "Name", while
            // "Name", null and "" give "", and "[]" gives "".
            string orgFieldName = string.Empty;

            if (fieldName == null)
            {
                return orgFieldName;
            }

            if (fieldName == "")
            {
                return orgFieldName;
            }

            fieldName = fieldName.Trim();

            if (fieldName.StartsWith("[") && fieldName.EndsWith("]"))
            {
                orgFieldName = fieldName.Substring(1, fieldName.Length - 2);
            }

            return orgFieldName;
        }

        private static bool IsZeroValue(object value)
        {
            try
            {
                // "0" gives true, and "abc" throws FormatException, which gives false. Only
                // FormatException is caught; any other conversion error reaches the caller.
                return Convert.ToInt32(value) == 0;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// 行状态变化时，按默认值配置为可编辑的空单元格填入默认值
        /// </summary>
        private void dataGridView_RowStateChanged(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // Selection and row-number ordering are cleared before cells change. The finally
                // block turns row numbering back on, ordered by source index, even if filling
                // fails.
                grdMain.ClearSelection();
                grdMain.CancelRowNoCalcOrder();

                int cnt = grdMain.ColumnCount;

                for (int i = 0; i < cnt; i++)
                {
                    TSDataGridViewTextBoxColumn column = grdMain.Columns[i] as TSDataGridViewTextBoxColumn;

                    // Non-TS columns and read-only columns or cells never receive defaults.
                    if ((object)column == null || column.ReadOnly)
                    {
                        continue;
                    }

                    DataGridViewCell cell = e.Row.Cells[i];

                    if (cell.ReadOnly)
                    {
                        continue; 
                    }

                    object cltV = cell.Value;

                    // A non-empty cell is treated as unset only if it is a direct-input CYSAREX
                    // text cell holding zero. In that case it still gets the default.
                    if (cltV != DBNull.Value && cltV != null && cltV.ToString() != "")
                    {
                        TSDataGridViewTextBoxCell tsTextBoxCell = cell as TSDataGridViewTextBoxCell;

                        // Non-numeric text in a direct-input cell counts as a set value, so the
                        // cell keeps it.
                        if ((object)tsTextBoxCell == null || !tsTextBoxCell.DirectInputEnabled || !IsZeroValue(cltV))
                        {
                            continue;
                        }
                    }

                    // The default comes from kng, keyed by the column object. A missing entry or
                    // an empty default leaves the cell untouched.
                    string defaultValue = "";
                    if (kng.ContainsKey(column))
                    {
                        defaultValue = kng[column];
                    }

                    if (defaultValue != "")
                    {
                        // For example, a direct-input cell holding "0" with default "1" is set to
                        // the converted value of "1".
                        e.Row.Cells[i].Value = WinFunction.ConvertStrObjToVarObj(defaultValue);
                    }
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
            finally
            {
                grdMain.IsShowRowNo = true;
                grdMain.IsRowNoCalcOrderBySourceIndex = true;
            }
        }
        #endregion
    }
}
