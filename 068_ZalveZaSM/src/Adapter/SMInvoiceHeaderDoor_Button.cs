/*
 * Hides invoice header toolbar buttons that the application permissions don't allow, once the
 * buttons exist. It finds five buttons by name, hides btnModifyBill when App_ModifyBill is false,
 * and ties the approve and unapprove buttons to App_MultiApprove.
 */
using ZalveZa.Adapter;
using ZalveZa.AppShop;
using ZalveZa.BaseType;

namespace ZalveZa.SM.Adapter
{
    public class SMInvoiceHeaderDoor_Button : AdapterButtonToolStripPerm
    {
        public SMInvoiceHeaderDoor_Button(global::ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }

        /// <summary>
        /// Filled in OnButtonCreated; an as cast leaves a field null when the lookup returns no
        /// IERPButton, so every use below checks for null first.
        /// </summary>
        private IERPButton btnModifyBill;
        private IERPButton btnAppApprove1;
        private IERPButton btnAppApprove2;
        private IERPButton btnAppUnApprove1;
        private IERPButton btnAppUnApprove2;

        #region 界面显示控制

        //将界面的显示放到OnButtonCreated()中  需要等待页面对象创建完成
        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();
            btnModifyBill = GetButtonInAll("btnModifyBill") as IERPButton;
            btnAppApprove1 = GetButtonInAll("btnAppApprove1") as IERPButton;
            btnAppApprove2 = GetButtonInAll("btnAppApprove2") as IERPButton;
            btnAppUnApprove1 = GetButtonInAll("btnAppUnApprove1") as IERPButton;
            btnAppUnApprove2 = GetButtonInAll("btnAppUnApprove2") as IERPButton;

            // This only hides: when App_ModifyBill is true, the button keeps whatever visibility
            // it already had.
            if (ApplicationPermission.App_ModifyBill == false)
            {
                if (btnModifyBill != null)
                {
                    btnModifyBill.Visible = false;
                }
            }

            // Assigned rather than only hidden, so App_MultiApprove true shows these four buttons
            // and false hides them.
            if (btnAppApprove1 != null)
            {
                btnAppApprove1.Visible = ApplicationPermission.App_MultiApprove;
            }
            if (btnAppApprove2 != null)
            {
                btnAppApprove2.Visible = ApplicationPermission.App_MultiApprove;
            }
            if (btnAppUnApprove1 != null)
            {
                btnAppUnApprove1.Visible = ApplicationPermission.App_MultiApprove;
            }
            if (btnAppUnApprove2 != null)
            {
                btnAppUnApprove2.Visible = ApplicationPermission.App_MultiApprove;
            }
        }
        #endregion
    }
}
