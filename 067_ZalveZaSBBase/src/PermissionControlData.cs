/*
 * Hosts a permission page with two trees side by side with a detail area: a field tree with its
 * toolbar, and a tree of user groups and users built from a single paged data call. The
 * constructor creates the presentation through overridable factory methods and subscribes to its
 * events; when the presentation asks for a result adapter, the user tree is filled. Selecting a
 * group or user writes its IDs into the presentation and, once a child page has been opened, into
 * that child's presentation, then re-runs the child's query. The child page is created once,
 * cached under the key "Page", docked into the right-hand panel when it reports ready, and dropped
 * from the cache when it closes, so the next open request builds a fresh one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using ZalveZa.BaseType;
using ZalveZa.Styles;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.Controls;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.SBBase.Presentation;
using ZalveZa.SBBase.Adapter;

namespace ZalveZa.SBBase
{
    public partial class PermissionControlData : UIPageBase
    {
        /// <summary>
        /// Page parameters given to the constructor; also passed to the presentation factory and
        /// read for the "_PageTitle" override.
        /// </summary>
        private StringDict _Parms;
        /// <summary>
        /// Set just before RefreshQuery selects the first child node and cleared at the start of
        /// the next AfterSelect.
        /// </summary>
        private Boolean isChangeFindSelectedNode = false;
        /// <summary>
        /// Cache of the opened child page; "Page" is the only key this class reads or writes, so it
        /// holds at most one entry.
        /// </summary>
        private Dictionary<string, IPageApp> _objAppDict;

        private IContainer components;
        private TreeView tvField;
        private ERPToolStrip tsCommand;
        private Panel pnlPermissionData;
        private Panel pnlFieldAndUser;
        private Panel pnlButton;
        protected Panel pnlPermissionControlData;
        private Panel pnlField;
        private Panel pnlUserGroupAndUser;
        private TreeView tvUserGroupAndUser;
        private Panel pnlButton2;
        private ERPToolStrip tsCommand2;
        private Splitter splitter1;
        private Splitter splitter2;

        /// <summary>
        /// Read-only access to the page parameters used by the title handler.
        /// </summary>
        private StringDict Parms
        {
            get { return _Parms; }
        }

        #region Presenter
        /// <summary>
        /// The presentation created in the constructor; it is null when the page was built with
        /// null parameters.
        /// </summary>
        protected PermissionControlData_Query Presentation
        {
            get { return _Presentation;}

        }
        #endregion

        #region PresentationQuery
        /// <summary>
        /// Overridable so a derived page can supply another presentation type, which must have a
        /// constructor taking (StringDict, Control.ControlCollection) for Activator to find.
        /// </summary>
        protected virtual Type PresentationQueryType { get { return typeof(PermissionControlData_Query); } }

        /// <summary>
        /// Returns null rather than throwing if the created object is not a
        /// PermissionControlData_Query, because of the "as" cast.
        /// </summary>
        protected virtual PermissionControlData_Query OnGetPresentationQuery() { return Activator.CreateInstance(
            this.PresentationQueryType, new object[] { this._Parms, this.Controls }) as PermissionControlData_Query; }
        #endregion

        #region AdapterButton
        /// <summary>
        /// Overridable button adapter type; its constructor must accept the tsCommand toolstrip.
        /// </summary>
        protected virtual Type AdapterButtonType { get { return typeof(PermissionControlData_tvButton); } }
        protected virtual PermissionControlData_tvButton OnGetAdapterButton() { return Activator.CreateInstance(
            this.AdapterButtonType, new object[] { this.tsCommand }) as PermissionControlData_tvButton; }
        #endregion

        #region AdapterResult
        /// <summary>
        /// Overridable result adapter type; its constructor receives the field tree tvField, so
        /// results are shown there.
        /// </summary>
        protected virtual Type AdapterResultType { get { return typeof(PermissionControlData_Result); } }
        protected virtual PermissionControlData_Result OnGetAdapterResult() { return Activator.CreateInstance(
            this.AdapterResultType, new object[] { this.tvField }) as PermissionControlData_Result; }
        #endregion

        #region AdapterCriteria
        protected virtual Type AdapterCriteriaType { get { return typeof(PermissionControlData_Criteria); } }
        /// <summary>
        /// Passes three null arguments, so the criteria type needs a three-parameter constructor
        /// whose parameters can take null.
        /// </summary>
        protected virtual PermissionControlData_Criteria OnGetCriteriaResult() { return Activator.CreateInstance(
            this.AdapterCriteriaType, new object[3]) as PermissionControlData_Criteria; }
        #endregion

        #region UIOpenChild
        /// <summary>
        /// Handles the presentation's request to open the child page; e.Tag must be a
        /// semicolon-separated string of at least 14 fields in fixed order. Field 0 is the class
        /// info, 6 and 7 are the user group and user IDs, 12 is the record ID and 13 the field
        /// level. Fewer fields throw IndexOutOfRangeException, and a non-numeric value in fields 6,
        /// 7, 12 or 13 throws FormatException.
        /// </summary>
        private void UIOpenChild(object sender, UIOpenChildEventArgs e)
        {
            //解析参数串
            string[] arrStr = e.Tag.ToString().Split(';');
            string strClassInfo = Convert.ToString(arrStr[0]).TrimEnd();
            string sFilterStr = Convert.ToString(arrStr[1]).TrimEnd();
            string sisFilterMode = Convert.ToString(arrStr[2]).TrimEnd();
            string sSortStr = Convert.ToString(arrStr[3]).TrimEnd();
            string sDataRight = Convert.ToString(arrStr[4]).TrimEnd();
            string sDataRightDefault = Convert.ToString(arrStr[5]).TrimEnd();
            int intUserGroupID = Convert.ToInt32(arrStr[6]);
            int intUserID = Convert.ToInt32(arrStr[7]);
            string sRecordStatus = Convert.ToString(arrStr[8]).TrimEnd();
            string sDBSaveStatus = Convert.ToString(arrStr[9]).TrimEnd();
            string sPagePrivilege = Convert.ToString(arrStr[10]).TrimEnd();
            string sReferProg = Convert.ToString(arrStr[11]).TrimEnd();
            long lngPermissionControlDataID = Convert.ToInt64(arrStr[12]);
            int intFieldLevel = Convert.ToInt32(arrStr[13]);

            //生成程序集实例
            IPageApp objApp = null;

            // First request: build the child page from e.PageParms, cache it and hook its events;
            // it enters the panel only when it raises PageReady.
            if (!_objAppDict.ContainsKey("Page"))
            {
                objApp = (IPageApp)RequestPage.GetPageByURLParams(e.PageParms);
                _ChildPresentation = ((UIQuery)objApp).QueryPresentation as PermissionData_Query;
                _objAppDict.Add("Page", objApp);
                objApp.PageReady += new UIReadyEventHandler(this.UIOpenChild_PageReady);
                objApp.SWClosePage += new EventHandler(UIOpenChild_Close);
                // PreShowPage is called after the handlers are attached so a PageReady raised
                // during it is not missed.
                objApp.PreShowPage();
            }
            else
            {
                // Later requests reuse the cached page and push the parsed Tag values into its
                // presentation instead of creating a new page.
                objApp = _objAppDict["Page"];

                PermissionData_Query objPresentationQuery = null;
                objPresentationQuery = (PermissionData_Query)((UIQuery)objApp).QueryPresentation;
                _ChildPresentation = objPresentationQuery;

                // Hands the reused child presentation back to the object that raised the event.
                e.ChildPresentation = objPresentationQuery;
                objPresentationQuery.RefreshQuery(lngPermissionControlDataID, intFieldLevel, strClassInfo,
                    sFilterStr, sisFilterMode, sSortStr, sDataRight, sDataRightDefault, intUserGroupID, intUserID,
                    sRecordStatus, sDBSaveStatus, sPagePrivilege, sReferProg);
                objPresentationQuery.PerformQuery();

                // The page may have been hidden behind other panel content, so it is raised and
                // made visible again.
                Control ctlApp = objApp as Control;
                ctlApp.BringToFront();
                ctlApp.Visible = true;
            }
        }

        //子页面关闭时,处理pagecontainer里不存在的问题
        private void UIOpenChild_Close(object sender, EventArgs e)
        {
            // Removes the closed page from the cache so the next open request creates a new one.
            IPageApp objPageApp = sender as IPageApp;
            foreach (KeyValuePair<string, IPageApp> k in _objAppDict)
            {
                // The break is required: the loop modifies the dictionary it is enumerating, and
                // continuing would throw InvalidOperationException.
                if (k.Value == objPageApp) { _objAppDict.Remove(k.Key); break; }
            }
        }

        //子窗口就绪事件,默认加载到panel
        private void UIOpenChild_PageReady(object sender, UIReadyEventArgs o)
        {
            // Docks the ready child page to fill the right-hand detail panel and shows it on top.
            Control ctl = (Control)sender;
            ctl.Dock = DockStyle.Fill;
            pnlPermissionData.Controls.Add(ctl);
            ctl.BringToFront();
            ctl.Visible = true;
        }
        #endregion

        #region PermissionControlData
        public PermissionControlData(StringDict pageParms)
        {
            // Created first so UIOpenChild always finds a dictionary.
            _objAppDict = new Dictionary<string, IPageApp>();

            this.SuspendLayout();
            this.InitializeComponent();

            this.tsCommand.RenderMode = Sheet.TSToolStripRenderMode;
            this.tsCommand2.RenderMode = Sheet.TSToolStripRenderMode;

            TSStyleChanged();

            _Parms = pageParms;

            // Presentation events are wired only when parameters were supplied.
            if (_Parms != null)
            {
                _Presentation = OnGetPresentationQuery();
                _Presentation.UIOpenChild += new UIOpenChildEventHandler(this.UIOpenChild);
                _Presentation.UIClose += new EventHandler(presenter_UIClose);
                _Presentation.UIReady += new UIReadyEventHandler(this.presenter_UIReady);
                _Presentation.UIOpenButton += new UIOpenButtonEventHandler(this.presenter_UIOpenButton);
                _Presentation.UIOpenResult += new UIOpenResultEventHandler(this.presenter_UIOpenResult);
                _Presentation.UIOpenFilter += new UIOpenFilterEventHandler(this.presenter_UIOpenFilter);
                _Presentation.UISetPageTitle += new UISetPageTitleEventHandler(this.presenter_UISetPageTitle);
            }

            this.pnlPermissionData.SizeChanged += new EventHandler(pnlPermissionData_SizeChanged);

            // These are static events; they are unhooked in Dispose so the global publisher does
            // not keep a disposed page reachable.
            OperationEvent.OperationStart += new EventHandler(this.beginRefresh);
            OperationEvent.OperationEnd += new EventHandler(this.endRefresh);

            this.ResumeLayout(false);
            // The dev-config menu is attached to the page, the field toolbar, the field panel and
            // its button panel.
            _Presentation.CreateDevConfigMenu(new Control[] { this, this.tsCommand, this.pnlField, this.pnlButton });

            pnlButton2.Visible = false;

            // Image order fixes the indices used in RefreshQuery: 0 for the root, 1 for user
            // groups, 2 for users.
            tvUserGroupAndUser.ImageList = new ImageList();
            tvUserGroupAndUser.ImageList.ImageSize = Sheet.Images.TVCodeTop.Size;
            tvUserGroupAndUser.ImageList.Images.Add(Sheet.Images.TVCodeTop);
            tvUserGroupAndUser.ImageList.Images.Add(Sheet.Images.TVCodeItem);
            tvUserGroupAndUser.ImageList.Images.Add(Sheet.Images.TVCodeChild);

            tvUserGroupAndUser.AfterSelect += new TreeViewEventHandler(this.tvUserGroupAndUser_AfterSelect);
            tvUserGroupAndUser.GotFocus += new EventHandler(this.tvUserGroupAndUser_GotFocus);
            tvUserGroupAndUser.LostFocus += new EventHandler(this.tvUserGroupAndUser_LostFocus);
        }

        #endregion

        #region Protected Override Methods

        /// <summary>
        /// Applies the current application back colour to both toolbars; the constructor calls it
        /// once after InitializeComponent has created them.
        /// </summary>
        public override void TSStyleChanged()
        {
            base.TSStyleChanged();
            Color colorAppBack = CustomStyle.ColorAppBack;
            this.tsCommand.BackColor = colorAppBack;
            this.tsCommand2.BackColor = colorAppBack;
        }

        /// <summary>
        /// After base preparation, the presentation opens itself from its configuration.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            _Presentation.OpenByConfig();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // New delegate instances still remove the earlier handlers, because delegate
                // equality compares target and method.
                OperationEvent.OperationStart -= new EventHandler(this.beginRefresh);
                OperationEvent.OperationEnd -= new EventHandler(this.endRefresh);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Event
        /// <summary>
        /// Virtual so a derived page can change what happens when the presentation asks to close.
        /// </summary>
        protected virtual void presenter_UIClose(object sender, EventArgs e)
        {
            this.Close();
        }

        private void presenter_UIReady(object sender, UIReadyEventArgs e)
        {
            this.OnPageReady(e);
        }

        /// <summary>
        /// Supplies the button adapter bound to tsCommand and asks for a close button.
        /// </summary>
        private void presenter_UIOpenButton(object sender, UIOpenButtonEventArgs e)
        {
            e.ButtonAdapter = OnGetAdapterButton();
            e.ShowCloseButton = true;
        }

        /// <summary>
        /// The user tree is loaded here, when the presentation first asks for its result adapter,
        /// not in the constructor.
        /// </summary>
        private void presenter_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            e.ResultAdapter = OnGetAdapterResult();
            RefreshQuery();
        }

        /// <summary>
        /// Leaves the filter event arguments unchanged, so this page supplies no filter adapter.
        /// </summary>
        private void presenter_UIOpenFilter(object sender, UIOpenFilterEventArgs e)
        {
        }

        //设置PageTitle
        private void presenter_UISetPageTitle(object sender, string strPageTitle)
        {
            // A "_PageTitle" entry in the page parameters overrides the title sent by the
            // presentation; the cast requires StringDict to be a Dictionary<string, string>.
            if (((Dictionary<string, string>)Parms).ContainsKey("_PageTitle"))
            {
                this.PageTitle = ((Dictionary<string, string>)Parms)["_PageTitle"].ToString().TrimEnd();
            }
            else
            {
                this.PageTitle = strPageTitle;
            }
        }

        //解决控件会叠加问题Start
        private void pnlPermissionData_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the first hosted control as tall as the panel whenever the panel is resized.
            if (pnlPermissionData.Controls.Count > 0)
            {
                pnlPermissionData.Controls[0].Height = pnlPermissionData.Height;
            }
        }

        //解决控件会叠加问题
        private void beginRefresh(object sender, EventArgs e) { tvField.Enabled = false; }
        /// <summary>
        /// Pairs with beginRefresh: the field tree is disabled between OperationStart and
        /// OperationEnd and enabled again afterwards.
        /// </summary>
        private void endRefresh(object sender, EventArgs e) { tvField.Enabled = true; }
        //解决控件会叠加问题End

        //初始化数据
        private void RefreshQuery()
        {
            // Fetches one page of user groups and users, passes the error outputs to
            // WinFunction.ParseDBReturn, then builds the user tree under a single root.
            int intPageError = 0;
            enDataProxyError enErrorCode = default(enDataProxyError);
            string strErrMsg = "";

            DataView dv = WSSynCaller.GetOnePage(false, 3600, "", ref intPageError, ref enErrorCode, ref strErrMsg);
            WinFunction.ParseDBReturn(intPageError, enErrorCode, strErrMsg);

            TreeNode tnRoot = new TreeNode("所有用户");
            // The root's Name equals its text so later code can find it with Nodes[...] by that
            // key.
            tnRoot.Name = "所有用户";
            tnRoot.ImageIndex = 0;
            tnRoot.SelectedImageIndex = 0;
            tvUserGroupAndUser.Nodes.Add(tnRoot);

            dv.Sort = "Type Desc, Name";
            // Groups are added before users because each user is attached under its group's node,
            // which must already exist.
            dv.RowFilter = "Type = 'UserGroup'";

            TreeNode tn;
            TreeNodeCollection tnc = tvUserGroupAndUser.Nodes["所有用户"].Nodes;

            for (int i = 0; i < dv.Count; i++)
            {
                DataRowView drvGroup = dv[i];
                int intUserGroupID = Convert.ToInt32(drvGroup["ID"]);

                tn = new TreeNode(drvGroup["Name"].ToString().TrimEnd() + "(用户组)");
                // Keys each group node by ID, e.g. ID 5 gives "UserGroup_5", which is how users
                // find their parent below.
                tn.Name = "UserGroup_" + intUserGroupID;
                // The row is kept in Tag; AfterSelect reads Type, ID and Name from it.
                tn.Tag = drvGroup;
                tn.ImageIndex = 1;
                tn.SelectedImageIndex = 1;
                tnc.Add(tn);
            }

            dv.RowFilter = "Type = 'User'";
            for (int j = 0; j < dv.Count; j++)
            {
                DataRowView drvUser = dv[j];
                int intUserID = Convert.ToInt32(drvUser["ID"]);
                string sUserName = drvUser["Name"].ToString().TrimEnd();
                int intParentUserGroupID = 0;
                // A DBNull parent becomes 0, which places the user directly under the root.
                if (drvUser["ParentUserGroupID"] != System.DBNull.Value)
                {
                    intParentUserGroupID = Convert.ToInt32(drvUser["ParentUserGroupID"]);
                }

                if (intParentUserGroupID != 0)
                {
                    // Finds the parent group node by the same key format, e.g. ParentUserGroupID 5
                    // looks up "UserGroup_5".
                    tnc = tvUserGroupAndUser.Nodes["所有用户"].Nodes["UserGroup_" + intParentUserGroupID].Nodes;
                }
                else
                {
                    tnc = tvUserGroupAndUser.Nodes["所有用户"].Nodes;
                }

                tn = new TreeNode(sUserName);
                tn.Name = "User_" + intUserID;
                tn.Tag = drvUser;
                tn.ImageIndex = 2;
                tn.SelectedImageIndex = 2;
                tnc.Add(tn);
            }
            tnRoot.Expand();

            // Selects the first child and gives it the red-on-light-gray look that LostFocus uses,
            // so the selection stays visible before the tree has focus.
            if (tnRoot.Nodes.Count > 0)
            {
                isChangeFindSelectedNode = true;
                tvUserGroupAndUser.SelectedNode = tnRoot.Nodes[0];
                tnRoot.Nodes[0].ForeColor = Color.Red;
                tnRoot.Nodes[0].BackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Maps the selected node to the user group or user being authorized and forwards it to the
        /// presentation and any open child presentation.
        /// </summary>
        private void tvUserGroupAndUser_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (isChangeFindSelectedNode)
                {
                    isChangeFindSelectedNode = false;
                }

                DataRowView drv = e.Node.Tag as DataRowView;
                // The root has no row in Tag; selecting it moves the selection to its first child,
                // which raises AfterSelect again with a real row.
                if (drv == null)
                {
                    if (tvUserGroupAndUser.Nodes["所有用户"].Nodes.Count > 0)
                    {
                        tvUserGroupAndUser.SelectedNode = tvUserGroupAndUser.Nodes["所有用户"].Nodes[0];
                    }
                    return;
                }

                // A group row sets UserGroupID and clears UserID, and a user row does the reverse.
                // For example, group 5 named "Sales" gives UserGroupID 5, UserID 0 and
                // AuthorizeObject "Sales(用户组)". The name here is not trimmed, unlike the node
                // text.
                if (drv["Type"].ToString().TrimEnd() == "UserGroup")
                {
                    _Presentation.UserGroupID = Convert.ToInt32(drv["ID"]);
                    _Presentation.UserID = 0;
                    this._Presentation.AuthorizeObject = Convert.ToString(drv["Name"]) + "(用户组)";
                }
                else
                {
                    _Presentation.UserGroupID = 0;
                    _Presentation.UserID = Convert.ToInt32(drv["ID"]);
                    this._Presentation.AuthorizeObject = Convert.ToString(drv["Name"]);
                }

                // The child presentation exists only after UIOpenChild has run; it then receives
                // the same selection and re-queries.
                if (_ChildPresentation != null)
                {
                    _ChildPresentation.UserGroupID = _Presentation.UserGroupID;
                    _ChildPresentation.UserID = _Presentation.UserID;
                    _ChildPresentation.AuthorizeObject = _Presentation.AuthorizeObject;
                    _ChildPresentation.PerformQuery();
                }
            }
            catch (Exception ex)
            {
                // Any exception while applying the selection goes to WinFunction.DealWithError
                // instead of escaping the event.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// While the tree has focus its own selection highlight is used, so the custom colours are
        /// cleared.
        /// </summary>
        private void tvUserGroupAndUser_GotFocus(object sender, EventArgs e)
        {
            if (this.tvUserGroupAndUser.SelectedNode != null)
            {
                this.tvUserGroupAndUser.SelectedNode.ForeColor = System.Drawing.Color.Black;
                this.tvUserGroupAndUser.SelectedNode.BackColor = System.Drawing.Color.Empty;
            }

        }

        /// <summary>
        /// TreeView hides its selection when unfocused by default, so the selected node is drawn
        /// red on light gray to stay visible.
        /// </summary>
        private void tvUserGroupAndUser_LostFocus(object sender, EventArgs e)
        {
            if (this.tvUserGroupAndUser.SelectedNode != null)
            {
                this.tvUserGroupAndUser.SelectedNode.ForeColor = System.Drawing.Color.Red;
                this.tvUserGroupAndUser.SelectedNode.BackColor = System.Drawing.Color.LightGray;
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Builds the layout: a left column 348 wide, a 3-pixel splitter and a right detail panel.
        /// The left column holds the field tree under its toolbar, a splitter, and the user tree
        /// docked at the bottom, 328 high. Fill-docked panels are added before their docked
        /// siblings so they take whatever space the others leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.tvField = new System.Windows.Forms.TreeView();
            this.tsCommand = new ZalveZa.Controls.ERPToolStrip();
            this.pnlPermissionData = new System.Windows.Forms.Panel();
            this.pnlFieldAndUser = new System.Windows.Forms.Panel();
            this.pnlField = new System.Windows.Forms.Panel();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlUserGroupAndUser = new System.Windows.Forms.Panel();
            this.tvUserGroupAndUser = new System.Windows.Forms.TreeView();
            this.pnlButton2 = new System.Windows.Forms.Panel();
            this.tsCommand2 = new ZalveZa.Controls.ERPToolStrip();
            this.pnlPermissionControlData = new System.Windows.Forms.Panel();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.pnlFieldAndUser.SuspendLayout();
            this.pnlField.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.pnlUserGroupAndUser.SuspendLayout();
            this.pnlButton2.SuspendLayout();
            this.pnlPermissionControlData.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvField
            // 
            this.tvField.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvField.Location = new System.Drawing.Point(0, 40);
            this.tvField.Name = "tvField";
            this.tvField.Size = new System.Drawing.Size(348, 272);
            this.tvField.TabIndex = 0;
            // 
            // tsCommand
            // 
            this.tsCommand.AutoSize = false;
            this.tsCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsCommand.Location = new System.Drawing.Point(0, 0);
            this.tsCommand.Name = "tsCommand";
            this.tsCommand.Size = new System.Drawing.Size(348, 40);
            this.tsCommand.TabIndex = 4;
            this.tsCommand.Text = "tsCommand";
            // 
            // pnlPermissionData
            // 
            this.pnlPermissionData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPermissionData.Location = new System.Drawing.Point(351, 0);
            this.pnlPermissionData.Name = "pnlPermissionData";
            this.pnlPermissionData.Size = new System.Drawing.Size(574, 643);
            this.pnlPermissionData.TabIndex = 4;
            // 
            // pnlFieldAndUser
            // 
            this.pnlFieldAndUser.Controls.Add(this.pnlField);
            this.pnlFieldAndUser.Controls.Add(this.splitter1);
            this.pnlFieldAndUser.Controls.Add(this.pnlUserGroupAndUser);
            this.pnlFieldAndUser.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlFieldAndUser.Location = new System.Drawing.Point(0, 0);
            this.pnlFieldAndUser.Name = "pnlFieldAndUser";
            this.pnlFieldAndUser.Size = new System.Drawing.Size(348, 643);
            this.pnlFieldAndUser.TabIndex = 1;
            // 
            // pnlField
            // 
            this.pnlField.Controls.Add(this.tvField);
            this.pnlField.Controls.Add(this.pnlButton);
            this.pnlField.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlField.Location = new System.Drawing.Point(0, 0);
            this.pnlField.Name = "pnlField";
            this.pnlField.Size = new System.Drawing.Size(348, 312);
            this.pnlField.TabIndex = 16;
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.tsCommand);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButton.Location = new System.Drawing.Point(0, 0);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(348, 40);
            this.pnlButton.TabIndex = 15;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 312);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(348, 3);
            this.splitter1.TabIndex = 18;
            this.splitter1.TabStop = false;
            // 
            // pnlUserGroupAndUser
            // 
            this.pnlUserGroupAndUser.Controls.Add(this.tvUserGroupAndUser);
            this.pnlUserGroupAndUser.Controls.Add(this.pnlButton2);
            this.pnlUserGroupAndUser.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlUserGroupAndUser.Location = new System.Drawing.Point(0, 315);
            this.pnlUserGroupAndUser.Name = "pnlUserGroupAndUser";
            this.pnlUserGroupAndUser.Size = new System.Drawing.Size(348, 328);
            this.pnlUserGroupAndUser.TabIndex = 17;
            // 
            // tvUserGroupAndUser
            // 
            this.tvUserGroupAndUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvUserGroupAndUser.Location = new System.Drawing.Point(0, 40);
            this.tvUserGroupAndUser.Name = "tvUserGroupAndUser";
            this.tvUserGroupAndUser.Size = new System.Drawing.Size(348, 288);
            this.tvUserGroupAndUser.TabIndex = 0;
            // 
            // pnlButton2
            // 
            this.pnlButton2.Controls.Add(this.tsCommand2);
            this.pnlButton2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButton2.Location = new System.Drawing.Point(0, 0);
            this.pnlButton2.Name = "pnlButton2";
            this.pnlButton2.Size = new System.Drawing.Size(348, 40);
            this.pnlButton2.TabIndex = 15;
            // 
            // tsCommand2
            // 
            this.tsCommand2.AutoSize = false;
            this.tsCommand2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsCommand2.Location = new System.Drawing.Point(0, 0);
            this.tsCommand2.Name = "tsCommand2";
            this.tsCommand2.Size = new System.Drawing.Size(348, 40);
            this.tsCommand2.TabIndex = 4;
            this.tsCommand2.Text = "erpToolStrip1";
            // 
            // pnlPermissionControlData
            // 
            this.pnlPermissionControlData.Controls.Add(this.pnlPermissionData);
            this.pnlPermissionControlData.Controls.Add(this.splitter2);
            this.pnlPermissionControlData.Controls.Add(this.pnlFieldAndUser);
            this.pnlPermissionControlData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPermissionControlData.Location = new System.Drawing.Point(0, 0);
            this.pnlPermissionControlData.Name = "pnlPermissionControlData";
            this.pnlPermissionControlData.Size = new System.Drawing.Size(925, 643);
            this.pnlPermissionControlData.TabIndex = 15;
            // 
            // splitter2
            // 
            this.splitter2.Location = new System.Drawing.Point(348, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(3, 643);
            this.splitter2.TabIndex = 5;
            this.splitter2.TabStop = false;
            // 
            // PermissionControlData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlPermissionControlData);
            this.Name = "PermissionControlData";
            this.Size = new System.Drawing.Size(925, 643);
            this.pnlFieldAndUser.ResumeLayout(false);
            this.pnlField.ResumeLayout(false);
            this.pnlButton.ResumeLayout(false);
            this.pnlUserGroupAndUser.ResumeLayout(false);
            this.pnlButton2.ResumeLayout(false);
            this.pnlPermissionControlData.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
