/*
 * Configures the value cell of each criteria grid row from the field configuration table, fills
 * default logic, comparison and relation values when a row is entered, and spreads pasted
 * clipboard lines over the selected value cells. CreateCriteriaControls clears the grid's
 * CellInfoExt map and then calls SetFieldValueCellControl for every row. That method looks up the
 * row's FieldName in adapterCriteriaInitArgs.CriteriaConfig, copies the matching config row, picks
 * an editor type and hands the copy to WinFunction.SetCellProperties, keeping CellInfoExt in step
 * with the result. When isCriteriaInitialized is set, a CriteriaRelation of "1" gives a row a
 * fixed read-only setup, and the paste handler leaves those rows alone. Derived classes can change
 * the editor choice through OnSetFieldValueCellControl.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using ZalveZa.BaseType;
using ZalveZa.Constants;
using ZalveZa.Controls;
using ZalveZa.IAdapter;
using ZalveZa.Helper;
using ZalveZa.UIControl;

namespace ZalveZa.Adapter
{
    /// <summary>
    /// 查询条件适配器
    /// </summary>
    public abstract partial class AdapterCriteriaGridBase : AdapterCriteriaProject, IAdapterCriteria
    {
        /// <summary>
        /// 根据字段配置设置查询条件行的查询值单元格；
        /// </summary>
        /// <param name="rowIndex"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetFieldValueCellControl(int rowIndex)
        {
            // The FieldName cell must hold a value here, because ToString is called on it
            // directly.
            string strFieldName = grdCriteria["FieldName", rowIndex].Value.ToString().Trim();

            //未指定条件不用输入任何数据；
            if (strFieldName == "")
            {
                // With no field chosen, the value cell is locked and no config lookup runs; any
                // existing CellInfoExt entry for the cell is left as it is.
                grdCriteria["FieldValue", rowIndex].ReadOnly = true;
                return;
            }

            // sqlMode stays false unless isCriteriaInitialized is set; a missing or empty relation
            // counts as "0", so only an exact "1" turns it on.
            bool sqlMode = false;
            if (isCriteriaInitialized)
            {
                object objFieldLogic = grdCriteria["CriteriaRelation", rowIndex].Value;
                string strRelation;
                if (objFieldLogic == null || string.IsNullOrEmpty(objFieldLogic.ToString()))
                {
                    strRelation = "0";
                }
                else
                {
                    strRelation = objFieldLogic.ToString();
                }
                sqlMode = strRelation == "1";
            }

            // The view filters the config table for this one field and is disposed in the finally
            // block on every exit path.
            DataView dvPromptConfig = new DataView(adapterCriteriaInitArgs.CriteriaConfig);

            try
            {
                // Doubling single quotes keeps the name a valid RowFilter literal; for example a'b
                // becomes FieldName='a''b'. If there are zero matches or more than one, the cell
                // is left unchanged.
                dvPromptConfig.RowFilter = "FieldName='" + strFieldName.Replace("'", "''") + "'";
                if (dvPromptConfig.Count != 1)
                {
                    return;
                }

                // NewRow gives a detached row with the table's schema and is never added to it, so
                // the overrides below change this copy and not the stored config row.
                DataRow drView = adapterCriteriaInitArgs.CriteriaConfig.NewRow();
                drView.ItemArray = dvPromptConfig[0].Row.ItemArray;
                TSDataGridViewColumnInfoExt columnExt;

                // In sql mode the copied config is overwritten with fixed prompt, data type and
                // control values, and the cell ends up read-only after its properties are applied.
                if (sqlMode)
                {
                    TSDataGridViewTextBoxCell sqlCell = grdCriteria["FieldValue", rowIndex] as TSDataGridViewTextBoxCell;
                    if (sqlCell == null)
                    {
                        return;
                    }
                    drView["EditorType"] = 1;
                    drView["HasPrompt"] = 1;
                    drView["PromptBizObjID"] = 209;
                    drView["DataType"] = "t_BigDesc";
                    drView["PromptReturnField"] = "FieldValue";
                    drView["NCodeClassID"] = DBNull.Value;
                    drView["ControlType"] = 1;

                    // SetCellProperties may produce extra column info; the map entry is then added
                    // or replaced, and when nothing is produced a stale entry is removed.
                    WinFunction.SetCellProperties(sqlCell, "FieldValue", drView, null, out columnExt);
                    if (columnExt != null)
                    {
                        if (grdCriteria.CellInfoExt.ContainsKey(sqlCell))
                        {
                            grdCriteria.CellInfoExt[sqlCell] = columnExt;
                        }
                        else
                        {
                            grdCriteria.CellInfoExt.Add(sqlCell, columnExt);
                        }
                    }
                    else
                    {
                        if (grdCriteria.CellInfoExt.ContainsKey(sqlCell))
                        {
                            grdCriteria.CellInfoExt.Remove(sqlCell);
                        }
                    }
                    sqlCell.ReadOnly = true;
                    return;
                }

                TSDataGridViewTextBoxCell fvcCell = grdCriteria["FieldValue", rowIndex] as TSDataGridViewTextBoxCell;
                if (fvcCell == null)
                {
                    return;
                }

                // nText is -1 when no prompt object id is configured; it is used only in the
                // dropdown decision below.
                int nText = -1;
                if (drView["PromptBizObjID"] != DBNull.Value)
                {
                    nText = Convert.ToInt32(drView["PromptBizObjID"]);
                }

                string strDataType = "t_nDesc";
                if (drView["DataType"] != DBNull.Value)
                {
                    strDataType = drView["DataType"].ToString().Trim();
                }

                ERPEditorTypes controlType = ERPEditorTypes.文本编辑器;
                if (drView["ControlType"] != DBNull.Value)
                {
                    controlType = (ERPEditorTypes)Convert.ToInt32(drView["ControlType"]);
                }

                #region 查询类型为Bool时用下拉框控件
                // Editor choice: t_Bool always gets a dropdown; a configured dropdown control with
                // no positive prompt id (for example nText = -1 or 0) also gets one; everything
                // else starts as a text editor.
                ERPEditorTypes editorType = ERPEditorTypes.文本编辑器;
                if (strDataType == "t_Bool")
                {
                    editorType = ERPEditorTypes.下拉选择串;
                }
                else if (controlType == ERPEditorTypes.下拉选择串 && nText <= 0)
                {
                    editorType = ERPEditorTypes.下拉选择串;
                }
                #endregion

                // The derived-class hook receives the field name and may replace the editor type
                // chosen above.
                OnSetFieldValueCellControl(strFieldName, ref editorType);

                // Popup and dropdown editors both map to ControlType 2; any other editor type maps
                // to 1.
                if (editorType == ERPEditorTypes.弹出编辑器)
                {
                    drView["ControlType"] = 2;
                }
                else if (editorType == ERPEditorTypes.下拉选择串)
                {
                    drView["ControlType"] = 2;
                }
                else
                {
                    drView["ControlType"] = 1;

                    // This test uses the original configured controlType, not the editorType that
                    // may have been overridden.
                    if (controlType == ERPEditorTypes.基础资料)
                    {
                        #region 基础资料

                        // errorCode holds the NCodeClassID value. Only a positive class id changes
                        // PromptReturnField: t_BigID maps to NCodeItemID and t_nDesc to NCodeName,
                        // while other data types keep the configured field.
                        int errorCode = -1;
                        if (drView["NCodeClassID"] != DBNull.Value)
                        {
                            errorCode = Convert.ToInt32(drView["NCodeClassID"]);
                        }
                        if (errorCode > 0)
                        {
                            if (strDataType == "t_BigID")
                            {
                                drView["PromptReturnField"] = "NCodeItemID";
                            }
                            else if (strDataType == "t_nDesc")
                            {
                                drView["PromptReturnField"] = "NCodeName";
                            }
                        }

                        #endregion //基础资料
                    }
                }

                // The CellInfoExt map is kept in step here the same way as in the sql-mode branch.
                WinFunction.SetCellProperties(fvcCell, "FieldValue", drView, null, out columnExt);
                if (columnExt != null)
                {
                    if (grdCriteria.CellInfoExt.ContainsKey(fvcCell))
                    {
                        grdCriteria.CellInfoExt[fvcCell] = columnExt;
                    }
                    else
                    {
                        grdCriteria.CellInfoExt.Add(fvcCell, columnExt);
                    }
                }
                else
                {
                    if (grdCriteria.CellInfoExt.ContainsKey(fvcCell))
                    {
                        grdCriteria.CellInfoExt.Remove(fvcCell);
                    }
                }
            }
            finally
            {
                dvPromptConfig.Dispose();
            }

        }

        /// <summary>
        /// 设置查询值单元格的编辑器类型，供派生类重写；
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnSetFieldValueCellControl(string strFieldName, ref ERPEditorTypes editorType)
        {
        }
        /// <summary>
        /// 初始化查询条件控件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreateCriteriaControls()
        {
            // Clearing first drops entries for cells of rows that no longer exist; each row then
            // re-registers its own cell.
            grdCriteria.CellInfoExt.Clear();
            int nAllCount = grdCriteria.RowCount;
            for (int nRow = 0; nRow < nAllCount; nRow++)
            {
                SetFieldValueCellControl(nRow);
            }
        }

        /// <summary>
        /// 为行赋值默认的逻辑关系、运算符；
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BindRowEntered(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // The first row keeps an empty FieldLogic. Each later row whose FieldLogic is
                // null, DBNull or whitespace gets AND.
                if (e.Row.Index > 0)
                {
                    if (e.Row.Cells["FieldLogic"].Value == null || e.Row.Cells["FieldLogic"].Value == DBNull.Value
                        || e.Row.Cells["FieldLogic"].Value.ToString().Trim() == "")
                    {
                        e.Row.Cells["FieldLogic"].Value = "AND";
                    }
                }
                // FieldCompare is not trimmed, so a whitespace-only value is kept; only null,
                // DBNull or an empty string becomes "=".
                if (e.Row.Cells["FieldCompare"].Value == null || e.Row.Cells["FieldCompare"].Value == DBNull.Value
                    || e.Row.Cells["FieldCompare"].Value.ToString() == "")
                {
                    e.Row.Cells["FieldCompare"].Value = "=";
                }

                // The relation default of 0 matches the way SetFieldValueCellControl treats an
                // empty relation as "0".
                if (isCriteriaInitialized)
                {
                    if (e.Row.Cells["CriteriaRelation"].Value == null
                        || string.IsNullOrEmpty(e.Row.Cells["CriteriaRelation"].Value.ToString()))
                    {
                        e.Row.Cells["CriteriaRelation"].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown to the user and not rethrown, so the row-entered event
                // always completes.
                WinFunction.ShowErrorInfoMessage(ex);
            }
        }

        /// <summary>
        /// 查询条件网格控件粘贴时执行事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void grdCriteria_CellPaste(object sender, DataGridViewCellEventArgs e)
        {
            //如果是Ctrl+v把系统剪贴板里的字符串填入到相应的行中
            //假设从excel为一列数据或是一行数据一列条件，
            //由于差别不是很大，
            //在这里只实现一列数据转换成一行多列的形式，
            //如果存在不是一列数据的情况，下面的算法不适用】
            try
            {
                // The paste runs only when Control is the sole modifier with V on the FieldValue
                // column; every other case turns AllowUserToAddRows off.
                Keys key = grdCriteria.KeyCode;
                if (e.ColumnIndex > -1 && Control.ModifierKeys == Keys.Control && key == Keys.V
                    && grdCriteria.Columns[e.ColumnIndex].Name == "FieldValue")
                {
                    String str = Clipboard.GetText();
                    if (str != "")
                    {
                        // Splitting on both CR and LF with empty entries removed turns
                        // "a\r\nb\r\n" into ["a","b"]; blank lines vanish, so later values move
                        // up.
                        String[] strArrays = str.Split(new Char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                        if (grdCriteria.CurrentCell == null)
                        {
                            return;
                        }
                        // Insertion sort by row index orders the selected FieldValue cells top to
                        // bottom, whatever the selection order. Each cell goes before the first
                        // listed cell with a larger row; selecting rows 5, 2 and 3 gives [2, 3,
                        // 5].
                        List<System.Windows.Forms.DataGridViewCell> sortCell = new List<DataGridViewCell>();
                        if (grdCriteria.SelectedCells == null)
                        {
                            grdCriteria.AllowUserToAddRows = false;
                        }
                        else
                        {
                            foreach (System.Windows.Forms.DataGridViewCell cell in grdCriteria.SelectedCells)
                            {
                                int curRowIndex = cell.RowIndex;
                                int curIndex = cell.ColumnIndex;
                                if (grdCriteria.Columns[curIndex].Name == "FieldValue")
                                {
                                    Int32 index = sortCell.Count;
                                    foreach (DataGridViewCell dcell in sortCell)
                                    {
                                        Int32 count = dcell.RowIndex;
                                        if (curRowIndex < count)
                                        {
                                            index = sortCell.IndexOf(dcell);
                                            break;
                                        }
                                    }
                                    sortCell.Insert(index, cell);
                                }
                            }
                            Int32 len = strArrays.Length, sortCount = sortCell.Count;
                            // The i-th line goes into the i-th cell, up to the shorter of the two
                            // counts; three lines over five cells fill the first three.
                            for (Int32 i = 0; i < ((len < sortCount) ? len : sortCount); i++)
                            {
                                DataGridViewCell cell = sortCell[i];
                                // Rows whose relation is "1" are not written but still use up
                                // their line, so that value is dropped and not moved to the next
                                // cell.
                                if (!isCriteriaInitialized || cell.OwningRow.Cells["CriteriaRelation"].Value == null || cell.OwningRow.Cells["CriteriaRelation"].Value.ToString().Trim() != "1")
                                    cell.Value = strArrays[i];
                            }
                            // Adding rows is turned back on only after a non-empty paste; an empty
                            // clipboard or a non-paste event leaves it off.
                            grdCriteria.AllowUserToAddRows = true;
                        }
                    }
                    else
                    {
                        grdCriteria.AllowUserToAddRows = false;
                    }
                }
                else
                {
                    grdCriteria.AllowUserToAddRows = false;
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.ShowErrorInfoMessage(ex);
            }
        }

    }
}
