/*
 * Constructing it hooks PageRouter.HandlePageRequest onto RequestPage.GetPageEvent; each new
 * instance adds one more subscription.
 */
using PageRouting;
using ZalveZa.BaseType;
namespace ZalveZa.PM.Factory
{
    public class AssemblyStart
    {
        public AssemblyStart()
        {
            RequestPage.GetPageEvent += new RequestPage.GetPageEventHandle(PageRouter.HandlePageRequest);
        }    
    }
}
