/*
 * Edits region-level customer data rights for one user or user group, using a region tree on the
 * left and a rights panel with a child-region grid on the right. On Load the control reads the
 * region list once, builds the tree from it, opens the permission query with an empty filter, and
 * wires its handlers. Selecting a node reads that region's stored row into the checkboxes and
 * queries the grid for the region's children. Every checkbox or grid edit sets BDataEdit, and
 * BeforeSelect checks it before leaving a node. Nothing is persisted here: Save raises
 * SaveDataPermissionEvent, and the subscriber reads the edits back through the out-parameter
 * GetControlConfigInfo overload.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.SBBase.Presentation;
using ZalveZa.Presentation;
using ZalveZa.SBBase.Data;
using ZalveZa.PageCommon;
using ZalveZa.Controls;
using ZalveZa.AppConfig;
using ZalveZa.Helper;
using ZalveZa.SBBase.Models;
using ZalveZa.SBBase.Adapter;
using ZalveZa.Presentation.Resource;
using ZalveZa.Payment.Models;
using ZalveZa.AppCommon;
using ZalveZa.BaseType;
using ZalveZa.Styles;

namespace ZalveZa.SBBase
{
    public partial class PermissionCustomerRight : UserControl
    {
        #region 构造函数

        public PermissionCustomerRight()
        {
            this.InitializeComponent();
            // Load is hooked here, not in the designer, so the region query, tree build and query
            // setup in PermissionCustomerRight_Load run only once the control is loaded.
            this.Load += new System.EventHandler(this.PermissionCustomerRight_Load);
        }

        #endregion

        #region 属性
        /// <summary>
        /// 判断是否修改了权限
        /// </summary>
        internal Boolean BDataEdit { get; set; }
        /// <summary>
        /// 当前设置对象名称
        /// </summary>
        internal string SettingObjectName
        {
            // Write-only; the name goes straight into the group box caption and is not kept
            // anywhere else.
            set { this.gbPermission.Text = "权限设置    当前设置对象：" + value; }
        }
        /// <summary>
        /// 权限配置信息
        /// </summary>
        internal DataTable DTUserConfig
        {
            set { dtUserConfig = value; }
        }
        /// <summary>
        /// 当前授权用户的编号
        /// </summary>
        internal int UserID
        {
            get { return iUserID; }
        }
        /// <summary>
        /// 当前授权用户组的编号
        /// </summary>
        internal int UserGroupID
        {
            get { return iUserGroupID; }
        }
        #endregion

        #region 方法
        //开始加载权限数据
        public void StartLoadPermissionData(int iUserID, int iUserGroupID)
        {
            // Stays 0 unless the selected node carries a DataRow, so the final call below then
            // passes region 0.
            long longSelectedNCodeNode = 0;

            // Both IDs must be set before any region load, because GetControlConfigInfo and
            // GetRegionNCodeData build their filters from these fields.
            this.iUserID = iUserID;
            this.iUserGroupID = iUserGroupID;

            if (iUserID == 0 && iUserGroupID == 0)
            {
                //未选择用户及用户组时，禁用区域树
                this.nCodeTreeControl.Enabled = false;
            }
            else
            {
                this.nCodeTreeControl.Enabled = true;
            }
            // The panel stays disabled until GetControlConfigInfo reaches its positive-region
            // branch, which re-enables it.
            this.pnlPermission.Enabled = false;

            if (this.nCodeTreeControl.SelectedNode != null)
            {
                DataRow rowSelected = this.nCodeTreeControl.SelectedNode.Tag as DataRow;
                //获取默认区域配置信息
                if (rowSelected != null)
                {
                    longSelectedNCodeNode = Convert.ToInt64(rowSelected["fTVItemID"]);
                    this.GetControlConfigInfo(longSelectedNCodeNode, false);
                }
                else
                {
                    // With a user or group set, region 0 matches neither load branch of
                    // GetControlConfigInfo, so this call only clears BDataEdit.
                    this.GetControlConfigInfo(0, true);
                }
            }

            // Runs after the branch above in every case. With both IDs 0 it empties the grid
            // through the "0=1" filter. With IDs set and a DataRow-tagged node it reloads that
            // region; otherwise it only clears BDataEdit.
            this.GetControlConfigInfo(longSelectedNCodeNode, false);
        }

        #endregion

        #region 权限管理界面事件

        /// <summary>
        /// Order matters here: GetRegionNCodeData fills dataSourceNRegion, which LoadTreeView
        /// iterates, and InitQuery creates queryPermission, which every later GetControlConfigInfo
        /// call uses. Any exception is handed to WinFunction.DealWithError instead of propagating.
        /// </summary>
        private void PermissionCustomerRight_Load(object sender, EventArgs e)
        {
            try
            {
                //查询区域信息
                this.GetRegionNCodeData();
                //加载代码分配树级
                this.LoadTreeView();
                //初始化查询
                this.InitQuery();

                //初始化图标控件
                this.nCodeTreeControl.ImageList = new ImageList();
                // All images take the size of TVCodeTop. Insertion order fixes the indices
                // LoadTreeView assigns: 0 for non-leaf nodes and 2 for leaf nodes.
                this.nCodeTreeControl.ImageList.ImageSize = Sheet.Images.TVCodeTop.Size;
                //客户，发票等父节点图标
                this.nCodeTreeControl.ImageList.Images.Add(Sheet.Images.TVCodeTop);
                //可分配的数据用户
                nCodeTreeControl.ImageList.Images.Add(Sheet.Images.TVCodeItem);
                this.nCodeTreeControl.ImageList.Images.Add(Sheet.Images.TVCodeChild);
                //树结点选中后
                this.nCodeTreeControl.AfterSelect += new TreeViewEventHandler(this.nCodeTreeControl_AfterSelect);
                //区域中的节点发生改变后，提示是否保存权限
                this.nCodeTreeControl.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.nCodeTreeControl_BeforeSelect);

                //绑定CheckBox的事件处理方法
                this.chkPermissionWholeRight.CheckedChanged += new System.EventHandler(this.chkPermissionWholeRight_CheckedChanged);
                // The whole-right and by-parent handlers also rerun EnabledProcess; the six
                // individual right boxes only set the edit flag.
                this.chkIsRightByParent.CheckedChanged += new System.EventHandler(this.chkIsRightByParent_CheckedChanged);
                this.chkPrpFileDelete.CheckedChanged += new System.EventHandler(this.chkPrpFileDelete_CheckedChanged);
                this.chkBaseInfoDelete.CheckedChanged += new System.EventHandler(this.chkBaseInfoDelete_CheckedChanged);
                this.chkPrpFileOperate.CheckedChanged += new System.EventHandler(this.chkPrpFileOperate_CheckedChanged);
                this.chkBaseInfoOperate.CheckedChanged += new System.EventHandler(this.chkBaseInfoOperate_CheckedChanged);
                this.chkPrpFileQuery.CheckedChanged += new System.EventHandler(this.chkPrpFileQuery_CheckedChanged);
                this.chkBaseInfoQuery.CheckedChanged += new System.EventHandler(this.chkBaseInfoQuery_CheckedChanged);
                // CheckedChanged also fires on programmatic assignments, so loading a region
                // raises these handlers. GetControlConfigInfo therefore clears BDataEdit after it
                // finishes setting the boxes.
                this.viewer.CellValueChanged += new DataGridViewCellEventHandler(viewer_CellValueChanged);

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        ///区域权限发生改变，置数据编辑对象为  True
        void viewer_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Any cell change in the child-region grid counts as an unsaved edit, including
                // values written by ViewPermissionConfer.
                this.BDataEdit = true;
            }
            catch (Exception ex)
            {

                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// ** 区域权限发生改变，置为 对象已经发生数据编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkPermissionWholeRight_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // EnabledProcess runs first so the other boxes are enabled or disabled to match
                // the new state before the edit is flagged.
                this.EnabledProcess();
                this.BDataEdit = true;
            }
            catch (Exception ex)
            {

                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// ** 区域权限发生改变，置为 对象已经发生数据编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkIsRightByParent_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Checking this box disables every other right control through EnabledProcess,
                // whatever the whole-right box says.
                this.EnabledProcess();
                this.BDataEdit = true;
            }
            catch (Exception ex)
            {

                WinFunction.DealWithError(ex);
            }
        }

        void nCodeTreeControl_AfterSelect(object sender, TreeViewEventArgs e)
        {
            DataRow rowSelected;
            long longSelectedNCodeNode;
            try
            {
                string nodeName = e.Node.Text;
                this.gbRegionPermission.Text = "区域权限(当前区域为：" + nodeName + ")";

                // Root nodes have no parent, so the follow-parent checkbox gets no caption for
                // them.
                if (e.Node.Parent == null)
                {
                    this.chkIsRightByParent.Text = "";
                }
                else
                {
                    this.chkIsRightByParent.Text = "该区域权限跟上级区域[" + e.Node.Parent.Text + "]一致";
                }
                //获取默认区域配置信息
                rowSelected = e.Node.Tag as DataRow;
                // LoadTreeView tags every node it builds with its DataRow, so the else branch runs
                // only for nodes tagged some other way.
                if (rowSelected != null)
                {
                    longSelectedNCodeNode = Convert.ToInt64(rowSelected["fTVItemID"]);
                    // Only this line sets lSelectedNCodeNode; the out overload writes it as
                    // PermissionObjectDataID, so a save reports the last DataRow-tagged node
                    // chosen here.
                    this.lSelectedNCodeNode = longSelectedNCodeNode;
                    this.GetControlConfigInfo(longSelectedNCodeNode, false);
                }
                else
                {
                    // Loads with the top-region flag set, so GetRegionNCodeData looks for a row
                    // with IsTopRegionNCode = 1.
                    this.GetControlConfigInfo(1005, true);
                }
            }
            catch (Exception ex)
            {

                WinFunction.DealWithError(ex);
            }
        }



        void nCodeTreeControl_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                ///如果有发生数据编辑，则有提示，是否保存权限
                if (this.BDataEdit == true)
                {
                    // Any answer but Yes cancels the move and keeps the unsaved edits on screen.
                    // Yes lets the selection change, and AfterSelect then reloads and clears
                    // BDataEdit.
                    if (WinFunction.ShowConfirmMessage("当前权限设置未保存！是否放弃保存？") != System.Windows.Forms.DialogResult.Yes)
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {

                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// The six individual right handlers below only flag the edit; unlike the whole-right and
        /// by-parent handlers they do not change which controls are enabled.
        /// </summary>
        void chkBaseInfoDelete_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.BDataEdit = true;
            }
            catch (Exception ex)
            {

                WinFunction.DealWithError(ex);
            }
        }

        void chkBaseInfoQuery_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.BDataEdit = true;
            }
            catch (Exception ex)
            {

                WinFunction.DealWithError(ex);
            }
        }

        void chkBaseInfoOperate_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.BDataEdit = true;
            }
            catch (Exception ex)
            {

                WinFunction.DealWithError(ex);
            }
        }

        void chkPrpFileDelete_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.BDataEdit = true;
            }
            catch (Exception ex)
            {

                WinFunction.DealWithError(ex);
            }
        }

        void chkPrpFileQuery_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.BDataEdit = true;
            }
            catch (Exception ex)
            {

                WinFunction.DealWithError(ex);
            }
        }

        void chkPrpFileOperate_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.BDataEdit = true;
            }
            catch (Exception ex)
            {

                WinFunction.DealWithError(ex);
            }
        }

        //全部应用
        private void btnConferAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Sets every right checkbox and grid cell to granted. The resulting CheckedChanged
                // and CellValueChanged events mark the control as edited.
                this.ViewPermissionConfer(true);
            }
            catch (Exception ex)
            {

                WinFunction.DealWithError(ex);
            }
        }

        //全部不应用
        private void btnUnConfer_Click(object sender, EventArgs e)
        {
            try
            {
                this.ViewPermissionConfer(false);
            }
            catch (Exception ex)
            {

                WinFunction.DealWithError(ex);
            }
        }

        //保存权限
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Saving is left entirely to subscribers of SaveDataPermissionEvent; they read the
                // edits back through GetControlConfigInfo(out, out).
                this.OnSaveDataPermissionEvent(new EventArgs());
            }
            catch (Exception ex)
            {

                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 自定义事件

        //创建区域保存权限事件
        public event System.EventHandler SaveDataPermissionEvent;
        //创建区域保存权限事件
        protected virtual void OnSaveDataPermissionEvent(EventArgs e)
        {
            // With no subscriber the Save click does nothing.
            if (this.SaveDataPermissionEvent != null)
            {
                this.SaveDataPermissionEvent(this, e);
            }
        }

        #endregion

        #region 其他方法

        //获取界面权限修改信息
        internal void GetControlConfigInfo(out DataTable dtLocalConfig, out DataTable dtBillConfig)
        {
            // Both output tables share this schema: one row for the selected region, and one row
            // per child in the grid.
            DataTable dtRegionConfig = new System.Data.DataTable();
            DataRow dr;

            dtRegionConfig.Columns.Add("PermissionWholeRight", typeof(bool));
            dtRegionConfig.Columns.Add("BaseRightDataQuery", typeof(bool));
            dtRegionConfig.Columns.Add("BaseRightDataOperate", typeof(bool));
            dtRegionConfig.Columns.Add("BaseRightDataDelete", typeof(bool));
            dtRegionConfig.Columns.Add("BillRightDataQuery", typeof(bool));
            dtRegionConfig.Columns.Add("BillRightDataOperate", typeof(bool));
            dtRegionConfig.Columns.Add("BillRightDataDelete", typeof(bool));
            dtRegionConfig.Columns.Add("IsRightByParent", typeof(bool));
            dtRegionConfig.Columns.Add("IsTopRegionNCode", typeof(bool));
            dtRegionConfig.Columns.Add("PermissionObjectDataID", typeof(long));


            // Clone copies only the columns, so the bill-rights table starts empty.
            DataTable dtRegionBillRight = dtRegionConfig.Clone();

            dr = dtRegionConfig.NewRow();
            dr["PermissionWholeRight"] = this.chkPermissionWholeRight.Checked;

            dr["BaseRightDataQuery"] = this.chkBaseInfoQuery.Checked;
            dr["BaseRightDataOperate"] = this.chkBaseInfoOperate.Checked;
            dr["BaseRightDataDelete"] = this.chkBaseInfoDelete.Checked;

            dr["BillRightDataQuery"] = this.chkPrpFileQuery.Checked;
            dr["BillRightDataOperate"] = this.chkPrpFileOperate.Checked;
            dr["BillRightDataDelete"] = this.chkPrpFileDelete.Checked;

            // Stays 0 until AfterSelect has seen a DataRow-tagged node; StartLoadPermissionData
            // does not update it.
            dr["PermissionObjectDataID"] = this.lSelectedNCodeNode;
            dr["IsRightByParent"] = this.chkIsRightByParent.Checked;

            // True only for a selected node without a Tag; nodes built by LoadTreeView always
            // carry a DataRow, so such a node gives false.
            if (this.nCodeTreeControl.SelectedNode != null && this.nCodeTreeControl.SelectedNode.Tag == null)
            {
                dr["IsTopRegionNCode"] = true;
            }
            else
            {
                dr["IsTopRegionNCode"] = false;
            }

            dtRegionConfig.Rows.Add(dr);
            // AcceptChanges leaves the rows Unchanged rather than Added, so a caller cannot tell
            // new rows from RowState.
            dtRegionConfig.AcceptChanges();


            // One row per grid row, copied cell by cell by column name; Cells[name] throws if the
            // result adapter shows no such column. PermissionWholeRight, IsRightByParent and
            // IsTopRegionNCode stay DBNull in these rows.
            foreach (DataGridViewRow rowDisplay in viewer.Rows)
            {
                dr = dtRegionBillRight.NewRow();

                dr["BaseRightDataQuery"] = rowDisplay.Cells["BaseRightDataQuery"].Value;
                dr["BaseRightDataOperate"] = rowDisplay.Cells["BaseRightDataOperate"].Value;
                dr["BaseRightDataDelete"] = rowDisplay.Cells["BaseRightDataDelete"].Value;
                dr["BillRightDataQuery"] = rowDisplay.Cells["BillRightDataQuery"].Value;
                dr["BillRightDataOperate"] = rowDisplay.Cells["BillRightDataOperate"].Value;
                dr["BillRightDataDelete"] = rowDisplay.Cells["BillRightDataDelete"].Value;
                dr["PermissionObjectDataID"] = rowDisplay.Cells["PermissionObjectDataID"].Value;

                dtRegionBillRight.Rows.Add(dr);
            }
            dtRegionBillRight.AcceptChanges();

            //结果存储
            dtLocalConfig = dtRegionConfig;
            dtBillConfig = dtRegionBillRight;

        }

        //设置界面权限配置信息
        void GetControlConfigInfo(long lNCodeNode, bool bIsTopRegionNCode)
        {
            string strWhere = "";
            DataRow dr = null;

            if (iUserID != 0)
            {
                strWhere = "UserID=" + iUserID;
            }
            // If both IDs are set, the group filter replaces the user filter; for example user 5
            // and group 3 give "UserGroupID=3".
            if (iUserGroupID != 0)
            {
                strWhere = "UserGroupID=" + iUserGroupID;
            }

            if (iUserID == 0 && iUserGroupID == 0)
            {
                //未选择用户及用户组时，不查询数据
                this.queryPermission.Set_ObjCode("0=1");
                // "0=1" matches no row, so the grid is emptied while no user or group is chosen;
                // EnabledProcess then refreshes the enabled state from the current boxes.
                this.queryPermission.RegionNCodeID = lNCodeNode;
                this.queryPermission.PerformQuery();
                this.EnabledProcess();
            }
            else if (lNCodeNode > 0)
            {
                if (strWhere != "")
                {
                    strWhere += " and ";
                }
                // Example: user 5 and region 12 give "UserID=5 and ParentRegionNCodeID=12", which
                // lists the children of region 12 in the grid.
                strWhere = strWhere + "ParentRegionNCodeID=" + lNCodeNode;
                this.queryPermission.Set_ObjCode(strWhere);
                this.queryPermission.RegionNCodeID = lNCodeNode;
                this.queryPermission.PerformQuery();

                this.pnlPermission.Enabled = true;
                // Reads the stored row for this region itself; the grid query above lists its
                // children.
                dr = this.GetRegionNCodeData(lNCodeNode, bIsTopRegionNCode);
                this.btnSave.Enabled = true;
                this.chkIsRightByParent.Enabled = true;

                if (dr == null)
                {
                    //无配置时默认全部权限，且跟上级区域一致
                    this.chkPermissionWholeRight.Checked = false;
                    // Each assignment fires a CheckedChanged handler. Because chkIsRightByParent
                    // is set true last, EnabledProcess ends by disabling all individual rights.
                    this.chkBaseInfoDelete.Checked = true;
                    this.chkBaseInfoOperate.Checked = true;
                    this.chkBaseInfoQuery.Checked = true;
                    this.chkPrpFileQuery.Checked = true;
                    this.chkPrpFileOperate.Checked = true;
                    this.chkPrpFileDelete.Checked = true;
                    this.chkIsRightByParent.Checked = true;
                }
                else
                {
                    // Stored values may be 0/1, true/false text or DBNull; ConvertToBoolean maps
                    // DBNull, whose text is empty, to false.
                    bool bWholeRight = this.ConvertToBoolean(dr["PermissionWholeRight"]);
                    bool bBaseQuery = this.ConvertToBoolean(dr["BaseRightDataQuery"]);
                    bool bBaseOperate = this.ConvertToBoolean(dr["BaseRightDataOperate"]);
                    bool bBaseDelete = this.ConvertToBoolean(dr["BaseRightDataDelete"]);
                    bool bBillQuery = this.ConvertToBoolean(dr["BillRightDataQuery"]);
                    bool bBillOperate = this.ConvertToBoolean(dr["BillRightDataOperate"]);
                    bool bBillDelete = this.ConvertToBoolean(dr["BillRightDataDelete"]);
                    bool bRightByParent = this.ConvertToBoolean(dr["IsRightByParent"]);

                    this.chkPermissionWholeRight.Checked = bWholeRight;
                    this.chkBaseInfoDelete.Checked = bBaseDelete;
                    this.chkBaseInfoOperate.Checked = bBaseOperate;
                    this.chkBaseInfoQuery.Checked = bBaseQuery;
                    this.chkPrpFileQuery.Checked = bBillQuery;
                    this.chkPrpFileOperate.Checked = bBillOperate;
                    this.chkPrpFileDelete.Checked = bBillDelete;
                    // Set last so its handler runs EnabledProcess with every other box already at
                    // its stored value.
                    this.chkIsRightByParent.Checked = bRightByParent;
                }
            }

            // Reached on every path, including region 0 with IDs set; it cancels the edit flag
            // raised by the programmatic assignments above.
            this.BDataEdit = false;

        }

        //全部应用或不应用
        void ViewPermissionConfer(Boolean bConfer)
        {
            // Both ways of calling this also change the grid below, so it affects the selected
            // region and all its children.
            this.chkBaseInfoQuery.Checked = bConfer;
            this.chkBaseInfoOperate.Checked = bConfer;
            this.chkBaseInfoDelete.Checked = bConfer;
            this.chkPrpFileQuery.Checked = bConfer;
            this.chkPrpFileOperate.Checked = bConfer;
            this.chkPrpFileDelete.Checked = bConfer;

            //子数据权限
            foreach (DataGridViewRow rowGrid in viewer.Rows)
            {
                // The grid takes 1 and 0, not bool; the out overload copies these raw values, and
                // ConvertToBoolean reads both forms when they are loaded back.
                rowGrid.Cells["BaseRightDataQuery"].Value = bConfer == true ? 1 : 0;
                rowGrid.Cells["BaseRightDataOperate"].Value = bConfer == true ? 1 : 0;
                rowGrid.Cells["BaseRightDataDelete"].Value = bConfer == true ? 1 : 0;
                rowGrid.Cells["BillRightDataQuery"].Value = bConfer == true ? 1 : 0;
                rowGrid.Cells["BillRightDataOperate"].Value = bConfer == true ? 1 : 0;
                rowGrid.Cells["BillRightDataDelete"].Value = bConfer == true ? 1 : 0;
            }

        }

        //判断是否启用代码
        void EnabledProcess()
        {
            // Following the parent outranks the whole-right box: while it is checked, even
            // chkPermissionWholeRight is disabled.
            if (this.chkIsRightByParent.Checked)
            {
                //跟上级区域一致时，禁用所有权限设置
                this.chkPrpFileDelete.Enabled = false;
                this.chkBaseInfoDelete.Enabled = false;
                this.chkPrpFileOperate.Enabled = false;
                this.chkBaseInfoOperate.Enabled = false;
                this.chkPrpFileQuery.Enabled = false;
                this.chkBaseInfoQuery.Enabled = false;
                this.viewer.Enabled = false;
                this.btnConferAll.Enabled = false;
                this.btnUnConfer.Enabled = false;
                this.chkPermissionWholeRight.Enabled = false;
            }
            else
            {
                this.chkPermissionWholeRight.Enabled = true;
                // Whole right makes the individual boxes, the grid and both bulk buttons
                // read-only; their values stay as they were.
                if (this.chkPermissionWholeRight.Checked)
                {
                    this.chkPrpFileDelete.Enabled = false;
                    this.chkBaseInfoDelete.Enabled = false;
                    this.chkPrpFileOperate.Enabled = false;
                    this.chkBaseInfoOperate.Enabled = false;
                    this.chkPrpFileQuery.Enabled = false;
                    this.chkBaseInfoQuery.Enabled = false;
                    this.viewer.Enabled = false;
                    this.btnConferAll.Enabled = false;
                    this.btnUnConfer.Enabled = false;
                }
                else
                {
                    this.chkPrpFileDelete.Enabled = true;
                    this.chkBaseInfoDelete.Enabled = true;
                    this.chkPrpFileOperate.Enabled = true;
                    this.chkBaseInfoOperate.Enabled = true;
                    this.chkPrpFileQuery.Enabled = true;
                    this.chkBaseInfoQuery.Enabled = true;
                    this.viewer.Enabled = true;
                    this.btnConferAll.Enabled = true;
                    this.btnUnConfer.Enabled = true;
                }
            }
        }

        //初始化客户权限查询
        void InitQuery()
        {
            StringDict dictParam = new StringDict();
            dictParam.Add("_BizObjID", "10107");

            // Built against this control's Controls collection, and kept in queryPermission for
            // every later region load.
            this.queryPermission = new PermissionCustomerRight_Query(dictParam, this.Controls);
            // The initial filter matches no row, so the grid stays empty until a region is loaded.
            this.queryPermission.Set_ObjCode("0=1");
            // When the query raises UIOpenResult, the handler supplies a result adapter bound to
            // viewer.
            this.queryPermission.UIOpenResult += new UIOpenResultEventHandler(this.PermissionCustomerRight_Query_UIOpenResult);
            if (Settings.AllowDevConfig)
            {
                // The developer configuration menu is attached to the grid only when
                // Settings.AllowDevConfig is on.
                this.queryPermission.CreateDevConfigMenu(new Control[] { this.viewer });
            }
            this.queryPermission.OpenByConfig();
        }

        //代码分配树级加载
        void LoadTreeView()
        {
            // Maps fTVItemID to its node so children can find their parent node. It is rebuilt on
            // every call.
            this.treeViewNodeDict = new Dictionary<long, TreeNode>();

            nCodeTreeControl.Nodes.Clear();

            //创建树型节点
            foreach (DataRowView rowTree in dataSourceNRegion)
            {
                // A node is placed only if its parent's node already exists, so the order of
                // dataSourceNRegion matters. A row with a level other than 1 whose parent has not
                // been seen yet is left out of the tree.
                long longKey = Convert.ToInt64(rowTree["fTVItemID"]);
                long longParentKey = Convert.ToInt64(rowTree["fTVParentItemID"]);
                string strItemName = rowTree["fTVItemName"].ToString().TrimEnd();

                short sLevel = Convert.ToInt16(rowTree["NCodeLevel"]);
                bool bIsBottom = Convert.ToBoolean(rowTree["fTVNCodeIsLeaf"]);

                TreeNode node = new TreeNode();
                node.Text = strItemName;
                node.Tag = rowTree.Row;
                // Non-leaf nodes use image 0 and leaf nodes image 2, the positions set by the
                // ImageList order in PermissionCustomerRight_Load.
                if (bIsBottom == false)
                {
                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 0;

                }
                else
                {
                    //是底层的给事实地址的图标
                    node.ImageIndex = 2;
                    node.SelectedImageIndex = 2;
                }
                //不存在该ItemID
                if (!treeViewNodeDict.ContainsKey(longKey))
                {
                    treeViewNodeDict.Add(longKey, node);
                }

                //层级
                if (sLevel == 1)
                {
                    //创建代码根节点
                    nCodeTreeControl.Nodes.Add(node);
                }
                else if (treeViewNodeDict.ContainsKey(longParentKey))
                {
                    treeViewNodeDict[longParentKey].Nodes.Add(node);
                }

            }

            //所有节点展开
            nCodeTreeControl.ExpandAll();

        }

        //获取区域权限配置信息
        DataRow GetRegionNCodeData(long lNCodeNode, bool bTopRegionNCode)
        {
            string strWhere = "";

            // The group wins over the user here too. This matches GetControlConfigInfo for
            // positive IDs, so the grid query and the stored row refer to the same subject.
            if (iUserGroupID > 0)
            {
                strWhere = "UserGroupID=" + iUserGroupID;
            }
            else if (iUserID > 0)
            {
                strWhere = "UserID=" + iUserID;
            }
            if (strWhere != "")
            {
                strWhere += " and ";
            }
            // Example: group 3, region 12, not top gives "UserGroupID=3 and PermissionObjectType =
            // 0 and PermissionObjectDataID=12 and IsTopRegionNCode = 0".
            strWhere = strWhere + "PermissionObjectType = 0 and PermissionObjectDataID=" + lNCodeNode + " and IsTopRegionNCode = " + (bTopRegionNCode ? "1" : "0");

            DataView dataSourceB = (DataView)BrokerBag.Get(1010700, strWhere);
            // If several rows match, only the first one in the view is used; no match returns
            // null, and the caller then applies its defaults.
            if (dataSourceB.Count > 0)
            {
                return (dataSourceB[0]).Row;
            }

            return null;

        }

        //转换为布尔值
        bool ConvertToBoolean(object value)
        {
            bool bResult;

            if (value == null)
            {
                return false;
            }
            // Examples: 0 or "0" gives false, 1 gives true, "True" parses to true, and 2, DBNull
            // or any other text falls through to false.
            if (value.ToString() == "0")
            {
                return false;
            }
            if (value.ToString() == "1")
            {
                return true;
            }
            if (bool.TryParse(value.ToString(), out bResult))
            {
                return bResult;
            }
            return false;
        }

        //查询区域信息加载
        DataView dataSourceNRegion;
        Dictionary<long, TreeNode> treeViewNodeDict;    //加载节点字典
        long lSelectedNCodeNode; //当前选中区域编号
        int iUserID; //用户编号
        int iUserGroupID; //用户组编号
        DataTable dtUserConfig; //权限配置信息
        PermissionCustomerRight_Query queryPermission; //客户权限查询
        PermissionCustomerRight_Result resultPermission; //客户权限查询结果
        void GetRegionNCodeData()
        {
            // Loaded once per control instance and cached; later calls keep the first result.
            if (dataSourceNRegion == null)
            {
                dataSourceNRegion = (DataView)BrokerBag.Get(1001500, "NCodeForbidden<>1 and fTVParentItemID<>0");
                // Sorting by full name sets the order in which LoadTreeView meets rows, and so
                // whether each parent is built before its children.
                dataSourceNRegion.Sort = "NCodeNameFull asc";
            }

        }

        #endregion

        #region 区域赋权查询


        /// <summary>
        /// 查询结果打开时，创建结果适配器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PermissionCustomerRight_Query_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            // A new adapter is created each time the query raises UIOpenResult, and it is always
            // bound to the same grid.
            this.resultPermission = new PermissionCustomerRight_Result(this.viewer);
            e.ResultAdapter = this.resultPermission;
        }

        #endregion
    }
}
