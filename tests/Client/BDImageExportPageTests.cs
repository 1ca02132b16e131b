// BD's picture export page (31004) opened by its URL as the item pictures page (31012) opens it, through 058's
// BDPageFactory as the module loader joins it, and handed that page's result (SetNCodeResult): exporting writes
// the stored picture of every selected item into the chosen folder, named after the item's code. The server is a
// fake behind WSSynCaller's Transport seam.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Data;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    public class BDImageExportPageTests : IDisposable
    {
        private readonly List<string> filters = new List<string>();
        private readonly string folder = Path.Combine(Path.GetTempPath(), "bdexport_" + Guid.NewGuid().ToString("N"));
        private readonly string picture;

        public BDImageExportPageTests()
        {
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            Directory.CreateDirectory(folder);
            using (Bitmap red = new Bitmap(3, 2))
            {
                red.SetPixel(1, 1, Color.Red);
                picture = ZalveZa.UIControl.CommonFuntion.GetValue4DBFromImage(red);
            }
            WSSynCaller.Transport = Serve;
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
            Directory.Delete(folder, true);
        }

        private byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            DataRow parms = WSSynCaller.UnpackDataSet(command).Tables["Parms"].Rows[0];
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            if (wsType == WS.WS_GetOnePage && Convert.ToInt32(parms["ViewType"]) == 49802)
            {
                // the item's attachments: item 7 has its picture, item 8 has none
                string filter = Convert.ToString(parms["Filter"]);
                filters.Add(filter);
                result.Columns.Add("AccessoryContent", typeof(string));
                if (filter.StartsWith("AccessoryBillID= 7 "))
                    result.Rows.Add(picture);
            }
            return WSSynCaller.PackDataSet(answer);
        }

        private static T Field<T>(object page, string name)
        {
            return (T)page.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
        }

        [Fact]
        public void PageUrl31004WritesThePictureOfEachSelectedItemNamedAfterItsCode()
        {
            ZalveZa.MainForm.ModuleLoader.Load();
            ZalveZa.BD.ImageOutPage_d page = Assert.IsType<ZalveZa.BD.ImageOutPage_d>(RequestPage.GetPageByURL("31004"));
            using (Form host = new Form())
            using (TSDataGridViewExt items = new TSDataGridViewExt())
            using (Timer user = new Timer { Interval = 200 })
            {
                // a message box the export shows (it reports failures so) is closed and kept for the check below
                string shown = null;
                user.Tick += (sender, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (box == null) return;
                    shown = string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text));
                    box.Close();
                };
                user.Start();
                host.Controls.Add(page);
                host.Controls.Add(items);
                host.Show();

                // the item pictures page's result: two items selected
                items.AllowUserToAddRows = false;
                items.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                items.Columns.Add("NCodeItemID", "NCodeItemID");
                items.Columns.Add("NCode", "NCode");
                items.Columns.Add("NCodeName", "NCodeName");
                items.Rows.Add(7L, "A-7", "Door seven");
                items.Rows.Add(8L, "A-8", "Door eight");
                items.SelectAll();
                ZalveZa.BD.Adapter.NCodePageRight_Result result = new ZalveZa.BD.Adapter.NCodePageRight_Result(items);
                typeof(ZalveZa.BD.ImageOutPage_d).GetMethod("SetNCodeResult", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(page, new object[] { result });

                Field<TSEditor>(page, "tsImageFile").Text = folder;
                Field<Button>(page, "btnSure").PerformClick();

                Assert.Null(shown);
                Assert.Equal(2, filters.Count);
                Assert.Contains(filters, f => f.StartsWith("AccessoryBillID= 8 "));
                string written = Assert.Single(Directory.GetFiles(folder));
                Assert.Equal("A-7.png", Path.GetFileName(written));
                using (Bitmap back = new Bitmap(written))
                    Assert.Equal(Color.Red.ToArgb(), back.GetPixel(1, 1).ToArgb());
                Assert.Contains("共有1个图片导出成功", Field<TextBox>(page, "txtMsg").Text);

                // the user then clicks the name-type box's "..." button, chooses 编码 in its list and exports again
                File.Delete(written);
                Field<TSEditor>(page, "tsImageName").Controls.OfType<ZalveZa.UIControl.TSTextBox>().Single().Controls.OfType<Button>().Single().PerformClick();
                global::Controls.BindableListControl list = Application.OpenForms.OfType<global::Controls.BindableListControl>().Last(f => f.Visible);
                list.OnSelected(list.ItemList.Cast<DataRowView>().ToList().FindIndex(r => r["NCodeName"].ToString() == "编码"));
                Field<Button>(page, "btnSure").PerformClick();
                Assert.Null(shown);
                Assert.Equal("A-7.png", Path.GetFileName(Assert.Single(Directory.GetFiles(folder))));
            }
        }
    }
}
