/*
 * Criteria grid adapter that adds nothing to AdapterCriteriaGrid and passes its creator arguments
 * straight to the base.
 */
using ZalveZa.Adapter;

namespace ZalveZa.RP.Adapter
{
    public class RPPaymentInStock_Criteria : AdapterCriteriaGrid
    {
        public RPPaymentInStock_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

    }
}
