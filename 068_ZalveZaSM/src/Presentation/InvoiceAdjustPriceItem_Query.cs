/*
 * Runs the query with grid criteria set to "1<>1", a condition no row satisfies. Any exception
 * from the base query goes to WinFunction.DealWithError and is not rethrown.
 */
namespace ZalveZa.SM.Presentation
{
    using System;
    using ZalveZa.Helper;
    using ZalveZa.Presentation;

    public class InvoiceAdjustPriceItem_Query : PresentationQuery
    {
        public InvoiceAdjustPriceItem_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            try
            {
                // This overwrites whatever grid criteria the caller supplied; the field criteria
                // and paging in e are left as they are.
                e.GridCriteria = "1<>1";
                base.OnPerformQuery(e);
            }
            catch (Exception Exception)
            {
                WinFunction.DealWithError(Exception);
            }
        }
    }
}
