/*
 * Presents system configuration settings in two linked views: a tree of configuration categories
 * and a grid of key/value rows for the selected category. Init loads the categories with the same
 * service ID that SaveConfigValue later writes to, filters them by permission and builds the tree.
 * Selecting a node records its category ID and, through TreeNodeChange, re-queries the grid. When
 * the grid binds, each ConfigValue cell is styled per row as a checkbox or a text cell. Each edit
 * is saved as a single-row table: checkbox cells are saved when their value changes, and text
 * cells when editing ends.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.BD.Presentation;
using ZalveZa.UIBase_Perm;
using ZalveZa.Styles;
using ZalveZa.Helper;
using CYSAREX.DWPUB.Contants;
using ZalveZa.Data;
using ZalveZa.PageCommon;
using ZalveZa.AppShop;

namespace ZalveZa.BD.Adapter
{
    public abstract partial class SBConfig_ResultBase : ZalveZa.Adapter.AdapterResultGrid
    {
        protected SBConfig_ResultBase(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        public override void Init(IAdapterResultInitArgs args)
        {
            base.Init(args);

            // Stays empty unless the simple-bill permission is on, in which case three category
            // IDs are left out of the tree.
            string strWhere = "";
            if (ZalveZa.AppShop.ApplicationPermission.App_SimpleBill)
            {
                strWhere = "ConfigCategoryID not in ( 2600, 2700, 2900 ) ";
            }
            int intReturnCode = 0;
            CYSAREX.Data.Contants.enDataProxyError enErrorCode = CYSAREX.Data.Contants.enDataProxyError.None;
            string strErrorMessage = "";

            // The first page of categories is fetched. ParseDBReturn then turns the return code,
            // error enum and message into the application's error handling.
            DataView dvResult = WSSynCaller.GetOnePage(false,
                1009800,
                strWhere,
                ref intReturnCode, ref enErrorCode, ref strErrorMessage);
            WinFunction.ParseDBReturn(intReturnCode, enErrorCode, strErrorMessage);

            // 检查权限
            PerformVerifyPermission.VerifySystemConfigPermission(ref dvResult);

            // 初始化树
            InitTreeView(dvResult);
        }

        /// <summary>
        /// Each row becomes a root node whose Tag holds the trimmed ConfigCategoryID as a string,
        /// so the tree is flat.
        /// </summary>
        public void InitTreeView(DataView dvResult)
        {
            // When a PermissionType column exists, rows whose type is '0' are hidden through the
            // view's RowFilter, so only the rows that pass are enumerated below.
            if (dvResult != null && dvResult.Table.Columns.Contains("PermissionType"))
            {
                dvResult.RowFilter = "PermissionType<>'0'";
            }
            if (dvResult != null)
            {
                // 清除数据
                tv.BeginUpdate();
                tv.Nodes.Clear();
                foreach (DataRowView drv in dvResult)
                {
                    TreeNode tn;
                    string strPermissionType;
                    // 配置类别
                    tn = new TreeNode();
                    strPermissionType = "";
                    if (dvResult.Table.Columns.Contains("PermissionType"))
                    {
                        strPermissionType = drv["PermissionType"].ToString();
                        // IDs recorded here are the ones tv_AfterSelect ignores; such nodes also
                        // get a suffix that marks them as having no permission.
                        if (strPermissionType == "0")
                        {
                            m_listLeafID.Add(drv["ConfigCategoryID"].ToString().TrimEnd());
                        }
                    }
                    tn.Text = drv["ConfigCategoryName"].ToString().TrimEnd() + (strPermissionType == "0" ? "(没有权限)" : "");
                    tn.Tag = drv["ConfigCategoryID"].ToString().TrimEnd();
                    tn.ImageIndex = 1;
                    tn.SelectedImageIndex = 1;
                    tv.Nodes.Add(tn);
                }
                tv.EndUpdate();
            }
            // Setting SelectedNode raises the tree's AfterSelect event, so picking the first node
            // is what loads the first category into the grid.
            if (tv != null && tv.Nodes.Count > 0)
            {
                tv.SelectedNode = tv.Nodes[0];
                tv.Nodes[0].Expand();
            }

            if (dvResult != null)
            {
                // The nodes already hold their own text and tag strings, so the source table's
                // rows can be dropped once the tree is built.
                dvResult.Table.Clear();
            }
        }

        protected int CurrentConfigCategoryID
        {
            get { return m_nCurrentConfigCategoryID; }
        }

        /// <summary>
        /// For a permitted node, the Tag string is parsed back to an integer. For example, a Tag of
        /// "2600" stores 2600 before the query runs. Any exception, such as a non-numeric tag, goes
        /// to DealWithError.
        /// </summary>
        private void tv_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // 无权限节点
                if (m_listLeafID.Contains(e.Node.Tag.ToString()))
                {
                    return;
                }
                m_nCurrentConfigCategoryID = Convert.ToInt32(e.Node.Tag);
                TreeNodeChange(e.Node);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 树节点发生变化，改变查询条件
        /// </summary>
        protected virtual void TreeNodeChange(TreeNode tnCur)
        {
            ((SBConfig_Query)this.Presentation).SetQueryCriteria(tnCur);
            ((SBConfig_Query)this.Presentation).PerformQuery();
        }

        /// <summary>
        /// Only the ConfigValue column is adjusted, and nothing happens if the grid has no such
        /// column.
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
            if (!grdMain.Columns.Contains("ConfigValue"))
            {
                return;
            }
            ZalveZa.UIControl.TSDataGridViewTextBoxColumn col = grdMain.Columns["ConfigValue"] as ZalveZa.UIControl.TSDataGridViewTextBoxColumn;
            col.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.None;
            col.DataSourceUuniform = false;
        }

        /// <summary>
        /// Runs over every grid row after binding. Rows with no DataRowView, or whose ConfigValue
        /// cell is not a TS text cell, are skipped.
        /// </summary>
        private void grdMain_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                DataRowView drv = null;
                TSDataGridViewTextBoxCell cell;
                ZalveZa.Controls.TSDataGridViewColumnInfoExt tsColumnInfoExt;
                string strConfigKey;
                for (int i = 0; i < grdMain.RowCount; i++)
                {
                    // 设置格子样式
                    drv = grdMain.Rows[i].DataBoundItem as DataRowView;
                    if (drv == null) continue;
                    cell = grdMain["ConfigValue", i] as TSDataGridViewTextBoxCell;
                    if (cell == null) continue;

                    // Per-row column info comes back through the out parameter. It is stored in
                    // CellInfoExt as an update-or-add, so a second binding replaces the entry for
                    // that cell instead of adding a duplicate key.
                    WinFunction.SetCellProperties(cell, "ConfigValue", drv.Row, null, out tsColumnInfoExt);

                    if (tsColumnInfoExt != null)
                    {
                        if (grdMain.CellInfoExt.ContainsKey(cell))
                        {
                            grdMain.CellInfoExt[cell] = tsColumnInfoExt;
                        }
                        else
                        {
                            grdMain.CellInfoExt.Add(cell, tsColumnInfoExt);
                        }
                    }

                    cell.CanBeEmpty = Convert.ToBoolean(drv["CanBeEmpty"]);

                    // A DBNull ReadOnly value leaves the cell editable (false).
                    if (drv["ReadOnly"] != DBNull.Value)
                    {
                        cell.ReadOnly = Convert.ToBoolean(drv["ReadOnly"]);
                    }
                    else
                    {
                        cell.ReadOnly = Convert.ToBoolean(0);
                    }

                    // A ConfigDBType of 1 makes the cell a checkbox. That flag decides which grid
                    // event saves the cell and how GetCellConfigValue turns its value into text.
                    cell.UseCheckBox = Convert.ToByte(drv["ConfigDBType"]) == 1;

                    cell.ShowCheckBoxFalseValue = true;

                    strConfigKey = drv["ConfigKey"].ToString().TrimEnd();
                    // The subclass hook runs only for cells that hold a real value, whether they
                    // are checkbox or text cells.
                    if (cell.Value == DBNull.Value) continue;
                    if (cell.Value == null) continue;
                    OnGridCellDataBindingComplete(cell, strConfigKey);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        protected virtual void OnGridCellDataBindingComplete(TSDataGridViewTextBoxCell cell, string strConfigKey)
        {

        }

        /// <summary>
        /// Compares keys ignoring case and writes the value into every row whose trimmed ConfigKey
        /// matches. If no row matches, nothing changes.
        /// </summary>
        protected void SetCurrentConfigValue(string strConfigKey, string strConfigValue)
        {
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (String.Compare(
                    strConfigKey,
                    ((DataRowView)grdMain.Rows[i].DataBoundItem)["ConfigKey"].ToString().TrimEnd(),
                    true) != 0)
                {
                    continue;
                }
                ((TSDataGridViewTextBoxCell)grdMain["ConfigValue", i]).Value = strConfigValue;
            }
        }

        /// <summary>
        /// Returns "" when no row matches. When several rows match, the value from the last one is
        /// returned.
        /// </summary>
        protected string GetCurrentConfigValue(string strConfigKey)
        {
            string strValue = "";
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (String.Compare(
                    strConfigKey,
                    ((DataRowView)grdMain.Rows[i].DataBoundItem)["ConfigKey"].ToString().TrimEnd(),
                    true) != 0)
                {
                    continue;
                }
                TSDataGridViewTextBoxCell cell = (TSDataGridViewTextBoxCell)grdMain["ConfigValue", i];

                strValue = GetCellConfigValue(cell);
            }
            return strValue;
        }

        /// <summary>
        /// Converts a cell to the text form that gets saved. A null checkbox cell gives "0" and a
        /// null text cell gives "". A checkbox holding "True" gives "1" and one holding "false"
        /// gives "0". Any other checkbox value goes through Convert.ToInt32, so "2" gives "2". Text
        /// cells return Value.ToString() unchanged.
        /// </summary>
        protected string GetCellConfigValue(TSDataGridViewTextBoxCell cell)
        {
            string strValue;
            if (cell.Value == DBNull.Value)
            {
                if (cell.UseCheckBox)
                {
                    strValue = "0";
                }
                else
                {
                    strValue = "";
                }
            }
            else if (cell.UseCheckBox)
            {
                string s = cell.Value.ToString().Trim();
                if (String.Compare(s, "true", true) == 0)
                {
                    strValue = "1";
                }
                else if (String.Compare(s, "false", true) == 0)
                {
                    strValue = "0";
                }
                else
                {
                    int nValue = Convert.ToInt32(cell.Value);
                    strValue = nValue.ToString();
                }
            }
            else
            {
                strValue = cell.Value.ToString();
            }
            return strValue;
        }

        /// <summary>
        /// The subclass hook runs for every changed cell. After that, only checkbox cells are saved
        /// here, because a click commits their value straight away.
        /// </summary>
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                TSDataGridViewTextBoxCell cell = grdMain[e.ColumnIndex, e.RowIndex] as TSDataGridViewTextBoxCell;

                this.OnGridCellValueChanged(cell);

                if (!cell.UseCheckBox)
                {
                    return;
                }

                SaveConfigValue(cell);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        protected virtual void OnGridCellValueChanged(TSDataGridViewTextBoxCell cell)
        {
        }

        /// <summary>
        /// Text cells are saved once editing ends, so each edit reaches SaveConfigValue from only
        /// one of the two handlers.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                TSDataGridViewTextBoxCell cell = grdMain[e.ColumnIndex, e.RowIndex] as TSDataGridViewTextBoxCell;

                // 复选框栏位在值改变时已保存
                if (cell.UseCheckBox)
                {
                    return;
                }

                SaveConfigValue(cell);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// The subclass can set canceled in OnBeforeSaveConfigValue to skip the save completely.
        /// Otherwise the row's trimmed ConfigKey and the converted cell value are sent.
        /// </summary>
        protected void SaveConfigValue(TSDataGridViewTextBoxCell cell)
        {
            string strConfigKey = ((grdMain.Rows[cell.RowIndex].DataBoundItem as DataRowView)["ConfigKey"]).ToString().TrimEnd();

            bool canceled = false;
            OnBeforeSaveConfigValue(cell, strConfigKey, ref canceled);
            if (canceled)
            {
                return;
            }

            string strValue;
            strValue = GetCellConfigValue(cell);
            // The single-row input table is named "IN". SessionID and LoginName are left as DBNull
            // and ConfigSort is fixed at 0.
            DataTable dtResult = new DataTable("IN");
            dtResult.Columns.Add("SessionID", typeof(Int64));
            dtResult.Columns.Add("LoginName", typeof(string));
            dtResult.Columns.Add("ConfigKey", typeof(string));
            dtResult.Columns.Add("ConfigValue", typeof(string));
            dtResult.Columns.Add("ConfigSort", typeof(short));

            DataRow dr = dtResult.NewRow();

            dr["ConfigKey"] = strConfigKey;
            dr["ConfigValue"] = strValue;
            dr["ConfigSort"] = 0;
            dtResult.Rows.Add(dr);
            // AcceptChanges marks the new row as Unchanged before the table is passed to Execute.
            dtResult.AcceptChanges();

            int intReturnCode = 0;
            CYSAREX.Data.Contants.enDataProxyError enErrorCode = CYSAREX.Data.Contants.enDataProxyError.None;
            string strErrorMessage = "";
            int intRecordCount = 0;

            DataView dvResult = null; DataSet dsResult = null;

            // Uses the same service ID that Init queries with. Return codes go through
            // ParseDBReturn, just like the load.
            WSSynCaller.Execute(
                1009800,
                dtResult,
                "",
                ref dvResult,
                ref dsResult,
                ref intReturnCode,
                ref enErrorCode,
                ref strErrorMessage,
                ref intRecordCount);
            WinFunction.ParseDBReturn(intReturnCode, enErrorCode, strErrorMessage);
        }

        protected virtual void OnBeforeSaveConfigValue(TSDataGridViewTextBoxCell cell, string strConfigKey, ref bool canceled)
        {
        }

        /// <summary>
        /// Always reports no pending input, because each edit is sent to the service by the cell
        /// handlers above when it is made.
        /// </summary>
        public override bool IsInputChanged()
        {
            return false;
        }
    }
}
