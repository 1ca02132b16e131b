using System;
using System.Data;
using System.Linq;
using Tests.Host;
using Xunit;
using ZalveZa.MainForm;
using ZalveZa.PageCommon.PageCommonHelper;

namespace Tests.Client
{
    /// <summary>
    /// 063's ClientExcuteSQL, the data calls every module's pages make, against the server host: a batch (SB's new
    /// user group, 1005000) is saved and the view (1501) reads it back from the database; the same group sent
    /// again is refused by the server, and ExecuteSP throws the server's reason.
    /// </summary>
    public class PageCommonHostJobTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public PageCommonHostJobTests(ServerHostFixture fixture) { }

        [Fact]
        public void ABatchIsSavedAndItsViewReadsItBackAndTheServersRefusalIsThrown()
        {
            using (FrmMain main = LogIn())
            {
                DataTable group = new DataTable();
                group.Columns.Add("UserGroup", typeof(string));
                group.Columns.Add("IsAdminGroup", typeof(bool));
                group.Rows.Add("仓管组", false);
                DataView result = null;
                DataSet returned = null;
                ClientExcuteSQL.ExecuteSP(1005000, group, ref result, ref returned);

                DataView view = ClientExcuteSQL.ExecuteViewQuery(1501, "UserGroup = N'仓管组'");
                Assert.Equal(new[] { "仓管组" }, view.Cast<DataRowView>().Select(r => r["UserGroup"].ToString().TrimEnd()).ToArray());

                Exception refused = Assert.Throws<Exception>(() => ClientExcuteSQL.ExecuteSP(1005000, group, ref result, ref returned));
                Assert.Contains("输入的用户组已存在", refused.Message);
                main.Close();
            }
        }
    }
}
