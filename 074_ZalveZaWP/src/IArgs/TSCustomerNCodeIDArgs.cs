/*
 * A plain holder of three strings, each exposed through a public get/set property over its own
 * private field.
 */
namespace ZalveZa.WP.IArgs
{
    public class TSCustomerNCodeIDArgs
    {
        private string _TSCustomerNCodeID;
        private string _TSInvoiceDetailID;
        private string _TSItemNCodeName;

        /// <summary>
        /// This property reads and writes the _TSCustomerNCodeID field.
        /// </summary>
        public string solreLiaCustomerNCodeID
        {
            get { return _TSCustomerNCodeID; }
            set { _TSCustomerNCodeID = value; }
        }

        public string TSInvoiceDetailID
        {
            get { return _TSInvoiceDetailID; }
            set { _TSInvoiceDetailID = value; }
        }
        public string TSItemNCodeName
        {
            get { return _TSItemNCodeName; }
            set { _TSItemNCodeName = value; }
        }
    }
}
