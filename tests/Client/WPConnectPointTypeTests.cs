using System.Windows.Forms;
using Xunit;
using ZalveZa.WP.Controls.WPLattice;

namespace Tests.Client
{
    /// <summary>
    /// 074's lattice connect point choice (frmConnectPointType): no factory or built page opens WP's pages (the module
    /// has no page factory; its AssemblyStart only loads column captions), so the page is built as a caller of its
    /// constructor would. It opens on type 1, and each radio button picks its type.
    /// </summary>
    public class WPConnectPointTypeTests
    {
        [Fact]
        public void OpensOnTypeOneAndEachChoiceSetsItsType()
        {
            using (frmConnectPointType page = new frmConnectPointType())
            {
                page.PreShowPage();
                Assert.Equal(1, page.ConnectPointType);

                ((RadioButton)page.Controls.Find("radioButton3", false)[0]).Checked = true;
                Assert.Equal(3, page.ConnectPointType);
                ((RadioButton)page.Controls.Find("radioButton2", false)[0]).Checked = true;
                Assert.Equal(2, page.ConnectPointType);
            }
        }
    }
}
