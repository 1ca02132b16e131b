/*
 * Runs the query with the caller's criteria and paging unchanged, opens edits in a dialog, and
 * adds door-parameter columns and criteria to the configuration. The query override copies the
 * field criteria, grid criteria and paging flags from the incoming arguments into a new argument
 * object and hands that to the base. Each configuration hook lets the base class fill its
 * arguments first, then passes the same arguments to DoorParmColumnHelper.
 */
using System.Windows.Forms;
using ZalveZa.Presentation;

namespace ZalveZa.SM.Presentation
{
    public class SMProcessStatistics_Query : PresentationQueryPerm
    {
        public SMProcessStatistics_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string fc = "";
            string gc = "";
            int toPageIndex = -1;
            bool toFirstPage = false;
            bool toLastPage = false;

            // The loop runs once: it copies the five values and then breaks.
            while (true)
            {
                fc = e.FieldsCriteria;

                gc = e.GridCriteria;
                toPageIndex = e.ToPageIndex;
                toFirstPage = e.ToFirstPage;
                toLastPage = e.ToLastPage;

                break;
            }

            // The base receives a new argument object built from the copied values, not the
            // instance the caller passed in.
            base.OnPerformQuery(
                new PerformQueryEventArgs(fc, gc,
                        toPageIndex, toFirstPage, toLastPage));

        }

        protected override void OnUIShowEdit(UIShowEditEventArgs args)
        {
            // The flag is set before the base call so the base sees it when it shows the editor.
            args.ShowInDialog = true;
            base.OnUIShowEdit(args);
        }



        protected override void OnGetResultConfigData(ZalveZa.Presentation.GetResultConfigDataArgs args)
        {
            base.OnGetResultConfigData(args);

            // Runs after the base call, so the helper works on configuration data the base has
            // already filled.
            ZalveZa.PageCommon.DoorParmColumnHelper.DoorParm4ResultConfigData(args, true);
        }

        protected override void OnGetCriteriaConfigData(GetCriteriaConfigDataArgs args)
        {
            base.OnGetCriteriaConfigData(args);
            ZalveZa.PageCommon.DoorParmColumnHelper.
                DoorParm4CriteriaConfigData(args);
        }

        protected override void OnGetCriteriaProjectData(ZalveZa.Plugin.GetCriteriaProjectDataEventArgs args)
        {
            base.OnGetCriteriaProjectData(args);

            ZalveZa.PageCommon.DoorParmColumnHelper.
                DoorParm4CriteriaProjectData(args);
        }

    }
}
