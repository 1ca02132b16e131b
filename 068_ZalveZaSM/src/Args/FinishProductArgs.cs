/*
 * Holds the ids and the order quantity used when a finished product is redone, all as mutable
 * properties. The two constructors fill separate subsets: one sets the three ids and the other
 * sets only the quantity. A caller therefore sets any remaining values through the setters.
 */
namespace ZalveZa.SM.Args
{
    /// <summary>
    /// 重新完成成品时使用
    /// </summary>
    public class FinishProductArgs
    {
        /// <summary>
        /// 订单GUID
        /// </summary>
        private long lInvoiceDetailID;
        /// <summary>
        /// 订单GUID
        /// </summary>
        public long InvoiceDetailID
        {
            get { return lInvoiceDetailID; }
            // No validation is done here or in the other setters, so any value, including zero or
            // a negative id, replaces the stored one.
            set { lInvoiceDetailID = value; }
        }

        /// <summary>
        /// 工料清但的GUID
        /// </summary>
        private long lBOMDoorHeaderID;
        /// <summary>
        /// 工料清但的GUID
        /// </summary>
        public long BOMDoorHeaderID
        {
            get { return lBOMDoorHeaderID; }
            set { lBOMDoorHeaderID = value; }
        }

        /// <summary>
        /// 工料清单标准件的GUID
        /// </summary>
        private long lBOMHeaderID;
        /// <summary>
        /// 工料清单标准件的GUID
        /// </summary>
        public long BOMHeaderID
        {
            get { return lBOMHeaderID; }
            set { lBOMHeaderID = value; }
        }

        /// <summary>
        /// 订单详细表的订单数量
        /// </summary>
        private int iInvoiceQty;
        /// <summary>
        /// 订单详细表的订单数量
        /// </summary>
        public int InvoiceQty
        {
            get { return iInvoiceQty; }
            set { iInvoiceQty = value; }
        }

        /// <summary>
        /// InvoiceQty keeps its default of zero with this overload, so assign it afterwards if the
        /// quantity is needed.
        /// </summary>
        public FinishProductArgs(long lInvoiceDetailID, long lBOMDoorHeaderID, long lBOMHeaderID)
        {
            this.lInvoiceDetailID = lInvoiceDetailID;
            this.lBOMDoorHeaderID = lBOMDoorHeaderID;
            this.lBOMHeaderID = lBOMHeaderID;
        }

        /// <summary>
        /// All three ids keep their default of zero with this overload, so a caller that needs them
        /// assigns them through the setters.
        /// </summary>
        public FinishProductArgs(int iInvoiceQty)
        {
            this.iInvoiceQty = iInvoiceQty;
        }
    }
}
