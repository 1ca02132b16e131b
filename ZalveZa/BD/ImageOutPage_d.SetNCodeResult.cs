// The call the item picture page (NCodePageRight_Query's "export images" action) makes on the export page 31004
// before showing it: the items whose pictures are exported are the rows selected in that page's result.
using ZalveZa.BD.Adapter;

namespace ZalveZa.BD
{
    public partial class ImageOutPage_d
    {
        internal void SetNCodeResult(NCodePageRight_Result result)
        {
            this.baseInfo = result;
        }
    }
}
