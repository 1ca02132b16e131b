/*
 * Hosts a tree of codes on the left and opens child pages in the right-hand panel, reusing a child
 * page that is already open for the same page ID. When page parameters are given, the constructor
 * builds the query presenter by reflection and subscribes to its events. Through those events the
 * presenter asks this page for its toolbar and tree adapters, its title, closing and child pages.
 * Child pages are cached in wPage from creation until they raise SWClosePage. PreShowPage must run
 * after construction so the presenter can open its query by configuration.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZENROVIO.Base;
using ZalveZa.BD.Presentation;
using ZalveZa.BD.Adapter;
using ZalveZa.Presentation;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.UIControl;

namespace ZalveZa.BD
{
    public partial class NCodePage : ZalveZa.UIBase.UIPageBase
    {
        /// <summary>
        /// May be null; in that case the constructor skips creating the presenter and hooking its
        /// events.
        /// </summary>
        StringDict pageParms = null;

        /// <summary>
        /// Keyed by the page ID parsed from the first item of a tree node's Tag; an entry is added
        /// when a child page is created and removed when that page closes.
        /// </summary>
        Dictionary<int, IPageApp> wPage = new Dictionary<int, IPageApp>(); //存放已打开的子页面,以便于维护不重复打开,多次打开的问题

        public NCodePage(StringDict pageParms)
        {
            InitializeComponent();
            // The renderer is set before TSStyleChanged so the toolbar's back color is applied to
            // the renderer that will be used.
            ToolBar.RenderMode = Styles.Sheet.TSToolStripRenderMode;

            TSStyleChanged();
            this.pageParms = pageParms;
            if (pageParms != null)
            {
                // The query type comes from the virtual PresentationQueryType, so a subclass can
                // swap the presenter without changing this constructor.
                presenter = (NCodePage_Query)OnGetPresentationQuery();//运行时创建Presenter对象
                presenter.UIOpenChild += new ZalveZa.Presentation.UIOpenChildEventHandler(UIOpenByNCode);
                presenter.UIClose += new EventHandler(presenter_UIClose);
                presenter.UISetPageTitle += new ZalveZa.Presentation.UISetPageTitleEventHandler(SetPageTitle);
                presenter.UIReady += new ZalveZa.BaseType.UIReadyEventHandler(NCodePage_UIReady);
                presenter.UIOpenButton += new ZalveZa.Presentation.UIOpenButtonEventHandler(tvButton_UIOpenButton);
                presenter.UIOpenResult += new ZalveZa.Presentation.UIOpenResultEventHandler(tvResult_UIOpenResult);
                // The presenter attaches its developer configuration menu to the page, the toolbar
                // and both left-hand panels.
                presenter.CreateDevConfigMenu(new Control[] { this, ToolBar, pnlTV, pnlButton });
            }
        }

        /// <summary>
        /// 重新设定颜色
        /// </summary>
        public override void TSStyleChanged()
        {
            base.TSStyleChanged();
            // Runs after the base restyle so the toolbar color set here is not overwritten.
            ToolBar.BackColor = Styles.CustomStyle.ColorAppBack;
        }

        /// <summary>
        /// 页面参数
        /// </summary>
        private StringDict PageParmDict
        {
            get
            {
                return pageParms;
            }
        }

        /// <summary>
        /// 如果页面参数中有_PageTitle,使用其作为PageTitle
        /// 否则使用传回的字符串作为PageTitle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SetPageTitle(object sender, string e)
        {
            try
            {
                // This handler is only subscribed when pageParms is non-null, so the lookup here
                // has a dictionary to read. Trailing whitespace is trimmed from a configured
                // title, but a title passed in by the presenter is used as is.
                if (pageParms.ContainsKey("_PageTitle"))
                {
                    this.PageTitle = pageParms["_PageTitle"].ToString().TrimEnd();
                }
                else
                {
                    this.PageTitle = e;

                }
            }
            catch (Exception ecpt1)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ecpt1);
            }
        }

        #region Presenter	
        /// <summary>
		/// 注册Query对象
		/// </summary>
		/// <returns></returns>
		protected virtual Type PresentationQueryType
		{
			get
			{
				return typeof(NCodePage_Query);
			}
		}

		/// <summary>
		/// 创建Presenter对象
		/// </summary>
		/// <returns></returns>
		protected virtual ZalveZa.BD.Presentation.NCodePage_Query OnGetPresentationQuery()
		{						
			// The target type needs a constructor taking (StringDict, ControlCollection); the as
			// cast yields null when the type does not derive from NCodePage_Query.
			return Activator.CreateInstance(PresentationQueryType, new object[]{pageParms, this.Controls}) as ZalveZa.BD.Presentation.NCodePage_Query;		 		   
		}

		protected ZalveZa.BD.Presentation.NCodePage_Query Presentation
		{
			get
			{
				return (ZalveZa.BD.Presentation.NCodePage_Query)presenter;
			}
		}

		#endregion

        #region Button

        /// <summary>
		/// 创建Button
		/// </summary>
		protected virtual Type AdapterButtonType
		{
			get
			{
				return typeof(NCodePage_Button);
			}
		}

		/// <summary>
		/// 创建Button对象
		/// </summary>
		/// <returns></returns>
		protected virtual AdapterButtonToolStrip OnGetAdapterButton()
		{
            // The button adapter is built around ToolBar, so the type given by AdapterButtonType
            // must have a constructor taking that toolbar.
            return Activator.CreateInstance(AdapterButtonType, new object[] { ToolBar }) as AdapterButtonToolStrip;		 		   	 		
		}

        /// <summary>
        /// 提供工具条的Button对象
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tvButton_UIOpenButton(object sender, ZalveZa.Presentation.UIOpenButtonEventArgs e)
        {
            // A new adapter is created on every request, and the close button is always requested.
            e.ButtonAdapter = this.OnGetAdapterButton();
            e.ShowCloseButton = true;
        }

        #endregion

        #region Result

        /// <summary>
		/// Result
		/// </summary>
		protected virtual Type AdapterResultType
		{
			get
			{
				return typeof(NCodePage_tvResult);
			}
		}

		/// <summary>
		/// 创建Result对象
		/// </summary>
		/// <returns></returns>
		protected virtual NCodePage_tvResult OnGetAdapterResult()
		{						
			// The result adapter wraps the tvNCode tree; an overriding AdapterResultType must
			// accept a TreeView in its constructor.
			return Activator.CreateInstance(AdapterResultType, new object[]{tvNCode}) as NCodePage_tvResult;		 		   	 		
		}

		void tvResult_UIOpenResult(object sender, ZalveZa.Presentation.UIOpenResultEventArgs e)
		{
            e.ResultAdapter = this.OnGetAdapterResult();
		}

        #endregion
       

        #region UI

        public override void PreShowPage()
        {
            base.PreShowPage();

            // Called after base.PreShowPage so that the base preparation is done before the query
            // opens.
            this.presenter.OpenByConfig();//按配置打开Query
        }

        /// <summary>
		/// PageReady 事件
		/// </summary>	
		/// <param name="e"></param>
		void NCodePage_UIReady(object sender, ZalveZa.BaseType.UIReadyEventArgs e)
		{				
			try
			{
                // Forwards the presenter's ready signal as this page's own ready event; errors are
                // reported rather than thrown to the presenter.
                base.OnPageReady(e);
			}
			catch (Exception exp1)
			{
               ZalveZa.Helper.WinFunction.DealWithError(exp1);
			}
        }

        protected virtual void presenter_UIClose(object sender, EventArgs e)
        {
            try 
	        {	        
		        // The presenter's close request closes the whole page.
		        this.Close();
	        }
	        catch (Exception exp1)
	        {
		        ZalveZa.Helper.WinFunction.DealWithError(exp1); 
	        }
        }
        #endregion

        #region UIOpenByNcodeStartForm
        /// <summary>
        /// 打开子页面:Tag的第一项为页面ID,第二项为上层节点ID
        /// 已打开的页面刷新后直接显示;否则根据页面参数补充客户、颜色、组合类型及自定义条件等参数后打开新页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void UIOpenByNCode(object sender, ZalveZa.Presentation.UIOpenChildEventArgs e)
        {
            try
            {
                // Tag is "pageID,parentItemID", e.g. "12,A05" gives pageID 12 and parent "A05". A
                // tag without a comma or a non-numeric first item throws, and the catch below
                // reports it.
                string[] tags = e.Tag.ToString().Split(',');
                int pageID = Convert.ToInt32(tags[0]);
                string parentItemID = tags[1];

                IPageApp wpage = null;

                //已打开的页面,刷新后直接显示
                if (wPage.ContainsKey(pageID))
                {
                    wpage = wPage[pageID];

                    // The child page must be a UIQuery whose query presenter is an
                    // NCodePageRight_Query, or the cast throws.
                    NCodePageRight_Query rightQuery = (NCodePageRight_Query)((UIQuery)wpage).QueryPresentation;
                    rightQuery.SetfTVParentItemID(parentItemID);

                    NCodePageRight_Result tvRight = rightQuery.AdapterResult as NCodePageRight_Result;
                    // Parameter index 8 carries the node text, so it is copied only when there are
                    // at least nine entries.
                    if (e.PageParms.Length > 8)
                        tvRight.PageParms["TVItemText"] = e.PageParms[8].ToString();

                    // The cached page is re-queried for the new parent node before it is brought
                    // to the front, so it shows the newly selected node's data.
                    rightQuery.PerformQuery();
                    Control cc = wpage as Control;
                    cc.BringToFront();
                    cc.Visible = true;
                }
                else
                {
                    //终端客户
                    if (PageParmDict.ContainsKey("CustomerNCodeID") && PageParmDict.ContainsKey("IsEndCustomer") && PageParmDict["IsEndCustomer"] == "1")
                    {
                        Boolean isAppend = false;
                        Boolean hasKey = false;
                        string[] customerParms = new string[e.PageParms.Length + 2];

                        for (int i = 0; i < e.PageParms.Length; i++)
                        {
                            string itemText = e.PageParms[i].ToString();
                            if (itemText == "CustomerNCodeID")
                                hasKey = true;

                            customerParms[i] = itemText;
                            isAppend = true;
                        }

                        if (isAppend && !hasKey)
                        {
                            customerParms[e.PageParms.Length] = "CustomerNCodeID";
                            customerParms[e.PageParms.Length + 1] = PageParmDict["CustomerNCodeID"];
                        }
                        if (!hasKey)
                            e = new ZalveZa.Presentation.UIOpenChildEventArgs(e.BizObjID, customerParms, e.Tag);
                    }

                    //颜色
                    if (PageParmDict.ContainsKey("FromShoeSalesOrderColor") && PageParmDict.ContainsKey("ColorName"))
                    {
                        Boolean isAppend = false;
                        Boolean hasKey = false;
                        // Two name/value pairs are appended here, hence four extra slots.
                        string[] colorParms = new string[e.PageParms.Length + 4];

                        for (int i = 0; i < e.PageParms.Length; i++)
                        {
                            string itemText = e.PageParms[i].ToString();
                            // Presence is judged only by FromShoeSalesOrderColor; an existing
                            // ColorName entry does not stop both pairs from being appended.
                            if (itemText == "FromShoeSalesOrderColor")
                                hasKey = true;

                            colorParms[i] = itemText;
                            isAppend = true;
                        }

                        if (isAppend && !hasKey)
                        {
                            colorParms[e.PageParms.Length] = "FromShoeSalesOrderColor";
                            colorParms[e.PageParms.Length + 1] = PageParmDict["FromShoeSalesOrderColor"];
                            colorParms[e.PageParms.Length + 2] = "ColorName";
                            colorParms[e.PageParms.Length + 3] = PageParmDict["ColorName"];
                        }
                        if (!hasKey)
                            e = new ZalveZa.Presentation.UIOpenChildEventArgs(e.BizObjID, colorParms, e.Tag);
                    }

                    //组合类型
                    if (PageParmDict.ContainsKey("FromSelteRex") && PageParmDict.ContainsKey("ItemComboType"))
                    {
                        Boolean isAppend = false;
                        Boolean hasKey = false;
                        string[] comboParms = new string[e.PageParms.Length + 2];

                        for (int i = 0; i < e.PageParms.Length; i++)
                        {
                            string itemText = e.PageParms[i].ToString();
                            if (itemText == "ItemComboType")
                                hasKey = true;

                            comboParms[i] = itemText;
                            isAppend = true;
                        }

                        if (isAppend && !hasKey)
                        {
                            comboParms[e.PageParms.Length] = "ItemComboType";
                            comboParms[e.PageParms.Length + 1] = PageParmDict["ItemComboType"];
                        }
                        if (!hasKey)
                            e = new ZalveZa.Presentation.UIOpenChildEventArgs(e.BizObjID, comboParms, e.Tag);
                    }

                    //自定义条件
                    if (PageParmDict.ContainsKey("CustomeCriteria"))
                    {
                        Boolean isAppend = false;
                        Boolean hasKey = false;
                        string[] criteriaParms = new string[e.PageParms.Length + 2];

                        for (int i = 0; i < e.PageParms.Length; i++)
                        {
                            string itemText = e.PageParms[i].ToString();
                            if (itemText == "CustomeCriteria")
                                hasKey = true;

                            criteriaParms[i] = itemText;
                            isAppend = true;
                        }

                        if (isAppend && !hasKey)
                        {
                            criteriaParms[e.PageParms.Length] = "CustomeCriteria";
                            criteriaParms[e.PageParms.Length + 1] = PageParmDict["CustomeCriteria"];
                        }
                        if (!hasKey)
                            e = new ZalveZa.Presentation.UIOpenChildEventArgs(e.BizObjID, criteriaParms, e.Tag);
                    }

                    // The child page is created from the possibly augmented parameter list and
                    // cached before showing, so a second click on a node with the same page ID
                    // takes the reuse path.
                    wpage = (IPageApp)ZalveZa.BaseType.RequestPage.GetPageByURLParams(e.PageParms);
                    wPage.Add(pageID, wpage);
                    // Handlers are attached before PreShowPage is called, so events the child
                    // raises from then on reach this page.
                    wpage.PageReady += new ZalveZa.BaseType.UIReadyEventHandler(page_UIReady);
                    wpage.SWClosePage += new EventHandler(NCodePage_SWClosePage);
                    ((ITSPromptForm)wpage).PromptReturn += new PromptReturnEventHandler(OnPromptReturnHandler);
                    wpage.PreShowPage();

                    // The parent node ID is set after PreShowPage.
                    NCodePageRight_Query query = (NCodePageRight_Query)((UIQuery)wpage).QueryPresentation;
                    query.SetfTVParentItemID(parentItemID);
                    // The edit-page hook lets edits made from the child refresh this page's tree.
                    query.UIShowEdit += new ZalveZa.Presentation.UIShowEditEventHandler(NcodeSEdit);
                }
            }
            catch (Exception ecpt2)
            {
                Helper.WinFunction.DealWithError(ecpt2);
            }
        }

        void page_UIReady(object sender, ZalveZa.BaseType.UIReadyEventArgs e)
        {
            try
            {
                // The sender is the child page itself; it is docked to fill pnlSubPage and placed
                // above earlier child pages, which stay in the panel behind it.
                Control wc = (Control)sender;
                wc.Dock = DockStyle.Fill;
                pnlSubPage.Controls.Add(wc);

                wc.BringToFront();
                wc.Visible = true;//显示正在打开的页面
            }
            catch (Exception ecpt1)
            {
                Helper.WinFunction.DealWithError(ecpt1);
            }

        }



        /// <summary>
        /// 子页面关闭时,将其从已打开页面的字典中移除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void NCodePage_SWClosePage(object sender, EventArgs e)
        {
            try
            {
                IPageApp wpage = sender as IPageApp;
                // Matching is by reference to the closing page.
                foreach (KeyValuePair<int, IPageApp> dict in wPage)
                {
                    if (dict.Value == wpage)
                    {
                        // The loop stops right after Remove, because continuing to enumerate a
                        // Dictionary after changing it throws InvalidOperationException.
                        wPage.Remove(dict.Key);//关闭窗体后,将其从字典中剔除,以便下次重新打开
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 打开编辑界面时,编辑数据变更后刷新当前节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NcodeSEdit(object sender, ZalveZa.Presentation.UIShowEditEventArgs e)
        {
            try
            {
                // Each edit page shown from a child query gets a handler, so saving changes there
                // refreshes the selected node here.
                IPageApp wpage = (IPageApp)e.EditPage;
                wpage.PageDataDirty += new EventHandler(EditPage_PageDataDirty);
            }
            catch (Exception ecpt)
            {
                Helper.WinFunction.DealWithError(ecpt);
            }
        }

        private void EditPage_PageDataDirty(object sender, EventArgs e)
        {
            try
            {
                // Asks the presenter to reload the currently selected tree node.
                presenter.RefreshCurrendNode();
            }
            catch (Exception ecpt)
            {
                Helper.WinFunction.DealWithError(ecpt);
            }
        }
        #endregion

        /// <summary>
        /// Child pages' prompt results are re-raised as this page's own PromptReturn, so whoever
        /// hosts this page receives them.
        /// </summary>
        private void OnPromptReturnHandler(object sender, PromptReturnArgs e)
        {
            try
            {
                //传递事件至当前page的外部事件中
                this.OnPromptReturn(e);
            }
            catch (Exception ecpt1)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ecpt1);
            }
        }

        #region IDisposable 成员

        /// <summary>
        /// Components are disposed only on an explicit Dispose; the base class is always called so
        /// it can release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                //Dispose Page.Components
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
