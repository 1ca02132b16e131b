/*
 * Hosts pages as tabs: TSShowMainPage gives each IPageApp control its own MainTabPage in tabApp
 * and docks the control to fill pnlApp, and tab switches then change which docked control is in
 * front. On Load, a subclass fills htMenuPage through MenuDefaultPageTitle, and those pages are
 * opened and shielded from the close handlers by tab text. A page's SWClosePage event (or Disposed
 * for UIQueryPerm) leads to recover_OpenTabPageWhenClosing, which removes its tab and returns
 * selection to the tab that opened it. lastTabPage carries the previously shown tab between
 * handlers.
 */
namespace ZalveZa.UIBase_Perm.MenuTab
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    using ZalveZa.Helper;
    using ZalveZa.IUI;

    public partial class UIMenuTab : System.Windows.Forms.UserControl
    {
        //最后显示的子页面
        private MainTabPage lastTabPage;
        //菜单页面
        private Dictionary<string, IPageApp> htMenuPage;

        public UIMenuTab()
        {
            //构造初始化
            PrepareControl(this);

            InitializeComponent();

            // Handlers are wired only after InitializeComponent because tabApp is created there,
            // and subscribing earlier would dereference a null field.
            htMenuPage = new Dictionary<string, IPageApp>();

            this.Load += new System.EventHandler(this.UIMenuTab_Load);
            this.tabApp.CloseTabClicked += new System.EventHandler(this.tabApp_CloseTabClicked);
            this.tabApp.CloseAllTabClicked += new System.EventHandler(this.tabApp_CloseAllTabClicked);
            this.tabApp.CloseTab += new AppTabCloseEventHandler(this.tabApp_CloseTab);
            this.tabApp.SelectedIndexChanged += new System.EventHandler(this.tabApp_SelectedIndexChanged);
        }
        //触发打开为主窗口菜单页面，可重载设置指定菜单功能
        protected virtual void MenuDefaultPageTitle(Dictionary<string, IPageApp> dictMenuPage)
        { }

        //切换标签页时调整页面显示层次
        private void tabApp_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //正确处理资源
            try
            {

                // While lastTabPage is null, switching tabs changes nothing here until
                // TSShowMainPage sets it again.
                if (lastTabPage != null)
                {
                    Control temControl = lastTabPage.IPage as Control;
                    if (temControl != null)
                    {
                        // All page controls fill pnlApp, so z-order alone decides which page is
                        // visible; the old one goes back before the new one comes forward.
                        temControl.SendToBack();
                    }

                    if (this.tabApp.SelectedTab == null)
                    {
                        lastTabPage = null;
                    }
                    else
                    {
                        lastTabPage = ((MainTabPage)(this.tabApp.SelectedTab));
                    }

                    if (lastTabPage != null)
                    {
                        temControl = lastTabPage.IPage as Control;
                    }

                    if (temControl != null)
                    {
                        temControl.BringToFront();
                    }
                }
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //关闭为主窗口菜单打开的标签页
        private void tabApp_CloseTab(object sender, AppTabCloseEventArgs e)
        {
            //正确处理资源
            try
            {
                // The tab is found by e.CloseTabIndex, and a tab whose text is a key of htMenuPage
                // is left open.
                MainTabPage temTabPage = ((MainTabPage)(this.tabApp.TabPages[e.CloseTabIndex]));

                if (htMenuPage.ContainsKey((string)temTabPage.Text))
                {
                    return;
                }
                // Close comes first so the page's own SWClosePage handling can run (if Close
                // raises it) before its control and tab are disposed.
                temTabPage.IPage.Close();
                ((Control)(temTabPage.IPage)).Dispose();
                temTabPage.Dispose();
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //右击关闭菜单
        private void tabApp_CloseAllTabClicked(object sender, System.EventArgs e)
        {
            //正确处理资源
            try
            {
                // Starting at 1 keeps the first tab open. i advances only past kept tabs, because
                // a removed tab lets the next one shift into slot i. For example, with tabs [A, M,
                // B] where M is a menu page, i=1 keeps M and moves to 2, B is removed, and Count 2
                // ends the loop.
                int i = 1;
                while ((this.tabApp.TabPages.Count > i))
                {
                    MainTabPage temTabpage = ((MainTabPage)(this.tabApp.TabPages[i]));
                    if (!htMenuPage.ContainsKey((string)temTabpage.Text))  //去掉不能关闭的UIMenuTab页面
                    {
                        temTabpage.IPage.Close();
                        // The tab is removed before disposal so Count shrinks and the loop
                        // terminates.
                        this.tabApp.TabPages.Remove(temTabpage);
                        ((Control)(temTabpage.IPage)).Dispose();
                        temTabpage.Dispose();
                    }
                    else
                    {
                        i++;
                    }
                }
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //应对程序页面关闭事件
        private void tabApp_CloseTabClicked(object sender, System.EventArgs e)
        {
            //正确处理资源
            try
            {
                MainTabPage temCloseTab = (MainTabPage)this.tabApp.SelectedTab;
                // Menu pages stay open; the check compares tab text, so a key protects only a page
                // whose tab text equals it.
                if (htMenuPage.ContainsKey((string)temCloseTab.Text))
                {
                    return;
                }
                temCloseTab.IPage.Close();
                ((Control)(temCloseTab.IPage)).Dispose();
                // The first tab is selected only if another tab besides it is still present.
                if (this.tabApp.TabPages.Count > 1)
                {
                    this.tabApp.SelectedIndex = 0;
                }
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //主窗口加载事件
        private void UIMenuTab_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Each page the override adds is opened as a tab in the dictionary's enumeration
                // order.
                this.MenuDefaultPageTitle(htMenuPage);
                foreach (KeyValuePair<string, IPageApp> item in htMenuPage)
                {
                    this.TSShowMainPage(item.Value, true);
                }
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //打开主窗口标签菜单，拉起页面
        public void TSShowMainPage(IPageApp ipage, bool bOpenNew)
        {
            // Pages that are not Controls cannot be shown in pnlApp and are ignored.
            Control fpage = ipage as Control;
            if ((fpage == null))
            {
                return;
            }

            MainTabPage tabPage = null;
            // The currently selected tab is stored as the opener so closing the new page can
            // return to it.
            MainTabPage openByTab = ((MainTabPage)(this.tabApp.SelectedTab));

            // TabCount as the index appends the new tab after all existing ones.
            tabPage = this.insert_MainTabPage(this.tabApp.TabCount, ipage.PageTitle);
            tabPage.OpenByTab = openByTab;
            tabPage.IPage = ipage;
            // Closing the page later routes through ChildMDIForm_Closed to remove its tab.
            ipage.SWClosePage += new System.EventHandler(this.ChildMDIForm_Closed);

            //if querypage closed 
            if (ipage is UIQueryPerm)
            {
                ((UIQueryPerm)ipage).Disposed += new System.EventHandler(this.Ipage_Disposed);
            }

            // Title changes on the page update its tab text through tabPage_TextChanged.
            ipage.PageTitleChanged += new System.EventHandler(this.tabPage_TextChanged);

            // Selecting raises SelectedIndexChanged while lastTabPage still points at the previous
            // tab, and this control is not yet in pnlApp, so it is brought to front explicitly
            // below.
            this.tabApp.SelectedTab = tabPage;

            //独立显示子程序窗口
            fpage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlApp.Controls.Add(fpage);
            fpage.BringToFront();

            lastTabPage = tabPage;
        }
        //Ipage窗口关闭事件
        private void Ipage_Disposed(object sender, System.EventArgs e)
        {
            try
            {
                // Disposal of a query page uses the same tab cleanup as a normal close.
                this.recover_OpenTabPageWhenClosing(sender);
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //新建子页面并插入到指定位置
        private MainTabPage insert_MainTabPage(int index, string key)
        {
            MainTabPage temPage = new MainTabPage(key);
            // Only the upper bound is clamped, so an index past the end appends instead of making
            // Insert throw.
            if (index > this.tabApp.TabPages.Count)
            {
                index = this.tabApp.TabPages.Count;
            }
            this.tabApp.TabPages.Insert(index, temPage);
            return temPage;
        }

        //更新标签页属性值
        private void tabPage_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The first tab whose IPage is the sender, compared by reference, takes the new
                // title.
                foreach (MainTabPage temPage in this.tabApp.TabPages)
                {
                    if (temPage.IPage == sender)
                    {
                        temPage.Text = temPage.IPage.PageTitle;
                        break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //MDIChildPage关闭事件
        private void ChildMDIForm_Closed(object sender, System.EventArgs e)
        {
            try
            {
                this.recover_OpenTabPageWhenClosing(sender);
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //关闭标签页时，更新关闭的标签页回到之前打开的标签页
        private void recover_OpenTabPageWhenClosing(object sender)
        {
            MainTabPage temTabPage = null;
            MainTabPage openByTab = null;
            // A sender that is not an IPageApp throws here, and the exception is passed to
            // WinFunction.DealWithError by the calling handler.
            IPageApp closePage = (IPageApp)sender;
            int count = this.tabApp.TabPages.Count;
            for (int i = 0; (i < count); ++i)
            {
                MainTabPage temTabPage1 = ((MainTabPage)(this.tabApp.TabPages[i]));
                if ((!object.ReferenceEquals(temTabPage1.IPage, (object)closePage)))
                {
                    continue;
                }
                temTabPage = temTabPage1;
                openByTab = temTabPage.OpenByTab;
                break;
            }

            // The page control is disposed even when no tab holds it.
            Control eleControl = closePage as Control;
            this.Controls.Remove(eleControl);
            eleControl.Dispose();

            if ((temTabPage == null))
            {
                return;
            }

            // Selection only needs restoring when the tab being closed is the one being viewed.
            bool isFrmMain = (temTabPage == this.tabApp.SelectedTab);
            this.tabApp.TabPages.Remove(temTabPage);
            temTabPage.Dispose();
            if (!isFrmMain)
            {
                return;
            }

            // For example, if tab 2 was opened from tab 1 and tab 2 closes while selected, tab 1
            // is selected again; if tab 1 is already gone, selection falls back to index 0.
            if ((openByTab != null) && this.tabApp.TabPages.Contains(openByTab))
            {
                this.tabApp.SelectedTab = openByTab;
                return;
            }

            this.tabApp.SelectedIndex = 0;
        }
    }
}
