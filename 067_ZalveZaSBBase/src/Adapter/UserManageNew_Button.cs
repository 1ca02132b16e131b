/*
 * Toolbar adapter for the user management page. After the base class creates its permission-aware
 * buttons, it shows the "btnAppUserPermission" button only when ApplicationPermission.App_WebOrder
 * is set, then appends a helper drop-down button obtained from VideoHelper.
 */
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.AppShop;
using ZalveZa.Controls;
using ZalveZa.PageCommon.HelperCenter;

namespace ZalveZa.SBBase.Adapter
{
    /// <summary>
    /// 一级页面：用户管理（新）
    /// </summary>
    public partial class UserManageNew_Button : AdapterButtonToolStripPerm
    {
        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();

            IERPButton erpbutt = this.GetButton("btnAppUserPermission");
            // If no button with that name exists, the visibility step is skipped.
            if (erpbutt != null)
            {
                erpbutt.Visible = ApplicationPermission.App_WebOrder;
            }

            ERPToolStripDropDownButton homepage = (ERPToolStripDropDownButton)ZalveZa.PageCommon.HelperCenter.VideoHelper.GetHelperButton(140000);
            this.tsCommand.Items.Add(homepage);
        }

        public override void ChangeButtonStatus(string strPageStatus)
        {
            base.ChangeButtonStatus(strPageStatus);
        }

    }
}
