/*
 * Once the tool strip buttons exist, keeps the "btnOpenAdd" button for SetButtonStatus and hides
 * "btnFilter" when the page parameter FromViewDown is "1".
 */
using System;
using ZalveZa.UIBase;
using ZalveZa.Adapter;
using ZalveZa.BaseType;

namespace ZalveZa.IM.Adapter
{
    public class StockBillHeader_Button : AdapterButtonToolStrip
    {
        public StockBillHeader_Button(ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }

        /// <summary>
        /// Stays null until OnButtonCreated runs, so an earlier SetButtonStatus call changes
        /// nothing.
        /// </summary>
        private IERPButton m_btn;

        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();
            m_btn = (IERPButton)GetButton("btnOpenAdd");

            if (this.PageParms.ContainsKey("FromViewDown") && this.PageParms["FromViewDown"] == "1") 
            {
                ((IERPButton)GetButton("btnFilter")).Visible = false;
            }
            
        }
        /// <summary>
        /// 设置插入子单按钮的状态
        /// </summary>
        public void SetButtonStatus(Boolean IsEnabled)
        {
            if (m_btn != null)
            {
                m_btn.Enabled = IsEnabled;
            }
        }
    }
}
