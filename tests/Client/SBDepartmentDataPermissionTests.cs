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
using ZalveZa.SBBase.DepartmentDataPermission;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    /// <summary>
    /// 067's department data rights page (page 240, DepartmentDataPermission_b) opened by its URL through 067's
    /// PageFactory as the module loader joins it: its users' tree lists the users allowed to log in (view 1000) with
    /// the count of departments granted to each (view 1021700, "所有" for all). The server is a fake behind WSSynCaller's Transport seam.
    /// </summary>
    public class SBDepartmentDataPermissionTests : IDisposable
    {
        private readonly List<string> queries = new List<string>();

        public SBDepartmentDataPermissionTests()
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
                DataRow parms = request.Tables["Parms"].Rows[0];
                int view = Convert.ToInt32(parms["ViewType"]);
                string filter = Convert.ToString(parms["Filter"]);
                queries.Add(view + ":" + filter);
                result.Columns.Add("UserID", typeof(long));
                if (view == 1000)
                {
                    result.Columns.Add("LoginNameCurr", typeof(string));
                    result.Rows.Add(2L, "guest ");
                    result.Rows.Add(1L, "admin");
                }
                else if (view == 1021700)
                {
                    result.Columns.Add("HasAllDepartmentRight", typeof(int));
                    result.Columns.Add("PermissionDepartmentCount", typeof(int));
                    result.Rows.Add(1L, 0, 3);
                    result.Rows.Add(2L, 1, 0);
                }
            }
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void PageUrl240ListsTheUsersWithTheDepartmentsGrantedToEach()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            IPageApp page = RequestPage.GetPageByURL("240");
            using ((Control)page)
            {
                Assert.IsType<DepartmentDataPermission_b>(page);
                TreeView tree = ((Control)page).Controls.Find("tvUserGroup", true).OfType<TreeView>().Single();
                TreeNode root = tree.Nodes.Cast<TreeNode>().Single();
                Assert.Equal(new[] { "admin(授权数:3)", "guest(授权数:所有)" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Contains("1000:IsForbidLogin=0", queries);
            }
        }
    }
}
