/*
 * Builds a WinForms page that hosts a user query page inside a panel and coordinates it with a
 * user-group query page through a presentation object. The constructor creates that presentation
 * object through an overridable factory and subscribes to its UI events. PreShowPage then calls
 * OpenByConfig, and the UIReady handler loads the user sub-page and docks it once it reports
 * ready. Selections reported by the user result adapter are copied onto the presentation object,
 * and the refresh and validate handlers later read them back. Pressing Enter in either search box
 * sends the text to one adapter and re-runs the other list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace ZalveZa.SBBase
{
    public partial class UserManage : ZalveZa.UIBase.UIPageBase
    {
        /// <summary>
        /// Created by OnGetPresentationQuery and holds the selection state (SelectedObject,
        /// SelectedObjectName, SelectedObjectID) that the selection, refresh and validate handlers
        /// share.
        /// </summary>
        private ZalveZa.SBBase.Presentation.UserManage_Query _userManageQuery;
        /// <summary>
        /// Kept so OnGetPresentationQuery can pass it to the presentation constructor; the
        /// presentation is created and its events wired only when this is non-null.
        /// </summary>
        private ZalveZa.BaseType.StringDict _pageParms;
        private ZalveZa.IUI.IPageApp Page_UserGroup;
        /// <summary>
        /// Assigned by LoadUserPage, which runs when the presentation raises UIReady; handlers that
        /// cast it rely on that having happened first.
        /// </summary>
        private ZalveZa.IUI.IPageApp Page_User;
        private System.ComponentModel.IContainer components = null;
        private ZalveZa.Controls.ERPToolStrip tsCommand;
        protected System.Windows.Forms.Panel pnlUserManage;
        protected System.Windows.Forms.Panel pnlUser;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtUserGroup;
        private System.Windows.Forms.Label lblUserGroup;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Splitter splitter1;

        public override void TSStyleChanged()
        {
            base.TSStyleChanged();
            this.tsCommand.BackColor = ZalveZa.Styles.CustomStyle.ColorAppBack;
        }

        public UserManage(ZalveZa.BaseType.StringDict pageParms)
        {
            // Assembly initialization and InitializePage run before the designer controls are
            // built.
            AssemblyInitializer.Instance.Initialize();
            InitializePage(this);
            this.InitializeComponent();
            // Must follow InitializeComponent, because TSStyleChanged sets tsCommand.BackColor and
            // tsCommand does not exist until then.
            this.TSStyleChanged();
            this.tsCommand.RenderMode = ZalveZa.Styles.Sheet.TSToolStripRenderMode;

            // Stored before OnGetPresentationQuery runs, since the factory reads _pageParms.
            _pageParms = pageParms;
            if (_pageParms != null)
            {
                _userManageQuery = (ZalveZa.SBBase.Presentation.UserManage_Query)OnGetPresentationQuery();
                _userManageQuery.UIClose += new EventHandler(UserManage_Query_UIClose);
                _userManageQuery.UIReady += new ZalveZa.BaseType.UIReadyEventHandler(UserManage_Query_UIReady);
                _userManageQuery.UIOpenButton += new ZalveZa.Presentation.UIOpenButtonEventHandler(UserManage_Query_UIOpenButton);
                _userManageQuery.UISetPageTitle += new ZalveZa.Presentation.UISetPageTitleEventHandler(UserManage_Query_UISetPageTitle);
                _userManageQuery.UIOpenUserEdit += new ZalveZa.SBBase.Presentation.UIOpenUserEditEventHandler(UserManage_Query_UIOpenUserEdit);
                _userManageQuery.UIValidateSelectedObject += new ZalveZa.SBBase.Presentation.UIValidateSelectedObjectEventHandler(UserManage_Query_UIValidateSelectedObject);
                _userManageQuery.UIRefreshSelectedObject += new ZalveZa.SBBase.Presentation.UIRefreshSelectedObjectEventHandler(UserManage_Query_UIRefreshSelectedObject);
                _userManageQuery.UIUserManageQuery += new ZalveZa.SBBase.Presentation.UIUserManageQueryEventHandler(UserManage_Query_UIUserManageQuery);
            }
            _userManageQuery.CreateDevConfigMenu(new Control[] { this, this.tsCommand });
        }
        /// <summary>
        /// Subclasses can override this to swap in a derived presentation type, which
        /// OnGetPresentationQuery then instantiates.
        /// </summary>
        protected virtual Type PresentationQueryType
        {
            get { return typeof(ZalveZa.SBBase.Presentation.UserManage_Query); }
        }
        protected virtual ZalveZa.SBBase.Presentation.UserManage_Query OnGetPresentationQuery()
        {
            // Activator picks a constructor matching (_pageParms, Controls) and throws if there is
            // none; the "as" cast yields null if the created object is not a UserManage_Query.
            return Activator.CreateInstance(PresentationQueryType, new Object[] { _pageParms, this.Controls }) as ZalveZa.SBBase.Presentation.UserManage_Query;
        }

        /// <summary>
        /// Subclasses can override this to supply a derived button adapter.
        /// </summary>
        protected virtual Type AdapterButtonType
        {
            get { return typeof(ZalveZa.SBBase.Adapter.UserManage_Button); }
        }
        protected virtual ZalveZa.SBBase.Adapter.UserManage_Button OnGetAdapterButton()
        {
            // A new adapter is built over tsCommand each time the presentation raises
            // UIOpenButton.
            return Activator.CreateInstance(AdapterButtonType, new Object[] { this.tsCommand }) as ZalveZa.SBBase.Adapter.UserManage_Button;
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            // The base preparation runs first, then the presentation opens itself from its
            // configuration.
            _userManageQuery.OpenByConfig();
        }
        #region Query
        /// <summary>
        /// Re-runs both lists: each presentation first performs its "btnQuery" action and then
        /// reloads its data.
        /// </summary>
        void UserManage_Query_UIUserManageQuery(object sender, ZalveZa.SBBase.Presentation.UIUserManageQueryEventArgs e)
        {
            ZalveZa.SBBase.Presentation.UserQuery_Presentation qp =
                (ZalveZa.SBBase.Presentation.UserQuery_Presentation)((UserQuery)this.Page_User).QueryPresentation;
            qp.PerformAction("btnQuery");
            qp.QueryUsers();

            ZalveZa.SBBase.Presentation.UserGroupQuery_Presentation qp2 =
                (ZalveZa.SBBase.Presentation.UserGroupQuery_Presentation)((UserGroupQuery)this.Page_UserGroup).QueryPresentation;
            qp2.PerformAction("btnQuery");
            qp2.QueryUserGroups();
        }

        void UserManage_Query_UIRefreshSelectedObject(object sender, ZalveZa.SBBase.Presentation.UIRefreshSelectedObjectEventArgs e)
        {
            // The hard cast throws if SelectedObject holds a non-string; a null or any value other
            // than "User" or "UserGroup" runs no query.
            string _TypeName = (string)_userManageQuery.SelectedObject;
            if (_TypeName == "User")
            {
                ((UserQuery)this.Page_User).QueryPresentation.PerformQuery();
            }
            else if (_TypeName == "UserGroup")
            {
                ((UserGroupQuery)this.Page_UserGroup).QueryPresentation.PerformQuery();
            }

            // Clearing the selection afterwards means a repeated refresh does nothing until a new
            // selection is reported through UIGetSelectedObject.
            _userManageQuery.SelectedObject = "";
            _userManageQuery.SelectedObjectName = "";
        }

        void UserManage_Query_UIValidateSelectedObject(object sender, ZalveZa.SBBase.Presentation.UIValidateSelectedObjectEventArgs e)
        {
            // Unlike the refresh handler, this leaves the stored selection in place, so validation
            // can be repeated for the same object.
            string _TypeName = (string)_userManageQuery.SelectedObject;
            if (_TypeName == "User")
            {
                ((ZalveZa.SBBase.Adapter.UserQuery_Result)((UserQuery)this.Page_User).QueryPresentation.AdapterResult).ValidateSelectedUser();
            }
            else if (_TypeName == "UserGroup")
            {
                ((ZalveZa.SBBase.Adapter.UserGroupQuery_Result)((UserGroupQuery)this.Page_UserGroup).QueryPresentation.AdapterResult).ValidateSelectedUserGroup();
            }
        }

        /// <summary>
        /// Opens the add-user editor by running the user presentation's "btnOpenAddUser" action.
        /// </summary>
        void UserManage_Query_UIOpenUserEdit(object sender, ZalveZa.SBBase.Presentation.UIOpenUserEditEventArgs e)
        {
            ((ZalveZa.SBBase.Presentation.UserQuery_Presentation)((UserQuery)this.Page_User).QueryPresentation).PerformAction("btnOpenAddUser");
        }

        void UserManage_Query_UIOpenUserGroupEdit(object sender, ZalveZa.SBBase.Presentation.UIOpenUserGroupEditEventArgs e)
        {
            ((ZalveZa.SBBase.Presentation.UserGroupQuery_Presentation)((UserGroupQuery)this.Page_UserGroup).QueryPresentation).PerformAction("btnOpenAdd");
        }

        #endregion
        #region Page
        void UserManage_Query_UIReady(object sender, ZalveZa.BaseType.UIReadyEventArgs e)
        {
            // The user sub-page is requested before this page reports itself ready to its own
            // listeners.
            LoadUserPage();
            this.OnPageReady(e);
        }

        void UserManage_Query_UIClose(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The presentation receives a fresh button adapter over tsCommand and is told to show a
        /// close button.
        /// </summary>
        void UserManage_Query_UIOpenButton(object sender, ZalveZa.Presentation.UIOpenButtonEventArgs e)
        {
            e.ButtonAdapter = OnGetAdapterButton();
            e.ShowCloseButton = true;
        }

        void LoadUserPage()
        {
            // These three strings are the URL parameters RequestPage uses to resolve the user
            // sub-page.
            string[] _xmlPaths = new string[] { Convert.ToString(212), "_BizObjID", Convert.ToString(10) };
            this.Page_User = (ZalveZa.IUI.IPageApp)ZalveZa.BaseType.RequestPage.GetPageByURLParams(_xmlPaths);
            // Handlers are attached before PreShowPage, so a ready or close notification raised
            // during it is not missed.
            this.Page_User.PageReady += new ZalveZa.BaseType.UIReadyEventHandler(Page_User_PageReady);
            this.Page_User.SWClosePage += new EventHandler(Page_User_Close);
            this.Page_User.PreShowPage();
        }

        void Page_User_PageReady(object sender, ZalveZa.BaseType.UIReadyEventArgs e)
        {
            // The sender is the sub-page's own control, which is docked to fill pnlUser and
            // brought to the front.
            Control ctrl = (Control)sender;
            ctrl.Dock = DockStyle.Fill;
            this.pnlUser.Controls.Add(ctrl);
            ctrl.BringToFront();
            ctrl.Visible = true;
            ((ZalveZa.SBBase.Adapter.UserQuery_Result)((ZalveZa.SBBase.Presentation.UserQuery_Presentation)((UserQuery)this.Page_User).QueryPresentation).AdapterResult).UIGetSelectedObject += new ZalveZa.SBBase.Presentation.UIGetSelectedObjectEventHandler(UserManage_Query_UIGetSelectedObject);
        }
        /// <summary>
        /// Closing the user sub-page currently triggers no action on this page.
        /// </summary>
        void Page_User_Close(object sender, EventArgs e)
        {
        }

        void UserManage_Query_UISetPageTitle(object sender, string e)
        {
            // The title is set to an empty string whatever text the event supplies.
            this.PageTitle = "";
        }
        #endregion


        void UserManage_Query_UIGetSelectedObject(object sender, ZalveZa.SBBase.Presentation.UIGetSelectedObjectEventArgs e)
        {
            // Stores the reported selection so the refresh and validate handlers can act on it
            // later.
            _userManageQuery.SelectedObject = e.SelectedObject;
            _userManageQuery.SelectedObjectName = e.SelectedObjectName;
            _userManageQuery.SelectedObjectID = e.SelectedObjectID;
            // When a group is selected, the user list is reloaded so it follows the chosen group.
            if (e.SelectedObject == "UserGroup")
            {
                ((ZalveZa.SBBase.Presentation.UserQuery_Presentation)((UserQuery)this.Page_User).QueryPresentation).QueryUsers();
            }
        }

        #region Search
        private void txtUserGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                // TrimEnd with an empty array removes trailing whitespace; ToLower makes the match
                // case-insensitive, so "Admins  " becomes "admins".
                string _text = this.txtUserGroup.Text.TrimEnd(new char[0]).ToLower();
                // Text that is empty after trimming does nothing and leaves the key unhandled.
                if (_text != "")
                {
                    ((ZalveZa.SBBase.Adapter.UserGroupQuery_Result)((UserGroupQuery)this.Page_UserGroup).QueryPresentation.AdapterResult).ValidateQ2(_text);
                    ((ZalveZa.SBBase.Adapter.UserQuery_Result)((UserQuery)this.Page_User).QueryPresentation.AdapterResult).RefreshQ1();
                    // Marking Enter as handled keeps the TextBox from processing the key further
                    // after the search has run.
                    e.Handled = true;
                }
            }
        }

        private void txtUser_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                // Mirrors the group box: the trimmed, lowercased text goes to the user adapter,
                // then the group list is searched again.
                string _text = this.txtUser.Text.TrimEnd(new char[0]).ToLower();
                if (_text != "")
                {
                    ((ZalveZa.SBBase.Adapter.UserQuery_Result)((UserQuery)this.Page_User).QueryPresentation.AdapterResult).ValidateQ1(_text);
                    ((ZalveZa.SBBase.Adapter.UserGroupQuery_Result)((UserGroupQuery)this.Page_UserGroup).QueryPresentation.AdapterResult).SearchQ2();
                    e.Handled = true;
                }
            }
        }

        #endregion
        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is disposed here; everything else is left to
            // the base page.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fill panels are added before the edge-docked ones, because WinForms docks later-added
        /// controls first and the Fill control takes whatever space remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.tsCommand = new ZalveZa.Controls.ERPToolStrip();
            this.pnlUserManage = new System.Windows.Forms.Panel();
            this.pnlUser = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtUserGroup = new System.Windows.Forms.TextBox();
            this.lblUserGroup = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.pnlUserManage.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsCommand
            // 
            this.tsCommand.AutoSize = false;
            this.tsCommand.Location = new System.Drawing.Point(0, 0);
            this.tsCommand.Name = "tsCommand";
            this.tsCommand.Size = new System.Drawing.Size(814, 40);
            this.tsCommand.TabIndex = 3;
            this.tsCommand.Text = "";
            // 
            // pnlUserManage
            // 
            this.pnlUserManage.Controls.Add(this.pnlUser);
            this.pnlUserManage.Controls.Add(this.splitter1);
            this.pnlUserManage.Controls.Add(this.panel1);
            this.pnlUserManage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUserManage.Location = new System.Drawing.Point(0, 40);
            this.pnlUserManage.Name = "pnlUserManage";
            this.pnlUserManage.Size = new System.Drawing.Size(814, 586);
            this.pnlUserManage.TabIndex = 12;
            // 
            // pnlUser
            // 
            this.pnlUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUser.Location = new System.Drawing.Point(0, 36);
            this.pnlUser.Name = "pnlUser";
            this.pnlUser.Size = new System.Drawing.Size(814, 547);
            this.pnlUser.TabIndex = 13;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 583);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(814, 3);
            this.splitter1.TabIndex = 18;
            this.splitter1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtUserGroup);
            this.panel1.Controls.Add(this.lblUserGroup);
            this.panel1.Controls.Add(this.txtUser);
            this.panel1.Controls.Add(this.lblUser);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(814, 36);
            this.panel1.TabIndex = 17;
            // 
            // txtUserGroup
            // 
            this.txtUserGroup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUserGroup.Location = new System.Drawing.Point(375, 9);
            this.txtUserGroup.Name = "txtUserGroup";
            this.txtUserGroup.Size = new System.Drawing.Size(160, 21);
            this.txtUserGroup.TabIndex = 3;
            this.txtUserGroup.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUserGroup_KeyPress);
            // 
            // lblUserGroup
            // 
            this.lblUserGroup.AutoSize = true;
            this.lblUserGroup.Location = new System.Drawing.Point(302, 12);
            this.lblUserGroup.Name = "lblUserGroup";
            this.lblUserGroup.Size = new System.Drawing.Size(65, 12);
            this.lblUserGroup.TabIndex = 2;
            this.lblUserGroup.Text = "";
            // 
            // txtUser
            // 
            this.txtUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUser.Location = new System.Drawing.Point(76, 9);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(160, 21);
            this.txtUser.TabIndex = 1;
            this.txtUser.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUser_KeyPress);
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(11, 12);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(53, 12);
            this.lblUser.TabIndex = 0;
            this.lblUser.Text = "";
            // 
            // UserManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlUserManage);
            this.Controls.Add(this.tsCommand);
            this.Name = "UserManage";
            this.Size = new System.Drawing.Size(814, 626);
            this.pnlUserManage.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
