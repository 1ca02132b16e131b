#region script
/* 描述: 目前在采购系统中适用的限价表功能
*/
#endregion

using System.Windows.Forms;

using ZalveZa.Adapter;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
using ZalveZa.PageCommon.Adapter;

namespace ZalveZa.PageCommon.Adapter
{
    public class LimitPrice_Button : ZalveZa.Adapter.AdapterButtonToolStrip
    {
        public LimitPrice_Button(ZalveZa.Controls.ERPToolStrip tsCommand) : base(tsCommand) { }
        private IERPButton btnQuery = null;

        /// <summary>
        /// After the base creates the toolstrip buttons, this hides the button registered as
        /// btnFilter so it does not appear on this page. If GetButton finds no such button, nothing
        /// changes.
        /// </summary>
        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();
            btnQuery = (IERPButton)GetButton("btnFilter");
            if (btnQuery != null)
            {
                btnQuery.Visible = false;
            }
        }
    }
}
