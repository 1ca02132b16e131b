/*
 * Bundles two numeric IDs with a parameter code and value, all filled in one step by the
 * constructor and kept as public fields.
 */
using ZalveZa.AppShop;
using ZalveZa.SLDBAction;
using ZalveZa.WP;
using ZalveZa.BLSteel;
using ZalveZa.ConfigData;
using ZalveZa.UIControl;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.PageCommon;
using ZalveZa.BaseType.Enums;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.SM.Controls
{
    /// <summary>
    /// 开票信息维护新增的参数
    /// </summary>
    public class InvoiceInfoArgs
    {
        /// <summary>
        /// The fields are public and writable, so callers can change any value after construction.
        /// </summary>
        public long ItemNCodeID;
        public long CustomerNCodeID;
        public string ParmCode;
        public string ParmValue;

        /// <summary>
        /// 初始化对应的值
        /// </summary>
        public InvoiceInfoArgs(long lItemNCodeID, long lCustomerNCodeID,
                               string strParmCode, string strParmValue)
        {
            // Arguments are stored as given, with no checks: null strings and zero or negative IDs
            // pass through unchanged.
            ItemNCodeID = lItemNCodeID;
            CustomerNCodeID = lCustomerNCodeID;
            ParmCode = strParmCode;
            ParmValue = strParmValue;
        }
    }
}
