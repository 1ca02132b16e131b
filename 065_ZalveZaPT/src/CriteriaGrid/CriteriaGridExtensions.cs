using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.Controls;
using ZalveZa.PageCommon.PageCommonHelper;
using CYSAREX.DWPUB.Contants;

namespace CriteriaGrid
{
    /// <summary>
    /// Adds nothing of its own and behaves exactly like AdapterCriteriaGrid.
    /// </summary>
    internal partial class CriteriaGridExtensions : AdapterCriteriaGrid
    {
        
    }
}
