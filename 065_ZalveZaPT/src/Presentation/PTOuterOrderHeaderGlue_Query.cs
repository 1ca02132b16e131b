/*
 * A query screen whose edit view opens as a dialog, with custom actions passed to the base
 * handling unchanged.
 */
using System.Windows.Forms;

using ZalveZa.GA.Common.ThreadSynchronization;
using ZalveZa.Presentation;



namespace ZalveZa.PT.Presentation
{
    public partial class PTOuterOrderHeaderGlue_Query : ZalveZa.Presentation.PresentationQuery
    {
        protected override void OnUIShowEdit(UIShowEditEventArgs args)
        {
            // This is set before the base call so that it applies to the edit being shown.
            args.ShowInDialog = true;

            base.OnUIShowEdit(args);

        }

        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);
        }
    }
}
