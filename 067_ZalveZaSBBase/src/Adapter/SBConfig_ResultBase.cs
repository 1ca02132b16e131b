/*
 * Shows configuration categories as a flat tree and their settings in a grid, and saves each
 * edited setting to the server straight away. Init loads every category through
 * WSSynCaller.GetOnePage and InitTreeView fills the tree. Selecting a node stores its category ID
 * and hands the node to TreeNodeChange, which by default runs the SBConfig_Query presentation.
 * After binding, each ConfigValue cell is set up from its own row as a checkbox or a text cell.
 * Checkbox cells save on CellValueChanged and text cells on CellEndEdit, both through
 * SaveConfigValue. Subclasses hook in through the empty virtual methods.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.SBBase.Presentation;
using ZalveZa.Styles;
using ZalveZa.UIControl;

namespace ZalveZa.SBBase.Adapter
{
    public abstract partial class SBConfig_ResultBase : AdapterResultGrid
    {
        /// <summary>
        /// Category ID of the tree node last selected; only treeView1_AfterSelect assigns it.
        /// </summary>
        protected int CurrentConfigCategoryID
        {
            get { return m_nCurrentConfigCategoryID; }
        }

        /// <summary>
        /// Runs base initialisation first, then fetches all categories with an empty condition
        /// under query 4100 and passes the outcome to ParseDBReturn before building the tree.
        /// </summary>
        public override void Init(IAdapterResultInitArgs args)
        {
            base.Init(args);

            int nRowCount;
            enDataProxyError enDataProxyError;
            string strErrorInfo;
            string strCondition;
            DataView dvResult;

            nRowCount = 0;
            enDataProxyError = default(enDataProxyError);
            strErrorInfo = "";
            strCondition = "";
            dvResult = WSSynCaller.GetOnePage(false, 4100, strCondition, ref nRowCount, ref enDataProxyError, ref strErrorInfo);
            WinFunction.ParseDBReturn(nRowCount, enDataProxyError, strErrorInfo);

            InitTreeView(dvResult);
        }

        /// <summary>
        /// Builds one root node per row, with no children, replacing any existing nodes; a null
        /// view leaves the nodes as they are. Tag holds the ID as a string, e.g. "12", which
        /// treeView1_AfterSelect converts to 12.
        /// </summary>
        public void InitTreeView(DataView dvResult)
        {
            TreeNode tnRoot;
            if (dvResult != null)
            {
                // BeginUpdate and EndUpdate keep the tree from repainting once per added node.
                this.treeView1.BeginUpdate();

                this.treeView1.Nodes.Clear();

                foreach (DataRow dr in dvResult.Table.Rows)
                {
                    tnRoot = new TreeNode();

                    // TrimEnd with an empty array strips trailing whitespace, such as padding in
                    // fixed-width text columns.
                    tnRoot.Text = dr["ConfigCategoryName"].ToString().TrimEnd(new char[0]);
                    tnRoot.Tag = dr["ConfigCategoryID"].ToString().TrimEnd(new char[0]);

                    tnRoot.ImageIndex = 1;
                    tnRoot.SelectedImageIndex = 1;

                    this.treeView1.Nodes.Add(tnRoot);
                }

                this.treeView1.EndUpdate();
            }

            // Selecting the first node raises AfterSelect, so the first category's settings load
            // without a click.
            if (this.treeView1 != null && this.treeView1.Nodes.Count > 0)
            {
                this.treeView1.SelectedNode = this.treeView1.Nodes[0];
                this.treeView1.Nodes[0].Expand();
            }

            if (dvResult != null)
            {
                // The rows are cleared once the nodes are built, because each node already holds
                // its own name and ID strings.
                dvResult.Table.Clear();
            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // The ID is stored before TreeNodeChange runs, so overrides read the new value. A
                // Tag that is not numeric throws here and goes to DealWithError.
                m_nCurrentConfigCategoryID = Convert.ToInt32(e.Node.Tag);
                this.TreeNodeChange(e.Node);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Default behaviour casts Presentation to SBConfig_Query, so it needs that presentation
        /// unless a subclass overrides it.
        /// </summary>
        protected virtual void TreeNodeChange(TreeNode tnCur)
        {
            ((SBConfig_Query)Presentation).SetQueryCriteria(tnCur);
            ((SBConfig_Query)Presentation).PerformQuery();
        }

        /// <summary>
        /// The kind of each ConfigValue cell is chosen row by row in grdMain_DataBindingComplete,
        /// so the prompt button is removed column-wide.
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();

            if (this.grdMain.Columns.Contains("ConfigValue"))
            {
                TSDataGridViewTextBoxColumn tsDGVTxtBoxColumn = this.grdMain.Columns["ConfigValue"] as TSDataGridViewTextBoxColumn;

                tsDGVTxtBoxColumn.PromptButtonType = enPromptButtonType.None;
                tsDGVTxtBoxColumn.DataSourceUuniform = false;
            }
        }

        /// <summary>
        /// Applies per-row settings to every ConfigValue cell after each binding; rows without a
        /// DataRowView or a TSDataGridViewTextBoxCell are skipped.
        /// </summary>
        private void grdMain_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            DataRowView drv;
            TSDataGridViewTextBoxCell cell;
            string strConfigKey;

            try
            {
                TSDataGridViewColumnInfoExt cellinfoext = null;
                int nRowIndex;
                int nRowCount = this.grdMain.RowCount;

                for (nRowIndex = 0; nRowIndex < nRowCount; nRowIndex++)
                {
                    drv = this.grdMain.Rows[nRowIndex].DataBoundItem as DataRowView;
                    if (drv == null)
                    {
                        continue;
                    }

                    cell = this.grdMain["ConfigValue", nRowIndex] as TSDataGridViewTextBoxCell;
                    if ((object)cell == null)
                    {
                        continue;
                    }

                    // SetCellProperties may hand back extension info by ref; when it does, the
                    // info is stored in CellInfoExt keyed by the cell, replacing any earlier
                    // entry.
                    WinFunction.SetCellProperties(cell, "ConfigValue", drv.Row, null, ref cellinfoext);

                    if ((object)cellinfoext != null)
                    {
                        if (this.grdMain.CellInfoExt.ContainsKey(cell))
                        {
                            this.grdMain.CellInfoExt[cell] = cellinfoext;
                        }
                        else
                        {
                            this.grdMain.CellInfoExt.Add(cell, cellinfoext);
                        }
                    }

                    cell.CanBeEmpty = Convert.ToBoolean(drv["CanBeEmpty"]);
                    cell.ReadOnly = Convert.ToBoolean(drv["ReadOnly"]);

                    // Only a ConfigDBType of 1 shows a checkbox; any other value leaves a text
                    // cell.
                    cell.UseCheckBox = Convert.ToByte(drv["ConfigDBType"]) == 1;
                    cell.ShowCheckBoxFalseValue = true;

                    strConfigKey = ((String)drv["ConfigKey"].ToString().TrimEnd(new char[0]));

                    // Null or DBNull values skip only the subclass hook, because the flags above
                    // are already applied.
                    if ((cell.Value == DBNull.Value) || (cell.Value == null))
                    {
                        continue;
                    }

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
        /// Matches ConfigKey case-insensitively and writes to every matching row. Setting Value
        /// raises CellValueChanged, which saves checkbox cells at once.
        /// </summary>
        protected void SetCurrentConfigValue(string strConfigKey, string strConfigValue)
        {
            int i;
            int nRowCount;
            string strKey;
            DataRowView drv;
            TSDataGridViewTextBoxCell cell;

            nRowCount = this.grdMain.RowCount;
            for (i = 0; i < nRowCount; i++)
            {
                drv = (DataRowView)this.grdMain.Rows[i].DataBoundItem;
                strKey = ((String)drv["ConfigKey"].ToString().TrimEnd(new char[0]));
                if (string.Compare(strConfigKey, strKey, true) == 0)
                {
                    cell = (TSDataGridViewTextBoxCell)this.grdMain["ConfigValue", i];
                    cell.Value = strConfigValue;
                }
            }
        }

        /// <summary>
        /// Uses the same case-insensitive match; when several rows match, the last one wins, and ""
        /// is returned when none does.
        /// </summary>
        protected string GetCurrentConfigValue(string strConfigKey)
        {
            string strValue = "";
            int i, nRowCount;
            string strKey;
            TSDataGridViewTextBoxCell cell;

            nRowCount = this.grdMain.RowCount;
            for (i = 0; i < nRowCount; i++)
            {
                strKey = ((String)((DataRowView)this.grdMain.Rows[i].DataBoundItem)["ConfigKey"].ToString().TrimEnd(new char[0]));
                if (string.Compare(strConfigKey, strKey, true) == 0)
                {
                    cell = (TSDataGridViewTextBoxCell)this.grdMain["ConfigValue", i];
                    strValue = GetCellConfigValue(cell);
                }
            }

            return strValue;
        }

        /// <summary>
        /// Turns a cell into the string that is stored. A DBNull checkbox gives "0" and a DBNull
        /// text cell gives "". A checkbox holding "True" gives "1", "false" gives "0", and any
        /// other value, e.g. 1, goes through Convert.ToInt32.
        /// </summary>
        protected string GetCellConfigValue(TSDataGridViewTextBoxCell cell)
        {
            string strValue = "";
            string s_cel_Value;

            if (cell.Value == DBNull.Value)
            {
                if (cell.UseCheckBox)
                {
                    strValue = "0";
                }
            }
            else if (cell.UseCheckBox)
            {
                s_cel_Value = ((String)cell.Value.ToString().Trim());
                if (string.Compare(s_cel_Value, "true", true) == 0)
                {
                    strValue = "1";
                }
                else if (string.Compare(s_cel_Value, "false", true) == 0)
                {
                    strValue = "0";
                }
                else
                {
                    strValue = Convert.ToInt32(cell.Value).ToString();
                }
            }
            else
            {
                strValue = cell.Value.ToString();
            }

            return strValue;
        }

        /// <summary>
        /// OnGridCellValueChanged runs for every change, but only checkbox cells are saved here;
        /// text cells are saved in grdMain_CellEndEdit, so each kind is saved by just one handler.
        /// </summary>
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            TSDataGridViewTextBoxCell cell;
            try
            {
                cell = this.grdMain[e.ColumnIndex, e.RowIndex] as TSDataGridViewTextBoxCell;
                this.OnGridCellValueChanged(cell);

                if (cell.UseCheckBox)
                {
                    SaveConfigValue(cell);
                }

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
        /// Saves text cells when editing ends; checkbox cells are skipped because
        /// grdMain_CellValueChanged has already saved them.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            TSDataGridViewTextBoxCell cell;
            try
            {
                cell = this.grdMain[e.ColumnIndex, e.RowIndex] as TSDataGridViewTextBoxCell;
                if (!cell.UseCheckBox)
                {
                    SaveConfigValue(cell);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Reads the key from the bound row and lets OnBeforeSaveConfigValue cancel the save. It
        /// then sends one row holding the key, the converted value and ConfigSort 0 through Execute
        /// with command 108, and reports the outcome through ParseDBReturn.
        /// </summary>
        protected void SaveConfigValue(TSDataGridViewTextBoxCell cell)
        {
            bool canceled;

            string strConfigValue;
            string strConfigKey;
            DataTable dtInput;
            DataRow drRow;

            int nRowCount;
            enDataProxyError enDataProxyError;
            string strErrorInfo;
            int nReturn;
            DataView dvResult;
            DataSet dsResult;

            strConfigKey = ((String)((DataRowView)this.grdMain.Rows[cell.RowIndex].DataBoundItem)["ConfigKey"].ToString().TrimEnd(new char[0]));

            canceled = false;
            OnBeforeSaveConfigValue(cell, strConfigKey, ref canceled);
            if (canceled)
            {
                return;
            }

            strConfigValue = GetCellConfigValue(cell);

            dtInput = new DataTable("IN");
            // SessionID and LoginName are declared but never set here, so they go out as null.
            dtInput.Columns.Add("SessionID", typeof(System.Int64));
            dtInput.Columns.Add("LoginName", typeof(System.String));
            dtInput.Columns.Add("ConfigKey", typeof(System.String));
            dtInput.Columns.Add("ConfigValue", typeof(System.String));
            dtInput.Columns.Add("ConfigSort", typeof(System.Int16));

            drRow = dtInput.NewRow();

            drRow["ConfigKey"] = strConfigKey;
            drRow["ConfigValue"] = strConfigValue;
            drRow["ConfigSort"] = 0;

            dtInput.Rows.Add(drRow);
            dtInput.AcceptChanges();

            dvResult = null;
            dsResult = null;
            nRowCount = 0;
            enDataProxyError = default(enDataProxyError);
            strErrorInfo = "";
            nReturn = 0;
            WSSynCaller.Execute(108, dtInput, "", ref dvResult, ref dsResult, ref nRowCount, ref enDataProxyError, ref strErrorInfo, ref nReturn);
            WinFunction.ParseDBReturn(nRowCount, enDataProxyError, strErrorInfo);
        }

        protected virtual void OnBeforeSaveConfigValue(TSDataGridViewTextBoxCell cell, string strConfigKey, ref bool canceled)
        {
        }

        /// <summary>
        /// Always false, because every edit is saved as soon as it happens and no unsaved input
        /// builds up.
        /// </summary>
        public override bool IsInputChanged()
        {
            return false;
        }
    }
}
