/*
 * Hosts a tabbed work area: a tab strip docked at the top and a fill panel below it that holds one
 * page control per tab. TSShowMainPage inserts a MainTabPage, links it to its page control through
 * PageApp, and records the previously selected tab as its PartnerTab. Selecting a tab sends the
 * previous page back and brings the new one to the front. Close requests from the tab strip and
 * from the pages themselves close and dispose both the page and its tab, but tabs whose text
 * equals the menu title are left open. The menu page is created on Load and placed first.
 */
using System;
using ZalveZa;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Events;
using MainTabs;

namespace ZalveZa.AM
{
    public partial class AMMenuTab : UserControl
    {
        /// <summary>
        /// The menu page created on Load; TSShowMainPage compares pages against it by reference to
        /// put its tab first.
        /// </summary>
        AMMenu _AMMenu;
        /// <summary>
        /// The tab whose page was last brought to the front; it stays null until TSShowMainPage
        /// runs, so selection changes before then are ignored.
        /// </summary>
        private MainTabPage currentTab;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The top strip holds tabApp, and pnlApp below it fills the rest and parents the page
        /// controls.
        /// </summary>
        private Panel pblTab;
        private TabHost tabApp;
        private Panel pnlApp;

        public AMMenuTab()
        {
            Bootstrap.ModuleInitializer.Initialize();
            PrepareControl(this);
            InitializeComponent();

            this.Load += YWMidSWMenu_Load;
            // Handlers are attached only after InitializeComponent, because that call creates
            // tabApp.
            tabApp.AddCloseTabHandler(new EventHandler(tabApp_CloseCurrentTab));
            tabApp.AddCloseAllHandler(new EventHandler(tabApp_CloseAllTabs));
            tabApp.AddTabClosingHandler(new StatusChangedHandler(tabApp_TabClosing));
            tabApp.AddSelectedHandler(new EventHandler(tabApp_SelectedTabChanged));
        }

        private void tabApp_SelectedTabChanged(object sender, EventArgs e)
        {
            Control page = null;
            try
            {
                // Before the first page is shown there is nothing to send back, so currentTab is
                // left unset.
                if (currentTab == null)
                {
                    return;
                }
                page = currentTab.PageApp as Control;
                if (page != null)
                {
                    page.SendToBack();
                }
                // Example: with tabs A (current) and B, selecting B sends A's page back, makes B
                // current and brings B's page forward.
                currentTab = (MainTabPage)tabApp.SelectedTab;
                if (currentTab != null)
                {
                    page = currentTab.PageApp as Control;
                }
                if (page != null)
                {
                    page.BringToFront();
                }
            }
            catch (Exception savedErr)
            {
                ZalveZa.Helper.WinFunction.DealWithError(savedErr);
            }
        }

        private void tabApp_TabClosing(object sender, ChangeEventArgs e)
        {
            try
            {
                // The event carries the index of the tab about to close, which is looked up in the
                // tab collection.
                MainTabPage tab = (MainTabPage)tabApp.GetTabPages().ItemAt(e.GetIndex());
                // Tabs with this title are not closed from here.
                if (tab.Text == "查询分析菜单")
                {
                    return;
                }
                ((ZalveZa.IUI.IPageApp)tab.PageApp).Close();
                ((Control)tab.PageApp).Dispose();
                tab.Dispose();
            }
            catch (Exception savedErr)
            {
                ZalveZa.Helper.WinFunction.DealWithError(savedErr);
            }
        }

        private void tabApp_CloseAllTabs(object sender, EventArgs e)
        {
            try
            {
                // Starts at 1, so the tab at index 0, where the menu tab is inserted, is kept.
                int index = 1;
                while (tabApp.GetTabPages().Count > index)
                {
                    MainTabPage tab = (MainTabPage)tabApp.GetTabPages().ItemAt(index);
                    if (tab.Text == "查询分析菜单")
                    {
                        continue;
                    }
                    ((ZalveZa.IUI.IPageApp)tab.PageApp).Close();
                    // Removing the tab shrinks the collection, so index 1 then points at the next
                    // remaining tab. With 4 tabs, three are closed in turn and the loop stops at a
                    // count of 1.
                    tabApp.GetTabPages().Remove(tab);
                    ((Control)tab.PageApp).Dispose();
                    tab.Dispose();
                }
            }
            catch (Exception savedErr)
            {
                ZalveZa.Helper.WinFunction.DealWithError(savedErr);
            }
        }

        private void tabApp_CloseCurrentTab(object sender, EventArgs e)
        {
            try
            {
                MainTabPage tab = (MainTabPage)tabApp.SelectedTab;
                if (tab.Text == "查询分析菜单")
                {
                    return;
                }
                ((ZalveZa.IUI.IPageApp)tab.PageApp).Close();
                ((Control)tab.PageApp).Dispose();
                // After the page is closed, selection returns to the first tab when more than one
                // tab exists.
                if (tabApp.GetTabPages().Count > 1)
                {
                    tabApp.SelectedIndex = 0;
                }
            }
            catch (Exception savedErr)
            {
                ZalveZa.Helper.WinFunction.DealWithError(savedErr);
            }
        }

        void YWMidSWMenu_Load(object sender, EventArgs e)
        {
            try
            {
                new MainTabPage("查询分析菜单");
                // The menu gets a fixed 900 by 600 size and is shown through the same path as any
                // other page.
                this._AMMenu = new AMMenu(new System.Drawing.Size(900, 600));
                TSShowMainPage(this._AMMenu, true);
            }
            catch (Exception savedErr)
            {
                ZalveZa.Helper.WinFunction.DealWithError(savedErr);
            }
        }

        public void TSShowMainPage(ZalveZa.IUI.IPageApp ipage, bool bOpenNew)
        {
            Control c = ipage as Control;
            if (c == null)
            {
                return;
            }
            MainTabPage a = null;
            MainTabPage b = (MainTabPage)tabApp.SelectedTab;

            // The menu's tab goes at index 0, and other pages go at the tab strip's insert index,
            // clamped by getHomeTabPage.
            if ((object)ipage == this._AMMenu)
            {
                a = getHomeTabPage(0, (string)ipage.PageTitle);
            }
            else
            {
                a = getHomeTabPage(tabApp.GetInsertIndex(), (string)ipage.PageTitle);
            }

            // The previously selected tab becomes the partner, and ViewPage_SWClosePage reselects
            // it when this page closes.
            a.PartnerTab = b;
            // PageApp is set before the tab is selected, so the selection-changed handler can
            // reach the new page through it.
            a.PageApp = ipage;
            ipage.SWClosePage += new EventHandler(this.ViewPage_SWClosePage);
            ipage.PageTitleChanged += new EventHandler(this.ViewPage_PageTitleChanged);
            tabApp.SelectedTab = a;

            c.Dock = DockStyle.Fill;
            pnlApp.Controls.Add(c);

            // The page is brought to the front explicitly, because it is added to pnlApp only
            // after its tab is selected.
            c.BringToFront();
            // currentTab is set last, so the next selection change sends this page back.
            currentTab = a;
        }

        MainTabPage getHomeTabPage(int index, string pageTitle)
        {
            MainTabPage tab = null;
            // An oversized index is clamped to the count so that Insert appends: with 3 tabs,
            // index 5 becomes 3.
            if ((index > tabApp.GetTabPages().Count))
            {
                index = tabApp.GetTabPages().Count;
            }

            tab = new MainTabPage(pageTitle);
            tabApp.GetTabPages().Insert(index, tab);
            return (tab);
        }

        void ViewPage_SWClosePage(object sender, EventArgs e)
        {
            try
            {
                MainTabPage closedTab = null;
                MainTabPage partnerTab = null;
                ZalveZa.IUI.IPageApp page = (ZalveZa.IUI.IPageApp)sender;
                int count = tabApp.GetTabPages().Count;
                // Finds the tab whose PageApp is the closing page, and its partner is read before
                // that tab is disposed.
                for (int index = 0; index < count; index++)
                {
                    MainTabPage tab = (MainTabPage)tabApp.GetTabPages().ItemAt(index);
                    if ((object)tab.PageApp != page)
                    {
                        continue;
                    }
                    closedTab = tab;
                    partnerTab = (MainTabPage)tab.PartnerTab;
                    break;
                }

                // The page control is disposed even when no tab owns it.
                Control c = page as Control;
                this.Controls.Remove(c);
                c.Dispose();

                if (closedTab == null)
                {
                    return;
                }
                // Selection is captured before removal, because removing the tab can change which
                // tab is selected.
                bool wasSelected = (object)closedTab == tabApp.SelectedTab;
                tabApp.GetTabPages().Remove(closedTab);
                closedTab.Dispose();
                if (!wasSelected)
                {
                    return;
                }

                // Returns to the tab that was selected when this page opened, or to the first tab
                // if that partner has since been removed.
                if (partnerTab != null && tabApp.GetTabPages().Contains(partnerTab))
                {
                    tabApp.SelectedTab = partnerTab;
                }
                else
                {
                    tabApp.SelectedIndex = 0;
                }
            }
            catch (Exception savedErr)
            {
                ZalveZa.Helper.WinFunction.DealWithError(savedErr);
            }
        }

        void ViewPage_PageTitleChanged(object sender, EventArgs e)
        {
            try
            {
                // Copies the new title from the page raising the event onto its tab, and only the
                // first matching tab is updated.
                foreach (MainTabPage tp in tabApp.GetTabPages())
                {
                    if ((object)tp.PageApp != sender)
                    {
                        continue;
                    }
                    tp.Text = (string)((ZalveZa.IUI.IPageApp)tp.PageApp).PageTitle;
                    break;
                }
            }
            catch (Exception savedErr)
            {
                ZalveZa.Helper.WinFunction.DealWithError(savedErr);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pblTab = new System.Windows.Forms.Panel();
            this.pnlApp = new System.Windows.Forms.Panel();
            this.tabApp = new TabHost();
            this.pblTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // pblTab
            // 
            this.pblTab.Controls.Add(this.tabApp);
            this.pblTab.Dock = System.Windows.Forms.DockStyle.Top;
            this.pblTab.Location = new System.Drawing.Point(0, 0);
            this.pblTab.Name = "pblTab";
            this.pblTab.Size = new System.Drawing.Size(604, 31);
            this.pblTab.TabIndex = 0;
            // 
            // pnlApp
            // 
            this.pnlApp.AutoScroll = true;
            this.pnlApp.BackColor = System.Drawing.Color.White;
            this.pnlApp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlApp.Location = new System.Drawing.Point(0, 31);
            this.pnlApp.Name = "pnlApp";
            this.pnlApp.Size = new System.Drawing.Size(604, 350);
            this.pnlApp.TabIndex = 1;
            // 
            // tabApp
            // 
            this.tabApp.BackColor = System.Drawing.Color.FromArgb(226, 244, 254);
            this.tabApp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabApp.Location = new System.Drawing.Point(0, 0);
            this.tabApp.Name = "tabApp";
            this.tabApp.Size = new System.Drawing.Size(604, 31);
            this.tabApp.TabIndex = 1;
            // 
            // AMMenuTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlApp);
            this.Controls.Add(this.pblTab);
            this.Name = "AMMenuTab";
            this.Size = new System.Drawing.Size(604, 381);
            this.pblTab.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion
    }
}
