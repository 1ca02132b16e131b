/*
 * Maps page requests to concrete page objects. HandleGetPage receives a GetPageEventArgs and acts
 * only when PageType lies between 32001 and 33000 and no PageResult has been set yet. Most numbers
 * in that range construct a query or report page from PageParams cast to StringDict. For 32005 it
 * opens or refocuses a single shared quick-query window instead of returning a page. AssemblyStart
 * subscribes the handler to RequestPage's event.
 */
namespace PageRouting
{
    using System.Windows.Forms;
    using ZalveZa.BaseType;
    using ZalveZa.IUI;
    using ZalveZa.AM;

    internal partial class PageRouter
    {
        /// <summary>
        /// Keeps the one quick-query window between calls, so repeated 32005 requests reuse it
        /// until it is closed and disposed.
        /// </summary>
        private static frmAMInvoiceWorkProcess4QuickQuery quickQueryForm;

        /// <summary>
        /// The argument must be a GetPageEventArgs, since a cast to any other type throws
        /// InvalidCastException before any check runs.
        /// </summary>
        public static void HandleGetPage(object o)
        {
            GetPageEventArgs args = (GetPageEventArgs)o;
            int pageType = args.PageType;
            // Returning early whenever PageResult is already non-null means a page set by an
            // earlier subscriber is never replaced.
            if (pageType == 0 || args.PageResult != null)
            {
                return;
            }
            // The range is inclusive: 32001 and 33000 pass, while 31999 or 33001 return with the
            // arguments untouched.
            if (pageType < 32001 || pageType > 33000)
            {
                return;
            }
            switch (pageType)
            {
                case 32001:
                    // A null PageParams casts to a null StringDict, but a non-null value of any
                    // other type throws here and in every similar case.
                    args.PageResult = (IPageApp)new CustomerSalesAmount4Month_q((StringDict)args.PageParams);
                    break;
                case 32002:
                    args.PageResult = (IPageApp)new RPCurrentAccount4AM_q((StringDict)args.PageParams);
                    break;
                case 32003:
                    args.PageResult = (IPageApp)new ItemSalesAmount4Month_q((StringDict)args.PageParams);
                    break;
                case 32004:
                    // This page is built without PageParams, so any parameters sent with 32004 are
                    // ignored.
                    args.PageResult = (IPageApp)new AMInvoiceWorkProcess_b();
                    break;
                case 32005:
                    // A new form is created and shown only when none exists yet or the last one
                    // has been disposed, for example after its window was closed.
                    if (quickQueryForm == null || quickQueryForm.IsDisposed)
                    {
                        quickQueryForm = new frmAMInvoiceWorkProcess4QuickQuery();
                        quickQueryForm.Show();
                    }
                    // Select runs for both a new and a reused form, so a second 32005 request
                    // brings the existing window forward.
                    quickQueryForm.Select();
                    // PageResult stays null, and NoPage is set because the result is a standalone
                    // form rather than an IPageApp.
                    args.NoPage = true;
                    break;
                case 32006:
                    args.PageResult = (IPageApp)new RPCurrentAccount4Supplier_q((StringDict)args.PageParams);
                    break;
                case 32007:
                    args.PageResult = (IPageApp)new RPCustomerReceiveSummary_q((StringDict)args.PageParams);
                    break;
                case 32008:
                    args.PageResult = (IPageApp)new SMOverDateInvoiceSummary_q((StringDict)args.PageParams);
                    break;
                case 32009:
                    args.PageResult = (IPageApp)new MarkUserSalesAmountStatistics_q((StringDict)args.PageParams);
                    break;
                case 32011:
                    args.PageResult = (IPageApp)new CustomRegionAreaAndAmount4Month_q((StringDict)args.PageParams);
                    break;
                // The order of cases does not matter in a switch. 32010, like any in-range number
                // without a case, leaves PageResult null.
                case 32010:
                    break;
                case 32012:
                    args.PageResult = (IPageApp)new CustomRegionAreaAndAmount4ItemProperty_q((StringDict)args.PageParams);
                    break;
                case 32013:
                    args.PageResult = (IPageApp)new MonthArea4ItemProperty_q((StringDict)args.PageParams);
                    break;
                case 32014:
                    args.PageResult = (IPageApp)new ItemStatistics_q((StringDict)args.PageParams);
                    break;
                case 32015:
                    args.PageResult = (IPageApp)new ItemInOutMonthStatistics_q((StringDict)args.PageParams);
                    break;
                case 32016:
                    args.PageResult = (IPageApp)new ItemPropertyColorHor_q((StringDict)args.PageParams);
                    break;
                case 32017:
                    args.PageResult = (IPageApp)new CustomerSalesType4Month_q((StringDict)args.PageParams);
                    break;
                case 32018:
                    args.PageResult = (IPageApp)new SMMaterialSalesCustomCurrent((StringDict)args.PageParams);
                    break;
                case 32019:
                    args.PageResult = (IPageApp)new SMMaterialSalesYearProfitReport((StringDict)args.PageParams);
                    break;
                case 32020:
                    args.PageResult = (IPageApp)new SMMaterialSalesCustomerTotalSales((StringDict)args.PageParams);
                    break;
                case 32021:
                    args.PageResult = (IPageApp)new SMMaterialCustomerSalesYearReport((StringDict)args.PageParams);
                    break;
                default:
                    break;
            }
        }
    }
}
