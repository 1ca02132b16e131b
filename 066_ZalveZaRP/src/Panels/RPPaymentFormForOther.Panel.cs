/*
 * Field panel for the other-payment editor that adds no behaviour of its own and leaves field
 * reading to the base panel.
 */
using ZalveZa.Adapter;
using ZalveZa.Presentation;

namespace Panels
{
    internal class OtherPaymentFieldPanel : AdapterFieldPanel
    {
        public OtherPaymentFieldPanel(System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }

        protected override void OnReadFieldsValue(ReadFieldsValueEventArgs e)
        {
            base.OnReadFieldsValue(e);
        }


    }

}
