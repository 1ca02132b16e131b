/*
 * Edits a user record on a WinForms page with two tabs: user details, password and activation on
 * the first, and two user-group list boxes with move buttons on the second. When page parameters
 * are given, the constructor builds a User_Edit presentation object and subscribes to its events.
 * The presentation then asks the page for field and button adapters, raises ready and title
 * events, and decides when the page really closes. PreShowPage must run after construction so the
 * presentation can open the record from the parameters. Group moves and Enter-key lookups are
 * passed on to the User_Field adapter that the presentation holds.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ZalveZa.AppConfig;

using ZalveZa.Controls;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.Helper;

namespace ZalveZa.SBBase
{
    public class UserDefine : UIPageBase
    {
        /// <summary>
        /// 编辑层
        /// </summary>
        private PresentationEdit editPresentation;
        /// <summary>
        /// Parameters passed to the constructor; when they are null, no presentation object is
        /// created.
        /// </summary>
        private StringDict myPageParms;


        #region 控件
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tpUser;
        private System.Windows.Forms.TabPage tpUserGroup;
        private ZalveZa.Controls.ERPButton btnSave;
        private ZalveZa.Controls.ERPButton btnClose;
        private System.Windows.Forms.GroupBox gbUser;
        private ERPButton btnEmployee;
        private GroupBox gbPassword;
        private ListBox lstRight;
        private ListBox lstLeft;
        private Panel pnlLocRight;
        private Panel pnlLocLeft;
        private Panel pnlActive;
        private Button btnToRight;
        private Button btnToLeft;
        private TextBox txtLocLeft;
        private Label label3;
        private TextBox txtLocRight;
        private Label label4;
        private ERPButton btnSaveSnd;
        private GroupBox gbPermission;
        private GroupBox groupBox1;
        private GroupBox groupBox2;


        #endregion

        public UserDefine()
            : this( null )
        {
        }

        #region public UserDefine(StringDict pageParms)
        /// <summary>
        /// 
        /// </summary>
        /// <param name="pageParms"></param>
        public UserDefine( StringDict pageParms )
        {
            // 该调用是设计器所必需的。
            InitializeComponent();

            this.DialogSizeAuto = true;

            myPageParms = pageParms;

            #region 表示层初始化

            //表示层
            if ( this.myPageParms != null )
            {
                // The presentation gets the page's Controls collection along with the parameters,
                // and the handlers below connect its events back to this page.
                editPresentation = new ZalveZa.SBBase.Presentation.User_Edit( this.myPageParms, this.Controls );

                //打开界面
                editPresentation.UIOpenField += new UIOpenFieldEventHandler( PresentationEdit_UIOpenField );
                //打开按钮
                editPresentation.UIOpenButton += new UIOpenButtonEventHandler( PresentationEdit_UIOpenButton );
                //界面关闭
                editPresentation.UIClose += new EventHandler( PresentationEdit_UIClose );

                //界面就绪
                editPresentation.UIReady += new UIReadyEventHandler( editPresentation_UIReady );

                //页面需要更新标题
                editPresentation.UISetPageTitle += new UISetPageTitleEventHandler( this.editPresentation_UISetPageTitle );
            }

            if ( AppConfig.Settings.AllowDevConfig )
            {
                //配置菜单
                editPresentation.CreateDevConfigMenu( this, this.tabMain );
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// The presentation raises this event whenever the page title should change.
        /// </summary>
        private void editPresentation_UISetPageTitle( object sender, string newTitle )
        {
            this.PageTitle = newTitle;
        }

        #region public override void PreShowPage()
        public override void PreShowPage()
        {
            // The base runs first, then the presentation opens the record described by the
            // constructor parameters, so the page must have been built with non-null parameters.
            base.PreShowPage();

            //打开页面参数
            this.editPresentation.OpenByParms();
        }
        #endregion


        void editPresentation_UIReady( object sender, UIReadyEventArgs e )
        {
            // Passes the presentation's readiness on as this page's own ready notification, with
            // the same arguments.
            this.OnPageReady( e );
        }
        #region Presentation控制
        /// <summary>
        /// 打开页面时打开字段
        /// </summary>
        void PresentationEdit_UIOpenField( object sender, UIOpenFieldEventArgs e )
        {
            // The move and locate handlers below cast AdapterField back to User_Field, so the
            // adapter created here must stay that type. With another type, the as-cast yields null
            // and those calls fail.
            e.FieldAdapter = new Adapter.User_Field( //用户相关
                this.gbUser,            //工作组框
                this.gbPassword,        //密码设置框
                this.gbPermission,      //对页面权限的管理
                this.pnlActive,
                this.lstLeft,
                this.lstRight );
        }

        private void PresentationEdit_UIOpenButton( object sender, UIOpenButtonEventArgs e )
        {
            // The employee button is passed to the adapter and is also enabled directly on the
            // next lines.
            e.ButtonAdapter = new Adapter.User_Button( 
                btnSave,
                btnSaveSnd,     //另存
                btnClose,
                btnEmployee );

            e.ShowCloseButton = true;
            this.btnEmployee.Enabled = true;
        }

        #endregion

        #region 关闭管理
        /// <summary>
        /// 关闭之前
        /// </summary>
        public override void Close()
        {
            // Does not close directly: base.Close runs only when the presentation raises UIClose,
            // so the presentation decides whether and when the page actually closes.
            this.editPresentation.CloseUIPage();
        }

        #region PresentationEdit_UIClose( object sender, EventArgs e )
        private void PresentationEdit_UIClose( object sender, EventArgs e )
        {
            // The real close, reached only through the presentation's UIClose event.
            base.Close();
        }
        #endregion
        #endregion

        #region 表示层的公开
        /// <summary>
        /// 编辑层的公开
        /// </summary>
        public PresentationEdit EditPresentation
        {
            get { return editPresentation; }
        }
        /// <summary>
        /// 可以返回本页面数据是否为脏
        /// </summary>
        public override bool IsDataDirty
        {
            get
            {
                // Without a presentation, the base rule for dirty data applies; otherwise the
                // presentation's answer is used.
                if ( editPresentation == null )
                {
                    return base.IsDataDirty;
                }
                else
                {
                    return editPresentation.IsDataDirty;
                }
            }
        }
        #endregion

        private void btnToRight_Click( object sender, EventArgs e )
        {
            try
            {
                (this.editPresentation.AdapterField as Adapter.User_Field).btnRMove_Click();
            }
            catch ( Exception err )
            {
                // Errors from a move go to WinFunction.DealWithError instead of escaping into the
                // WinForms event loop.
                WinFunction.DealWithError( err );
            }
        }

        private void btnToLeft_Click( object sender, EventArgs e )
        {
            try
            {
                (this.editPresentation.AdapterField as Adapter.User_Field).btnLMove_Click();
            }
            catch ( Exception err )
            {
                WinFunction.DealWithError( err );
            }
        }

        private void txtLocLeft_KeyPress( object sender, KeyPressEventArgs e )
        {
            string tmpVal;
            // Only Enter starts a lookup; every other key passes through untouched.
            if ( e.KeyChar != '\r' )
            {
                return;
            }
            // Trailing spaces are trimmed and the text is lowercased, so "Admin  " becomes
            // "admin"; leading spaces are kept. An empty result does no lookup and leaves the key
            // unhandled.
            tmpVal = ( this.txtLocLeft.Text.TrimEnd() ).ToLower();

            if ( (string)tmpVal != "" )
            {
                (this.editPresentation.AdapterField as Adapter.User_Field).GotoLeftSelectedUserGroup( tmpVal );
                // Marking the key handled stops the text box from processing the Enter any
                // further.
                e.Handled = true;
            }

        }

        private void txtLocRight_KeyPress( object sender, KeyPressEventArgs e )
        {
            string tmpVal;
            if ( e.KeyChar != '\r' )
            {
                return;
            }

            // Same rule as the left box: trim the end, lowercase, and skip empty text; the lookup
            // is made in the right list.
            tmpVal = ( this.txtLocRight.Text.TrimEnd() ).ToLower();
            if ( (string)tmpVal != "" )
            {
                //设置位置
                (this.editPresentation.AdapterField as Adapter.User_Field).GotoRightSelectedUserGroup( tmpVal );
                e.Handled = true;
            }
        }

        protected override void Dispose( bool disposing )
        {
            // Disposes the designer's component container when disposing, then lets the base
            // release the rest.
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Lays out the page: tpUser holds the user, password and hidden permission boxes plus the
        /// activation panel. tpUserGroup holds the two list groups with their locate boxes and the
        /// move buttons between them. The save, save-as and close buttons sit below the tab
        /// control. The only event handlers wired here are for the move buttons and the locate text
        /// boxes.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tpUser = new System.Windows.Forms.TabPage();
            this.gbUser = new System.Windows.Forms.GroupBox();
            this.btnEmployee = new ZalveZa.Controls.ERPButton();
            this.gbPassword = new System.Windows.Forms.GroupBox();
            this.gbPermission = new System.Windows.Forms.GroupBox();
            this.pnlActive = new System.Windows.Forms.Panel();
            this.txtLocRight = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lstRight = new System.Windows.Forms.ListBox();
            this.btnToRight = new System.Windows.Forms.Button();
            this.btnToLeft = new System.Windows.Forms.Button();
            this.pnlLocLeft = new System.Windows.Forms.Panel();
            this.txtLocLeft = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lstLeft = new System.Windows.Forms.ListBox();
            this.pnlLocRight = new System.Windows.Forms.Panel();
            this.tpUserGroup = new System.Windows.Forms.TabPage();
            this.btnSave = new ZalveZa.Controls.ERPButton();
            this.btnClose = new ZalveZa.Controls.ERPButton();
            this.btnSaveSnd = new ZalveZa.Controls.ERPButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tabMain.SuspendLayout();
            this.tpUser.SuspendLayout();
            this.gbUser.SuspendLayout();
            this.tpUserGroup.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.pnlLocRight.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlLocLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add( this.tpUser );
            this.tabMain.Controls.Add( this.tpUserGroup );
            this.tabMain.Location = new System.Drawing.Point( 8, 10 );
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size( 542, 382 );
            this.tabMain.TabIndex = 0;
            // 
            // tpUser
            // 
            this.tpUser.Controls.Add( this.pnlActive );
            this.tpUser.Controls.Add( this.gbPermission );
            this.tpUser.Controls.Add( this.gbPassword );
            this.tpUser.Controls.Add( this.gbUser );
            this.tpUser.Location = new System.Drawing.Point( 4, 21 );
            this.tpUser.Name = "tpUser";
            this.tpUser.Padding = new System.Windows.Forms.Padding( 3 );
            this.tpUser.Size = new System.Drawing.Size( 534, 357 );
            this.tpUser.TabIndex = 0;
            this.tpUser.Text = "";
            this.tpUser.UseVisualStyleBackColor = true;
            // 
            // gbUser
            // 
            this.gbUser.Controls.Add( this.btnEmployee );
            this.gbUser.Location = new System.Drawing.Point( 15, 4 );
            this.gbUser.Name = "gbUser";
            this.gbUser.Size = new System.Drawing.Size( 502, 121 );
            this.gbUser.TabIndex = 0;
            this.gbUser.TabStop = false;
            // 
            // btnEmployee
            // 
            this.btnEmployee.Checked = true;
            this.btnEmployee.Location = new System.Drawing.Point( 395, 65 );
            this.btnEmployee.Name = "btnEmployee";
            this.btnEmployee.Size = new System.Drawing.Size( 91, 23 );
            this.btnEmployee.TabIndex = 3;
            this.btnEmployee.Text = "";
            this.btnEmployee.UseVisualStyleBackColor = true;
            // 
            // gbPassword
            // 
            this.gbPassword.Location = new System.Drawing.Point( 15, 131 );
            this.gbPassword.Name = "gbPassword";
            this.gbPassword.Size = new System.Drawing.Size( 502, 78 );
            this.gbPassword.TabIndex = 1;
            this.gbPassword.TabStop = false;
            // 
            // gbPermission
            // 
            this.gbPermission.Location = new System.Drawing.Point( 15, 249 );
            this.gbPermission.Name = "gbPermission";
            this.gbPermission.Size = new System.Drawing.Size( 502, 58 );
            this.gbPermission.TabIndex = 1;
            this.gbPermission.TabStop = false;
            this.gbPermission.Text = "权限";
            this.gbPermission.Visible = false;
            // 
            // pnlActive
            // 
            this.pnlActive.Location = new System.Drawing.Point( 15, 215 );
            this.pnlActive.Name = "pnlActive";
            this.pnlActive.Size = new System.Drawing.Size( 212, 28 );
            this.pnlActive.TabIndex = 4;
            // 
            // txtLocRight
            // 
            this.txtLocRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLocRight.Location = new System.Drawing.Point( 53, 3 );
            this.txtLocRight.Name = "txtLocRight";
            this.txtLocRight.Size = new System.Drawing.Size( 140, 21 );
            this.txtLocRight.TabIndex = 5;
            this.txtLocRight.KeyPress += new KeyPressEventHandler( this.txtLocRight_KeyPress );
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point( 3, 7 );
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size( 29, 12 );
            this.label4.TabIndex = 4;
            this.label4.Text = "定位";
            // 
            // lstRight
            // 
            this.lstRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstRight.FormattingEnabled = true;
            this.lstRight.ItemHeight = 12;
            this.lstRight.Location = new System.Drawing.Point( 10, 56 );
            this.lstRight.Name = "lstRight";
            this.lstRight.Size = new System.Drawing.Size( 193, 242 );
            this.lstRight.TabIndex = 3;
            // 
            // btnToRight
            // 
            this.btnToRight.Location = new System.Drawing.Point( 231, 186 );
            this.btnToRight.Name = "btnToRight";
            this.btnToRight.Size = new System.Drawing.Size( 72, 23 );
            this.btnToRight.TabIndex = 5;
            this.btnToRight.Text = "";
            this.btnToRight.UseVisualStyleBackColor = true;
            this.btnToRight.Click += new EventHandler( this.btnToRight_Click );
            // 
            // btnToLeft
            // 
            this.btnToLeft.Location = new System.Drawing.Point( 231, 136 );
            this.btnToLeft.Name = "btnToLeft";
            this.btnToLeft.Size = new System.Drawing.Size( 72, 23 );
            this.btnToLeft.TabIndex = 4;
            this.btnToLeft.Text = "";
            this.btnToLeft.UseVisualStyleBackColor = true;
            this.btnToLeft.Click += new EventHandler( this.btnToLeft_Click );
            // 
            // pnlLocLeft
            // 
            this.pnlLocLeft.Controls.Add( this.txtLocLeft );
            this.pnlLocLeft.Controls.Add( this.label3 );
            this.pnlLocLeft.Location = new System.Drawing.Point( 14, 22 );
            this.pnlLocLeft.Name = "pnlLocLeft";
            this.pnlLocLeft.Size = new System.Drawing.Size( 197, 28 );
            this.pnlLocLeft.TabIndex = 7;
            // 
            // txtLocLeft
            // 
            this.txtLocLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLocLeft.Location = new System.Drawing.Point( 53, 3 );
            this.txtLocLeft.Name = "txtLocLeft";
            this.txtLocLeft.Size = new System.Drawing.Size( 140, 21 );
            this.txtLocLeft.TabIndex = 3;
            this.txtLocLeft.KeyPress += new KeyPressEventHandler( this.txtLocLeft_KeyPress );
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point( 3, 7 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 29, 12 );
            this.label3.TabIndex = 2;
            this.label3.Text = "定位";
            // 
            // lstLeft
            // 
            this.lstLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstLeft.FormattingEnabled = true;
            this.lstLeft.ItemHeight = 12;
            this.lstLeft.Location = new System.Drawing.Point( 14, 56 );
            this.lstLeft.Name = "lstLeft";
            this.lstLeft.Size = new System.Drawing.Size( 193, 242 );
            this.lstLeft.TabIndex = 2;
            // 
            // pnlLocRight
            // 
            this.pnlLocRight.Controls.Add( this.txtLocRight );
            this.pnlLocRight.Controls.Add( this.label4 );
            this.pnlLocRight.Location = new System.Drawing.Point( 10, 22 );
            this.pnlLocRight.Name = "pnlLocRight";
            this.pnlLocRight.Size = new System.Drawing.Size( 197, 28 );
            this.pnlLocRight.TabIndex = 6;
            // 
            // tpUserGroup
            // 
            this.tpUserGroup.Controls.Add( this.groupBox2 );
            this.tpUserGroup.Controls.Add( this.groupBox1 );
            this.tpUserGroup.Controls.Add( this.btnToRight );
            this.tpUserGroup.Controls.Add( this.btnToLeft );
            this.tpUserGroup.Location = new System.Drawing.Point( 4, 21 );
            this.tpUserGroup.Name = "tpUserGroup";
            this.tpUserGroup.Padding = new System.Windows.Forms.Padding( 3 );
            this.tpUserGroup.Size = new System.Drawing.Size( 534, 357 );
            this.tpUserGroup.TabIndex = 1;
            this.tpUserGroup.Text = "";
            this.tpUserGroup.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Checked = true;
            this.btnSave.Location = new System.Drawing.Point( 350, 403 );
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size( 81, 23 );
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "保存&&关闭";
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Checked = true;
            this.btnClose.Location = new System.Drawing.Point( 448, 403 );
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size( 81, 23 );
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnSaveSnd
            // 
            this.btnSaveSnd.Checked = true;
            this.btnSaveSnd.Location = new System.Drawing.Point( 343, 403 );
            this.btnSaveSnd.Name = "btnSaveSnd";
            this.btnSaveSnd.Size = new System.Drawing.Size( 81, 23 );
            this.btnSaveSnd.TabIndex = 3;
            this.btnSaveSnd.Text = "另存";
            this.btnSaveSnd.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add( this.pnlLocLeft );
            this.groupBox1.Controls.Add( this.lstLeft );
            this.groupBox1.Location = new System.Drawing.Point( 7, 9 );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size( 217, 306 );
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add( this.pnlLocRight );
            this.groupBox2.Controls.Add( this.lstRight );
            this.groupBox2.Location = new System.Drawing.Point( 310, 9 );
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size( 217, 306 );
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "";
            // 
            // UserDefine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.btnSaveSnd );
            this.Controls.Add( this.btnClose );
            this.Controls.Add( this.btnSave );
            this.Controls.Add( this.tabMain );
            this.Name = "UserDefine";
            this.Size = new System.Drawing.Size( 559, 443 );
            this.tabMain.ResumeLayout( false );
            this.tpUser.ResumeLayout( false );
            this.gbUser.ResumeLayout( false );
            this.tpUserGroup.ResumeLayout( false );
            this.groupBox2.ResumeLayout( false );
            this.pnlLocRight.ResumeLayout( false );
            this.pnlLocRight.PerformLayout();
            this.groupBox1.ResumeLayout( false );
            this.pnlLocLeft.ResumeLayout( false );
            this.pnlLocLeft.PerformLayout();
            this.ResumeLayout( false );

        }
    }
}
