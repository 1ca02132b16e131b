/*
 * Adds a drop-down button, fetched by VideoHelper.GetHelperButton(1401), to the end of the command
 * tool strip, after the base class has created its own buttons.
 */
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.PageCommon.HelperCenter;

namespace ZalveZa.BD.Adapter
{
    public class SBConfig_Button : AdapterButtonToolStripPerm
    {
        public SBConfig_Button(ZalveZa.Controls.ERPToolStrip tsCommand) : base(tsCommand) { }
        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();
            ERPToolStripDropDownButton eRPToolStripDropDownButton = (ERPToolStripDropDownButton)VideoHelper.GetHelperButton(1401);
            this.tsCommand.Items.Add(eRPToolStripDropDownButton);
        }
    }
}
