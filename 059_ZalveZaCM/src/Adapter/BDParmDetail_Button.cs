/*
 * Adds a video helper dropdown, fetched by a fixed id, to the page's helper menu after the base
 * adapter has created its buttons.
 */
using ZalveZa.Adapter;
using System.Windows.Forms;
using ZalveZa.PageCommon.HelperCenter;
using ZalveZa.Controls;

namespace ZalveZa.CM.Adapter
{
    public class BDParmDetail_Button : AdapterButtonToolStripPerm
    {
        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();
            ERPToolStripDropDownButton tsbHelper = (ERPToolStripDropDownButton)VideoHelper.GetHelperButton(130300);
            this.CurrentPage.HelperButton.Items.Add(tsbHelper);
        }
    }
}
