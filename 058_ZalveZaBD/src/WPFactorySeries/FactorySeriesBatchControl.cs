/*
 * Shows a check-box tree of door structure series, their nested series levels and the factory
 * series under them, beside a right-hand panel. That panel holds either an edit list page or a
 * query page, chosen by the ShowType parameter. The constructor builds the tree from three
 * database queries and then creates the right panel. In query mode it keeps the query object, so
 * each check event pushes the comma-joined checked factory series IDs into it and reruns the
 * query. Checking cascades down to all children and up to every ancestor, while unchecking clears
 * an ancestor only when none of its children stay checked. Callers read the BOM door header IDs of
 * checked factory series nodes through SelectBOMDoorHeaderIDs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.BD;
using ZalveZa.BD.Presentation;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.UIBase;

namespace ZalveZa.BD.WPFactorySeries
{
    public partial class FactorySeriesBatchControl : UIPageBase
    {
        /// <summary>
        /// Page parameters from the caller. PageTitle is optional, ShowType is read
        /// unconditionally, and IsAdd is read only in edit mode.
        /// </summary>
        private StringDict m_PageParms;
        /// <summary>
        /// Used as a set of checked factory series IDs. Key and value are the same trimmed ID
        /// string, so the values joined with commas form the query filter.
        /// </summary>
        private Dictionary<string, string> m_ParentNodeIDs = new Dictionary<string, string>();
        /// <summary>
        /// Maps each factory series ID to its tree node and is recreated on every TSBuildTreeView
        /// call.
        /// </summary>
        private Dictionary<long, TreeNode> m_ListNodeDict;

        private System.ComponentModel.IContainer components;
        private Panel pnlTv;
        private Splitter splitter1;
        private TreeView tvFactorySeries;
        private Panel pnlMain;

        #region 构造函数
        public FactorySeriesBatchControl(StringDict pageParms)
        {
            InitializeComponent();

            m_PageParms = pageParms;

            this.tvFactorySeries.HideSelection = false;
            tvFactorySeries.CheckBoxes = true;
            // The order of the images fixes the indices the nodes use: 0 for the root, 1 for door
            // series and level nodes, and 2 for factory series nodes.
            tvFactorySeries.ImageList = new ImageList();
            tvFactorySeries.ImageList.ImageSize = ZalveZa.Styles.Sheet.Images.TVCodeTop.Size;
            tvFactorySeries.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeTop); //ImageIndex = 0,SelectedImageIndex = 0
            tvFactorySeries.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeItem); //ImageIndex = 1,SelectedImageIndex = 1
            tvFactorySeries.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeChild); //ImageIndex = 2,SelectedImageIndex = 2

            #region 构造UI

            // The tree is built before the right panel, so both exist before the check handler is
            // attached below.
            TSBuildTreeView();

            g_CreateFormContainer();

            if (m_PageParms.ContainsKey("PageTitle"))
            {
                this.PageTitle = m_PageParms["PageTitle"];
            }
            else
            {
                this.PageTitle = "";
            }

            this.tvFactorySeries.AfterCheck += new TreeViewEventHandler(tvFactorySeries_AfterCheck);

            #endregion
        }
        #endregion 构造函数

        #region 构建查询控件
        private void g_CreateFormContainer()
        {
            // Placeholder only; both branches replace it with the requested page.
            Control ctrl = new Control();

            // ShowType "0" selects the edit list page and any other value selects the query page.
            // Only the query branch sets m_PerformQuery, so check changes rerun a query only in
            // that mode.
            if (this.m_PageParms["ShowType"] == "0")
            {
                #region 构建编辑列表视图
                object page = RequestPage.GetPageByURLParams(new string[] 
                { 
                    "31042", 
                    "_BizObjID", 
                    "20006",
                    "IsAdd",
                    this.m_PageParms["IsAdd"]
                });
                ((IPageApp)page).PreShowPage();
                BDBOMDoorParm4BatchControl doorParm = page as BDBOMDoorParm4BatchControl;
                doorParm.ParentControl = this;
                ctrl = doorParm;
                #endregion
            }
            else
            {
                //控件查询条件
                object page = RequestPage.GetPageByURLParams(new string[] 
                { 
                    "31043", 
                    "_BizObjID", 
                    "20010" 
                });
                ((IPageApp)page).PreShowPage();
                BatchEditSNFormula4FactorySeries_q m_BCSFormula_q = page as BatchEditSNFormula4FactorySeries_q;
                // Keeps the query presentation object, into which the AfterCheck handler writes
                // FactorySeriesIDs before calling PerformQuery.
                this.m_PerformQuery = m_BCSFormula_q.QueryPresentation as BatchEditSNFormula4FactorySeries_Query;
                ctrl = page as Control;
            }

            // Fill docking makes the page take the whole area to the right of the splitter.
            ctrl.Dock = DockStyle.Fill;
            this.pnlMain.Controls.Add(ctrl);
        }
        #endregion

        #region 构建tvFactorySeries树视图

        /// <summary>
        /// 方法: 构造树视图
        /// 门体系列 -> 系列层次 -> 型材系列
        /// </summary>
        public void TSBuildTreeView()
        {
            #region 查询数据

            // Clearing first allows the tree to be rebuilt by calling this method again; the local
            // lookup dictionaries are also recreated on each call.
            tvFactorySeries.Nodes.Clear();

            DataView dvDoorStructSeries = this.DoorStructSeriesTable();
            DataView dvFactorySeriesLevel = this.FactorySeriesLevelTable();
            DataView dataView = this.FactorySeriesTable();

            // The sort only affects the order in which factory series nodes are added under their
            // parents. Door series and level nodes keep the order of their queries.
            dataView.Sort = "FactorySeriesName asc";//按名称排序

            //门体系列树节点信息Dict
            Dictionary<long, TreeNode> dictTreeNode = new Dictionary<long, TreeNode>();
            //系列层次树节点信息Dict
            Dictionary<long, TreeNode> dictLevelTreeNode = new Dictionary<long, TreeNode>(0);
            //id表  记录每个系列层次所属的门体系列id
            Dictionary<long, long> idTable = new Dictionary<long, long>(0);
            //型材系列树节点信息Dict
            this.m_ListNodeDict = new Dictionary<long, TreeNode>(0);

            //系列总节点
            TreeNode tnFactorySeriesTop = new TreeNode("型材系列");//型材系列根节点
            tnFactorySeriesTop.SelectedImageIndex = 0;
            tnFactorySeriesTop.ImageIndex = 0;

            #endregion

            #region 门体系列节点
            // Door series nodes go directly under the root and are indexed by ID so that levels
            // and factory series can find their parent. A repeated DoorStructSeriesID would make
            // Add throw.
            foreach (DataRowView drv in dvDoorStructSeries)
            {
                long nDoorStructSeriesID = Convert.ToInt64(drv["DoorStructSeriesID"]);
                string nodeText = drv["DoorStructSeriesName"].ToString().TrimEnd() + "系列";

                TreeNode treeNode = new TreeNode();
                treeNode.Text = nodeText;
                treeNode.Tag = drv.Row;
                treeNode.SelectedImageIndex = 1;
                treeNode.ImageIndex = 1;
                tnFactorySeriesTop.Nodes.Add(treeNode);
                dictTreeNode.Add(nDoorStructSeriesID, treeNode);
            }
            #endregion

            #region 系列层次节点
            DataTable dtFactorySeriesLevel = dvFactorySeriesLevel.Table;
            // IsAdded is a helper column that marks levels already placed by AddChildNode. It
            // stays null for any level the recursion never reaches.
            if (!dtFactorySeriesLevel.Columns.Contains("IsAdded"))
                dtFactorySeriesLevel.Columns.Add("IsAdded", typeof(bool));

            // Each door series starts the recursion with parent level 0, which matches levels
            // whose ParentLevelID is null or 0.
            foreach (long item in dictTreeNode.Keys)
            {
                AddChildNode(dictTreeNode[item], item, 0, ref dtFactorySeriesLevel, ref dictLevelTreeNode, ref idTable);
            }

            //未挂到父层次下的层次，直接挂在所属门体系列下
            DataRow[] tmpDataRows = dtFactorySeriesLevel.Select("IsAdded is null");
            // Unreached levels are placed flat under their own door series, and those whose door
            // series was not loaded are skipped. For example, level 9 with DoorStructSeriesID 2
            // and ParentLevelID 50, where level 50 belongs to series 4, ends up directly under
            // series 2. A level whose parent was itself unreached also lands here, rather than
            // under that parent.
            for (int i = 0; i < tmpDataRows.Length; i++)
            {
                DataRow row = tmpDataRows[i];
                long id = Convert.ToInt64(row["FactorySeriesLevelID"]);
                long nDoorStructSeriesID = Convert.ToInt64(row["DoorStructSeriesID"]);
                string s3 = row["FactorySeriesLevelName"].ToString();
                if (!dictTreeNode.ContainsKey(nDoorStructSeriesID))
                    continue;

                TreeNode newNode = new TreeNode();
                newNode.Text = s3;
                newNode.Tag = row;
                newNode.SelectedImageIndex = 1;
                newNode.ImageIndex = 1;
                dictTreeNode[nDoorStructSeriesID].Nodes.Add(newNode);
                dictLevelTreeNode.Add(id, newNode);
                idTable.Add(id, nDoorStructSeriesID);
            }
            #endregion

            #region 型材系列节点
            foreach (DataRowView drv in dataView)
            {
                long factorySeriesID = Convert.ToInt64(drv["FactorySeriesID"]);
                // A null level ID becomes 0, which sends the factory series straight to the door
                // series branch below.
                long factorySeriesLevelID = drv["FactorySeriesLevelID"] == DBNull.Value ? 0 : Convert.ToInt64(drv["FactorySeriesLevelID"]);
                long factorySeriesDoorStructSeriesID = Convert.ToInt64(drv["DoorStructSeriesID"]);
                string nodeText = drv["FactorySeriesName"].ToString().TrimEnd();

                // PostInUse "1" takes precedence: a row with both PostInUse "1" and ApproveStatus
                // "2" shows only the (使用) suffix.
                if (drv["PostInUse"].ToString() == "1")
                    nodeText += string.Format("({0})", "使用");
                else if (drv["ApproveStatus"].ToString() == "2")
                    nodeText += string.Format("({0})", "审核");

                //所属层次属于同一门体系列时，挂在层次下
                if (factorySeriesLevelID != 0
                    && dictLevelTreeNode.ContainsKey(factorySeriesLevelID)
                    && idTable[factorySeriesLevelID] == factorySeriesDoorStructSeriesID)
                {
                    // The idTable check on the condition above ensures a factory series is never
                    // placed under a level of another door series. In that case it falls through
                    // to its own door series.
                    TreeNode levelChildNode = new TreeNode();
                    levelChildNode.Text = nodeText;
                    levelChildNode.Tag = drv.Row;
                    levelChildNode.SelectedImageIndex = 2;
                    levelChildNode.ImageIndex = 2;
                    dictLevelTreeNode[factorySeriesLevelID].Nodes.Add(levelChildNode);
                    // Add throws if the same FactorySeriesID appears in two rows of the view. With
                    // the left joins of the 客户端 and 工控机 query, a series matched by several items
                    // or headers returns several rows.
                    m_ListNodeDict.Add(factorySeriesID, levelChildNode);
                    continue;
                }

                //否则挂在门体系列下
                if (dictTreeNode.ContainsKey(factorySeriesDoorStructSeriesID))
                {
                    // A factory series whose door series was not loaded gets no node and is left
                    // out of the tree.
                    TreeNode treeNode = new TreeNode();
                    treeNode.Text = nodeText;
                    treeNode.Tag = drv.Row;
                    treeNode.SelectedImageIndex = 2;
                    treeNode.ImageIndex = 2;
                    dictTreeNode[factorySeriesDoorStructSeriesID].Nodes.Add(treeNode);
                    m_ListNodeDict.Add(factorySeriesID, treeNode);
                }
            }
            #endregion

            // The root is attached only after all its descendants are built, and ExpandAll then
            // opens every level.
            tvFactorySeries.Nodes.Add(tnFactorySeriesTop);
            tvFactorySeries.ExpandAll();
        }

        /// <summary>
        /// 递归添加系列层次子节点
        /// </summary>
        private void AddChildNode(TreeNode parentTreeNode, long doorStructSeriesID, long parentFactorySeriesLevelID, ref DataTable dataTable, 
            ref Dictionary<long, TreeNode> dictTreeNode, ref Dictionary<long, long> idTable)
        {
            // At the top level, isnull treats a null ParentLevelID the same as 0. Deeper levels
            // must match the exact parent level ID.
            string strFilter;

            if (parentFactorySeriesLevelID == 0)
                strFilter = string.Format("DoorStructSeriesID = {0} and isnull(ParentLevelID, 0) = 0", doorStructSeriesID);
            else
                strFilter = string.Format("DoorStructSeriesID = {0} and ParentLevelID = {1}", doorStructSeriesID, parentFactorySeriesLevelID);

            DataRow[] childDataRows = dataTable.Select(strFilter);

            // Each child is attached, indexed, recorded with its door series in idTable and marked
            // IsAdded, then its own children are added depth first. Levels whose ParentLevelID
            // chain loops back on itself are never reached from the top, so the later IsAdded pass
            // places them.
            for (int i = 0; i < childDataRows.Length; i++)
            {
                DataRow childDataRow = childDataRows[i];
                long childFactorySeriesLevelID = Convert.ToInt64(childDataRow["FactorySeriesLevelID"]);

                TreeNode childTreeNode = new TreeNode();
                childTreeNode.Text = childDataRow["FactorySeriesLevelName"].ToString();
                childTreeNode.Tag = childDataRow;
                childTreeNode.SelectedImageIndex = 1;
                childTreeNode.ImageIndex = 1;
                parentTreeNode.Nodes.Add(childTreeNode);
                dictTreeNode.Add(childFactorySeriesLevelID, childTreeNode);
                idTable.Add(childFactorySeriesLevelID, doorStructSeriesID);

                childDataRow["IsAdded"] = true;

                AddChildNode(childTreeNode, doorStructSeriesID, childFactorySeriesLevelID, ref dataTable, ref dictTreeNode, ref idTable);
            }

            // AcceptChanges runs at every recursion depth and commits the IsAdded marks. The later
            // Select on IsAdded still sees the committed values.
            dataTable.AcceptChanges();
        }
        #endregion

        #region 节点选中与上下级联动
        /// <summary>
        /// 节点选中后：向下级联子节点，向上级联父节点，并刷新查询
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o">节点选定状态</param>
        private void tvFactorySeries_AfterCheck(object e, TreeViewEventArgs o)
        {
            try
            {
                // Detaching the handler stops the Checked assignments below from raising
                // AfterCheck again and recursing. The finally block reattaches it even when an
                // error occurs.
                tvFactorySeries.AfterCheck -= new System.Windows.Forms.TreeViewEventHandler(this.tvFactorySeries_AfterCheck);

                TreeNode tn = (TreeNode)o.Node; //被选节点

                // A node with children passes its state to all descendants, while a leaf only
                // updates the ID set. Door series or level nodes without children also reach
                // UpdateFilter, which ignores them because their rows lack FactorySeriesName.
                if (tn.Nodes != null && tn.Nodes.Count > 0)
                {
                    UpdateTreeView(tn, tn.Checked);
                }
                else
                    UpdateFilter(tn);     //归整系列节点

                // Checking any node checks every ancestor up to the root, without touching their
                // other children.
                if (tn.Checked)
                {
                    while (tn.Parent != null)
                    {   //级联上级为选中状态
                        tn = (TreeNode)tn.Parent;
                        tn.Checked = true;
                    }
                }
                else
                {
                    //同级全部未选中时，级联上级为未选中状态
                    while (tn.Parent != null)
                    {
                        // At each step up, the parent is unchecked only when none of its children,
                        // the current node included, is checked; the walk stops at the first
                        // parent that still has a checked child. For example, unchecking the last
                        // checked factory series under a level unchecks the level. It then
                        // unchecks the door series if nothing else under that series is checked.
                        bool bAllUnchecked = true;
                        foreach (TreeNode sibling in tn.Parent.Nodes)
                        {
                            if (sibling.Checked)
                            {
                                bAllUnchecked = false;
                                break;
                            }
                        }

                        tn = (TreeNode)tn.Parent;
                        if (!bAllUnchecked)
                            break;
                        tn.Checked = false;
                    }
                }
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
            finally
            {
                tvFactorySeries.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvFactorySeries_AfterCheck);
                // Runs after every check event, even after an error. m_PerformQuery is assigned
                // only in the query branch of g_CreateFormContainer.
                if (this.m_PerformQuery != null)
                {
                    StringBuilder sb = new StringBuilder();
                    // Joins the IDs with commas in dictionary order; for example, checked IDs 12
                    // and 15 give "12,15". An empty set gives an empty string.
                    foreach (string key in this.m_ParentNodeIDs.Values)
                    {
                        if (sb.ToString() != "")
                            sb.Append(",");
                        sb.Append(key);
                    }

                    //注入参数条件
                    this.m_PerformQuery.FactorySeriesIDs = sb.ToString();
                    this.m_PerformQuery.PerformQuery();
                }
            }
        }

        #region 获取选中的系列ID集
        /// <summary>
        /// 获取选中的系列ID集
        /// </summary>
        public string SelectBOMDoorHeaderIDs
        {
            get
            {
                StringBuilder sbIDs = new StringBuilder();
                // Nodes[0] is the root that TSBuildTreeView always adds.
                SetBOMDoorHeaderIDs((TreeNode)this.tvFactorySeries.Nodes[0], ref sbIDs);
                return sbIDs.ToString();
            }
        }
        #endregion

        /// <summary>
        /// 收集选中型材系列节点的BOM表头ID
        /// </summary>
        /// <param name="e">当前节点</param>
        /// <param name="o">选中节点sb（存储）</param>
        private void SetBOMDoorHeaderIDs(TreeNode e, ref StringBuilder o)
        {
            // Only checked nodes whose row comes from the factory series view contribute,
            // recognised by its FactorySeriesName column. The walk also continues into the
            // children of unchecked nodes. The BOMDoorHeaderID column is selected only by the
            // query used for the 客户端 and 工控机 flags.
            if (e.Tag != null && e.Checked)
            {
                DataRow dataRow = e.Tag as DataRow;
                if (dataRow.Table.Columns.Contains("FactorySeriesName"))
                {
                    long nBOMDoorHeaderID = Convert.ToInt32(dataRow["BOMDoorHeaderID"]);
                    if (o.ToString() != "")
                        o.Append(",");
                    o.Append(nBOMDoorHeaderID);
                }
            }

            if (e.Nodes.Count > 0)
            {
                foreach (TreeNode item in e.Nodes)
                    SetBOMDoorHeaderIDs(item, ref o);
            }
        }

        /// <summary>
        /// 向下级联联动检查子级节点
        /// </summary>
        /// <param name="tn">选中的节点树</param>
        /// <param name="bCheck">是否选中</param>
        private void UpdateTreeView(TreeNode tn, bool bCheck)
        {
            // Depth first: a child's descendants are set before the child itself. UpdateFilter
            // then adds or removes each factory series ID as its Checked state is set.
            IEnumerator ie = tn.Nodes.GetEnumerator();
            while (ie.MoveNext())
            {
                TreeNode child = (TreeNode)ie.Current;
                if (child.Nodes != null && child.Nodes.Count > 0)
                {
                    UpdateTreeView(child, bCheck);
                }
                child.Checked = bCheck;
                UpdateFilter(child);
            }
        }

        /// <summary>
        /// 按型材系列节点的选中状态维护系列ID集
        /// </summary>
        /// <param name="e">节点</param>
        private void UpdateFilter(TreeNode e)
        {
            // Only factory series rows carry FactorySeriesName, so the tagless root and the door
            // series and level nodes return early. Adding an ID already present and removing an
            // absent one both do nothing.
            DataRow drv = e.Tag as DataRow;
            if (drv == null)
                return;
            if (!drv.Table.Columns.Contains("FactorySeriesName"))
                return;

            string sFilter = drv["FactorySeriesID"].ToString().Trim();
            if (e.Checked)
            {
                if (!this.m_ParentNodeIDs.ContainsKey(sFilter))
                {
                    this.m_ParentNodeIDs.Add(sFilter, sFilter);
                }
            }
            else
            {   //移除
                if (this.m_ParentNodeIDs.ContainsKey(sFilter))
                {
                    this.m_ParentNodeIDs.Remove(sFilter);
                }
            }
        }
        #endregion

        #region 创建查询条件表DataView
        private DataView FactorySeriesTable()
        {
            int nCount;
            CYSAREX.Data.Contants.enDataProxyError nDPErr;
            string sErrMsg;
            int nRowsAffected;

            // The ref parameters start at zero or empty and are filled by DirectQuery.
            // ParseDBReturn then handles the returned count, error code and message; the other two
            // query methods follow the same pattern.
            nCount = 0;
            nDPErr = 0;
            sErrMsg = "";
            nRowsAffected = 0;

            string strSQL = @"
select  FactorySeriesID, FactorySeriesName, DoorStructSeriesID, FactorySeriesImage, FactorySeriesLevelID,
        ApproveStatus, PostInUse, IsUseProduceSetting,IsUseProduceConnectSetting,IsUseProduceLockSetting
from    dbo.WPFactorySeries
";
            // The 客户端 and 工控机 flags use a query that also joins items and BOM door headers, skips
            // rows whose Forbidden is 1, and returns 0 for the three IsUseProduce columns. Other
            // flags read every factory series row.
            if (Settings.ClientSoftFlag == Settings.enClientSoftFlag.客户端 || Settings.ClientSoftFlag == Settings.enClientSoftFlag.工控机)
                strSQL = @"
select  fs.FactorySeriesID, fs.FactorySeriesName, fs.DoorStructSeriesID, fs.FactorySeriesImage,
        i.NCodeItemID as ItemNCodeID,bdh.BOMDoorHeaderID, fs.FactorySeriesLevelID,
        fs.ApproveStatus, fs.PostInUse, 0 as IsUseProduceSetting,0 as IsUseProduceConnectSetting,0 as IsUseProduceLockSetting
from    dbo.WPFactorySeries fs
    left join MMItemBase i on
        fs.FactorySeriesID = i.WPFactorySeriesID
    left join MMBOMDoorHeader bdh on
        i.NCodeItemID = bdh.ItemNCodeID
where (fs.Forbidden <> 1) or (fs.Forbidden is null)
";

            DataView dataView = WSSynCaller.DirectQuery(strSQL, "", ref nCount, ref nDPErr, ref sErrMsg, ref nRowsAffected);
            WinFunction.ParseDBReturn(nCount, nDPErr, sErrMsg);
            return dataView;
        }

        /// <summary>
        /// 创建DataView，包含门体系列信息
        /// </summary>
        /// <returns>门体系列dataView</returns>
        private DataView DoorStructSeriesTable()
        {
            int nCount;
            CYSAREX.Data.Contants.enDataProxyError nDPErr;
            string sErrMsg;
            int nRowsAffected;

            nCount = 0;
            nDPErr = 0;
            sErrMsg = "";
            nRowsAffected = 0;

            string strSQL;
            // The 客户端 and 工控机 flags include door series ID 3 and other flags leave it out. When it
            // is left out, its levels and factory series do not appear in the tree either.
            if (Settings.ClientSoftFlag == Settings.enClientSoftFlag.客户端 | Settings.ClientSoftFlag == Settings.enClientSoftFlag.工控机)
                strSQL = @"
select DoorStructSeriesID, DoorStructSeriesName, SeriesImage
from dbo.WPDoorStructSeries
where DoorStructSeriesID in (1,2,3,4,5,6,7)";
            else
                strSQL = @"
select DoorStructSeriesID, DoorStructSeriesName, SeriesImage
from dbo.WPDoorStructSeries
where DoorStructSeriesID in (1,2,4,5,6,7)";

            DataView dataView = WSSynCaller.DirectQuery(strSQL, "", ref nCount, ref nDPErr, ref sErrMsg, ref nRowsAffected);
            WinFunction.ParseDBReturn(nCount, nDPErr, sErrMsg);
            return dataView;
        }

        /// <summary>
        /// 创建DataView，包含系列层次信息
        /// </summary>
        /// <returns>返回的dataView层次树</returns>
        private DataView FactorySeriesLevelTable()
        {
            int nCount;
            CYSAREX.Data.Contants.enDataProxyError nDPErr;
            string sErrMsg;
            int nRowsAffected;

            nCount = 0;
            nDPErr = 0;
            sErrMsg = "";
            nRowsAffected = 0;

            // Reads the levels of all door series; levels of door series that were not loaded are
            // dropped when the tree is built.
            string strSQL = @"
select  FactorySeriesLevelID, DoorStructSeriesID, FactorySeriesLevelName, ParentLevelID
from    dbo.WPFactorySeriesLevel";

            DataView dataView = WSSynCaller.DirectQuery(strSQL, "", ref nCount, ref nDPErr, ref sErrMsg, ref nRowsAffected);
            WinFunction.ParseDBReturn(nCount, nDPErr, sErrMsg);
            return dataView;
        }
        #endregion

        #region IPageApp 成员
        /// <summary>
        /// Raises the page-ready event only after the base preparation has run.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            this.OnPageReady(e);
        }
        #endregion

        #region Dispose, IDisposable
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Docked controls are laid out in reverse order of addition. So pnlTv takes the left 200
        /// pixels first, splitter1 sits against it, and pnlMain fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTv = new System.Windows.Forms.Panel();
            this.tvFactorySeries = new System.Windows.Forms.TreeView();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlTv.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTv
            // 
            this.pnlTv.Controls.Add(this.tvFactorySeries);
            this.pnlTv.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTv.Location = new System.Drawing.Point(0, 0);
            this.pnlTv.Name = "pnlTv";
            this.pnlTv.Size = new System.Drawing.Size(200, 517);
            this.pnlTv.TabIndex = 0;
            // 
            // tvFactorySeries
            // 
            this.tvFactorySeries.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvFactorySeries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvFactorySeries.Location = new System.Drawing.Point(0, 0);
            this.tvFactorySeries.Name = "tvFactorySeries";
            this.tvFactorySeries.Size = new System.Drawing.Size(200, 517);
            this.tvFactorySeries.TabIndex = 2;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(200, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 517);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // pnlMain
            // 
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(203, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(516, 517);
            this.pnlMain.TabIndex = 3;
            // 
            // FactorySeriesBatchControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlTv);
            this.Name = "FactorySeriesBatchControl";
            this.Size = new System.Drawing.Size(719, 517);
            this.pnlTv.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
