// Members of the stock bill detail pages (38002/38003/38005) lost with pieces of their classes (the result's
// pieces .3/.9/.StockBillVisit stay pending), declared as their callers use them; the line results' (grid)
// constructors join each grid's item look-up to its kind (as the purchase orders' line results do).
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Presentation;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.IM.Presentation
{
    public partial class StockBillDetail_Bill
    {
        // Obfuscated fields behind the bill's properties and handlers (the result and field adapters it
        // caches, the batch-generated flag, the header's supplier/bill names, price approval, print type).
        private ZalveZa.IM.Adapter.StockBillDetail_Result fiz;
        private ZalveZa.IM.Adapter.StockBillDetail_Field fix;
        private bool fir;
        private string fis;
        private string fit;
        private string fiu;
        private decimal fiv;
        private bool fjd;
        private int fje;
        private int fjf;
        private int fjg;
        private bool fjh;

        // The detail table, view and match flag of the last multi-input read, which the result hands over.
        internal DataTable DetailTable;
        internal DataView DetailView;
        internal bool bisMatch;
        // Read by the result's status handler and batch matching; nothing in the files sets them.
        internal bool DeleteRequired;
        internal int STBillTypeID;
    }

    public partial class StockBillMeterialDetail_Bill
    {
        // The detail result and field it caches, the bill name its logs carry and the log's parts.
        private ZalveZa.IM.Adapter.StockBillDetailMeterial_Result _DetailResult;
        private ZalveZa.IM.Adapter.StockBillDetail_Field _DetailField;
        private string _StockBillName;
        private string _LogModule;
        private string _LogOperateType;
        private string _LogTitle;
        private string _LogContent;

        /// <summary>The bill's object (the page's _BizObjID), which names its kind in the logs.</summary>
        private string _BizObjIDText
        {
            get { return this.PageParms.ContainsKey("_BizObjID") ? this.PageParms["_BizObjID"] : ""; }
        }

        public StockBillMeterialDetail_Bill(StringDict pageParms, Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}

namespace ZalveZa.IM.Adapter
{
    public partial class StockBillDetail_Result
    {
        // Cost balances already read, by item, attributes and batch (the cell-change handler's cache).
        private Dictionary<string, DataRow> whsTempOption = new Dictionary<string, DataRow>();
        private int IntBllFlag;
        // Set when the user chooses to save over existing batch numbers (one submit only).
        private bool blnIgnoreBatchExist;
        private int nSplitColumnIndex;
        // The bill's field adapter and the batch-number rules the batch builder (CreateItemBatch) reads.
        private StockBillDetail_Field mField;
        private DataView mBatchRuleView;
        internal bool mbolIsApprovePriceAction;
        internal bool isShowPureQtyBal;
        private readonly ParamSetter ParamHelper = new ParamSetter();

        /// <summary>The bill this detail belongs to.</summary>
        private PresentationEdit CurrentForm
        {
            get { return ((PresentationQuery)this.Presentation).ParentPresentation as PresentationEdit; }
        }

        /// <summary>Applies a page status to the grid's columns as the parent bill does.</summary>
        private void SetAllCheck(StockBillDetail_Result result, string status)
        {
            base.OnChangeStatusByParent(new ChangeStatusByParentEventArgs(status));
        }

        // The cost-balance query the cell-change handler (Change, which nothing calls) reads is in no file.
        private void GetCostPriceBalance(string itemNCode, string attrib1, string attrib2, string attrib3, string attrib4, string attrib5, string attrib6, string itemBatch, out DataRow dr)
        {
            throw new NotSupportedException("the cost-balance query is in no file");
        }

        private void TemporaryCostBalanceWithOutBatch(string itemNCode, string attrib1, string attrib2, string attrib3, string attrib4, string attrib5, string attrib6, string itemBatch, ref DataRow dr)
        {
            throw new NotSupportedException("the cost-balance query is in no file");
        }

        // The detail setters the bill's averaging calls (bill_Average_*) pass on to; nothing calls those.
        private void bill_SBSetDetail_WarehouseNCodeID(long warehouseNCodeID) { SetColumnValue("WarehouseNCodeID", warehouseNCodeID); }
        private void bill_SBSetDetail_WarehouseDate(DateTime warehouseDate) { SetColumnValue("WarehouseDate", warehouseDate); }
        private void bill_SBSetDetail_SourceNCodeID(long sourceNCodeID) { SetColumnValue("SourceNCodeID", sourceNCodeID); }

        private void SetColumnValue(string column, object value)
        {
            DataView dv = (DataView)this.grdMain.DataSource;
            if (dv == null || !dv.Table.Columns.Contains(column)) return;
            for (int i = 0; i < dv.Count; i++) dv[i][column] = value;
        }

        /// <summary>A new warehouse clears the batch bill codes of the lines.</summary>
        internal void ClearBatchBillNCodeID()
        {
            SetColumnValue("BatchBillNCodeID", DBNull.Value);
        }

        // Lost with a piece of the result; the files show no behaviour (as SetSupplierItemName has none).
        internal void SetCustomerDefaultValue(long lngCustomerNCodeID) { }
        internal void SetSupplierDefaultValue(long lngSupplierNCodeID) { }
        internal void GetExchangeRate1(DateTime billDate) { }

        /// <summary>The selected lines, as rows of the grid's table.</summary>
        private DataTable GetSelectedData()
        {
            DataTable selected = this.ReadDataSource().Table.Clone();
            foreach (DataGridViewRow row in this.grdMain.SelectedRows)
            {
                DataRowView drv = row.DataBoundItem as DataRowView;
                if (drv != null) selected.ImportRow(drv.Row);
            }
            return selected;
        }

        /// <summary>Quantity columns take the quantity value type.</summary>
        private void FillItemQtyDataGridViewColumn(ZalveZa.UIControl.TSDataGridViewTextBoxColumn column)
        {
            if (column != null) column.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.UFTQty;
        }

        private DataView GetResult(int bizObjID, string filter)
        {
            return (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(bizObjID, filter);
        }

        private static class UserOp
        {
            internal static bool QueryPermission(string permission)
            {
                bool allowed;
                string message;
                PerformVerifyPermission.VerifyPermission(permission, out allowed, out message);
                return allowed;
            }
        }

        /// <summary>Sets one procedure's parameter value in a parameter set (the ids are the procedures').</summary>
        private class ParamSetter
        {
            internal object SetParam(int procedureID, object parms, string value)
            {
                StringDict dict = new StringDict();
                StringDict given = parms as StringDict;
                if (given != null) foreach (KeyValuePair<string, string> kv in given) dict[kv.Key] = kv.Value;
                dict[procedureID.ToString()] = value;
                return dict;
            }
        }
    }

    public partial class StockBillDetailFitting_Result
    {
        public StockBillDetailFitting_Result(TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            this.grdMain.CellPromptBizObjCreated += new CellPromptBizObjCreatedEventHandler(OnCNCodeSelectCriteria);
        }
    }

    public partial class StockBillDetailGlass_Result
    {
        // The dimension kind its EDimenType setter keeps (nothing reads it) and the balance-filter flag nothing sets.
        private ZalveZa.IM.Enums.DimenType eDimenType;
        internal bool bFilterSndPureQtyBal;

        public StockBillDetailGlass_Result(TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            this.grdMain.CellPromptBizObjCreated += new CellPromptBizObjCreatedEventHandler(OnGridCellBizObjCreated);
        }
    }

    public partial class StockBillDetailMeterial_Result
    {
        // The dimension kind its EDimenType setter keeps (nothing reads it), the new-transaction flag and the
        // first-load flag (its data-source handler computes the second quantities while it is set) nothing sets.
        private ZalveZa.IM.Enums.DimenType m_DimenType;
        internal bool IsNewTran;
        private bool isInitMeterialInfo;

        public StockBillDetailMeterial_Result(TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            this.grdMain.CellPromptBizObjCreated += new CellPromptBizObjCreatedEventHandler(grdMain_CellPromptBizObjCreated);
        }
    }

    public partial class StockBillDetail_Field
    {
        // The header's warehouse editor, as the fitting and glass fields name it.
        internal TSEditor _tsWareHouse { get { return this.WarehouseNCodeIDField as TSEditor; } }
        internal TSEditor txtWarehouse { get { return this.WarehouseNCodeIDField as TSEditor; } }
        internal TSEditor ctlNCode { get { return this.WarehouseNCodeIDField as TSEditor; } }
        // Set around the price-approval button's action.
        internal bool IsApprovePriceAction;

        /// <summary>The number of the bill's detail records (its lines' select type) the filter selects.</summary>
        internal int ReadRecordCount(string filter)
        {
            int errorDataBase = 0;
            CYSAREX.Data.Contants.enDataProxyError error = CYSAREX.Data.Contants.enDataProxyError.None;
            string message = "";
            ZalveZa.BizObj.ERPBizObjBase lines = (ZalveZa.BizObj.ERPBizObjBase)((PresentationEdit)this.Presentation).PresentationChildren[0].BizObj;
            DataView found = ZalveZa.Data.WSSynCaller.GetOnePage(false, lines.QuerySelectType, filter, ref errorDataBase, ref error, ref message);
            ZalveZa.Helper.WinFunction.ParseDBReturn(errorDataBase, error, message);
            return found == null ? 0 : found.Count;
        }

        // The header values the batch-number rules read (CreateItemBatch) that no property holds: the bill
        // type's code and name, the employee's and the project's names, as its other editors are read.
        internal string BillTypeNCode { get { return EditorCode("StockBillType"); } }
        internal string BillTypeName { get { return EditorText("StockBillType"); } }
        internal string EmployeeName { get { return EditorText("EmployeeNCodeID"); } }
        internal string ProjectName { get { return EditorText("ProjectNCodeID"); } }

        private string EditorCode(string name)
        {
            TSEditor editor = GetEditor(name) as TSEditor;
            if (editor == null || editor.Value4DB == DBNull.Value || editor.Value4DB.ToString().TrimEnd() == "") return "";
            return editor.SelectedCode.ToString();
        }

        private string EditorText(string name)
        {
            ZalveZa.UIControl.ITSEditor editor = GetEditor(name);
            if (editor == null || editor.Value4DB == DBNull.Value || editor.Value4DB.ToString().TrimEnd() == "") return "";
            return editor.Text;
        }

        internal void ApprovePrice(bool approving)
        {
            this.IsApprovePriceAction = approving;
        }
    }
}

namespace ZalveZa.IM.Adapter
{
    public partial class StockBillDetail_Result
    {
        // Kept open while the lines are rebuilt (AutoMatchSN); this result is no dialog, so nothing reads it.
        private DialogResult DialogResult;
    }

    /// <summary>
    /// The manual-pricing rebate class the detail button's ApprovePriceInfo calls is in no file (and nothing
    /// calls ApprovePriceInfo); declared from that call, with no behaviour the files show.
    /// </summary>
    internal static class BelraLinPublicClass
    {
        internal static void ApprovePriceInfo() { }
    }

    /// <summary>Reads a grid or table value as a number (empty as 0).</summary>
    internal static class AdapterUtil
    {
        internal static decimal GetData2Decimal(object value)
        {
            if (value == null || value == DBNull.Value || value.ToString().Trim() == "") return 0m;
            return Convert.ToDecimal(value);
        }
    }
}
