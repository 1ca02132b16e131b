/*
 * Hosts a permission screen that pairs a field tree and a user-group/user tree on the left with a
 * child page in the right-hand panel. The constructor builds the presentation query through an
 * overridable reflection factory and wires its events; the presenter's open-button and open-result
 * events get adapters over the field toolbar and field tree, and the result event also loads the
 * user tree. The first child-open request creates the child page and caches it under the key
 * "Page"; later requests reuse it and re-run its query, and its close event drops it from the
 * cache. Picking a group or user writes the IDs into both presentations and re-queries the child
 * page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CYSAREX.Data.Contants;             //在DataProxy的枚举类型

using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.Presentation;
using ZalveZa.Styles;
using ZalveZa.UIBase;

using ZalveZa.SBBase.Presentation;
using ZalveZa.SBBase.Adapter;

namespace ZalveZa.SBBase
{
    /// <summary>
    /// 权限管理母版
    /// </summary>
    public partial class PermissionControlField : UIPageBase
    {
        #region 界面参数
        /// <summary>
        /// 页面参数
        /// </summary>
        private StringDict _PageParms;
        /// <summary>
        /// 类对象保存页面参数
        /// </summary>
        private ZalveZa.BaseType.StringDict PageParms
        {
            get { return this._PageParms; }
        }
        /// <summary>
        /// Set just before the tree builder selects the root node in code, so the AfterSelect that
        /// selection raises is swallowed once instead of querying.
        /// </summary>
        private bool blnOnFocus;
        #endregion

        /// <summary>
        /// 子页面
        /// </summary>
        private Dictionary<string, IPageApp> _dicIPageApp;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pageParms"></param>
        public PermissionControlField(StringDict pageParms)
        {
            this._dicIPageApp = new Dictionary<string, IPageApp>();
            PreparePage(this);

            InitializeComponent();

            this.tsCommand.RenderMode = ZalveZa.Styles.Sheet.TSToolStripRenderMode;
            this.tsCommand2.RenderMode = ZalveZa.Styles.Sheet.TSToolStripRenderMode;
            // Runs after InitializeComponent because it writes both toolbars' BackColor, which
            // would still be null before.
            this.TSStyleChanged();

            this._PageParms = pageParms;    // from class RequestPage

            #region Presentation 绑定
            // The presenter is bound only when page parameters are given; the dev-config menu call
            // below, PreShowPage and the title handler all read Presentation or PageParms, so they
            // rely on this branch having run.
            if (this._PageParms != null)
            {
                PermissionControlField_Query qry = this.OnGetPresentationQuery();
                this._presentation = qry;

                qry.UIOpenChild += new UIOpenChildEventHandler(this.presenter_UIOpenChild);
                qry.UIClose += new EventHandler(this.presenter_UIClose);
                qry.UIReady += new UIReadyEventHandler(this.presenter_UIReady);
                qry.UIOpenButton += new UIOpenButtonEventHandler(this.presenter_UIOpenButton);
                qry.UIOpenResult += new UIOpenResultEventHandler(this.presenter_UIOpenResult);
                qry.UIOpenFilter += new UIOpenFilterEventHandler(this.presenter_UIOpenFilter);
                qry.UISetPageTitle += new UISetPageTitleEventHandler(this.presenter_UISetPageTitle);
            }
            #endregion

            this.pnlPermissionField.SizeChanged += new EventHandler(this.pnlPermissionField_SizeChanged);

            // These are static events, so the subscription outlives the control; Dispose removes
            // the same two handlers.
            OperationEvent.OperationStart += new EventHandler(this.OperationEvent_OperationStart);
            OperationEvent.OperationEnd += new EventHandler(this.OperationEvent_OperationEnd);

            this.ResumeLayout(false);

            this.Presentation.CreateDevConfigMenu(new Control[] { this, this.tsCommand, this.pnlField, this.pnlButton });

            // The second toolbar is hidden, leaving the user tree to fill its whole panel.
            this.pnlButton2.Visible = false;

            // The order of the three images fixes the indices the tree builder uses: 0 for the
            // all-users root, 1 for a user group, 2 for a user.
            this.tvUserGroupAndUser.ImageList = new ImageList();
            this.tvUserGroupAndUser.ImageList.ImageSize = Sheet.Images.TVCodeTop.Size;
            this.tvUserGroupAndUser.ImageList.Images.Add(Sheet.Images.TVCodeTop);
            this.tvUserGroupAndUser.ImageList.Images.Add(Sheet.Images.TVCodeItem);
            this.tvUserGroupAndUser.ImageList.Images.Add(Sheet.Images.TVCodeChild);
            this.tvUserGroupAndUser.AfterSelect += new TreeViewEventHandler(this.tvUserGroupAndUser_AfterSelect);

            // These two handlers keep the selected node visible while another control has focus by
            // recoloring it.
            this.tvUserGroupAndUser.GotFocus += new EventHandler(this.tvUserGroupAndUser_GotFocus);
            this.tvUserGroupAndUser.LostFocus += new EventHandler(this.tvUserGroupAndUser_LostFocus);
        }

        #region ZalveZa.UIBase.UIPageBase:Overwrite method
        /// <summary>
        /// 样式改变
        /// </summary>
        public override void TSStyleChanged()
        {
            base.TSStyleChanged();

            Color clr = ZalveZa.Styles.CustomStyle.ColorAppBack;
            this.tsCommand.BackColor = clr;
            this.tsCommand2.BackColor = clr;
        }
        #endregion

        #region Presentation
        /// <summary>
        /// 绑定的属性
        /// </summary>
        /// <returns></returns>
        protected virtual ZalveZa.SBBase.Presentation.PermissionControlField_Query OnGetPresentationQuery()
        {
            // A derived page can override PresentationQueryType; that type needs a constructor
            // taking the page parameters and this control's collection, and the as-cast yields
            // null if it does not derive from PermissionControlField_Query.
            return Activator.CreateInstance(this.PresentationQueryType, PageParms, this.Controls) as ZalveZa.SBBase.Presentation.PermissionControlField_Query;
        }

        /// <summary>
        /// 绑定页面的类型
        /// </summary>
        protected virtual System.Type PresentationQueryType
        {
            get { return typeof(ZalveZa.SBBase.Presentation.PermissionControlField_Query); }
        }

        /// <summary>
        /// 绑定页面表示类对象（类型）
        /// </summary>
        protected ZalveZa.SBBase.Presentation.PermissionControlField_Query Presentation
        {
            get { return this._presentation; }
        }
        #endregion

        #region Adapter
        /// <summary>
        /// 绑定的属性
        /// </summary>
        /// <returns></returns>
        protected virtual PermissionControlField_tvButton OnGetAdapterButton()
        {
            // The button adapter is built over the field toolbar, so its buttons land in
            // tsCommand.
            return Activator.CreateInstance(this.AdapterButtonType, this.tsCommand) as PermissionControlField_tvButton;
        }

        /// <summary>
        /// 绑定数据集的类型
        /// </summary>
        protected virtual System.Type AdapterButtonType
        {
            get { return typeof(ZalveZa.SBBase.Adapter.PermissionControlField_tvButton); }
        }

        /// <summary>
        /// 绑定的属性
        /// </summary>
        /// <returns></returns>
        protected virtual ZalveZa.SBBase.Adapter.PermissionControlField_Result OnGetAdapterResult()
        {
            ZalveZa.SBBase.Adapter.PermissionControlField_Result Adapter;

            // The result adapter is built over tvField; the user/group tree is filled separately
            // by q_UIOpenResult.
            Adapter = Activator.CreateInstance(this.AdapterResultType, this.tvField) as PermissionControlField_Result;
            return Adapter;
        }

        /// <summary>
        /// 绑定数据集的类型
        /// </summary>
        protected virtual System.Type AdapterResultType
        {
            get { return typeof(ZalveZa.SBBase.Adapter.PermissionControlField_Result); }
        }

        /// <summary>
        /// 绑定的属性
        /// </summary>
        /// <returns></returns>
        protected virtual PermissionControlField_Criteria OnGetCriteriaResult()
        {
            // new object[3] passes three null arguments, so the criteria type needs a
            // three-parameter constructor whose parameters accept null.
            return Activator.CreateInstance(this.AdapterCriteriaType, new object[3]) as PermissionControlField_Criteria;
        }

        /// <summary>
        /// 绑定数据集的类型
        /// </summary>
        protected virtual System.Type AdapterCriteriaType
        {
            get { return typeof(ZalveZa.SBBase.Adapter.PermissionControlField_Criteria); }
        }
        #endregion

        #region Presentation : Event
        /// <summary>
        /// 主页面打开子页面
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件的参数</param>
        private void presenter_UIOpenChild(object sender, UIOpenChildEventArgs e)
        {
            PermissionField_Query query;
            IPageApp app;
            string[] strParms;
            string strMenuName, strPageType, strClassName, strDescription, strActions, strTitle;
            int intUserGroupID, intUserID;
            string strParm8, strParm9, strParm10;

            // The tag is a semicolon list of at least eleven fields: menu name, page type, class
            // name, description, actions, title, user-group ID, user ID and three extra strings.
            // For "M;T;C;D;A;Ti;5;0;x;y;z" the group ID is 5 and the user ID 0; fewer fields throw
            // an index error and non-numeric IDs a format error.
            strParms = e.Tag.ToString().Split(new char[] { ';' });

            strMenuName = System.Convert.ToString(strParms[0]).TrimEnd();
            strPageType = System.Convert.ToString(strParms[1]).TrimEnd();
            strClassName = System.Convert.ToString(strParms[2]).TrimEnd();
            strDescription = System.Convert.ToString(strParms[3]).TrimEnd();
            strActions = System.Convert.ToString(strParms[4]).TrimEnd();
            strTitle = System.Convert.ToString(strParms[5]).TrimEnd();
            intUserGroupID = System.Convert.ToInt32(strParms[6]);
            intUserID = System.Convert.ToInt32(strParms[7]);
            strParm8 = System.Convert.ToString(strParms[8]).TrimEnd();
            strParm9 = System.Convert.ToString(strParms[9]).TrimEnd();
            strParm10 = System.Convert.ToString(strParms[10]).TrimEnd();

            app = null;

            // ======================================= 子页面取得方式 ========================================
            if (!this._dicIPageApp.ContainsKey("Page"))
            {
                app = (IPageApp)RequestPage.GetPageByURLParams(e.PageParms);
                this._fieldPresentation = ((UIQuery)app).QueryPresentation as PermissionField_Query;
                this._dicIPageApp.Add("Page", app);

                app.PageReady += new UIReadyEventHandler(this.ipageResult_PageReady);
                app.SWClosePage += new EventHandler(this.app_SWClosePage);

                // PreShowPage lets the child build itself, and its PageReady handler docks it into
                // the right panel; the return means the values parsed above are not pushed on this
                // first call.
                app.PreShowPage();
                return;
            }

            // On later requests the cached page is reused, its query is refreshed with the parsed
            // values and re-run, and the page is brought to the front.
            app = this._dicIPageApp["Page"];

            query = (PermissionField_Query)((UIQuery)app).QueryPresentation;
            this._fieldPresentation = query;

            // Handing the child presentation back through the event args lets the raiser reach the
            // reused query.
            e.ChildPresentation = query;

            query.RefreshQuery(strMenuName, strPageType, strClassName, strDescription, strActions, strTitle,
                intUserGroupID, intUserID, strParm8, strParm9, strParm10);
            query.PerformQuery();

            System.Windows.Forms.Control control = app as System.Windows.Forms.Control;
            control.BringToFront();
            control.Visible = true;
        }

        /// <summary>
        /// 关闭Page事件
        /// </summary>
        protected virtual void presenter_UIClose(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 取得页面对象（类型）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void presenter_UIReady(object sender, UIReadyEventArgs e)
        {
            this.OnPageReady(e);
        }

        /// <summary>
        /// 打开Button事件
        /// </summary>
        private void presenter_UIOpenButton(object sender, UIOpenButtonEventArgs e)
        {
            e.ButtonAdapter = this.OnGetAdapterButton();
            e.ShowCloseButton = true;
        }

        /// <summary>
        /// 打开Result事件
        /// </summary>
        private void presenter_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            e.ResultAdapter = this.OnGetAdapterResult();
            this.q_UIOpenResult();
        }

        /// <summary>
        /// 查询之前对SQL语句进行处理
        /// </summary>
        private void presenter_UIOpenFilter(object sender, UIOpenFilterEventArgs e) { }

        /// <summary>
        /// 子页面准备完成，放入页面容器
        /// </summary>
        private void ipageResult_PageReady(object sender, UIReadyEventArgs e)
        {
            Control childControl;

            // The sender is the child page itself; docking it to fill the panel and bringing it to
            // front makes it the panel's first control, which the resize handler relies on.
            childControl = (Control)sender;
            childControl.Dock = DockStyle.Fill;
            this.pnlPermissionField.Controls.Add(childControl);
            childControl.BringToFront();
            childControl.Visible = true;
        }

        /// <summary>
        /// 关闭页面事件
        /// </summary>
        private void app_SWClosePage(object sender, EventArgs e)
        {
            IPageApp app;
            Dictionary<string, IPageApp>.Enumerator enumerator;
            KeyValuePair<string, IPageApp> pair;

            app = sender as IPageApp;

            // Removing from the dictionary while enumerating it is only allowed here because the
            // method returns at once and never calls MoveNext again; once the entry is gone, the
            // next child-open request creates a fresh page.
            enumerator = this._dicIPageApp.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    pair = enumerator.Current;

                    if (pair.Value == app)
                    {
                        this._dicIPageApp.Remove(pair.Key);
                        return;
                    }
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }
        #endregion;

        #region UIPageBase : Event
        /// <summary>
        /// 打开页面
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();

            this.Presentation.OpenByConfig();
        }

        /// <summary>
        /// 设置Title名称
        /// </summary>
        private void presenter_UISetPageTitle(object sender, string title)
        {
            // A "_PageTitle" page parameter overrides whatever title the presenter supplies.
            if (this.PageParms.ContainsKey("_PageTitle"))
                this.PageTitle = this.PageParms["_PageTitle"].ToString().TrimEnd();
            else
                this.PageTitle = title;
        }

        #endregion

        #region "=== User定义操作言行"

        //==========================================================================
        /// <summary>
        /// 当页面Size改变时，子页面高度随之调整
        /// </summary>
        private void pnlPermissionField_SizeChanged(object sender, EventArgs e)
        {
            if (this.pnlPermissionField.Controls.Count > 0)
            {
                // Only Controls[0], the child page last brought to front, is resized to the panel
                // height.
                this.pnlPermissionField.Controls[0].Height = this.pnlPermissionField.Height;
            }
        }

        //==========================================================================
        /// <summary>
        /// 操作开始事件处理程序
        /// </summary>
        private void OperationEvent_OperationStart(object sender, EventArgs e)
        {
            // While any operation raised through OperationEvent runs, the field tree is disabled
            // so it cannot be changed mid-operation; OperationEnd re-enables it.
            this.tvField.Enabled = false;
        }

        /// <summary>
        /// 操作完成事件处理程序
        /// </summary>
        private void OperationEvent_OperationEnd(object sender, EventArgs e)
        {
            this.tvField.Enabled = true;
        }
        #endregion;

        #region "=== 增加载入下级项目数据集合的方法"
        //==========================================================================
        /// <summary>
        /// 単一選択のTreeView項目が変更されたとき変更された項目IDに対応するページを表示するメソッドを指定します。
        /// </summary>
        private void tvUserGroupAndUser_AfterSelect(object sender, TreeViewEventArgs e)
        {
            DataRowView drvMenu;

            try
            {
                // Consumes the one selection change made in code by the tree builder, so loading
                // the tree does not trigger a query.
                if (this.blnOnFocus)
                {
                    this.blnOnFocus = false;
                    return;
                }

                drvMenu = e.Node.Tag as DataRowView;

                // Only the "所有用户" root has no Tag, so selecting it clears both IDs; group nodes
                // set only the group ID, user nodes only the user ID.
                if (drvMenu == null)
                {
                    this.Presentation.UserGroupID = 0;
                    this.Presentation.UserID = 0;
                }
                else if (drvMenu["Type"].ToString().TrimEnd() == "UserGroup")
                {
                    this.Presentation.UserGroupID = System.Convert.ToInt32(drvMenu["ID"]);
                    this.Presentation.UserID = 0;
                }
                else
                {
                    this.Presentation.UserGroupID = 0;
                    this.Presentation.UserID = System.Convert.ToInt32(drvMenu["ID"]);
                }

                // The field presentation exists only after the child page was opened; until then a
                // selection just records the IDs on the main presenter.
                if (this._fieldPresentation != null)
                {
                    this._fieldPresentation.UserGroupID = this.Presentation.UserGroupID;
                    this._fieldPresentation.UserID = this.Presentation.UserID;
                    this._fieldPresentation.PerformQuery();
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        //==========================================================================
        /// <summary>
        /// 单一选择的TreeView项目获取到焦点时的处理事件
        /// </summary>
        private void tvUserGroupAndUser_GotFocus(object sender, EventArgs e)
        {
            if (this.tvUserGroupAndUser.SelectedNode == null)
                return;

            // Regaining focus resets the highlight that LostFocus applied, leaving the tree's own
            // selection colors.
            this.tvUserGroupAndUser.SelectedNode.ForeColor = Color.Black;
            this.tvUserGroupAndUser.SelectedNode.BackColor = Color.Empty;
        }

        //==========================================================================
        /// <summary>
        /// 単一選択のTreeView項目に焦点が無くなる時の処理
        /// </summary>
        private void tvUserGroupAndUser_LostFocus(object sender, EventArgs e)
        {
            if (this.tvUserGroupAndUser.SelectedNode == null)
                return;

            // Red on light gray marks the selection while the tree is unfocused; the tree builder
            // applies the same colors to the root it selects.
            this.tvUserGroupAndUser.SelectedNode.ForeColor = Color.Red;
            this.tvUserGroupAndUser.SelectedNode.BackColor = Color.LightGray;
        }

        //==========================================================================
        /// <summary>
        /// 载入用户组及用户树
        /// </summary>
        private void q_UIOpenResult()
        {
            int intErr = 0;
            enDataProxyError enError = default(enDataProxyError);
            string strMessage = "";

            // One call returns groups and users in a single view, told apart by the Type column;
            // ParseDBReturn acts on the error code, enum and message it fills.
            DataView dataView = WSSynCaller.GetOnePage(false, 3600, "", ref intErr, ref enError, ref strMessage);
            WinFunction.ParseDBReturn(intErr, enError, strMessage);

            // The root's key "所有用户" is how both loops below find the parent collection.
            TreeNode tnAllUsers = new TreeNode("所有用户");
            tnAllUsers.Name = "所有用户";
            tnAllUsers.ImageIndex = 0;
            tnAllUsers.SelectedImageIndex = 0;
            this.tvUserGroupAndUser.Nodes.Add(tnAllUsers);

            // The sort survives the RowFilter changes below; inside each filter Type is constant,
            // so rows end up in Name order.
            dataView.Sort = "Type Desc, Name";

            // Groups are added first so every group node exists before users look up their parent
            // by key.
            dataView.RowFilter = "Type = 'UserGroup'";
            TreeNodeCollection tncTemp = this.tvUserGroupAndUser.Nodes["所有用户"].Nodes;
            for (int i = 0; i < dataView.Count; i++)
            {
                DataRowView dr = dataView[i];
                int intUserGroupID = System.Convert.ToInt32(dr["ID"]);

                TreeNode tnUserGroup = new TreeNode(dr["Name"].ToString().TrimEnd() + "(用户组)");
                // A group with ID 5 and name "Sales" becomes "Sales(用户组)" with key "UserGroup_5",
                // the key the user loop builds from ParentUserGroupID.
                tnUserGroup.Name = "UserGroup_" + intUserGroupID;
                tnUserGroup.Tag = dr;
                tnUserGroup.ImageIndex = 1;
                tnUserGroup.SelectedImageIndex = 1;

                tncTemp.Add(tnUserGroup);
            }

            // A user with ID 12 and parent 5 gets key "User_12" and goes under "UserGroup_5"; a
            // DBNull or 0 parent puts the user straight under the root.
            dataView.RowFilter = "Type = 'User'";
            for (int i = 0; i < dataView.Count; i++)
            {
                DataRowView dr = dataView[i];
                int intUserID = System.Convert.ToInt32(dr["ID"]);
                string currentUserName = dr["Name"].ToString().TrimEnd();

                int intParentUserGroupID = 0;
                if (dr["ParentUserGroupID"] != System.DBNull.Value)
                    intParentUserGroupID = System.Convert.ToInt32(dr["ParentUserGroupID"]);

                // Each nonzero parent ID must match a group row loaded above; otherwise the keyed
                // lookup yields no node and reading its Nodes throws.
                if (intParentUserGroupID != 0)
                    tncTemp = this.tvUserGroupAndUser.Nodes["所有用户"].Nodes["UserGroup_" + intParentUserGroupID].Nodes;
                else
                    tncTemp = this.tvUserGroupAndUser.Nodes["所有用户"].Nodes;

                TreeNode tnUser = new TreeNode(currentUserName);
                tnUser.Name = "User_" + intUserID;
                tnUser.Tag = dr;
                tnUser.ImageIndex = 2;
                tnUser.SelectedImageIndex = 2;

                tncTemp.Add(tnUser);
            }

            tnAllUsers.Expand();
            // Set right before selecting the root so AfterSelect skips this programmatic
            // selection.
            this.blnOnFocus = true;
            this.tvUserGroupAndUser.SelectedNode = tnAllUsers;
            // The root starts in the unfocused highlight, since the tree does not have focus yet.
            tnAllUsers.ForeColor = Color.Red;
            tnAllUsers.BackColor = Color.LightGray;
        }
    }
}
