using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.MainForm;

namespace Tests.Client
{
    /// <summary>
    /// The main menus as a user meets them: logged in through FMLogin on the shipped database, each item of the main
    /// form's menu bar opens its page by its click, in a tab (or its dialog), with no error.
    /// </summary>
    public class MainMenuPagesTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public MainMenuPagesTests(ServerHostFixture fixture) { }

        [Fact]
        public void EveryMainMenuOpensItsPageFromItsItem()
        {
            using (FrmMain main = LogIn())
            {
                List<string> faults = new List<string>();
                List<ToolStripMenuItem> items = main.MenuMain.Items.OfType<ToolStripMenuItem>().ToList();
                Assert.True(items.Count > 4);
                // a dialog that an item opens (its dialog page, a page's own dialog on opening) is closed unanswered
                int dialogs = 0;
                Timer closer = new Timer { Interval = 200 };
                closer.Tick += delegate
                {
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && !f.GetType().Name.Contains("MessageBox"));
                    if (dialog == null) return;
                    dialogs++;
                    dialog.Close();
                };
                closer.Start();
                foreach (ToolStripMenuItem item in items)
                {
                    int before = dialogs;
                    item.PerformClick();
                    for (int i = 0; i < 5; i++) Application.DoEvents();
                    if (failure != null)
                        faults.Add(item.Text + ": " + failure.Message);
                    else if (main.TabApp.TabPages.Count == 0 && dialogs == before)
                        faults.Add(item.Text + ": no page");
                    failure = null;
                    while (main.TabApp.TabPages.Count > 0)
                    {
                        TabPage tab = main.TabApp.TabPages[0];
                        if (tab.Controls.Count > 0) tab.Controls[0].Dispose();
                        main.TabApp.TabPages.Remove(tab);
                    }
                }
                closer.Dispose();
                Assert.True(faults.Count == 0, string.Join("\n", faults));
                main.Close();
            }
        }
    }
}
