/*
 * Holds two public string fields, CirterialFilterString and CriterialCustomer, which stay null
 * until assigned.
 */
namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    public class CirterialArgs
    {
        public string CirterialFilterString;
        public string CriterialCustomer;

        public CirterialArgs()
        {
        }
    }
}
