/*
 * A permission query page that builds a PermissionQuery_Query from the page parameters and its
 * controls, and lends it the page's result and button adapters through events. The user narrows
 * the grid with a DataView row filter built from the type list and two text boxes. Saving reads
 * the authorized operations from reAdapter and sends them to WSSynCaller.Execute one row per call,
 * tagged with the selected user or user group, then calls reAdapter.SetDataGridState. PageParms is
 * set once in the constructor and is read by both the query setup and the save.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.IAdapter;
using ZalveZa.SBBase.Adapter;
using ZalveZa.AppConfig;
using ZalveZa.SBBase.Presentation;
using ZalveZa.PageCommon;


namespace ZalveZa.SBBase
{
    public partial class PermissionQuery : UIPageBase
    {
        #region Members
        /// <summary>
        /// Page parameters; the shown code reads the keys SelectedObjectName, SelectedObject and
        /// SelectedObjectID.
        /// </summary>
        private StringDict PageParms = null;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbQuery ;
        private System.Windows.Forms.ComboBox cbmType;
        private System.Windows.Forms.TextBox txtOperationContent;
        private System.Windows.Forms.TextBox txtOperationName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.GroupBox gbAuthorizationExtension;
        private System.Windows.Forms.RadioButton rbAllUser;
        private System.Windows.Forms.RadioButton rbCurrentGroupUser;
        private System.Windows.Forms.RadioButton rbCurrentUser;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Splitter splitter1;
        /// <summary>
        /// btnSearch_Click casts its DataSource to DataView, so the grid must be bound to a
        /// DataView before a search runs.
        /// </summary>
        private ZalveZa.Controls.TSDataGridViewExt grdMain;

        #endregion

        #region InitialProcess
        public PermissionQuery(StringDict PageParms)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.DialogSizeAuto = true;
            //
            this.PageParms = PageParms;
            // This must follow InitializeComponent and the PageParms assignment, because it passes
            // both PageParms and the built Controls collection to the query object.
            InitQueryProcess();
            //
            this.lblUser.Text = this.lblUser.Text + (string)PageParms["SelectedObjectName"] ;
        }

        /// <summary>
        /// Runs the base preparation first and then raises OnPageReady with fresh event arguments.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            this.OnPageReady( e );
        }

        private void InitQueryProcess()
        {
            this.perQuery = new ZalveZa.SBBase.Presentation.PermissionQuery_Query( this.PageParms , this.Controls );
            //
            this.perQuery.UIOpenResult += new UIOpenResultEventHandler(perQuery_UIOpenResult);
            this.perQuery.UIOpenButton +=new UIOpenButtonEventHandler(perQuery_UIOpenButton);
            //
            this.perQuery.OpenByConfig();
            // create dev config menu
            if( Settings.AllowDevConfig )
            {
                // The developer configuration menu is attached only to grdMain, and only when
                // Settings.AllowDevConfig is on.
                this.perQuery.CreateDevConfigMenu( new Control[] {this.grdMain} );
            }
        }

        /// <summary>
        /// Both handlers answer the query object's requests by handing back this page's own
        /// btnAdapter and reAdapter.
        /// </summary>
        private void perQuery_UIOpenButton( object sender, UIOpenButtonEventArgs e )
        {
            e.ButtonAdapter = this.btnAdapter;
        }
        private void perQuery_UIOpenResult( object sender, UIOpenResultEventArgs e )
        {
            e.ResultAdapter = this.reAdapter;
        }
        #endregion
        
        #region Query Function
        /// <summary>
        /// Builds a row filter by joining up to three conditions with "and", then applies it to the
        /// grid's DataView; when every input is empty, the empty filter shows all rows.
        /// </summary>
        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            int intOperationType ;
            string strOperationName="";
            string strOperationContent="";
            string strFilter="";
            //
            intOperationType = this.cbmType.SelectedIndex ;
            strOperationContent = this.txtOperationContent.Text ;
            strOperationName = this.txtOperationName.Text ;
            //
            if( intOperationType > 0 )
            {
                strFilter = "OperationType = " + intOperationType ;
            }
            //
            if( strOperationContent.TrimEnd(new char [0]) != "" )
            {
                if( strFilter != "" )
                    strFilter = strFilter + " and ";
                //
                strFilter = strFilter + "OperationContent like '%" + EscapeLikeValue( strOperationContent ) + "%'";
            }
            //
            if( strOperationName.TrimEnd(new char [0]) != "" )
            {
                if( strFilter != "" )
                    strFilter = strFilter + " and ";
                //
                strFilter = strFilter + "OperationName like '%" + EscapeLikeValue( strOperationName ) + "%'";
            }
            //
            ((DataView)this.grdMain.DataSource).RowFilter = strFilter;
        }

        /// <summary>
        /// Prepares text for a quoted DataView LIKE pattern: a quote is doubled, and the brackets
        /// and the wildcards * and % are wrapped in brackets so they match literally. For example,
        /// "50%" becomes "50[%]" and "O'Neil" becomes "O''Neil".
        /// </summary>
        private static string EscapeLikeValue( string strValue )
        {
            System.Text.StringBuilder sbValue = new System.Text.StringBuilder();
            foreach( char c in strValue )
            {
                if( c == '\'' )
                    sbValue.Append( "''" );
                else if( c == '[' || c == ']' || c == '*' || c == '%' )
                    sbValue.Append( '[' ).Append( c ).Append( ']' );
                else
                    sbValue.Append( c );
            }
            return sbValue.ToString();
        }
        #endregion

        #region Others
        /// <summary>
        /// Tick and UnTick pass 1 and 0 respectively to AllRowsOperation.
        /// </summary>
        private void reAdapter_AllRowsTick(object sender, System.EventArgs e)
        {
            this.reAdapter.AllRowsOperation( 1 );
        }

        private void reAdapter_AllRowsUnTick(object sender, System.EventArgs e)
        {
            this.reAdapter.AllRowsOperation( 0 );
        }
        #endregion

        #region SaveAuthorizeOperation
        /// <summary>
        /// Sends each authorized operation to the service as its own one-row parameter table; any
        /// exception, including a non-numeric object ID, goes to WinFunction.DealWithError.
        /// </summary>
        private void btnAdapter_Save(object sender, System.EventArgs e)
        {
            try
            {
                string strObjectType = PageParms["SelectedObject"].ToString().TrimEnd(new char[0]);
                string strSelectedObjectID = (string)PageParms["SelectedObjectID"];
                int intSelectedObjectID = System.Convert.ToInt32( strSelectedObjectID ); 
                int intUserGroupID = 0 ;
                int intUserID = 0 ;
                // A type of "user" (any case) fills only intUserID, and "usergroup" fills only
                // intUserGroupID; any other type leaves both at 0, so both are sent as DBNull.
                if( strObjectType.ToLower() == "user" )
                {
                    intUserID = intSelectedObjectID ;
                }
                else if( strObjectType.ToLower() == "usergroup" )
                {
                    intUserGroupID = intSelectedObjectID ;
                }
                //
                DataView dvSelected = (DataView)this.reAdapter.GetAuthorizeOperations();
                // With no operations to save, the method returns before any call and without
                // refreshing the grid state.
                if( dvSelected.Count <= 0 )
                    return;

                int intResult = 0;
                CYSAREX.Data.Contants.enDataProxyError dpError = 0;
                string strSQLERParms = "";
                int intReturnValue = 0;
                DataView poutDataView = null;
                DataSet paramds=null;
                // SessionID and LoginName are never assigned below, so each row sends them as
                // DBNull.
                DataTable paramDataTable = new DataTable("IN");
                paramDataTable.Columns.Add("SessionID", typeof(Int64));
                paramDataTable.Columns.Add("LoginName", typeof(string));
                paramDataTable.Columns.Add("PermissionID", typeof(Int64));
                paramDataTable.Columns.Add("UserGroupID", typeof(Int32));
                paramDataTable.Columns.Add("UserID", typeof(Int32));
                paramDataTable.Columns.Add("OperationBizObjID", typeof(Int32));
                paramDataTable.Columns.Add("NCodeClassID", typeof(Int32));
                paramDataTable.Columns.Add("OperationType", typeof(Int32));
                paramDataTable.Columns.Add("OperationContent", typeof(string));
                paramDataTable.Columns.Add("PermissionType", typeof(Int32));
                DataRow paraNewRow;
                //
                for( int i = 0 ; i < dvSelected.Count ; i++ )
                {
                    DataRowView drvRow = dvSelected[i];
                    paramDataTable.Clear();
                    // Detaches the table from any DataSet it was placed in on an earlier pass, so
                    // it is standalone again for the next call.
                    if (paramDataTable.DataSet != null)
                    {
                        paramDataTable.DataSet.Tables.Clear();
                    }
                    poutDataView = null;
                    paramds = null;
                    //
                    paraNewRow = paramDataTable.NewRow();
                    // A zero ID is sent as DBNull rather than 0.
                    if( intUserGroupID != 0 )
                        paraNewRow["UserGroupID"] = intUserGroupID ;
                    else
                        paraNewRow["UserGroupID"] = System.DBNull.Value;
                    if( intUserID != 0 )
                        paraNewRow["UserID"] = intUserID ;
                    else
                        paraNewRow["UserID"] = System.DBNull.Value;
                    // The permission fields are copied unchanged from the selected row.
                    paraNewRow["PermissionID"] = drvRow["PermissionID"];
                    paraNewRow["OperationBizObjID"] = drvRow["OperationBizObjID"];
                    paraNewRow["NCodeClassID"] = drvRow["NCodeClassID"];
                    paraNewRow["OperationType"] = drvRow["OperationType"];
                    paraNewRow["OperationContent"] = drvRow["OperationContent"];
                    paraNewRow["PermissionType"] = drvRow["PermissionType"] ;
                    paramDataTable.Rows.Add(paraNewRow);
                    //
                    ZalveZa.Data.WSSynCaller.Execute(1301, paramDataTable, "", ref poutDataView, ref paramds, ref intResult, ref dpError, ref strSQLERParms, ref intReturnValue);
                    WinFunction.ParseDBReturn(intResult, dpError, strSQLERParms);
                }

                // Runs only after every row has been sent without an exception.
                this.reAdapter.SetDataGridState();
            }
            catch( System.Exception exc )
            {
                WinFunction.DealWithError(exc);
            }
        }
        #endregion
        
        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are released only on an explicit Dispose, not from a finalizer;
            // base.Dispose always runs.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
		#endregion

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.gbQuery = new System.Windows.Forms.GroupBox();
			this.cbmType = new System.Windows.Forms.ComboBox();
			this.txtOperationContent = new System.Windows.Forms.TextBox();
			this.txtOperationName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblType = new System.Windows.Forms.Label();
			this.btnSearch = new System.Windows.Forms.Button();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.gbAuthorizationExtension = new System.Windows.Forms.GroupBox();
			this.rbCurrentUser = new System.Windows.Forms.RadioButton();
			this.rbAllUser = new System.Windows.Forms.RadioButton();
			this.rbCurrentGroupUser = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.lblUser = new System.Windows.Forms.Label();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.grdMain = new ZalveZa.Controls.TSDataGridViewExt();
			this.gbQuery.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.gbAuthorizationExtension.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
			this.SuspendLayout();
			// 
			// gbQuery
			// 
			this.gbQuery.Controls.Add(this.cbmType);
			this.gbQuery.Controls.Add(this.txtOperationContent);
			this.gbQuery.Controls.Add(this.txtOperationName);
			this.gbQuery.Controls.Add(this.label2);
			this.gbQuery.Controls.Add(this.label3);
			this.gbQuery.Controls.Add(this.lblType);
			this.gbQuery.Controls.Add(this.btnSearch);
			this.gbQuery.Location = new System.Drawing.Point( 178 , 0 );
			this.gbQuery.Name = "groupBox1";
			this.gbQuery.Size = new System.Drawing.Size( 720 , 52 );
			this.gbQuery.TabIndex = 1;
			this.gbQuery.TabStop = false;
			// 
			// cbmType
			// 
			this.cbmType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbmType.FormattingEnabled = true;
			this.cbmType.Items.AddRange(new object[] {
            "All",
            "查询",
            "操作",
            "菜单"});
			this.cbmType.Location = new System.Drawing.Point( 80 , 19 );
			this.cbmType.Name = "cbmType";
			this.cbmType.Size = new System.Drawing.Size( 99 , 20 );
			this.cbmType.TabIndex = 3;
			// 
			// txtOperationContent
			// 
			this.txtOperationContent.AcceptsReturn = true;
			this.txtOperationContent.Location = new System.Drawing.Point( 261 , 19 );
			this.txtOperationContent.Name = "txtOperationContent";
			this.txtOperationContent.Size = new System.Drawing.Size( 100 , 21 );
			this.txtOperationContent.TabIndex = 2;
			// 
			// txtOperationName
			// 
			this.txtOperationName.Location = new System.Drawing.Point( 446 , 20 );
			this.txtOperationName.Name = "txtOperationName";
			this.txtOperationName.Size = new System.Drawing.Size( 100 , 21 );
			this.txtOperationName.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point( 377 , 23 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 65 , 12 );
			this.label2.TabIndex = 0;
			this.label2.Text = "label2";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point( 190 , 24 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 65 , 12 );
			this.label3.TabIndex = 0;
			this.label3.Text = "label3";
			// 
			// lblType
			// 
			this.lblType.AutoSize = true;
			this.lblType.Location = new System.Drawing.Point( 4 , 24 );
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size( 65 , 12 );
			this.lblType.TabIndex = 0;
			this.lblType.Text = "";
			// 
			// btnSearch
			// 
			this.btnSearch.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btnSearch.Location = new System.Drawing.Point( 591 , 19 );
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size( 101 , 23 );
			this.btnSearch.TabIndex = 1;
			this.btnSearch.Text = "btnSearch";
			this.btnSearch.UseVisualStyleBackColor = true;
			this.btnSearch.Click += new System.EventHandler( this.btnSearch_Click );
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.gbQuery);
			this.pnlTop.Controls.Add(this.gbAuthorizationExtension);
			this.pnlTop.Controls.Add(this.lblUser);
			this.pnlTop.Controls.Add(this.splitter1);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point( 0 , 0 );
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size( 907 , 58 );
			this.pnlTop.TabIndex = 100;
			// 
			// gbAuthorizationExtension
			// 
			this.gbAuthorizationExtension.Controls.Add(this.rbCurrentUser);
			this.gbAuthorizationExtension.Controls.Add(this.rbAllUser);
			this.gbAuthorizationExtension.Controls.Add(this.rbCurrentGroupUser);
			this.gbAuthorizationExtension.Controls.Add(this.label1);
			this.gbAuthorizationExtension.Location = new System.Drawing.Point( 450 , 9 );
			this.gbAuthorizationExtension.Name = "gbAuthorizationExtension";
			this.gbAuthorizationExtension.Size = new System.Drawing.Size( 280 , 35 );
			this.gbAuthorizationExtension.TabIndex = 1;
			this.gbAuthorizationExtension.TabStop = false;
			// 
			// rbCurrentUser
			// 
			this.rbCurrentUser.AutoSize = true;
			this.rbCurrentUser.Location = new System.Drawing.Point( 386 , 12 );
			this.rbCurrentUser.Name = "rbCurrentUser";
			this.rbCurrentUser.Size = new System.Drawing.Size( 71 , 16 );
			this.rbCurrentUser.TabIndex = 1;
			this.rbCurrentUser.TabStop = true;
			this.rbCurrentUser.Text = "rbCurrentUser";
			this.rbCurrentUser.UseVisualStyleBackColor = true;
			// 
			// rbAllUser
			// 
			this.rbAllUser.AutoSize = true;
			this.rbAllUser.Checked = true;
			this.rbAllUser.Location = new System.Drawing.Point( 174 , 12 );
			this.rbAllUser.Name = "rbAllUser";
			this.rbAllUser.Size = new System.Drawing.Size( 71 , 16 );
			this.rbAllUser.TabIndex = 1;
			this.rbAllUser.TabStop = true;
			this.rbAllUser.Text = "rbAllUser";
			this.rbAllUser.UseVisualStyleBackColor = true;
			// 
			// rbCurrentGroupUser
			// 
			this.rbCurrentGroupUser.AutoSize = true;
			this.rbCurrentGroupUser.Location = new System.Drawing.Point( 280 , 12 );
			this.rbCurrentGroupUser.Name = "rbCurrentGroupUser";
			this.rbCurrentGroupUser.Size = new System.Drawing.Size( 71 , 16 );
			this.rbCurrentGroupUser.TabIndex = 1;
			this.rbCurrentGroupUser.TabStop = true;
			this.rbCurrentGroupUser.Text = "rbCurrentGroupUser";
			this.rbCurrentGroupUser.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point( 8 , 14 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 113 , 12 );
			this.label1.TabIndex = 0;
			this.label1.Text = "";
			// 
			// lblUser
			// 
			this.lblUser.AutoSize = true;
			this.lblUser.ForeColor = System.Drawing.Color.Blue;
			this.lblUser.Location = new System.Drawing.Point( 9 , 23 );
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size( 47 , 12 );
			this.lblUser.TabIndex = 0;
			this.lblUser.Text = "lblUser";
			// 
			// splitter1
			// 
			this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point( 0 , 54 );
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size( 907 , 4 );
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// grdMain
			// 
			this.grdMain.AllowUserToDeleteRows = false;
			this.grdMain.AllowUserToOrderColumns = true;
			this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdMain.IncludeNCodeForbidden = false;
			this.grdMain.Location = new System.Drawing.Point( 0 , 58 );
			this.grdMain.Name = "grdMain";
			this.grdMain.ReadOnly = true;
			this.grdMain.RowTemplate.Height = 23;
			this.grdMain.Size = new System.Drawing.Size( 907 , 704 );
			this.grdMain.TabIndex = 0;
			// 
			// PermissionQuery
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F , 12F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grdMain);
			this.Controls.Add(this.pnlTop);
			this.Name = "PermissionQuery";
			this.Size = new System.Drawing.Size( 907 , 762 );
			this.gbQuery.ResumeLayout( false );
			this.gbQuery.PerformLayout();
			this.pnlTop.ResumeLayout( false );
			this.pnlTop.PerformLayout();
			this.gbAuthorizationExtension.ResumeLayout( false );
			this.gbAuthorizationExtension.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
			this.ResumeLayout( false );

		}
		#endregion
    }
}
