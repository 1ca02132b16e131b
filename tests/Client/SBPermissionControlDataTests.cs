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
using ZalveZa.SBBase;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    /// <summary>
    /// 067's data rights page (page 225, PermissionControlData) opened by its URL as the user management page opens
    /// it, through 067's PageFactory as the client's module loader joins it: on showing, the page reads the users and
    /// groups (view 3600) and builds their tree, each user under the group it belongs to. The server is a fake behind
    /// WSSynCaller's Transport seam (no toolbar buttons configured).
    /// </summary>
    public class SBPermissionControlDataTests : IDisposable
    {
        private readonly List<int> views = new List<int>();

        public SBPermissionControlDataTests()
        {
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            WSSynCaller.Transport = Serve;
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
        }

        private byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            DataSet request = WSSynCaller.UnpackDataSet(command);
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            string configTable = wsType == WS.WS_BizObjConfig ? Convert.ToString(request.Tables["Parms"].Rows[0]["TableName"]) : "";
            if (configTable == "_BizQueryHeaderButton")
            {
                foreach (string column in new[] { "MTButtonAction", "MTButtonText", "ButtonCall" })
                    result.Columns.Add(column, typeof(string));
                foreach (string column in new[] { "MTButtonSeq", "Visible", "Visibility" })
                    result.Columns.Add(column, typeof(int));
            }
            else if (configTable == "_Shortcut")
            {
                foreach (string column in new[] { "MTButtonAction", "KeyOther", "KeyAccess" })
                    result.Columns.Add(column, typeof(string));
                foreach (string column in new[] { "KeyAlt", "KeyControl", "KeyShift" })
                    result.Columns.Add(column, typeof(bool));
            }
            else if (configTable == "_BizCriteria")
                result.Columns.Add("AggregateRowToColumn", typeof(int));
            else if (wsType == WS.WS_GetOnePage)
            {
                int view = Convert.ToInt32(request.Tables["Parms"].Rows[0]["ViewType"]);
                views.Add(view);
                result.Columns.Add("ID", typeof(int));
                result.Columns.Add("Name", typeof(string));
                result.Columns.Add("Type", typeof(string));
                result.Columns.Add("ParentUserGroupID", typeof(int));
                if (view == 3600)
                {
                    result.Rows.Add(5, "Admins", "UserGroup", DBNull.Value);
                    result.Rows.Add(1, "admin", "User", 5);
                    result.Rows.Add(2, "guest", "User", DBNull.Value);
                }
            }
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void PageUrl225BuildsTheUsersTreeFromTheServersUsersAndGroups()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            IPageApp page = RequestPage.GetPageByURL("225?_BizObjID=38");
            using ((Control)page)
            {
                Assert.IsType<PermissionControlData>(page);
                page.PreShowPage();
                Assert.Contains(3600, views);
                TreeView tree = ((Control)page).Controls.Find("tvUserGroupAndUser", true).OfType<TreeView>().Single();
                TreeNode root = tree.Nodes.Cast<TreeNode>().Single();
                Assert.Equal(new[] { "UserGroup_5", "User_2" }, root.Nodes.Cast<TreeNode>().Select(n => n.Name));
                Assert.Equal(new[] { "User_1" }, root.Nodes["UserGroup_5"].Nodes.Cast<TreeNode>().Select(n => n.Name));
            }
        }
    }
}
