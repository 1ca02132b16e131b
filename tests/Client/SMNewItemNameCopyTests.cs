// SM 068 against the server host process (ServerHostFixture): the new item name dialog (30047, which the
// item formula editor opens with the item's ItemNCodeID and name) copies the item and its BOM door (MM's 1001805) under the new name.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class SMNewItemNameCopyTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SMNewItemNameCopyTests(ServerHostFixture fixture) { }

        /// <summary>A door with its BOM header: the dialog's save writes a new item under the typed name with its own
        /// BOM header, read back from the database.</summary>
        [Fact]
        public void PageUrl30047CopiesTheItemUnderTheNewName()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 4, N'DR-1801', N'平开门1801' )");
                long door = Convert.ToInt64(Scalar("select max(NCodeItemID) from dbo.BDNCode where NCode = N'DR-1801'"));
                Sql("insert dbo.MMItemBase ( NCodeItemID, NCodeName, ItemType ) values ( " + door + ", N'平开门1801', 0 ) "
                    + "insert dbo.MMBOMDoorHeader ( ItemNCodeID ) values ( " + door + " )");

                ZalveZa.SM.frmAddNewItemNCodeName dialog = Assert.IsType<ZalveZa.SM.frmAddNewItemNCodeName>(
                    RequestPage.GetPageByURL("30047?ItemNCodeID=" + door + "&ItemNCodeName=平开门1801"));
                WhenDialogShows<ZalveZa.SM.frmAddNewItemNCodeName>(page =>
                {
                    ((ZalveZa.UIControl.ITSEditor)page.Controls.Find("txtItemNCodeName", true)[0]).Value4DB = "平开门1802";
                    FindButton(page, "btnSave").PerformClick();
                });
                RequestPage.ShowDialogPage(dialog);
                Assert.Contains("复制成功", failure.Message);
                failure = null;
                Assert.NotEqual(0, dialog.ItemNCodeID);
                Assert.Equal("平开门1802", Convert.ToString(Scalar("select NCodeName from dbo.MMItemBase where NCodeItemID = " + dialog.ItemNCodeID)).TrimEnd());
                Assert.Equal(dialog.ItemNCodeID, Convert.ToInt64(Scalar("select ItemNCodeID from dbo.MMBOMDoorHeader where BOMDoorHeaderID = " + dialog.BOMDoorHeaderID)));
                foreach (Form notice in Application.OpenForms.Cast<Form>().Where(f => f != main).ToList()) notice.Close();
                main.Close();
            }
        }
    }
}
