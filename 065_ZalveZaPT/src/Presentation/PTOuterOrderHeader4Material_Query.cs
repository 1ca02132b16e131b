/*
 * Configures a query screen so that its edit page gets a fixed business-object ID and opens as a
 * dialog.
 */
using System.Windows.Forms;
using ZalveZa.GA.Common.ThreadSynchronization;
using ZalveZa.Presentation;

namespace ZalveZa.PT.Presentation
{
    public partial class PTOuterOrderHeader4Material_Query : PresentationQueryPerm
    {
        protected override void OnUICreateEdit(UICreateEditEventArgs args)
        {
            // This is set before the base call so that the edit being created sees it.
            args.PageParms["_BizObjID"] = "20031";

            base.OnUICreateEdit(args);
        }

        protected override void OnUIShowEdit(UIShowEditEventArgs args)
        {
            args.ShowInDialog = true;

            base.OnUIShowEdit(args);
        }
    }
}
