/*
 * Exposes the inherited grdMain grid to code in this assembly as PresentationGrid.
 */
using ZalveZa.Adapter;
using ZalveZa.Controls;

namespace ZalveZa.SBBase.Adapter
{
    public partial class SysLog_Result : AdapterResultGrid
    {

        internal TSDataGridViewExt PresentationGrid
        {
            get { return grdMain; }
        }
    }
}
