// CM's settings hub (46012) opened by its number through CM's AssemblyStart as the module loader joins it: it lays
// out its menu icons by the licence (no purchase flag is set here, so the flagged menus stay out) and opens the page
// behind an icon as a dialog; the factory- and product-series pages it leads to set the server's series beside this database's.
// The server is a fake behind WSSynCaller's Transport seam (the customer types allowed to download series, view
// 18700: none listed); the dialogs are caught on RequestPage's dialog event.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.IUI;
using ZalveZa.CM.Controls;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    public class CMSystemSettingPageTests : IDisposable
    {
        private readonly List<IPageApp> dialogs = new List<IPageApp>();
        private readonly List<DataRow> seriesAsked = new List<DataRow>();

        public CMSystemSettingPageTests()
        {
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            // the customer types view (18700) is kept once read: read afresh from this fake server
            typeof(ZalveZa.CM.SeriesUpdate.SeriesUpdateHelper).GetField("dvCustomType", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            WSSynCaller.Transport = Serve;
            RequestPage.ShowDialogPageEvent += OnDialog;
        }

        public void Dispose()
        {
            RequestPage.ShowDialogPageEvent -= OnDialog;
            WSSynCaller.Transport = null;
        }

        private void OnDialog(object sender, ShowDialogPageEventArgs e)
        {
            dialogs.Add(e.IPage);
            e.Handled = true;
            e.DialogResult = DialogResult.Cancel;
        }

        private byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            DataSet request = WSSynCaller.UnpackDataSet(command);
            DataRow parms = request.Tables["Parms"].Rows[0];
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            string sql = wsType == WS.WS_DirectQuery ? parms["SQL"].ToString() : "";
            int sp = wsType == WS.WS_Execute ? Convert.ToInt32(parms["SPType"]) : 0;
            if (sql.Contains("from dbo.WPDoorStructSeries"))
            {
                // this database's profile structures
                result.Columns.Add("DoorStructSeriesID", typeof(long));
                result.Columns.Add("DoorStructSeriesName", typeof(string));
                result.Rows.Add(1L, "平开");
            }
            else if (sql.Contains("from    dbo.WPFactorySeries fs"))
            {
                // this database's factory series
                result.Columns.Add("FactorySeriesID", typeof(long));
                result.Columns.Add("FactorySeriesName", typeof(string));
                result.Columns.Add("ItemNCodeID", typeof(long));
                result.Columns.Add("UpdateTime", typeof(DateTime));
                result.Rows.Add(5L, "瑞达60(断桥)", 50L, new DateTime(2026, 1, 2, 8, 30, 0));
            }
            else if (sp == 8001004)
            {
                // the server's series levels
                DataTable levels = new DataTable("DTFactorySeriseLevel");
                levels.Columns.Add("FactorySeriesLevelID", typeof(long));
                levels.Columns.Add("DoorStructSeriesID", typeof(long));
                levels.Columns.Add("FactorySeriesLevelName", typeof(string));
                levels.Columns.Add("ParentLevelID", typeof(long));
                levels.Rows.Add(7L, 1L, "瑞达", DBNull.Value);
                result.Columns.Add("@DTFactorySeriseLevel", typeof(DataTable));
                result.Rows.Add(levels);
            }
            else if (sp == 8001003)
            {
                // the server's series of the chosen level
                seriesAsked.Add(request.Tables["IN"].Rows[0]);
                DataTable series = new DataTable("DTSeries");
                series.Columns.Add("FactorySeriesID", typeof(long));
                series.Columns.Add("FactorySeriesName", typeof(string));
                series.Columns.Add("ItemNCodeID", typeof(long));
                series.Columns.Add("UpdateTime", typeof(DateTime));
                series.Rows.Add(101L, "瑞达60（断桥）", 900L, new DateTime(2026, 3, 4, 9, 0, 0));
                series.Rows.Add(102L, "瑞达70", 901L, DBNull.Value);
                result.Columns.Add("@DTSeries", typeof(DataTable));
                result.Rows.Add(series);
            }
            else if (sp == 8001006)
            {
                // the server's product series tree
                DataTable tree = new DataTable("DTResult");
                tree.Columns.Add("fTVItemID", typeof(long));
                tree.Columns.Add("fTVParentItemID", typeof(long));
                tree.Columns.Add("fTVItemText", typeof(string));
                tree.Columns.Add("fTVItemName", typeof(string));
                tree.Columns.Add("fTVNCodeIsLeaf", typeof(bool));
                tree.Columns.Add("ShowSeq", typeof(int));
                tree.Columns.Add("fTVNCodeClassID", typeof(int));
                tree.Rows.Add(31L, 0L, "S60", "断桥60系列", true, 1, 1009);
                result.Columns.Add("@DTResult", typeof(DataTable));
                result.Rows.Add(tree);
            }
            else if (sp == 8001007)
            {
                // the server's products of the chosen series
                seriesAsked.Add(request.Tables["IN"].Rows[0]);
                DataTable products = new DataTable("DTResult");
                products.Columns.Add("NCodeItemID", typeof(long));
                products.Columns.Add("ItemNCodeName", typeof(string));
                products.Columns.Add("UpdateTime", typeof(DateTime));
                products.Rows.Add(700L, "平开窗A", new DateTime(2026, 3, 4, 9, 0, 0));
                products.Rows.Add(701L, "平开窗B", new DateTime(2026, 3, 5, 9, 0, 0));
                result.Columns.Add("@DTResult", typeof(DataTable));
                result.Rows.Add(products);
            }
            else if (sql.Contains("from dbo.MMBOMDoorHeader h"))
            {
                // this database's products
                result.Columns.Add("NCodeItemID", typeof(long));
                result.Columns.Add("NCode", typeof(string));
                result.Columns.Add("ItemNCodeName", typeof(string));
                result.Columns.Add("UpdateTime", typeof(DateTime));
                result.Rows.Add(88L, "P001", "平开窗A", DBNull.Value);
            }
            else
            {
                // the customer types allowed to download (view 18700): none listed
                result.Columns.Add("ConstValue", typeof(int));
            }
            return WSSynCaller.PackDataSet(answer);
        }

        private static IEnumerable<MenuFlowIcon> Icons(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is MenuFlowIcon)
                    yield return (MenuFlowIcon)child;
                foreach (MenuFlowIcon icon in Icons(child))
                    yield return icon;
            }
        }

        private static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void PageUrl46012ShowsTheLicensedMenus()
        {
            ZalveZa.MainForm.ModuleLoader.Load();
            Control page = Assert.IsType<ZalveZa.CM.CMSystemSetting>(RequestPage.GetPageByURL("46012"));
            using (page)
            {
                List<MenuFlowIcon> icons = Icons(page).ToList();
                List<int> ids = icons.Select(i => i.MenuID).ToList();
                // always there: customer data, materials, coding items, order parameters, company name
                Assert.Subset(new HashSet<int>(ids), new HashSet<int> { 11, 41, 10, 15, 1002 });
                // sold separately: the price scheme (App_AdjustPriceItem), door and window formulas (App_CMDoor, App_CMGlass)
                Assert.DoesNotContain(148, ids);
                Assert.DoesNotContain(14, ids);
                Assert.DoesNotContain(149, ids);

                // "update product": customer type 0 is not among those the server lists
                Assert.Contains(90, ids);
            }
        }

        [Fact]
        public void FactorySeriesPageMatchesTheServersSeriesWithThoseOfThisDatabase()
        {
            ZalveZa.MainForm.ModuleLoader.Load();
            // the hub's "update product", then its factory series
            using (Control hub = (Control)RequestPage.GetPageByURL("46012"))
                Click(Icons(hub).Single(i => i.MenuID == 90).LabelText);
            using (Control update = Assert.IsType<ZalveZa.CM.CMUpdateProduct>(Assert.Single(dialogs)))
                Click(update.Controls.Find("btnFactorySeries", true)[0]);
            Control page = Assert.IsType<ZalveZa.CM.CMFactorySeries>(dialogs[1]);
            using (Form host = new Form())
            {
                host.Controls.Add(page);
                host.Show();

                // the tree: this database's structures, under each the server's series levels
                TreeView tree = (TreeView)page.Controls.Find("tvStructSeries", true)[0];
                TreeNode structure = Assert.Single(tree.Nodes[0].Nodes.Cast<TreeNode>());
                Assert.Equal("平开系列", structure.Text);
                TreeNode level = Assert.Single(structure.Nodes.Cast<TreeNode>());
                Assert.Equal("瑞达", level.Text);

                tree.SelectedNode = level;
                DataRow asked = Assert.Single(seriesAsked);
                Assert.Equal("1", asked["StructSeries"]);
                Assert.Equal("7", asked["FactorySeriseLevel"]);
                DataTable rows = ((DataView)((DataGridView)page.Controls.Find("grdMain", true)[0]).DataSource).Table;
                Assert.Equal(new object[] { "瑞达60（断桥）", "瑞达70" }, rows.Rows.Cast<DataRow>().Select(r => r["ServerFactorySeriesName"]));
                // a server series named as a local one (full-width brackets read as half-width) is that local series
                Assert.Equal(5L, rows.Rows[0]["LocalFactorySeriesID"]);
                Assert.Equal(50L, rows.Rows[0]["LocalItemNCodeID"]);
                Assert.Equal("2026-01-02 08:30:00", rows.Rows[0]["LocalUpdateTime"]);
                Assert.Equal(0L, rows.Rows[1]["LocalFactorySeriesID"]);
                Assert.Equal(DBNull.Value, rows.Rows[1]["LocalFactorySeriesName"]);
                host.Close();
            }
        }

        [Fact]
        public void ProductSeriesPageMatchesTheServersProductsOfASeriesWithThoseOfThisDatabase()
        {
            ZalveZa.MainForm.ModuleLoader.Load();
            using (Control hub = (Control)RequestPage.GetPageByURL("46012"))
                Click(Icons(hub).Single(i => i.MenuID == 90).LabelText);
            using (Control update = Assert.IsType<ZalveZa.CM.CMUpdateProduct>(Assert.Single(dialogs)))
                Click(update.Controls.Find("btnBOMDoor", true)[0]);
            ZalveZa.CM.CMProductSeries page = Assert.IsType<ZalveZa.CM.CMProductSeries>(dialogs[1]);
            using (Form host = new Form())
            using (Timer user = new Timer { Interval = 200 })
            {
                // an error the page catches shows as a message box: closed and counted
                List<string> boxes = new List<string>();
                user.Tick += (sender, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (box == null) return;
                    boxes.Add(box.Text);
                    box.Close();
                };
                user.Start();
                host.Controls.Add(page);
                host.Show();

                // the server's series under the tree's root
                TreeView tree = page.mtvList.TVNCodeList;
                TreeNode series = Assert.Single(tree.Nodes[0].Nodes.Cast<TreeNode>());
                Assert.Equal("断桥60系列", series.Text);

                tree.SelectedNode = series;
                Assert.Empty(boxes);
                Assert.Equal("31", Assert.Single(seriesAsked)["ItemPropertyNCodeID01"]);
                DataTable rows = ((DataView)((DataGridView)page.Controls.Find("grdMain", true)[0]).DataSource).Table;
                Assert.Equal(new object[] { "平开窗A", "平开窗B" }, rows.Rows.Cast<DataRow>().Select(r => r["ServerItemNCodeName"]));
                // a server product named as one of this database's is that product; the other is new here
                Assert.Equal("平开窗A", rows.Rows[0]["LocalItemNCodeName"]);
                Assert.Equal(88L, rows.Rows[0]["LocalItemNCodeID"]);
                Assert.Equal(700L, rows.Rows[0]["ItemNCodeID"]);
                Assert.Equal(0L, rows.Rows[1]["LocalItemNCodeID"]);
                host.Close();
            }
        }
    }
}
