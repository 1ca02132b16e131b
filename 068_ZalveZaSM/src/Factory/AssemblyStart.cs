/*
 * Constructing an instance registers PageFactory.OnGetPage as a handler of
 * RequestPage.GetPageEvent.
 */
using ZalveZa.BaseType;

namespace ZalveZa.SM.Factory
{
    public class AssemblyStart
    {
        public AssemblyStart()
        {
            // Each new instance adds another subscription, but OnGetPage returns early once
            // PageResult is set.
            RequestPage.GetPageEvent += new RequestPage.GetPageEventHandle(PageFactory.OnGetPage);
        }
    }
}
