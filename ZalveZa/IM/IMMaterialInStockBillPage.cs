using System;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.IAdapter;
using ZalveZa.IM.Adapter;
using ZalveZa.IM.Presentation;
using ZalveZa.PageCommon.Controls;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.Presentation;

// Page 38030 (material in-stock bills): the page its factory names is in no file; written as its stock-out sibling
// IMMaterialOutStockBill_q is (a fast query page over 061's presentation and result, with the material-sale filter
// beside its grid, here in its in-stock scene), with the members its presentation and result use and no file holds.
namespace ZalveZa.IM
{
    public class IMMaterialInStockBill_q : UIQueryFast
    {
        private MaterialSellFilter filter;

        public IMMaterialInStockBill_q(StringDict pageParms) : base(pageParms)
        {
            this.AutoScaleMode = AutoScaleMode.Font;
            this.filter = new MaterialSellFilter(MaterialSellType.InStock, this.grdMain, 7);
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(IMMaterialInStockBill_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(IMMaterialInStockBill_Result); }
        }

        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            return new IMMaterialInStockBill_Result(this.grdMain, this.filter);
        }
    }
}

namespace ZalveZa.IM.Adapter
{
    partial class IMMaterialInStockBill_Result
    {
        private Control mft;
        private string fixedFilter;

        /// <summary>The list over the page's grid and its filter: the filter's query re-runs the list with its condition.</summary>
        public IMMaterialInStockBill_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid, MaterialSellFilter filter)
            : base(dataGrid)
        {
            mft = filter;
            filter.QueryFilterEvent += new MaterialSellFilter.QueryFilterEventHandle(Mft_QueryFilterEvent);
        }
    }
}

namespace ZalveZa.IM.Presentation
{
    partial class IMMaterialInStockBill_Query
    {
        private IMMaterialInStockBill_Result inStockBillResult;
    }
}
