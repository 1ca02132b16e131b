using System.Windows.Forms;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.IUI;

namespace Tests.Client
{
    /// <summary>
    /// BD's pages opened by their URL as BDMenu opens them, through 058's BDPageFactory as the module loader joins
    /// it (BD's AssemblyStart subscribes BDPageFactory.GetPage).
    /// </summary>
    public class BDPageFactoryTests
    {
        [Fact]
        public void PageUrl31025BuildsTheCodingTreePage()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            IPageApp page = RequestPage.GetPageByURL("31025?_BizObjID=31013");
            using ((Control)page)
            {
                Assert.IsType<ZalveZa.BD.BDNCodePageNew>(page);
            }
        }
    }
}
