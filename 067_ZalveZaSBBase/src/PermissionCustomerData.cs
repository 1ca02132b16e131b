/*
 * Builds a permission-setting page. A tree of user groups drives a query that fills the user grid,
 * and the chosen group or a chosen user is loaded into the pcRight panel, whose settings are
 * packed with the grid's table and sent to ModuleProvider.SaveData. The fields
 * _selectedUserGroupUID and _selectedGridRowUID record what the panel last loaded: each handler
 * resets the other side's field, so moving between tree and grid reloads the panel, while repeated
 * events on the same item do not. The Load handler builds the tree and the query before it
 * attaches any event handler, so the handlers that use ibqDGUser only run once it exists.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.Styles;
using ZalveZa.AppConfig;
using ZalveZa.UIBase_Perm;

using ZalveZa.Controls;
using ZalveZa.SBBase.Presentation;

namespace ZalveZa.SBBase
{
    /// <summary>
    /// 权限设置
    /// </summary>
    public partial class PermissionCustomerData : UIPageBase
    {
        /// <summary>
        /// Sizes the page to the primary screen less 100 pixels each way; for example, a 1920x1080
        /// screen gives an 820-wide page of 1820x980.
        /// </summary>
        public PermissionCustomerData()
        {
            InitializeComponent();

            this.DialogSizeAuto = true;
            this.Width = Screen.PrimaryScreen.Bounds.Width - 100;
            this.Height = Screen.PrimaryScreen.Bounds.Height - 100;

            // All setup is deferred to the Load event, so it runs once the control is being shown
            // rather than during construction.
            this.Load += new EventHandler(PermissionCustomerData_Load);
        }
        /// <summary>
        /// Grid adapter created in Presentation_UIOpenResult and kept for the life of the page.
        /// </summary>
        private ZalveZa.Adapter.AdapterResultGrid _pradapterresult;
        /// <summary>
        /// UserID whose row the grid last handled; 0 means none, which forces the next grid click
        /// to reload even the same user.
        /// </summary>
        private int _selectedGridRowUID;
        /// <summary>
        /// Group ID last loaded by tvUserGroup_GotFocus; grid handlers set it to 0 so that
        /// refocusing the tree reloads the group.
        /// </summary>
        private int _selectedUserGroupUID;
        void PermissionCustomerData_Load(object e, EventArgs o)
        {
            // If either init step throws, the error is reported and none of the handlers below are
            // attached.
            try
            {
                this.dgUser.SelectionMode = DataGridViewSelectionMode.CellSelect;    //只允许选择单个cell

                this.InitTreeViewUser();
                this.InitializeQuery();

                // The ImageIndex values 0 and 1 assigned in InitTreeViewUser resolve against this
                // list at draw time, so the order of the Add calls decides which picture each node
                // shows.
                this.tvUserGroup.ImageList = new ImageList();
                this.tvUserGroup.ImageList.ImageSize = Styles.Sheet.Images.TVCodeTop.Size;
                this.tvUserGroup.ImageList.Images.Add(Styles.Sheet.Images.TVCodeTop);
                this.tvUserGroup.ImageList.Images.Add(Styles.Sheet.Images.TVCodeItem);
                this.tvUserGroup.ImageList.Images.Add(Styles.Sheet.Images.TVCodeChild);

                // GotFocus and LostFocus work as a pair: losing focus paints the selected node red
                // on light gray, so the current group stays visible while the grid is used, and
                // gaining focus restores the normal colours.
                this.tvUserGroup.GotFocus += new EventHandler(tvUserGroup_GotFocus);
                this.tvUserGroup.LostFocus += new EventHandler(tvUserGroup_LostFocus);
                this.tvUserGroup.AfterSelect += new TreeViewEventHandler(tvUserGroup_AfterSelect);
                this.dgUser.GotFocus += new EventHandler(dgUser_GotFocus);
                this.dgUser.LostFocus += new EventHandler(dgUser_LostFocus);
                this.dgUser.SelectionChanged += new EventHandler(dgUser_SelectionChanged);
                this.dgUser.BoolCellEndEdit += new DataGridViewCellEventHandler(dgUser_BoolCellEndEdit);

                // A save request raised by the panel goes through the same save sequence as the
                // Save button.
                this.pcRight.SaveDataPermissionEvent += new EventHandler(pcRight_SaveDataPermissionEvent);
            }
            catch (Exception tr)
            {
                WinFunction.DealWithError(tr);
            }

        }

        /// <summary>
        /// Runs the base preparation, then raises the page-ready notification with fresh arguments.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs args = new UIReadyEventArgs();
            this.OnPageReady(args);
        }

        /// <summary>
        /// Fills the tree with one root, a fixed node for users without a group, and one node per
        /// group row returned by ModuleProvider.GetData(3600, "").
        /// </summary>
        private void InitTreeViewUser()
        {
            DataView UserGroupData = (DataView)ModuleProvider.GetData(3600, "");
            TreeNode node = new TreeNode("用户组");
            node.Name = "";
            node.ImageIndex = 0;
            node.SelectedImageIndex = 0;
            this.tvUserGroup.Nodes.Add(node);
            // The filter keeps only rows whose Type is 'UserGroup', and the sort orders them by
            // Name within that.
            UserGroupData.Sort = "Type Desc, Name";
            UserGroupData.RowFilter = "Type = 'UserGroup'";
            TreeNodeCollection nds = this.tvUserGroup.Nodes["用户组"].Nodes;
            // This node has no Tag, so tvUserGroup_AfterSelect handles it like the root, by
            // querying users whose group is null or 0.
            TreeNode node3 = new TreeNode("(无分组用户)");
            node3.Name = "";
            node3.ImageIndex = 1;
            node3.SelectedImageIndex = 1;
            nds.Add(node3);
            for (int i = 0; i < UserGroupData.Count; i++)
            {
                DataRowView drv = (DataRowView)UserGroupData[i];
                int iGId = Convert.ToInt32(drv["ID"]);
                TreeNode node2 = new TreeNode(drv["Name"].ToString().TrimEnd());
                // The "UserGroup_" prefix is what tvUserGroup_AfterSelect tests to pick the group
                // branch, and the Tag supplies the row whose ID it reads.
                node2.Name = "UserGroup_" + iGId;
                node2.Tag = drv;
                node2.ImageIndex = 1;
                node2.SelectedImageIndex = 1;
                nds.Add(node2);
            }
            node.Expand();
            // The page starts with an empty panel and Save disabled until a group or user is
            // chosen.
            this.pcRight.StartLoadPermissionData(0, 0);  //清空显示内容
            this.btnSave.Enabled = false;
        }
        /// <summary>
        /// Restores the selected node's colours and, for a group node, reloads that group when it
        /// differs from _selectedUserGroupUID. Example: group 5 is loaded (field = 5), then a grid
        /// click sets the field to 0, and tabbing back finds 5 != 0 and reloads group 5.
        /// </summary>
        private void tvUserGroup_GotFocus(object e, EventArgs o)
        {
            if (this.tvUserGroup.SelectedNode == null) return;
            this.tvUserGroup.SelectedNode.ForeColor = Color.Black;
            this.tvUserGroup.SelectedNode.BackColor = Color.Empty;
            DataRowView drv = this.tvUserGroup.SelectedNode.Tag as DataRowView;
            if (drv != null)
            {
                this.btnSave.Enabled = true;
                int iGroupID = Convert.ToInt32(drv["ID"]);
                if (_selectedUserGroupUID != iGroupID)
                {
                    this.pcRight.SettingObjectName = "[用户组] - [" + drv["Name"].ToString().TrimEnd() + "]";
                    ((PermissionUserConfig_Query)ibqDGUser).Set_ObjCode(("UserGroupID=" + iGroupID));
                    ((PermissionUserConfig_Query)ibqDGUser).PerformQuery();
                    this.pcRight.StartLoadPermissionData(0, iGroupID);  //启动对用户组权限数据的读取
                    _selectedUserGroupUID = iGroupID;
                    // Handed over after the query so the panel receives the grid's table for the
                    // newly selected group.
                    this.pcRight.DTUserConfig = ((DataView)this.dgUser.DataSource).Table;
                }
            }
            else
            {
                this.btnSave.Enabled = false;
            }
            // Deselecting cells here does not re-enter the grid handlers, because they act only
            // while the grid has focus; resetting _selectedGridRowUID makes the next click on any
            // user reload it.
            foreach (DataGridViewCell dgvc in this.dgUser.SelectedCells)  //取消被选上的单元格
            {
                dgvc.Selected = false;
            }
            _selectedGridRowUID = 0;
        }

        private void tvUserGroup_LostFocus(object e, EventArgs o)
        {
            if (this.tvUserGroup.SelectedNode != null)
            {
                this.tvUserGroup.SelectedNode.ForeColor = Color.Red;
                this.tvUserGroup.SelectedNode.BackColor = Color.LightGray;
            }
        }

        private void dgUser_GotFocus(object e, EventArgs o)
        {
            try
            {
                int iSelectedCount = this.dgUser.SelectedCells.Count;
            }
            catch (Exception tr)
            {
                WinFunction.DealWithError(tr);
            }
        }
        private void dgUser_LostFocus(object e, EventArgs o)
        {
        }

        /// <summary>
        /// Detaches itself while it runs and reattaches in finally, even after an exception, so
        /// selection changes caused during processing cannot re-enter. Only selections made while
        /// the grid has focus count, and the first selected cell's row is used.
        /// </summary>
        private void dgUser_SelectionChanged(object e, EventArgs o)
        {
            try
            {
                this.dgUser.SelectionChanged -= new EventHandler(dgUser_SelectionChanged);
                if (this.dgUser.Focused && this.dgUser.SelectedCells.Count > 0)
                {
                    DataGridViewCell dgvCell = this.dgUser.SelectedCells[0];
                    DataGridViewRow dgvr = this.dgUser.Rows[dgvCell.RowIndex];
                    // Rows without a UserID, such as an empty row, are skipped entirely.
                    if (dgvr.Cells["UserID"].Value != DBNull.Value && dgvr.Cells["UserID"].Value != null)
                    {
                        int iUserID = Convert.ToInt32(dgvr.Cells["UserID"].Value);
                        // True only when IsNotRightByGroup holds a non-null true; DBNull counts as
                        // false.
                        bool bRight = (dgvr.Cells["IsNotRightByGroup"].Value != DBNull.Value) && Convert.ToBoolean(dgvr.Cells["IsNotRightByGroup"].Value);
                        // Example: clicking a cell of user 12 with the flag set loads (12, 0), and
                        // clicking another cell of the same row finds 12 equal to
                        // _selectedGridRowUID and does nothing.
                        if (bRight == true && iUserID != _selectedGridRowUID)  //只有点击到具备权限的用户时才进行处理
                        {
                            this.pcRight.SettingObjectName = "[用户] - [" + dgvr.Cells["LoginName"].Value.ToString().TrimEnd() + "]";
                            this.pcRight.StartLoadPermissionData(iUserID, 0);  //启动对用户权限数据的读取
                            this.btnSave.Enabled = true;
                        }
                        _selectedGridRowUID = iUserID;
                        if (bRight == false)  //不具备权限，清空数据面板
                        {
                            this.pcRight.SettingObjectName = "";
                            this.pcRight.StartLoadPermissionData(0, 0);  //清空显示内容
                            this.pcRight.DTUserConfig = ((DataView)this.dgUser.DataSource).Table;
                            this.btnSave.Enabled = false;
                        }
                    }
                    // Cleared for any focused grid selection, so the next tree focus reloads its
                    // group.
                    _selectedUserGroupUID = 0;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                this.dgUser.SelectionChanged += new EventHandler(dgUser_SelectionChanged);
            }
        }

        /// <summary>
        /// Loads the panel for the selected node. A group node loads (0, groupID) and refreshes the
        /// grid with that group's users. The root and the no-group node carry no DataRowView, so
        /// they list ungrouped users and clear the panel.
        /// </summary>
        private void tvUserGroup_AfterSelect(object e, TreeViewEventArgs o)
        {
            try
            {
                // Both IDs default to 0, so the panel call passes 0 for whichever kind of object
                // was not selected.
                int USERID = 0, INTUSERGROUPID = 0;
                if (o.Node.Tag is DataRowView)
                {
                    this.btnSave.Enabled = true;
                    DataRowView drv = (DataRowView)o.Node.Tag;
                    string strNodeKey = (string)o.Node.Name;
                    if (strNodeKey.StartsWith("User_"))
                    {
                        USERID = Convert.ToInt32(drv["ID"]);
                    }
                    else if (strNodeKey.StartsWith("UserGroup_"))
                    {
                        INTUSERGROUPID = Convert.ToInt32(drv["ID"]);
                        this.pcRight.SettingObjectName = "[用户组] - [" + drv["Name"].ToString().TrimEnd() + "]";  //标题显示当前选中的用户组
                        ((PermissionUserConfig_Query)ibqDGUser).Set_ObjCode(("UserGroupID=" + INTUSERGROUPID));
                        ((PermissionUserConfig_Query)ibqDGUser).PerformQuery();
                        foreach (DataGridViewCell dgvc in this.dgUser.SelectedCells)  //取消被选上的单元格
                        {
                            dgvc.Selected = false;
                        }
                    }
                    this.pcRight.StartLoadPermissionData(USERID, INTUSERGROUPID);  //启动对用户权限数据的读取
                    this.pcRight.DTUserConfig = ((DataView)this.dgUser.DataSource).Table;   //传递用户配置信息给权限配置面板
                }
                else
                {
                    ((PermissionUserConfig_Query)ibqDGUser).Set_ObjCode("isnull(UserGroupID,0)=0");
                    ((PermissionUserConfig_Query)ibqDGUser).PerformQuery();
                    foreach (DataGridViewCell dgvc in this.dgUser.SelectedCells)  //取消被选上的单元格
                    {
                        dgvc.Selected = false;
                    }
                    this.pcRight.StartLoadPermissionData(0, 0);  //清空显示内容
                    this.pcRight.DTUserConfig = ((DataView)this.dgUser.DataSource).Table;
                    this.btnSave.Enabled = false;
                }
                // Resetting this lets the first grid click after a tree change load its user even
                // if it was the last one handled.
                _selectedGridRowUID = 0;
            }
            catch (Exception tr)
            {
                WinFunction.DealWithError(tr);
            }
        }


        /// <summary>
        /// Creates the grid's query object and registers the adapter hook before opening it, so the
        /// adapter is in place when the query window is created.
        /// </summary>
        private void InitializeQuery()
        {
            ZalveZa.BaseType.StringDict dict;
            dict = new StringDict();
            dict.Add("_BizObjID", "10108");

            this.ibqDGUser = new PermissionUserConfig_Query(dict, this.Controls);
            ((PermissionUserConfig_Query)ibqDGUser).Set_ObjCode("0=1");
            this.ibqDGUser.UIOpenResult += new ZalveZa.Presentation.UIOpenResultEventHandler(Presentation_UIOpenResult);

            if (Settings.AllowDevConfig)   //允许开发员配置功能
                this.ibqDGUser.CreateDevConfigMenu(new Control[] { this.dgUser });

            ibqDGUser.OpenByConfig();   //根据配置参数指定的查询窗口类型创建查询窗口 
        }

        /// <summary>
        /// Binds a new AdapterResultGrid to dgUser and hands it back through e.ResultAdapter, which
        /// is how query results reach the grid.
        /// </summary>
        private void Presentation_UIOpenResult(object sender, ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            try
            {
                _pradapterresult = new AdapterResultGrid(this.dgUser);  //绑定适配器内存对象到控件
                e.ResultAdapter = _pradapterresult;

            }
            catch (Exception tr)
            {
                WinFunction.DealWithError(tr);
            }
        }

        /// <summary>
        /// Checks the operation permission, then builds a one-row table holding the panel's user
        /// and group IDs, the two tables returned by GetControlConfigInfo and the grid's current
        /// table, and passes it to ModuleProvider.SaveData.
        /// </summary>
        private void btnSave_Click(object e, EventArgs o)
        {
            try
            {
                PerformVerifyPermission.VerifyPermissionByOptCode("D10107_btnSavePermissionData");  //权限进行验证 保存权限数据 的按钮钮

                DataTable dtTemp;
                DataTable dtTem2;
                pcRight.GetControlConfigInfo(out dtTemp, out dtTem2);

                DataTable dtData = new DataTable();
                dtData.Columns.Add("UserID", typeof(int));
                dtData.Columns.Add("UserGroupID", typeof(int));
                dtData.Columns.Add("DTRegionPermisson", typeof(DataTable));
                dtData.Columns.Add("DTCustomerPermission", typeof(DataTable));
                dtData.Columns.Add("DTUserConfig", typeof(DataTable));

                DataRow tmprow = dtData.NewRow();
                tmprow["UserID"] = pcRight.UserID;
                tmprow["UserGroupID"] = pcRight.UserGroupID;
                tmprow["DTRegionPermisson"] = dtTemp;
                tmprow["DTCustomerPermission"] = dtTem2;
                tmprow["DTUserConfig"] = ((DataView)dgUser.DataSource).Table;
                dtData.Rows.Add(tmprow);
                // After AcceptChanges the row reaches SaveData with RowState Unchanged rather than
                // Added.
                dtData.AcceptChanges();

                DataView dvResult;
                DataSet dsResult;
                ModuleProvider.SaveData(1010700, dtData, out dvResult, out dsResult);

                // Clearing the edit flag keeps btnClose_Click from asking about unsaved changes.
                pcRight.BDataEdit = false;   //新增时要通知权限配置页面数据已保存

                MessageBox.Show("授权成功！");
            }
            catch (Exception tr)
            {
                WinFunction.DealWithError(tr);
                return;
            }
        }

        /// <summary>
        /// Builds exactly the same payload as btnSave_Click, so a change to the saved columns must
        /// be made in both methods.
        /// </summary>
        void pcRight_SaveDataPermissionEvent(object sender, EventArgs e)
        {
            try
            {
                PerformVerifyPermission.VerifyPermissionByOptCode("D10107_btnSavePermissionData");  //权限进行验证 保存权限数据 的按钮钮

                DataTable dtTemp;
                DataTable dtTem2;
                pcRight.GetControlConfigInfo(out dtTemp, out dtTem2);

                DataTable dtData = new DataTable();
                dtData.Columns.Add("UserID", typeof(int));
                dtData.Columns.Add("UserGroupID", typeof(int));
                dtData.Columns.Add("DTRegionPermisson", typeof(DataTable));
                dtData.Columns.Add("DTCustomerPermission", typeof(DataTable));
                dtData.Columns.Add("DTUserConfig", typeof(DataTable));

                DataRow tmprow = dtData.NewRow();
                tmprow["UserID"] = pcRight.UserID;
                tmprow["UserGroupID"] = pcRight.UserGroupID;
                tmprow["DTRegionPermisson"] = dtTemp;
                tmprow["DTCustomerPermission"] = dtTem2;
                tmprow["DTUserConfig"] = ((DataView)dgUser.DataSource).Table;
                dtData.Rows.Add(tmprow);
                dtData.AcceptChanges();

                DataView dvResult;
                DataSet dsResult;
                ModuleProvider.SaveData(1010700, dtData, out dvResult, out dsResult);
                pcRight.BDataEdit = false;   //新增时要通知权限配置页面数据已保存

                MessageBox.Show("授权成功！");
            }
            catch (Exception tr)
            {
                WinFunction.DealWithError(tr);
                return;
            }
        }

        /// <summary>
        /// When the panel reports unsaved edits, a confirmation is shown and its answer decides
        /// whether Close runs; otherwise the page closes at once.
        /// </summary>
        private void btnClose_Click(object e, EventArgs o)
        {
            try
            {
                if (pcRight.BDataEdit)
                {
                    if (WinFunction.ShowConfirmMessage("当前权限设置未保存！是否放弃保存？") != DialogResult.Yes)
                    {
                        this.Close();
                    }
                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception tr)
            {
                WinFunction.DealWithError(tr);
            }
        }

        /// <summary>
        /// Repeats the SelectionChanged logic after a boolean cell edit in the focused grid, but
        /// without the _selectedGridRowUID check. Editing user 12's row therefore always reloads
        /// (12, 0) when the flag is true, and clears the panel and disables Save when it is false.
        /// </summary>
        private void dgUser_BoolCellEndEdit(object e, DataGridViewCellEventArgs o)
        {
            try
            {
                if (this.dgUser.Focused)
                {
                    if (this.dgUser.SelectedCells.Count > 0)
                    {
                        DataGridViewCell dgvCell = this.dgUser.SelectedCells[0];
                        DataGridViewRow dgvr = this.dgUser.Rows[dgvCell.RowIndex];
                        if (dgvr.Cells["UserID"].Value != DBNull.Value && dgvr.Cells["UserID"].Value != null)
                        {
                            int iUserID = Convert.ToInt32(dgvr.Cells["UserID"].Value);
                            bool bRight = (dgvr.Cells["IsNotRightByGroup"].Value != DBNull.Value) && Convert.ToBoolean(dgvr.Cells["IsNotRightByGroup"].Value);
                            if (bRight == true)  //只有点击到具备权限的用户时才进行处理
                            {
                                this.pcRight.SettingObjectName = "[用户] - [" + dgvr.Cells["LoginName"].Value.ToString().TrimEnd() + "]";
                                this.pcRight.StartLoadPermissionData(iUserID, 0);  //启动对用户权限数据的读取
                                this.btnSave.Enabled = true;
                            }
                            _selectedGridRowUID = iUserID;
                            if (bRight == false)  //不具备权限，清空数据面板
                            {
                                this.pcRight.SettingObjectName = "";
                                this.pcRight.StartLoadPermissionData(0, 0);  //清空显示内容
                                this.pcRight.DTUserConfig = ((DataView)this.dgUser.DataSource).Table;
                                this.btnSave.Enabled = false;
                            }
                        }
                        _selectedUserGroupUID = 0;
                    }
                }
            }
            catch (Exception tr)
            {
                WinFunction.DealWithError(tr);
            }
        }

        /// <summary>
        /// Disposes the designer's component container, when one exists, before the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
