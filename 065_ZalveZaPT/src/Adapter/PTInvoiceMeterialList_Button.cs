/*
 * Hides the material production, material collect and cutting-config-file buttons on the invoice
 * material list toolbar when the application runs in simple-bill mode. It acts once the base
 * toolbar has built its buttons, looking each one up by name.
 */
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.Helper;
using ZalveZa.AppShop;
using CYSAREX.DWPUB.Contants;
namespace ZalveZa.PT.Adapter
{
    /// <summary>
    /// PTInvoiceMeterialList_Button  剪料单
    /// </summary>
    public partial class PTInvoiceMeterialList_Button : AdapterButtonToolStrip
    {
        /// <summary>
        /// 创建操作按钮之后处理，相当于重新创建操作按扭
        /// </summary>
        protected override void OnButtonCreated()
        {
            // The base call must run first, because the buttons only exist to be looked up once it
            // has created them.
            base.OnButtonCreated();
            // Unlike the other two buttons, this one is kept on the instance rather than in a
            // local.
            btnMeterialproduction = (IERPButton)this.GetButton("btnMeterialproduction");
            IERPButton btnMeterialCollect = (IERPButton)this.GetButton("btnMeterialCollect");
            IERPButton btnGenCuttingConfigFile = (IERPButton)this.GetButton("btnGenCuttingConfigFile");
            // Outside simple-bill mode, all three buttons keep whatever visibility the base gave
            // them.
            if (ApplicationPermission.App_SimpleBill)
            {
                // A lookup can return null when the toolbar has no button of that name, so each
                // hide is guarded.
                if (btnMeterialproduction != null)
                {
                    btnMeterialproduction.Visible = false;
                }
                if (btnMeterialCollect != null)
                {
                    btnMeterialCollect.Visible = false;
                }
                if (btnGenCuttingConfigFile != null)
                {
                    btnGenCuttingConfigFile.Visible = false;
                }
            }
        }
    }

}
