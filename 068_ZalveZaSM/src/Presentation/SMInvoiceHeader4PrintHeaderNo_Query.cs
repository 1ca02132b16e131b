/*
 * Restricts a permission-checked presentation query to a fixed set of out-stock header numbers. It
 * swaps any grid filter for an IN clause built from outStockHeaderNos before handing the query to
 * the base class. The config and project-data overrides let the base class fill their arguments
 * first, then pass them to a shared door-parameter helper.
 */
namespace ZalveZa.SM.Presentation
{
    using CYSAREX.DWPUB.Contants;
    using System;
    using System.Windows;
    using System.Linq;
    using ZalveZa.Presentation;

    public partial class SMInvoiceHeader4PrintHeaderNo_Query : PresentationQueryPerm
    {
        public SMInvoiceHeader4PrintHeaderNo_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            String criteria;
            String realCriteria;
            Int32 page;
            Boolean toFirstPage;
            Boolean toLastPage;

            criteria = e.FieldsCriteria;
            realCriteria = e.GridCriteria;
            page = e.ToPageIndex;
            toFirstPage = e.ToFirstPage;
            toLastPage = e.ToLastPage;
            // The grid criteria read from the arguments is discarded here, so only the
            // header-number filter reaches the base query, while field criteria and paging pass
            // through unchanged.
            realCriteria = "";
            if (outStockHeaderNos != "")
            {
                // The value is inserted verbatim: 'A1','B2' gives OutStockHeaderNo in ('A1','B2'),
                // and an empty value leaves the grid criteria empty.
                realCriteria = string.Concat("OutStockHeaderNo in (", outStockHeaderNos, ")");
            }
            base.OnPerformQuery(new PerformQueryEventArgs(criteria, realCriteria, page, toFirstPage, toLastPage));
        }

        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            base.OnGetResultConfigData(args);
            PageCommon.DoorParmColumnHelper.DoorParm4ResultConfigData(args, true);
        }

        protected override void OnGetCriteriaConfigData(GetCriteriaConfigDataArgs args)
        {
            base.OnGetCriteriaConfigData(args);
            PageCommon.DoorParmColumnHelper.DoorParm4CriteriaConfigData(args);
        }

        protected override void OnGetCriteriaProjectData(Plugin.GetCriteriaProjectDataEventArgs args)
        {
            base.OnGetCriteriaProjectData(args);
            PageCommon.DoorParmColumnHelper.DoorParm4CriteriaProjectData(args);
        }
    }
}
