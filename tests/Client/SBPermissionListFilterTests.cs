using System;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.Data;
using ZalveZa.SBBase;

namespace Tests.Client
{
    /// <summary>
    /// 067's permission list filter (frmPermissionListFilter): it loads the users/groups (view 1400) and the
    /// systems (view 2000) from the server, then returns what the permission list is filtered by. The server
    /// is a fake behind WSSynCaller's Transport seam.
    /// </summary>
    public class SBPermissionListFilterTests : IDisposable
    {
        public SBPermissionListFilterTests()
        {
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            WSSynCaller.Transport = Serve;
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
        }

        private static byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            DataSet request = WSSynCaller.UnpackDataSet(command);
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            int view = Convert.ToInt32(request.Tables["Parms"].Rows[0]["ViewType"]);
            if (view == 1400)
            {
                result.Columns.Add("ID", typeof(string));
                result.Columns.Add("Name", typeof(string));
                result.Columns.Add("Type", typeof(string));
                result.Rows.Add("7", "Zhang", "User");
                result.Rows.Add("3", "Sales", "Group");
                result.Rows.Add("9", "Li", "User");
            }
            else if (view == 2000)
            {
                result.Columns.Add("OperationGroupCode", typeof(string));
                result.Columns.Add("OperationGroup", typeof(string));
                result.Rows.Add("T1", "Sales");
                result.Rows.Add("T2", "Stock");
            }
            return WSSynCaller.PackDataSet(answer);
        }

        // Opens the filter as its page does, less the window: the handle is made and the form's Load is raised
        // (a shown window waits for a window manager that the test display lacks).
        private static void Open(Form form)
        {
            IntPtr handle = form.Handle;
            typeof(Form).GetMethod("OnLoad", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(form, new object[] { EventArgs.Empty });
        }

        // The OK button as a click on it raises it (PerformClick needs a shown window).
        private static void Press(Button button)
        {
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(button, new object[] { EventArgs.Empty });
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void BySystemReturnsTheCheckedUsersAndGroupsApart()
        {
            using (frmPermissionListFilter form = new frmPermissionListFilter())
            {
                Open(form);
                TabControl tabs = Find<TabControl>(form, "tabBrowseMode");
                tabs.SelectedTab = Find<TabPage>(form, "tabPageBySystem");
                Find<ComboBox>(form, "lstSystemList2").SelectedIndex = 2;
                CheckedListBox users = Find<CheckedListBox>(form, "lstUserName2");
                users.SetItemChecked(1, true);
                users.SetItemChecked(2, true);

                Press(Find<Button>(form, "btnOK"));

                Assert.Equal(2, form.BrowseMode);
                Assert.Equal("T2", form.OperationGroupCode);
                Assert.Equal("7,9", form.UserIDCollection);
                Assert.Equal("3", form.UserGroupIDCollection);
            }
        }

        [Fact]
        public void AllSystemsAndSingleSystemsExcludeEachOther()
        {
            using (frmPermissionListFilter form = new frmPermissionListFilter())
            {
                Open(form);
                CheckedListBox systems = Find<CheckedListBox>(form, "lstSystemList1");
                // the load puts "all systems" (T0) first and checks it
                Assert.Equal(new[] { 0 }, Checked(systems));

                systems.SelectedIndex = 1;
                systems.SetItemChecked(1, true);
                Assert.Equal(new[] { 1 }, Checked(systems));

                systems.SetItemChecked(2, true);
                systems.SelectedIndex = 0;
                systems.SetItemChecked(0, true);
                Assert.Equal(new[] { 0 }, Checked(systems));

                Find<ComboBox>(form, "lstUserName1").SelectedIndex = 1;
                Press(Find<Button>(form, "btnOK"));
                Assert.Equal(1, form.BrowseMode);
                Assert.Equal("3", form.UserGroupID);
                Assert.Equal("", form.UserID);
                Assert.Equal("T0", form.OperationGroupCodeCollection);
            }
        }

        private static int[] Checked(CheckedListBox list)
        {
            int[] result = new int[list.CheckedIndices.Count];
            list.CheckedIndices.CopyTo(result, 0);
            return result;
        }
    }
}
