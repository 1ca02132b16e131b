/*
 * Provides a page for importing a formula library from an SQLite file into the Data database.
 * After a file and a profile factory are chosen, one tab shows series in a tree with a checkbox
 * grid and the other shows door templates the same way. Ticked rows build up the shared lstNCode,
 * lstFactorySeriesID and dicItemFactoryRule selections. Either import button calls
 * ReadySeriseUpdate, which loads the BOM and series data sets and gathers every related item and
 * class ID through recursive parent and child lookups. If the factory already owns codes, a
 * comparison dialog must be answered Yes before frmSeriesUpdateProcess is shown with all of this
 * data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Styles;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.IUI;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.Controls;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using System.IO;

namespace ZalveZa.BD.BDFormula
{
    /// <summary>
    /// 模块编号:BDFormulaImport-BDFormulaImport
    /// 模块描述:SQLite公式库导入到Data BD
    /// </summary>
    public partial class BDFormulaImport : UIPageBase
    {
        #region Constructors
        /// <summary>
        /// Only dicItemFactoryRule is created here, while the two selection lists are created at
        /// the end of OnLoad, so the grid handlers and import buttons depend on OnLoad having run.
        /// bomNCode starts as "2" and GetRelatedNCodeIDs may append more codes to it.
        /// </summary>
        public BDFormulaImport()
        {
            dicItemFactoryRule = new Dictionary<string, string>();
            bomNCode = "2";

            InitPageStyle(this);

            InitializeComponent();

            this.PageTitle = "SQLite公式库导入到Data";

            // The path box is seeded from the static path shared with BDFormulaCommonHelper, so a
            // file chosen earlier shows up again when the page is reopened.
            this.txtDBPath.Text = BDFormulaCommonHelper.mstrSQLiteDBName;
        }

        /// <summary>
        /// Both grids use this handler, so it reacts only to the "Select" checkbox column and reads
        /// NCodeItemID, plus FactorySeriesID when that column exists, from the edited row.
        /// </summary>
        private void grdMainWP_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridView grdMain = sender as DataGridView;
                string sPropertyName = grdMain.Columns[e.ColumnIndex].DataPropertyName;

                if (sPropertyName != "Select")
                    return;

                // ToTable copies the view's rows in view order, so e.RowIndex, which counts grid
                // rows, points to the same row in the copy.
                DataTable dtDataSource = (grdMain.DataSource as DataView).ToTable();
                string sNCode = dtDataSource.Rows[e.RowIndex]["NCodeItemID"].ToString().Trim();
                string FactorySeriesID = "";

                if (dtDataSource.Columns.Contains("FactorySeriesID"))
                {
                    FactorySeriesID = dtDataSource.Rows[e.RowIndex]["FactorySeriesID"].ToString().Trim();
                }

                // On check, the item is added once to lstNCode. A non-empty series ID not yet in
                // lstFactorySeriesID is added and mapped from the item in dicItemFactoryRule. For
                // example, ticking item 15 in series 7 gives lstNCode [15], lstFactorySeriesID [7]
                // and the map {15: 7}.
                if (Convert.ToBoolean(grdMain[sPropertyName, e.RowIndex].Value.ToString()))
                {
                    if (!lstNCode.Contains(sNCode))
                        lstNCode.Add(sNCode);

                    // A series already in the list is not mapped again, so when two items share
                    // one series only the first item checked gets a map entry.
                    if (FactorySeriesID != "" && !lstFactorySeriesID.Contains(FactorySeriesID))
                    {
                        if (!dicItemFactoryRule.ContainsKey(sNCode))
                            dicItemFactoryRule.Add(sNCode, FactorySeriesID);

                        lstFactorySeriesID.Add(FactorySeriesID);
                    }
                }
                else
                {
                    // Unchecking reverses this: the item leaves lstNCode, and if its series is in
                    // the list, the item's map entry and the series are both removed.
                    if (lstNCode.Contains(sNCode))
                        lstNCode.Remove(sNCode);

                    if (FactorySeriesID != "" && lstFactorySeriesID.Contains(FactorySeriesID))
                    {
                        if (dicItemFactoryRule.ContainsKey(sNCode))
                            dicItemFactoryRule.Remove(sNCode);

                        lstFactorySeriesID.Remove(FactorySeriesID);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }


        #endregion
        #region Members

        /// <summary>
        /// Per-tab "already loaded" flags, so InitControl builds each tab's tree and grid columns
        /// only once per database file. btnSelectDB_Click clears them.
        /// </summary>
        bool bIsLoadedWP = false;
        bool bIsLoadedBOM = false;

        TreeNode curTreeNodeWP;
        TreeNode curTreeNodeBOM;

        /// <summary>
        /// Filled by ReadySeriseUpdate and then passed to frmSeriesUpdateProcess, so they always
        /// reflect the most recent import attempt.
        /// </summary>
        DataSet dsBDBOM;
        DataSet dsBOMDetail;
        DataSet dsWP;
        DataTable dtALLData;

        /// <summary>
        /// The current selection, shared by the two grids and both tree handlers. Items and series
        /// are stored as trimmed strings with no duplicates, and the dictionary maps an item ID to
        /// its series ID.
        /// </summary>
        List<string> lstNCode;
        List<string> lstFactorySeriesID;
        Dictionary<string, string> dicItemFactoryRule;
        /// <summary>
        /// A comma-separated code string that is passed to getMMItemBase and
        /// frmSeriesUpdateProcess. GetRelatedNCodeIDs extends it with ",1" or ",3" depending on the
        /// parameter classes it finds.
        /// </summary>
        string bomNCode;

        #endregion
        #region Override Method
        /// <summary>
        /// Raises the page-ready event right after the base preparation, with no extra work.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs oEvent = new UIReadyEventArgs();
            this.OnPageReady(oEvent);
        }
        #endregion
        #region Contrl event

        /// <summary>
        /// 启动加载
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Events are wired here instead of in the designer code, and grdMainBOM uses the same
            // CellValueChanged handler as grdMainWP.
            this.btnClose.Click += new EventHandler(btnClose_Click);
            this.btnImportSelected.Click += new EventHandler(btnImportNCode_Click);
            this.btnImportAll.Click += new EventHandler(btnImportAll_Click);
            this.btnSelectDB.Click += new EventHandler(btnSelectDB_Click);
            this.tabControl1.SelectedIndexChanged += new EventHandler(tabControl1_SelectedIndexChanged);

            // The factory prompt lists the full and short factory names. The short name becomes
            // SelectedCode, which the import buttons pass on as the factory name.
            this.txtFactoryID.ListColumns.Clear();
            this.txtFactoryID.ListColumns.Add("FactoryName");
            this.txtFactoryID.ListColumns.Add("FactoryShortName");

            this.tvStructSeries.HideSelection = false;
            this.tvStructSeries.ImageList = new ImageList();
            // Both trees size their icons from TVCodeTop. tvBOMHeader gets an extra warehouse
            // image at index 0, so its image indexes are shifted by one compared with
            // tvStructSeries.
            this.tvStructSeries.ImageList.ImageSize = ZalveZa.Styles.Sheet.Images.TVCodeTop.Size;
            this.tvStructSeries.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeTop);
            this.tvStructSeries.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeItem);
            this.tvStructSeries.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeChild);

            this.tvBOMHeader.HideSelection = false;
            this.tvBOMHeader.ImageList = new ImageList();
            this.tvBOMHeader.ImageList.ImageSize = ZalveZa.Styles.Sheet.Images.TVCodeTop.Size;
            this.tvBOMHeader.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeWarehouse);
            this.tvBOMHeader.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeTop);
            this.tvBOMHeader.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeItem);
            this.tvBOMHeader.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeChild);

            this.tvStructSeries.AfterSelect += new TreeViewEventHandler(tvStructSeries_AfterSelect);
            this.tvBOMHeader.AfterSelect += new TreeViewEventHandler(tvBOMHeader_AfterSelect);

            this.grdMainWP.CellValueChanged += new DataGridViewCellEventHandler(grdMainWP_CellValueChanged);
            this.grdMainBOM.CellValueChanged += new DataGridViewCellEventHandler(grdMainWP_CellValueChanged);

            // Data loads at start only when a database path is already known. InitControl also
            // returns early if that file does not exist.
            if (BDFormulaCommonHelper.mstrSQLiteDBName != "")
                InitControl();

            if (lstNCode == null)
                lstNCode = new List<string>();

            if (lstFactorySeriesID == null)
                lstFactorySeriesID = new List<string>();
        }

        /// <summary>
        /// Each tab switch calls InitControl, which loads the newly selected tab only on its first
        /// visit for the current file.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                InitControl();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 导入所选
        /// </summary>
        private void btnImportNCode_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks run in a fixed order: database file, factory, then a non-empty selection.
                // The first one that fails shows a message and stops the import.
                if (txtDBPath.Text == "")
                {
                    WinFunction.ShowNormalMessage("请选择公式库文件.");

                    return;
                }

                if (txtFactoryID.Value4DB == DBNull.Value || txtFactoryID.Text == "")
                {
                    WinFunction.ShowNormalMessage("请选择公式库文件所属型材厂.");

                    txtFactoryID.Focus();

                    return;
                }

                if (lstNCode.Count == 0)
                {
                    WinFunction.ShowNormalMessage("请选择需要导入的公式.");

                    return;
                }

                // SelectedID must convert to a long, and the same value is later put into the SQL
                // in GetFactoryNCodes.
                long lFactoryID = Convert.ToInt64(this.txtFactoryID.SelectedID);
                string sFactoryName = this.txtFactoryID.SelectedCode.ToString();

                string sAllNCodeId = "";
                string sAllNCodeClassID = "";

                // A false result means the user did not confirm the code-class comparison dialog,
                // so the import is abandoned and the selection is kept.
                if (!ReadySeriseUpdate(lstNCode, lstFactorySeriesID, out sAllNCodeId, out sAllNCodeClassID))
                    return;

                frmSeriesUpdateProcess frm = new frmSeriesUpdateProcess(sFactoryName, lFactoryID, lstNCode, lstFactorySeriesID, dicItemFactoryRule, sAllNCodeId, sAllNCodeClassID, bomNCode, this.dsBDBOM, this.dsBOMDetail);

                RequestPage.ShowDialogPage(frm);

                // The selection is cleared only when the process form reports that it finished. If
                // it was cancelled or failed, the ticks stay in place so the import can be
                // retried.
                if (!frm.mbIsFinish)
                {
                    return;
                }

                lstNCode.Clear();
                lstFactorySeriesID.Clear();
                dicItemFactoryRule.Clear();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 全部导入
        /// </summary>
        private void btnImportAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtDBPath.Text == "")
                {
                    WinFunction.ShowNormalMessage("请选择公式库文件.");

                    return;
                }

                if (txtFactoryID.Value4DB == DBNull.Value || txtFactoryID.Text == "")
                {
                    WinFunction.ShowNormalMessage("请选择公式库文件所属型材厂.");
                    txtFactoryID.Focus();
                    return;
                }

                // The import-all path builds its own temporary lists from every BOM door row, so
                // the user's ticked selection is neither used nor cleared here.
                List<string> lstNCodeTemp = new List<string>();
                List<string> lstFactorySeriesIDTemp = new List<string>();
                Dictionary<string, string> dicItemFactoryNew = new Dictionary<string, string>();

                #region 获取实际要导入的NCodeItemID列表
                foreach (DataRow dr in BDFormulaCommonHelper.getALLBOMDoor().Rows)
                {
                    // Each item is added once. Rows with a null or blank FactorySeriesID still add
                    // their item but are skipped before the series bookkeeping.
                    string sNCode = dr["ItemNCodeID"].ToString().Trim();

                    if (!lstNCodeTemp.Contains(sNCode))
                    {
                        lstNCodeTemp.Add(sNCode);
                    }

                    if (dr["FactorySeriesID"] == DBNull.Value)
                        continue;

                    if (Convert.ToString(dr["FactorySeriesID"]).Trim().Equals(""))
                        continue;

                    string sFactorySeriesID = dr["FactorySeriesID"].ToString().Trim();

                    if (!lstFactorySeriesIDTemp.Contains(sFactorySeriesID))
                    {
                        lstFactorySeriesIDTemp.Add(sFactorySeriesID);
                    }

                    // When several rows share one item, the last row's series wins. For example,
                    // rows (15, 7) and then (15, 9) leave the map at {15: 9}, while both 7 and 9
                    // stay in the series list.
                    if (dicItemFactoryNew.ContainsKey(sNCode))
                    {
                        dicItemFactoryNew[sNCode] = sFactorySeriesID;
                    }
                    else
                    {
                        dicItemFactoryNew.Add(sNCode, sFactorySeriesID);
                    }
                }
                #endregion

                long lFactoryID = Convert.ToInt64(this.txtFactoryID.SelectedID);
                string sFactoryName = this.txtFactoryID.SelectedCode.ToString();

                string sAllNCodeId;
                string sAllNCodeClassID;

                if (!ReadySeriseUpdate(lstNCodeTemp, lstFactorySeriesIDTemp, out sAllNCodeId, out sAllNCodeClassID))
                    return;

                RequestPage.ShowDialogPage(new frmSeriesUpdateProcess(sFactoryName, lFactoryID, lstNCodeTemp, lstFactorySeriesIDTemp, dicItemFactoryNew, sAllNCodeId, sAllNCodeClassID, bomNCode, this.dsBDBOM, this.dsBOMDetail));
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing the page only calls the base Close, so any unimported selection is
                // simply dropped.
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }


        }
        #endregion
        #region Private Method
        /// <summary>
        /// 根据不同的TabControl显示不同的相关控件
        /// 选择产品列表页
        /// 公式导入页
        /// </summary>
        public void InitControl()
        {
            // Nothing loads while the static path does not point to an existing file, and the load
            // flags stay false so a later call can still load.
            if (!File.Exists(BDFormulaCommonHelper.mstrSQLiteDBName))
            {
                return;
            }

            //选择产品列表页
            if (tabControl1.SelectedIndex == 0 && !bIsLoadedWP)
            {
                // Loading fills the tree first and then rebuilds the grid columns. The grid gets
                // rows only when a tree node is selected.
                LoadDataSourceWP();

                InitGridColumns(grdMainWP, true);

                bIsLoadedWP = true;
            }

            //公式导入页
            if (tabControl1.SelectedIndex == 1 && !bIsLoadedBOM)
            {
                LoadDataSourceBOM();

                InitGridColumns(grdMainBOM, false);

                bIsLoadedBOM = true;
            }
        }

        /// <summary>
        /// 初始化表格列
        /// </summary>
        private void InitGridColumns(TSDataGridViewExt grdMain, bool bIsWP)
        {
            // These settings override the designer's ReadOnly = true so the checkbox column can be
            // edited, while the two text columns are set read-only one by one.
            grdMain.AllowUserToOrderColumns = false;
            grdMain.ReadOnly = false;
            grdMain.AllowUserToResizeRows = false;
            grdMain.AllowUserToAddRows = false;
            grdMain.AllowUserToCopyRows = false;
            grdMain.AllowUserToDeleteRows = false;

            #region 列信息

            grdMain.Columns.Clear();

            TSDataGridViewTextBoxColumn col = new TSDataGridViewTextBoxColumn();

            col.Visible = true;
            col.CanBeEmpty = false;
            col.ReadOnly = false;
            col.TSValueType = enTSTextBoxValueType.Bool;
            col.NeedSum = false;
            col.HeaderText = "选择";
            col.Width = 30;
            col.UseCheckBox = true;
            // The data property name "Select" is the exact value that grdMainWP_CellValueChanged
            // checks, and it matches the bool column that the AfterSelect handlers add to each
            // table.
            col.DataPropertyName = "Select";
            col.Name = "Select";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            grdMain.Columns.Add(col);

            col = new TSDataGridViewTextBoxColumn();

            col.Visible = true;
            col.CanBeEmpty = true;
            col.ReadOnly = true;
            col.TSValueType = enTSTextBoxValueType.String;
            col.NeedSum = false;
            // The second column switches its header and bound field by tab: the series name for
            // the product tab and the item name for the template tab.
            col.HeaderText = bIsWP ? "窗系列名称" : "门产品名称";
            col.Width = 200;
            col.DataPropertyName = bIsWP ? "FactorySeriesName" : "ItemNCodeName";
            col.Name = col.DataPropertyName;
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            grdMain.Columns.Add(col);

            col = new TSDataGridViewTextBoxColumn();

            col.Visible = true;
            col.CanBeEmpty = true;
            col.ReadOnly = true;
            col.TSValueType = enTSTextBoxValueType.String;
            col.NeedSum = false;
            col.HeaderText = "";
            col.Width = 130;
            col.DataPropertyName = "ServerUpdateTime";
            col.Name = "ServerUpdateTime";
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            grdMain.Columns.Add(col);
            #endregion
        }

        /// <summary>
        /// 加载系列产品数据
        /// 选择产品列表页
        /// </summary>
        private void LoadDataSourceWP()
        {
            // A null series table leaves the tree empty without an error. The tree is built from
            // the table's default view together with the factory series level data.
            DataTable dtSeries = BDFormulaCommonHelper.getDoorStructSeries();

            if (dtSeries == null)
                return;

            BDFormulaCommonHelper.BuildWPTreeView(tvStructSeries, dtSeries.DefaultView, BDFormulaCommonHelper.getFactorySeriseLevel());
        }

        /// <summary>
        /// 加载门公式数据
        /// 选择公式列表页    
        /// </summary>
        private void LoadDataSourceBOM()
        {
            DataView dvDoor;
            DataView dvBOMDoor;

            // The helper returns two views through out parameters, the doors and their BOM
            // templates, and both are used to build the template tree.
            BDFormulaCommonHelper.getBOMDoorTree(out dvDoor, out dvBOMDoor);

            BDFormulaCommonHelper.BuildBOMTreeView(tvBOMHeader, dvDoor, dvBOMDoor);
        }

        private void tvStructSeries_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                TreeNode oTreeNode = e.Node;

                DataTable dtBom;

                string sSeriesCode = "";
                string sLevel = "";

                // The node's Tag is read as a DataRow, and the series ID and level are taken only
                // if those columns exist. A node with no Tag queries with two empty strings.
                if (oTreeNode.Tag != null)
                {
                    DataRow dr = oTreeNode.Tag as DataRow;
                    if (dr.Table.Columns.Contains("DoorStructSeriesID"))
                    {
                        sSeriesCode = dr["DoorStructSeriesID"].ToString();
                    }
                    if (dr.Table.Columns.Contains("FactorySeriesLevelID"))
                    {
                        sLevel = dr["FactorySeriesLevelID"] == null ? "" : dr["FactorySeriesLevelID"].ToString();
                    }
                }

                dtBom = BDFormulaCommonHelper.getFactorySeriseList(sSeriesCode, sLevel);

                // The helper's table may not have a "Select" column, so a bool column is added to
                // give the checkbox column something to bind to.
                if (!dtBom.Columns.Contains("Select"))
                    dtBom.Columns.Add("Select", typeof(bool));

                // Rows whose series ID is already in lstFactorySeriesID are ticked before the view
                // is bound, so earlier choices reappear when the user returns to a node.
                foreach (DataRow dr in dtBom.Rows)
                {
                    if (lstFactorySeriesID.Contains(dr["FactorySeriesID"].ToString().Trim()))
                    {
                        dr["Select"] = true;
                        continue;
                    }
                }

                curTreeNodeWP = oTreeNode;
                this.grdMainWP.DataSource = dtBom.DefaultView;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void tvBOMHeader_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                TreeNode oTreeNode = e.Node;
                // In this tree the node Tag is used as a plain string key. A null Tag becomes an
                // empty string before the list is queried.
                DataTable dtBom = BDFormulaCommonHelper.getBOMDoorList(oTreeNode.Tag == null ? "" : oTreeNode.Tag.ToString());

                this.curTreeNodeBOM = oTreeNode;

                if (!dtBom.Columns.Contains("Select"))
                    dtBom.Columns.Add("Select", typeof(bool));

                // Ticks are restored by item ID from lstNCode, which is the same key the checkbox
                // handler stores.
                foreach (DataRow dr in dtBom.Rows)
                {
                    if (lstNCode.Contains(dr["NCodeItemID"].ToString().Trim()))
                    {
                        dr["Select"] = true;
                        continue;
                    }
                }

                this.grdMainBOM.DataSource = dtBom.DefaultView;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 获取门model信息
        /// </summary>
        /// <param name="sPropertyNCodeIDs"></param>
        /// <returns></returns>
        private DataView GetTreeLeftAll(string sPropertyNCodeIDs)
        {
            // These locals receive the error details that DirectQuery fills by reference, and
            // ParseDBReturn then checks them.
            int ProviderError = 0;
            enDataProxyError DataProxyError = enDataProxyError.NormalError;
            string ExceptionMsg = ""; int ExceptionNO = 0;

            DataView ret = null;

            // The ID list is inserted into the IN clause only after ToSafeIDList has reduced it to
            // plain numbers. The query keeps rows where ItemType is 0 and the code is not
            // forbidden.
            string sql = string.Format(@"
select h.BOMDoorHeaderID, h.BOMDoorName, isnull(i.ItemType,0) as ItemType,i.ItemPropertyNCodeID01,
n.NCode as ItemNCode, n.NCodeName as ItemNCodeName, n.NCodeClassID, n.NCodeIsLeaf, n.NCodeForbidden, n.NCodeItemID,
	n.NCode,n.NCodeName,h.UpdateTime
from dbo.MMBOMDoorHeader h
	inner join dbo.BDNCode n on
		h.ItemNCodeID = n.NCodeItemID
	inner join dbo.MMItemBase i on
		h.ItemNCodeID = i.NCodeItemID
where  ItemType=0 AND 
    ((n.NCodeForbidden = 0) and i.ItemPropertyNCodeID01 in({0}))
", ToSafeIDList(sPropertyNCodeIDs));

            ret = ZalveZa.Data.WSSynCaller.DirectQuery(
                sql, "", ref ProviderError, ref DataProxyError, ref ExceptionMsg, ref ExceptionNO);

            WinFunction.ParseDBReturn(ProviderError, DataProxyError, ExceptionMsg);

            return ret;
        }

        /// <summary>
        /// 只保留数字ID
        /// </summary>
        private static string ToSafeIDList(string sIDs)
        {
            List<string> lstIDs = new List<string>();

            // Each comma-separated piece is trimmed and kept only if it parses as a long, then
            // rewritten from the parsed number. For example, " 12, ab,007" becomes "12,7", and
            // null or empty input gives an empty string.
            foreach (string s in (sIDs ?? "").Split(','))
            {
                long lID;
                if (long.TryParse(s.Trim(), out lID))
                    lstIDs.Add(lID.ToString());
            }

            return string.Join(",", lstIDs.ToArray());
        }

        #endregion
        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here, and the base class then handles the
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BDFormulaImport));
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlCrl = new System.Windows.Forms.Panel();
            this.txtFactoryID = new NCodeTextBox();
            this.btnSelectDB = new ZalveZa.UIControl.TSImageButton();
            this.txtDBPath = new NCodeTextBox();
            this.erpToolStrip1 = new ZalveZa.Controls.ERPToolStrip();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnImportSelected = new System.Windows.Forms.ToolStripButton();
            this.btnImportAll = new System.Windows.Forms.ToolStripButton();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpWP = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.grdMainWP = new ZalveZa.Controls.TSDataGridViewExt();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tvStructSeries = new System.Windows.Forms.TreeView();
            this.tpBOM = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.grdMainBOM = new ZalveZa.Controls.TSDataGridViewExt();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tvBOMHeader = new System.Windows.Forms.TreeView();
            this.pnlTop.SuspendLayout();
            this.pnlCrl.SuspendLayout();
            this.erpToolStrip1.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tpWP.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMainWP)).BeginInit();
            this.panel1.SuspendLayout();
            this.tpBOM.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMainBOM)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.pnlCrl);
            this.pnlTop.Controls.Add(this.erpToolStrip1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(949, 71);
            this.pnlTop.TabIndex = 1;
            // 
            // pnlCrl
            // 
            this.pnlCrl.Controls.Add(this.txtFactoryID);
            this.pnlCrl.Controls.Add(this.btnSelectDB);
            this.pnlCrl.Controls.Add(this.txtDBPath);
            this.pnlCrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCrl.Location = new System.Drawing.Point(0, 35);
            this.pnlCrl.Name = "pnlCrl";
            this.pnlCrl.Size = new System.Drawing.Size(949, 36);
            this.pnlCrl.TabIndex = 2;
            // 
            // txtFactoryID
            // 
            this.txtFactoryID.AlwaysPromptItemModel = false;
            this.txtFactoryID.Caption = "";
            this.txtFactoryID.CodeColumnName = "FactoryShortName";
            this.txtFactoryID.fTVNCodeClassID = 0;
            this.txtFactoryID.IDColumnName = "FactoryID";
            this.txtFactoryID.IncludeNCodeForbidden = false;
            this.txtFactoryID.Location = new System.Drawing.Point(543, 7);
            this.txtFactoryID.Name = "txtFactoryID";
            this.txtFactoryID.NCodeClassID = 0;
            this.txtFactoryID.PopupManageButtonVisible = true;
            this.txtFactoryID.PromptBizObjID = 20012;
            this.txtFactoryID.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Manage;
            this.txtFactoryID.ResetInputPromptDataNextTime = false;
            this.txtFactoryID.SelectionStart = 0;
            this.txtFactoryID.ShowImageBox = false;
            this.txtFactoryID.Size = new System.Drawing.Size(206, 23);
            this.txtFactoryID.TabIndex = 2;
            this.txtFactoryID.Text = "";
            this.txtFactoryID.TextColumnName = "FactoryName";
            this.txtFactoryID.WordWrap = true;
            // 
            // btnSelectDB
            // 
            this.btnSelectDB.BorderColor = System.Drawing.Color.Black;
            this.btnSelectDB.ClickImage = null;
            this.btnSelectDB.DefaultImage = null;
            this.btnSelectDB.FlatAppearance.BorderSize = 0;
            this.btnSelectDB.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnSelectDB.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnSelectDB.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSelectDB.HoverImage = null;
            this.btnSelectDB.Location = new System.Drawing.Point(425, 7);
            this.btnSelectDB.Name = "btnSelectDB";
            this.btnSelectDB.Size = new System.Drawing.Size(67, 23);
            this.btnSelectDB.TabIndex = 1;
            this.btnSelectDB.Text = "...";
            this.btnSelectDB.UseVisualStyleBackColor = true;
            // 
            // txtDBPath
            // 
            this.txtDBPath.AlwaysPromptItemModel = false;
            this.txtDBPath.Caption = "";
            this.txtDBPath.fTVNCodeClassID = 0;
            this.txtDBPath.IncludeNCodeForbidden = false;
            this.txtDBPath.Location = new System.Drawing.Point(8, 7);
            this.txtDBPath.Name = "txtDBPath";
            this.txtDBPath.NCodeClassID = 0;
            this.txtDBPath.PromptBizObjID = 0;
            this.txtDBPath.ResetInputPromptDataNextTime = false;
            this.txtDBPath.SelectionStart = 0;
            this.txtDBPath.ShowImageBox = false;
            this.txtDBPath.Size = new System.Drawing.Size(411, 23);
            this.txtDBPath.TabIndex = 0;
            this.txtDBPath.Text = "";
            this.txtDBPath.WordWrap = true;
            // 
            // erpToolStrip1
            // 
            this.erpToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnImportSelected,
            this.btnImportAll});
            this.erpToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.erpToolStrip1.Name = "erpToolStrip1";
            this.erpToolStrip1.Size = new System.Drawing.Size(949, 35);
            this.erpToolStrip1.TabIndex = 1;
            this.erpToolStrip1.Text = "erpToolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "关闭";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnImportSelected
            // 
            this.btnImportSelected.Image = ((System.Drawing.Image)(resources.GetObject("btnImportSelected.Image")));
            this.btnImportSelected.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnImportSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnImportSelected.Name = "btnImportSelected";
            this.btnImportSelected.Size = new System.Drawing.Size(57, 32);
            this.btnImportSelected.Text = "导入所选";
            this.btnImportSelected.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnImportSelected.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // btnImportAll
            // 
            this.btnImportAll.Image = ((System.Drawing.Image)(resources.GetObject("btnImportAll.Image")));
            this.btnImportAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnImportAll.Name = "btnImportAll";
            this.btnImportAll.Size = new System.Drawing.Size(57, 32);
            this.btnImportAll.Text = "全部导入";
            this.btnImportAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tabControl1);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 71);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(949, 553);
            this.pnlMain.TabIndex = 2;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpWP);
            this.tabControl1.Controls.Add(this.tpBOM);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(949, 553);
            this.tabControl1.TabIndex = 0;
            // 
            // tpWP
            // 
            this.tpWP.Controls.Add(this.panel2);
            this.tpWP.Controls.Add(this.splitter1);
            this.tpWP.Controls.Add(this.panel1);
            this.tpWP.Location = new System.Drawing.Point(4, 22);
            this.tpWP.Name = "tpWP";
            this.tpWP.Padding = new System.Windows.Forms.Padding(3);
            this.tpWP.Size = new System.Drawing.Size(941, 527);
            this.tpWP.TabIndex = 0;
            this.tpWP.Text = "产品列表";
            this.tpWP.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.grdMainWP);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(206, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(732, 521);
            this.panel2.TabIndex = 9;
            // 
            // grdMainWP
            // 
            this.grdMainWP.AllowUserToDeleteRows = false;
            this.grdMainWP.AllowUserToOrderColumns = true;
            this.grdMainWP.CanPaste = true;
            this.grdMainWP.ColumnNotDisplayQuickFilter = ((System.Collections.Generic.List<string>)(resources.GetObject("grdMainWP.ColumnNotDisplayQuickFilter")));
            this.grdMainWP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMainWP.IncludeNCodeForbidden = false;
            this.grdMainWP.Location = new System.Drawing.Point(0, 0);
            this.grdMainWP.Name = "grdMainWP";
            this.grdMainWP.ReadOnly = true;
            this.grdMainWP.RowTemplate.Height = 23;
            this.grdMainWP.Size = new System.Drawing.Size(732, 521);
            this.grdMainWP.TabIndex = 26;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(203, 3);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 521);
            this.splitter1.TabIndex = 8;
            this.splitter1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tvStructSeries);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 521);
            this.panel1.TabIndex = 7;
            // 
            // tvStructSeries
            // 
            this.tvStructSeries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvStructSeries.Location = new System.Drawing.Point(0, 0);
            this.tvStructSeries.Name = "tvStructSeries";
            this.tvStructSeries.Size = new System.Drawing.Size(200, 521);
            this.tvStructSeries.TabIndex = 0;
            // 
            // tpBOM
            // 
            this.tpBOM.Controls.Add(this.panel4);
            this.tpBOM.Controls.Add(this.splitter2);
            this.tpBOM.Controls.Add(this.panel3);
            this.tpBOM.Location = new System.Drawing.Point(4, 22);
            this.tpBOM.Name = "tpBOM";
            this.tpBOM.Padding = new System.Windows.Forms.Padding(3);
            this.tpBOM.Size = new System.Drawing.Size(633, 527);
            this.tpBOM.TabIndex = 1;
            this.tpBOM.Text = "模型模板列表";
            this.tpBOM.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.grdMainBOM);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(206, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(424, 521);
            this.panel4.TabIndex = 2;
            // 
            // grdMainBOM
            // 
            this.grdMainBOM.AllowUserToDeleteRows = false;
            this.grdMainBOM.AllowUserToOrderColumns = true;
            this.grdMainBOM.CanPaste = true;
            this.grdMainBOM.ColumnNotDisplayQuickFilter = ((System.Collections.Generic.List<string>)(resources.GetObject("grdMainBOM.ColumnNotDisplayQuickFilter")));
            this.grdMainBOM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMainBOM.IncludeNCodeForbidden = false;
            this.grdMainBOM.Location = new System.Drawing.Point(0, 0);
            this.grdMainBOM.Name = "grdMainBOM";
            this.grdMainBOM.ReadOnly = true;
            this.grdMainBOM.RowTemplate.Height = 23;
            this.grdMainBOM.Size = new System.Drawing.Size(424, 521);
            this.grdMainBOM.TabIndex = 27;
            // 
            // splitter2
            // 
            this.splitter2.Location = new System.Drawing.Point(203, 3);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(3, 521);
            this.splitter2.TabIndex = 1;
            this.splitter2.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tvBOMHeader);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(200, 521);
            this.panel3.TabIndex = 0;
            // 
            // tvBOMHeader
            // 
            this.tvBOMHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvBOMHeader.Location = new System.Drawing.Point(0, 0);
            this.tvBOMHeader.Name = "tvBOMHeader";
            this.tvBOMHeader.Size = new System.Drawing.Size(200, 521);
            this.tvBOMHeader.TabIndex = 33;
            // 
            // BDFormulaImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlTop);
            this.Name = "BDFormulaImport";
            this.Size = new System.Drawing.Size(949, 624);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlCrl.ResumeLayout(false);
            this.erpToolStrip1.ResumeLayout(false);
            this.erpToolStrip1.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tpWP.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMainWP)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tpBOM.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMainBOM)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlCrl;
        /// <summary>
        /// Factory picker whose SelectedID is the factory ID used for the SQL filter and for
        /// frmSeriesUpdateProcess, and whose SelectedCode is the short name.
        /// </summary>
        private NCodeTextBox txtFactoryID;
        private ZalveZa.UIControl.TSImageButton btnSelectDB;
        /// <summary>
        /// Shows the database path. btnSelectDB_Click keeps it in step with
        /// BDFormulaCommonHelper.mstrSQLiteDBName.
        /// </summary>
        private NCodeTextBox txtDBPath;
        private ZalveZa.Controls.ERPToolStrip erpToolStrip1;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripButton btnImportSelected;
        private System.Windows.Forms.ToolStripButton btnImportAll;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpWP;
        private System.Windows.Forms.TabPage tpBOM;
        private System.Windows.Forms.Panel panel2;
        private ZalveZa.Controls.TSDataGridViewExt grdMainWP;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TreeView tvStructSeries;
        private System.Windows.Forms.Panel panel4;
        private ZalveZa.Controls.TSDataGridViewExt grdMainBOM;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TreeView tvBOMHeader;

        #endregion

        #region Private
        private void btnSelectDB_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog accepts only one existing *.db file and opens in the application's
                // startup folder.
                OpenFileDialog ofDialog = new OpenFileDialog();
                ofDialog.Filter = "Data Base File(*.db)|*.db";
                ofDialog.CheckFileExists = true;
                ofDialog.Multiselect = false;
                ofDialog.InitialDirectory = System.Windows.Forms.Application.StartupPath;

                string svrPath="";

                if (ofDialog.ShowDialog() == DialogResult.OK)
                {
                    // Both load flags are cleared before InitControl so the current tab reloads
                    // from the new file and the other tab reloads on its next visit. The static
                    // path is updated first because InitControl checks it.
                    bIsLoadedWP = false;
                    bIsLoadedBOM = false;
                    svrPath = ofDialog.FileName;
                    this.txtDBPath.Text = svrPath;
                    BDFormulaCommonHelper.mstrSQLiteDBName = svrPath;
                    InitControl();
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 导入前准备
        /// </summary>
        private bool ReadySeriseUpdate(List<string> lstNCode, List<string> lstFactorySeriesID, out string sNCodeItemIDs, out string sNCodeClassIDs)
        {
            // Import is allowed by default. The answer is asked for only when the factory already
            // owns codes in the database.
            bool bIsImport = true;
            string sItemNCodeIds = "";
            string sFactoryIds = "";
            // Both lists are joined into comma strings by hand. An empty list gives an empty
            // string, which the helpers then receive as is.
            foreach (string s in lstNCode)
            {
                if (sItemNCodeIds != "")
                    sItemNCodeIds += ",";
                sItemNCodeIds += s;
            }

            foreach (string s in lstFactorySeriesID)
            {
                if (sFactoryIds != "")
                    sFactoryIds += ",";
                sFactoryIds += s;
            }

            // The two data sets must be stored before GetRelatedNCodeIDs runs, because it reads
            // named tables from dsBDBOM and dsWP.
            this.dsBDBOM = BDFormulaCommonHelper.getSingleBOMDoorInfo(sItemNCodeIds, sFactoryIds);
            this.dsWP = BDFormulaCommonHelper.getFactorySeriseMoreInfo(sFactoryIds);

            GetRelatedNCodeIDs(out sNCodeItemIDs, out sNCodeClassIDs);

            DataTable dtAll = GetFactoryNCodes();

            if (dtAll.Rows.Count > 0)
            {
                // The comparison dialog receives the factory's existing codes and the verification
                // rows for every gathered item ID. Only an explicit Yes lets the import go ahead.
                DataTable dt = BDFormulaCommonHelper.getBDNCode4Verify(sNCodeItemIDs);

                frmShowNCodeClassIDDiff frm = new frmShowNCodeClassIDDiff(dtAll, dt);

                RequestPage.ShowDialogPage(frm);

                bIsImport = (frm.frmDialogResult == DialogResult.Yes);
            }

            return bIsImport;
        }

        /// <summary>
        /// 收集公式及产品关联的全部物料ID和物料分类ID
        /// </summary>
        private void GetRelatedNCodeIDs(out string sNCodeItemIDs, out string sNCodeClassIDs)
        {
            // The class list starts with three fixed class IDs, and the MMBOMDoorParm rows below
            // add more. Item IDs are kept without duplicates through AddNCodeID.
            List<string> lstClassIDs = new List<string>() { "2068", "1025", "1009" };
            List<string> lstItemIDs = new List<string>();
            string sID;

            // Each named table and column must exist in the data sets, because the loops index
            // them directly by name.
            foreach (DataRow dr in dsBDBOM.Tables["MMBOMDoorHeader"].Rows)
            {
                AddNCodeID(lstItemIDs, dr, "ItemNCodeID");
                AddNCodeID(lstItemIDs, dr, "RouteNCodeID");
            }

            foreach (DataRow dr in dsBDBOM.Tables["MMBOMDoorDetail"].Rows)
            {
                AddNCodeID(lstItemIDs, dr, "ChildItemNCodeID");
                AddNCodeID(lstItemIDs, dr, "BOMDoorStructID");
                AddNCodeID(lstItemIDs, dr, "MeterialSeriesNCodeID");
            }

            foreach (DataRow dr in dsBDBOM.Tables["MMBOMDoorParmValueLimit"].Rows)
            {
                AddNCodeID(lstItemIDs, dr, "NCodeItemID");
            }

            // Parameter rows add their class ID if it is not null or blank. Two specific class IDs
            // also add extra codes to bomNCode.
            foreach (DataRow dr in dsBDBOM.Tables["MMBOMDoorParm"].Rows)
            {
                if (dr["NCodeClassID"] == DBNull.Value)
                    continue;

                string sClassID = dr["NCodeClassID"].ToString().Trim();
                if (sClassID == "")
                    continue;

                if (!lstClassIDs.Contains(sClassID))
                    lstClassIDs.Add(sClassID);

                if (sClassID == "2061")
                    bomNCode += ",1";

                if (sClassID == "2067")
                    bomNCode += ",3";
            }

            foreach (DataRow dr in dsWP.Tables["WPFactorySeries"].Rows)
            {
                AddNCodeID(lstItemIDs, dr, "DefaultGlassNCodeID");
            }

            foreach (DataRow dr in dsWP.Tables["WPFactorySeriesMaterial"].Rows)
            {
                AddNCodeID(lstItemIDs, dr, "ChildItemNCodeID");
            }

            foreach (DataRow dr in dsBDBOM.Tables["PTWorkProcedure"].Rows)
            {
                sID = dr["WorkProcedureNCodeID"].ToString().Trim();
                if (!lstItemIDs.Contains(sID))
                    lstItemIDs.Add(sID);
            }

            foreach (DataRow dr in dsWP.Tables["WPFactorySeriesBindDetail"].Rows)
            {
                AddNCodeID(lstItemIDs, dr, "BOMDoorStructNCodeID");
                AddNCodeID(lstItemIDs, dr, "ChildItemNCodeID");
            }

            foreach (DataRow dr in dsWP.Tables["WPFactorySeriesStructDetail"].Rows)
            {
                AddNCodeID(lstItemIDs, dr, "BOMDoorStructNCodeID");
                AddNCodeID(lstItemIDs, dr, "ChildItemNCodeID");
            }

            // The item and class strings are built at this point because the class query below
            // needs the full class list.
            sNCodeItemIDs = JoinIDs(lstItemIDs);
            sNCodeClassIDs = JoinIDs(lstClassIDs);

            //按物料分类获取物料
            foreach (DataRow dr in BDFormulaCommonHelper.getBDNCodeByNCodeClassID(sNCodeClassIDs).Rows)
            {
                // Items found by class are added to both the list and the output string, so the
                // two stay in step without joining again.
                sID = dr["NCodeItemID"].ToString().Trim();
                if (lstItemIDs.Contains(sID))
                    continue;

                lstItemIDs.Add(sID);
                AppendID(ref sNCodeItemIDs, sID);
            }

            //子物料
            AddChildNCodeIDs(ref lstItemIDs, BDFormulaCommonHelper.getChildNCodeItemID(sNCodeItemIDs));

            sNCodeItemIDs = JoinIDs(lstItemIDs);

            //物料属性、材料系列
            foreach (DataRow dr in BDFormulaCommonHelper.getMMItemBase(sNCodeItemIDs, bomNCode).Rows)
            {
                sID = dr["NCodeItemID"].ToString().Trim();
                if (!lstItemIDs.Contains(sID))
                {
                    lstItemIDs.Add(sID);
                    AppendID(ref sNCodeItemIDs, sID);
                }

                sID = AddNCodeID(lstItemIDs, dr, "ItemPropertyNCodeID01");
                if (sID != null)
                    AppendID(ref sNCodeItemIDs, sID);

                sID = AddNCodeID(lstItemIDs, dr, "MeterialSeriesNCodeID");
                if (sID != null)
                    AppendID(ref sNCodeItemIDs, sID);
            }

            //上级物料
            AddParentNCodeIDs(ref lstItemIDs, BDFormulaCommonHelper.getBDNCodeParentNCodeItemID(sNCodeItemIDs));

            sNCodeItemIDs = JoinIDs(lstItemIDs);
        }

        /// <summary>
        /// 递归添加上级物料
        /// </summary>
        private void AddParentNCodeIDs(ref List<string> lstItemIDs, DataTable dtParent)
        {
            string sIDs = "";

            // Only parents that are non-null, non-blank and not already listed are added. These
            // new IDs alone are queried next, so the recursion ends once a level finds nothing
            // new. For example, with A under B and B under C, the calls find B, then C, then stop.
            foreach (DataRow dr in dtParent.Rows)
            {
                if (dr["ParentNCodeItemID"] == DBNull.Value)
                    continue;

                string sID = dr["ParentNCodeItemID"].ToString().Trim();
                if (sID == "" || lstItemIDs.Contains(sID))
                    continue;

                AppendID(ref sIDs, sID);
                lstItemIDs.Add(sID);
            }

            if (sIDs != "")
            {
                AddParentNCodeIDs(ref lstItemIDs, BDFormulaCommonHelper.getBDNCodeParentNCodeItemID(sIDs));
            }
        }

        /// <summary>
        /// 递归添加子物料
        /// </summary>
        private void AddChildNCodeIDs(ref List<string> lstItemIDs, DataTable dtChild)
        {
            string sIDs = "";

            // Both the MS and MB child columns are followed, and only IDs seen for the first time
            // are queried at the next level. Duplicates stop the loop in the same way as in
            // AddParentNCodeIDs.
            foreach (DataRow dr in dtChild.Rows)
            {
                string sID = AddNCodeID(lstItemIDs, dr, "MSItemNCodeID");
                if (sID != null)
                    AppendID(ref sIDs, sID);

                sID = AddNCodeID(lstItemIDs, dr, "MBItemNCodeID");
                if (sID != null)
                    AppendID(ref sIDs, sID);
            }

            if (sIDs != "")
            {
                AddChildNCodeIDs(ref lstItemIDs, BDFormulaCommonHelper.getChildNCodeItemID(sIDs));
            }
        }

        /// <summary>
        /// 添加不重复的非空ID，返回新添加的ID
        /// </summary>
        private static string AddNCodeID(List<string> lstIDs, DataRow dr, string sColumnName)
        {
            // Returns null for a null, blank or already listed value, so callers append to their
            // string only when the ID is really new.
            if (dr[sColumnName] == DBNull.Value)
                return null;

            string sID = dr[sColumnName].ToString().Trim();
            if (sID == "" || lstIDs.Contains(sID))
                return null;

            lstIDs.Add(sID);
            return sID;
        }

        private static void AppendID(ref string sIDs, string sID)
        {
            // A comma is added only between items. For example, "" plus "5" gives "5", and "5"
            // plus "9" gives "5,9".
            if (sIDs != "")
                sIDs += ",";
            sIDs += sID;
        }

        private static string JoinIDs(List<string> lstIDs)
        {
            // Joining an empty list gives an empty string.
            string sIDs = "";
            foreach (string s in lstIDs)
            {
                AppendID(ref sIDs, s);
            }
            return sIDs;
        }

        /// <summary>
        /// 获取型材厂已有物料
        /// </summary>
        private DataTable GetFactoryNCodes()
        {
            int ProviderError = 0;
            enDataProxyError DataProxyError = enDataProxyError.NormalError;
            string ExceptionMsg = ""; int ExceptionNO = 0;

            // The factory ID goes through Convert.ToInt64 before it is put into the SQL, so only a
            // number is placed in the text. Each returned row is an existing code with its class
            // name.
            string sql = @"
select nc.OriginalKeyID, nc.FactoryID, nc.NCodeName, nc.NCodeClassID, c.NCodeClassName
from BDNCode nc
inner join BDNCodeClass c on c.NCodeClassID = nc.NCodeClassID
where FactoryID = " + Convert.ToInt64(this.txtFactoryID.SelectedID).ToString();

            DataView ret = ZalveZa.Data.WSSynCaller.DirectQuery(sql, "", ref ProviderError, ref DataProxyError, ref ExceptionMsg, ref ExceptionNO);

            WinFunction.ParseDBReturn(ProviderError, DataProxyError, ExceptionMsg);

            // The caller receives the view's underlying table and judges only by its row count
            // whether to show the comparison dialog.
            return ret.Table;
        }
        #endregion

    }
}
