/*
 * Handles prompt (lookup) editor events and field-permission filtering for the criteria panel.
 * When a prompt needs parameters, it adds criteria from PromptRelationConfig rows with
 * PromptActionType 1. Each value comes from WinFunction.eup, another editor's Value4DB or
 * PageParms. When a prompt returns a row, rows with PromptActionType 0 copy values into
 * destination editors. The value-changed handlers rebuild the jgu filter string from
 * QueryFieldConfig, disable restricted editors and remove their grdCriteria rows. HelpDataTable
 * reads jgu, so it runs only after the rebuild.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.UIControl;

namespace ZalveZa.Adapter
{
    /// <summary>
	/// 带sqlgrid的查询条件基类
	/// </summary>
    public abstract partial class AdapterCriteriaGridBase : AdapterCriteriaProject, IAdapterCriteria
    {
        #region 生成where语句，查询中字段传值
        /// <summary>
        /// Builds the prompt's criteria for the editor that raised the event. Each matching config
        /// row maps an origin field (PromptOrgField) to a criteria key (PromptDstField).
        /// </summary>
        private void PromptParmsNeedEvent(object sender, PromptParmsNeedArgs e)
        {
            DataView dataView = new DataView(this.adapterCriteriaInitArgs.PromptRelationConfig);
            try
            {
                string text4 = ((ITSEditor)sender).FieldName;
                // Only parameter rows (PromptActionType = 1) for the sender's own field are kept.
                dataView.RowFilter = "FieldName='" + text4 + "' and PromptActionType = 1";
                int num = dataView.Count;
                for (int num2 = 0; num2 < num; num2++)
                {
                    string text = dataView[num2]["PromptOrgField"].ToString().Trim();
                    string text3 = dataView[num2]["PromptDstField"].ToString().Trim();
                    string value2;
                    // When eup succeeds for the origin field, its output is used directly and the
                    // editor and page-parameter lookups are skipped.
                    if (ZalveZa.Helper.WinFunction.eup(text, out value2))
                    {
                        e.Criteria.Add(text3, value2);
                        continue;
                    }

                    bool flag = false;
                    ITSEditor iTSBaseEditor = this.GetEditor(text);
                    if (iTSBaseEditor != null)
                    {
                        object value = iTSBaseEditor.Value4DB;
                        // A null or DBNull value adds no criterion. The flag is still set, so an
                        // existing but empty editor blocks the PageParms fallback.
                        if (value != null && value != DBNull.Value)
                        {
                            e.Criteria.Add(text3, value.ToString());
                        }
                        flag = true;
                    }

                    // PageParms is consulted only when no editor exists for the origin field.
                    if (!flag && this.PageParms.ContainsKey(text))
                    {
                        e.Criteria.Add(text3, this.PageParms[text]);
                    }
                }
            }
            finally
            {
                // The finally block disposes the view even if a row lookup throws.
                if (dataView != null)
                {
                    dataView.Dispose();
                }
            }
        }

        /// <summary>
        /// Copies values from the row picked in the prompt into other editors, using return rows
        /// (PromptActionType = 0) for the sender's field.
        /// </summary>
        private void PromptReturnEvent(object sender, PromptReturnArgs e)
        {
            string text = ((ITSEditor)sender).FieldName;
            // With no relation config there is nothing to map, so the view is never created.
            if (this.adapterCriteriaInitArgs.PromptRelationConfig == null || this.adapterCriteriaInitArgs.PromptRelationConfig.Rows.Count <= 0)
            {
                return;
            }

            DataView dataView = new DataView(this.adapterCriteriaInitArgs.PromptRelationConfig);
            try
            {
                dataView.RowFilter = "FieldName='" + text + "' and PromptActionType = 0";
                // Returning here still runs the finally block, so the view is disposed.
                if (e.SelectedDataRow == null)
                {
                    return;
                }

                DataColumnCollection key = e.SelectedDataRow.Table.Columns;
                int num = dataView.Count;
                for (int num2 = 0; num2 < num; num2++)
                {
                    string text2 = dataView[num2]["PromptOrgField"].ToString().Trim();
                    string text3 = dataView[num2]["PromptDstField"].ToString().Trim();
                    object value = null;
                    string text4;
                    // Precedence is eup output first, then the selected row's column. If neither
                    // applies, value stays null and the destination editor is cleared.
                    if (ZalveZa.Helper.WinFunction.eup(text2, out text4))
                    {
                        value = text4;
                    }
                    else if (key.Contains(text2))
                    {
                        value = e.SelectedDataRow[text2];
                    }

                    ITSEditor iTSBaseEditor = this.GetEditor(text3);
                    if (iTSBaseEditor != null)
                    {
                        TSTextBox tSTextBox = iTSBaseEditor as TSTextBox;
                        // Checks whether a prompt text box that already holds a PromptDataSource
                        // also has parameter rows of its own.
                        if (tSTextBox != null
                            && (tSTextBox.PromptButtonType == enPromptButtonType.Prompt || tSTextBox.PromptButtonType == enPromptButtonType.MultiPrompt)
                            && tSTextBox.PromptDataSource != null)
                        {
                            DataView defaultView = this.adapterCriteriaInitArgs.PromptRelationConfig.DefaultView;
                            // This filter is set on the config table's shared DefaultView and
                            // stays on it after the method returns.
                            defaultView.RowFilter = "FieldName='" + text3 + "' and PromptActionType = 1";
                            if (defaultView.Count > 0)
                            {
                                // Dropping the data source means the destination's prompt list is
                                // not reused once the values feeding its parameters have been
                                // overwritten.
                                tSTextBox.PromptDataSource = null;
                            }
                        }
                    }

                    this.HelpEditorValueSet(text3, value);
                }
            }
            finally
            {
                if (dataView != null)
                {
                    dataView.Dispose();
                }
            }
        }

        /// <summary>
        /// Does nothing when no editor exists for the field name.
        /// </summary>
        private void HelpEditorValueSet(string fieldName, object value)
        {
            ITSEditor iTSBaseEditor = this.GetEditor(fieldName);
            if (iTSBaseEditor != null)
            {
                iTSBaseEditor.Value4DB = value;
            }
        }

        /// <summary>
        /// The grid QBE, grid code and text box code handlers all route to HelpEditorValueChange
        /// the same way.
        /// </summary>
        private void GridCodeQbeCurrentCellControlValueChanged(object sender, EventArgs e)
        {
            try
            {
                // A null Value throws here; the catch reports it through WinFunction.DealWithError instead
                // of letting it escape the event handler.
                string text = ((ITSEditor)sender).Value4DB.ToString();
                HelpEditorValueChange(text);
            }
            catch (Exception exception)
            {
                ZalveZa.Helper.WinFunction.DealWithError(exception);
            }
        }

        private void GridCodeCurrentCellControlValueChanged(object sender, EventArgs e)
        {
            try
            {
                string text = ((ITSEditor)sender).Value4DB.ToString();
                HelpEditorValueChange(text);
            }
            catch (Exception exception)
            {
                ZalveZa.Helper.WinFunction.DealWithError(exception);
            }
        }

        private void TextBoxCodeCurrentCellControlValueChanged(object sender, EventArgs e)
        {
            try
            {
                string text = ((ITSEditor)sender).Value4DB.ToString();
                HelpEditorValueChange(text);
            }
            catch (Exception exception)
            {
                ZalveZa.Helper.WinFunction.DealWithError(exception);
            }
        }

        /// <summary>
        /// Rebuilds jgu from scratch and disables editors for fields whose RightFieldQuery is 0. It
        /// then refilters jgt's data and deletes matching rows from the criteria grid.
        /// </summary>
        private void HelpEditorValueChange(string iEditorFieldName)
        {
            // Resetting first keeps exclusions from a previous call from piling up.
            this.jgu = "";
            DataTable dataTable = null;
            if (this.Presentation != null)
            {
                dataTable = this.Presentation.QueryFieldConfig as DataTable;
            }
            if (dataTable == null)
            {
                return;
            }

            // Like the prompt filter, this RowFilter remains on the table's DefaultView.
            dataTable.DefaultView.RowFilter = "RightFieldQuery=0";
            IEnumerator enumerator = dataTable.DefaultView.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    // The enumerator loop with the finally-dispose mirrors what foreach does.
                    DataRowView dataRowView = (DataRowView)enumerator.Current;
                    string text = dataRowView["FieldName"].ToString().Trim();
                    ITSEditor iTSEditor = this.GetEditor(text);
                    if (iTSEditor != null)
                    {
                        // The filter guarantees RightFieldQuery is 0, so Convert.ToBoolean returns
                        // false and the editor always ends up disabled.
                        iTSEditor.Enabled = iTSEditor.Enabled && Convert.ToBoolean(dataRowView["RightFieldQuery"]);
                    }
                    // For fields A and B this yields "FieldName <> 'A' and FieldName <> 'B'".
                    this.jgu = this.jgu + (this.jgu.Length > 0 ? " and " : "") + "FieldName <> '" + text + "'";
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }

            // Must follow the loop above, because it applies the freshly built jgu.
            HelpDataTable();

            List<DataGridViewRow> list = new List<DataGridViewRow>();
            int num2 = this.grdCriteria.RowCount;
            for (int num = 0; num < num2; num++)
            {
                DataGridViewRow dataGridViewRow = this.grdCriteria.Rows[num];
                // Rows with an empty FieldName are ignored.
                string text2 = Convert.ToString(dataGridViewRow.Cells["FieldName"].Value).Trim();
                if (text2 != "")
                {
                    // Wrapping the name in quotes makes 'A' match only a whole quoted name in jgu,
                    // not part of 'AB'. The comparison ignores case.
                    text2 = "'" + text2 + "'";
                    if (this.jgu.IndexOf(text2, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        list.Add(dataGridViewRow);
                    }
                }
            }

            // Removal is deferred to this second loop so the index-based scan above never sees
            // rows shift under it.
            while (list.Count > 0)
            {
                this.grdCriteria.Rows.Remove(list[0]);
                list.RemoveAt(0);
            }
        }

        /// <summary>
        /// Applies jgu as the row filter of jgt's constant data. If no field had RightFieldQuery 0,
        /// jgu is empty and the filter shows every row.
        /// </summary>
        private void HelpDataTable()
        {
            DataTable queryTable = null;
            if (this.Presentation != null)
            {
                queryTable = this.Presentation.QueryFieldConfig as DataTable;
            }
            // The filter is applied only when jgt exists and the query field config is a
            // DataTable.
            if (this.jgt != null && queryTable != null)
            {
                this.jgt.ConstData.RowFilter = this.jgu;
            }
        }

        #endregion
    }
}
