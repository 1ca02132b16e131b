/*
 * Appends a video help drop-down button to this page's command toolbar after the base class has
 * created its buttons.
 */
namespace ZalveZa.BD.Adapter
{
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using ZalveZa.Adapter;
    using ZalveZa.Controls;
    using ZalveZa.PageCommon;
    using HelperCenter = ZalveZa.PageCommon.HelperCenter;

    public partial class BDBillCodingRule_Button : AdapterButtonToolStripPerm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnButtonCreated()
        {
            // Because the base runs first, Add appends the help button after whatever items the
            // base has already placed on tsCommand.
            base.OnButtonCreated();
            ERPToolStripDropDownButton helpButton;
            int headerVersion = 150200;
            helpButton = (ERPToolStripDropDownButton) HelperCenter.VideoHelper.GetHelperButton(headerVersion);
            ((ToolStrip) this.tsCommand).Items.Add(helpButton);
        }
    }
}
