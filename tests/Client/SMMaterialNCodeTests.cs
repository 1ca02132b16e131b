using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.Data;
using ZalveZa.SM.MaterialConfig;

namespace Tests.Client
{
    /// <summary>
    /// SM 068, material config: the coding dialog (BDUpdateNCode) adds a coding item under its parent, renames an
    /// item, or looks a coding class up by name, each through WSSynCaller. The server is a fake behind its
    /// Transport seam that records the requests and answers with the out-parameters given.
    /// </summary>
    public class SMMaterialNCodeTests : IDisposable
    {
        private readonly List<KeyValuePair<int, DataSet>> requests = new List<KeyValuePair<int, DataSet>>();
        private DataTable outParm;

        public SMMaterialNCodeTests()
        {
            WSSynCaller.Transport = Serve;
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
        }

        private byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            requests.Add(new KeyValuePair<int, DataSet>(wsType, WSSynCaller.UnpackDataSet(command)));
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            if (outParm != null) answer.Tables.Add(outParm.Copy());
            return WSSynCaller.PackDataSet(answer);
        }

        private static DataTable OutParm(string column, object value)
        {
            DataTable t = new DataTable("OutParm");
            if (column != null)
            {
                t.Columns.Add(column, value.GetType());
                t.Rows.Add(value);
            }
            return t;
        }

        private static void Save(BDUpdateNCode dialog, string buttonName, string name)
        {
            dialog.Controls.Find("txtName", true)[0].Text = name;
            ((Button)dialog.Controls.Find(buttonName, true)[0]).PerformClick();
        }

        private DataRow Sent(int wsType, int spType)
        {
            KeyValuePair<int, DataSet> r = requests.Find(x => x.Key == wsType);
            Assert.NotNull(r.Value);
            Assert.Equal(spType, Convert.ToInt32(r.Value.Tables["Parms"].Rows[0]["SPType"]));
            return r.Value.Tables[1].Rows[0];
        }

        [Fact]
        public void NewItem_IsSentUnderItsParent()
        {
            outParm = OutParm("@NCodeReturn", "A01  ");
            outParm.Columns.Add("@NCodeItemID", typeof(long));
            outParm.Rows[0]["@NCodeItemID"] = 99L;
            BDUpdateNCode dialog = new BDUpdateNCode(7, 5, 0, 0, "");
            Assert.Equal("新建", dialog.PageTitle);
            Save(dialog, "btnOK", "  Steel ");

            DataRow sent = Sent(CYSAREX.DWPUB.ServiceBase.WSParam.WSType.WS_ExecuteByUIBase, 1000301);
            Assert.Equal(7, Convert.ToInt32(sent["NCodeClassID"]));
            Assert.Equal("Steel", sent["NCodeName"]);
            Assert.Equal(5L, Convert.ToInt64(sent["ParentNCodeItemID"]));
            Assert.Equal(1, Convert.ToInt32(sent["NCodeIsLeaf"]));
        }

        [Fact]
        public void Rules_RootItem_Rename_AndClassLookup()
        {
            // a non-leaf item with no parent: the parent is left empty, not sent as 0
            outParm = OutParm("@NCodeReturn", "B");
            outParm.Columns.Add("@NCodeItemID", typeof(long));
            outParm.Rows[0]["@NCodeItemID"] = 3L;
            Save(new BDUpdateNCode(7, 0, 1, 0, ""), "btnSaveAndAdd", "Glass");
            DataRow sent = Sent(CYSAREX.DWPUB.ServiceBase.WSParam.WSType.WS_ExecuteByUIBase, 1000301);
            Assert.True(sent.IsNull("ParentNCodeItemID") || !sent.Table.Columns.Contains("ParentNCodeItemID"));
            Assert.Equal(0, Convert.ToInt32(sent["NCodeIsLeaf"]));

            // an existing item is renamed: only trailing spaces go, and it is stored as a top-level leaf
            requests.Clear();
            outParm = null;
            BDUpdateNCode edit = new BDUpdateNCode(7, 5, 1, 42, "Old");
            Assert.Equal("编辑", edit.PageTitle);
            Assert.False(edit.Controls.Find("btnOK", true)[0].Visible);
            Save(edit, "btnUpdate", " New ");
            sent = Sent(CYSAREX.DWPUB.ServiceBase.WSParam.WSType.WS_Execute, 1001701);
            Assert.Equal(42L, Convert.ToInt64(sent["NCodeItemID"]));
            Assert.Equal(" New", sent["NCodeName"]);
            Assert.Equal(0L, Convert.ToInt64(sent["ParentNCodeItemID"]));
            Assert.True(Convert.ToBoolean(sent["NCodeIsLeaf"]));

            // with class 0 the dialog looks a coding class up by name and keeps the ID found
            requests.Clear();
            outParm = OutParm("@NCodeClassID", "12 ");
            BDUpdateNCode lookup = new BDUpdateNCode(0, 0, 0, 0, "");
            Save(lookup, "btnOK", "Profiles");
            sent = Sent(CYSAREX.DWPUB.ServiceBase.WSParam.WSType.WS_Execute, 1001708);
            Assert.Equal("Profiles", sent["NCodeClassName"]);
            Assert.Equal(90, Convert.ToInt32(sent["ShowType"]));
            Assert.Equal(12, lookup.iNCodeClassIDout);

            // no class of that name: the ID stays 0
            outParm = OutParm(null, null);
            BDUpdateNCode none = new BDUpdateNCode(0, 0, 0, 0, "");
            Save(none, "btnOK", "Nothing");
            Assert.Equal(0, none.iNCodeClassIDout);
        }

        [Fact]
        public void AnItemRenamedToABlankNameIsRefusedAndNothingIsSent()
        {
            BDUpdateNCode edit = new BDUpdateNCode(7, 5, 1, 42, "Old");
            string shown = null;
            using (Timer ok = new Timer { Interval = 10 })
            {
                ok.Tick += delegate
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name.Contains("MessageBox"));
                    if (box == null) return;
                    shown = string.Join(" ", box.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));
                    box.Close();
                };
                ok.Start();
                Save(edit, "btnUpdate", "  ");
            }
            Assert.Empty(requests);
            Assert.Contains("<名称>不能为空", shown);
        }
    }
}
