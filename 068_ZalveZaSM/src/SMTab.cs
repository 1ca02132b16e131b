/*
 * Hosts a tab strip (tabApp) above a content panel (panelApps), where each AppTabPage is paired
 * with an IPageApp control docked in that panel. TSShowMainPage inserts a tab and links it to the
 * previously selected tab as PrevPage. It also subscribes to the page's close and title events and
 * brings the page's control to the front. _CurrentTabPage records whose control is in front, and
 * selection changes swap the old and new controls' z-order. Tab-strip commands and a page's own
 * SWClosePage event close and dispose pages, but the tab at index 0 is never closed by the strip
 * commands. On Load, the menu text given to the constructor chooses a start page requested by URL.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Helper;
using CYSAREX.DWPUB;
using ZalveZa.UIBase;
using ZalveZa.IUI;
using ZalveZa.BaseType;
using ZENROVIO.Base;

namespace ZalveZa.SM
{
	/// <summary>
	/// SMTab 的摘要说明。
	/// </summary>
	public class SMTab : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Set once in the constructor and read only in SMTab_Load to pick the start page.
		/// </summary>
		private string currentMenuText; 
		/// <summary>
		/// Stays null until the first TSShowMainPage, so tabApp_SelectionChanged does nothing
		/// before any page has been shown.
		/// </summary>
		private AppTabPage _CurrentTabPage = null;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlMenuTab;
		private AppTabControl tabApp;
		private System.Windows.Forms.Panel panelApps;
		public SMTab(string MenuText)
		{
            base.SuspendLayout();

			
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
			currentMenuText = MenuText; 
			//导航栏加载完成事件
			this.Load+= new EventHandler(SMTab_Load);
			
			//任务栏改变的事件
			
            tabApp.TabPageClose += new EventHandler(tabApp_ClosePressed);
            tabApp.TabPageCloseAll += new EventHandler(tabApp_CloseAllPressed);
            // TabPageClick is routed to the per-index close handler, so a click event carrying an
            // index closes that tab rather than just selecting it.
            tabApp.TabPageClick += new AppTabEventHandler(tabApp_ClosePageRequested);
            tabApp.TabPageIndexChanged += new EventHandler(tabApp_SelectionChanged);

            base.ResumeLayout(false);
            base.PerformLayout();
		}

		#region 标题页面的方法或事件
		#region 事件
		/// <summary>
		/// 任务栏改变后的事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tabApp_SelectionChanged(object sender,EventArgs e)
		{
			try
			{
				// The old page's control is sent back before _CurrentTabPage is replaced;
				// otherwise it would stay above the newly selected page's control.
				if(_CurrentTabPage == null)
					return;
				System.Windows.Forms.Control ctlView = _CurrentTabPage.PageApp as System.Windows.Forms.Control;
				if(ctlView != null)
					ctlView.SendToBack();
				_CurrentTabPage = (AppTabPage)tabApp.SelectedTab;
				if(_CurrentTabPage != null)
					ctlView = _CurrentTabPage.PageApp as System.Windows.Forms.Control;
				if(ctlView != null)
					ctlView.BringToFront();
			}
			catch(Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}

		private void tabApp_ClosePageRequested(object sender,AppTabEventArgs e)
		{
			try
			{
				// e.Index indexes TabPages directly; an out-of-range index throws and is passed to
				// DealWithError.
				AppTabPage tpage = (AppTabPage)tabApp.TabPages[e.Index];
				//首页不能关闭
				if(tpage == tabApp.TabPages[0])
					return;
				// Order matters: the page app is closed first, then its control is disposed, and
				// the tab page is disposed last.
				tpage.PageApp.Close();
				((System.Windows.Forms.Control)tpage.PageApp).Dispose();
				tpage.Dispose();
			}
			catch(Exception ex)
			{
				WinFunction.DealWithError(ex);	
			}
		}

		private void tabApp_CloseAllPressed(object sender,EventArgs e)
		{
			try
			{
				// Starting at 1 keeps the first tab; each pass removes the tab at index 1, so i
				// never advances. For example, with 4 tabs Count goes 4→3→2→1 and the loop stops.
				int i = 1;
				while(tabApp.TabPages.Count > i)
				{
					AppTabPage tpage = (AppTabPage)tabApp.TabPages[i];
					if(tpage == tabApp.TabPages[0])
						continue;
					tpage.PageApp.Close();
					tabApp.TabPages.Remove(tpage);
					((System.Windows.Forms.Control)tpage.PageApp).Dispose();
					tpage.Dispose();
				}
			}
			catch(Exception ex)
			{
				WinFunction.DealWithError(ex);	
			}
		}

		private void tabApp_ClosePressed(object sender,EventArgs e)
		{
			try
			{
				AppTabPage tpage = (AppTabPage)tabApp.SelectedTab;
				//首页不能关闭
				if(tpage == tabApp.TabPages[0])
					return;
				// After closing the selected page and disposing its control, the first tab is
				// selected when more than one tab remains.
				tpage.PageApp.Close();
				((System.Windows.Forms.Control)tpage.PageApp).Dispose();
				if(tabApp.TabPages.Count > 1)
					tabApp.SelectedIndex = 0;
			}
			catch(Exception ex)
			{
				WinFunction.DealWithError(ex);	
			}
		}

		private void SMTab_Load(object sender,EventArgs e)
		{
			IPageApp ipage = null;
			try
			{
				string menuText = currentMenuText;
				// Only the first matching branch runs, and no page opens when none match; each
				// branch calls PreShowPage before the page is placed in a tab.
				if(menuText == "")
				{
					ipage = (IPageApp)RequestPage.GetPageByURL("30001?_BizObjID=10000");
					ipage.PreShowPage();
					TSShowMainPage(ipage,true);
				}
				else if(menuText == "")
				{
					ipage = (IPageApp)RequestPage.GetPageByURL("30003?_BizObjID=10004");
					ipage.PreShowPage();
					TSShowMainPage(ipage,true);
				}
				else if(menuText == "")
				{
					ipage = (IPageApp)RequestPage.GetPageByURL("30004?_BizObjID=10005");
					ipage.PreShowPage();
					TSShowMainPage(ipage,true);
				}
				else if(menuText == "")
				{
					ipage = (IPageApp)RequestPage.GetPageByURL("30005?_BizObjID=10006");
					ipage.PreShowPage();
					TSShowMainPage(ipage,true);
				}
				else if(menuText == "")
				{
					ipage = (IPageApp)RequestPage.GetPageByURL("30006?_BizObjID=10007");
					ipage.PreShowPage();
					TSShowMainPage(ipage,true);
				}
				else if(menuText == "")
				{
					ipage = (IPageApp)RequestPage.GetPageByURL("30007?_BizObjID=10008");
					ipage.PreShowPage();
					TSShowMainPage(ipage,true);
				}
				else if(menuText == "")
				{
					ipage = (IPageApp)RequestPage.GetPageByURL("30008?_BizObjID=10009");
					ipage.PreShowPage();
					TSShowMainPage(ipage,true);
				}
			}
			catch(Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}
		#endregion
		#region 方法
		/// <summary>
		/// 显示新组件的方法
		/// </summary>
		/// <param name="ipage">实现了IPageApp接口的组件</param>
		public void TSShowMainPage(IPageApp ipage,bool bOpenNew)
		{
			AppTabPage newPage=null;
			// A page that is not a Control cannot be docked in panelApps, so the method returns
			// without creating a tab.
			System.Windows.Forms.Control ctlView = ipage as System.Windows.Forms.Control;
			if(ctlView == null)
				return;
			// The tab selected before this call becomes PrevPage, which ipage_SWClosePage
			// reselects when the new page closes while selected.
			AppTabPage tpOld=(AppTabPage)tabApp.SelectedTab;
			newPage = InsertTabPage(tabApp.GetInsertIndex(), ipage.PageTitle);
			newPage.PrevPage = tpOld;
			newPage.PageApp = ipage;
			ipage.SWClosePage+=new EventHandler(ipage_SWClosePage);
			ipage.PageTitleChanged+=new EventHandler(ipage_PageTitleChanged);
			tabApp.SelectedTab = newPage;
		
			ctlView.Dock = DockStyle.Fill;
			panelApps.Controls.Add(ctlView);
			ctlView.BringToFront();
			// _CurrentTabPage is set last, so the next selection change sends this control to the
			// back.
			_CurrentTabPage = newPage;
		}

		private AppTabPage InsertTabPage(int page, string pageTitle)
		{
			AppTabPage newPage= new AppTabPage(pageTitle);
			// Only the upper bound is clamped: with 3 tabs and page 5 the tab is appended at index
			// 3.
			if(page > tabApp.TabPages.Count)
				page = tabApp.TabPages.Count;
			tabApp.TabPages.Insert(page, newPage); 
			return newPage;
		}
        #endregion
        #endregion
        #region FUNC
		private void ipage_SWClosePage(object sender,EventArgs e)
		{
			try
			{
				AppTabPage tpClosed = null;
				AppTabPage tpPrev = null;
				IPageApp appClose = (IPageApp)sender;
				// The loop searches for the first tab whose PageApp is the closing page by
				// reference.
				int count = tabApp.TabPages.Count;
				for(int i=0;i<count;i++)
				{
					AppTabPage tpTab=(AppTabPage)tabApp.TabPages[i];
					if(tpTab.PageApp==appClose)
					{
						tpClosed = tpTab;
						tpPrev = tpTab.PrevPage;
						break;
					}
				}
				System.Windows.Forms.Control ctlView = appClose as System.Windows.Forms.Control;
				this.Controls.Remove(ctlView);
				ctlView.Dispose();
				// When no tab owns the page, its control is still disposed but the tabs are left
				// unchanged.
				if(tpClosed == null)
					return;
				// Captured before removal, because removing the tab can change SelectedTab.
				bool wasSelected = tpClosed == tabApp.SelectedTab;
				tabApp.TabPages.Remove(tpClosed);
				tpClosed.Dispose();
				// Selection is redirected only when the closed tab was the selected one: it falls
				// back to PrevPage if that tab still exists, and to the first tab otherwise.
				if(!wasSelected)
					return;
				if(tpPrev != null && tabApp.TabPages.Contains(tpPrev))
					tabApp.SelectedTab = tpPrev;
				else
					tabApp.SelectedIndex = 0;
			}
			catch(Exception ex)
			{
				WinFunction.DealWithError(ex);	
			}
		}
        private void ipage_PageTitleChanged(object sender,EventArgs e)
		{
			try
			{
				// The page's current PageTitle is copied to the first tab owning the sender,
				// compared by reference.
				foreach (AppTabPage tpTab in tabApp.TabPages) 
				{
					if(tpTab.PageApp==sender)
					{
						tpTab.Text = tpTab.PageApp.PageTitle;
						break;
					}
				}
			}
			catch(Exception ex)
			{
				WinFunction.DealWithError(ex);	
			}
			
		}
		#endregion
		/// <summary>
		/// When disposing is true, the designer's components container is released before the base
		/// control is disposed.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region 控件名称：SMTab
		#region 代码自动生成:窗口设计器产生的代码 20091112
		/// <summary>
		/// pnlMenuTab is docked to the top at 31 pixels and holds tabApp, while panelApps fills the
		/// rest. Because the docked controls are added with pnlMenuTab last, WinForms docks it
		/// first and panelApps fills the remaining space below it.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlMenuTab = new System.Windows.Forms.Panel();
			this.tabApp = new AppTabControl();
			this.panelApps = new System.Windows.Forms.Panel();
            this.pnlMenuTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMenuTab
            // 
            this.pnlMenuTab.Controls.Add(this.tabApp);
            this.pnlMenuTab.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMenuTab.Location = new System.Drawing.Point(0, 0);
            this.pnlMenuTab.Name = "pblTab";
            this.pnlMenuTab.Size = new System.Drawing.Size(604, 31);
            this.pnlMenuTab.TabIndex = 0;
            // 
            // tabApp
            // 
            this.tabApp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabApp.Location = new System.Drawing.Point(0, 0);
            this.tabApp.Name = "tabApp";
            this.tabApp.Size = new System.Drawing.Size(604, 31);
            this.tabApp.TabIndex = 1;
            // 
            // panelApps
            // 
            this.panelApps.BackColor = System.Drawing.Color.White;
            this.panelApps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelApps.Location = new System.Drawing.Point(0, 31);
            this.panelApps.Name = "pnlApp";
            this.panelApps.Size = new System.Drawing.Size(604, 350);
            this.panelApps.TabIndex = 1;
            // 
            // SMTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 381);
            this.Controls.Add(this.panelApps);
            this.Controls.Add(this.pnlMenuTab);
            this.Name = "BDMenuTab";
            this.Text = "BDMenu";
            this.pnlMenuTab.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion 
		#endregion
	}
}
