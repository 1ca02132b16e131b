/*
 * Permission-query hooks that set _BizObjID to "10168" when an edit view is created and ask for
 * that view to be shown in a dialog, each before the base handler runs.
 */
using ZalveZa.Presentation;

namespace PresentationHooks
{
    internal class EditDialogPermission : PresentationQueryPerm
    {
        public EditDialogPermission(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void OnUICreateEdit(UICreateEditEventArgs e)
        {
            // This is set before the base call, so the base sees the forced ID.
            e.PageParms["_BizObjID"] = "10168";
            base.OnUICreateEdit(e);
        }

        protected override void OnUIShowEdit(UIShowEditEventArgs e)
        {
            e.ShowInDialog = true;
            base.OnUIShowEdit(e);
        }
    }
}
