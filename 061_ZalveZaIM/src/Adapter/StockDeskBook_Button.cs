/*
 * Adapts a command tool strip and, once the base class has created its buttons, hides the filter
 * button when the page parameters ask for it.
 */
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using System.Windows.Forms;

namespace ZalveZa.IM.Adapter
{
    public class StockDeskBook_Button : AdapterButtonToolStrip
    {
        public StockDeskBook_Button(ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }

        protected override void OnButtonCreated()
        {
            // Runs first so that the buttons exist before GetButton looks one up.
            base.OnButtonCreated();
            // The filter stays visible if this key is missing or its value is anything other than
            // "1".
            if (this.PageParms.ContainsKey("FromPage_HiddenCriteria"))
            {
                if (this.PageParms["FromPage_HiddenCriteria"] == "1")
                {
                    this.GetButton("btnFilter").Visible = false;
                }
            }
        }
    }
}
