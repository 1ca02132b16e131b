// What SM's material plan-out-stock query and result (page 30070) use and no piece declares, typed from their use:
// the query's result, chosen rows, material kind of the run (1 profiles, 3 fittings) and its cost-price cache;
// the result's material-sale filter and filter condition and its (grid, filter) constructor, as its sibling
// SMInvoiceMaterialInStock_Result holds them (the filter's query event re-runs the query with its condition), hooking
// the grid handlers the result writes (its CellValueChanged handler unhooks and rehooks itself on grdMain).
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.PageCommon.Controls;
using ZalveZa.SM.Adapter;

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceMaterialPlanOutStock_Query
    {
        private SMInvoiceMaterialPlanOutStock_Result m_PlanResult;
        private List<DataRow> m_SelectedRows;
        private int m_MaterialItemType;
        private Dictionary<string, decimal> cbCostPrice = new Dictionary<string, decimal>();
    }
}

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceMaterialPlanOutStock_Result
    {
        private MaterialSellFilter queryCriteria1;
        private string _FixedFilter;

        public SMInvoiceMaterialPlanOutStock_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid, MaterialSellFilter filter)
            : this(dataGrid)
        {
            queryCriteria1 = filter;
            queryCriteria1.QueryFilterEvent += new MaterialSellFilter.QueryFilterEventHandle(queryCriteria1_QueryFilterEvent);
            grdMain.CellFormatting += new DataGridViewCellFormattingEventHandler(grdMain_CellFormatting);
            grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
        }

        /// <summary>Ends the grid's edit in progress before the chosen rows are read, so a plan quantity being typed
        /// is in its row.</summary>
        internal void GenerateStockIn()
        {
            grdMain.EndEdit();
        }
    }
}
