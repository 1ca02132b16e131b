/*
 * A Windows Forms page for editing the permissions of one user or one user group, identified by
 * the SelectedObject, SelectedObjectID and SelectedObjectName entries of the page dictionary. The
 * constructor fills the left grid, grdPerm, through a menu query/result adapter pair and marks
 * each of its rows with permissions read from a stored procedure. It then fills the right grid,
 * grdList_A, through a second adapter pair. Selecting or editing a grdPerm row copies that row's
 * parent group code and permission flag into the right grid's adapter through the shared fields
 * cOperationGroupCode and cPermissionType. Submitting appends grdPerm's rows to that adapter's
 * table and sends the table to another stored procedure together with the login name and the
 * target ID.
 */
namespace ZalveZa.SBBase
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using ZalveZa.AppConfig;
    using ZalveZa.AppShop;
    using ZalveZa.BaseType;
    using ZalveZa.Controls;
    using ZalveZa.Helper;
    using ZalveZa.IAdapter;
    using ZalveZa.Presentation;
    using ZalveZa.SBBase.Adapter;
    using ZalveZa.SBBase.Presentation;
    using ZalveZa.UIBase;
    using ZalveZa.UIControl;

    public class UserPermissionConfig : UIPageBase
    {
        /// <summary>
        /// Parent group code and permission flag of the grdPerm row last selected or edited. They
        /// start as "" and false, and are copied into permResult when it is created and on each
        /// selection or value change.
        /// </summary>
        private string cOperationGroupCode = "";
        private bool cPermissionType;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        /// <summary>
        /// The page parameters. "SelectedObject" and "SelectedObjectID" are read with no key checks
        /// here and in the load and submit methods.
        /// </summary>
        private StringDict inData;
        private IContainer m_ObjKeepingQueue;
        private ToolStrip toolStrip1;
        private TSDataGridViewExt grdPerm;
        private ERPToolButton btnSubmit;
        private ERPToolButton btnClose;
        private Splitter splitter1;
        private TSDataGridViewExt grdList_A;
        private UserPermissionConfig4Menu_Query menuQuery;
        private UserPermissionConfig4Menu_Result menuResult;
        private UserPermissionConfig4PermQ_Query permQuery;
        private UserPermissionConfig4PermQ_Result permResult;

        public UserPermissionConfig(StringDict parmPage)
        {
            this.inData = parmPage;
            InitializeComponent();

            this.DialogSizeAuto = true;
            // If SelectedObject is neither "User" nor "UserGroup", the title is left unchanged.
            if ((this.inData["SelectedObject"].ToString()).Equals("User"))
            {
                this.PageTitle = "用户[" + this.inData["SelectedObjectName"] + "]-权限设置";
            }
            else if ((this.inData["SelectedObject"].ToString()).Equals("UserGroup"))
            {
                this.PageTitle = "权限组[" + this.inData["SelectedObjectName"] + "]-权限设置";
            }
            this.LoadGrdList_A();
            // The handlers are attached only after LoadGrdList_A, so the PermissionType values
            // that SetSpecialPermission writes into grdPerm do not fire CellValueChanged.
            this.grdPerm.SelectionChanged += new EventHandler(this.grdPerm_SelectionChanged);
            this.grdPerm.CellValueChanged += new DataGridViewCellEventHandler(this.grdPerm_CellValueChanged);
            // Runs last because it creates permResult. Until then, both grdPerm handlers skip the
            // adapter through their null checks.
            this.LoadGrdList_A_1();
        }

        /// <summary>
        /// A PermissionType edit pushes the row's values into permResult, then calls
        /// SetAllPermission after ChangePermission. A plain selection change calls only
        /// ChangePermission. A RowIndex of -1 (header) is ignored.
        /// </summary>
        private void grdPerm_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex > -1)
                {
                    this.cPermissionType = Convert.ToBoolean(this.grdPerm["PermissionType", e.RowIndex].Value);
                    // A null cell value makes ToString throw. The catch below routes that
                    // exception to DealWithError.
                    this.cOperationGroupCode = this.grdPerm["ParentOperationGroupCode", e.RowIndex].Value.ToString();
                    if (this.permResult != null)
                    {
                        this.permResult.mstrOperationGroupCode = this.cOperationGroupCode;
                        this.permResult.mbolPermissionType = this.cPermissionType;
                        this.permResult.ChangePermission();
                        this.permResult.SetAllPermission();
                    }
                }
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        private void grdPerm_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.grdPerm.SelectedCells.Count > 0)
                {
                    // Only the row of the first selected cell is used, even when cells in several
                    // rows are selected.
                    int rowIndex = this.grdPerm.SelectedCells[0].RowIndex;
                    if (rowIndex > -1)
                    {
                        this.cPermissionType = Convert.ToBoolean(this.grdPerm["PermissionType", rowIndex].Value);
                        this.cOperationGroupCode = this.grdPerm["ParentOperationGroupCode", rowIndex].Value.ToString();
                        this.grdPerm["OperationAQType", rowIndex].Value.ToString();
                        if (this.permResult != null)
                        {
                            this.permResult.mstrOperationGroupCode = this.cOperationGroupCode;
                            this.permResult.mbolPermissionType = this.cPermissionType;
                            this.permResult.ChangePermission();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        /// <summary>
        /// Raises the page-ready event once the base class has prepared the page.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            this.OnPageReady(e);
        }

        /// <summary>
        /// Builds the query for grdPerm. The UIOpenResult handler is attached before OpenByConfig
        /// so that the opening step can obtain grdPerm's result adapter from it.
        /// SetSpecialPermission runs afterwards because it needs grdPerm's rows to be in place.
        /// </summary>
        private void LoadGrdList_A()
        {
            StringDict dict = new StringDict();
            dict.Add("_BizObjID", "10045");
            this.menuQuery = new UserPermissionConfig4Menu_Query(dict, this.Controls);
            this.menuQuery.UIOpenResult += new UIOpenResultEventHandler(this.UserPermissionConfig4Menu_Query_UIOpenResult);
            // The developer configuration menu is added only when the application settings allow
            // it.
            if (AppConfig.Settings.AllowDevConfig)
            {
                this.menuQuery.CreateDevConfigMenu(new Control[] { this.grdPerm });
            }
            this.menuQuery.OpenByConfig();
            this.SetSpecialPermission();
        }

        private void UserPermissionConfig4Menu_Query_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            this.menuResult = new UserPermissionConfig4Menu_Result(this.grdPerm);
            e.ResultAdapter = this.menuResult;
        }

        /// <summary>
        /// Besides the business object ID, this query passes OperationType "2" and the target's
        /// kind and ID.
        /// </summary>
        private void LoadGrdList_A_1()
        {
            StringDict dict = new StringDict();
            dict.Add("_BizObjID", "10047");
            dict.Add("OperationType", "2");
            dict.Add("SelectedObject", this.inData["SelectedObject"]);
            dict.Add("SelectedObjectID", this.inData["SelectedObjectID"]);
            this.permQuery = new UserPermissionConfig4PermQ_Query(dict, this.Controls);
            this.permQuery.UIOpenResult += new UIOpenResultEventHandler(this.UserPermissionConfig4PermQ_Query_UIOpenResult);
            if (AppConfig.Settings.AllowDevConfig)
            {
                this.permQuery.CreateDevConfigMenu(new Control[] { this.grdList_A });
            }
            this.permQuery.OpenByConfig();
            // Relies on OpenByConfig having raised UIOpenResult and set permResult. At this point
            // the shared fields still hold their starting values unless a grdPerm event has
            // already changed them.
            this.permResult.ChangePermission();
        }

        /// <summary>
        /// Creates the adapter for grdList_A and seeds it with the current selection state, so its
        /// first ChangePermission uses those values.
        /// </summary>
        private void UserPermissionConfig4PermQ_Query_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            this.permResult = new UserPermissionConfig4PermQ_Result(this.grdList_A);
            this.permResult.mstrOperationGroupCode = this.cOperationGroupCode;
            this.permResult.mbolPermissionType = this.cPermissionType;
            e.ResultAdapter = this.permResult;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        /// <summary>
        /// Builds the submission from permResult's current table, adding one row with OperationType
        /// 0 for each row of grdPerm's DataView. The target's IDs are then wrapped around that
        /// table.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            DataRow row;
            try
            {
                object selectedObject = this.grdPerm.DataSource;
                DataTable table = null;
                if ((this.permResult != null) && (table == null))
                {
                    table = (DataTable)this.permResult.ReadDataSource;
                }
                // grdPerm.DataSource is cast to DataView. Any other source type throws, and the
                // outer catch reports it.
                IEnumerator enumerator = ((DataView)selectedObject).GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        DataRowView clientDS = (DataRowView)enumerator.Current;
                        row = table.NewRow();
                        row["OperationGroupCode"] = clientDS["OperationGroupCode"];
                        row["OperationCode"] = clientDS["OperationGroupCode"];
                        row["OperationType"] = 0;
                        row["PermissionType"] = clientDS["PermissionType"];
                        row["OperationBizObjID"] = clientDS["OperationBizObjID"];
                        table.Rows.Add(row);
                        // Accepting changes after each add marks every appended row as Unchanged
                        // rather than Added.
                        table.AcceptChanges();
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
                table.DefaultView.RowFilter = "PermissionType=1";
                // The stored procedure is called only when the table has at least one row.
                if ((table != null) && (table.Rows.Count > 0))
                {
                    int num = 0;
                    int uSERGROUPID = 0;
                    // Only one of the two IDs is filled and the other stays 0. For example,
                    // SelectedObject "UserGroup" with SelectedObjectID "12" gives UserID 0 and
                    // UserGroupID 12.
                    if ((this.inData["SelectedObject"].ToString()).Equals("User"))
                    {
                        num = Convert.ToInt32(this.inData["SelectedObjectID"].ToString());
                    }
                    else
                    {
                        uSERGROUPID = Convert.ToInt32(this.inData["SelectedObjectID"].ToString());
                    }
                    // A one-row parameter table. Its dtPermission column carries the whole
                    // permission table as a single value.
                    DataTable table2 = new DataTable();
                    table2.Columns.Add("LoginName", typeof(string));
                    table2.Columns.Add("UserID", typeof(int));
                    table2.Columns.Add("UserGroupID", typeof(int));
                    table2.Columns.Add("dtPermission", typeof(DataTable));
                    row = table2.NewRow();
                    row["LoginName"] = AppConfig.Settings.LoginName;
                    row["UserID"] = num;
                    row["UserGroupID"] = uSERGROUPID;
                    row["dtPermission"] = table;
                    table2.Rows.Add(row);
                    table2.AcceptChanges();
                    DataView dvSelectedObject = null;
                    DataSet dsOperation = null;
                    // The procedure's returned view and data set are not used afterwards.
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1003703, table2, ref dvSelectedObject, ref dsOperation);
                }
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        /// <summary>
        /// Reads the stored permissions of the target and copies each matching PermissionType into
        /// grdPerm. The software flag sent with the request depends on the client kind.
        /// </summary>
        private DataView SetSpecialPermission()
        {
            int num = 0;
            DataTable table = null;
            DataRow row = null;
            DataView view = null;
            // The DW client takes precedence and gives 2. Otherwise, App_SimpleBill gives 1, and
            // anything else gives 0.
            if (AppConfig.Settings.ClientSoftFlag == AppConfig.Settings.enClientSoftFlag.DW)
            {
                num = 2;
            }
            else if (ApplicationPermission.App_SimpleBill)
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            table = new DataTable();
            table.Columns.Add("UserID", typeof(int));
            table.Columns.Add("UserGroupID", typeof(int));
            table.Columns.Add("OperationType", typeof(int));
            table.Columns.Add("SoftFlag", typeof(int));
            row = table.NewRow();
            // Unlike in btnSubmit_Click, the unused ID column here is left as DBNull rather than
            // 0.
            if ((this.inData["SelectedObject"].ToString()).Equals("User"))
            {
                row["UserID"] = this.inData["SelectedObjectID"];
            }
            else
            {
                row["UserGroupID"] = this.inData["SelectedObjectID"];
            }
            row["OperationType"] = 0;
            row["SoftFlag"] = num;
            table.Rows.Add(row);
            table.AcceptChanges();
            DataSet dsOperation = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1003702, table, ref view, ref dsOperation);
            string str = "";
            // Each grid row is matched by OperationGroupCode, with single quotes doubled so the
            // filter stays valid. For example, A'1 becomes OperationGroupCode='A''1'. The first
            // match's PermissionType is written into the row, and rows with no match keep their
            // value.
            for (int i = 0; i < this.grdPerm.Rows.Count; i++)
            {
                str = this.grdPerm["OperationGroupCode", i].Value.ToString();
                view.RowFilter = "OperationGroupCode='" + str.Replace("'", "''") + "'";
                if (view.Count > 0)
                {
                    this.grdPerm["PermissionType", i].Value = view[0]["PermissionType"];
                }
            }
            // The constructor's call ignores this returned view.
            return view;
        }

        protected override void Dispose(bool disposing)
        {
            // The keeping queue is disposed only on explicit disposal and only when it has been
            // set.
            if (disposing && (this.m_ObjKeepingQueue != null))
            {
                this.m_ObjKeepingQueue.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a toolbar with Close and Submit at the top, grdPerm docked left, a splitter,
        /// and grdList_A filling the rest. Both grids are read-only to the user.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(UserPermissionConfig));
            this.toolStrip1 = new ToolStrip();
            this.btnClose = new ERPToolButton();
            this.btnSubmit = new ERPToolButton();
            this.groupBox1 = new GroupBox();
            this.grdPerm = new TSDataGridViewExt();
            this.splitter1 = new Splitter();
            this.groupBox2 = new GroupBox();
            this.grdList_A = new TSDataGridViewExt();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)this.grdPerm).BeginInit();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)this.grdList_A).BeginInit();
            base.SuspendLayout();
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.btnClose, this.btnSubmit });
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(880, 0x23);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "";
            this.btnClose.Image = (Image)manager.GetObject("btnClose.Image");
            this.btnClose.ImageTransparentColor = Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(0x21, 0x20);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.btnSubmit.Image = (Image)manager.GetObject("btnSubmit.Image");
            this.btnSubmit.ImageTransparentColor = Color.Magenta;
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new Size(0x21, 0x20);
            this.btnSubmit.Text = "";
            this.btnSubmit.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnSubmit.Click += new EventHandler(this.btnSubmit_Click);
            this.groupBox1.Controls.Add(this.grdPerm);
            this.groupBox1.Dock = DockStyle.Left;
            this.groupBox1.Location = new Point(0, 0x23);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x1c4, 0x22b);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            this.grdPerm.AllowUserToDeleteRows = false;
            this.grdPerm.AllowUserToOrderColumns = true;
            this.grdPerm.Dock = DockStyle.Fill;
            this.grdPerm.IncludeNCodeForbidden = false;
            this.grdPerm.Location = new Point(3, 0x11);
            this.grdPerm.Name = "grdPerm";
            this.grdPerm.ReadOnly = true;
            this.grdPerm.RowTemplate.Height = 0x17;
            this.grdPerm.Size = new Size(0x1be, 0x217);
            this.grdPerm.TabIndex = 0;
            this.splitter1.Location = new Point(0x1c4, 0x23);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new Size(3, 0x22b);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            this.groupBox2.Controls.Add(this.grdList_A);
            this.groupBox2.Dock = DockStyle.Fill;
            this.groupBox2.Location = new Point(0x1c7, 0x23);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(0x1a9, 0x22b);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "";
            this.grdList_A.AllowUserToDeleteRows = false;
            this.grdList_A.AllowUserToOrderColumns = true;
            this.grdList_A.Dock = DockStyle.Fill;
            this.grdList_A.IncludeNCodeForbidden = false;
            this.grdList_A.Location = new Point(3, 0x11);
            this.grdList_A.Name = "grdList_A";
            this.grdList_A.ReadOnly = true;
            this.grdList_A.RowTemplate.Height = 0x17;
            this.grdList_A.Size = new Size(0x1a3, 0x217);
            this.grdList_A.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.splitter1);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.toolStrip1);
            base.Name = "UserPermissionConfig";
            base.Size = new Size(880, 590);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize)this.grdPerm).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((ISupportInitialize)this.grdList_A).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
