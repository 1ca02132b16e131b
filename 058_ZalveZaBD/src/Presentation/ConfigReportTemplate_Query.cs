/*
 * Restricts report-template lists to one business object and query-page flag. When a record is
 * added, it passes those same two page parameters to the edit page, so a new template carries the
 * values the list filters by.
 */
using ZalveZa.Presentation;

namespace ZalveZa.BD.Presentation
{
    public class ConfigReportTemplate_Query : PresentationQuery
    {
        public ConfigReportTemplate_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // BizObjID and IsQueryPage are indexed directly and inserted as-is, so both must be
            // present. For example, 5 and 1 append " BizObjID = 5 and IsQueryPage=1 and
            // ReportInfoID is NULL".
            string where = e.GridCriteria;
            where = where + (where == "" ? "" : " and ") + string.Format(" BizObjID = {0} and IsQueryPage={1} and ReportInfoID is NULL", PageParms["BizObjID"], PageParms["IsQueryPage"]);
            base.OnPerformQuery(new PerformQueryEventArgs(e.FieldsCriteria, where, e.ToPageIndex, e.ToFirstPage, e.ToLastPage));
        }
        protected override void OnUICreateEdit(UICreateEditEventArgs args)
        {
            // Only the "_Add" status copies the two keys; opening an existing row passes no extra
            // parameters.
            if (!string.IsNullOrEmpty(args.PageStatus) && args.PageStatus == "_Add")
            {
                args.PageParms.Add("BizObjID", PageParms["BizObjID"]);
                args.PageParms.Add("IsQueryPage", PageParms["IsQueryPage"]);
            }
            base.OnUICreateEdit(args);
        }
    }
}
