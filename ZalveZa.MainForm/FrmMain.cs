// The client's main form: it is RequestPage.AppMainForm and hosts what RequestPage asks for: main pages in
// tabs (072's MainTabPage), dialog pages in a dialog, status messages in the status bar; re-login, logout and
// exit; report pages (RequestReport's ShowReportEvent) in tabs. After the login it has the modules' start
// classes created (ModuleLoader); its menu holds the main menus the login read (CommonHelper.DVPermissionMenu);
// an item opens its PageURL through RequestPage.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.SBBase;
using ZalveZa.UIBase_Perm.MenuTab;

namespace ZalveZa.MainForm
{
    public class FrmMain : Form
    {
        private readonly MenuStrip menuMain = new MenuStrip();
        private readonly TabControl tabApp = new TabControl();
        private readonly ContextMenuStrip menuTab = new ContextMenuStrip();
        private MainTabPage tabMenuFor;
        private readonly StatusStrip statusMain = new StatusStrip();
        private readonly ToolStripStatusLabel lblStatus = new ToolStripStatusLabel();
        private readonly ToolStripStatusLabel lblUser = new ToolStripStatusLabel();

        public FrmMain()
        {
            Text = "ZalveZa";
            Size = new Size(1000, 700);
            StartPosition = FormStartPosition.CenterScreen;
            tabApp.Dock = DockStyle.Fill;
            // the pages of the shown tab are the current ones (a list its add page saved into refreshes when shown)
            tabApp.SelectedIndexChanged += delegate
            {
                foreach (MainTabPage open in tabApp.TabPages)
                    SetCurrent(open, open == tabApp.SelectedTab);
            };
            // a right click on a tab's header offers 关闭, which closes that tab (its page's own close may do nothing)
            menuTab.Items.Add("关闭", null, delegate { ClosePage(tabMenuFor); });
            tabApp.MouseUp += delegate (object sender, MouseEventArgs e)
            {
                for (int i = 0; i < tabApp.TabCount; i++)
                    if (e.Button == MouseButtons.Right && tabApp.GetTabRect(i).Contains(e.Location))
                    {
                        tabMenuFor = (MainTabPage)tabApp.TabPages[i];
                        menuTab.Show(tabApp, e.Location);
                    }
            };
            // one item a main menu: the bar wraps them into rows
            menuMain.LayoutStyle = ToolStripLayoutStyle.Flow;
            lblStatus.Spring = true;
            lblStatus.TextAlign = ContentAlignment.MiddleLeft;
            statusMain.Items.AddRange(new ToolStripItem[] { lblStatus, lblUser });
            Controls.Add(tabApp);
            Controls.Add(menuMain);
            Controls.Add(statusMain);
            MainMenuStrip = menuMain;

            RequestPage.AppMainForm = this;
            RequestPage.ShowMainPageEvent += ShowMainPage;
            RequestPage.ShowDialogPageEvent += ShowDialogPage;
            RequestPage.ShowStatusMessageEvent += ShowStatusMessage;
            RequestPage.AppReLogInEvent += ReLogIn;
            RequestPage.SystemLogoutEvent += Logout;
            RequestPage.SystemExitEvent += Close;
            // the client's end (its window closed, exit, or a logout's login cancelled) ends its session
            FormClosed += delegate { EndSession(); };
            RequestReport.ShowReportEvent += ShowReportPage;
        }

        // a closed main form is disposed; one disposed unclosed leaves the static events too
        protected override void Dispose(bool disposing)
        {
            RequestPage.ShowMainPageEvent -= ShowMainPage;
            RequestPage.ShowDialogPageEvent -= ShowDialogPage;
            RequestPage.ShowStatusMessageEvent -= ShowStatusMessage;
            RequestPage.AppReLogInEvent -= ReLogIn;
            RequestPage.SystemLogoutEvent -= Logout;
            RequestPage.SystemExitEvent -= Close;
            RequestReport.ShowReportEvent -= ShowReportPage;
            menuTab.Dispose();
            if (RequestPage.AppMainForm == this)
                RequestPage.AppMainForm = null;
            base.Dispose(disposing);
        }

        /// <summary>The tabs of the open main pages.</summary>
        public TabControl TabApp
        {
            get { return tabApp; }
        }

        /// <summary>The menu a right click on a tab's header shows.</summary>
        public ContextMenuStrip TabMenu
        {
            get { return menuTab; }
        }

        public MenuStrip MenuMain
        {
            get { return menuMain; }
        }

        public string StatusText
        {
            get { return lblStatus.Text; }
        }

        /// <summary>Shows the login (067's FMLogin) as a dialog page; after a login, the modules start and the user's menu is built.</summary>
        public bool LogIn()
        {
            if (RequestPage.ShowDialogPage(new FMLogin(new StringDict())) != DialogResult.OK)
                return false;
            ModuleLoader.Load();
            lblUser.Text = Settings.LoginName;
            BuildMenu(FMLogin.PermissionMenu);
            return true;
        }

        private void ReLogIn(object sender, EventArgs e)
        {
            LogIn();
        }

        private void Logout()
        {
            while (tabApp.TabPages.Count > 0)
                ClosePage((MainTabPage)tabApp.TabPages[0]);
            EndSession();
            Hide();
            if (LogIn())
                Show();
            else
                Close();
        }

        /// <summary>The client's own session ends on the server (SB's 1006500 deletes it and its locks).</summary>
        private static void EndSession()
        {
            DataTable dtIN = new DataTable();
            dtIN.Columns.Add("SessionIDActive", typeof(long));
            dtIN.Rows.Add(Settings.SessionID);
            DataView dvResult = null;
            DataSet dsResult = null;
            string error = "";
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1006500, dtIN, ref dvResult, ref dsResult, ref error);
        }

        private void BuildMenu(DataView dvMenu)
        {
            menuMain.Items.Clear();
            if (dvMenu == null) return;
            foreach (DataRowView drv in dvMenu)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(drv["MenuName"].ToString().TrimEnd());
                string pageURL = drv["PageURL"].ToString().Trim();
                bool showInDialog = dvMenu.Table.Columns.Contains("ShowInDialog") && drv["ShowInDialog"] != DBNull.Value
                    && Convert.ToBoolean(drv["ShowInDialog"]);
                item.Click += delegate { OpenMenu(pageURL, showInDialog); };
                menuMain.Items.Add(item);
            }
        }

        /// <summary>Opens the page a menu item names, in a dialog where the menu says so (as the module menus do).</summary>
        public void OpenMenu(string pageURL, bool showInDialog)
        {
            try
            {
                IPageApp page = RequestPage.GetPageByURL(pageURL);
                if (showInDialog)
                    RequestPage.ShowDialogPage(page);
                else
                    RequestPage.ShowMainPage(page, false);
            }
            catch (Exception ex)
            {
                ShowStatusMessage(new RequestStatusMessageArgs(ex.Message, StatusMessageType.Normal));
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void ShowMainPage(IPageApp ipage, bool bOpenNew)
        {
            Control page = ipage as Control;
            if (page == null) return;
            if (!bOpenNew)
            {
                // Not forced: a page of that kind already open is brought to the front instead.
                foreach (MainTabPage open in tabApp.TabPages)
                    if (open.IPage != null && open.IPage.GetType() == ipage.GetType())
                    {
                        tabApp.SelectedTab = open;
                        page.Dispose();
                        return;
                    }
            }
            MainTabPage tab = new MainTabPage(ipage.PageTitle);
            tab.OpenByTab = (MainTabPage)tabApp.SelectedTab;
            tab.IPage = ipage;
            page.Dock = DockStyle.Fill;
            tab.Controls.Add(page);
            ipage.PageTitleChanged += delegate { tab.Text = ipage.PageTitle; };
            // UIPageBase.Close disposes a page hosted in the main form: its tab goes with it.
            page.Disposed += delegate { ClosePage(tab); };
            tabApp.TabPages.Add(tab);
            tabApp.SelectedTab = tab;
        }

        /// <summary>A report page (RequestReport.ShowReport's preview) opens in a tab of its own.</summary>
        private void ShowReportPage(IPageApp ipage)
        {
            ShowMainPage(ipage, true);
        }

        /// <summary>The tab's page and the pages within it (库存编码's class lists) are current or not.</summary>
        private static void SetCurrent(Control parent, bool current)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is IPageApp) ((IPageApp)c).IsCurrentAppTab = current;
                SetCurrent(c, current);
            }
        }

        private void ClosePage(MainTabPage tab)
        {
            if (!tabApp.TabPages.Contains(tab)) return;
            MainTabPage back = tab.OpenByTab;
            // the focus off the page first: Mono, removing the page that holds it, enters the tabs before mending their selection
            tabApp.Focus();
            tabApp.TabPages.Remove(tab);
            if (back != null && tabApp.TabPages.Contains(back))
                tabApp.SelectedTab = back;
            tab.Dispose();
        }

        private void ShowDialogPage(object sender, ShowDialogPageEventArgs e)
        {
            Control page = e.IPage as Control;
            if (page == null || e.Handled) return;
            using (Form dialog = new Form())
            {
                dialog.Text = e.IPage.PageTitle;
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.MinimizeBox = false;
                dialog.MaximizeBox = false;
                dialog.ShowInTaskbar = !Visible;
                dialog.StartPosition = Visible ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
                // as large as the page with what its fields panel grew to (a page sizes its panels after its design)
                Size size = page.Size;
                foreach (Control c in page.Controls)
                    if (c.Dock == DockStyle.None)
                        size = new Size(Math.Max(size.Width, c.Right), Math.Max(size.Height, c.Bottom));
                dialog.ClientSize = size;
                page.Dock = DockStyle.Fill;
                dialog.Controls.Add(page);
                e.DialogResult = Visible ? dialog.ShowDialog(this) : dialog.ShowDialog();
                e.Handled = true;
            }
        }

        private void ShowStatusMessage(RequestStatusMessageArgs e)
        {
            lblStatus.Text = e.Message;
        }
    }
}
