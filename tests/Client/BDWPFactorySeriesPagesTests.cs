using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.MainForm;

namespace Tests.Client
{
    /// <summary>
    /// BD's WP factory series pages against the server host: the series tree (31041) opened by its URL, embedding by URL
    /// the serial-number formulas of the checked series (31043) or the door parameters added to the checked series (31042).
    /// </summary>
    public class BDWPFactorySeriesPagesTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public BDWPFactorySeriesPagesTests(ServerHostFixture fixture) { }

        private static TreeNode Node(Control page, string text)
        {
            TreeView tree = page.Controls.Find("tvFactorySeries", true).OfType<TreeView>().First();
            IntPtr handle = tree.Handle;
            return tree.Nodes[0].Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Single(n => n.Text == text);
        }

        /// <summary>The serial-number formulas of the checked series (31043 over business object 20010, as 31041 embeds it
        /// with ShowType 1): the series tree read from the database; checking a series queries its formulas.</summary>
        [Fact]
        public void CheckedSeriesShowTheirSerialNumberFormulas()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.WPDoorStructSeries ( DoorStructSeriesName ) values ( N'平开' ) "
                    + "insert dbo.WPFactorySeries ( FactorySeriesName, DoorStructSeriesID, DoorFrameCountFormula ) select N'S60', DoorStructSeriesID, 'B24' from dbo.WPDoorStructSeries where DoorStructSeriesName = N'平开' "
                    + "insert dbo.WPFactorySeries ( FactorySeriesName, DoorStructSeriesID, DoorFrameCountFormula ) select N'S70', DoorStructSeriesID, 'B24*2' from dbo.WPDoorStructSeries where DoorStructSeriesName = N'平开'");

                Control page = Assert.IsType<ZalveZa.BD.WPFactorySeries.FactorySeriesBatchControl>(
                    RequestPage.GetPageByURLParams(new string[] { "31041", "ShowType", "1" }));
                RequestPage.ShowMainPage((ZalveZa.IUI.IPageApp)page, true);
                Application.DoEvents();
                Check();
                Node(page, "S70").Checked = true;
                Application.DoEvents();
                Check();
                Assert.Equal(new[] { "B24*2" }, Column(Grid(page), "DoorFrameCountFormula"));
                main.Close();
            }
        }

        /// <summary>The door parameters added to the checked series (31042 over business object 20006, as 31041 embeds it
        /// with ShowType 0 and IsAdd 1, in the edition whose series carry their doors): the ticked parameter is laid out
        /// on the checked series' door by MM's 1001208, read back from the database.</summary>
        [Fact]
        public void TickedParameterIsAddedToTheCheckedSeriesDoor()
        {
            Settings.enClientSoftFlag edition = Settings.ClientSoftFlag;
            Settings.ClientSoftFlag = Settings.enClientSoftFlag.客户端;
            try
            {
                using (FrmMain main = LogIn())
                {
                    Sql("insert dbo.WPDoorStructSeries ( DoorStructSeriesName ) values ( N'推拉' ) "
                        + "insert dbo.WPFactorySeries ( FactorySeriesName, DoorStructSeriesID ) select N'S80', DoorStructSeriesID from dbo.WPDoorStructSeries where DoorStructSeriesName = N'推拉' "
                        + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'D8', N'推拉窗' ) "
                        + "insert dbo.MMItemBase ( NCodeItemID, NCodeName, WPFactorySeriesID ) select d.NCodeItemID, d.NCodeName, s.FactorySeriesID from dbo.BDNCode d, dbo.WPFactorySeries s where d.NCode = N'D8' and s.FactorySeriesName = N'S80' "
                        + "insert dbo.MMBOMDoorHeader ( ItemNCodeID ) select NCodeItemID from dbo.BDNCode where NCode = N'D8' "
                        + "insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, ColumnName ) values ( 'L', N'长', 'Length' ) "
                        + "insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, ColumnName ) values ( 'D', N'深', 'Depth' )");

                    Control page = Assert.IsType<ZalveZa.BD.WPFactorySeries.FactorySeriesBatchControl>(
                        RequestPage.GetPageByURLParams(new string[] { "31041", "ShowType", "0", "IsAdd", "1" }));
                    RequestPage.ShowMainPage((ZalveZa.IUI.IPageApp)page, true);
                    Application.DoEvents();
                    Check();
                    Node(page, "S80").Checked = true;
                    System.Data.DataView rows = (System.Data.DataView)Grid(page).DataSource;
                    rows.Cast<System.Data.DataRowView>().Single(r => Convert.ToString(r["BOMParmCode"]).TrimEnd() == "D")["Z_Select"] = 1;
                    FindButton(page, "btnSave").PerformClick();
                    Assert.Contains("添加成功", failure.Message);
                    failure = null;
                    Assert.Equal("Depth", Convert.ToString(Scalar("select c.ColumnName from dbo.MMBOMDoorHeaderParm p inner join dbo.MMBOMDoorParm c on c.BOMDoorParmID = p.BOMDoorParmID "
                        + "inner join dbo.MMBOMDoorHeader h on h.BOMDoorHeaderID = p.BOMDoorHeaderID inner join dbo.BDNCode d on d.NCodeItemID = h.ItemNCodeID where d.NCode = N'D8'")).TrimEnd());
                    main.Close();
                }
            }
            finally
            {
                Settings.ClientSoftFlag = edition;
            }
        }
    }
}
