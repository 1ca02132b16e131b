/*
 * Registers the inventory page factory for page requests on each construction.
 */
using ZalveZa.BaseType;
using ZalveZa.UIControl;

namespace ZalveZa.IM.Factory
{
    public class AssemblyStart
    {
        public AssemblyStart()
        {
            RequestPage.GetPageEvent += ClassCommandFactory.GetPage;
        }
    }
}
