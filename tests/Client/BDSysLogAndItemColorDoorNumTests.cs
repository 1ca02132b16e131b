using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.UIBase;

namespace Tests.Client
{
    /// <summary>
    /// BD's further jobs against the server host, each page opened by its URL as its callers open it: the system log (31034), the door numbers of item colours
    /// (31036).
    /// </summary>
    public class BDSysLogAndItemColorDoorNumTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public BDSysLogAndItemColorDoorNumTests(ServerHostFixture fixture) { }

        /// <summary>The system log (31034 over business object 6004, as BD's page tests open it): the log read from the
        /// database; the toolbar's Clear (6004, BLLSBSysLog.Clear) with the first two entries selected removes the log up
        /// to the later of them, the third entry stays.</summary>
        [Fact]
        public void SystemLogIsListedFromTheDatabaseAndClearedUpToTheSelectedEntries()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SBSysLog ( LoginName, LogModule, LogStatusName, LogDescription ) values ( N'admin', 'SB', 'Login', N'登录' ) "
                    + "insert dbo.SBSysLog ( LoginName, LogModule, LogStatusName, LogDescription ) values ( N'admin', 'SM', 'Save', N'SO-1' ) "
                    + "insert dbo.SBSysLog ( LoginName, LogModule, LogStatusName, LogDescription ) values ( N'admin', 'SB', 'Logout', N'退出' )");

                UIQuery page = Assert.IsType<ZalveZa.BD.SBSysLog_q>(RequestPage.GetPageByURL("31034?_BizObjID=6004"));
                RequestPage.ShowMainPage(page, true);
                Application.DoEvents();
                Check();
                DataGridView grid = Grid(page);
                Assert.Equal(new[] { "登录", "SO-1", "退出" }, Column(grid, "LogDescription"));

                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                grid.Rows[1].Selected = true;
                FindButton(page, "btnClear").PerformClick();
                Application.DoEvents();
                Check();
                Assert.Equal(1, Sql("select SysLogID from dbo.SBSysLog").Count);
                Assert.Equal("退出", (string)Scalar("select LogDescription from dbo.SBSysLog"));
                main.Close();
            }
        }

        /// <summary>The door numbers of item colours (31036 over business object 11122, as BD's material configuration
        /// opens it editable): the rows read from the database with their series' names; a door quantity changed in the
        /// grid and saved by the toolbar's save (1112201, BLLMMItemColorDoorNum.Update) is read back from the database
        /// and the requery.</summary>
        [Fact]
        public void DoorNumbersOfItemColoursAreListedAndAChangedQuantitySaved()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 2061, N'S60', N'AL-60' ) "
                    + "insert dbo.MMItemColorDoorNum ( MeterialSeriesNCodeID, ItemAttrib4, DoorNumQty ) select NCodeItemID, N'D100', 2 from dbo.BDNCode where NCode = N'S60' "
                    + "insert dbo.MMItemColorDoorNum ( MeterialSeriesNCodeID, ItemAttrib4, DoorNumQty ) select NCodeItemID, N'D200', 4 from dbo.BDNCode where NCode = N'S60'");

                UIQuery page = Assert.IsType<ZalveZa.BD.MMItemColorDoorNum_q>(RequestPage.GetPageByURL("31036?_BizObjID=11122&IsReadOnly=0"));
                RequestPage.ShowMainPage(page, true);
                Application.DoEvents();
                Check();
                DataGridView grid = Grid(page);
                Assert.Equal(new[] { "AL-60 D100", "AL-60 D200" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                    .Select(r => r.Cells["MeterialSeriesNCodeName"].Value + " " + r.Cells["ItemAttrib4"].Value).ToArray());

                grid.Rows[1].Cells["DoorNumQty"].Value = 6m;
                FindButton(page, "btnSave").PerformClick();
                Application.DoEvents();
                Check();
                Assert.Equal(6m, Convert.ToDecimal(Scalar("select DoorNumQty from dbo.MMItemColorDoorNum where ItemAttrib4 = N'D200'")));
                Assert.Equal("admin", Convert.ToString(Scalar("select ChangedBy from dbo.MMItemColorDoorNum where ItemAttrib4 = N'D200'")).TrimEnd());
                Assert.Equal(new[] { "2", "6" }, Column(Grid(page), "DoorNumQty").Select(v => Convert.ToDecimal(v).ToString("0")).ToArray());
                main.Close();
            }
        }
    }
}
