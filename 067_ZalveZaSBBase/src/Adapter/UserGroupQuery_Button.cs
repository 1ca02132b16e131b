/*
 * Hides tsCommand only after the base class has finished creating the buttons, so the base setup
 * always runs first.
 */
using ZalveZa.Adapter;
using ZalveZa.Presentation;

namespace ZalveZa.SBBase.Adapter
{
    public partial class UserGroupQuery_Button : AdapterButtonToolStripPerm
    {
        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();
            this.tsCommand.Visible = false;

        }
    }
}
