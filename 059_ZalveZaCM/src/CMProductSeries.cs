/*
 * Shows product series from a server-side tree, and for the series the user picks, lists each
 * server item next to the local item of the same name so that chosen rows can be downloaded. The
 * constructor builds the grid columns and OnLoad fills the tree, so both exist before any
 * selection arrives. Selecting a node fetches the server list and builds a name index of local
 * items. It then binds a merged table whose column names match those the grid columns expect. Per
 * row, the user ticks Select and picks a Control value, 1 for overwrite or 2 for rename. The
 * download button copies the ticked rows and hands them to a modal progress page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ServiceModel;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.CM.SeriesUpdate;
using ZalveZa.Controls;
using ZalveZa.CM.ReportForm;
using ZalveZa.WP.SliceAndShape;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;
using ZalveZa.Helper;
using CYSAREX.Data.Contants;
using ZalveZa.AppShop.Topology_Common;
using ZENROVIO.Setting;

namespace ZalveZa.CM
{
    /// <summary>
    /// 本地客户端CM系列同步<br />
    /// 用来让本地客户端选择服务器端对应系列进行更新
    /// </summary>
    public partial class CMProductSeries : UIPageBase
    {
        /// <summary>
        /// Tree control hosted inside tvBOMHeader and filled on load; its inner tree's AfterSelect
        /// is what drives the grid.
        /// </summary>
        public BDNCodePage_tv mtvList;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Splitter splitter1;
        /// <summary>
        /// 本地窗公式，按名称索引
        /// </summary>
        private Dictionary<string, DataRow> mdicLocalItems;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView tvBOMHeader;
        private System.Windows.Forms.ToolStripButton btnUpload;
        private ERPToolButtonPerm btnDownload;
        private ERPToolButtonPerm btnClose;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Bound to a DataView over the merged table; btnDownload_Click casts DataSource back to
        /// DataView, so binding anything else would break the download.
        /// </summary>
        private TSDataGridViewExt mdgdList;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strPageType">页面类型</param>
        public CMProductSeries(string strPageType)
        {
            // Must run first so tvBOMHeader, the buttons and the grid exist before the tree is
            // nested into them and visibility is set.
            InitializeComponent();
            mtvList = new BDNCodePage_tv();
            mtvList.Width = 200;
            mtvList.mbShowToolStrip = false;
            this.tvBOMHeader.Controls.Add(this.mtvList);
            mtvList.Dock = DockStyle.Fill;
            mtvList.BringToFront();
            // "0" hides the upload button and leaves download; any other value hides download and
            // leaves upload.
            if (strPageType == "0")
            {
                this.btnUpload.Visible = false;
                this.PageTitle = "";
            }
            else
            {
                this.btnDownload.Visible = false;
                this.PageTitle = "";
            }
            // The designer sets the grid read-only; editing is turned back on here so that Select,
            // Control and NewItemNCodeName can be changed, while the per-column ReadOnly flags
            // keep the rest locked.
            this.mdgdList.ReadOnly = false;
            GetSeriersURL();
            // Columns are defined before any data is bound; tvBOMHeader_AfterCheck later binds
            // tables whose column names equal these DataPropertyName values.
            InitGridColumns();
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            OnPageReady(new UIReadyEventArgs());
        }

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            //设置树列表模式为发布模式
            mtvList.TreeType = 5;
            DataView mdtSeries = new DataView();
            // A null tree table closes the page before any handler is attached, so no button or
            // selection event is ever wired on a page that failed to load.
            mdtSeries.Table = SeriesUpdateHelper.GetBOMDoorTree();
            if (mdtSeries.Table == null)
            {
                this.Close();
                return;
            }
            mtvList.TreeViewDataSource = mdtSeries;
            mtvList.ReBuldTreeView();
            this.btnClose.Click += new EventHandler(btnClose_Click);
            this.btnDownload.Click += new EventHandler(btnDownload_Click);
            this.btnUpload.Click += new EventHandler(btnUpload_Click);
            // Routes the inner tree's AfterSelect to the compare method, so clicking a node (not
            // ticking one) rebuilds the grid.
            this.mtvList.tvList.AfterSelect += new TreeViewEventHandler(tvBOMHeader_AfterCheck);
            this.mdgdList.CellBeginEdit += new DataGridViewCellCancelEventHandler(mdgdList_CellBeginEdit);
        }

        /// <summary>
        /// Locks the new-name cell unless that row's Control value is 2; e.g. a row left on 1
        /// cancels the edit, a row switched to 2 lets the user type a new name.
        /// </summary>
        void mdgdList_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int iSelectIndex = e.RowIndex;
            if (mdgdList.Columns[e.ColumnIndex].Name == "NewItemNCodeName")
            {
                if (mdgdList["Control", iSelectIndex].Value.ToString() != "2")
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// 同步选中的产品系列
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        void btnDownload_Click(object e, EventArgs o)
        {
            // Only an explicit No stops the download; any other answer continues.
            if (WinFunction.ShowConfirmMessage("如果继续，将覆盖本地的窗公式，是否继续？\n(p.s: 如不想覆盖，请先改名)") == DialogResult.No)
            {
                return;
            }
            // This is the table built by tvBOMHeader_AfterCheck, including the ID columns the grid
            // does not show.
            DataTable myDataTable = ((DataView)this.mdgdList.DataSource).Table;
            List<DataRow> myList = new List<DataRow>();
            DataRow mdrNew;
            int iSelectIndex;
            // Each row with Select true is copied into a new row of the same table that is never
            // added to it, so the list holds detached rows with the grid's columns; e.g. with rows
            // 2 and 3 ticked out of 3, the list has two entries.
            for (iSelectIndex = 0; iSelectIndex < myDataTable.Rows.Count; iSelectIndex++)
            {
                if (Convert.ToBoolean(myDataTable.Rows[iSelectIndex]["Select"]) == true)
                {
                    mdrNew = (DataRow)myDataTable.NewRow();
                    mdrNew.ItemArray = myDataTable.Rows[iSelectIndex].ItemArray;
                    myList.Add(mdrNew);
                }
            }
            // The row list and the false flag go to frmSeriesUpdateProcess, shown as a modal page.
            RequestPage.ShowDialogPage(new frmSeriesUpdateProcess(false, myList));
        }

        void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from closing is shown as a message rather than thrown to the
                // caller.
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.ShowErrorMessage(ex.ToString());
            }
        }

        /// <summary>
        /// 选中系列后，对比服务器端与本地的窗公式并显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tvBOMHeader_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Nothing happens without a selected node, and a node whose Tag is null leaves the
                // current grid contents as they are.
                if (mtvList.mSelectedTreeNode != null)
                {
                    DataRow mdrNode = (DataRow)mtvList.mSelectedTreeNode.Tag;
                    if (mdrNode == null)
                    {
                        return;
                    }
                    // The node row's fTVItemID is the series ID passed to both the server and the
                    // local query.
                    string strFactorySeriesID = mdrNode["fTVItemID"].ToString();
                    DataTable mdtServer = (DataTable)SeriesUpdateHelper.GetBOMDoorList(strFactorySeriesID);

                    // Filled only while the dictionary is still null, so the local query runs once
                    // per page and later selections match against the same index.
                    if (mdicLocalItems == null)
                    {
                        mdicLocalItems = new Dictionary<string, DataRow>();
                        DataTable mdtLocal = GetBOMDoorListBySeriesID(strFactorySeriesID).ToTable();
                        for (int iLocalIndex = 0; iLocalIndex < mdtLocal.Rows.Count; iLocalIndex++)
                        {
                            DataRow mdrLocalRow = mdtLocal.Rows[iLocalIndex];
                            string strLocalName = mdrLocalRow["ItemNCodeName"].ToString();
                            if (!mdicLocalItems.ContainsKey(strLocalName))
                            {
                                mdicLocalItems.Add(strLocalName, mdrLocalRow);
                            }
                        }
                    }

                    // Column names match the grid's DataPropertyName values; FactorySeriesID,
                    // ItemNCodeID, LocalItemNCodeID and LocalFactorySeriesID have no grid column
                    // but travel with each row into the download list.
                    DataTable mdtList = new DataTable("FactorySerise");
                    DataView mdvList = new DataView();
                    mdtList.Columns.Add("Select", typeof(bool));
                    mdtList.Columns.Add("LocalItemNCodeName", typeof(string));
                    mdtList.Columns.Add("ServerItemNCodeName", typeof(string));
                    mdtList.Columns.Add("Control", typeof(int));
                    mdtList.Columns.Add("NewItemNCodeName", typeof(string));
                    mdtList.Columns.Add("ServerUpdateTime", typeof(string));
                    mdtList.Columns.Add("LocalUpdateTime", typeof(string));
                    mdtList.Columns.Add("FactorySeriesID", typeof(long));
                    mdtList.Columns.Add("ItemNCodeID", typeof(long));
                    mdtList.Columns.Add("LocalItemNCodeID", typeof(long));
                    mdtList.Columns.Add("LocalFactorySeriesID", typeof(long));

                    // One row per server item, so local items with no server item of the same name
                    // never appear; each row starts unticked, with Control 1, an empty local time
                    // and local IDs of 0.
                    for (int iIndex = 0; iIndex < mdtServer.Rows.Count; iIndex++)
                    {
                        DataRow mdrServer = mdtServer.Rows[iIndex];
                        DataRow mdrNew = mdtList.NewRow();
                        string strName = mdrServer["ItemNCodeName"].ToString();
                        mdrNew["Select"] = false;
                        mdrNew["ServerItemNCodeName"] = mdrServer["ItemNCodeName"];
                        // The server time goes through Convert.ToDateTime before formatting; a
                        // DBNull value there throws, which the catch below turns into an error
                        // message.
                        mdrNew["ServerUpdateTime"] = Convert.ToDateTime(mdrServer["UpdateTime"]).ToString("yyyy-MM-dd hh:mm:ss");
                        mdrNew["Control"] = 1;
                        mdrNew["LocalUpdateTime"] = "";
                        mdrNew["LocalItemNCodeID"] = 0;
                        mdrNew["LocalFactorySeriesID"] = 0;
                        // Matching is by exact name through the dictionary's default comparer, so
                        // server "A100" pairs with local "A100" but not with "a100".
                        if (mdicLocalItems.ContainsKey(strName))
                        {
                            DataRow mdrLocal = mdicLocalItems[strName];
                            // A local row without an update time shows an empty string instead of
                            // failing the conversion.
                            mdrNew["LocalUpdateTime"] = mdrLocal["UpdateTime"] != DBNull.Value
                                ? Convert.ToDateTime(mdrLocal["UpdateTime"]).ToString("yyyy-MM-dd hh:mm:ss")
                                : "";
                            mdrNew["LocalItemNCodeName"] = mdrLocal["ItemNCodeName"];
                            mdrNew["LocalItemNCodeID"] = mdrLocal["NCodeItemID"];
                            mdrNew["LocalFactorySeriesID"] = 0;
                        }
                        else
                        {
                            mdrNew["LocalUpdateTime"] = "";
                        }
                        // FactorySeriesID is always 0 here, while ItemNCodeID carries the server
                        // item's NCodeItemID for the download step.
                        mdrNew["FactorySeriesID"] = 0;
                        mdrNew["ItemNCodeID"] = mdrServer["NCodeItemID"];
                        mdtList.Rows.Add(mdrNew);
                    }
                    // Marks the built rows unchanged, then binds a new DataView, replacing
                    // whatever the grid showed for the previous node.
                    mdtList.AcceptChanges();
                    mdvList.Table = mdtList;
                    this.mdgdList.DataSource = mdvList;
                }
            }
            catch (Exception ex)
            {
                // The full exception text is shown; the grid keeps its previous binding because
                // DataSource is only set at the end of the try block.
                WinFunction.ShowErrorMessage(ex.ToString());
            }
        }

        /// <summary>
        /// 初始化列表列
        /// </summary>
        private void InitGridColumns()
        {
            DataView mdvControl;
            DataTable mdtControl;
            DataRow mdrControl;
            TSDataGridViewTextBoxColumn mcolColumn;

            // Grid-level switches: no reordering, row resizing, adding, copying or deleting, so
            // the rows stay exactly those built from the server list.
            mdgdList.AllowUserToOrderColumns = false;
            mdgdList.ReadOnly = false;
            mdgdList.AllowUserToResizeRows = false;
            mdgdList.AllowUserToAddRows = false;
            mdgdList.AllowUserToCopyRows = false;
            mdgdList.AllowUserToDeleteRows = false;

            // Lookup table for the Control drop-down with two rows, 1 and 2; the cell stores
            // ConstValue and shows ConstText.
            mdvControl = new DataView();
            mdtControl = new DataTable("Control");
            mdtControl.Columns.Add("ConstValue", typeof(int));
            mdtControl.Columns.Add("ConstText", typeof(string));
            mdrControl = mdtControl.NewRow();
            mdrControl["ConstValue"] = 1;
            mdrControl["ConstText"] = "覆盖";
            mdtControl.Rows.Add(mdrControl);
            mdrControl = mdtControl.NewRow();
            mdrControl["ConstValue"] = 2;
            mdrControl["ConstText"] = "重命名";
            mdtControl.Rows.Add(mdrControl);
            mdtControl.AcceptChanges();
            mdvControl.Table = mdtControl;

            // Clearing first means the columns below are the only ones the grid has, whatever the
            // designer added.
            mdgdList.Columns.Clear();

            //选择
            mcolColumn = new TSDataGridViewTextBoxColumn();
            mcolColumn.Visible = true;
            mcolColumn.CanBeEmpty = false;
            mcolColumn.ReadOnly = false;
            mcolColumn.TSValueType = enTSTextBoxValueType.Boolean;
            mcolColumn.NeedSum = false;
            mcolColumn.HeaderText = "";
            mcolColumn.Width = 30;
            mcolColumn.UseCheckBox = true;
            // Name and DataPropertyName share one string, so code that looks cells up by column
            // name, as CellBeginEdit does, finds the bound field.
            mcolColumn.DataPropertyName = mcolColumn.Name = "Select";
            mcolColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            mdgdList.Columns.Add(mcolColumn);

            //本地名称
            mcolColumn = new TSDataGridViewTextBoxColumn();
            mcolColumn.Visible = true;
            mcolColumn.CanBeEmpty = true;
            // Name and time columns are read-only because they only show the comparison; they are
            // filled by tvBOMHeader_AfterCheck.
            mcolColumn.ReadOnly = true;
            mcolColumn.TSValueType = enTSTextBoxValueType.String;
            mcolColumn.NeedSum = false;
            mcolColumn.HeaderText = "";
            mcolColumn.Width = 200;
            mcolColumn.DataPropertyName = mcolColumn.Name = "LocalItemNCodeName";
            mcolColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            mdgdList.Columns.Add(mcolColumn);

            //服务器名称
            mcolColumn = new TSDataGridViewTextBoxColumn();
            mcolColumn.Visible = true;
            mcolColumn.CanBeEmpty = true;
            mcolColumn.ReadOnly = true;
            mcolColumn.TSValueType = enTSTextBoxValueType.String;
            mcolColumn.NeedSum = false;
            mcolColumn.HeaderText = "";
            mcolColumn.Width = 200;
            mcolColumn.DataPropertyName = mcolColumn.Name = "ServerItemNCodeName";
            mcolColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            mdgdList.Columns.Add(mcolColumn);

            //处理方式
            mcolColumn = new TSDataGridViewTextBoxColumn();
            mcolColumn.Visible = true;
            mcolColumn.CanBeEmpty = false;
            mcolColumn.ReadOnly = false;
            mcolColumn.TSValueType = enTSTextBoxValueType.String;
            mcolColumn.NeedSum = false;
            mcolColumn.HeaderText = "";
            mcolColumn.Width = 60;
            mcolColumn.DataPropertyName = mcolColumn.Name = "Control";
            // Drop-down prompt: the list shows both columns, returns and stores ConstValue as the
            // ID, and shows ConstText when the cell gains or loses focus.
            mcolColumn.PromptButtonType = enPromptButtonType.DropDown;
            mcolColumn.ListColumns.Clear();
            mcolColumn.ListColumns.Add("ConstValue");
            mcolColumn.ListColumns.Add("ConstText");
            mcolColumn.PromptReturnField = "ConstValue";
            mcolColumn.IDColumnName = "ConstValue";
            mcolColumn.CodeColumnName = "ConstText";
            mcolColumn.TextColumnName = "ConstText";
            mcolColumn.TSInitIDColumn = "ConstValue";
            mcolColumn.TSInitCodeColumn = "ConstText";
            mcolColumn.TSInitTextColumn = "ConstText";
            mcolColumn.GetFocusMember = enTSTextBoxMemberType.Text;
            mcolColumn.LostFocusMember = enTSTextBoxMemberType.Text;
            mcolColumn.ValueMember = enTSTextBoxMemberType.ID;
            mcolColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            mdgdList.Columns.Add(mcolColumn);
            // The lookup source is attached after the column is added to the grid.
            mcolColumn.DataSource = mdvControl;

            //新名称
            mcolColumn = new TSDataGridViewTextBoxColumn();
            mcolColumn.Visible = true;
            mcolColumn.CanBeEmpty = true;
            // Editable at column level; mdgdList_CellBeginEdit narrows this to rows whose Control
            // value is 2.
            mcolColumn.ReadOnly = false;
            mcolColumn.TSValueType = enTSTextBoxValueType.String;
            mcolColumn.NeedSum = false;
            mcolColumn.HeaderText = "";
            mcolColumn.Width = 200;
            mcolColumn.DataPropertyName = mcolColumn.Name = "NewItemNCodeName";
            mcolColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            mdgdList.Columns.Add(mcolColumn);

            //服务器更新时间
            mcolColumn = new TSDataGridViewTextBoxColumn();
            mcolColumn.Visible = true;
            mcolColumn.CanBeEmpty = true;
            mcolColumn.ReadOnly = true;
            mcolColumn.TSValueType = enTSTextBoxValueType.String;
            mcolColumn.NeedSum = false;
            mcolColumn.HeaderText = "";
            mcolColumn.Width = 130;
            mcolColumn.DataPropertyName = mcolColumn.Name = "ServerUpdateTime";
            mcolColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            mdgdList.Columns.Add(mcolColumn);

            //本地更新时间
            mcolColumn = new TSDataGridViewTextBoxColumn();
            mcolColumn.Visible = true;
            mcolColumn.CanBeEmpty = true;
            mcolColumn.ReadOnly = true;
            mcolColumn.TSValueType = enTSTextBoxValueType.String;
            mcolColumn.NeedSum = false;
            mcolColumn.HeaderText = "";
            mcolColumn.Width = 130;
            mcolColumn.DataPropertyName = mcolColumn.Name = "LocalUpdateTime";
            mcolColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            mdgdList.Columns.Add(mcolColumn);
        }

        private string GetSeriersURL()
        {
            // Reads key WebServerSeries in section Link of WebLink.ini, found in the application's
            // startup folder.
            return new IniClass(System.Windows.Forms.Application.StartupPath + "\\WebLink.ini").
                IniReadValue("Link", "WebServerSeries");
        }

        /// <summary>
        /// 获取服务操作结果
        /// </summary>
        /// <param name="iSPType"></param>
        /// <returns></returns>
        public DataView GetNCodeTVDataBySP(int iSPType)
        {
            // Builds a one-row parameter table named "IN" carrying the session ID, login name and
            // a fixed NCodeClassID of 1009.
            DataTable tblSelectParams = new DataTable("IN");
            DataRow rowSelectParams;

            tblSelectParams.Columns.Add("SessionID", typeof(long));
            tblSelectParams.Columns.Add("LoginName", typeof(string));
            tblSelectParams.Columns.Add("NCodeClassID", typeof(int));
            rowSelectParams = (DataRow)tblSelectParams.NewRow();
            rowSelectParams["SessionID"] = AppConfig.Settings.SessionID;
            rowSelectParams["LoginName"] = AppConfig.Settings.LoginName;
            rowSelectParams["NCodeClassID"] = 1009;
            tblSelectParams.Rows.Add(rowSelectParams);
            tblSelectParams.AcceptChanges();

            int iRecordCount = 0;
            enDataProxyError myError = 0;
            string strMsg = "";
            int iRowsTotal = 0;
            DataView myDataView = null;
            DataSet myDataSet = null;
            // The ref outputs (record count, error code, message) are passed to ParseDBReturn
            // before the view from Execute is returned.
            DataView myRetur = ZalveZa.Data.WSSynCaller.Execute(iSPType, tblSelectParams,
                "", ref myDataView, ref myDataSet, ref iRecordCount, ref myError, ref strMsg, ref iRowsTotal);
            WinFunction.ParseDBReturn(iRecordCount, myError, strMsg);
            return myRetur;
        }

        private DataView GetBOMDoorListBySeriesID(string strFactorySeriesID)
        {
            enDataProxyError myError = 0;
            int iRecordCount = 0;
            DataView dt;
            string strErrMsg = "";
            int iRowsTotal = 0;
            // NCodeName is aliased to ItemNCodeName so local rows are keyed by the same column
            // name the server rows use; only item type 0 and codes with NCodeForbidden = 0 are
            // returned.
            dt = ZalveZa.Data.WSSynCaller.DirectQuery(
                    string.Format
                        (
                        @"
select  n.NCodeItemID, n.NCode, n.NCodeName as ItemNCodeName, h.UpdateTime
from dbo.MMBOMDoorHeader h
	inner join dbo.BDNCode n on
		h.ItemNCodeID = n.NCodeItemID
	inner join dbo.MMItemBase i on
		h.ItemNCodeID = i.NCodeItemID
where  i.ItemType=0 AND 
    ((n.NCodeForbidden = 0) )
", strFactorySeriesID
                        ), "", ref iRecordCount, ref myError, ref strErrMsg, ref iRowsTotal
                );
            // Result status goes through ParseDBReturn before the view is handed back to the
            // caller.
            WinFunction.ParseDBReturn(iRecordCount, myError, strErrMsg);
            return dt;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on an explicit dispose, then lets the base class
            // clean up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the Fill panel is added before the left-docked tree and the top
        /// toolbar, so those claim their edges first and the grid takes the remaining area.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMProductSeries));
            this.tvBOMHeader = new System.Windows.Forms.TreeView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new ERPToolButtonPerm();
            this.btnDownload = new ERPToolButtonPerm();
            this.btnUpload = new System.Windows.Forms.ToolStripButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.mdgdList = new TSDataGridViewExt();
            this.toolStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mdgdList)).BeginInit();
            this.SuspendLayout();
            // 
            // tvBOMHeader
            // 
            this.tvBOMHeader.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvBOMHeader.Location = new System.Drawing.Point(0, 35);
            this.tvBOMHeader.Name = "tvBOMHeader";
            this.tvBOMHeader.Size = new System.Drawing.Size(200, 453);
            this.tvBOMHeader.TabIndex = 32;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnDownload,
            this.btnUpload});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(693, 35);
            this.toolStrip1.TabIndex = 31;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.ButtonOperationCode = null;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnDownload
            // 
            this.btnDownload.ButtonOperationCode = null;
            this.btnDownload.Image = Properties.Resources.Download;
            this.btnDownload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(33, 32);
            this.btnDownload.Text = "";
            this.btnDownload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnUpload
            // 
            this.btnUpload.Image = ((System.Drawing.Image)(resources.GetObject("btnUpload.Image")));
            this.btnUpload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(33, 32);
            this.btnUpload.Tag = "";
            this.btnUpload.Text = "";
            this.btnUpload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnUpload.ToolTipText = "";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.mdgdList);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(200, 35);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(493, 453);
            this.panel2.TabIndex = 34;
            // 
            // mdgdList
            // 
            this.mdgdList.AllowUserToDeleteRows = false;
            this.mdgdList.AllowUserToOrderColumns = true;
            this.mdgdList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mdgdList.IncludeNCodeForbidden = false;
            this.mdgdList.Location = new System.Drawing.Point(0, 0);
            this.mdgdList.Name = "grdMain";
            this.mdgdList.ReadOnly = true;
            this.mdgdList.RowTemplate.Height = 23;
            this.mdgdList.Size = new System.Drawing.Size(493, 453);
            this.mdgdList.TabIndex = 26;
            // 
            // CMProductSeries
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.tvBOMHeader);
            this.Controls.Add(this.toolStrip1);
            this.Name = "CMProductSeries";
            this.Size = new System.Drawing.Size(693, 488);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mdgdList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
