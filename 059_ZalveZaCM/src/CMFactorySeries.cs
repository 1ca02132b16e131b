/*
 * Lets the user compare factory series from the server with local ones and pick which ones to
 * import. On load it queries door structure series and the factory series level table, then builds
 * the tree: structure series under a root node, with levels nested by their parent level.
 * Selecting a non-root node fetches that node's server series list and matches each entry by
 * normalized name against a cached list of all local series. The result is bound to the grid,
 * where each row chooses overwrite or rename. The download button copies the ticked rows and hands
 * them to an update-progress dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.CM.SeriesUpdate;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.CM
{
    public partial class CMFactorySeries : UIPageBase
    {
        #region 变量/属性
        //页面打开类型
        string pageType = "0";
        /// <summary>
        /// Highlight colours used by TSBuildTreeView and ResetColor when a preselected node exists.
        /// </summary>
        Color levelColor = Color.Red;
        Color dealColor = Color.LightGray;
        /// <summary>
        /// Node treated as already shown; AfterSelect ignores a repeated selection of it.
        /// </summary>
        TreeNode seleNode = null;
        Dictionary<long, string> FactorySeriseLevel = new Dictionary<long, string>();
        /// <summary>
        /// Cache of all local factory series keyed by normalized name. It is filled on the first
        /// tree selection and never reset, so local changes made later are not seen until the page
        /// is created again.
        /// </summary>
        Dictionary<string, DataRow> dealedList;
        Dictionary<long, TreeNode> nodeKeyID;
        #endregion

        #region 构造函数
        /// <summary>
        /// Page type "0" shows only the download button; any other value shows only upload. Grid
        /// columns are built here, before OnLoad binds any data to them.
        /// </summary>
        public CMFactorySeries(string strPageType)
        {
            InitializeComponent();
            pageType = strPageType;

            if (strPageType == "0")
            {
                this.btnUpload.Visible = false;
            }
            else
            {
                this.btnDownload.Visible = false;
            }

            this.PageTitle = "厂家系列导入";
            this.InitGridColumns();
        }
        #endregion

        #region UI事件处理

        /// <summary>
        /// 在页面显示之前触发
        /// </summary>
        public override void PreShowPage()
        {
            // Raises page-ready straight after the base preparation; the tree itself is loaded
            // later, in OnLoad.
            base.PreShowPage();
            this.OnPageReady(new UIReadyEventArgs());
        }

        /// <summary>
        /// 页面事件绑定
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The tree is built before AfterSelect is attached, so the root selection made at the
            // end of TSBuildTreeView does not run the grid query.
            this.TSBuildTreeView();
            this.tvStructSeries.MouseDown += new MouseEventHandler(tvStructSeries_MouseDown);
            this.tvStructSeries.AfterSelect += new TreeViewEventHandler(tvStructSeries_AfterSelect);
            this.btnClose.Click += new EventHandler(btnClose_Click);
            this.btnDownload.Click += new EventHandler(btnDownload_Click);
            this.btnUpload.Click += new EventHandler(btnUpload_Click);
            // Keeps the selected node highlighted while focus is in the grid.
            this.tvStructSeries.HideSelection = false;
            // Image indices follow the add order: 0 top, 1 item, 2 child. The root node uses 0 and
            // every other node uses 1.
            this.tvStructSeries.ImageList = new ImageList();
            this.tvStructSeries.ImageList.ImageSize = ZalveZa.Styles.Sheet.Images.TVCodeTop.Size;
            this.tvStructSeries.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeTop);
            this.tvStructSeries.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeItem);
            this.tvStructSeries.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeChild);
            // Restricts editing of the new-name column; see grdMain_CellBeginEdit.
            this.grdMain.CellBeginEdit += new DataGridViewCellCancelEventHandler(grdMain_CellBeginEdit);
        }

        /// <summary>
        /// 导入更新
        /// </summary>
        private void btnDownload_Click(object e, EventArgs o)
        {
            DataTable grdDataSource;
            List<DataRow> dealedList;

            // Stops if the user declines overwriting the local data.
            if (WinFunction.ShowConfirmMessage("如果继续，将覆盖本地的窗公式，是否继续？\n(p.s: 如不想覆盖，请先改名)") == DialogResult.No)
                return;

            // The grid's source is the DataView built in tvStructSeries_AfterSelect, so a series
            // node must have been selected before this cast finds a table.
            grdDataSource = ((DataView)this.grdMain.DataSource).Table;

            dealedList = new List<DataRow>();

            int iRowCount = grdDataSource.Rows.Count;
            for (int i = 0; i < iRowCount; i++)
            {
                if (Convert.ToBoolean(grdDataSource.Rows[i]["Select"]))
                {
                    // Each ticked row is copied into a detached row with the same schema. The
                    // dialog therefore gets Control, NewFactorySeriesName and the local and server
                    // IDs without holding the grid's own rows.
                    DataRow dr = (DataRow)grdDataSource.NewRow();
                    dr.ItemArray = grdDataSource.Rows[i].ItemArray;
                    dealedList.Add(dr);
                }
            }

            // The first argument is true on this download path; with no ticked rows, the dialog
            // receives an empty list.
            frmSeriesUpdateProcess uploadForm = new frmSeriesUpdateProcess(true, dealedList);
            RequestPage.ShowDialogPage(uploadForm);
        }

        /// <summary>
        /// 页面关闭
        /// </summary>
        private void btnClose_Click(object e, EventArgs o)
        {
            try
            {
                this.Close();
            }
            catch (Exception err)
            {
                // An exception while closing is shown to the user instead of being propagated.
                WinFunction.ShowErrorMessage(err.ToString());
            }
        }

        void tvStructSeries_MouseDown(object sender, MouseEventArgs e)
        {
        }

        void tvStructSeries_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                TreeNode current = e.Node;

                // The root (no parent), untagged nodes and the node held in seleNode are ignored,
                // so the grid keeps its previous contents.
                if (current == null) return;
                if (current.Parent == null) return;
                if (current.Tag == null) return;
                if (current == this.seleNode) return;

                // A structure-series node carries a row from DirectQueryFactorySeriseData, which
                // has no FactorySeriesLevelID column, so its level ID stays empty. A level node
                // carries a row of the level table with both IDs.
                DataRow dr_Series = current.Tag as DataRow;

                string strDoorStructSeriesID = "";
                string strFactorySeriesLevelID = "";

                if (dr_Series.Table.Columns.Contains("DoorStructSeriesID"))
                    strDoorStructSeriesID = dr_Series["DoorStructSeriesID"].ToString();

                // A DBNull level ID becomes an empty string through ToString.
                if (dr_Series.Table.Columns.Contains("FactorySeriesLevelID"))
                    strFactorySeriesLevelID = dr_Series["FactorySeriesLevelID"] == null ? "" : dr_Series["FactorySeriesLevelID"].ToString();

                // Server-side series for this structure series and level, supplied by
                // SeriesUpdateHelper.
                DataTable dt = (DataTable)SeriesUpdateHelper.GetFactorySeriseList(strDoorStructSeriesID, strFactorySeriesLevelID);

                #region 加载本地厂家系列
                // Built once. Every local series is keyed by its normalized name, and when several
                // rows share a key only the first is kept. The query's left joins return one row
                // per matching item and BOM header, so a series with several of them keeps
                // whichever row comes first.
                if (this.dealedList == null)
                {
                    this.dealedList = new Dictionary<string, DataRow>();

                    DataTable dtLocal = DirectQueryFactorySeriseAllData("").ToTable();
                    int iLocalCount = dtLocal.Rows.Count;
                    for (int idx = 0; idx < iLocalCount; idx++)
                    {
                        DataRow drLocal = dtLocal.Rows[idx];
                        string strLocalName = dtLocal.Rows[idx]["FactorySeriesName"].ToString();
                        // Normalizing here and on the server names below lets 'A（1）' on one side
                        // match 'A(1)' on the other.
                        this.NormalizeFactorySeriesName(ref strLocalName);

                        if (this.dealedList.ContainsKey(strLocalName))
                            continue;

                        this.dealedList.Add(strLocalName, drLocal);
                    }
                }
                #endregion

                // The first seven columns feed the grid columns created in InitGridColumns. The
                // four ID columns are carried in the rows that btnDownload_Click copies.
                DataTable grdDataSource = new DataTable("FactorySerise");
                DataView dvGrid = new DataView();

                grdDataSource.Columns.Add("Select", typeof(bool));
                grdDataSource.Columns.Add("LocalFactorySeriesName", typeof(string));
                grdDataSource.Columns.Add("ServerFactorySeriesName", typeof(string));
                grdDataSource.Columns.Add("Control", typeof(string));
                grdDataSource.Columns.Add("NewFactorySeriesName", typeof(string));
                grdDataSource.Columns.Add("ServerUpdateTime", typeof(string));
                grdDataSource.Columns.Add("LocalUpdateTime", typeof(string));
                grdDataSource.Columns.Add("FactorySeriesID", typeof(long));
                grdDataSource.Columns.Add("ServerItemNCodeID", typeof(long));
                grdDataSource.Columns.Add("LocalItemNCodeID", typeof(long));
                grdDataSource.Columns.Add("LocalFactorySeriesID", typeof(long));

                #region 刷新网格行数据
                DataRow drNode;
                int iRowCount = dt.Rows.Count;
                string strFactorySeriesKey;
                DataRow drReturn;
                DataRow drLocalRow;

                for (int i = 0; i < iRowCount; i++)
                {
                    drLocalRow = grdDataSource.NewRow();
                    drNode = dt.Rows[i];

                    strFactorySeriesKey = drNode["FactorySeriesName"].ToString();
                    this.NormalizeFactorySeriesName(ref strFactorySeriesKey);

                    // Defaults for every server row: not ticked, action 1 (overwrite in the
                    // Control list), and zero local IDs when there is no local match.
                    drLocalRow["Select"] = false;
                    drLocalRow["ServerFactorySeriesName"] = drNode["FactorySeriesName"];
                    // A missing server update time shows as an empty string.
                    if (drNode["UpdateTime"] != DBNull.Value)
                        drLocalRow["ServerUpdateTime"] = Convert.ToDateTime(drNode["UpdateTime"]).ToString("yyyy-MM-dd hh:mm:ss");
                    else
                        drLocalRow["ServerUpdateTime"] = "";
                    drLocalRow["Control"] = 1;
                    drLocalRow["LocalUpdateTime"] = "";
                    drLocalRow["LocalItemNCodeID"] = 0;
                    drLocalRow["LocalFactorySeriesID"] = 0;

                    // Match by normalized name. For example, a server name 'X，Y' matches a local
                    // 'X,Y'; the local name cell then shows the normalized key, and the local time
                    // and IDs come from the cached row. Unmatched rows keep a DBNull local name
                    // and zero local IDs.
                    if (this.dealedList.ContainsKey(strFactorySeriesKey))
                    {
                        drReturn = this.dealedList[strFactorySeriesKey];

                        drLocalRow["LocalFactorySeriesName"] = strFactorySeriesKey;
                        if (drReturn["UpdateTime"] != DBNull.Value)
                            drLocalRow["LocalUpdateTime"] = Convert.ToDateTime(drReturn["UpdateTime"]).ToString("yyyy-MM-dd hh:mm:ss");
                        else
                            drLocalRow["LocalUpdateTime"] = "";
                        // The cached ItemNCodeID is DBNull when the left join found no item, and
                        // that DBNull is stored as it is.
                        drLocalRow["LocalItemNCodeID"] = drReturn["ItemNCodeID"];
                        drLocalRow["LocalFactorySeriesID"] = drReturn["FactorySeriesID"];
                    }
                    else
                    {
                        drLocalRow["LocalUpdateTime"] = "";
                    }

                    drLocalRow["FactorySeriesID"] = drNode["FactorySeriesID"];
                    drLocalRow["ServerItemNCodeID"] = drNode["ItemNCodeID"];

                    grdDataSource.Rows.Add(drLocalRow);
                }
                #endregion

                // Rows are committed so they start Unchanged, and a new DataView replaces the
                // grid's source on every selection.
                grdDataSource.AcceptChanges();
                dvGrid.Table = grdDataSource;
                this.grdMain.DataSource = dvGrid;
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int rowID = e.RowIndex;

            // The new-name cell opens for editing only when the row's action is 2 (rename); with 1
            // (overwrite) the edit is cancelled. Other columns follow their own ReadOnly settings.
            if (this.grdMain.Columns[e.ColumnIndex].Name == "NewFactorySeriesName")
            {
                if (this.grdMain["Control", rowID].Value.ToString() != "2")
                    e.Cancel = true;
            }
        }

        #endregion

        #region 网格列设置
        /// <summary>
        /// 初始化网格列
        /// </summary>
        private void InitGridColumns()
        {
            DataView dvControl;
            DataTable dtControl;
            DataRow drControl;
            TSDataGridViewTextBoxColumn column;

            // Overrides the designer's read-only grid so the tick box, action and new-name columns
            // can be edited. Rows cannot be added, copied, deleted or resized.
            this.grdMain.AllowUserToOrderColumns = false;
            this.grdMain.ReadOnly = false;
            this.grdMain.AllowUserToResizeRows = false;
            this.grdMain.AllowUserToAddRows = false;
            this.grdMain.AllowUserToCopyRows = false;
            this.grdMain.AllowUserToDeleteRows = false;

            // Lookup list for the Control column: value 1 is shown as overwrite and 2 as rename.
            // grdMain_CellBeginEdit tests for 2.
            dvControl = new DataView();
            dtControl = new DataTable("Control");
            dtControl.Columns.Add("ConstValue", typeof(int));
            dtControl.Columns.Add("ConstText", typeof(string));

            drControl = dtControl.NewRow();
            drControl["ConstValue"] = 1;
            drControl["ConstText"] = "覆盖";
            dtControl.Rows.Add(drControl);

            drControl = dtControl.NewRow();
            drControl["ConstValue"] = 2;
            drControl["ConstText"] = "重命名";
            dtControl.Rows.Add(drControl);

            dtControl.AcceptChanges();
            dvControl.Table = dtControl;

            // Columns are rebuilt from scratch. Each DataPropertyName matches a column of the
            // table built in tvStructSeries_AfterSelect.
            this.grdMain.Columns.Clear();

            column = new TSDataGridViewTextBoxColumn();
            column.Visible = true;
            column.CanBeEmpty = false;
            column.ReadOnly = false;
            column.TSValueType = enTSTextBoxValueType.Boolean;
            column.NeedSum = false;
            column.HeaderText = "";
            column.Width = 30;
            // Boolean column shown as a check box; btnDownload_Click reads its Select value to
            // pick rows.
            column.UseCheckBox = true;
            column.DataPropertyName = "Select";
            column.Name = "Select";
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.grdMain.Columns.Add(column);

            column = new TSDataGridViewTextBoxColumn();
            column.Visible = true;
            column.CanBeEmpty = true;
            column.ReadOnly = true;
            column.TSValueType = enTSTextBoxValueType.String;
            column.NeedSum = false;
            column.HeaderText = "";
            column.Width = 200;
            column.DataPropertyName = "LocalFactorySeriesName";
            column.Name = "LocalFactorySeriesName";
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.grdMain.Columns.Add(column);

            column = new TSDataGridViewTextBoxColumn();
            column.Visible = true;
            column.CanBeEmpty = true;
            column.ReadOnly = true;
            column.TSValueType = enTSTextBoxValueType.String;
            column.NeedSum = false;
            column.HeaderText = "";
            column.Width = 200;
            column.DataPropertyName = "ServerFactorySeriesName";
            column.Name = "ServerFactorySeriesName";
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.grdMain.Columns.Add(column);

            column = new TSDataGridViewTextBoxColumn();
            column.Visible = true;
            column.CanBeEmpty = false;
            column.ReadOnly = false;
            column.TSValueType = enTSTextBoxValueType.String;
            column.NeedSum = false;
            column.HeaderText = "";
            column.Width = 60;
            column.DataPropertyName = "Control";
            column.Name = "Control";
            // Drop-down bound to the lookup list: ConstText is displayed, and ConstValue (1 or 2)
            // is stored in the Control cell.
            column.PromptButtonType = enPromptButtonType.DropDown;
            column.ListColumns.Clear();
            column.ListColumns.Add("ConstValue");
            column.ListColumns.Add("ConstText");
            column.PromptReturnField = "ConstValue";
            column.IDColumnName = "ConstValue";
            column.CodeColumnName = "ConstText";
            column.TextColumnName = "ConstText";
            column.TSInitIDColumn = "ConstValue";
            column.TSInitCodeColumn = "ConstText";
            column.TSInitTextColumn = "ConstText";
            column.GetFocusMember = enTSTextBoxMemberType.Text;
            column.LostFocusMember = enTSTextBoxMemberType.Text;
            column.ValueMember = enTSTextBoxMemberType.ID;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.grdMain.Columns.Add(column);
            column.DataSource = dvControl;

            column = new TSDataGridViewTextBoxColumn();
            column.Visible = true;
            column.CanBeEmpty = true;
            column.ReadOnly = false;
            column.TSValueType = enTSTextBoxValueType.String;
            column.NeedSum = false;
            column.HeaderText = "";
            column.Width = 200;
            column.DataPropertyName = "NewFactorySeriesName";
            column.Name = "NewFactorySeriesName";
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.grdMain.Columns.Add(column);

            column = new TSDataGridViewTextBoxColumn();
            column.Visible = true;
            column.CanBeEmpty = true;
            column.ReadOnly = true;
            column.TSValueType = enTSTextBoxValueType.String;
            column.NeedSum = false;
            column.HeaderText = "";
            column.Width = 130;
            column.DataPropertyName = "ServerUpdateTime";
            column.Name = "ServerUpdateTime";
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.grdMain.Columns.Add(column);

            column = new TSDataGridViewTextBoxColumn();
            column.Visible = true;
            column.CanBeEmpty = true;
            column.ReadOnly = true;
            column.TSValueType = enTSTextBoxValueType.String;
            column.NeedSum = false;
            column.HeaderText = "";
            column.Width = 130;
            column.DataPropertyName = "LocalUpdateTime";
            column.Name = "LocalUpdateTime";
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.grdMain.Columns.Add(column);
        }
        #endregion

        /// <summary>
        /// 获取型材系列数据
        /// </summary>
        /// <returns>返回视图DataView</returns>
        private DataView DirectQueryFactorySeriseData()
        {
            int iReturn = 0;
            enDataProxyError enmError = enDataProxyError.None;
            string strErrorInfo = "";
            int iTotalCount = 0;

            string strSQL;
            string strAppendSQL;

            // Kitchen-cabinet and closet clients get structure series IDs 1,2,5,6,7,3,4, which is
            // 1 through 7. Other clients get the same set without 3.
            if (Settings.ClientSoftFlag == Settings.enClientSoftFlag.KitChenCabinet
                || Settings.ClientSoftFlag == Settings.enClientSoftFlag.Closet)
            {
                strAppendSQL = "1,2,5,6,7";
                strAppendSQL = strAppendSQL + ",3";
                strAppendSQL = strAppendSQL + ",4";

                strSQL = @"
select DoorStructSeriesID, DoorStructSeriesName, SeriesImage
from dbo.WPDoorStructSeries
where DoorStructSeriesID in (" + strAppendSQL + ")";
            }
            else
            {
                strSQL = @"
select DoorStructSeriesID, DoorStructSeriesName, SeriesImage
from dbo.WPDoorStructSeries
where DoorStructSeriesID in (1,2,4,5,6,7)";
            }

            // The return code, error type and message come back through the ref arguments and go
            // to ParseDBReturn before the view is returned.
            DataView dv = WSSynCaller.DirectQuery(strSQL, "",
                ref iReturn, ref enmError, ref strErrorInfo, ref iTotalCount);

            WinFunction.ParseDBReturn(iReturn, enmError, strErrorInfo);
            return dv;
        }

        /// <summary>
        /// 获取WPFactorySeries表数据
        /// </summary>
        /// <param name="strDoorStructSeriesID">型材系列ID</param>
        /// <param name="strFactorySeriesLevelID">厂家系列等级ID</param>
        /// <returns></returns>
        private DataView DirectQueryFactorySeries(string strDoorStructSeriesID, string strFactorySeriesLevelID)
        {
            int iReturn = 0;
            enDataProxyError enmError = enDataProxyError.None;
            string strErrorInfo = "";
            int iTotalCount = 0;

            string withSQL;
            if (strDoorStructSeriesID == "" || strDoorStructSeriesID == null)
                withSQL = " is null ";
            else
                withSQL = " = " + Convert.ToInt64(strDoorStructSeriesID);

            string wherSQL;
            if (strFactorySeriesLevelID == "" || strFactorySeriesLevelID == null)
                wherSQL = " is null ";
            else
                wherSQL = " = " + Convert.ToInt64(strFactorySeriesLevelID);

            string strSQL = @"
select  fs.FactorySeriesID, fs.FactorySeriesName, fs.DoorStructSeriesID, fs.FactorySeriesImage,
        i.NCodeItemID as ItemNCodeID,bdh.BOMDoorHeaderID, fs.FactorySeriesLevelID,
        fs.ApproveStatus, fs.PostInUse, fs.UpdateTime
from    dbo.WPFactorySeries fs
    left join MMItemBase i on
        fs.FactorySeriesID = i.WPFactorySeriesID
    left join MMBOMDoorHeader bdh on
        i.NCodeItemID = bdh.ItemNCodeID
" + string.Format(" where fs.DoorStructSeriesID {0} and fs.FactorySeriesLevelID {1}", withSQL, wherSQL);

            DataView dv = WSSynCaller.DirectQuery(strSQL, "",
                ref iReturn, ref enmError, ref strErrorInfo, ref iTotalCount);

            WinFunction.ParseDBReturn(iReturn, enmError, strErrorInfo);
            return dv;
        }

        private DataView DirectQueryFactorySeriseAllData(string ID)
        {
            int i = 0;
            enDataProxyError errorType = enDataProxyError.None;
            string errorMsg = "";
            int totalCount = 0;

            // Unfiltered: every factory series with its item and BOM door header from the left
            // joins. One series can appear on several rows, or with a null ItemNCodeID when it has
            // no item.
            string strSQL =
                @"
select  fs.FactorySeriesID, fs.FactorySeriesName, fs.DoorStructSeriesID, fs.FactorySeriesImage,
        i.NCodeItemID as ItemNCodeID,bdh.BOMDoorHeaderID, fs.FactorySeriesLevelID,
        fs.ApproveStatus, fs.PostInUse, fs.UpdateTime
from    dbo.WPFactorySeries fs
    left join MMItemBase i on
        fs.FactorySeriesID = i.WPFactorySeriesID
    left join MMBOMDoorHeader bdh on
        i.NCodeItemID = bdh.ItemNCodeID
";

            DataView dv = WSSynCaller.DirectQuery(strSQL, "",
                ref i, ref errorType, ref errorMsg, ref totalCount);

            WinFunction.ParseDBReturn(i, errorType, errorMsg);
            return dv;
        }

        private void AppendFactorySeriseLevelName(string strFactorySeriesLevelID)
        {
            int i;
            enDataProxyError errorType;
            string errorMsg;
            int totalCount;
            string strLevelList;
            long parentLevelID;
            string factorySeriesLevelName;

            if (strFactorySeriesLevelID == "" || strFactorySeriesLevelID == null)
                strLevelList = " is null ";
            else
                strLevelList = " = " + Convert.ToInt64(strFactorySeriesLevelID);

            i = 0;
            errorType = enDataProxyError.None;
            errorMsg = "";
            totalCount = 0;

            string strSQL = string.Format(@"
select FactorySeriesLevelID,FactorySeriesLevelName,ParentLevelID
From WPFactorySeriesLevel
where FactorySeriesLevelID {0}
", strLevelList);

            DataView dv = WSSynCaller.DirectQuery(strSQL, "",
                ref i, ref errorType, ref errorMsg, ref totalCount);

            WinFunction.ParseDBReturn(i, errorType, errorMsg);

            DataRow dr = (DataRow)dv.Table.Rows[0];

            parentLevelID = Convert.ToInt64(dr["ParentLevelID"]);
            factorySeriesLevelName = dr["FactorySeriesLevelName"].ToString();

            this.FactorySeriseLevel.Add(parentLevelID, factorySeriesLevelName);

            if (dr["ParentLevelID"] != null)
                this.AppendFactorySeriseLevelName(parentLevelID.ToString());
        }

        private void GetFactorySeriseLevel()
        {
            int i = 0;
            enDataProxyError errorType = enDataProxyError.None;
            string errorMsg = "";
            int totalCount = 0;

            string strSQL = @"
select * from FactorySeriesLevel
";

            foreach (KeyValuePair<long, string> pair in this.FactorySeriseLevel)
            {
                strSQL += "where ";
            }

            WSSynCaller.DirectQuery(strSQL, "",
                ref i, ref errorType, ref errorMsg, ref totalCount);

            WinFunction.ParseDBReturn(i, errorType, errorMsg);
        }

        /// <summary>
        /// 加载树形结构
        /// </summary>
        public void TSBuildTreeView()
        {
            TreeNode root;
            TreeNode selectNode;
            DataView dvStructSeries;
            DataTable lastDataTabel;
            Dictionary<long, TreeNode> dicStructNode;
            Dictionary<long, TreeNode> dicNode;
            Dictionary<long, long> dicParentID;

            // Rebuilds the whole tree on each call.
            this.tvStructSeries.Nodes.Clear();
            selectNode = null;

            dvStructSeries = DirectQueryFactorySeriseData();
            lastDataTabel = (DataTable)SeriesUpdateHelper.GetFactorySeriseLevel();

            // Without the level table, the page closes instead of showing a partial tree.
            if (lastDataTabel == null)
            {
                this.Close();
                return;
            }

            dicStructNode = new Dictionary<long, TreeNode>();
            dicNode = new Dictionary<long, TreeNode>(0);
            dicParentID = new Dictionary<long, long>(0);
            this.nodeKeyID = new Dictionary<long, TreeNode>(0);

            root = new TreeNode("型材系列");
            root.SelectedImageIndex = 0;
            root.ImageIndex = 0;

            #region 加载型材系列
            foreach (DataRowView dr in dvStructSeries)
            {
                long structSeriesID = Convert.ToInt64(dr["DoorStructSeriesID"]);
                // TrimEnd with an empty array strips trailing white space before the series suffix
                // is appended.
                string str = dr["DoorStructSeriesName"].ToString().TrimEnd(new char[0]) + "系列";

                TreeNode node = new TreeNode();

                node.Text = str;
                node.Tag = dr.Row;
                node.SelectedImageIndex = 1;
                node.ImageIndex = 1;

                root.Nodes.Add(node);
                // Nodes are indexed by structure series ID so level rows can be attached by their
                // DoorStructSeriesID.
                dicStructNode.Add(structSeriesID, node);
            }
            #endregion

            #region 加载厂家系列等级
            // IsAdded marks the level rows placed by AddNode; it stays null on rows the recursion
            // never reaches.
            if (!lastDataTabel.Columns.Contains("IsAdded"))
                lastDataTabel.Columns.Add("IsAdded", typeof(bool));

            // For each structure series, AddNode starts at levels with a null or zero parent and
            // descends depth-first through ParentLevelID.
            foreach (long key in dicStructNode.Keys)
            {
                this.AddNode(dicStructNode[key], key, 0L, ref lastDataTabel, ref dicNode, ref dicParentID);
            }

            // Leftover rows, whose parent chain does not lead to a top level of the same structure
            // series, are hung directly under their structure series node. Rows whose structure
            // series is not in the tree are dropped.
            DataRow[] drs = lastDataTabel.Select("IsAdded is null");

            for (int i = 0; i < drs.Length; i++)
            {
                DataRow drLevel = drs[i];
                long levelID = Convert.ToInt64(drLevel["FactorySeriesLevelID"]);
                long structSeriesID = Convert.ToInt64(drLevel["DoorStructSeriesID"]);
                string levelName = drLevel["FactorySeriesLevelName"].ToString();

                if (!dicStructNode.ContainsKey(structSeriesID)) continue;

                TreeNode levelNode = new TreeNode();

                levelNode.Text = levelName;
                levelNode.Tag = drLevel;
                levelNode.SelectedImageIndex = 1;
                levelNode.ImageIndex = 1;

                dicStructNode[structSeriesID].Nodes.Add(levelNode);
                dicNode.Add(levelID, levelNode);
                // dicParentID maps each level to its structure series ID, not to its parent level.
                dicParentID.Add(levelID, structSeriesID);
            }
            #endregion

            this.tvStructSeries.Nodes.Add(root);
            this.tvStructSeries.ExpandAll();

            if (selectNode != null)
            {
                this.seleNode = selectNode;
                this.tvStructSeries.SelectedNode = this.seleNode;
                this.seleNode.BackColor = this.dealColor;
                this.ResetColor(this.seleNode, this.levelColor);
            }
            else
            {
                // Selecting the root raises AfterSelect when that handler is attached, and the
                // handler ignores the root because it has no parent.
                this.tvStructSeries.SelectedNode = root;
                this.seleNode = null;
            }
        }

        private void ResetColor(TreeNode node, Color color)
        {
            // Colours every ancestor below the tree root, walking upward. For a level L2 under
            // level L1 under structure series S under the root, L1 and S get the colour; the root
            // and L2 do not.
            if (node.Parent == null) return;

            if (node.Parent.Parent != null)
            {
                node.Parent.ForeColor = color;
                this.ResetColor(node.Parent, color);
            }
        }

        private void AddNode(TreeNode node, long ID, long parentLevelID,
    ref DataTable tableOne, ref Dictionary<long, TreeNode> dicNode, ref Dictionary<long, long> dicParentID)
        {
            string filter;
            DataRow[] dr;
            DataRow row;
            long levelID;
            string text;
            TreeNode newNode;

            // A non-zero parentLevelID selects that level's children. Zero selects top-level rows,
            // and isnull treats a null ParentLevelID and 0 alike.
            if (parentLevelID != 0L)
                filter = string.Format("DoorStructSeriesID = {0} and ParentLevelID = {1}", ID, parentLevelID);
            else
                filter = string.Format("DoorStructSeriesID = {0} and isnull(ParentLevelID, 0) = 0", ID);

            dr = (DataRow[])tableOne.Select(filter);

            for (int dealCount = 0; dealCount < dr.Length; dealCount++)
            {
                row = dr[dealCount];
                levelID = Convert.ToInt64(row["FactorySeriesLevelID"]);
                text = row["FactorySeriesLevelName"].ToString();

                newNode = new TreeNode();

                newNode.Text = text;
                newNode.Tag = row;
                newNode.SelectedImageIndex = 1;
                newNode.ImageIndex = 1;

                node.Nodes.Add(newNode);

                // Level IDs are keys in dicNode and dicParentID, so each level can be placed only
                // once; Dictionary.Add throws on a repeated ID.
                dicNode.Add(levelID, newNode);
                dicParentID.Add(levelID, ID);

                // Marked before recursing, so the later "IsAdded is null" select in
                // TSBuildTreeView skips this row.
                row["IsAdded"] = true;
                AddNode(newNode, ID, levelID, ref tableOne, ref dicNode, ref dicParentID);
            }

            // Commits the IsAdded marks made at this depth of the recursion.
            tableOne.AcceptChanges();
        }

        private void NormalizeFactorySeriesName(ref string p)
        {
            // Replaces the full-width parenthesis, comma and semicolon with their ASCII forms, so
            // 'A（B），C' becomes 'A(B),C'. Other characters, including case and spaces, are left
            // unchanged.
            p = p.Replace("（", "(").Replace("）", ")").Replace("，", ",").Replace("；", ";");
        }
    }
}
