// SB 067 against the server host process (ServerHostFixture), logged in as StartTests logs in: the rights queries of a
// user (238), opened by URL as the users' page would open it (its one opener, the pending UserManage's presentation),
// list every operation with the user's right read by SP 1601, the internal T_ groups left out by the criteria the page
// sends. The older 237 opens the same presentation with no criteria adapter, which its query reads (no file gives it one).
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class SBPermissionQueryTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SBPermissionQueryTests(ServerHostFixture fixture) { }

        [Fact]
        public void PageUrl238ListsTheUsersRightOnEachOperation()
        {
            using (FrmMain main = LogIn())
            {
                Assert.Equal(new[] { "查询qa 0", "审核qa 1" }, Rights(Open("238", Seed("qa"), "qa"), "qa"));
                main.Close();
            }
        }

        /// <summary>Two operations of group (code)+"O" under a system (code), the first granted to the user (code), and
        /// one of an internal T_ group granted too: the user's ID.</summary>
        private static string Seed(string code)
        {
            Sql("insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( '" + code + "', N'查询" + code + "', 'T0' ) "
                + "insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( '" + code + "O', N'单据" + code + "', '" + code + "' ) "
                + "insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'T_" + code + "', N'内部" + code + "', 'T0' ) "
                + "insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType, OperationContent ) values ( '" + code + "O.A', N'审核" + code + "', '" + code + "O', 2, 'btnApprove' ) "
                + "insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType, OperationContent ) values ( '" + code + "O.Q', N'查询" + code + "', '" + code + "O', 1, 'Query' ) "
                + "insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType, OperationContent ) values ( 'T" + code + ".A', N'内部" + code + "', 'T_" + code + "', 2, 'btnInner' ) "
                + "insert dbo.SBUser ( LoginName, IsForbidLogin ) values ( N'" + code + "', 0 ) "
                + "insert dbo.SBPermission ( UserID, OperationCode, PermissionType, OperationType ) select UserID, '" + code + "O.A', 1, 2 from dbo.SBUser where LoginName = N'" + code + "' "
                + "insert dbo.SBPermission ( UserID, OperationCode, PermissionType, OperationType ) select UserID, 'T" + code + ".A', 1, 2 from dbo.SBUser where LoginName = N'" + code + "'");
            return System.Convert.ToString(Scalar("select UserID from dbo.SBUser where LoginName = N'" + code + "'"));
        }

        private Control Open(string pageCode, string userID, string loginName)
        {
            Control page = (Control)RequestPage.GetPageByURLParams(new[] { pageCode, "_BizObjID", "16",
                "SelectedObject", "User", "SelectedObjectName", loginName, "SelectedObjectID", userID });
            RequestPage.ShowMainPage((ZalveZa.IUI.IPageApp)page, true);
            Check();
            return page;
        }

        /// <summary>The seeded operations listed (the internal one not), each with its right.</summary>
        private static string[] Rights(Control page, string code)
        {
            DataGridView grid = Grid(page);
            string[] names = Column(grid, "OperationName"), rights = Column(grid, "PermissionType");
            return names.Select((name, i) => name + " " + rights[i]).Where(row => row.Contains(code)).ToArray();
        }
    }
}
