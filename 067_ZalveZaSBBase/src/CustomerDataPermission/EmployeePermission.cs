/*
 * Shows and edits one user's employee data permissions: whether the user may act on documents
 * linked to all employees, and whether newly added employees are granted by default. Assigning
 * UserID drives everything. It checks the admin group in table 1300, reads stored rights from
 * 1028700, sets the all-employee checkbox with its handler detached, and reruns the grid query
 * through DisplayDepartmentCount, which also rewrites the bound tree node's caption. Ticking
 * either checkbox saves a single-row table with Tools.Misc.BatchSave, and the all-employee handler
 * then reassigns UserID so the control reloads from stored data. Set SelectedNode before UserID if
 * the node caption should update.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.BaseType;
using ZalveZa.AppConfig;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SBBase.CustomerDataPermission
{
    public partial class EmployeePermission : UserControl
    {

        #region 属性
        /// <summary>
        /// DisplayDepartmentCount rewrites this node's Text and Name. Its Tag is read as a
        /// DataRowView with a LoginNameCurr column, and a null Tag skips the caption update.
        /// </summary>
        private TreeNode myNode;
        /// <summary>
        /// The user whose rights are shown and saved. Every save method writes this value into its
        /// row, so it must be assigned through UserID before anything is saved.
        /// </summary>
        private long mlngUserID = 0L;
        /// <summary>
        /// Set by the UserID setter. While it is true, unchecking the all-employee box is reverted
        /// with a message.
        /// </summary>
        private bool blnSuperUserGrLogin = false;
        private bool blnIsAutoAddEmployee = false;
        /// <summary>
        /// True only while the UserID setter refreshes a positive user, so the auto-add handler
        /// does not save changes made during that refresh.
        /// </summary>
        private bool hasBytomMsg = false;
        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EmployeePermission()
        {
            PrepareControl(this);
            InitializeComponent();

            // The first call, with 0, creates and opens the grid query for user "0". The tree-node
            // step returns early because the ID is not positive.
            this.DisplayDepartmentCount(0L);
            // Handlers are attached after the designer sets the initial Checked values. Elsewhere
            // they are detached whenever code changes Checked itself.
            this.ckbHasAllEmployeeRight.CheckedChanged += new EventHandler(ckbHasAllEmployeeRight_CheckedChanged);
            this.ckbHasAutoAddEmployeeRight.CheckedChanged += new EventHandler(ckbHasAutoAddEmployeeRight_CheckedChanged);

            // Overrides the designer position. With the all-employee box at (8,20), this puts the
            // auto-add box at (428,20) on the same row.
            this.ckbHasAutoAddEmployeeRight.Location = new Point(this.ckbHasAllEmployeeRight.Location.X + 420, this.ckbHasAllEmployeeRight.Location.Y);
        }

        /// <summary>
        /// 是否默认新增的关联业务员
        /// </summary>
        public bool SelectAutoAddDepartmentRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    // Detaching keeps this programmatic change away from the handler, which would
                    // otherwise save it through SetAutoAddEmployeeRight. The finally reattaches
                    // the handler even if setting Checked throws.
                    this.ckbHasAutoAddEmployeeRight.CheckedChanged -= new EventHandler(ckbHasAutoAddEmployeeRight_CheckedChanged);
                    this.ckbHasAutoAddEmployeeRight.Checked = value;
                }
                finally
                {
                    this.ckbHasAutoAddEmployeeRight.CheckedChanged += new EventHandler(ckbHasAutoAddEmployeeRight_CheckedChanged);
                }
            }
        }

        /// <summary>
        /// 用户ID
        /// </summary>
        public long UserID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.mlngUserID = value;

                // A zero or negative ID means no user, so the whole control is disabled and
                // nothing is loaded. The permission check at the end of the setter still runs.
                if (value <= 0L)
                {
                    this.lblMessage.Visible = false;
                    this.Enabled = false;
                }
                else
                {
                    this.Enabled = true;
                    this.blnSuperUserGrLogin = IsSuperUserGroup(value);
                    // Raised for the duration of the refresh so that no auto-add CheckedChanged
                    // raised during it is saved. It is cleared again once both branches finish.
                    this.hasBytomMsg = true;

                    if (this.blnSuperUserGrLogin)
                    {
                        this.lblMessage.Visible = true;
                        this.ckbHasAllEmployeeRight.ReadOnly = true;
                        // The handler is detached around the forced check, so an admin gets no
                        // confirmation dialog and no save.
                        this.ckbHasAllEmployeeRight.CheckedChanged -= new EventHandler(ckbHasAllEmployeeRight_CheckedChanged);
                        this.ckbHasAllEmployeeRight.Checked = true;
                        this.ckbHasAllEmployeeRight.CheckedChanged += new EventHandler(ckbHasAllEmployeeRight_CheckedChanged);
                        // For an admin, the employee area and the auto-add box are disabled. The
                        // grid is queried with ID 0 instead of this user, and the node caption is
                        // not updated.
                        this.SetEnable(false);
                        this.grdPermission.Enabled = false;
                        this.DisplayDepartmentCount(0L);
                    }
                    else
                    {
                        this.lblMessage.Visible = false;
                        this.ckbHasAllEmployeeRight.ReadOnly = false;
                        this.Enabled = true;
                        this.grdPermission.Enabled = true;

                        // For a non-admin, the stored all-employee flag is shown, the grid is
                        // queried for this user and the node caption is rewritten.
                        DataView dv = GetUserRights(value);
                        this.ShowUserRights(dv);
                        this.DisplayDepartmentCount(value);
                    }

                    this.hasBytomMsg = false;
                }

                // Runs on every assignment, including non-positive IDs. Without the
                // save-permission operation code, the all-employee box becomes read-only whatever
                // the branches above set.
                if (!PerformVerifyPermission.VerifyHasPermissionByOptCode("D10107_btnSavePermissionData"))
                {
                    this.ckbHasAllEmployeeRight.ReadOnly = true;
                    this.gbPermission.Text = "";
                }
            }
        }

        /// <summary>
        /// 选中的树节点
        /// </summary>
        public TreeNode SelectedNode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only stored here. It is used on the next DisplayDepartmentCount call, which
                // happens on the next UserID assignment.
                myNode = value;
            }
        }

        #endregion 属性

        #region 方法
        /// <summary>
        /// 查询用户的职员权限，并在树节点上显示授权数量
        /// </summary>
        /// <param name="mlngUserID"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisplayDepartmentCount(long mlngUserID)
        {
            // The first call builds the query for business object 10288. It subscribes
            // UIOpenResult so the grid adapter is created when the query opens, then opens it from
            // configuration. Later calls only change UserID and rerun the query.
            if (mQuery == null)
            {
                StringDict initParams = new StringDict();

                initParams.Add("_BizObjID", "10288");

                mQuery = new ZalveZa.SBBase.Presentation.EmployeePermission_Query(initParams, this.Controls);
                mQuery.UserID = mlngUserID.ToString();
                mQuery.UIOpenResult += new UIOpenResultEventHandler(EmployeePermission_Query_UIOpenResult);

                //判断是否允许开发时配置
                if (ZalveZa.AppConfig.Settings.AllowDevConfig)
                {
                    mQuery.CreateDevConfigMenu(new Control[] { this.grdPermission });
                }
                mQuery.OpenByConfig();
            }
            else
            {
                mQuery.UserID = mlngUserID.ToString();
                mQuery.PerformQuery();
            }

            //判断是否绑定了树节点
            if (mlngUserID <= 0 || myNode == null || myNode.Tag == null)
            {
                return;
            }

            // Same table and filter as GetUserRights. When no row is stored, the caption is left
            // unchanged.
            DataView dv = (DataView)Tools.Misc.GetTable(1028700, "UserID=" + mlngUserID);

            if (dv.Count <= 0)
            {
                return;
            }

            DataRowView drvPermissionValue = myNode.Tag as DataRowView;

            String EmployeeQty;
            // A stored HasAllEmployeeRight of 1 gives "所有"; otherwise the text is
            // PermissionEmployeeCount. For example, LoginNameCurr "user01  " with a count of 5
            // yields "user01(授权数:5)". Name is kept equal to Text, so key lookups must use the new
            // caption.
            if (Convert.ToInt32(dv[0]["HasAllEmployeeRight"]) == 1)
            {
                EmployeeQty = "所有";
            }
            else
            {
                EmployeeQty = dv[0]["PermissionEmployeeCount"].ToString();
            }
            this.myNode.Text = drvPermissionValue["LoginNameCurr"].ToString().TrimEnd() + "(授权数:" + EmployeeQty + ")";
            this.myNode.Name = this.myNode.Text;
        }

        /// <summary>
        /// 设置查询结果的显示适配器
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EmployeePermission_Query_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            // The adapter binds query results to grdPermission. It is kept in mResult and handed
            // back through the event args.
            mResult = new ZalveZa.SBBase.Adapter.EmployeePermission_Result(this.grdPermission, this);
            e.ResultAdapter = mResult;
        }

        /// <summary>
        /// 显示是否拥有所有范围关联单据
        /// </summary>
        /// <param name="dv">用户部门授权信息</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowUserRights(DataView dv)
        {
            // An empty view leaves the checkbox at its current value.
            if (dv.Count <= 0)
            {
                return;
            }

            // Only a value that prints as "1" counts as granted.
            bool HasAllEmployeeRight = ((dv[0]["HasAllEmployeeRight"].ToString() == "1") ? true : false);
            // Detached so that showing stored state does not prompt for confirmation or save it
            // again.
            this.ckbHasAllEmployeeRight.CheckedChanged -= new EventHandler(ckbHasAllEmployeeRight_CheckedChanged);

            this.ckbHasAllEmployeeRight.Checked = HasAllEmployeeRight;


            this.ckbHasAllEmployeeRight.CheckedChanged += new EventHandler(ckbHasAllEmployeeRight_CheckedChanged);
        }

        /// <summary>
        /// 设置职员区域和默认新增选项的可用性
        /// </summary>
        /// <param name="flag"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetEnable(bool flag)
        {
            // The group box contains the permission grid, so the grid follows this flag.
            this.gbEmployeeData.Enabled = flag;
            this.ckbHasAutoAddEmployeeRight.Enabled = flag;
        }

        /// <summary>
        /// 获取用户的部门权限信息
        /// </summary>
        /// <param name="lngUserID">用户标识</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataView GetUserRights(long lngUserID)
        {
            // May return an empty view when the user has no stored row; ShowUserRights handles
            // that case.
            DataView dv = (DataView)Tools.Misc.GetTable(1028700, "UserID = " + lngUserID);

            return dv;
        }

        /// <summary>
        /// 判断用户是否属于超级管理员组
        /// </summary>
        /// <param name="lngUserID">用户标识</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsSuperUserGroup(long lngUserID)
        {
            // A missing row or a DBNull IsAdminGroup returns false. Only a value printing as "1"
            // returns true.
            DataView dv = (DataView)Tools.Misc.GetTable(1300, "UserID=" + lngUserID);
            if (dv.Count <= 0)
            {
                return false;
            }

            DataRowView drvUser = dv[0];
            if (drvUser["IsAdminGroup"] == DBNull.Value)
            {
                return false;
            }

            return drvUser["IsAdminGroup"].ToString() == "1";
        }

        #region 元素值改变触发事件处理
        /// <summary>
        /// 设置是否拥有所有范围关联单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ckbHasAllEmployeeRight_CheckedChanged(object sender, EventArgs e)
        {
            // Detached for the whole run so that the resets of Checked below, after a No answer or
            // for an admin, do not re-enter this handler. The finally reattaches it.
            this.ckbHasAllEmployeeRight.CheckedChanged -= new EventHandler(ckbHasAllEmployeeRight_CheckedChanged);
            try
            {
                if (this.ckbHasAllEmployeeRight.Checked)
                {
                    if (ZalveZa.Helper.WinFunction.ShowConfirmMessage("是否确认授权该用户拥有所有职员关联单据的操作权限？") == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Builds one row with UserID, the flag (true here) and EmployeeNCodeID 0,
                        // and saves it to 1028700.
                        DataTable tabPermissionDepartment = new DataTable();
                        tabPermissionDepartment.Columns.Add("UserID", typeof(Int64));
                        tabPermissionDepartment.Columns.Add("HasAllEmployeeRight", typeof(Boolean));
                        tabPermissionDepartment.Columns.Add("EmployeeNCodeID", typeof(Int64));
                        DataRow drNew = tabPermissionDepartment.NewRow();
                        drNew["UserID"] = mlngUserID;
                        drNew["HasAllEmployeeRight"] = this.ckbHasAllEmployeeRight.Checked;
                        drNew["EmployeeNCodeID"] = 0;
                        tabPermissionDepartment.Rows.Add(drNew);
                        tabPermissionDepartment.AcceptChanges();

                        System.Data.DataView dv1;
                        System.Data.DataSet objDataSet;

                        Tools.Misc.BatchSave(1028700, tabPermissionDepartment, out dv1, out objDataSet);

                        // Once all employees are granted, the per-employee grid and the auto-add
                        // box are disabled.
                        SetEnable(false);
                    }
                    else
                    {
                        // Declining reverts the tick. The return still runs the finally, so the
                        // control reloads.
                        this.ckbHasAllEmployeeRight.Checked = false;
                        return;
                    }
                }
                else
                {
                    if (blnSuperUserGrLogin)
                    {
                        // An admin must keep all-employee rights, so the untick is undone without
                        // saving.
                        this.ckbHasAllEmployeeRight.Checked = true;
                        WinFunction.ShowNormalMessage("该用户为超级管理员！不允许对其部门权限进行授权！");
                        return;
                    }
                    else
                    {

                        // Re-enables the employee area, then saves the same one-row shape with the
                        // flag false.
                        SetEnable(true);
                        DataTable tabPermissionDepartment = new DataTable();
                        tabPermissionDepartment.Columns.Add("UserID", typeof(Int64));
                        tabPermissionDepartment.Columns.Add("HasAllEmployeeRight", typeof(Boolean));
                        tabPermissionDepartment.Columns.Add("EmployeeNCodeID", typeof(Int64));
                        DataRow drNew = tabPermissionDepartment.NewRow();
                        drNew["UserID"] = mlngUserID;
                        drNew["HasAllEmployeeRight"] = this.ckbHasAllEmployeeRight.Checked;
                        drNew["EmployeeNCodeID"] = 0;
                        tabPermissionDepartment.Rows.Add(drNew);
                        tabPermissionDepartment.AcceptChanges();

                        System.Data.DataView dv1;
                        System.Data.DataSet objDataSet;

                        Tools.Misc.BatchSave(1028700, tabPermissionDepartment, out dv1, out objDataSet);

                        // After saving false, reads IsAutoAddEmployeeRight for the user. If a row
                        // exists and the value prints blank (null or DBNull), auto-add is switched
                        // on by default and saved.
                        DataView updatePermission = (DataView)ClientExcuteSQL.ExecuteViewQuery(1028700, "IsAutoAddEmployeeRight", string.Format(" UserID ={0}", mlngUserID));
                        if (updatePermission.Table.Rows.Count > 0 && (string.IsNullOrWhiteSpace(updatePermission.Table.Rows[0][0].ToString())))
                        {
                            this.SetAutoAddEmployeeRight(true);
                        }
                    }
                }
            }
            catch (System.Exception exp)
            {
                // Errors from the dialogs or the saves are reported here, and the finally still
                // reloads the control.
                WinFunction.DealWithError(exp);
            }
            finally
            {
                this.ckbHasAllEmployeeRight.CheckedChanged += new EventHandler(ckbHasAllEmployeeRight_CheckedChanged);
                // Reassigning UserID reloads the checkboxes, grid and node caption from stored
                // data. The display then matches what was actually saved, even after a cancel or
                // an error.
                this.UserID = mlngUserID;
            }
        }

        /// <summary>
        /// 设置是否默认新增职员关联权限
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ckbHasAutoAddEmployeeRight_CheckedChanged(object sender, EventArgs e)
        {
            this.ckbHasAutoAddEmployeeRight.CheckedChanged -= new EventHandler(ckbHasAutoAddEmployeeRight_CheckedChanged);
            try
            {
                // Skips saving while the UserID setter is refreshing, so only user clicks are
                // written.
                if (!this.hasBytomMsg)
                {
                    SetAutoAddEmployeeRight(this.ckbHasAutoAddEmployeeRight.Checked);
                }
            }
            catch (System.Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
            finally
            {
                this.ckbHasAutoAddEmployeeRight.CheckedChanged += new EventHandler(ckbHasAutoAddEmployeeRight_CheckedChanged);
            }
        }

        /// <summary>
        /// 是否默认新增职员关联权限
        /// </summary>
        /// <param name="IsAutoAddEmployeeRight"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAutoAddEmployeeRight(bool IsAutoAddEmployeeRight)
        {
            // Public, and it uses the current mlngUserID, so UserID must be assigned first. It
            // saves one row of UserID and the flag to 1028702, not to the 1028700 view read after
            // unchecking all-employee.
            DataTable _tbPermission;
            DataRow _drPermission;

            _tbPermission = new DataTable();
            _tbPermission.Columns.Add("UserID", typeof(Int64));
            _tbPermission.Columns.Add("IsAutoAddEmployeeRight", typeof(bool));
            _drPermission = _tbPermission.NewRow();
            _drPermission["UserID"] = mlngUserID;

            _drPermission["IsAutoAddEmployeeRight"] = IsAutoAddEmployeeRight;
            _tbPermission.Rows.Add(_drPermission);
            _tbPermission.AcceptChanges();

            System.Data.DataView dv1;
            System.Data.DataSet objDataSet;

            Tools.Misc.BatchSave(1028702, _tbPermission, out dv1, out objDataSet);
        }

        #endregion 元素值改变触发事件处理

        #endregion 方法
    }
}
