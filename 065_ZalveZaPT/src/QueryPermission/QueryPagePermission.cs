using System.Windows.Forms;
using ZalveZa.PageCommon;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using CYSAREX.DWPUB.Contants;
using ZalveZa.Controls;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.BaseType;

namespace QueryPermission
{
    #region Form
    /// <summary>
    /// Adds nothing of its own, so all behaviour comes from ItemAttribQueryPage_PermResult.
    /// </summary>
    internal partial class QueryPagePermission : ItemAttribQueryPage_PermResult
    {

        
    }
    #endregion
}
