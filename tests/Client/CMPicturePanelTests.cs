// The sale order's picture panel (TSCMPicturePanel): its glass-style button opens the image-code picker
// CMNCodeImg_q for the glass-style code class (2017), which lists that class's codes not forbidden (view 30300)
// and reads each code's picture (view 49802); the code chosen there comes back to the panel as its glass style.
// The server is a fake behind WSSynCaller's Transport seam.
using System;
using System.Collections.Generic;
using System.Data;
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
            DataRow parms = WSSynCaller.UnpackDataSet(command).Tables["Parms"].Rows[0];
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
            Control picker = (Control)e.IPage;
            using (Form host = new Form())
            {
                picker.Dock = DockStyle.Fill;
                host.Controls.Add(picker);
                host.Show();
                foreach (Thread t in (List<Thread>)picker.GetType().GetField("lstThreads", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(picker))
                    Assert.True(t.Join(5000));
                ListView list = (ListView)picker.Controls.Find("listView1", true)[0];
                Assert.Equal(new[] { "Clear", "Frosted" }, new[] { list.Items[0].Text, list.Items[1].Text });
                list.Items[1].Selected = true;
                ((ToolStrip)picker.Controls.Find("toolStrip1", true)[0]).Items["btnReturn"].PerformClick();
                host.Close();
            }
            e.Handled = true;
            e.DialogResult = DialogResult.OK;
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
    }
}
