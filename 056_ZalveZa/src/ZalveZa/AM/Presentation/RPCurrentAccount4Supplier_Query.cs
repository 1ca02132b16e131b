using ZalveZa.Presentation;
using ZalveZa.AM.Adapter;

namespace ZalveZa.AM.Presentation
{
    /// <summary>
    /// Class of RPCurrentAccount4Supplier_Query.
    /// </summary>
    public partial class RPCurrentAccount4Supplier_Query : PresentationQuery
    {
    }
}
