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
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    /// <summary>
    /// BD's web-order products (page 31048), opened by its URL through 058's BDPageFactory: the product types (view
    /// 1002000) and the products under them (view 1001600) are listed, those forbidden to web orders checked; Save
    /// sends only what the user changed, the types to procedure 1000322 and the products to 1001912, each as the
    /// ids to forbid and the ids to allow again. The server is a fake behind WSSynCaller's Transport seam.
    /// </summary>
    public class BDWebOrderForbidPageTests : IDisposable
    {
        private readonly List<KeyValuePair<int, DataSet>> requests = new List<KeyValuePair<int, DataSet>>();

        public BDWebOrderForbidPageTests()
        {
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            WSSynCaller.Transport = Serve;
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
        }

        private byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            DataSet request = WSSynCaller.UnpackDataSet(command);
            requests.Add(new KeyValuePair<int, DataSet>(wsType, request));
            DataTable parms = request.Tables["Parms"];
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            int view = wsType == WS.WS_GetOnePage ? Convert.ToInt32(parms.Rows[0]["ViewType"]) : 0;
            if (view == 1002000)
            {
                // the product types: Doors (5) and Windows (6, forbidden); class 2082 is not a product type
                foreach (string column in new[] { "fTVItemID", "fTVParentItemID", "NCodeClassID", "ForbiddenToNetOrder" })
                    result.Columns.Add(column, typeof(long));
                result.Columns.Add("fTVItemName", typeof(string));
                result.Columns.Add("fTVItemText", typeof(string));
                result.Rows.Add(5L, 0L, 1005L, 0L, "Doors", "Doors");
                result.Rows.Add(6L, 0L, 1005L, 1L, "Windows", "Windows");
                result.Rows.Add(7L, 0L, 2082L, 0L, "Glass", "Glass");
            }
            else if (view == 1001600)
            {
                // the products: 901 and 902 (forbidden) are doors, 903 a window
                foreach (string column in new[] { "BOMDoorHeaderID", "ItemNCodeID", "ItemPropertyNCodeID01", "ForbiddenToNetOrder" })
                    result.Columns.Add(column, typeof(long));
                result.Columns.Add("ItemNCodeName", typeof(string));
                result.Rows.Add(71L, 901L, 5L, 0L, "Door A");
                result.Rows.Add(72L, 902L, 5L, 1L, "Door B");
                result.Rows.Add(73L, 903L, 6L, 0L, "Window C");
            }
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void PageUrl31048SavesTheProductsAndTypesTheUserForbidsOrAllows()
        {
            ZalveZa.MainForm.ModuleLoader.Load();
            IPageApp page = RequestPage.GetPageByURL("31048");
            Assert.IsType<ZalveZa.BD.BDWebOrderForbidItem>(page);
            using (Form host = new Form())
            {
                host.Controls.Add((Control)page);
                host.Show();
                TreeView types = ((Control)page).Controls.Find("mtvList", true).OfType<TreeView>().Single();
                TreeView products = ((Control)page).Controls.Find("tvProduct", true).OfType<TreeView>().Single();
                Assert.Equal(new[] { "Doors:False", "Windows:True" },
                    types.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text + ":" + n.Checked));
                TreeNode doors = products.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Doors");
                Assert.Equal(new[] { "Door A:False", "Door B:True" }, doors.Nodes.Cast<TreeNode>().Select(n => n.Text + ":" + n.Checked));

                // the user allows Windows again, forbids Door A and allows Door B
                types.Nodes[0].Nodes[1].Checked = false;
                doors.Nodes[0].Checked = true;
                doors.Nodes[1].Checked = false;
                requests.Clear();
                ((ToolStripButton)typeof(ZalveZa.BD.BDWebOrderForbidItem).GetField("btnSave", BindingFlags.Instance | BindingFlags.NonPublic)
                    .GetValue(page)).PerformClick();
            }

            DataRow typesSaved = Saved(1000322);
            Assert.Equal("", typesSaved["ForbidNCodeItemIDs"]);
            Assert.Equal("6", typesSaved["UnForbidNCodeItemIDs"]);
            DataRow productsSaved = Saved(1001912);
            Assert.Equal("901", productsSaved["ForbidNCodeItemIDs"]);
            Assert.Equal("902", productsSaved["UnForbidNCodeItemIDs"]);
            // both trees are read again after the save
            Assert.Equal(3, requests.Count(r => r.Key == WS.WS_GetOnePage));
        }

        private DataRow Saved(int spType)
        {
            return requests.Single(r => r.Key == WS.WS_ExecuteByUIBase
                && Convert.ToInt32(r.Value.Tables["Parms"].Rows[0]["SPType"]) == spType).Value.Tables["IN"].Rows.Cast<DataRow>().Single();
        }
    }
}
