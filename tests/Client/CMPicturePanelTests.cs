// The sale order's picture panel (TSCMPicturePanel): its glass-style button opens the image-code picker
// CMNCodeImg_q for the glass-style code class (2017), which lists that class's codes not forbidden (view 30300)
// and reads each code's picture (view 49802); the code chosen there comes back to the panel as its glass style.
// The server is a fake behind WSSynCaller's Transport seam.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.CM.Controls;
using ZalveZa.Data;
using ZalveZa.IUI;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    public class CMPicturePanelTests : IDisposable
    {
        private readonly List<string> filters = new List<string>();
        private readonly List<IPageApp> dialogs = new List<IPageApp>();
        private readonly List<DataRow> added = new List<DataRow>();
        // a code the user adds in the picker before choosing it (none: the second listed is chosen)
        private string addName;

        public CMPicturePanelTests()
        {
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            WSSynCaller.Transport = Serve;
            RequestPage.ShowDialogPageEvent += OnDialog;
        }

        public void Dispose()
        {
            RequestPage.ShowDialogPageEvent -= OnDialog;
            WSSynCaller.Transport = null;
        }

        private byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            DataSet request = WSSynCaller.UnpackDataSet(command);
            DataRow parms = request.Tables["Parms"].Rows[0];
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            int view = wsType == WS.WS_GetOnePage ? Convert.ToInt32(parms["ViewType"]) : 0;
            lock (filters)
                filters.Add(view + ":" + Convert.ToString(view == 0 ? "" : parms["Filter"]));
            if (view == 30300)
            {
                result.Columns.Add("NCodeItemID", typeof(long));
                result.Columns.Add("NCodeName", typeof(string));
                result.Rows.Add(11L, "Clear  ");
                result.Rows.Add(12L, "Frosted");
                foreach (DataRow code in added)
                    result.Rows.Add(13L, code["NCodeName"]);
            }
            else if (wsType == WS.WS_ExecuteByUIBase && Convert.ToInt32(parms["SPType"]) == 1000301)
            {
                // a new code: kept, its number and ID answered
                added.Add(request.Tables["IN"].Rows[0]);
                result.Columns.Add("@NCodeReturn", typeof(string));
                result.Columns.Add("@NCodeItemID", typeof(long));
                result.Rows.Add("GS013", 13L);
            }
            else if (view == 49802)
            {
                // no picture stored: the picker keeps its default image
                result.Columns.Add("AccessoryContent", typeof(string));
            }
            return WSSynCaller.PackDataSet(answer);
        }

        // the picker as the user sees it: shown, its codes listed, the second chosen and returned
        private void OnDialog(object sender, ShowDialogPageEventArgs e)
        {
            dialogs.Add(e.IPage);
            e.Handled = true;
            e.DialogResult = DialogResult.OK;
            if (e.IPage is ZalveZa.UIBase_Perm.Controls.BDAddNewNCode)
            {
                // the add-code dialog, its name typed and confirmed
                Control add = (Control)e.IPage;
                add.Controls.Find("txtName", true)[0].Text = addName;
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(add.Controls.Find("btnOK", true)[0], new object[] { EventArgs.Empty });
                return;
            }
            Control picker = (Control)e.IPage;
            using (Form host = new Form())
            {
                picker.Dock = DockStyle.Fill;
                host.Controls.Add(picker);
                host.Show();
                WaitForPictures(picker);
                ListView list = (ListView)picker.Controls.Find("listView1", true)[0];
                ToolStrip bar = (ToolStrip)picker.Controls.Find("toolStrip1", true)[0];
                Assert.Equal(new[] { "Clear", "Frosted" }, list.Items.Cast<ListViewItem>().Select(i => i.Text).Take(2));
                if (addName != null)
                {
                    bar.Items["btnAddNew"].PerformClick();
                    WaitForPictures(picker);
                }
                list.Items.Cast<ListViewItem>().Single(i => i.Text == (addName ?? "Frosted")).Selected = true;
                bar.Items["btnReturn"].PerformClick();
                host.Close();
            }
        }

        private static void WaitForPictures(Control picker)
        {
            foreach (Thread t in (List<Thread>)picker.GetType().GetField("lstThreads", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(picker))
                Assert.True(t.Join(5000));
        }

        [Fact]
        public void TheGlassStyleChosenInThePickerComesBackToThePanel()
        {
            using (Form host = new Form())
            {
                TSCMPicturePanel panel = new TSCMPicturePanel();
                host.Controls.Add(panel);
                host.Show();
                Control button = panel.Controls.Find("btnGlassStyleImg", true)[0];
                // the button's mouse-up, as a click on it raises it
                button.GetType().GetMethod("OnButtonUp", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(button, new object[] { button, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });

                Assert.IsType<ZalveZa.CM.CMNCodeImg_q>(Assert.Single(dialogs));
                Assert.Contains("30300:isnull(NCodeForbidden,0)=0 and NCodeClassID=2017", filters);
                Assert.Contains("49802:AccessoryBillID= 12 and AccessoryBillType =0 and AccessoryFileName = '1'", filters);
                Assert.Equal(12L, panel.GlassStyleID);
                Assert.Equal("Frosted", panel.GlassStyleValue);
                Assert.Equal("Frosted", panel.Controls.Find("lblGlassStyle", true)[0].Text);
                host.Close();
            }
        }
    
        [Fact]
        public void ACodeAddedInThePickerIsSavedInItsClassAndCanBeChosen()
        {
            addName = "Tinted";
            using (Form host = new Form())
            {
                TSCMPicturePanel panel = new TSCMPicturePanel();
                host.Controls.Add(panel);
                host.Show();
                Control button = panel.Controls.Find("btnGlassStyleImg", true)[0];
                button.GetType().GetMethod("OnButtonUp", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(button, new object[] { button, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });

                // saved as a leaf code of the glass-style class under no parent, listed again and chosen
                Assert.IsType<ZalveZa.UIBase_Perm.Controls.BDAddNewNCode>(dialogs[1]);
                DataRow code = Assert.Single(added);
                Assert.Equal(2017, Convert.ToInt32(code["NCodeClassID"]));
                Assert.Equal("Tinted", code["NCodeName"]);
                Assert.Equal(1, Convert.ToInt32(code["NCodeIsLeaf"]));
                Assert.Equal(DBNull.Value, code["ParentNCodeItemID"]);
                Assert.Equal(13L, panel.GlassStyleID);
                Assert.Equal("Tinted", panel.GlassStyleValue);
                host.Close();
            }
        }
    }
}
