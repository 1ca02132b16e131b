using ZalveZa.Adapter;
using ZalveZa.Presentation;

namespace Panels
{
    internal class OtherPaymentFieldPanel : AdapterFieldPanel
    {
        protected override void OnReadFieldsValue(ReadFieldsValueEventArgs e)
        {
            base.OnReadFieldsValue(e);
        }


    }

}
