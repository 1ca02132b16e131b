/*
 * Answers get-page requests raised through the shared event by reading a numeric page type from
 * the arguments, building the matching page for codes it knows, and writing that page back into
 * the arguments for the caller.
 */
using ZalveZa.BaseType;
using ZalveZa.RP;

namespace PageRouting
{
    internal partial class PageRequestRouter
    {
        public PageRequestRouter()
        {
            InitializeInstance(this);
        }

        public static void HandleGetPageRequest(object e)
        {
            GetPageEventArgs args = (GetPageEventArgs)e;
            // Only this module's block of codes, 41001 through 41999, is handled; any other type
            // leaves PageResult as it was.
            if (args.PageType >= 41001 && args.PageType < 42000)
            {
                // Twelve codes, 41001 to 41012, are mapped; an unlisted code inside the range,
                // such as 41500, matches no case and also leaves PageResult unchanged.
                switch (args.PageType)
                {
                    case 41005:
                        // Each page gets the request parameters cast to StringDict; PageParams of
                        // another type makes that cast throw.
                        args.PageResult = new RPInvoiceHeader_q((StringDict)args.PageParams);
                        break;
                    case 41001:
                        args.PageResult = new PaymentDetail_b((StringDict)args.PageParams);
                        break;
                    case 41004:
                        args.PageResult = new RPInvoiceDetail_b((StringDict)args.PageParams);
                        break;
                    case 41010:
                        args.PageResult = new RPSupplierAdvancePayment_d((StringDict)args.PageParams);
                        break;
                    case 41007:
                        args.PageResult = new RPOtherReceiveHeaderDetail_q((StringDict)args.PageParams);
                        break;
                    case 41009:
                        args.PageResult = new RPOtherPaymentHeaderDetail_q((StringDict)args.PageParams);
                        break;
                    case 41006:
                        args.PageResult = new RPOtherReceiveHeader_b((StringDict)args.PageParams);
                        break;
                    case 41003:
                        args.PageResult = new RPPaymentHeader_q((StringDict)args.PageParams);
                        break;
                    case 41008:
                        args.PageResult = new RPOtherPaymentHeader_b((StringDict)args.PageParams);
                        break;
                    case 41011:
                        args.PageResult = new FundBook_q((StringDict)args.PageParams);
                        break;
                    case 41012:
                        args.PageResult = new FundBookEdit_d((StringDict)args.PageParams);
                        break;
                    case 41002:
                        // This page is built without the request parameters, so PageParams is
                        // ignored for code 41002.
                        args.PageResult = new RPPaymentManagerHeader();
                        break;
                }
            }
        }
    }
}
