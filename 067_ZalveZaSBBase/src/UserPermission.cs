/*
 * Edits the menu, query and operation permissions of one user or user group, chosen by the
 * SelectedObject and SelectedObjectID page parameters. The constructor builds three grids, each
 * filled through a query object whose UIOpenResult handler installs a result adapter.
 * QueryMenuPermission then writes the stored menu permissions back into dgvMenu. Selecting or
 * editing a menu row copies that row's parent operation group code and permission flag into both
 * adapters, and for selection also switches which of the Q and A grids are shown. Submit merges
 * the rows of both adapters with one row per menu entry and sends them to the security service.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.PageCommon.HelperCenter;
using ZalveZa.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.SBBase
{
    /// <summary>
    /// 用户/用户组权限设置界面
    /// </summary>
    public partial class UserPermission : UIPageBase
    {
        /// <summary>
        /// 当前选中菜单的上级操作组代码
        /// </summary>
        private string strOperationGroupCode = "";

        /// <summary>
        /// 当前选中菜单的权限标识
        /// </summary>
        private bool blnPermissionType;

        /// <summary>
        /// 界面传参数DICT集
        /// </summary>
        private StringDict dicPara;

        /// <summary>
        /// 用户/用户组权限设置界面
        /// </summary>
        /// <param name="parmPage">界面传参数DICT集</param>
        public UserPermission(StringDict parmPage)
        {
            //界面传入参数处理
            this.dicPara = parmPage;

            // dicPara is assigned before InitializeComponent because every setup call below reads
            // SelectedObject and SelectedObjectID from it.
            InitializeComponent();

            //界面调用方式：界面宽度自适应
            this.DialogSizeAuto = true;

            //通过重构主画面标题栏，一定要在InitializeComponent后调用
            if (dicPara["SelectedObject"].Equals("User"))
            {
                // If SelectedObject is neither "User" nor "UserGroup", PageTitle is left
                // unchanged. Submit and the queries still treat any value other than "User" as a
                // group.
                this.PageTitle = "用户[" + dicPara["SelectedObjectName"] + "]-" + "权限设置";
            }
            else if (dicPara["SelectedObject"].Equals("UserGroup"))
            {
                this.PageTitle = "权限组[" + dicPara["SelectedObjectName"] + "]-" + "权限设置";
            }

            //查所有菜单权限
            this.SetPermIni();

            // These handlers are attached only after SetPermIni, so the cell values that
            // QueryMenuPermission writes during setup do not raise dgvMenu_CellValueChanged.
            this.dgvMenu.SelectionChanged += new EventHandler(this.dgvMenu_SelectionChanged);

            // A later SelectionChanged can fire before the Q and A adapters exist, which is why
            // both handlers check the adapters for null.
            this.dgvMenu.CellValueChanged += new DataGridViewCellEventHandler(this.dgvMenu_CellValueChanged);

            //Q查权限管理
            this.SetPermQuery_Q();

            //A操作权限管理
            this.SetPermQuery_A();

            //帮助按钮
            ERPToolStripDropDownButton btnHelper = (ERPToolStripDropDownButton)VideoHelper.GetHelperButton(140001);

            // The help button is appended after the close and submit buttons that
            // InitializeComponent placed on the strip.
            this.toolStrip1.Items.Add(btnHelper);
        }

        #region 事件定义

        /// <summary>
        /// 菜单权限值变更后发生的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMenu_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A negative RowIndex refers to the header row and is ignored.
                if (e.RowIndex > -1)
                {
                    // Convert.ToBoolean turns the cell value into the flag, so a true or 1 value
                    // gives true.
                    this.blnPermissionType = Convert.ToBoolean(this.dgvMenu["PermissionType", e.RowIndex].Value);

                    this.strOperationGroupCode = this.dgvMenu["ParentOperationGroupCode", e.RowIndex].Value.ToString();

                    if (this.adpQ_Permission != null)
                    {
                        this.adpQ_Permission.mstrOperationGroupCode = this.strOperationGroupCode;
                        this.adpQ_Permission.mbolPermissionType = this.blnPermissionType;
                        // Unlike the selection handler, an edit also calls SetAllPermission after
                        // ChangePermission, so the new flag is applied to every row of each grid.
                        this.adpQ_Permission.ChangePermission();
                        this.adpQ_Permission.SetAllPermission();
                    }

                    if (this.adpA_Permission != null)
                    {
                        this.adpA_Permission.mstrOperationGroupCode = this.strOperationGroupCode;
                        this.adpA_Permission.mbolPermissionType = this.blnPermissionType;
                        this.adpA_Permission.ChangePermission();
                        this.adpA_Permission.SetAllPermission();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a cell value that cannot be converted, is passed to
                // DealWithError instead of leaving the handler.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 列表选中后发生的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMenu_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.dgvMenu.SelectedCells.Count > 0)
                {
                    // Only the row of the first selected cell is used, even when cells in several
                    // rows are selected.
                    int intIndex = this.dgvMenu.SelectedCells[0].RowIndex;

                    if (intIndex > -1)
                    {
                        this.blnPermissionType = Convert.ToBoolean(this.dgvMenu["PermissionType", intIndex].Value);

                        this.strOperationGroupCode = this.dgvMenu["ParentOperationGroupCode", intIndex].Value.ToString();

                        // OperationAQType decides the layout below: "A&Q", "A", "Q" or anything
                        // else.
                        string strAQType = this.dgvMenu["OperationAQType", intIndex].Value.ToString();

                        // The "M70" group always shows only the A grid, whatever its
                        // OperationAQType. Here the dock of dgv_A and the visibility of splitter2
                        // keep the state left by the previous selection.
                        if (this.strOperationGroupCode.Equals("M70"))
                        {
                            this.lblTitle.Visible = false;
                            this.dgv_Q.Visible = false;
                            this.dgv_A.Visible = true;
                        }
                        else
                        {
                            this.lblTitle.Text = "";

                            if (strAQType.Equals("A&Q"))
                            {
                                // With both grids shown, dgv_A stays docked at the top above
                                // splitter2 and lblTitle, and dgv_Q fills the remaining space.
                                this.lblTitle.Visible = true;
                                this.dgv_Q.Visible = true;
                                this.dgv_A.Visible = true;
                                this.dgv_A.Dock = DockStyle.Top;
                                this.splitter2.Visible = true;
                            }
                            else if (strAQType.Equals("A"))
                            {
                                this.lblTitle.Visible = false;
                                this.dgv_A.Visible = true;
                                // When only A is shown, dgv_A is re-docked to Fill so it takes the
                                // whole group box. The "A&Q" case resets it to Top.
                                this.dgv_A.Dock = DockStyle.Fill;
                                this.dgv_Q.Visible = false;
                                this.splitter2.Visible = false;
                            }
                            else if (strAQType.Equals("Q"))
                            {
                                this.lblTitle.Visible = true;
                                this.dgv_A.Visible = false;
                                this.dgv_Q.Visible = true;
                                this.splitter2.Visible = false;
                            }
                            else
                            {
                                // Any unrecognised type hides both grids, so the right-hand panel
                                // is left empty.
                                this.lblTitle.Visible = false;
                                this.dgv_A.Visible = false;
                                this.dgv_Q.Visible = false;
                                this.splitter2.Visible = false;
                            }
                        }

                        // Selection only calls ChangePermission with the new group code and flag.
                        // Unlike a cell edit, it does not call SetAllPermission.
                        if (this.adpQ_Permission != null)
                        {
                            this.adpQ_Permission.mstrOperationGroupCode = this.strOperationGroupCode;
                            this.adpQ_Permission.mbolPermissionType = this.blnPermissionType;
                            this.adpQ_Permission.ChangePermission();
                        }

                        if (this.adpA_Permission != null)
                        {
                            this.adpA_Permission.mstrOperationGroupCode = this.strOperationGroupCode;
                            this.adpA_Permission.mbolPermissionType = this.blnPermissionType;
                            this.adpA_Permission.ChangePermission();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }


        /// <summary>
        /// 更新权限按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                DataView dvSubmit = (DataView)this.dgvMenu.DataSource;

                // dtNew collects the A adapter's table first and then the Q rows. Example: 5 A
                // rows, 3 Q rows and 10 menu rows give 18 rows before the filter.
                DataTable dtNew = null;

                if (this.adpA_Permission != null && dtNew == null)
                {
                    // The A adapter's data source is used as the collecting table itself, so the
                    // rows added below go into that object.
                    dtNew = (DataTable)this.adpA_Permission.ReadDataSource;
                }

                if (this.adpQ_Permission != null)
                {
                    if (dtNew == null)
                    {
                        dtNew = (DataTable)this.adpQ_Permission.ReadDataSource;
                    }
                    else
                    {
                        foreach (DataRow dr in ((DataTable)this.adpQ_Permission.ReadDataSource).Rows)
                        {
                            // ImportRow copies each Q row into dtNew, keeping its values and row
                            // state.
                            dtNew.ImportRow(dr);
                        }
                    }
                }

                //重新构造数据源
                DataRow drNew;

                // Each menu row becomes one extra permission row. Its group code is also used as
                // OperationCode and OperationType is 0, the same type QueryMenuPermission
                // requests.
                foreach (DataRowView drvTMP in dvSubmit)
                {
                    //追加菜单权限行
                    drNew = dtNew.NewRow();

                    drNew["OperationCode"] = drvTMP["OperationGroupCode"];

                    drNew["OperationGroupCode"] = drvTMP["OperationGroupCode"];

                    drNew["PermissionType"] = drvTMP["PermissionType"];

                    drNew["OperationBizObjID"] = drvTMP["OperationBizObjID"];

                    drNew["OperationType"] = 0;

                    dtNew.Rows.Add(drNew);

                    // AcceptChanges runs after every added row, so all rows in dtNew, including
                    // the imported ones, end up Unchanged.
                    dtNew.AcceptChanges();
                }

                //留下含有权限的行，过滤掉没有权限的行
                dtNew.DefaultView.RowFilter = "PermissionType=1";


                // Rows.Count counts every row of the table, whatever the DefaultView filter set
                // above.
                if (dtNew != null && dtNew.Rows.Count > 0)
                {
                    //用户ID
                    int intUserID = 0;
                    //用户组ID
                    int intUserGroupID = 0;

                    //判断id类型
                    if (this.dicPara["SelectedObject"].Equals("User"))
                    {
                        // Only one of the two IDs gets the selected ID; the other stays 0.
                        // Convert.ToInt32 throws on a non-numeric ID, and the catch below handles
                        // it.
                        intUserID = Convert.ToInt32(this.dicPara["SelectedObjectID"]);
                    }
                    else
                        intUserGroupID = Convert.ToInt32(this.dicPara["SelectedObjectID"]);


                    //构造权限数据源
                    DataTable dt = new DataTable();

                    // The request is a single-row table whose dtPermission column holds the whole
                    // permission table as one cell value.
                    dt.Columns.Add("LoginName", typeof(string));
                    dt.Columns.Add("UserID", typeof(int));
                    dt.Columns.Add("UserGroupID", typeof(int));
                    dt.Columns.Add("dtPermission", typeof(DataTable));

                    DataRow dr3 = dt.NewRow();
                    // The current login name is sent with the request alongside the target IDs.
                    dr3["LoginName"] = AppConfig.Settings.LoginName;
                    dr3["UserID"] = intUserID;
                    dr3["UserGroupID"] = intUserGroupID;
                    dr3["dtPermission"] = dtNew;
                    dt.Rows.Add(dr3);

                    dt.AcceptChanges();

                    // Both out results of service call 1003703 are received but never read after
                    // the call.
                    DataView dvSecPermission;
                    DataSet dsSecPermission;
                    //调用接口
                    SecAdminService.Execute(1003703, dt, out dvSecPermission, out dsSecPermission);
                    //无返回值

                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 关闭权限设置画面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                //关闭画面
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region 方法定义

        /// <summary>
        /// 画面显示前处理
        /// </summary>
        public override void PreShowPage()
        {
            // Base setup runs first. Then OnPageReady is raised with a new, empty
            // UIReadyEventArgs.
            base.PreShowPage();

            UIReadyEventArgs e = new UIReadyEventArgs();

            this.OnPageReady(e);
        }

        /// <summary>
        /// 查所有菜单权限
        /// </summary>
        private void SetPermIni()
        {
            // This local dictionary hides the dicPara field. It carries only the business object
            // ID for the menu query.
            StringDict dicPara = new StringDict();

            dicPara.Add("_BizObjID", "10045");

            this.dgv_Menu_Perm = new Presentation.UserPermission4Menu_Query(dicPara, this.Controls);

            // The handler must be attached before OpenByConfig, because it is what creates
            // adpMenu_Perm and hands it back as the result adapter.
            this.dgv_Menu_Perm.UIOpenResult += new UIOpenResultEventHandler(dgv_Menu_Perm_UIOpenResult);

            // The developer configuration menu for the grid is added only when the AllowDevConfig
            // setting is on.
            if (AppConfig.Settings.AllowDevConfig)
            {
                this.dgv_Menu_Perm.CreateDevConfigMenu(new Control[] { this.dgvMenu });
            }

            // QueryMenuPermission reads the rows of dgvMenu, so it has to run after OpenByConfig
            // has filled the grid.
            this.dgv_Menu_Perm.OpenByConfig();

            //回写菜单权限
            this.QueryMenuPermission();
        }

        /// <summary>
        /// 菜单列表适配器设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_Menu_Perm_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            // A new menu adapter bound to dgvMenu is created each time the query raises
            // UIOpenResult.
            this.adpMenu_Perm = new Adapter.UserPermission4Menu_Result(this.dgvMenu);

            e.ResultAdapter = this.adpMenu_Perm;
        }

        /// <summary>
        /// Q查权限管理
        /// </summary>
        private void SetPermQuery_Q()
        {
            // Q and A use the same business object ID and the same query and result classes. They
            // differ only in OperationType, "1" here and "2" in SetPermQuery_A, and in the grid
            // they fill.
            StringDict dicPara = new StringDict();

            dicPara.Add("_BizObjID", "10047");

            //区分查操作，还是写表
            dicPara.Add("OperationType", "1");

            // The selected user or group is passed on from the page parameters so the query
            // returns that object's permissions.
            dicPara.Add("SelectedObject", this.dicPara["SelectedObject"]);

            dicPara.Add("SelectedObjectID", this.dicPara["SelectedObjectID"]);

            this.dgv_Q_Permission = new Presentation.UserPermission4PermQ_Query(dicPara, this.Controls);

            this.dgv_Q_Permission.UIOpenResult += new UIOpenResultEventHandler(dgv_Q_Permission_UIOpenResult);

            if (AppConfig.Settings.AllowDevConfig)
            {
                this.dgv_Q_Permission.CreateDevConfigMenu(new Control[] { this.dgv_Q });
            }

            this.dgv_Q_Permission.OpenByConfig();

            // adpQ_Permission is assigned inside dgv_Q_Permission_UIOpenResult, so this line
            // relies on OpenByConfig having raised that event. At this point the group code is
            // still "" and the flag false unless a selection has already occurred.
            this.adpQ_Permission.ChangePermission();
        }

        void dgv_Q_Permission_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            this.adpQ_Permission = new Adapter.UserPermission4PermQ_Result(this.dgv_Q);

            // The adapter starts with the group code and flag current at creation time. Later
            // selections and edits overwrite them.
            this.adpQ_Permission.mstrOperationGroupCode = this.strOperationGroupCode;

            this.adpQ_Permission.mbolPermissionType = this.blnPermissionType;

            e.ResultAdapter = this.adpQ_Permission;
        }

        /// <summary>
        /// A操作权限管理
        /// </summary>
        private void SetPermQuery_A()
        {
            StringDict dicPara = new StringDict();

            dicPara.Add("_BizObjID", "10047");

            //区分查操作，还是写表
            dicPara.Add("OperationType", "2");

            dicPara.Add("SelectedObject", this.dicPara["SelectedObject"]);

            dicPara.Add("SelectedObjectID", this.dicPara["SelectedObjectID"]);

            this.dgv_A_Permission = new Presentation.UserPermission4PermQ_Query(dicPara, this.Controls);

            this.dgv_A_Permission.UIOpenResult += new UIOpenResultEventHandler(dgv_A_Permission_UIOpenResult);

            if (AppConfig.Settings.AllowDevConfig)
            {
                this.dgv_A_Permission.CreateDevConfigMenu(new Control[] { this.dgv_A });
            }

            this.dgv_A_Permission.OpenByConfig();

            // As in SetPermQuery_Q, this needs OpenByConfig to have raised UIOpenResult so that
            // adpA_Permission exists.
            this.adpA_Permission.ChangePermission();
        }

        void dgv_A_Permission_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            // This adapter is the same class as the Q adapter, bound to dgv_A instead.
            this.adpA_Permission = new Adapter.UserPermission4PermQ_Result(this.dgv_A);

            this.adpA_Permission.mstrOperationGroupCode = this.strOperationGroupCode;

            this.adpA_Permission.mbolPermissionType = this.blnPermissionType;

            e.ResultAdapter = this.adpA_Permission;
        }

        /// <summary>
        /// 查询已配置的菜单权限，并回写到菜单列表
        /// </summary>
        /// <returns>权限数据</returns>
        private DataView QueryMenuPermission()
        {
            //软件标志
            int intSoftFlag = 0;

            // QSoft is checked first and gives 2. Otherwise App_SimpleBill gives 1, and everything
            // else gives 0.
            if (AppConfig.Settings.ClientSoftFlag == AppConfig.Settings.enClientSoftFlag.QSoft)
            {
                intSoftFlag = 2;
            }
            else if (AppShop.ApplicationPermission.App_SimpleBill)
            {
                intSoftFlag = 1;
            }
            else
            {
                intSoftFlag = 0;
            }

            //构造查询参数
            DataTable dtPara = new DataTable();

            dtPara.Columns.Add("UserID", typeof(int));
            dtPara.Columns.Add("UserGroupID", typeof(int));
            dtPara.Columns.Add("OperationType", typeof(int));
            dtPara.Columns.Add("SoftFlag", typeof(int));

            DataRow drPara = dtPara.NewRow();

            // Only one ID column is filled; the other stays DBNull, not 0 as in btnSubmit_Click.
            // On assignment, the string ID is converted to the column's int type.
            if (this.dicPara["SelectedObject"].Equals("User"))
            {
                drPara["UserID"] = this.dicPara["SelectedObjectID"];
            }
            else
            {
                drPara["UserGroupID"] = this.dicPara["SelectedObjectID"];
            }

            // OperationType 0 asks for menu-level permissions, matching the type btnSubmit_Click
            // gives to menu rows.
            drPara["OperationType"] = 0;
            drPara["SoftFlag"] = intSoftFlag;
            dtPara.Rows.Add(drPara);

            dtPara.AcceptChanges();

            DataView dvPermission;
            DataSet dsPermission;
            //调用接口
            SecAdminService.Execute(1003702, dtPara, out dvPermission, out dsPermission);

            int intCount = this.dgvMenu.Rows.Count;

            for (int i = 0; i < intCount; i++)
            {
                string strGroupCode = this.dgvMenu["OperationGroupCode", i].Value.ToString();

                // Single quotes are doubled so a group code containing a quote still forms a valid
                // string literal in the RowFilter expression.
                dvPermission.RowFilter = "OperationGroupCode='" + strGroupCode.Replace("'", "''") + "'";

                // Only the first matching permission row is used. Menu rows with no match keep the
                // values the grid already had.
                if (dvPermission.Count > 0)
                {
                    this.dgvMenu["PermissionType", i].Value = dvPermission[0]["PermissionType"];

                    this.dgvMenu["OperationBizObjID", i].Value = dvPermission[0]["OperationBizObjID"];
                }
            }

            // The returned view still carries the filter for the last menu row. SetPermIni ignores
            // the return value.
            return dvPermission;
        }

        #region Dispose析构方法

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is the designer's container. It is disposed only on an explicit Dispose,
            // before the base class releases its own resources.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #endregion
    }
}
