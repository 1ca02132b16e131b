/*
 * Handles the invoice header page's toolbar. It finds the btnOpenAdd button once the buttons exist
 * and lets callers enable or disable it. A separator-typed click is checked against the result
 * grid's selection before the base class handles it, and mixed-trader selections are refused for
 * some business objects.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.Adapter;
using ZalveZa.Presentation;
using ZalveZa.RP.Presentation;
using ZalveZa.PageCommon.Presentation;
using ZalveZa.UIControl;

namespace ZalveZa.RP.Adapter
{
    /// <summary>
    /// RP.Adapter.RPInvoiceHeader_Button 费用发票快捷按钮处理连接器
    /// </summary>
    public partial class RPInvoiceHeader_Button : AdapterButtonToolStrip
    {
        // Lost fields, declared from their use below.
        private ZalveZa.BaseType.IERPButton btnOpenAdd;
        private RPInvoiceHeader_Result interResult;

        public RPInvoiceHeader_Button(ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }

        /// <summary>
        /// 按钮对象创建后调用。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();
            // Stored for SetButtonStatus; if no such button exists, the field stays null and
            // SetButtonStatus does nothing.
            this.btnOpenAdd = (IERPButton)this.GetButton("btnOpenAdd");
        }
        /// <summary>
        /// 设置【新增】按钮的可用状态。
        /// </summary>
        /// <param name="IsEnabled">按钮状态</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void SetButtonStatus(bool IsEnabled)
        {
            if (this.btnOpenAdd != null)
            {
                this.btnOpenAdd.Enabled = IsEnabled;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnButtonClicked(object sender, EventArgs e)
        {
            // Any sender whose ToString is not ToolStripSeparator goes straight to the base
            // handler without the selection check.
            if (!string.Equals(sender.ToString(), "ToolStripSeparator"))
            {
                base.OnButtonClicked(sender, e);
                return;
            }
            if (this.interResult == null)
            {
                this.interResult = ((PresentationQuery)this.Presentation).AdapterResult as RPInvoiceHeader_Result;
            }
            bool blnSameTrader = true;
            // blnSameTrader starts true, and CheckGridSelections on the result adapter may set it
            // false; that adapter is fetched on first use and cached.
            this.interResult.CheckGridSelections(ref blnSameTrader);
            if (!blnSameTrader && this.PageParms.ContainsKey("_BizObjID") && this.PageParms["_BizObjID"] != "")
            {
                // A non-numeric _BizObjID makes Convert.ToInt32 throw. Values outside the four
                // listed cases fall through to the base handler even when the selection is mixed.
                int UcSubSys = Convert.ToInt32(this.PageParms["_BizObjID"]);
                switch (UcSubSys)
                {
                    case 832:
                    case 833:
                        {
                            // Throwing here stops the click before the base handler runs.
                            throw new Exception("请选择同一客户的费用发票记录！");
                        }
                    case 823:
                    case 824:
                        {
                            throw new Exception("请选择同一供应商的费用发票记录！");
                        }
                    default:
                        break;
                }
            }
            base.OnButtonClicked(sender, e);

        }
    }
}
