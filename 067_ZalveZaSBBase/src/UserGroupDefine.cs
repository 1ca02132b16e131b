/*
 * Defines a WinForms page for editing a user group's membership, with a header panel and two list
 * boxes: users in the group on the left and users outside it on the right. When page parameters
 * are given, the constructor builds a UserGroup_Edit presentation object and subscribes to its
 * events. Through those events the page hands back a field adapter for the panel and lists, a
 * button adapter for the save and cancel buttons, the page title and the ready signal. PreShowPage
 * starts loading through OpenByParms. The move buttons and locate boxes forward to the field
 * adapter that the edit object holds, and closing runs through the edit object's CloseUIPage
 * before the base Close.
 */
using System;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.UIBase;
using ZalveZa.Presentation;
using ZalveZa.AppConfig;
using ZalveZa.Controls;
using ZalveZa.SBBase.Adapter;
using ZalveZa.SBBase.Presentation;

namespace ZalveZa.SBBase
{
    /// <summary>
    /// UserGroupDefine
    /// </summary>
    public class UserGroupDefine : UIPageBase
    {
        #region Field
        /// <summary>
        /// Presentation object that drives loading, dirty tracking and closing. It stays null when
        /// the page is built with null parameters, and every member except IsDataDirty uses it
        /// without a check, so they need a page built with parameters.
        /// </summary>
        private PresentationEdit _perEdit;
        /// <summary>
        /// Page parameters kept as given; here they are only tested for null and passed to the edit
        /// object.
        /// </summary>
        private StringDict _pageParms;
        private System.ComponentModel.IContainer components;
        private GroupBox gbPosition;
        private Panel pnlLocRight;
        private TextBox txtLocRight;
        private Label label3;
        private Panel pnlLocLeft;
        private TextBox txtLocLeft;
        private Label label4;
        private Button btnToLeft;
        private Button btnToRight;
        private ListBox lstRight;
        private ListBox lstLeft;
        private Label label2;
        private Label label1;
        private ERPButton btnClose;
        private ERPButton btnSaveSnd;
        private ERPButton btnSave;
        private Panel pnlUserGroup;
        #endregion Field

        #region Init

        /// <summary>
        /// UserGroupDefine
        /// </summary>
        public UserGroupDefine() : this( null )
        {
            //
            //Q:为什么会规定该构造函数?
            //A:该构造函数用于WinForm设计器、jitting、反射等环境。
            //
        }

        /// <summary>
        /// UserGroupDefine
        /// </summary>
        /// <param name="pageParms">页面参数集合</param>
        public UserGroupDefine( StringDict pageParms ) : base( false )
        {
            //WinForm Designer Support
            InitializeComponent();

            //自动调整对话框大小
            this.DialogSizeAuto = true;

            //设置内部参数
            _pageParms = pageParms;

            // With null parameters, as from the parameterless constructor, no edit object is
            // created and no handlers are attached.
            if ( _pageParms != null )
            {
                //
                //创建UI类
                //
                _perEdit = new UserGroup_Edit( pageParms, this.Controls );

                //界面就绪
                _perEdit.UIReady += new UIReadyEventHandler( OnUIReady );

                _perEdit.UIClose += new EventHandler( _perEdit_UIClose );

                //针对域的初始化事件
                _perEdit.UIOpenField += new UIOpenFieldEventHandler( OnUIOpenField );

                //针对按钮的初始化事件
                _perEdit.UIOpenButton += new UIOpenButtonEventHandler( OnUIOpenButton );

                //设置页面标题
                _perEdit.UISetPageTitle += new UISetPageTitleEventHandler( OnSetPageTitle );
            }

            //Show Dev Menu
            if ( _perEdit != null && Settings.AllowDevConfig )
            {
                // The developer configuration menu is added only when an edit object exists and
                // settings allow it.
                _perEdit.CreateDevConfigMenu( new Control[] { this } );
            }

        }

        /// <summary>
        /// 设置页面标题事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSetPageTitle( object sender, string e )
        {
            PageTitle = e;
        }

        #endregion

        #region Window Function

        /// <summary>
        /// 显示页面前事件
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            // Base pre-show work runs first, then the edit object loads from the page parameters;
            // this throws if the page was built without parameters.
            _perEdit.OpenByParms();
        }

        /// <summary>
        /// 界面就绪
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUIReady( object sender, UIReadyEventArgs e )
        {
            //调用基类方法
            base.OnPageReady( e );
        }

        /// <summary>
        /// 页面域事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUIOpenField( object sender, UIOpenFieldEventArgs e )
        {
            // The move and locate handlers below cast AdapterField back to UserGroup_Field, so the
            // adapter created here must keep that type or those casts throw InvalidCastException.
            e.FieldAdapter = new UserGroup_Field( this.pnlUserGroup, this.gbPosition, this.lstLeft, this.lstRight );
        }

        /// <summary>
        /// 页面按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUIOpenButton( object sender, UIOpenButtonEventArgs e )
        {
            // Both save buttons and the cancel button go to the adapter, which decides how they
            // act; ShowCloseButton keeps the close button visible.
            e.ButtonAdapter = new UserGroup_Button( btnSave, btnSaveSnd, btnClose );
            e.ShowCloseButton = true;
        }

        /// <summary>
        /// 关闭并释放窗体Close And Release From
        /// </summary>
        public override void Close()
        {
            // Closing goes through the edit object instead of the base class. _perEdit raises
            // UIClose, whose handler closes the page by the base Close.
            _perEdit.CloseUIPage();
        }


        /// <summary>
        /// Get PresentationEdit
        /// </summary>
        public PresentationEdit EditPresentation
        {
            get
            {
                return _perEdit;
            }
        }

        /// <summary>
        /// 窗体包含未保存数据(True)，阻止弹出菜单
        /// </summary>
        public override bool IsDataDirty
        {
            get
            {
                // The null check lets a page built without parameters report the base dirty state
                // instead of failing.
                if ( _perEdit == null )
                    return base.IsDataDirty;

                return _perEdit.IsDataDirty;
            }
        }

        /// <summary>
        /// 窗口关闭时触发的事件
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        private void _perEdit_UIClose( object sender, EventArgs e )
        {
            // The base Close closes the page: the override above would only ask the edit object again.
            base.Close();
        }

        /// <summary>
        /// 向左增加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToLeft_Click( object sender, EventArgs e )
        {
            // Errors from moving users are reported through DealWithError rather than escaping the
            // click handler.
            try
            {
                ( (UserGroup_Field)_perEdit.AdapterField ).DobtnRemove();
            }
            catch ( Exception exc )
            {
                WinFunction.DealWithError( exc );
            }

        }

        /// <summary>
        /// 向右删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToRight_Click( object sender, EventArgs e )
        {
            // Same error handling as the left move button, but this button calls the adapter's add
            // operation.
            try
            {
                ( (UserGroup_Field)_perEdit.AdapterField ).DobtnAdd();
            }
            catch ( Exception exc )
            {
                WinFunction.DealWithError( exc );
            }
        }

        /// <summary>
        /// 左定位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtLocLeft_KeyPress( object sender, System.Windows.Forms.KeyPressEventArgs e )
        {
            string str = string.Empty;
            if ( e.KeyChar == '\r' )
            {
                // TrimEnd with an empty array removes trailing whitespace only, then the text is
                // lowercased. For example, " Ab \t" becomes " ab", and its leading space is kept.
                str = txtLocLeft.Text.TrimEnd( new char[] { } ).ToLower();
                // Empty or whitespace-only text does nothing and leaves the Enter key unhandled.
                if ( str != "" )
                {
                    ( (UserGroup_Field)_perEdit.AdapterField ).GotoLeftSelectedUser( str );
                    // Marking the key handled stops the text box from processing the Enter
                    // character further.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// 右定位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtLocRight_KeyPress( object sender, System.Windows.Forms.KeyPressEventArgs e )
        {
            string str = string.Empty;
            if ( e.KeyChar == '\r' )
            {
                // Same rule as the left box: trailing whitespace trimmed and text lowercased, then
                // the search runs against the right list.
                str = txtLocRight.Text.TrimEnd( new char[] { } ).ToLower();
                if ( str != "" )
                {
                    ( (UserGroup_Field)_perEdit.AdapterField ).GotoRightSelectedUser( str );
                    e.Handled = true;
                }
            }
        }

        protected override void Dispose( bool disposing )
        {
            // The components container is disposed only when disposing and when it exists; the
            // base dispose runs in every case.
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion


        #region Component Designer generated code
        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.gbPosition = new System.Windows.Forms.GroupBox();
            this.pnlLocLeft = new System.Windows.Forms.Panel();
            this.txtLocLeft = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlLocRight = new System.Windows.Forms.Panel();
            this.txtLocRight = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnToRight = new System.Windows.Forms.Button();
            this.btnToLeft = new System.Windows.Forms.Button();
            this.lstRight = new System.Windows.Forms.ListBox();
            this.lstLeft = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnClose = new ZalveZa.Controls.ERPButton();
            this.btnSaveSnd = new ZalveZa.Controls.ERPButton();
            this.btnSave = new ZalveZa.Controls.ERPButton();
            this.pnlUserGroup = new System.Windows.Forms.Panel();
            this.gbPosition.SuspendLayout();
            this.pnlLocLeft.SuspendLayout();
            this.pnlLocRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbPosition
            // 
            this.gbPosition.Controls.Add( this.pnlLocLeft );
            this.gbPosition.Controls.Add( this.pnlLocRight );
            this.gbPosition.Controls.Add( this.btnToRight );
            this.gbPosition.Controls.Add( this.btnToLeft );
            this.gbPosition.Controls.Add( this.lstRight );
            this.gbPosition.Controls.Add( this.lstLeft );
            this.gbPosition.Controls.Add( this.label2 );
            this.gbPosition.Controls.Add( this.label1 );
            this.gbPosition.Location = new System.Drawing.Point( 3, 75 );
            this.gbPosition.Name = "gbUser";
            this.gbPosition.Size = new System.Drawing.Size( 553, 335 );
            this.gbPosition.TabIndex = 0;
            this.gbPosition.TabStop = false;
            this.gbPosition.Text = "用户成员";
            // 
            // pnlLocLeft
            // 
            this.pnlLocLeft.Controls.Add( this.txtLocLeft );
            this.pnlLocLeft.Controls.Add( this.label3 );
            this.pnlLocLeft.Location = new System.Drawing.Point( 23, 37 );
            this.pnlLocLeft.Name = "pnlLocLeft";
            this.pnlLocLeft.Size = new System.Drawing.Size( 203, 28 );
            this.pnlLocLeft.TabIndex = 15;
            // 
            // txtLocLeft
            // 
            this.txtLocLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLocLeft.Location = new System.Drawing.Point( 53, 3 );
            this.txtLocLeft.Name = "txtLocLeft";
            this.txtLocLeft.Size = new System.Drawing.Size( 150, 21 );
            this.txtLocLeft.TabIndex = 3;
            this.txtLocLeft.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.txtLocLeft_KeyPress );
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
            // pnlLocRight
            // 
            this.pnlLocRight.Controls.Add( this.txtLocRight );
            this.pnlLocRight.Controls.Add( this.label4 );
            this.pnlLocRight.Location = new System.Drawing.Point( 327, 37 );
            this.pnlLocRight.Name = "pnlLocRight";
            this.pnlLocRight.Size = new System.Drawing.Size( 203, 28 );
            this.pnlLocRight.TabIndex = 14;
            // 
            // txtLocRight
            // 
            this.txtLocRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLocRight.Location = new System.Drawing.Point( 53, 3 );
            this.txtLocRight.Name = "txtLocRight";
            this.txtLocRight.Size = new System.Drawing.Size( 150, 21 );
            this.txtLocRight.TabIndex = 5;
            this.txtLocRight.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.txtLocRight_KeyPress );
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
            // btnToRight
            // 
            this.btnToRight.Location = new System.Drawing.Point( 239, 196 );
            this.btnToRight.Name = "btnToRight";
            this.btnToRight.Size = new System.Drawing.Size( 75, 23 );
            this.btnToRight.TabIndex = 13;
            this.btnToRight.Text = "删除(&D)->";
            this.btnToRight.UseVisualStyleBackColor = true;
            this.btnToRight.Click += new System.EventHandler( this.btnToRight_Click );
            // 
            // btnToLeft
            // 
            this.btnToLeft.Location = new System.Drawing.Point( 239, 146 );
            this.btnToLeft.Name = "btnToLeft";
            this.btnToLeft.Size = new System.Drawing.Size( 75, 23 );
            this.btnToLeft.TabIndex = 12;
            this.btnToLeft.Text = "<-添加(&A)";
            this.btnToLeft.UseVisualStyleBackColor = true;
            this.btnToLeft.Click += new System.EventHandler( this.btnToLeft_Click );
            // 
            // lstRight
            // 
            this.lstRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstRight.FormattingEnabled = true;
            this.lstRight.ItemHeight = 12;
            this.lstRight.Location = new System.Drawing.Point( 327, 71 );
            this.lstRight.Name = "lstRight";
            this.lstRight.Size = new System.Drawing.Size( 203, 254 );
            this.lstRight.TabIndex = 11;
            // 
            // lstLeft
            // 
            this.lstLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstLeft.FormattingEnabled = true;
            this.lstLeft.ItemHeight = 12;
            this.lstLeft.Location = new System.Drawing.Point( 23, 71 );
            this.lstLeft.Name = "lstLeft";
            this.lstLeft.Size = new System.Drawing.Size( 203, 254 );
            this.lstLeft.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point( 330, 19 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 101, 12 );
            this.label2.TabIndex = 9;
            this.label2.Text = "不隶属于该权限组";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 26, 19 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 89, 12 );
            this.label1.TabIndex = 8;
            this.label1.Text = "隶属于该权限组";
            // 
            // btnClose
            // 
            this.btnClose.Checked = true;
            this.btnClose.Location = new System.Drawing.Point( 461, 40 );
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size( 81, 23 );
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "取消(&C)";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnSaveSnd
            // 
            this.btnSaveSnd.Checked = true;
            this.btnSaveSnd.Location = new System.Drawing.Point( 461, 11 );
            this.btnSaveSnd.Name = "btnSaveSnd";
            this.btnSaveSnd.Size = new System.Drawing.Size( 81, 23 );
            this.btnSaveSnd.TabIndex = 4;
            this.btnSaveSnd.Text = "确定(&O)";
            this.btnSaveSnd.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Checked = true;
            this.btnSave.Location = new System.Drawing.Point( 461, 11 );
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size( 81, 23 );
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "确定(&O)";
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // pnlUserGroup
            // 
            this.pnlUserGroup.Location = new System.Drawing.Point( 3, 6 );
            this.pnlUserGroup.Name = "pnlUserGroup";
            this.pnlUserGroup.Size = new System.Drawing.Size( 452, 63 );
            this.pnlUserGroup.TabIndex = 16;
            // 
            // UserGroupDefine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.btnSave );
            this.Controls.Add( this.btnSaveSnd );
            this.Controls.Add( this.btnClose );
            this.Controls.Add( this.gbPosition );
            this.Controls.Add( this.pnlUserGroup );
            this.Name = "UserGroupDefine";
            this.Size = new System.Drawing.Size( 559, 413 );
            this.gbPosition.ResumeLayout( false );
            this.gbPosition.PerformLayout();
            this.pnlLocLeft.ResumeLayout( false );
            this.pnlLocLeft.PerformLayout();
            this.pnlLocRight.ResumeLayout( false );
            this.pnlLocRight.PerformLayout();
            this.ResumeLayout( false );

        }
        #endregion Component Designer generated code
    }
}
