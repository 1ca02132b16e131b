/*
 * Carries a show-more-bill flag fixed at construction and two settable TSEditor references for a
 * bill date range, and declares the delegate type for handlers that receive these arguments.
 */
using ZalveZa.Controls;

namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    public class CustomerListViewArgs
    {
        private bool _showMoreBill;
        private TSEditor _BillDateFrom;
        private TSEditor _BillDateTo;

        public CustomerListViewArgs(bool bolShowMoreBill)
        {
            _showMoreBill = bolShowMoreBill;
        }

        public TSEditor BillDateFrom
        {
            get
            {
                return _BillDateFrom;
            }
            set
            {
                _BillDateFrom = value;
            }
        }

        public TSEditor BillDateTo
        {
            get { return _BillDateTo; }
            set{_BillDateTo = value;}
        }

        /// <summary>
        /// Read-only, so the flag can only be set through the constructor.
        /// </summary>
        public bool IsShowMoreBill
        {
            get
            {
                return _showMoreBill;
            }
        }


        public delegate void CustomerListViewCheckChanged(object sender, CustomerListViewArgs e); 
    }
}
