/*
 * Hooks this module's page router to the shared get-page event at construction, so page requests
 * raised there reach its handler.
 */
using System.Windows.Forms;
using ZalveZa.BaseType;

namespace ZalveZa.RP.Factory
{
    public partial class AssemblyStart
    {
        public AssemblyStart()
        {
            InitializeInstance(this);
            BaseType.RequestPage.GetPageEvent += new BaseType.RequestPage.GetPageEventHandle(PageRouting.PageRequestRouter.HandleGetPageRequest);
        }
    }
}
