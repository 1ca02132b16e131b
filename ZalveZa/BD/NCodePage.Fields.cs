// The coding-tree page's (31011) query presenter field, lost with its other piece: set from
// OnGetPresentationQuery in the constructor and read through Presentation.
using ZalveZa.BD.Presentation;

namespace ZalveZa.BD
{
    public partial class NCodePage
    {
        private NCodePage_Query presenter;
    }
}
