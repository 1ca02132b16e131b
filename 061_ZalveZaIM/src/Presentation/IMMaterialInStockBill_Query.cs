/*
 * A query page for material inbound bills. On every query it appends the fixed filter held by its
 * adapter result object to the grid criteria before calling the base query, and it opens edit
 * forms in a dialog.
 */
using System.Windows.Forms;
using CYSAREX.DWPUB.Common.Domain.DataEntity;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.UIBase.UIPage.Base;
using ZalveZa.UIBase_Perm.Reports;
using ZalveZa.IM.Adapter;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.IM.Presentation
{
    /// <summary>
    /// 供应链_材料入库 -查询类 
    /// <summary>
    public partial class IMMaterialInStockBill_Query : PresentationQueryPerm
    {
        public IMMaterialInStockBill_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            var FixedFilter = (string)e.FieldsCriteria;
            var GridCriteria = (string)e.GridCriteria;
            var ToPageIndex = e.ToPageIndex;
            var ToFirstPage = e.ToFirstPage;
            var ToLastPage = e.ToLastPage;

            // The adapter result is cast and cached on the first query, so later queries reuse the
            // same object and its current FixedFilter.
            if (inStockBillResult == null)
            {
                inStockBillResult = this.AdapterResult as IMMaterialInStockBill_Result;
            }
            //如果GridCriteria不为空,就加and
            if (!string.IsNullOrWhiteSpace(GridCriteria) && !string.IsNullOrWhiteSpace(inStockBillResult.FixedFilter))
            {
                GridCriteria = GridCriteria + " and ";
            }
            // If the grid criteria is "A=1" and the fixed filter is "B=2", the result is "A=1 and
            // B=2". An empty grid criteria gives just "B=2", and a blank fixed filter leaves the
            // grid criteria as it was.
            GridCriteria = GridCriteria + inStockBillResult.FixedFilter;
            e = new PerformQueryEventArgs(FixedFilter, GridCriteria, ToPageIndex, ToFirstPage, ToLastPage);
            base.OnPerformQuery(e);
        }

        protected override void OnUIShowEdit(UIShowEditEventArgs args)
        {
            // ShowInDialog is set before the base call, so the base edit handling already sees it.
            args.ShowInDialog = true;
            base.OnUIShowEdit(args);
        }
    }
}
