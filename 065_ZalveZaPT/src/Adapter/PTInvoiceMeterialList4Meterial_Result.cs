using System.Windows.Forms;
using ZalveZa.PageCommon;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.Controls;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.PT.Adapter
{
    #region Form
    /// <summary>
    /// PTInvoiceMeterialList_Result 剪料单
    /// </summary>
    public partial class PTInvoiceMeterialList4Meterial_Result : ItemAttribQueryPage_PermResult
    {
    }
    #endregion
}
