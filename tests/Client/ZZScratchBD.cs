using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.IUI;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    public class ZZScratchBD : IDisposable
    {
        private readonly List<string> log = new List<string>();
        public ZZScratchBD() { ZalveZa.ConfigData.RequestBizObjData.ClearCache(); WSSynCaller.Transport = Serve; }
        public void Dispose() { WSSynCaller.Transport = null; ZalveZa.ConfigData.RequestBizObjData.ClearCache(); }

        private byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            DataSet request = WSSynCaller.UnpackDataSet(command);
            DataRow p = request.Tables["Parms"].Rows[0];
            log.Add(wsType + ": " + string.Join(" | ", p.Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName + "=" + p[c])));
            errorDataProxy = enDataProxyError.None; errorDataBase = 0; errorDescription = ""; errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            if (wsType == WS.WS_Execute && Convert.ToInt32(p["SPType"]) == 1000300)
            {
                foreach (string c in new[] { "fTVItemID", "fTVParentItemID", "fTVNCodeClassID", "ShowSeq", "IsTopNode", "fTVItemName", "fTVItemText", "RelateCount", "fTVNCodeIsLeaf", "fTVClassSelectTarget" })
                    result.Columns.Add(c, c == "fTVItemName" || c == "fTVItemText" || c == "RelateCount" || c == "fTVClassSelectTarget" ? typeof(string) : (c == "IsTopNode" || c == "fTVNCodeIsLeaf" ? typeof(bool) : typeof(long)));
                result.Rows.Add(1L, 0L, 1005L, 0L, true, "All", "All", "", false, "x");
                result.Rows.Add(2L, 0L, 1005L, 1L, false, "North", "North", "3", true, "x");
            }
            return WSSynCaller.PackDataSet(answer);
        }

        [Theory]
        [InlineData("31001?_BizObjID=10003&NCodeClassID=6")]
        [InlineData("31004?_BizObjID=1")]
        [InlineData("31005?_BizObjID=1")]
        [InlineData("31057")]
        [InlineData("31060")]
        [InlineData("31012?_BizObjID=1&NCodeClassID=3")]
        [InlineData("31042?_BizObjID=20006&IsAdd=1")]
        [InlineData("31043?_BizObjID=20010")]
        public void Opens(string url)
        {
            ZalveZa.MainForm.ModuleLoader.Load();
            IPageApp page = RequestPage.GetPageByURL(url);
            Assert.NotNull(page);
            using (Form host = new Form())
            {
                host.Controls.Add((Control)page);
                ((Control)page).Dock = DockStyle.Fill;
                if (!(page is ZalveZa.UIBase.UIQuery)) page.PreShowPage();
                host.Show();
                Application.DoEvents();
                Console.WriteLine(url + " -> " + page.GetType() + "\n  " + string.Join("\n  ", log));
                TreeView tv = Find<TreeView>((Control)page);
                if (tv != null) Console.WriteLine("  tree: " + string.Join(",", tv.Nodes.Cast<TreeNode>().Select(n => n.Text)));
            }
        }
        static T Find<T>(Control c) where T : Control { foreach (Control x in c.Controls) { if (x is T) return (T)x; var r = Find<T>(x); if (r != null) return r; } return null; }
    }
}
