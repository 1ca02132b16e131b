/*
 * Shows and edits one employee's region data permissions inside a user control. Setting UserID is
 * the main entry point: it checks whether the employee is an admin, loads their permission row
 * into the two checkboxes, and calls RefreshRegionPermission. RefreshRegionPermission reruns a
 * shared query object that fills grdPermission and relabels the selected tree node with the grant
 * count. Checking or unchecking either checkbox saves a one-row table through
 * DataPermissionService. Each checkbox handler is detached whenever code sets Checked itself, so
 * that only user clicks reach the saving handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.UIControl;

namespace ZalveZa.SBBase.CustomerDataPermission
{
    /// <summary>
    /// 功  能:区域权限功能（仅限区域关联单据）
    /// </summary>
    public partial class RegionPermission : UserControl
    {
        /// <summary>
        /// Tree node whose Text RefreshRegionPermission rewrites with the grant count; while it or
        /// its Tag is null, no relabelling happens.
        /// </summary>
        TreeNode _selectedNode = null;
        /// <summary>
        /// Employee the saves write for; 0 until UserID is set to a positive value.
        /// </summary>
        long _userID = 0;
        bool _IsSuperAdmin = false; //控制该用户是否为超级管理员
        /// <summary>
        /// True while the UserID setter reloads state, so that
        /// ckbHasAutoAddRegionRight_ValueChanged does not save values that are only being loaded.
        /// </summary>
        bool IsRefreshingForSetAutoAddRegionRight = false;//是否在刷新设置自动添加权限

        #region  构造函数

        public RegionPermission()
        {
            InitializeComponent();
            // Runs before the handlers are attached, so the first load triggers no save; with user
            // 0 the method only opens the query and returns before touching any tree node.
            RefreshRegionPermission(0);

            ckbHasAllRegionRight.CheckedChanged += ckbHasAllRegionRight_ValueChanged;
            ckbHasAutoAddRegionRight.CheckedChanged += ckbHasAutoAddRegionRight_ValueChanged; 
            // Places the auto-add checkbox 420 pixels to the right of the all-regions checkbox on
            // the same row; with the designer's position (6, 20) it ends up at (426, 20).
            ckbHasAutoAddRegionRight.Location = new Point(ckbHasAllRegionRight.Location.X + 420, ckbHasAllRegionRight.Location.Y);
        }

        #endregion

        #region 属性操作
        /// <summary>
        /// 设置自动添加区域权限checkbox中的勾选状态
        /// </summary>
        public bool SelectAutoAddRegionRight
        {
            // Changes only the checkbox: the handler is detached, so nothing is saved, and the
            // finally block reattaches it even if setting Checked throws.
            set
            {
                //可以自动添加区域权限
                try
                {
                    ckbHasAutoAddRegionRight.CheckedChanged -= new EventHandler(ckbHasAutoAddRegionRight_ValueChanged);
                    this.ckbHasAutoAddRegionRight.Checked = value;
                }
                finally
                {
                    ckbHasAutoAddRegionRight.CheckedChanged += new EventHandler(ckbHasAutoAddRegionRight_ValueChanged);
                }
            }
        }

        /// <summary>
        /// 所选职员ID－－－根据所选职员ID设置数据权限
        /// </summary>
        /// <remarks>Long</remarks>
        public long UserID
        {
            // Setting a value reloads the whole control for that employee; the all-regions handler
            // calls this again with _userID after each click to re-sync with the stored data.
            set
            {
                //记录所选职员ID
                _userID = value;
                if (value > 0)
                {
                    this.Enabled = true;
                    _IsSuperAdmin = QueryUserIsAdmin(value);
                    // Held true for both branches below, because loading the grid and checkboxes
                    // may change the auto-add checkbox, and that change must not be written back.
                    IsRefreshingForSetAutoAddRegionRight = true;
                    // An admin always shows "all regions", locked and without firing the
                    // confirm-and-save handler, while the grid and data area are disabled and the
                    // grid is queried with user 0.
                    if (_IsSuperAdmin)
                    {
                        this.lblMessage.Visible = true;
                        this.ckbHasAllRegionRight.ReadOnly = true;
                        ckbHasAllRegionRight.CheckedChanged -= new EventHandler(ckbHasAllRegionRight_ValueChanged);
                        ckbHasAllRegionRight.Checked = true;
                        ckbHasAllRegionRight.CheckedChanged += new EventHandler(ckbHasAllRegionRight_ValueChanged);
                        SetFormControlEnable(false);
                        this.grdPermission.Enabled = false;
                        RefreshRegionPermission(0);
                    }
                    else
                    {
                        this.lblMessage.Visible = false;
                        this.ckbHasAllRegionRight.ReadOnly = false;
                        this.Enabled = true;
                        this.grdPermission.Enabled = true;
                        // A non-admin's stored HasAllRegionRight decides the checkbox, and the
                        // grid is queried with their real ID.
                        DataView dv = QueryUserByID(value);
                        SetHasAllRegionRight(dv);
                        RefreshRegionPermission(value);
                    }
                    IsRefreshingForSetAutoAddRegionRight = false;
                }
                else
                {
                    // Zero or a negative ID disables the whole control and leaves the previously
                    // loaded data on screen.
                    this.lblMessage.Visible = false;
                    this.Enabled = false;
                }

                // Runs for every value, including 0: without this operation code, the all-regions
                // checkbox stays read-only even for non-admins.
                if (!ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyHasPermissionByOptCode("D10107_btnSavePermissionData"))
                {
                    this.ckbHasAllRegionRight.ReadOnly = true;
                    this.gbPermission.Text = "";
                }
            }
        }



        /// <summary>
        /// 根据职员ID查询区域权限表
        /// </summary>
        /// <remarks>Long</remarks>
        private DataView QueryUserByID(long value)
        {
            // The ID is appended straight into the filter text, so 42 gives "UserID = 42".
            return (DataView)DataPermissionService.QueryView(1028900, "UserID = " + value);
        }

        /// <summary>
        /// 根据职员ID判断是否为超级管理员
        /// </summary>
        /// <remarks>Long</remarks>
        private bool QueryUserIsAdmin(long value)
        {
            // Returns true only when the first matching row has IsAdminGroup whose text is exactly
            // "1"; no rows or a DBNull value give false.
            DataView dv = (DataView)DataPermissionService.QueryView(1300, "UserID=" + value);
            if (dv.Count <= 0)
                return false;
            DataRowView drv = dv[0];
            if (drv["IsAdminGroup"] == DBNull.Value)
                return false;
            return drv["IsAdminGroup"].ToString() == "1";
        }

        /// <summary>
        /// 当treeview的节点发生变化时进行相应的业务处理
        /// </summary>
        public TreeNode SelectedNode
        {
            set { this._selectedNode = value; }
        }


        #endregion

        #region 逻辑操作

        /// <summary>
        /// 查询职员的区域权限，并在所选节点上显示授权数
        /// </summary>
        private void RefreshRegionPermission(long userID)
        {
            // The query object is built and opened only on the first call, which the constructor
            // makes; each later call just swaps in the new UserID and reruns it.
            if (_automationQuery == null)
            {
                ZalveZa.BaseType.StringDict dict = new ZalveZa.BaseType.StringDict();
                dict["_BizObjID"] = "10290";
                _automationQuery = new RegionRightQuery(dict, this.Controls);
                _automationQuery.UserID = userID.ToString();
                // The result adapter that binds data to grdPermission is supplied through this
                // event when the query opens.
                _automationQuery.UIOpenResult += new UIOpenResultEventHandler(_automationQuery_UIOpenResult);

                //开发配置菜单
                if (ZalveZa.AppConfig.Settings.AllowDevConfig)
                {
                    _automationQuery.CreateDevConfigMenu(new Control[] { this.grdPermission });
                }
                _automationQuery.OpenByConfig();
            }
            else
            {
                _automationQuery.UserID = userID.ToString();
                _automationQuery.PerformQuery();
            }

            // The node label is only updated for a real employee with a selected node that carries
            // row data.
            if (userID <= 0 || _selectedNode == null || _selectedNode.Tag == null)
                return;

            DataView dv = (DataView)DataPermissionService.QueryView(1028900, "UserID=" + userID);
            if (dv.Count <= 0)
                return;

            DataRowView drvNode = _selectedNode.Tag as DataRowView;
            DataRowView drvRight = dv[0];
            string permissionCount;
            // A stored HasAllRegionRight of 1 shows "所有" instead of the region count.
            if (Convert.ToInt32(drvRight["HasAllRegionRight"]) == 1)
                permissionCount = "所有";
            else
                permissionCount = drvRight["PermissionRegionCount"].ToString();

            // Trailing spaces are trimmed from the login name, so "abc  " with a count of 5 gives
            // the label "abc(授权数:5)", used for both Text and Name.
            string nodeText = drvNode["LoginNameCurr"].ToString().TrimEnd() + "(授权数:" + permissionCount + ")";
            _selectedNode.Text = nodeText;
            _selectedNode.Name = nodeText;
        }

        void _automationQuery_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            // A new adapter is created each time the query opens, bound to grdPermission and this
            // control.
            _UIOpenResultAdapter = new ZalveZa.SBBase.Adapter.SBPermOperation_RegionManage_Result(grdPermission, this);
            e.ResultAdapter = _UIOpenResultAdapter;
        }

        /// <summary>
        /// 根据职员的区域权限设置所有区域的checkbox的勾选状态
        /// </summary>
        private void SetHasAllRegionRight(DataView dv)
        {
            // An empty view leaves the checkbox unchanged; otherwise only the text "1" counts as
            // checked.
            if (dv.Count <= 0)
                return;

            bool hasAllRegionRight = dv[0]["HasAllRegionRight"].ToString() == "1";
            // Detached so that loading the stored value does not show the confirm dialog or save
            // again.
            ckbHasAllRegionRight.CheckedChanged -= new EventHandler(ckbHasAllRegionRight_ValueChanged);
            this.ckbHasAllRegionRight.Checked = hasAllRegionRight;
            ckbHasAllRegionRight.CheckedChanged += new EventHandler(ckbHasAllRegionRight_ValueChanged);
        }

        /// <summary>
        /// 设置职员数据区和自动添加区域权限的可用状态
        /// </summary>
        /// <remarks>bool</remarks>
        private void SetFormControlEnable(bool flag)
        {

            this.gbEmployeeData.Enabled = flag;
            this.ckbHasAutoAddRegionRight.Enabled = flag;
        }



        #endregion

        #region 事件

        /// <summary>
        /// 所有区域的checkbox的值改变触发
        /// </summary>
        /// <remarks>checkbox值改变触发</remarks>
        private void ckbHasAllRegionRight_ValueChanged(object sender, EventArgs e)
        {
            // Detached for the whole handler because the branches below set Checked themselves;
            // the finally block reattaches it.
            this.ckbHasAllRegionRight.CheckedChanged -= ckbHasAllRegionRight_ValueChanged;
            try
            {
                // A check asks for confirmation first; a decline reverts the box to unchecked, and
                // that return still runs the finally block.
                if (ckbHasAllRegionRight.Checked == true)
                {
                    DialogResult dlgResult = ZalveZa.Helper.WinFunction.ShowConfirmMessage("是否确认授权该用户拥有所有区域关联单据的操作权限？");
                    if (dlgResult == DialogResult.Yes)
                    {
                        #region --------------向数据权限表里添加数据--------------
                        // Builds a one-row table for the save: this user, the new all-regions
                        // flag, and RegionNCodeID 0.
                        System.Data.DataTable dtPageFormFormat = new System.Data.DataTable();
                        dtPageFormFormat.Columns.Add("UserID", typeof(Int64));
                        dtPageFormFormat.Columns.Add("HasAllRegionRight", typeof(Boolean));
                        dtPageFormFormat.Columns.Add("RegionNCodeID", typeof(Int64));
                        DataRow brPageFormat = dtPageFormFormat.NewRow();
                        brPageFormat["UserID"] = _userID;
                        brPageFormat["HasAllRegionRight"] = ckbHasAllRegionRight.Checked;
                        brPageFormat["RegionNCodeID"] = 0;
                        dtPageFormFormat.Rows.Add(brPageFormat);
                        dtPageFormFormat.AcceptChanges();
                        DataView dvResult;
                        DataSet dsResult;
                        DataPermissionService.SaveTable(1028900, dtPageFormFormat, out dvResult, out dsResult);
                        #endregion

                        // With all regions granted, the per-region data area and the auto-add
                        // option are disabled.
                        SetFormControlEnable(false);
                    }
                    else
                    {
                        this.ckbHasAllRegionRight.Checked = false;
                        return;
                    }
                }
                else//没有选中
                {
                    //判断是否是超级管理员
                    if (this._IsSuperAdmin)
                    {
                        this.ckbHasAllRegionRight.Checked = true;
                        ZalveZa.Helper.WinFunction.ShowNormalMessage("该用户为超级管理员！不允许对其部门权限进行授权！");
                    }
                    else
                    {
                        SetFormControlEnable(true);


                        #region --------------向数据权限表里添加数据--------------
                        System.Data.DataTable dtPageFormFormat = new System.Data.DataTable();
                        dtPageFormFormat.Columns.Add("UserID", typeof(Int64));
                        dtPageFormFormat.Columns.Add("HasAllRegionRight", typeof(Boolean));
                        dtPageFormFormat.Columns.Add("RegionNCodeID", typeof(Int64));
                        DataRow brPageFormat = dtPageFormFormat.NewRow();
                        brPageFormat["UserID"] = _userID;
                        brPageFormat["HasAllRegionRight"] = ckbHasAllRegionRight.Checked;
                        brPageFormat["RegionNCodeID"] = 0;
                        dtPageFormFormat.Rows.Add(brPageFormat);
                        dtPageFormFormat.AcceptChanges();
                        DataView dvResult;
                        DataSet dsResult;
                        DataPermissionService.SaveTable(1028900, dtPageFormFormat, out dvResult, out dsResult);
                        #endregion

                        // After clearing all-region access, auto-add is switched on only when the
                        // user has a stored row whose IsAutoAddRegionRight is empty; a stored true
                        // or false is kept.
                        DataView dvUserIsAutoAddRegionRight = (DataView)PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1028900, "IsAutoAddRegionRight", string.Format(" UserID ={0}", _userID));
                        if (dvUserIsAutoAddRegionRight.Table.Rows.Count > 0 && String.IsNullOrEmpty(dvUserIsAutoAddRegionRight.Table.Rows[0][0].ToString()))
                        {
                            SetAutoAddRegionRight(true);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Errors are reported and not rethrown, so the finally block still re-syncs the
                // control.
                ZalveZa.Helper.WinFunction.DealWithError(exp);
            }
            finally
            {
                this.ckbHasAllRegionRight.CheckedChanged += new EventHandler(ckbHasAllRegionRight_ValueChanged);
                // Reassigning the same ID reruns the setter, which reloads the checkboxes, grid
                // and node label from the stored data after any outcome above.
                UserID = _userID;
            }
        }

        void ckbHasAutoAddRegionRight_ValueChanged(object sender, EventArgs e)
        {
            this.ckbHasAutoAddRegionRight.CheckedChanged -= ckbHasAutoAddRegionRight_ValueChanged;
            try
            {
                // Saves only genuine user changes; changes made while the UserID setter is loading
                // state are ignored.
                if (!IsRefreshingForSetAutoAddRegionRight)//在刷新设置新追加的区域权限
                    SetAutoAddRegionRight(ckbHasAutoAddRegionRight.Checked);
            }
            catch (Exception exp)
            {
                ZalveZa.Helper.WinFunction.DealWithError(exp);
            }
            finally
            {
                // Reattached even after a failed save, so later clicks are still handled.
                this.ckbHasAutoAddRegionRight.CheckedChanged += new EventHandler(ckbHasAutoAddRegionRight_ValueChanged);
            }
        }

        #endregion

    
        /// <summary>
        /// 设置自动添加属性
        /// </summary>
        /// <param name="IsAutoAddRegionRight"></param>
        public void SetAutoAddRegionRight(bool IsAutoAddRegionRight)
        {
            #region --------------向数据权限表里添加数据--------------
            // Saves one row holding the current _userID and the flag, so UserID must be set first;
            // unlike the all-regions saves, this goes through the other table ID.
            System.Data.DataTable dtPageFormFormat = new System.Data.DataTable();
            dtPageFormFormat.Columns.Add("UserID", typeof(Int64));
            dtPageFormFormat.Columns.Add("IsAutoAddRegionRight", typeof(Boolean));
            DataRow brPageFormat = dtPageFormFormat.NewRow();
            brPageFormat["UserID"] = _userID;
            brPageFormat["IsAutoAddRegionRight"] = IsAutoAddRegionRight;
            dtPageFormFormat.Rows.Add(brPageFormat);
            dtPageFormFormat.AcceptChanges();
            DataView dvResult;
            DataSet dsResult;
            DataPermissionService.SaveTable(1028902, dtPageFormFormat, out dvResult, out dsResult);
            #endregion


        }
    }


}
