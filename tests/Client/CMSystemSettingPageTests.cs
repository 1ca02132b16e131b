// CM's settings hub (46012) opened by its number through CM's AssemblyStart as the module loader joins it: it lays
// out its menu icons by the licence (no purchase flag is set here, so the flagged menus stay out) and opens the page
// behind an icon as a dialog. The server is a fake behind WSSynCaller's Transport seam (the customer types allowed to
// download series, view 18700: none listed); the dialogs are caught on RequestPage's dialog event.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.IUI;
using ZalveZa.CM.Controls;

namespace Tests.Client
{
    public class CMSystemSettingPageTests : IDisposable
    {
        private readonly List<IPageApp> dialogs = new List<IPageApp>();

        public CMSystemSettingPageTests()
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

        private void OnDialog(object sender, ShowDialogPageEventArgs e)
        {
            dialogs.Add(e.IPage);
            e.Handled = true;
            e.DialogResult = DialogResult.Cancel;
        }

        private byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            answer.Tables.Add("Result").Columns.Add("ConstValue", typeof(int));
            return WSSynCaller.PackDataSet(answer);
        }

        private static IEnumerable<MenuFlowIcon> Icons(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is MenuFlowIcon)
                    yield return (MenuFlowIcon)child;
                foreach (MenuFlowIcon icon in Icons(child))
                    yield return icon;
            }
        }

        [Fact]
        public void PageUrl46012ShowsTheLicensedMenusAndOpensTheProductUpdate()
        {
            ZalveZa.MainForm.ModuleLoader.Load();
            Control page = Assert.IsType<ZalveZa.CM.CMSystemSetting>(RequestPage.GetPageByURL("46012"));
            using (page)
            {
                List<MenuFlowIcon> icons = Icons(page).ToList();
                List<int> ids = icons.Select(i => i.MenuID).ToList();
                // always there: customer data, materials, coding items, order parameters, company name
                Assert.Subset(new HashSet<int>(ids), new HashSet<int> { 11, 41, 10, 15, 1002 });
                // sold separately: the price scheme (App_AdjustPriceItem), door and window formulas (App_CMDoor, App_CMGlass)
                Assert.DoesNotContain(148, ids);
                Assert.DoesNotContain(14, ids);
                Assert.DoesNotContain(149, ids);

                // "update product" (customer type 0 is not among those the server lists) opens the series choice
                MenuFlowIcon update = icons.Single(i => i.MenuID == 90);
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(update.LabelText, new object[] { EventArgs.Empty });
                IPageApp shown = Assert.Single(dialogs);
                using ((Control)shown)
                    Assert.IsType<ZalveZa.CM.CMUpdateProduct>(shown);
            }
        }
    }
}
