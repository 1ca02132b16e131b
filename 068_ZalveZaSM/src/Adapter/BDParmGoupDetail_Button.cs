/*
 * Extends a permission-aware tool strip adapter by adding one helper drop-down button after the
 * base class has created its own buttons.
 */
using System.Windows.Forms;

using ZalveZa.Adapter;
using ZalveZa.PageCommon.HelperCenter;
using ZalveZa.Controls;

namespace ZalveZa.SM.Adapter
{
    public class BDParmGoupDetail_Button : AdapterButtonToolStripPerm
    {
        public BDParmGoupDetail_Button(global::ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }

        protected override void OnButtonCreated()
        {
            // Running the base step first puts the helper button after the base buttons in the
            // strip.
            base.OnButtonCreated();

            ERPToolStripDropDownButton FuncButton = null;

            // The helper button is looked up by the numeric key 130301.
            FuncButton = VideoHelper.GetHelperButton(130301) as ERPToolStripDropDownButton;
            tsCommand.Items.Add(FuncButton);
        }
    }
}
