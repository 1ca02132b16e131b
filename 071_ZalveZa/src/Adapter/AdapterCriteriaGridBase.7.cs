/*
 * Loads, validates and collects the query criteria of a criteria adapter. jif reads a table
 * returned through jig and resets each visible configured field editor to its default. It then
 * applies rows with FieldLocation 0 to the editors and binds the other rows to grdCriteria4Define.
 * ValidateCriteria checks the field panel and the buttons, and an optional plugin can then change
 * the result. PrepareCriteria copies editor values back into the CriteriaConfig rows before it
 * builds the field and grid criteria strings. jid and jie filter dtCriteriaConfigFiltered by
 * caption for an input prompt.
 */
namespace ZalveZa.Adapter
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;
    using CYSAREX.Data.Contants;
    using ZalveZa.BaseType;
    using ZalveZa.Constants;
    using ZalveZa.Controls;
    using ZalveZa.Data;
    using ZalveZa.IAdapter;
    using ZalveZa.Plugin;
    using ZalveZa.StyleResource;
    using ZalveZa.UIControl;

    public abstract partial class AdapterCriteriaGridBase : AdapterCriteriaProject, IAdapterCriteria
    {
        /// <summary>
        /// Prompt handler for an exact caption match. When jtg returns true for the text from
        /// jtf(m), the filter stays empty and the view shows every row. Otherwise single quotes are
        /// doubled so the text stays inside the quoted literal, e.g. O'Brien gives FieldCaption =
        /// 'O''Brien'. The sorted view goes to jth, then jti(m, true) is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void jid(object e, TSEditorInputPromptGetDataEventArgs m)
        {
            string filter = "";
            if (!jtg(jtf(m)))
            {
                filter = "FieldCaption = '" + jtf(m).Replace("'", "''") + "'";
            }
            DataView view = new DataView(this.dtCriteriaConfigFiltered);
            view.RowFilter = filter;
            view.Sort = "FieldCaption";
            jth(m, view);
            jti(m, true);
        }

        /// <summary>
        /// Same as jid, except that it matches any caption containing the text, because the text is
        /// wrapped in % wildcards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void jie(object e, TSEditorInputPromptGetDataEventArgs m)
        {
            string filter = "";
            if (!jtg(jtf(m)))
            {
                filter = "FieldCaption like '%" + EscapeLikeText(jtf(m)) + "%'";
            }
            DataView view = new DataView(this.dtCriteriaConfigFiltered);
            view.RowFilter = filter;
            view.Sort = "FieldCaption";
            jth(m, view);
            jti(m, true);
        }

        /// <summary>
        /// Escapes text for a DataView LIKE literal. The characters * and % would act as wildcards,
        /// and [ and ] are the bracket escape characters, so each of the four is wrapped in
        /// brackets. A quote is doubled. For example, a*b[c]'d becomes a[*]b[[]c[]]''d.
        /// </summary>
        private static string EscapeLikeText(string text)
        {
            StringBuilder builder = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                {
                    builder.Append('[').Append(c).Append(']');
                }
                else if (c == '\'')
                {
                    builder.Append("''");
                }
                else
                {
                    builder.Append(c);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Restores the criteria state. configView, fieldView and gridView are disposed in reverse
        /// order by the nested finally blocks, even when a step throws. Both inner views share the
        /// table that jno returns, and each is narrowed by its own filter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void jif()
        {
            DataView configView = this.jig();
            try
            {
                DataView fieldView = new DataView((DataTable)jno(configView));
                try
                {
                    DataView gridView = new DataView((DataTable)jno(configView));
                    try
                    {
                        // Rows with FieldLocation 0 feed the field editors, and all other rows
                        // feed the criteria grid.
                        fieldView.RowFilter = " FieldLocation = 0";
                        gridView.RowFilter = " FieldLocation <> 0";

                        // First pass: every visible configured field's editor is cleared with
                        // jpd(editor, null). It gets a default only when jpe(defaultValue) is not
                        // empty, and that default is converted by jpg.
                        int configCount = this.adapterCriteriaInitArgs.CriteriaConfig.Rows.Count;
                        for (int i = 0; i < configCount; i++)
                        {
                            DataRow configRow = this.adapterCriteriaInitArgs.CriteriaConfig.Rows[i];
                            if (!Convert.ToBoolean(configRow["Visible"]))
                            {
                                continue;
                            }
                            string fieldName = configRow["FieldName"].ToString().Trim();
                            ITSEditor editor = this.GetEditor4Define(fieldName);
                            if (editor != null)
                            {
                                jpd(editor, null);
                            }
                            string defaultValue = configRow["DefaultValue"].ToString().Trim();
                            // The default is applied only when an editor exists.
                            if (editor != null && jpe(defaultValue) != "")
                            {
                                jpd(editor, jpg(defaultValue));
                            }
                        }

                        // Second pass, run after the defaults: the saved FieldValue of each
                        // location-0 row replaces whatever the first pass put into the matching
                        // editor. Names with no editor are skipped.
                        int fieldCount = fieldView.Count;
                        for (int j = 0; j < fieldCount; j++)
                        {
                            DataRowView rowView = fieldView[j];
                            byte fieldLocation = Convert.ToByte(rowView["FieldLocation"]);
                            string savedFieldName = rowView["FieldName"].ToString().Trim();
                            string fieldValue = rowView["FieldValue"].ToString().Trim();
                            if (fieldLocation != 0)
                            {
                                continue;
                            }
                            ITSEditor savedEditor = this.GetEditor4Define(savedFieldName);
                            if (savedEditor != null)
                            {
                                jpd(savedEditor, fieldValue);
                            }
                        }

                        // The grid is first set to null and is rebound only after the table has
                        // been adjusted.
                        jtk(this.grdCriteria4Define, null);
                        DataTable table = (DataTable)jnk(gridView);
                        if (table.Rows.Count > 0)
                        {
                            DataRow firstRow = table.Rows[0];
                            // The first grid row has its FieldLogic cleared, so the grid criteria
                            // never start with a FieldLogic value. jtl is called on the table only
                            // when that row actually changed.
                            if (firstRow["FieldLogic"].ToString().Trim() != "")
                            {
                                firstRow["FieldLogic"] = DBNull.Value;
                                jtl(table);
                            }
                        }
                        jtk(this.grdCriteria4Define, jnl(table));
                    }
                    finally
                    {
                        if (gridView != null)
                        {
                            gridView.Dispose();
                        }
                    }
                }
                finally
                {
                    if (fieldView != null)
                    {
                        fieldView.Dispose();
                    }
                }
            }
            finally
            {
                if (configView != null)
                {
                    configView.Dispose();
                }
            }
        }

        /// <summary>
        /// Builds a one-row input table named IN. Only MenuID is filled, taken from the _MenuID
        /// page parameter or 0 when that key is absent. SessionID, LoginName and IsUserSelfConfig
        /// stay null. The table is passed to WSSynCaller.Execute with code 6900, and the DataView
        /// it returns is what jif reads. The ref outputs are discarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataView jig()
        {
            DataTable table = new DataTable("IN");
            table.Columns.Add("SessionID", typeof(long));
            table.Columns.Add("LoginName", typeof(string));
            table.Columns.Add("MenuID", typeof(int));
            table.Columns.Add("IsUserSelfConfig", typeof(byte));

            DataRow row = table.NewRow();
            int menuId = 0;
            if (((Dictionary<string, string>)this.PageParms).ContainsKey("_MenuID"))
            {
                menuId = Convert.ToInt32(((Dictionary<string, string>)this.PageParms)["_MenuID"]);
            }
            row["MenuID"] = menuId;
            table.Rows.Add(row);
            jtl(table);

            DataView result = null;
            DataSet dataSet = null;
            int recordCount = 0;
            enDataProxyError error = default(enDataProxyError);
            string message = "";
            int returnCode = 0;
            return WSSynCaller.Execute(6900, table, "", ref result, ref dataSet, ref recordCount, ref error, ref message, ref returnCode);
        }

        /// <summary>
        /// 自动保存查询条件为默认查询项目存储权限
        /// </summary>
        protected virtual bool AutoSaveAndLoadDefaultCriteria
        {
            // Always true here. A subclass can override it to stop ValidateCriteria from saving
            // the default criteria project.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The default project is saved from the result before the plugin runs. A plugin that later
        /// rejects validation cannot undo that save.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ValidateCriteria(out bool passValidation)
        {
            // && short-circuits, so CheckButtons runs only after the panel check in jih passes.
            passValidation = this.jih() && this.CheckButtons();
            if (passValidation && this.AutoSaveAndLoadDefaultCriteria)
            {
                this.SaveDefaultCriteriaProjectWhileValidate();
            }
            // With no plugin, the panel and button result stands.
            if (this.adapterCriteriaInitArgs.PluginQuery == null)
            {
                return;
            }
            ValidateCriteriaEventArgs e = new ValidateCriteriaEventArgs(passValidation);
            jtp(this.adapterCriteriaInitArgs.PluginQuery, e);
            passValidation = e.PassValidation;
        }

        /// <summary>
        /// Writes the current editor values into the CriteriaConfig rows. MakeConfigCriteria and
        /// MakeGridCriteria run after that, so the order matters here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            strFieldsCriteria = "";
            strGridCriteria = "";

            int count = this.adapterCriteriaInitArgs.CriteriaConfig.Rows.Count;
            for (int num = 0; num < count; num++)
            {
                DataRow row = this.adapterCriteriaInitArgs.CriteriaConfig.Rows[num];
                string fieldName = row["FieldName"].ToString().Trim();

                // Visible rows take Value, ListText and ListNCode from their editor. A missing
                // editor leaves the row unchanged. ListNCode becomes an empty string when the
                // editor is not a TSEditor or jts returns null or DBNull.
                if (Convert.ToBoolean(row["Visible"]))
                {
                    ITSEditor editor = this.GetEditor(fieldName);
                    if (editor == null)
                    {
                        continue;
                    }
                    row["Value"] = jpp(editor);
                    row["ListText"] = jtr(editor);

                    TSEditor editor2 = editor as TSEditor;
                    if (editor2 == null || jts(editor2) == null || jts(editor2) == DBNull.Value)
                    {
                        row["ListNCode"] = "";
                    }
                    else
                    {
                        row["ListNCode"] = jts(editor2);
                    }

                    if (!Convert.ToBoolean(row["RangeInput"]))
                    {
                        continue;
                    }

                    // A range field's upper editor is named with a "TO" suffix, e.g. "Amount"
                    // becomes "AmountTO". Like the lower editor, it is skipped when missing.
                    ITSEditor editor3 = this.GetEditor(fieldName + "TO");
                    if (editor3 == null)
                    {
                        continue;
                    }
                    row["ValueTo"] = jpp(editor3);
                    row["ListTextTo"] = jtr(editor3);

                    TSEditor editor4 = editor3 as TSEditor;
                    if (editor4 == null || jts(editor4) == null || jts(editor4) == DBNull.Value)
                    {
                        row["ListNCodeTo"] = "";
                    }
                    else
                    {
                        row["ListNCodeTo"] = jts(editor4);
                    }
                }
                else if (Convert.ToBoolean(row["Visibility"]))
                {
                    string value = "";
                    if (((Dictionary<string, string>)this.PageParms).ContainsKey(fieldName))
                    {
                        value = ((Dictionary<string, string>)this.PageParms)[fieldName].ToString().Trim();
                    }
                    if (value == "")
                    {
                        value = row["DefaultValue"].ToString().Trim();
                    }
                    if (value != "")
                    {
                        row["Value"] = value;
                        row["ListText"] = value;
                    }
                }
            }

            StringBuilder builder = new StringBuilder();
            this.MakeConfigCriteria(ref builder);
            strFieldsCriteria = builder.ToString();
            strGridCriteria = this.MakeGridCriteria();

            // When a plugin is present, it can replace both criteria strings through the event
            // args.
            if (this.adapterCriteriaInitArgs.PluginQuery != null)
            {
                PrepareCriteriaEventArgs e = new PrepareCriteriaEventArgs(strGridCriteria, strFieldsCriteria);
                jtu(this.adapterCriteriaInitArgs.PluginQuery, e);
                strGridCriteria = (string)jtv(e);
                strFieldsCriteria = (string)jtw(e);
            }

            this.RememberCurrentProjectName();

            // The two quick-filter check boxes are copied to Presentation only when it exists.
            if (this.Presentation == null)
            {
                return;
            }
            this.Presentation.dmt = this.chkAutoClearQuickFilter.Checked;
            this.Presentation.dmu = this.chkDisableQuickFilter.Checked;
        }

        /// <summary>
        /// Returns DBNull.Value instead of null when no editor is found for the field name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetEditorValue(string strFieldName)
        {
            ITSEditor editor = this.GetEditor(strFieldName);
            if (editor != null)
            {
                return jpp(editor);
            }
            return DBNull.Value;
        }

        /// <summary>
        /// Runs the panel validation. On failure the panel's message is passed to jtx, and false is
        /// returned so that CheckButtons is skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool jih()
        {
            string message = null;
            bool valid = this.pnlFields.Validation(out message);
            if (!valid)
            {
                jtx(message);
            }
            return valid;
        }
    }
}
