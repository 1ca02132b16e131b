/*
 * Manages which customers one user may access, as a user control with two grids: the left grid
 * lists customers already granted and the right grid lists candidate customers filtered by region,
 * customer, maker and a "not yet granted" box. Assigning UserID drives everything: it checks admin
 * status, reads the user's rights row, sets the checkboxes and re-runs both queries. The grant,
 * revoke, "all customers" and "auto add" actions each build a one-row DataTable and pass it to
 * ClientDataHelper.SaveData with their own operation number. Grant and revoke then reassign UserID
 * to reload the whole view. The IsDataLoad flag tells the checkbox handlers whether a change came
 * from loading or from the user.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.UIControl;
using ZalveZa.Helper;
using ZalveZa.AppConfig;
using CYSAREX.DWPUB.Contants;

using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.UIBase_Perm;
using ZalveZa.Adapter;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.SBBase.Presentation;
using ZalveZa.SBBase.Adapter;

namespace ZalveZa.SBBase.CustomerDataPermission
{
    public partial class CustomerPermission : UserControl
    {
        #region 属性定义
        /// <summary>
        /// Tree node of the user being edited; CustomerPermissionLoad rewrites its text with the
        /// granted count, and it is left alone while null.
        /// </summary>
        TreeNode _SelectedNode;
        /// <summary>
        /// Stored by the UserID setter and written into every row sent to SaveData, so it must be
        /// set before any save action.
        /// </summary>
        long _UserID;

        /// <summary>
        /// 是否正在加载数据
        /// </summary>
        bool IsDataLoad;

        /// <summary>
        /// 当前选择的节点对象
        /// </summary>
        public TreeNode SelectedNode
        {
            set
            {
                _SelectedNode = value;
            }
        }

        /// <summary>
        /// 是否拥有自动添加客户权限
        /// </summary>
        public bool SelectAutoAddCustomerRight
        {
            // Sets the checkbox without saving: the handler is detached first, so
            // SetAutoAddCustomerRight is not called, and the finally block reattaches it even if
            // the assignment throws.
            set
            {
                try
                {
                    ckbHasAutoAddCustomerRight.CheckedChanged -= ckbHasAutoAddCustomerRight_CheckedChanged;
                    this.ckbHasAutoAddCustomerRight.Checked = value;
                }
                finally
                {
                    ckbHasAutoAddCustomerRight.CheckedChanged += ckbHasAutoAddCustomerRight_CheckedChanged;
                }
            }
        }

        /// <summary>
        /// 用户ID
        /// </summary>
        public long UserID
        {
            set
            {
                // Stored before the branch so that later saves use this user even when value is
                // zero or negative and the control is disabled.
                _UserID = value;
                if (value > 0)
                {
                    this.Enabled = true;
                    // Admins get the read-only, forced "all customers" state and empty queries
                    // (user 0); other users get their stored flag and their own queries.
                    IsAdmin = SelectedIsAdmin(value);
                    // While true, a checked change of ckbHasAllCustomerRight only disables the
                    // panels instead of asking for confirmation and saving.
                    IsDataLoad = true;
                    if (IsAdmin)
                    {
                        this.lblMessage.Visible = true;
                        this.ckbHasAllCustomerRight.ReadOnly = true;
                        // The handler is attached, so this runs it; with IsDataLoad set, the
                        // checked branch calls setParameter(false) without saving.
                        ckbHasAllCustomerRight.Checked = true;
                        setParameter(false);
                        CustomerPermissionLoad(0);
                        DataPermissionLoad(0);
                    }
                    else
                    {
                        this.lblMessage.Visible = false;
                        this.ckbHasAllCustomerRight.ReadOnly = false;
                        this.Enabled = true;
                        DataView dataView = DataLoad(value);
                        // Copies the stored HasAllCustomerRight flag onto the checkbox, which
                        // fires its handler before the queries run.
                        GetDataView(dataView);
                        CustomerPermissionLoad(value);
                        DataPermissionLoad(value);
                    }
                    IsDataLoad = false;
                }
                else
                {
                    this.lblMessage.Visible = false;
                    this.Enabled = false;
                }
                // Runs after loading for any value, so a user without the save operation code sees
                // the checkbox forced read-only whatever branch ran above.
                if (PerformVerifyPermission.VerifyHasPermissionByOptCode("D10107_btnSavePermissionData") == false)
                {
                    this.ckbHasAllCustomerRight.ReadOnly = true;
                    this.gbPermission.Text = "";
                }
            }
        }

        /// <summary>
        /// Reads only the first row; the flag is true only when its text is exactly "1". An empty
        /// view leaves the checkbox as it was.
        /// </summary>
        private void GetDataView(DataView dataView)
        {
            if (dataView.Count > 0)
            {
                bool HasAllCustomerRight = dataView[0]["HasAllCustomerRight"].ToString() == "1" ? true : false;

                this.ckbHasAllCustomerRight.Checked = HasAllCustomerRight;
            }
        }

        /// <summary>
        /// Enables or disables the granted grid, the candidate search area, the grant and revoke
        /// links and the auto-add checkbox together; false is used whenever the user holds the
        /// right to all customers.
        /// </summary>
        private void setParameter(bool value)
        {
            this.gbCustomerData.Enabled = value;
            this.groupBox1.Enabled = value;
            this.pnlButton.Enabled = value;
            this.ckbHasAutoAddCustomerRight.Enabled = value;
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public CustomerPermission()
        {
            SetInitializeComponent(this);
            InitializeComponent();
            // Replaces each editor's ListColumns: the region editor keeps only fTVItemName, the
            // customer and maker editors keep NCode and NCodeName.
            this.txtRegion.ListColumns.Clear();
            this.txtRegion.ListColumns.Add("fTVItemName");
            this.txtCustomer.ListColumns.Clear();
            this.txtCustomer.ListColumns.Add("NCode");
            this.txtCustomer.ListColumns.Add("NCodeName");
            this.txtEmpNCodeID.ListColumns.Clear();
            this.txtEmpNCodeID.ListColumns.Add("NCode");
            this.txtEmpNCodeID.ListColumns.Add("NCodeName");
            // Opens both queries with user 0 so the grids and their result adapters exist before
            // any UserID is assigned; later loads just re-run them.
            CustomerPermissionLoad(0);
            DataPermissionLoad(0);
            // Handlers are attached only after the initial loads, so no save can happen during
            // construction.
            this.ckbHasAllCustomerRight.CheckedChanged += ckbHasAllCustomerRight_CheckedChanged;
            ckbHasAutoAddCustomerRight.CheckedChanged += ckbHasAutoAddCustomerRight_CheckedChanged;

            // Moves the auto-add checkbox to 420 pixels right of the all-customers checkbox,
            // replacing its designer location; with the designer point (3, 3) it lands at (423,
            // 3).
            this.ckbHasAutoAddCustomerRight.Location = new Point(this.ckbHasAllCustomerRight.Location.X + 420, this.ckbHasAllCustomerRight.Location.Y);
        }

        #endregion

        #region  公共权限管理程序流程

        private void ckbHasAllCustomerRight_CheckedChanged(object sender, EventArgs e)
        {
            // Detached for the whole handler so that setting Checked back (on a declined
            // confirmation or for an admin) does not re-enter it; the finally block reattaches it
            // on every exit path.
            ckbHasAllCustomerRight.CheckedChanged -= ckbHasAllCustomerRight_CheckedChanged;
            try
            {
                if (ckbHasAllCustomerRight.Checked)
                {
                    if (IsDataLoad == false)
                    {
                        // Only a user-made check asks for confirmation; declining unchecks the
                        // box, which goes through no handler because it is detached.
                        if (WinFunction.ShowConfirmMessage("是否确认授权该用户拥有所有客户关联单据的操作权限？") == DialogResult.Yes)
                        {
                            DataTable dt = new DataTable();
                            dt.Columns.Add("UserID", typeof(Int64));
                            dt.Columns.Add("HasAllCustomerRight", typeof(bool));
                            dt.Columns.Add("CustomerNCodeIDStr", typeof(String));
                            DataRow dr = dt.NewRow();
                            dr["UserID"] = this._UserID;
                            dr["HasAllCustomerRight"] = this.ckbHasAllCustomerRight.Checked;
                            // An empty CustomerNCodeIDStr goes with a flag-only change; grant and
                            // revoke fill it with selected IDs.
                            dr["CustomerNCodeIDStr"] = "";
                            dt.Rows.Add(dr);
                            dt.AcceptChanges();
                            DataView dataView = null;
                            DataSet dataSet = null;
                            ClientDataHelper.SaveData(1010705, dt, out dataView, out dataSet);

                            setParameter(false);
                        }
                        else
                        {
                            this.ckbHasAllCustomerRight.Checked = false;
                        }
                    }
                    else
                    {
                        setParameter(false);
                    }

                }
                else
                {
                    //管理员判断，
                    if (IsAdmin)
                    {
                        // Admins keep the right to all customers: the box is forced back on, and
                        // no save is made.
                        this.ckbHasAllCustomerRight.Checked = true;
                        WinFunction.ShowNormalMessage("该用户为超级管理员！不允许对其客户权限进行授权！");
                    }
                    else
                    {
                        // Unlike the checked branch, this one does not consult IsDataLoad, so it
                        // re-enables the panels and saves the false flag whenever the box becomes
                        // unchecked.
                        setParameter(true);

                        DataTable dt = new DataTable();
                        dt.Columns.Add("UserID", typeof(Int64));
                        dt.Columns.Add("HasAllCustomerRight", typeof(bool));
                        dt.Columns.Add("CustomerNCodeIDStr", typeof(String));
                        DataRow dr = dt.NewRow();
                        dr["UserID"] = this._UserID;
                        dr["HasAllCustomerRight"] = this.ckbHasAllCustomerRight.Checked;
                        dr["CustomerNCodeIDStr"] = "";
                        dt.Rows.Add(dr);
                        dt.AcceptChanges();

                        DataView dataView = null;
                        DataSet dataSet = null;
                        ClientDataHelper.SaveData(1010705, dt, out dataView, out dataSet);

                        //判断是否自动添加，
                        DataView d = (DataView)ClientExcuteSQL.ExecuteViewQuery(1012700, "IsAutoAddCustomerRight", string.Format(" UserID ={0}", _UserID));
                        // Turns auto-add on only when the query returns a row whose first column
                        // is empty or whitespace; no row, or a stored value, leaves the setting
                        // alone.
                        if (d.Table.Rows.Count > 0 && string.IsNullOrWhiteSpace(d.Table.Rows[0][0].ToString()))
                        {
                            this.SetAutoAddCustomerRight(true);
                        }
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
                return;
            }
            finally
            {
                ckbHasAllCustomerRight.CheckedChanged += ckbHasAllCustomerRight_CheckedChanged;
            }

        }

        private void ckbHasAutoAddCustomerRight_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Detached so a change made inside the save path cannot re-enter; reattached in
                // finally.
                ckbHasAutoAddCustomerRight.CheckedChanged -= ckbHasAutoAddCustomerRight_CheckedChanged;
                // Changes made by SelectAutoAddCustomerRight never reach here, because it detaches
                // this handler; IsDataLoad also blocks saves during UserID loading.
                if (!IsDataLoad) //不是编辑状态下
                {
                    this.SetAutoAddCustomerRight(this.ckbHasAutoAddCustomerRight.Checked);
                }
                return;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
                return;
            }
            finally
            {
                ckbHasAutoAddCustomerRight.CheckedChanged += ckbHasAutoAddCustomerRight_CheckedChanged;
            }
        }

        /// <summary>
        /// 加载是否是管理员的判断
        /// </summary>
        /// <returns></returns>
        private bool SelectedIsAdmin(long UserID)
        {
            // Returns true only when the first matching row has a non-null IsAdminGroup whose text
            // is "1"; no rows, a null value or any other value give false.
            DataView dv = (DataView)ClientDataHelper.ExecuteViewQuery(1300, "UserID=" + UserID);

            if (dv.Count > 0)
            {
                DataRowView dr = dv[0];
                if (dr["IsAdminGroup"] != System.DBNull.Value)
                {
                    if (dr["IsAdminGroup"].ToString() == "1")
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private DataView DataLoad(long UserID)
        {
            // Gives the user's rights row; GetDataView reads HasAllCustomerRight from it.
            return (DataView)ClientDataHelper.ExecuteViewQuery(1012700, "UserID = " + UserID);
        }

        /// <summary>
        /// 加载已授权的客户数据，并刷新节点的授权数
        /// </summary>
        /// <param name="UserID"></param>
        private void CustomerPermissionLoad(long UserID)
        {
            //客户权限加载
            if (customerPermissionQuery != null)
            {
                // Later calls only swap the UserID criterion and re-run the existing query against
                // grdPermission.
                customerPermissionQuery.CustomCriterial = "UserID = " + UserID;
                customerPermissionQuery.PerformQuery();
            }
            else
            {
                StringDict customized = new StringDict();
                customized.Add("_BizObjID", "10128");
                customerPermissionQuery = new CustomerPermission_Query(customized, this.Controls);
                customerPermissionQuery.CustomCriterial = "UserID = " + UserID;
                // Subscribed before OpenByConfig so that the open can call PermissionOpenedResult
                // and bind its results to grdPermission.
                customerPermissionQuery.UIOpenResult += new UIOpenResultEventHandler(PermissionOpenedResult);
                if (Settings.AllowDevConfig)
                {
                    customerPermissionQuery.CreateDevConfigMenu(new Control[] { grdPermission });
                }
                customerPermissionQuery.OpenByConfig();
            }

            // Runs only for a real user with a selected node that carries a Tag, and reads the
            // rights row again to relabel that node.
            if (UserID > 0 && _SelectedNode != null && _SelectedNode.Tag != null)
            {
                DataView dataView = (DataView)ClientDataHelper.ExecuteViewQuery(1012700, "UserID=" + UserID);
                if (dataView.Count > 0)
                {
                    DataRowView nodeRow = _SelectedNode.Tag as DataRowView;
                    DataRowView dr = dataView[0];
                    string weibiao;

                    // A flag of 1 shows "所有" instead of the count; for example, a node named
                    // "user1" with 12 granted customers becomes "user1(授权数:12)".
                    if (Convert.ToInt32(dr["HasAllCustomerRight"]) == 1)
                    {
                        weibiao = "所有";
                    }
                    else
                    {
                        weibiao = dr["PermissionCustomerCount"].ToString();
                    }
                    // An empty char array makes TrimEnd remove trailing white space.
                    string tvItemName = nodeRow["LoginNameCurr"].ToString().TrimEnd(new char[] { });
                    _SelectedNode.Text = tvItemName + "(授权数:" + weibiao + ")";
                    // Name is set to the same label as Text.
                    _SelectedNode.Name = tvItemName + "(授权数:" + weibiao + ")";
                }
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="UserID"></param>
        private void DataPermissionLoad(long UserID)
        {
            // The first call creates the query and opens it; later calls only re-run it. The
            // filters are set in between, so both paths use the current editor values.
            bool isFirstOpen = customerAllPermissionQuery == null;
            if (isFirstOpen)
            {
                StringDict customized = new StringDict();
                customized.Add("_BizObjID", "10129");
                customerAllPermissionQuery = new CustomerAllPermission_Query(customized, this.Controls);
            }

            customerAllPermissionQuery.UserID = UserID;
            // Each editor with an empty Value4DB becomes 0 for its filter; any other value is
            // converted with Convert.ToInt64, which throws on text that is not a number.
            customerAllPermissionQuery.CustomerNCodeID = txtCustomer.Value4DB.ToString() != "" ? Convert.ToInt64(txtCustomer.Value4DB) : 0;
            customerAllPermissionQuery.RegionNCodeID = txtRegion.Value4DB.ToString() != "" ? Convert.ToInt64(txtRegion.Value4DB) : 0;
            customerAllPermissionQuery.MakeBillEmpNCodeID = txtEmpNCodeID.Value4DB.ToString() != "" ? Convert.ToInt64(txtEmpNCodeID.Value4DB) : 0;
            // When checked, the candidate list is limited to customers the user does not yet have.
            customerAllPermissionQuery.DisplayUnPermission = this.cbHasPermission.Checked;

            if (!isFirstOpen)
            {
                customerAllPermissionQuery.PerformQuery();
                return;
            }

            // Subscribed before OpenByConfig so that OpenedResult can bind the results to
            // grdAllCustomer.
            customerAllPermissionQuery.UIOpenResult += new UIOpenResultEventHandler(OpenedResult);
            if (Settings.AllowDevConfig)
            {
                customerAllPermissionQuery.CreateDevConfigMenu(new Control[] { grdAllCustomer });
            }
            customerAllPermissionQuery.OpenByConfig();
        }

        /// <summary>
        /// 查询未授权的客户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenedResult(object sender, UIOpenResultEventArgs e)
        {
            // Called during the open of the candidate query; the adapter created here is where its
            // results are shown.
            AdapterResultGrid argGrid = new AdapterResultGrid(grdAllCustomer);
            e.ResultAdapter = argGrid;
        }

        /// <summary>
        /// 查询客户数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void PermissionOpenedResult(object sender, UIOpenResultEventArgs e)
        {
            // The adapter is kept in a field as well as handed to the query.
            customerPermissionResult = new CustomerPermission_Result(grdPermission);
            e.ResultAdapter = customerPermissionResult;
        }


        private void lkAdd_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Checked before any work, so a user without the operation code reaches the catch
                // and nothing is saved.
                PerformVerifyPermission.VerifyPermissionByOptCode("D10107_btnSavePermissionData");
                if (grdAllCustomer.SelectedRows.Count == 0)
                {
                    WinFunction.ShowNormalMessage("请选择授权的客户信息行！");
                    return;
                }
                string str = "";
                // Joins the CustomerNCodeID of each selected row in SelectedRows order, with
                // commas; rows with IDs 5 and 8 give "5,8".
                foreach (DataGridViewRow d in grdAllCustomer.SelectedRows)
                {
                    if (str != "")
                    {
                        str += ",";
                    }
                    str += d.Cells["CustomerNCodeID"].Value.ToString();
                }
                DataTable dt = new DataTable();
                dt.Columns.Add("UserID", typeof(Int64));
                dt.Columns.Add("HasAllCustomerRight", typeof(bool));
                dt.Columns.Add("CustomerNCodeIDStr", typeof(String));
                DataRow dr = dt.NewRow();
                dr["UserID"] = this._UserID;
                dr["HasAllCustomerRight"] = this.ckbHasAllCustomerRight.Checked;
                dr["CustomerNCodeIDStr"] = str;
                dt.Rows.Add(dr);
                dt.AcceptChanges();
                DataView dataView = null;
                DataSet dataSet = null;
                // Operation 1010705 is also used by the all-customers handler; here the row
                // carries the current flag plus the ID list.
                ClientDataHelper.SaveData(1010705, dt, out dataView, out dataSet);
                // Reassigning the same ID re-runs the full load, refreshing both grids, the
                // checkboxes and the node label.
                this.UserID = _UserID;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// Mirrors the grant flow, but reads the selected rows of grdPermission and saves through
        /// operation 1010706.
        /// </summary>
        private void lkDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                PerformVerifyPermission.VerifyPermissionByOptCode("D10107_btnSavePermissionData");
                if (grdPermission.SelectedRows.Count == 0)
                {
                    WinFunction.ShowNormalMessage("请选择取消授权的客户信息行！");
                    return;
                }
                string str = "";
                foreach (DataGridViewRow d in grdPermission.SelectedRows)
                {
                    if (str != "")
                    {
                        str += ",";
                    }
                    str += d.Cells["CustomerNCodeID"].Value.ToString();
                }
                DataTable dt = new DataTable();
                dt.Columns.Add("UserID", typeof(Int64));
                dt.Columns.Add("HasAllCustomerRight", typeof(bool));
                dt.Columns.Add("CustomerNCodeIDStr", typeof(String));
                DataRow dr = dt.NewRow();
                dr["UserID"] = this._UserID;
                dr["HasAllCustomerRight"] = this.ckbHasAllCustomerRight.Checked;
                dr["CustomerNCodeIDStr"] = str;
                dt.Rows.Add(dr);
                dt.AcceptChanges();
                DataView dataView = null;
                DataSet dataSet = null;
                ClientDataHelper.SaveData(1010706, dt, out dataView, out dataSet);
                // Reloads everything for the same user so that revoked customers move back to the
                // candidate list.
                this.UserID = _UserID;

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // Re-runs only the candidate query with the current filters; the granted grid is
                // not touched.
                DataPermissionLoad(_UserID);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 是否为管理员组长；
        /// </summary>
        bool IsAdmin;

        /// <summary>
        /// 设置是否自动添加客户权限
        /// </summary>
        public void SetAutoAddCustomerRight(bool IsAutoAddCustomerRight)
        {
            // Saves only the user ID and the auto-add flag through operation 1010709; the checkbox
            // is not updated here, so callers use SelectAutoAddCustomerRight to show the state.
            DataTable d = new DataTable();
            d.Columns.Add("UserID", typeof(Int64));
            d.Columns.Add("IsAutoAddCustomerRight", typeof(bool));
            DataRow dr = d.NewRow();
            dr["UserID"] = this._UserID;
            dr["IsAutoAddCustomerRight"] = IsAutoAddCustomerRight;
            d.Rows.Add(dr);
            d.AcceptChanges();
            DataView dataView = null;
            DataSet dataSet = null;
            ClientDataHelper.SaveData(1010709, d, out dataView, out dataSet);

        }

        #endregion
    }
}
