/*
 * Holds a custom-item DataTable and a string-keyed dictionary of DataRows together, so both can be
 * handed over as one object.
 */
using System.Collections.Generic;
using System.Data;
namespace ZalveZa.SM_Rpt.FRReportPrepare
{
    /// <summary>
    /// 线程下载对象
    /// </summary>
    public class ThreadObject
    {
        /// <summary>
        /// 订单定制商品表
        /// </summary>
        public DataTable LstDetailCustom;

        /// <summary>
        /// 订单明细字典
        /// </summary>
        public Dictionary<string, DataRow> DictInvoiceDetail;
        /// <summary>
        /// Stores both references as given, without copying, so changes through either side are
        /// seen by the other.
        /// </summary>
        public ThreadObject(DataTable lstDetailCustom, Dictionary<string, DataRow> dictInvoiceDetail)
        {
            this.LstDetailCustom = lstDetailCustom;
            this.DictInvoiceDetail = dictInvoiceDetail;
        }
    }
}
