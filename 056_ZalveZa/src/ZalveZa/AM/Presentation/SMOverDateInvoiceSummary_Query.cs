/*
 * Hands each query to the base with the same fields criteria, grid criteria and paging values it
 * received, and leaves result handling to the base. Each config hook lets the base fill its args
 * first and then passes the same args to DoorParmColumnHelper, so the helper works on what the
 * base produced.
 */
namespace ZalveZa.AM.Presentation
{
    using ZalveZa.PageCommon;
    using ZalveZa.Plugin;
    using ZalveZa.Presentation;
    
    public class SMOverDateInvoiceSummary_Query : PresentationQuery
    {
        public SMOverDateInvoiceSummary_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string fieldsStatement;
            string gridStatement;
            int toPageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;
            fieldsStatement = e.FieldsCriteria;
            gridStatement = e.GridCriteria;
            // New args are built from the incoming values unchanged, so the base sees the same
            // criteria and paging as the caller sent.
            base.OnPerformQuery(new PerformQueryEventArgs(fieldsStatement, gridStatement, toPageIndex, toFirstPage, toLastPage));
        }
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            // No handling is added here, so results reach the page as the base leaves them.
            base.OnHandleQueryResult(args);
        }
        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            base.OnGetResultConfigData(args);
            // The helper runs after the base, so it works on the result config the base placed in
            // args.
            DoorParmColumnHelper.DoorParm4ResultConfigData(args, true);
        }
        protected override void OnGetCriteriaConfigData(GetCriteriaConfigDataArgs args)
        {
            base.OnGetCriteriaConfigData(args);
            DoorParmColumnHelper.DoorParm4CriteriaConfigData(args);
        }
        protected override void OnGetCriteriaProjectData(GetCriteriaProjectDataEventArgs args)
        {
            base.OnGetCriteriaProjectData(args);
            DoorParmColumnHelper.DoorParm4CriteriaProjectData(args);
        }
    }
}
