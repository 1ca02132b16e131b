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
using ZalveZa.SBBase.CustomerDataPermission;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    /// <summary>
    /// 067's data rights settings page (page 241, PermissionDataSetting_b) opened by its URL through 067's PageFactory
    /// as the module loader joins it: its users' tree first counts the customers granted to each user (view 1012700);
    /// choosing the employees' tab rebuilds the tree with the employees granted to each (view 1028700, "所有" for
    /// all) beside the users allowed to log in (view 1000). The server is a fake behind WSSynCaller's Transport seam.
    /// </summary>
    public class SBPermissionDataSettingTests : IDisposable
    {
        private readonly List<string> queries = new List<string>();

        public SBPermissionDataSettingTests()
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
                else if (view == 1012700)
                {
                    result.Columns.Add("HasAllCustomerRight", typeof(int));
                    result.Columns.Add("PermissionCustomerCount", typeof(int));
                    result.Rows.Add(1L, 0, 7);
                }
                else if (view == 1028700)
                {
                    result.Columns.Add("HasAllEmployeeRight", typeof(int));
                    result.Columns.Add("PermissionEmployeeCount", typeof(int));
                    result.Rows.Add(1L, 1, 0);
                    result.Rows.Add(2L, 0, 4);
                }
            }
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void PageUrl241CountsEachUsersGrantsOfTheChosenTabsKind()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            IPageApp page = RequestPage.GetPageByURL("241");
            using ((Control)page)
            {
                Assert.IsType<PermissionDataSetting_b>(page);
                Func<string[]> users = () => ((Control)page).Controls.Find("tvUserGroup", true).OfType<TreeView>().Single()
                    .Nodes.Cast<TreeNode>().Single().Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                Assert.Equal(new[] { "admin(授权数:7)", "guest(授权数:0)" }, users());

                TabControl tabs = ((Control)page).Controls.Find("tabControl1", true).OfType<TabControl>().Single();
                // the tab control raises Selected once it has its window
                Assert.NotEqual(IntPtr.Zero, tabs.Handle);
                tabs.SelectedIndex = 2;
                Assert.Contains(queries, q => q.StartsWith("1028700:"));
                Assert.Equal(new[] { "admin(授权数:所有)", "guest(授权数:4)" }, users());
            }
        }
    }
}
