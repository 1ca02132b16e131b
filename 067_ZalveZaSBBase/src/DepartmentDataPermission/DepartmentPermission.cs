/*
 * A user control that edits one user's department data rights: an "all departments" flag, an
 * auto-add flag, and a grid of per-department rights filled through a query object. Setting UserID
 * drives the control. It checks admin status, sets the checkboxes without firing their handlers,
 * reruns the query and rewrites the selected tree node's caption with the grant count. The two
 * checkbox handlers save changes by sending one-row DataTables to stored procedures, and detach
 * themselves while they run so that setting Checked in code does not re-enter them. The autoOpen
 * flag makes the auto-add handler ignore changes made while a user is being loaded.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.AppConfig;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
using ZalveZa.SBBase.Presentation;
using ZalveZa.SBBase.Adapter;

namespace ZalveZa.SBBase.DepartmentDataPermission
{
    /// <summary>
    /// 描述：部门数据权限设置类
    /// </summary>
    public partial class DepartmentPermission : UserControl
    {
        #region 构造函数

        public DepartmentPermission()
        {
            InitializeComponent();

            // The first call creates the query object with user 0; later calls reuse it and only
            // rerun it. The tree-node caption step is skipped because the ID is 0.
            Query(0);
            // The handlers are attached only after the initial query, so nothing that first load
            // does to the checkboxes can trigger a save.
            ckbHasAllDepartmentRight.CheckedChanged += new EventHandler(ckbHasAllDepartmentRight_CheckedChanged);
            ckbHasAutoAddDepartmentRight.CheckedChanged += new EventHandler(ckbHasAutoAddDepartmentRight_CheckedChanged);
        }

        void ckbHasAutoAddDepartmentRight_CheckedChanged(object sender, EventArgs e)
        {
            // Detaching first keeps code-driven changes inside this method from re-entering it.
            // The finally block reattaches the handler even when the save throws.
            ckbHasAutoAddDepartmentRight.CheckedChanged -= new EventHandler(ckbHasAutoAddDepartmentRight_CheckedChanged);
            try
            {
                // autoOpen is true only inside the UserID setter, so a value shown while loading a
                // user is not written back to the database.
                if (autoOpen)
                {
                    return;
                }
                SetAutoAddDepartmentRight(ckbHasAutoAddDepartmentRight.Checked);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                ckbHasAutoAddDepartmentRight.CheckedChanged += new EventHandler(ckbHasAutoAddDepartmentRight_CheckedChanged);
            }
        }
        /// <summary>
        /// 是否具有所有部门的授权
        /// </summary>
        void ckbHasAllDepartmentRight_CheckedChanged(object sender, EventArgs e)
        {
            ckbHasAllDepartmentRight.CheckedChanged -= new EventHandler(ckbHasAllDepartmentRight_CheckedChanged);
            try
            {
                // When checked and confirmed, the code stores a row with the flag true and
                // department 0 through procedure 1021700. It then disables the per-department grid
                // and the auto-add box.
                if (ckbHasAllDepartmentRight.Checked)    //添加所有权限
                {
                    if (WinFunction.ShowConfirmMessage("是否确认授权该用户拥有所有部门关联单据的操作权限？") == DialogResult.Yes)
                    {
                        DataTable dtTmp = new DataTable();
                        dtTmp.Columns.Add("UserID", typeof(long));
                        dtTmp.Columns.Add("HasAllDepartmentRight", typeof(bool));
                        dtTmp.Columns.Add("DepartmentNCodeID", typeof(long));
                        DataRow dr = dtTmp.NewRow();
                        dr["UserID"] = selectedUserID;
                        dr["HasAllDepartmentRight"] = ckbHasAllDepartmentRight.Checked;
                        dr["DepartmentNCodeID"] = 0;
                        dtTmp.Rows.Add(dr);
                        dtTmp.AcceptChanges();

                        DataView dvTmp = null;
                        DataSet dsTmp = null;
                        PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1021700, dtTmp, ref dvTmp, ref dsTmp);
                        SearchDepartmentPermission(false);
                    }
                    else
                    {
                        // Declining puts the box back. Because the handler is detached, this
                        // revert saves nothing, but the finally block still reloads the user.
                        ckbHasAllDepartmentRight.Checked = false;
                        return;
                    }
                }
                else       //删除所有权限，超级管理员时将checkbox的状态改回选中
                {
                    // Unchecking is refused for a super admin: the box is forced back on before
                    // any write happens.
                    if (_isSuperAdmin)     //如果是超级管理员，那么不能删除权限
                    {
                        ckbHasAllDepartmentRight.Checked = true;
                        WinFunction.ShowNormalMessage("该用户为超级管理员！不允许对其部门权限进行授权！");
                        return;
                    }
                    // Re-enables the grid and the auto-add box, then stores the flag as false with
                    // department 0.
                    SearchDepartmentPermission(true);
                    DataTable dtTmp = new DataTable();
                    dtTmp.Columns.Add("UserID", typeof(long));
                    dtTmp.Columns.Add("HasAllDepartmentRight", typeof(bool));
                    dtTmp.Columns.Add("DepartmentNCodeID", typeof(long));
                    DataRow dr = dtTmp.NewRow();
                    dr["UserID"] = selectedUserID;
                    dr["HasAllDepartmentRight"] = ckbHasAllDepartmentRight.Checked;
                    dr["DepartmentNCodeID"] = 0;
                    dtTmp.Rows.Add(dr);
                    dtTmp.AcceptChanges();
                    DataView dvTmp = null;
                    DataSet dsTmp = null;
                    PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1021700, dtTmp, ref dvTmp, ref dsTmp);

                    // Reads the user's IsAutoAddDepartmentRight value. If a row exists and its
                    // first column is null or empty, auto-add is switched on. So a user with no
                    // stored value gets auto-add when the all-department right is removed.
                    DataView dvTmpSelect = (DataView)PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1021700, "IsAutoAddDepartmentRight", " UserID =" + selectedUserID);
                    if (dvTmpSelect.Table.Rows.Count > 0 && string.IsNullOrEmpty(dvTmpSelect.Table.Rows[0][0].ToString()))
                    {
                        SetAutoAddDepartmentRight(true);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                // After the handler is reattached, UserID is assigned again. This reloads the
                // checkboxes, the grid and the node caption from the stored data, so the screen
                // shows what was actually saved or reverted.
                ckbHasAllDepartmentRight.CheckedChanged += new EventHandler(ckbHasAllDepartmentRight_CheckedChanged);
                //赋状态完毕后，将页面的权限重新打开
                UserID = selectedUserID;
            }
        }
        #endregion

        #region 属性及方法
        /// <summary>
        /// 当前被选中的结点
        /// </summary>
        public TreeNode SelectedNode
        {
            set
            {
                // Query reads this node's Tag as a DataRowView with a LoginNameCurr column and
                // overwrites the node's Text and Name. Set it before UserID so the caption can be
                // updated.
                selectNode = value;
            }
        }

        /// <summary>
        /// Shows a stored auto-add value without running the save handler. Detaching inside try
        /// lets finally reattach the handler even if setting Checked throws.
        /// </summary>
        public bool SelectAutoAddDepartmentRight
        {
            set
            {
                try
                {
                    ckbHasAutoAddDepartmentRight.CheckedChanged -= ckbHasAutoAddDepartmentRight_CheckedChanged;
                    ckbHasAutoAddDepartmentRight.Checked = value;
                }
                finally
                {
                    ckbHasAutoAddDepartmentRight.CheckedChanged += ckbHasAutoAddDepartmentRight_CheckedChanged;
                }
            }
        }
        /// <summary>
        /// 用户的ID
        /// </summary>
        public long UserID
        {
            set
            {
                selectedUserID = value;
                // A value of zero or less disables the whole control and skips loading, but
                // selectedUserID still takes that value.
                if (value > 0)
                {
                    this.Enabled = true;
                    _isSuperAdmin = GetIsSuperAdmin(value);
                    // Raised before any checkbox changes so that the auto-add handler ignores them
                    // during loading.
                    autoOpen = true;
                    if (_isSuperAdmin)
                    {
                        lblMessage.Visible = true;
                        ckbHasAllDepartmentRight.ReadOnly = true;
                        // Checked is set with the handler detached, so showing the admin state
                        // does not ask for confirmation or save anything.
                        ckbHasAllDepartmentRight.CheckedChanged -= new EventHandler(ckbHasAllDepartmentRight_CheckedChanged);
                        ckbHasAllDepartmentRight.Checked = true;
                        ckbHasAllDepartmentRight.CheckedChanged += new EventHandler(ckbHasAllDepartmentRight_CheckedChanged);
                        SearchDepartmentPermission(false);
                        grdPermission.Enabled = false;
                        // Admins rerun the query with user 0, and the node caption is not touched
                        // because the ID is not positive.
                        Query(0);
                    }
                    else
                    {
                        lblMessage.Visible = false;
                        ckbHasAllDepartmentRight.ReadOnly = false;
                        this.Enabled = true;
                        grdPermission.Enabled = true;
                        //根据用户ID获得此用户的部门权限
                        DataView dvCurrency = GetDataPermission(value);
                        //根据用户的ID判断是否拥有所有部门权限，设置checkbox的值
                        SetCheckBoxState(dvCurrency);
                        //更新树节点描述
                        Query(value);
                    }
                    // Cleared once loading is done so that the user's own clicks on auto-add are
                    // saved again.
                    autoOpen = false;
                }
                else
                {
                    lblMessage.Visible = false;
                    this.Enabled = false;
                }
            }
        }

        /// <summary>
        /// 设置部门权限列表及自动分配选项是否可用
        /// </summary>
        private void SearchDepartmentPermission(bool enabled)
        {
            // gbCustomerData holds grdPermission, so this enables or disables the per-department
            // grid together with the auto-add box.
            gbCustomerData.Enabled = enabled;
            ckbHasAutoAddDepartmentRight.Enabled = enabled;
        }

        /// <summary>
        /// 查询部门权限，并更新树节点上的授权数描述
        /// </summary>
        private void Query(long UserID)
        {
            // The query object is built lazily: business object "10218", this control's Controls,
            // a result hook, an optional dev-config menu for the grid, then OpenByConfig. Later
            // calls only set the string UserID and call PerformQuery.
            if (null == query)
            {
                query = new DepartmentPermission_Query(new StringDict() { { "_BizObjID", "10218" } }, Controls);
                query.UserID = UserID.ToString();
                query.UIOpenResult += new UIOpenResultEventHandler(query_UIOpenResult);
                if (Settings.AllowDevConfig)
                {
                    query.CreateDevConfigMenu(new Control[] { grdPermission });
                }
                query.OpenByConfig();
            }
            else
            {
                query.UserID = UserID.ToString();
                query.PerformQuery();
            }

            // The caption update needs a positive user, a selected node and a Tag on that node.
            if (UserID > 0 && selectNode != null && selectNode.Tag != null)
            {
                DataView dv = (DataView)PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1021700, "UserID=" + UserID);

                if (dv.Count > 0)
                {
                    DataRowView drNode = selectNode.Tag as DataRowView;
                    DataRowView dr = (DataRowView)dv[0];
                    // If HasAllDepartmentRight is 1 the count reads "所有"; otherwise it is
                    // PermissionDepartmentCount. For example, a LoginNameCurr of "abc  " with a
                    // count of 5 gives "abc(授权数:5)", because trailing spaces are trimmed.
                    var t = Convert.ToInt32(dr["HasAllDepartmentRight"]) == 1 ? "所有" : dr["PermissionDepartmentCount"].ToString();
                    string text = drNode["LoginNameCurr"].ToString().TrimEnd() + "(授权数:" + t + ")";
                    this.selectNode.Text = text;
                    this.selectNode.Name = text;
                }
            }
        }

        void query_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            // Each time the query opens, a new result adapter bound to grdPermission and this
            // control is created and handed back through the event args.
            queryResult = new DepartmentPermission_Result(grdPermission, this);
            e.ResultAdapter = queryResult;
        }

        private bool GetIsSuperAdmin(long UserID)
        {
            // Returns true only when the first row's IsAdminGroup is non-null and its text is "1".
            // If no row is found, the result is false.
            DataView dtTmp = (DataView)PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1300, "UserID=" + UserID);
            if (dtTmp.Count > 0)
            {
                DataRowView dr = (DataRowView)dtTmp[0];

                if (dr["IsAdminGroup"] != DBNull.Value && dr["IsAdminGroup"].ToString() == "1")
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 根据用户的ID判断是否拥有所有部门权限，设置CheckBox的值
        /// </summary>
        private void SetCheckBoxState(DataView dv)
        {
            // An empty view leaves the checkbox as it was. Only the text "1" in the first row
            // counts as having all rights.
            if (dv.Count > 0)
            {
                bool hasAllRight = dv[0]["HasAllDepartmentRight"].ToString() == "1";
                ckbHasAllDepartmentRight.CheckedChanged -= new EventHandler(ckbHasAllDepartmentRight_CheckedChanged);
                ckbHasAllDepartmentRight.Checked = hasAllRight;
                ckbHasAllDepartmentRight.CheckedChanged += new EventHandler(ckbHasAllDepartmentRight_CheckedChanged);
            }
        }

        /// <summary>
        /// 根据用户的ID获得权限数据
        /// </summary>
        private DataView GetDataPermission(long UserID)
        {
            // The filter is built from the numeric ID, so it holds only digits and an optional
            // sign.
            string sql = "UserID = " + UserID;
            return (DataView)PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1021700, sql);
        }

        /// <summary>
        /// 更新该用户所在自动分配权限组中的信息
        /// </summary>
        /// <param name="IsAutoAddDepartmentRight">是否为自动分配组的人员</param>
        public void SetAutoAddDepartmentRight(bool IsAutoAddDepartmentRight)
        {

            // Writes the selectedUserID field, not a parameter, so UserID must be set first. The
            // one-row table goes to procedure 1021703, and the returned view and set are ignored.
            DataTable dtTmp = new DataTable();
            dtTmp.Columns.Add("UserID", typeof(long));
            dtTmp.Columns.Add("IsAutoAddDepartmentRight", typeof(bool));
            DataRow dr = dtTmp.NewRow();
            dr["UserID"] = selectedUserID;
            dr["IsAutoAddDepartmentRight"] = IsAutoAddDepartmentRight;
            dtTmp.Rows.Add(dr);
            dtTmp.AcceptChanges();

            DataView dvTmp = null;
            DataSet dsTmp = null;
            PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1021703, dtTmp, ref dvTmp, ref dsTmp);

        }
        #endregion
    }

}
