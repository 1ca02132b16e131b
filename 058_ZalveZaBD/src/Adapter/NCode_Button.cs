/*
 * Manages the toolbar buttons of the NCode edit page. OnButtonCreated looks up the named buttons
 * once and caches them in fields. It also relabels the two submit buttons when the page comes from
 * an editor popup. ChangeButtonStatus later reads the approved and forbidden flags from the page's
 * NCode_Field and sets which buttons are enabled, with the forbidden state overriding the rest.
 * OnButtonCreated has to run before the status method, because the status method reads the cached
 * fields.
 */
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using System.Windows.Forms;
using ZalveZa.BD.Presentation;

namespace ZalveZa.BD.Adapter
{
    public partial class NCode_Button : AdapterButtonToolStripPerm
    {
        /// <summary>
        /// Filled in OnButtonCreated by name. ChangeButtonStatus null-checks btnApprove, btnForbid,
        /// btnImage and btnAdvanceReceive before using them.
        /// </summary>
        private IERPButton btnApprove;
        private IERPButton btnUnApprove;
        private IERPButton btnForbid;
        private IERPButton btnUnForbid;
        private IERPButton btnImage;
        private IERPButton AddSubmitOnly;
        private IERPButton EditSubmit;
        private IERPButton btnAdvanceReceive;

        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();

            //审核
            btnApprove = (IERPButton)GetButton("btnApprove");
            //反审核
            btnUnApprove = (IERPButton)GetButton("btnUnApprove");
            //禁用
            btnForbid = (IERPButton)GetButton("btnForbid");
            //启用
            btnUnForbid = (IERPButton)GetButton("btnUnForbid");
            
            //界面上的图片按钮
            btnImage = (IERPButton)GetButton("btnImage");

            //直接增加
            AddSubmitOnly = (IERPButton)GetButton("AddSubmitOnly");

            //保存审核并取回
            EditSubmit = (IERPButton)GetButton("EditSubmit");

            //预收款
            btnAdvanceReceive = (IERPButton)GetButton("btnAdvanceReceive");

            // The ContainsKey test guards the lookup, so pages opened without this parameter keep
            // their default labels. Only the exact value "1" triggers the relabel.
            if (this.PageParms.ContainsKey("_OpenFromEditorPopupAdd") &&
                this.PageParms["_OpenFromEditorPopupAdd"] == "1")
            {
                // One local is reused for both buttons, and each gets 并取回 appended to its current
                // text. For example, a label X becomes X并取回.
                IERPButton btn = AddSubmitOnly;
                btn.Text = btn.Text + "并取回";
                btn = EditSubmit;
                btn.Text = btn.Text + "并取回";
            }
        }

        /// <summary>
        /// The base applies its status rules first. This method then overrides the enabled state
        /// from the record's approved and forbidden flags.
        /// </summary>
        public override void ChangeButtonStatus(string strPageStatus)
        {
            base.ChangeButtonStatus(strPageStatus);
            // Requires Presentation to be an NCode_Edit whose AdapterField is an NCode_Field.
            // Otherwise an as-cast yields null and the member access throws.
            NCode_Field NCodeField = (Presentation as NCode_Edit).AdapterField as NCode_Field;
            bool appFlag = NCodeField.NCodeApproved;
            bool forFlag = NCodeField.NCodeForbidden;

            // Approve and un-approve stay mutually exclusive. With appFlag true, Approve is
            // disabled and UnApprove enabled. The partner button is used inside the same null
            // check.
            if (btnApprove != null)
            {
                btnApprove.Enabled = !appFlag;
                btnUnApprove.Enabled = appFlag;
            }
            if (btnForbid != null)
            {
                btnForbid.Enabled = !forFlag;
                btnUnForbid.Enabled = forFlag;
            }

            // Runs after the pairs above, so a forbidden record overrides them. For example,
            // approved=false and forbidden=true first enables Approve, then disables both approve
            // buttons along with Copy, EditSubmit, the image button, Reset, Delete and AddSubmit.
            if (forFlag)
            {
                if (btnApprove != null)
                {
                    btnApprove.Enabled = false;
                    btnUnApprove.Enabled = false;
                }
                GetButton("Copy").Enabled = false;
                GetButton("EditSubmit").Enabled = false;
                if (btnImage != null)
                {
                    btnImage.Enabled = false;
                }
                GetButton("Reset").Enabled = false;
                GetButton("Delete").Enabled = false;
                GetButton("AddSubmit").Enabled = false;
            }

            if (btnAdvanceReceive != null)
            {
                // Shown only when advance gathering is permitted and simple-bill mode is off. This
                // is recomputed on every status change.
                btnAdvanceReceive.Visible = ZalveZa.AppShop.ApplicationPermission.App_AdvanceGathering && !ZalveZa.AppShop.ApplicationPermission.App_SimpleBill;
            }
        }
    }

}
