/*
 * Edit page whose database-action callback, after the base handling runs, closes the page when an
 * add is submitted, unless the page parameters carry a CopyBOMGroup key.
 */
using System;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.UIControl;

namespace ZalveZa.SM.Presentation
{
    public class BDDoorParmGoup_Edit : PresentationEditPerm
    {
        public BDDoorParmGoup_Edit(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        protected override void OnPerformDBActionCallback(PerformDBActionErrorEventArgs args)
        {
            object buttonAction = args.ButtonAction;
            object outs = args.ExecOutParms;

            // Base handling runs first, so the close check on the button action only happens after
            // the result has been processed.
            base.OnPerformDBActionCallback(args);

            if ("AddSubmit".Equals(buttonAction) == true)
            {
                if (PageParms.ContainsKey("CopyBOMGroup") == false)
                {
                    this.CloseUIPage();
                    throw new System.Exception("");
                }
            }
        }
    }
}
