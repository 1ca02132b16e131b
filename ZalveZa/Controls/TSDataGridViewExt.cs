// Members of TSDataGridViewExt that its pieces and its users call and no piece declares (TSDataGridViewExt.2.cs,
// the other version of the prompt piece, is excluded), written from their callers.
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZalveZa.UIControl;

namespace ZalveZa.Controls
{
    public partial class TSDataGridViewExt : TSDataGridView
    {
        #region 设计器
        private void InitializeComponent()
        {
            ((ISupportInitialize)this).BeginInit();
            ((ISupportInitialize)this).EndInit();
        }

        /// <summary>
        /// Called first in the constructor; the pieces show no grid configuration to load.
        /// </summary>
        private void LoadGridConfig()
        {
        }
        #endregion

        #region 异常
        /// <summary>
        /// Reports an exception caught in the grid's handlers, as the find button does.
        /// </summary>
        public static void ExceptionHandle(Exception ex)
        {
            MessageHelper.ShowWarning(ex);
        }

        protected void OnUIException(Exception ex)
        {
            ExceptionHandle(ex);
        }
        #endregion

        #region 单元格引用事件
        protected virtual void OnCellPromptBizObjCreated(CellPromptBizObjCreatedArgs e)
        {
            if (CellPromptBizObjCreated != null)
            {
                CellPromptBizObjCreated(this, e);
            }
        }

        public void PerfromCellPromptBizObjCreated(CellPromptBizObjCreatedArgs e)
        {
            OnCellPromptBizObjCreated(e);
        }

        protected virtual void OnCellPromptParmsNeed(CellPromptParmsNeedArgs e)
        {
            if (CellPromptParmsNeed != null)
            {
                CellPromptParmsNeed(this, e);
            }
        }

        public void PerfromCellPromptParmsNeed(CellPromptParmsNeedArgs e)
        {
            OnCellPromptParmsNeed(e);
        }

        protected virtual void OnCellGetListDataByConstant(CellPromptConstDataArgs e)
        {
            if (CellPromptConstData != null)
            {
                CellPromptConstData(this, e);
            }
        }

        protected virtual void OnCellPopupGetDataSource(DataGridViewCellEventArgs e)
        {
            if (CellPopupGetDataSource != null)
            {
                CellPopupGetDataSource(this, e);
            }
        }

        /// <summary>
        /// The events above and the base grid's, under the names the adapters subscribe by.
        /// </summary>
        public event CellPromptParmsNeedEventHandler CellPromptParmsNeedEvent
        {
            add { CellPromptParmsNeed += value; }
            remove { CellPromptParmsNeed -= value; }
        }

        public event CellPromptReturnEventHandler CellPromptValueSelected
        {
            add { CellPromptReturn += value; }
            remove { CellPromptReturn -= value; }
        }

        public event TSPagingEventHandler TSPagingEvent
        {
            add { TSPaging += value; }
            remove { TSPaging -= value; }
        }

        public event TSDataGridViewAlternatingEventHandler AlternatingRowNeeded
        {
            add { TSAlternatingJudgeEvent += value; }
            remove { TSAlternatingJudgeEvent -= value; }
        }

        public event ApplyFilterEventHandler ApplyFilterEvent
        {
            add { ApplyFilter += value; }
            remove { ApplyFilter -= value; }
        }

        public event ApplySortEventHandler ApplySortEvent
        {
            add { ApplySort += value; }
            remove { ApplySort -= value; }
        }

        public event TSEditorInputPromptGetDataEventHandler CellEditorInputPromptGetData
        {
            add { InputPromptGetData += value; }
            remove { InputPromptGetData -= value; }
        }

        /// <summary>
        /// Events the adapters subscribe to that no piece raises.
        /// </summary>
        public event TSEditorInputPromptGetDataEventHandler CellEditorInputPromptAfterGetData;
        public event DataGridViewColumnEventHandler ColumnSort;
        public event EventHandler ColumnResetSize;
        public event EventHandler CurrentRowIndexChanged;
        public event EventHandler SelectListWhenRowsChanged;
        public event EventHandler QueryDefaultFinish;
        #endregion

        #region 单元格的提示列表
        /// <summary>
        /// A prompt cell's button clicked: a cell without a list of its own gets the rows of its column's prompt object
        /// (PromptBizObjID; criteria its column's code class, NCodeClassID, with what the page's CellPromptBizObjCreated
        /// adds) as its list, as TSEditor's prompt click loads them, headed by the captions of that object's result
        /// configuration, before the grid shows it; a row chosen there is the cell's prompt return.
        /// </summary>
        protected internal override void OnCellPromptClick(CellPromptClickEventArgs e)
        {
            TSDataGridViewTextBoxCell cell = this[e.ColumnIndex, e.RowIndex] as TSDataGridViewTextBoxCell;
            TSDataGridViewTextBoxColumn column = this.Columns[e.ColumnIndex] as TSDataGridViewTextBoxColumn;
            TSDataGridViewColumnInfoExt info;
            if (cell != null && cell.DataSource == null && column != null && this.ColumnInfoExt.TryGetValue(column, out info) && info.PromptBizObjID > 0)
            {
                ZalveZa.BizObj.ERPBizObjBase prompt = new ZalveZa.BizObj.ERPBizObjBase(info.PromptBizObjID);
                // a column of a code class lists that class's leaf codes, not forbidden unless the grid includes them (the
                // criteria TSPageByServer builds)
                System.Text.StringBuilder criteria = new System.Text.StringBuilder();
                if (info.NCodeClassID > 0)
                {
                    ZalveZa.BizObj.BizObjHelper.AddServerCriteria(ref criteria, "NCodeClassID=", info.NCodeClassID.ToString(), false, false);
                    ZalveZa.BizObj.BizObjHelper.AddServerCriteria(ref criteria, "", "NCodeIsLeaf<>0", false, false);
                    if (IncludeNCodeForbidden == false)
                        ZalveZa.BizObj.BizObjHelper.AddServerCriteria(ref criteria, "", "NCodeForbidden=0", false, false);
                }
                CellPromptBizObjCreatedArgs args = new CellPromptBizObjCreatedArgs(e.ColumnIndex, e.RowIndex, prompt, enPromptBizObjCreatedAction.GetListData, criteria.ToString());
                OnCellPromptBizObjCreated(args);
                int errorDataBase = 0;
                CYSAREX.Data.Contants.enDataProxyError errorDataProxy = CYSAREX.Data.Contants.enDataProxyError.None;
                string errorDescription = "";
                DataView rows = ZalveZa.Data.WSSynCaller.GetOnePage(false, prompt.QuerySelectType, args.Filter,
                    ref errorDataBase, ref errorDataProxy, ref errorDescription);
                if (errorDescription != "")
                    throw new Exception(errorDescription);
                TSEditor.SetListCaptions(rows.Table, info.PromptBizObjID);
                cell.DataSource = rows;
            }
            base.OnCellPromptClick(e);
            TakePromptListReturn(e.PromptForm);
        }
        #endregion

        #region Excel粘贴导入
        /// <summary>
        /// Whether the grid belongs to a purchase bill; only then are the ItemAttrib columns
        /// written regardless of their UseItemAttrib flags.
        /// </summary>
        private bool isBuy;

        /// <summary>
        /// The column that must hold a value before the other columns of a row are filled by an
        /// import; empty for none.
        /// </summary>
        public string KeyColumnName { get; set; } = "";

        /// <summary>
        /// Whether the grid has the named column, so that its cells can be read.
        /// </summary>
        private bool AttribColIsUsed(string columnName)
        {
            return this.Columns.Contains(columnName);
        }
        #endregion

        #region 调用方所用的名称
        public DataView CurrentDataSource
        {
            get { return this.DataSource; }
        }

        public Keys KeyCode
        {
            get { return this.promptKeys; }
        }

        public int DefaultRowCount
        {
            get { return this.MinRowCount; }
            set { this.MinRowCount = value; }
        }

        public string DGRowSeqColumnName
        {
            get { return this.RowSeqColumnName; }
            set { this.RowSeqColumnName = value; }
        }

        public int LastRowIndex
        {
            get { return this.GetLastNotEmptyRowIndex(); }
        }

        public bool ContainsColumn(string columnName)
        {
            return this.Columns.Contains(columnName);
        }

        public void SetQuickFilter(bool enabled)
        {
            this.ColumnQuickFilterEnabled = enabled;
        }

        public void ClearQuickFilter()
        {
            this.ClearFilterSort(true);
        }

        public int GetGridDataTableRowsCount()
        {
            return (this.DataSource == null || this.DataSource.Table == null) ? 0 : this.DataSource.Table.Rows.Count;
        }

        /// <summary>
        /// Row numbers then follow the display order again rather than the source order.
        /// </summary>
        public void CancelRowNoCalcOrder()
        {
            this.IsRowNoCalcOrderBySourceIndex = false;
        }
        #endregion

        #region 调用方设置的属性
        /// <summary>
        /// Settings the adapters give the grid; each keeps the value set.
        /// </summary>
        public int FrozenColumnPosition { get; set; }
        public string FocusColumnName { get; set; }
        public int DefaultRowHeight { get; set; }
        public bool InputPromptFlag { get; set; }
        public string ValueColumn { get; set; }
        public bool IsShowRowNo { get; set; }
        public bool IsRowNoCalcOrderBySourceIndex { get; set; }
        public bool LineMappingEnabled { get; set; }
        public string SortExpression { get; set; }
        public bool AutoCaculateMode { get; set; }
        public bool IsCalulateColumnValue { get; set; }
        public bool QueryDefault { get; set; }
        public bool IsDetailsCtrl { get; set; }
        public bool DGRowSeqEnabled { get; set; }
        public bool DGRowSeqVisible { get; set; }
        public bool IsInNeedPaging { get; set; }

        private bool quickSortEnabled;
        private bool rememberLocation;

        public void SetQuickSort(bool enabled)
        {
            this.quickSortEnabled = enabled;
        }

        public void RememberLocation(bool remember)
        {
            this.rememberLocation = remember;
        }

        /// <summary>
        /// Called before the adapter recalculates its formula columns; the grid keeps no
        /// calculation state of its own.
        /// </summary>
        public void InvalidateAllCalculateateStatus()
        {
        }
        #endregion
    }
}
