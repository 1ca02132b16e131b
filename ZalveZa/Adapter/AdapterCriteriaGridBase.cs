// Members of AdapterCriteriaGridBase that its pieces use and no piece declares: the constructor that
// UICriteria.CreateAdapter reaches through Activator (AdapterCriteriaCreatorArgs), the message helpers the
// pieces call under several names (pointed at WinFunction's), and the obfuscated one-call helpers, declared
// from their use.
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.Plugin;
using ZalveZa.UIControl;

namespace ZalveZa.Adapter
{
    public abstract partial class AdapterCriteriaGridBase
    {
        protected AdapterCriteriaGridBase(AdapterCriteriaCreatorArgs e)
            : base(e.ProjectListView)
        {
            grdCriteria = e.CriteriaDataGrid;
            grdCriteria4Define = e.CriteriaDataGrid4Define;
            pnlFields = e.FieldsPanel;
            pnlFields4Define = e.FieldsPanel4Define;
            lstOrderFields = e.OrderFieldsListBox;
            grdOrder = e.OrderDataGrid;
            btnOrderDelete = e.OrderDeleteButton;
            btnOrderDown = e.OrderDownButton;
            btnOrderUp = e.OrderUpButton;
            btnOrderAdd = e.OrderAddButton;
            chkOrderUseDefault = e.OrderUseDefaultCheckBox;
            txtOrderFindContent = e.OrderFindTextBox;
            btnOrderFind = e.OrderFindButton;
            grdList = e.ListDataGrid;
            btnListDown = e.ListDownButton;
            btnListUp = e.ListUpButton;
            btnListDefault = e.ListDefaultButton;
            chkListUseDefault = e.ListUseDefaultCheckBox;
            chkIsAutoUsed = e.IsAutoUsedCheckBox;
            chkAutoClearQuickFilter = e.AutoClearQuickFilterCheckBox;
            chkDisableQuickFilter = e.DisableQuickFilterCheckBox;
            tabPageFilter = e.TabPageQuery;
            tabPageOrder = e.TabPageOrder;
            tabPageList = e.TabPageResult;
            tabPageDefine = e.TabPageQuery4Define;
            tabCriteria = e.TabControlProject;
            criteriaControls = e.Controls;
            NumericUpDown_ShowListSeq = e.MoveNumTextBox;
            toolTipShowSeq = e.MoveNumToolTip;
            jgb = e.FrozenColCountTextBox;
            jgj = e.ListSetDftButton;
            jgc = e.ClearSysDefault;
            jgl = e.SupplierUserNode;
            isCriteriaInitialized = GetHasFieldMultiValue();

            if (grdCriteria != null)
            {
                grdCriteria.RowsRemoved += grdCriteria_UserDeletedRow;
                grdCriteria.CellBeginEdit += grdCriteria_EditingControlShowing;
                grdCriteria.CellValueChanged += grdCriteria_CellValueChanged;
                grdCriteria.DefaultValuesNeeded += BindRowEntered;
                grdCriteria.CellPromptParmsNeed += grdCriteria_CellPromptParmsNeed;
                grdCriteria.CellCopyDataFromExcel += grdCriteria_CellCopyDataFromExcel;
                grdCriteria.CellPromptValueSelected += OnCurrentCellPromptChanged;
            }
            if (lstOrderFields != null)
            {
                btnOrderUp.Click += btnOrderUp_Click;
                btnOrderDown.Click += btnOrderDown_Click;
                btnOrderAdd.Click += btnOrderAdd_Click;
                btnOrderDelete.Click += btnOrderDelete_Click;
                btnOrderFind.Click += btnOrderFind_Click;
                chkOrderUseDefault.CheckedChanged += chkDefaultOrder_CheckedChanged;
                lstOrderFields.DoubleClick += lstOrderFields_DoubleClick;
            }
            if (grdList != null)
            {
                grdList.SelectionChanged += grdList_SelectionChanged;
                grdList.KeyDown += grdList_KeyDown;
                btnListUp.Click += btnListUp_Click;
                btnListDown.Click += btnListDown_Click;
                btnListDefault.Click += btnListDefault_Click;
                chkListUseDefault.CheckedChanged += chkListUseDefault_CheckedChanged;
            }
            if (jgj != null) jgj.Click += TSButtonSetDefault_Click;
            if (jgc != null) jgc.Click += TSButtonClearDefault_Click;
            if (NumericUpDown_ShowListSeq != null)
            {
                NumericUpDown_ShowListSeq.MouseEnter += ShowListSeq_ShowToolTip;
                NumericUpDown_ShowListSeq.MouseLeave += ShowListSeq_HideToolTip;
            }
        }

        /// <summary>The order page's controls follow "use default order" once the order fields are set up.</summary>
        private void InitGridOrderField()
        {
            if (lstOrderFields != null) chkDefaultOrder_CheckedChanged(chkOrderUseDefault, EventArgs.Empty);
        }

        /// <summary>Editors take their values from the page parameters and configured defaults.</summary>
        private void DisplayCriteriaProjectTable()
        {
            LoadCriteriaValues();
        }

        /// <summary>The order page shows the project's sort fields under "use default order".</summary>
        private void DisplaySortField()
        {
            if (lstOrderFields != null) chkDefaultOrder_CheckedChanged(chkOrderUseDefault, EventArgs.Empty);
        }

        /// <summary>Asks each item: before the list has a window (the page opened to pick straight away) SelectedItems counts none.</summary>
        private bool HasSelectedCriteriaProject()
        {
            if (lvProject == null) return false;
            foreach (ListViewItem item in lvProject.Items)
            {
                if (item.Selected) return true;
            }
            return false;
        }

        public void SetCriteriaEnabled(bool enabled, string fieldName)
        {
            ITSEditor editor = GetEditor(fieldName);
            if (editor != null) editor.Enabled = enabled;
        }

        /// <summary>The criteria page (its tabs) as a whole.</summary>
        public void DisableCriteria() { if (tabCriteria != null) tabCriteria.Enabled = false; }
        public void EnableCriteria() { if (tabCriteria != null) tabCriteria.Enabled = true; }

        /// <summary>The criteria page's query button: UICriteria's btnQuery, named "btnConfirm" among its controls.</summary>
        private Button FindQueryButton()
        {
            if (criteriaControls == null) return null;
            Control[] found = criteriaControls.Find("btnConfirm", true);
            return found.Length > 0 ? found[0] as Button : null;
        }

        public void DisableQueryButton() { Button button = FindQueryButton(); if (button != null) button.Enabled = false; }
        public void EnableQueryButton() { Button button = FindQueryButton(); if (button != null) button.Enabled = true; }
        public void PerformButtonQuery() { Button button = FindQueryButton(); if (button != null) button.PerformClick(); }

        public object GetCriteriaEditorValue(string strFieldName) { return GetEditorValue(strFieldName); }

        private int TranStrToInt(string value)
        {
            int result;
            int.TryParse(value, out result);
            return result;
        }

        private static void ShowMessage(Exception ex) { WinFunction.DealWithError(ex); }
        private static void ShowMessage(string message) { WinFunction.ShowNormalMessage(message); }
        private static void ShowError(Exception ex) { WinFunction.DealWithError(ex); }
        private static void ShowError(string message) { WinFunction.ShowErrorMessage(message); }
        private static DialogResult ShowInfo(string message) { return WinFunction.ShowConfirmMessage(message); }
        private static void HandleException(Exception ex) { WinFunction.DealWithError(ex); }
        private static void ExceptionProcess(Exception ex) { WinFunction.DealWithError(ex); }
        private static void ErrorHandler(Exception ex) { WinFunction.DealWithError(ex); }
        private void ShowMessageBoxForSystemException(Exception ex) { WinFunction.DealWithError(ex); }

        private static string jtf(TSEditorInputPromptGetDataEventArgs m) { return m.InputText; }
        private static bool jtg(string text) { return string.IsNullOrEmpty(text); }
        private static void jth(TSEditorInputPromptGetDataEventArgs m, DataView view) { m.PromptData = view; }
        private static void jti(TSEditorInputPromptGetDataEventArgs m, bool handled) { m.Handled = handled; }
        private static DataTable jno(DataView view) { return view.Table; }
        private static DataTable jnk(DataView view) { return view.ToTable(); }
        private static DataView jnl(DataTable table) { return table.DefaultView; }
        private static void jtl(DataTable table) { table.AcceptChanges(); }
        private static void jtk(DataGridView grid, object dataSource) { grid.DataSource = dataSource; }
        private static void jls(DataGridView grid, bool readOnly) { grid.ReadOnly = readOnly; }
        private static void jpd(ITSEditor editor, object value) { if (editor != null) editor.Value4DB = value; }
        private static object jpp(ITSEditor editor) { return editor.Value4DB; }
        private static string jtr(ITSEditor editor) { return editor.Text; }
        private static object jts(TSEditor editor) { return editor.SelectedCode; }
        private static string jpe(string text) { return text.Trim(); }
        private static object jpg(string defaultValue) { return WinFunction.ConvertStrObjToVarObj(defaultValue); }
        private static void jtp(PluginQuery plugin, ValidateCriteriaEventArgs e) { plugin.OnValidateCriteria(e); }
        private static void jtu(PluginQuery plugin, PrepareCriteriaEventArgs e) { plugin.OnPrepareCriteria(e); }
        private static string jtv(PrepareCriteriaEventArgs e) { return e.GridCriteria; }
        private static string jtw(PrepareCriteriaEventArgs e) { return e.FieldsCriteria; }
        private static void jtx(string message) { WinFunction.ShowErrorMessage(message); }
        private bool jjs(int menuId) { return MenuID == menuId; }
    }
}
