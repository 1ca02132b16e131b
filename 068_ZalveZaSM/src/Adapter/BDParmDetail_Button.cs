/*
 * Adds items to a command toolstrip's buttons: after the base setup runs, it appends a video
 * helper dropdown to the strip and ties the visibility of the two upload buttons to the
 * App_WebOrder permission.
 */
using System.Windows.Forms;


using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Adapter;
using ZalveZa.PageCommon;

namespace ZalveZa.SM.Adapter
{
    public class BDParmDetail_Button : AdapterButtonToolStripPerm
    {
        public BDParmDetail_Button(global::ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }

        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();
            // Items.Add places the helper button after every item already in the strip, including
            // any the base call added.
            ERPToolStripDropDownButton helperButton = (ERPToolStripDropDownButton)ZalveZa.PageCommon.HelperCenter.VideoHelper.GetHelperButton(130300);
            tsCommand.Items.Add(helperButton);
            IERPButton btnRARUpload = (IERPButton)GetButtonInAll("btnRARUpload");
            IERPButton btnNormalUpload = (IERPButton)GetButtonInAll("btnNormalUpload");
            // Either upload button may be absent; a missing one is skipped, and a present one is
            // hidden whenever App_WebOrder is false.
            if (btnRARUpload != null)
            {
                btnRARUpload.Visible = ApplicationPermission.App_WebOrder;
            }
            if (btnNormalUpload != null)
            {
                btnNormalUpload.Visible = ApplicationPermission.App_WebOrder;
            }
        }
    }
}
