/*
 * Constructing AssemblyStart attaches PageRouter.HandleGetPage to RequestPage's static
 * GetPageEvent.
 */
namespace ZalveZa.AM.Factory
{
    using System.Windows.Forms;
    public class AssemblyStart
    {
        public AssemblyStart()
        {
            ZalveZa.BaseType.RequestPage.GetPageEvent += new ZalveZa.BaseType.RequestPage.GetPageEventHandle(PageRouting.PageRouter.HandleGetPage);

        }

    }
}
