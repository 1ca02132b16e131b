/*
 * Pairs a long invoice number with an int menu type; the constructor sets both, and public setters
 * let a handler change either one afterwards.
 */
namespace ZalveZa.CM.Args
{
    public class TSCMInvoiceHeaderDetailArgs
    {
        private long _InvoiceNo;
        public long InvoiceNo
        {
            get { return _InvoiceNo; }
            set { _InvoiceNo = value; }
        }
        private int _MenuType;
        public int MenuType
        {
            get { return _MenuType; }
            set { _MenuType = value; }
        }
        public TSCMInvoiceHeaderDetailArgs(long lInvoiceNo, int iMenuType)
        {
            _InvoiceNo = lInvoiceNo;
            _MenuType = iMenuType;
        }
    }
}
