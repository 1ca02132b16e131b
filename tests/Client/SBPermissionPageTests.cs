using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.Data;
using ZalveZa.SBBase;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    /// <summary>
    /// 067's rights page (page 218, Permission) opened by its URL as the menus and the user pages open it, through
    /// 067's PageFactory as the client's module loader joins it: the page reads the operation groups (view 2000)
    /// and builds their tree, under the root keeping only the menus the login's PermissionMenu offers. The server
    /// is a fake behind WSSynCaller's Transport seam.
    /// </summary>
    public class SBPermissionPageTests : IDisposable
    {
        private readonly List<int> views = new List<int>();
        private readonly DataView savedMenu = FMLogin.PermissionMenu;

        public SBPermissionPageTests()
        {
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            WSSynCaller.Transport = Serve;
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
            FMLogin.PermissionMenu = savedMenu;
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
            if (wsType == WS.WS_BizObjConfig && Convert.ToString(request.Tables["Parms"].Rows[0]["TableName"]) == "_BizCriteria")
                result.Columns.Add("AggregateRowToColumn", typeof(int));
            if (wsType == WS.WS_GetOnePage)
            {
                int view = Convert.ToInt32(request.Tables["Parms"].Rows[0]["ViewType"]);
                views.Add(view);
                result.Columns.Add("OperationGroupCode", typeof(string));
                result.Columns.Add("OperationGroup", typeof(string));
                result.Columns.Add("ParentOperationGroupCode", typeof(string));
                result.Columns.Add("ParentOperationGroup", typeof(string));
                if (view == 2000)
                {
                    result.Rows.Add("T0", "功能", null, null);
                    result.Rows.Add("M1", "用户管理", "T0", "功能");
                    result.Rows.Add("M2", "销售", "T0", "功能");
                    result.Rows.Add("M1.1", "新增用户", "M1", "用户管理");
                }
            }
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void PageUrl218BuildsTheRightsTreeFromTheServersOperationGroups()
        {
            DataTable menu = new DataTable("Menu");
            menu.Columns.Add("MenuID", typeof(int));
            menu.Columns.Add("ParentMenuID", typeof(int));
            menu.Columns.Add("PageURL", typeof(string));
            menu.Rows.Add(1, DBNull.Value, "210");
            FMLogin.PermissionMenu = menu.DefaultView;
            ZalveZa.MainForm.ModuleLoader.Load();

            IPageApp page = RequestPage.GetPageByURL("218?_BizObjID=2180&SelectedObject=User&SelectedObjectID=1&SelectedObjectName=admin");
            using ((Control)page)
            {
                Assert.IsType<Permission>(page);
                page.PreShowPage();
                Assert.Contains(2000, views);
                TreeView tree = ((Control)page).Controls.Find("tvOperationGroup", true).OfType<TreeView>().Single();
                TreeNode root = tree.Nodes.Cast<TreeNode>().Single();
                Assert.Equal("M1", root.Name);
                Assert.Equal(new[] { "M1.1" }, root.Nodes.Cast<TreeNode>().Select(n => n.Name));
            }
        }
    }
}
