/*
 * Builds and drives a criteria panel of filter fields, sort fields and display columns, all backed
 * by DataTables. ShowCriteria is the entry point and runs a fixed sequence. It creates the
 * editors, builds a filtered and sorted field table and its grid, maps the controls and sets up
 * the sort fields. When user-defined menus are enabled it runs a second editor pass, then raises
 * the editor-created notification. Finally it creates and shows the criteria projects, sort fields
 * and list grid. The display-column grid can be reordered from the keyboard: the user types a
 * target position into a numeric box and presses Return, which renumbers ShowSeq and moves the
 * underlying DataRow. A plugin query, when present, can adjust the field table before its grid is
 * built.
 */
using FastReport;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using ZalveZa.Controls;
using ZalveZa.IAdapter;
using ZalveZa.Plugin;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
using ZalveZa.StyleResource;
using ZalveZa.Constants;



namespace ZalveZa.Adapter
{
    /// <summary>
    /// 带过滤条件、排序定义和显示列定义的条件面板基类。
    /// </summary>
    public abstract partial class AdapterCriteriaGridBase : AdapterCriteriaProject, IAdapterCriteria
    {
        private bool isCriteriaInitialized;
        protected ZalveZa.UIControl.TSAutoPanel pnlFields;
        protected ZalveZa.Controls.TSDataGridViewExt grdCriteria;
        protected ZalveZa.UIControl.TSAutoPanel pnlFields4Define;
        protected ZalveZa.Controls.TSDataGridViewExt grdCriteria4Define;
        protected System.Windows.Forms.ListBox lstOrderFields;
        protected ZalveZa.Controls.TSDataGridViewExt grdOrder;
        protected System.Windows.Forms.Button btnOrderDelete;
        protected System.Windows.Forms.Button btnOrderDown;
        protected System.Windows.Forms.Button btnOrderUp;
        protected System.Windows.Forms.Button btnOrderAdd;
        protected System.Windows.Forms.CheckBox chkOrderUseDefault;
        protected System.Windows.Forms.TextBox txtOrderFindContent;
        protected System.Windows.Forms.Button btnOrderFind;
        protected ZalveZa.Controls.TSDataGridViewExt grdList;
        protected System.Windows.Forms.Button btnListDown;
        protected System.Windows.Forms.Button btnListUp;
        protected System.Windows.Forms.Button btnListDefault;
        protected System.Windows.Forms.CheckBox chkListUseDefault;
        private System.Windows.Forms.NumericUpDown NumericUpDown_ShowProjectCount;
        private System.Windows.Forms.Button btnProjectDefaultSeq;
        private System.Windows.Forms.Button btnProjectSetReal;
        private System.Windows.Forms.TabPage tabPageFilter;
        private System.Windows.Forms.TabPage tabPageDefine;
        private System.Windows.Forms.TabPage tabPageOrder;
        private System.Windows.Forms.TabControl tabCriteria;
        private System.Windows.Forms.TabPage tabPageList;
        protected System.Windows.Forms.CheckBox chkIsAutoUsed;
        protected System.Windows.Forms.CheckBox chkAutoClearQuickFilter;
        protected System.Windows.Forms.CheckBox chkDisableQuickFilter;
        private System.Windows.Forms.NumericUpDown NumericUpDown_ShowListSeq;
        private System.Windows.Forms.ToolTip toolTipShowSeq;
        private System.Windows.Forms.Panel pnlOptionButton;
        private System.Windows.Forms.Control.ControlCollection criteriaControls;
        private readonly System.Drawing.Color defaultBackColor;
        /// <summary>
        /// Refreshed from CriteriaProjectTable through ToTable each time the criteria grid is built
        /// or rebuilt.
        /// </summary>
        private System.Data.DataTable criteriaProjectTableCopy;
        /// <summary>
        /// Criteria configuration limited to rows with Forbidden=0 and a non-empty FieldCaption,
        /// with a default view sorted by caption and then name; it is built in
        /// InitGridCriteriaField and handed to PrepareGridCriteriaField by reference.
        /// </summary>
        private System.Data.DataTable dtCriteriaConfigFiltered;
        private System.Data.DataTable orderFieldTable;
        private System.Data.DataTable listFieldTable;
        private ZalveZa.IAdapter.IAdapterCriteriaInitArgs adapterCriteriaInitArgs;
        private ZalveZa.UIControl.TSDataGridViewTextBoxColumn captionColumn;
        private string currentProjectName;
        private System.Windows.Forms.TabPage lastSelectedTabPage;
        private int lastRowIndex;
        private System.Data.DataView listFieldView;
        private System.Drawing.Point lastScrollPosition;

        /// <summary>
        /// ShowCriteria raises this through OnEditorCreated only after every editor and grid step
        /// has run, including the second editor pass for user-defined menus.
        /// </summary>
        public event System.EventHandler EditorCreated;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetHasFieldMultiValue()
        {
            // Returns true only when the configured client flag is JC; every other flag value
            // gives false.
            return ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.JC;
        }

        #region 显示列顺序事件

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void grdList_SelectionChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Either control can still be null while the form is being built, so the handler
                // does nothing until both exist.
                if (grdList == null)
                {
                    return;
                }

                if (NumericUpDown_ShowListSeq == null)
                {
                    return;
                }

                if (grdList.CurrentRow != null)
                {
                    // Mirrors the current row's zero-based index into the position box, so a newly
                    // selected row starts with its own index shown there; with no current row the
                    // box is reset to zero.
                    NumericUpDown_ShowListSeq.Value = grdList.CurrentRow.Index;
                }
                else
                {
                    NumericUpDown_ShowListSeq.Value = decimal.Zero;
                }
            }

            catch (Exception EX)
            {
                // Exceptions are passed to ExceptionProcess instead of escaping the WinForms event
                // handler; the other handlers in this class do the same.
                ExceptionProcess(EX);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowListSeq_HideToolTip(object sender, System.EventArgs e)
        {
            try
            {
                if (toolTipShowSeq != null)
                {
                    // Hides the tooltip attached to the position box; nothing happens if the
                    // tooltip component was never created.
                    toolTipShowSeq.Hide(NumericUpDown_ShowListSeq);
                }

            }
            catch (Exception EX)
            {
                ExceptionProcess(EX);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowListSeq_ShowToolTip(object sender, System.EventArgs e)
        {
            try
            {
                if (toolTipShowSeq != null)
                {
                    toolTipShowSeq.Show("", NumericUpDown_ShowListSeq);
                }
            }

            catch (Exception EX)
            {
                ExceptionProcess(EX);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void grdList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            int TempSeq = default, listIndex = default;
            System.Data.DataRowView obj = default;
            System.Drawing.Point lastPoint = default;
            int i = default, j = default;
            try
            {
                if (grdList == null)
                {
                    return;
                }

                if (NumericUpDown_ShowListSeq == null)
                {
                    return;
                }

                // Only the Return key triggers a move; every other key passes through untouched.
                if (e.KeyCode == System.Windows.Forms.Keys.Return)
                {
                    // The box value is read as a one-based target position and converted to a
                    // zero-based row index, so a value of 0 becomes -1 and is rejected below.
                    TempSeq = System.Convert.ToInt32(NumericUpDown_ShowListSeq.Value) - 1;

                    lastPoint = grdList.CurrentCellAddress;

                    listIndex = lastPoint.Y;

                    // Three early exits: the row is already at the target, the target is past the
                    // last row, or it is negative. In each case no ShowSeq value changes.
                    if (listIndex == TempSeq)
                    {
                        return;
                    }

                    if (TempSeq >= grdList.Rows.Count)
                    {
                        return;
                    }

                    if (TempSeq < 0)
                    {
                        return;
                    }

                    // Moving down, for example from index 2 to 5: rows 3 to 5 each drop one slot
                    // and get ShowSeq 2, 3 and 4, which frees ShowSeq 5 for the moved row.
                    if (listIndex < TempSeq)
                    {
                        for (i = listIndex + 1; i <= TempSeq; i++)
                        {
                            (grdList.Rows[i].DataBoundItem as System.Data.DataRowView)["ShowSeq"] = i - 1;
                        }
                    }
                    else
                    {
                        // Moving up, for example from index 4 to 1: rows 1 to 3 each shift one
                        // slot later and get ShowSeq 2, 3 and 4, which frees ShowSeq 1 for the
                        // moved row.
                        for (j = TempSeq; j < listIndex; j++)
                        {
                            (grdList.Rows[j].DataBoundItem as System.Data.DataRowView)["ShowSeq"] = j + 1;
                        }
                    }

                    // The moved row takes the target ShowSeq before being relocated, so its copied
                    // values already carry the new sequence.
                    obj = grdList.Rows[listIndex].DataBoundItem as System.Data.DataRowView;
                    obj["ShowSeq"] = TempSeq;

                    System.Data.DataTable table = obj.Row.Table;
                    // A DataRow cannot be reinserted once it is removed, so its values are copied
                    // into a fresh row. The old row is removed and the copy is inserted at the
                    // target index, keeping the table order in line with ShowSeq.
                    System.Data.DataRow newRow = table.NewRow();
                    newRow.ItemArray = obj.Row.ItemArray;
                    table.Rows.Remove(obj.Row);
                    table.Rows.InsertAt(newRow, TempSeq);

                    // Selects the FieldCaption cell of the relocated row so the selection follows
                    // it to its new position.
                    grdList.CurrentCell = grdList.Rows[TempSeq].Cells["FieldCaption"];
                }
            }
            catch (Exception EX)
            {
                ExceptionProcess(EX);
            }
        }

        #endregion

        #region 方案修改事件

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ShowCriteria(bool bDisplay)
        {
            // Convenience overload that always performs the load step and passes an empty
            // auto-used project name.
            ShowCriteria(bDisplay, "");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ShowCriteria(bool bDisplay, string strAutoUsedProjectName)
        {
            string strCurrentProjectName = default;

            // The first editor pass runs with false. The second pass, with true, happens only for
            // user-defined menus.
            CreateCriteriaEditors(false);

            InitGridCriteriaField();

            MapControl();

            InitGridOrderField();

            // For user-defined menus the editors are created again with true, and the grid is
            // rebuilt through ReloadGridCriteriaField, which skips re-filtering the configuration
            // table.
            if (adapterCriteriaInitArgs.IsUserDefineMenu)
            {
                CreateCriteriaEditors(true);

                ReloadGridCriteriaField();

                jif();
            }

            OnEditorCreated();

            strCurrentProjectName = strAutoUsedProjectName;

            // The name is passed by reference, so CreateCriteriaProject can replace it. The
            // possibly changed name is the one used when the selected project's criteria are
            // displayed.
            CreateCriteriaProject(ref strCurrentProjectName);

            DisplayCriteriaProjectTable();

            DisplaySortField();

            InitListGrid();

            // With bDisplay true the method stops after building the panel and does not apply any
            // project's criteria.
            if (bDisplay)
            {
                return;
            }

            // The selected project's criteria are shown only if a project is selected, and they
            // are loaded with the OnLoad event kind.
            if (HasSelectedCriteriaProject())
            {
                DisplaySelectedProjectCriteria(strCurrentProjectName, enDisplayCriteriaProjectEvent.OnLoad);
            }
        }

        #endregion

        #region 条件定义

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitGridCriteriaField()
        {
            System.Data.DataView dv = default;

            // A temporary view over the full configuration applies the filter, and ToTable
            // materialises the result into a separate table, so the filter is never set on
            // CriteriaConfig itself.
            dv = new System.Data.DataView(adapterCriteriaInitArgs.CriteriaConfig);

            try
            {
                dv.RowFilter = "Forbidden=0 and FieldCaption<>''";
                dtCriteriaConfigFiltered = dv.ToTable();
                dtCriteriaConfigFiltered.DefaultView.Sort = "FieldCaption,FieldName";
            }
            finally
            {
                // The temporary view is disposed in finally, so it is released even if the filter
                // expression or ToTable throws.
                if (dv != null)
                {
                    dv.Dispose();
                }
            }

            // The plugin hook runs after filtering and sorting and before the grid is initialised,
            // so any rows or columns it changes appear in the grid.
            PrepareGridCriteriaField(ref dtCriteriaConfigFiltered);

            InitializeGridComponent(false);

            criteriaProjectTableCopy = CriteriaProjectTable.ToTable();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReloadGridCriteriaField()
        {
            // Rebuilds the grid in the second, true, mode over the existing filtered table and
            // then refreshes the project-table copy, as InitGridCriteriaField does.
            InitializeGridComponent(true);

            criteriaProjectTableCopy = CriteriaProjectTable.ToTable();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void PrepareGridCriteriaField(ref System.Data.DataTable dtFieldList)
        {
            PrepareGridCriteriaFieldEventArgs ex = default;

            // The table is wrapped in event args for the plugin. This method never reassigns the
            // ref parameter, but an override can replace the table.
            ex = new PrepareGridCriteriaFieldEventArgs(dtFieldList);

            // Without a plugin query the field table is left exactly as filtered.
            if ((adapterCriteriaInitArgs.PluginQuery != null))
            {
                adapterCriteriaInitArgs.PluginQuery.OnPrepareGridCriteriaField(ex);
            }
        }
        
        #endregion

        #region 条件添加、排序项目选择、清除、保存、显示结果

        public bool IsAutoUsed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Reflects the auto-use checkbox state at the time of the call; the property has
                // no setter.
                return chkIsAutoUsed.Checked;
            }
        }

        #endregion

        #region 条件、排序面板工具方法

        /// <summary>
        /// 条件和排序面板的最高级控件集合
        /// </summary>
        public System.Windows.Forms.Control.ControlCollection Controls
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Returns the stored criteriaControls collection rather than a collection built on
                // each call.
                return criteriaControls;
            }
        }

        #endregion
    }
}
