using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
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
    /// BD's teaching videos (page 31022), opened by its URL through 058's BDPageFactory: the videos of view 1006300
    /// are listed as a tree under their folders, and a video double-clicked is handed to the player and marked as
    /// playing (the one played before loses its mark). The server is a fake behind WSSynCaller's Transport seam.
    /// </summary>
    public class BDTeachVideoPageTests : IDisposable
    {
        private readonly List<int> views = new List<int>();
        private readonly string first = Path.GetTempFileName();
        private readonly string second = Path.GetTempFileName();

        public BDTeachVideoPageTests()
        {
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            WSSynCaller.Transport = Serve;
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
            File.Delete(first);
            File.Delete(second);
        }

        private byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            DataTable parms = WSSynCaller.UnpackDataSet(command).Tables["Parms"];
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            if (wsType == WS.WS_GetOnePage)
            {
                views.Add(Convert.ToInt32(parms.Rows[0]["ViewType"]));
                // the folder "Basics" (1) holds the videos "Login" (3) and "Orders" (2); video 9's folder is gone
                result.Columns.Add("TeachVideoID", typeof(long));
                result.Columns.Add("TeachVideoParentID", typeof(long));
                result.Columns.Add("TeachVideoName", typeof(string));
                result.Columns.Add("TeachVideoPath", typeof(string));
                result.Columns.Add("TeachVideoFullName", typeof(string));
                result.Rows.Add(3L, 1L, "Login", first, "Basics/Login");
                result.Rows.Add(1L, DBNull.Value, "Basics", "", "Basics");
                result.Rows.Add(2L, 1L, "Orders", second, "Basics/Orders");
                result.Rows.Add(9L, 8L, "Lost", first, "Old/Lost");
            }
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void PageUrl31022ListsTheVideosAndPlaysTheOneDoubleClicked()
        {
            ZalveZa.MainForm.ModuleLoader.Load();
            IPageApp page = RequestPage.GetPageByURL("31022");
            Assert.IsType<ZalveZa.BD.TeachVideo.BDTeachVideo>(page);
            using (Form host = new Form())
            {
                host.Controls.Add((Control)page);
                host.Show();
                Assert.Equal(new[] { 1006300 }, views);

                TreeView tree = ((Control)page).Controls.Find("treeView1", true).OfType<TreeView>().Single();
                AxWMPLib.AxWindowsMediaPlayer player = ((Control)page).Controls.Find("wmPlayer", true).OfType<AxWMPLib.AxWindowsMediaPlayer>().Single();
                TreeNode folder = tree.Nodes.Cast<TreeNode>().Single();
                Assert.Equal("Basics", folder.Text);
                Assert.Equal(new[] { "Orders", "Login" }, folder.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(new[] { 1, 1 }, folder.Nodes.Cast<TreeNode>().Select(n => n.ImageIndex));

                DoubleClick(tree, folder.Nodes[1]);
                Assert.Equal(first, player.URL);
                Assert.Equal("Login(正在播放)", folder.Nodes[1].Text);

                DoubleClick(tree, folder.Nodes[0]);
                Assert.Equal(second, player.URL);
                Assert.Equal(new[] { "Orders(正在播放)", "Login" }, folder.Nodes.Cast<TreeNode>().Select(n => n.Text));

                // the folder itself has nothing to play
                DoubleClick(tree, folder);
                Assert.Equal(second, player.URL);
                Assert.Equal("Basics", folder.Text);
            }
        }

        private static void DoubleClick(TreeView tree, TreeNode node)
        {
            tree.SelectedNode = node;
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { EventArgs.Empty });
        }
    }
}
