using System;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.IAdapter;
using ZalveZa.IM.Adapter;
using ZalveZa.IM.Presentation;
using ZalveZa.PageCommon.Controls;
using ZalveZa.Presentation;
using ZalveZa.UIBase_Perm;

// Page 38029 (the new stock manager: stock by warehouse item type, with its filter and item picture): the page its
// factory names is in no file; written as IM's fast query pages are, over 061's presentation, criteria and result,
// with the stock filter beside its grid; the members its presentation and result use and no file holds.
namespace ZalveZa.IM
{
    public class IMStockBillManagerNew_q : UIQueryFast
    {
        private StockBillManagerNewFilter filter;

        public IMStockBillManagerNew_q(StringDict pageParms) : base(pageParms)
        {
            this.AutoScaleMode = AutoScaleMode.Font;
            this.filter = new StockBillManagerNewFilter(this.grdMain, 7);
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(IMStockBillManagerNew_Query); }
        }

        protected override Type AdapterCriteriaType
        {
            get { return typeof(IMStockBillManagerNew_Criteria); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(IMStockBillManagerNew_Result); }
        }

        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            return new IMStockBillManagerNew_Result(this.grdMain, this.filter);
        }
    }
}

namespace ZalveZa.IM.Adapter
{
    partial class IMStockBillManagerNew_Result
    {
        private StockBillManagerNewFilter filter;

        /// <summary>
        /// The stock list over the page's grid and its filter: the filter's query re-runs the list with its condition;
        /// the grid's row change shows the item's picture, its edits and cell formatting go to the result's handlers.
        /// </summary>
        public IMStockBillManagerNew_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid, StockBillManagerNewFilter filter)
            : base(dataGrid)
        {
            this.filter = filter;
            filter.QueryFilterEvent += new StockBillManagerNewFilter.QueryFilterEventHandle(filter_QueryFilterEvent);
            dataGrid.CurrentCellChanged += new EventHandler(grdMain_CurrentCellChanged);
            dataGrid.CellEndEdit += new DataGridViewCellEventHandler(grdMain_CellEndEdit);
            dataGrid.CellFormatting += new DataGridViewCellFormattingEventHandler(grdMain_CellFormatting);
        }
    }
}

namespace ZalveZa.IM.Presentation
{
    partial class IMStockBillManagerNew_Query
    {
        private IMStockBillManagerNew_Criteria StockCriteria;
        private IMStockBillManagerNew_Result StockResult;
        /// <summary>The warehouse item type the criteria chose for the last toolbar action ("0".."2").</summary>
        private string ItemType;
        /// <summary>The module log the page was opened with (_ModuleLog), which the bills it opens extend.</summary>
        private string ModuleLogPrefix
        {
            get { return PageParms != null && PageParms.ContainsKey("_ModuleLog") ? PageParms["_ModuleLog"] : ""; }
        }
        /// <summary>The stock-check mode that opens the material stock-check pages (38023); what sets it is in no file.</summary>
        private bool IsQXTmod;
    }
}
