/*
 * Builds a checkable tree of factory series from two query results, lets the user check entries,
 * and on submit turns the checked nodes into a comma-separated ID string the caller reads after
 * the page closes. OnLoad wires the tree and button handlers and then builds the tree, so the
 * tree-dependent properties are usable only after loading. The AfterCheck handler keeps
 * mlstCheckedNodes in step with what is checked, and the submit handler reads only that list.
 * Selecting a node whose row has an ItemNCodeID column raises TSSelectedFactorySeriesChanged for
 * listeners.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BD.SLDoorGlass.Args;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;


namespace ZalveZa.BD.SLDoorGlass.SLParam
{
    public partial class frmFactorySeriesSelect : ZalveZa.UIBase.UIPageBase
    {

        private System.Windows.Forms.TreeNode mtnCurrent=null; //临时
        /// <summary>
        /// Nodes in the order they were checked, without duplicates; the AfterCheck handler adds
        /// and removes entries, and submit reads it.
        /// </summary>
        private List<System.Windows.Forms.TreeNode> mlstCheckedNodes=null; //选中的节点
        private string mstrReturnFactSersID;

        /// <summary>
        /// 厂家系列选择事件
        /// </summary>
        public event TSSelectedFactorySeriesHandler TSSelectedFactorySeriesChanged = null;
        public bool mbIsHasChildren = false;
        public frmFactorySeriesSelect()
        {
            mlstCheckedNodes = new List<System.Windows.Forms.TreeNode>();
            ZalveZa.StyleResource.StyleManager.Instance.OperateStyleObject(this);
            InitializeComponent();
            // Moves the fill-docked tree to the front of the z-order after the designer has added
            // the controls.
            this.tvFactorySeries.BringToFront();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Handlers are attached before the tree is built, so the root selection made at the
            // end of TSBuildTreeView already reaches AfterSelect, which ignores it because the
            // root has no Tag.
            this.tvFactorySeries.AfterSelect += new TreeViewEventHandler(tvFactorySeries_AfterSelect);
            this.tvFactorySeries.AfterCheck += new TreeViewEventHandler(tvFactorySeries_AfterCheck);
            this.btnSubmit.Click += new EventHandler(btnSubmit_Click);
            this.btnCancel.Click += new EventHandler(btnCancel_Click);
            TSBuildTreeView();
            this.tvFactorySeries.HideSelection = false;
        }
        public override void PreShowPage()
        {
            base.PreShowPage();
            ZalveZa.BaseType.UIReadyEventArgs args = new ZalveZa.BaseType.UIReadyEventArgs();
            this.OnPageReady(args);
        }
        /// <summary>
        /// 树形图展示选框
        /// </summary>
        public bool CheckBoxes
        {
            get { return tvFactorySeries.CheckBoxes; }
            set { this.tvFactorySeries.CheckBoxes = value; }
        }

        /// <summary>
        /// 获取选择
        /// </summary>
        public List<long> LstSelectFactorySeries
        {
            get
            {
                List<long> lstReturn = new List<long>();
                // Nodes[0] is the root created by TSBuildTreeView; reading this before the tree is
                // built throws because the collection is empty.
                WideBuildListSeries(tvFactorySeries.Nodes[0], ref lstReturn);
                return lstReturn;
            }
        }

        /// <summary>
        ///  设置默认选中厂家
        /// </summary>
        public long DefaultSelectFactorySeries
        {
            set
            {
                // Each matching node whose Checked is set here raises AfterCheck, so a default ID
                // also lands in mlstCheckedNodes and counts for submit.
                DefaultSettingSeries((TreeNode)this.tvFactorySeries.Nodes[0], value);
            }
        }

        /// <summary>
        /// Recurses depth-first and collects IDs only from leaves, meaning nodes without children;
        /// a checked parent node adds nothing. The leaf's Tag row may come from either query, so
        /// both must carry FactorySeriesID.
        /// </summary>
        private void WideBuildListSeries(System.Windows.Forms.TreeNode tnItem, ref List<long> lstReturn)
        {
            long lSeriresID = 0;
            if (tnItem.Nodes.Count > 0)
            {
                foreach (TreeNode tnFirstItem in tnItem.Nodes)
                {
                    WideBuildListSeries(tnFirstItem, ref lstReturn);
                }
            }
            else if (tnItem.Tag != null && tnItem.Checked == true)
            {
                lSeriresID = Convert.ToInt64(((tnItem.Tag as System.Data.DataRow)["FactorySeriesID"]));
                lstReturn.Add(lSeriresID);
            }
        }

        /// <summary>
        /// Checks every leaf whose FactorySeriesID equals the given ID; parent nodes are never
        /// checked, and leaves that do not match keep their current state.
        /// </summary>
        private void DefaultSettingSeries(System.Windows.Forms.TreeNode tnItem, long lSeriesID)
        {
            long lTiemTreeID = 0;
            if (tnItem.Nodes.Count > 0)
            {
                foreach (TreeNode tnFirstItem in tnItem.Nodes)
                {
                    DefaultSettingSeries(tnFirstItem, lSeriesID);
                }
            }
            else if (tnItem.Tag != null)
            {
                lTiemTreeID = Convert.ToInt64(((tnItem.Tag as System.Data.DataRow)["FactorySeriesID"]));
                if (lSeriesID == lTiemTreeID)
                {
                    tnItem.Checked = true;
                }
            }
        }

        #region 成员
        /// <summary>
        /// Comma-joined BOMDoorHeaderID values set by submit, for example "5,9" for two checked
        /// nodes with headers 5 and 9; it stays null until a submit collects at least one value.
        /// </summary>
        public string strReturnFactSersID
        {
            get { return this.mstrReturnFactSersID; }
        }
        #endregion



        #region 方法
        public void TSBuildTreeView()
        {
            this.tvFactorySeries.Nodes.Clear();
            DataView dtvFactorySeries = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1102100, "");
            DataView dtvSeriesDetail = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1001600, "FactorySeriesID is not null");
            // The sort puts rows with a null parent first, then the remaining rows by ascending
            // parent ID, so most parents are created before their children.
            dtvFactorySeries.Sort = "ParentFactorySeriesID asc,FactorySeriesIsLeaf asc,FactorySeriesID asc";
            TreeNode tnItem = null;
            Dictionary<long, TreeNode> dictItems = new Dictionary<long, TreeNode>();
            TreeNode tnRoot = new TreeNode("厂家型材系列");
            // Key 0 stands for the root, so rows with a null parent become its direct children; a
            // series whose own ID is 0 would make the later Add throw.
            dictItems.Add(0, tnRoot);

            foreach (DataRowView drvTeem in dtvFactorySeries)
            {
                //唯一编码
                long lItemID = Convert.ToInt64(drvTeem["FactorySeriesID"]);
                //父节点编码
                long lSuperiorID = (long)((drvTeem["ParentFactorySeriesID"] == System.DBNull.Value) ? 0L : Convert.ToInt64(drvTeem["ParentFactorySeriesID"]));
                //名称
                string strText = drvTeem["FactorySeriesName"].ToString().TrimEnd(new char[0]);
                // A row is kept only if an earlier row in the sort order has already created its
                // parent; otherwise the row is dropped, and so are its descendants, since their
                // parent never enters the dictionary.
                if (!dictItems.ContainsKey(lSuperiorID))
                {
                    continue;
                }
                //创建节点
                tnItem = new TreeNode();
                tnItem.Text = strText;
                // The Tag prefers the first matching row from the second query and falls back to
                // the series row; the AfterSelect and submit handlers decide what to do by which
                // columns that row's table has.
                dtvSeriesDetail.RowFilter = "FactorySeriesID=" + lItemID;
                if (dtvSeriesDetail.Count > 0)
                {
                    tnItem.Tag = dtvSeriesDetail[0].Row;
                }
                else
                {
                    tnItem.Tag = drvTeem.Row;
                }
                tnItem.SelectedImageIndex = 1;
                tnItem.ImageIndex = 3;

                //添加节点
                dictItems[lSuperiorID].Nodes.Add(tnItem);
                // Throws ArgumentException if FactorySeriesID repeats; this method has no catch of
                // its own.
                dictItems.Add(lItemID, tnItem);
                // A node takes image 1 once it gains a child, while childless nodes keep image 3.
                dictItems[lSuperiorID].ImageIndex = 1;
                dictItems[lSuperiorID].SelectedImageIndex = 1;
            }
            this.tvFactorySeries.Nodes.Add(tnRoot);
            this.tvFactorySeries.ExpandAll();
            this.tvFactorySeries.SelectedNode = tnRoot;
        }

        #region 事件
        void tvFactorySeries_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (e.Node.Checked == true)
                {
                    this.mtnCurrent = e.Node;
                    if (!this.mlstCheckedNodes.Contains(e.Node))
                    {
                        this.mlstCheckedNodes.Add(e.Node);
                    }

                    // Detached during the loop so that unchecking other nodes does not re-enter
                    // this handler; the loop only visits top-level nodes, so with a single root
                    // only the root is unchecked.
                    this.tvFactorySeries.AfterCheck -= new TreeViewEventHandler(tvFactorySeries_AfterCheck);
                    foreach (TreeNode tnItem in this.tvFactorySeries.Nodes)
                    {
                        if (tnItem == e.Node)
                        {
                            continue;
                        }
                        tnItem.Checked = false;
                    }
                    this.tvFactorySeries.SelectedNode = e.Node;
                    this.tvFactorySeries.AfterCheck += new TreeViewEventHandler(tvFactorySeries_AfterCheck);
                }
                else
                {
                    if (this.mlstCheckedNodes.Contains(e.Node))
                    {
                        this.mlstCheckedNodes.Remove(e.Node);
                    }
                    this.mtnCurrent = null;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void tvFactorySeries_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                TreeNode tnItem = (TreeNode)e.Node;
                if (tnItem.Tag == null)
                {
                    return;
                }
                System.Data.DataRow drItem = tnItem.Tag as DataRow;
                // Rows without an ItemNCodeID column, for example the plain series rows, raise no
                // event.
                if (!drItem.Table.Columns.Contains("ItemNCodeID"))
                {
                    return;
                }

                long lFactorySeriesID;
                string strFactorySeriesName;

                lFactorySeriesID = Convert.ToInt64(drItem["FactorySeriesID"]);
                strFactorySeriesName = (string)(drItem["FactorySeriesName"].ToString()).TrimEnd(new char[0]);
                if (this.TSSelectedFactorySeriesChanged != null)
                {
                    TSSelectedFactorySeriesArgs tsArgs = new TSSelectedFactorySeriesArgs(
                        lFactorySeriesID, strFactorySeriesName, true, drItem);

                    this.TSSelectedFactorySeriesChanged(this, tsArgs);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing here leaves strReturnFactSersID unchanged, so it keeps the value from an
                // earlier submit, or null if there was none.
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {

                // The count covers every checked node, parents included, even though only rows
                // with BOMDoorHeaderID contribute below.
                if (this.mlstCheckedNodes.Count < 1)
                {
                    WinFunction.ShowNormalMessage(@"请勾选需要批量维护的系列！");
                    return;
                }
                else
                {
                     // Reset so that a repeated submit does not append to the previous result.
                     mstrReturnFactSersID = "";
                    foreach (TreeNode tnItem in this.mlstCheckedNodes)
                    {
                        DataRow drItem; ;
                        if (tnItem.Tag is DataRow)
                        {
                            drItem = tnItem.Tag as DataRow;
                            // Nodes whose row has no BOMDoorHeaderID column are skipped without a
                            // message.
                            if (!drItem.Table.Columns.Contains("BOMDoorHeaderID"))
                            {
                                continue;
                            }
                            mstrReturnFactSersID += drItem["BOMDoorHeaderID"].ToString() + ",";
                        }
                    }

                 // If no checked node yielded a header ID, the page stays open and shows no
                 // message.
                 if( !string.IsNullOrEmpty(mstrReturnFactSersID))
                 {
                     mstrReturnFactSersID = mstrReturnFactSersID.TrimEnd(',');
                     this.Close();
                 }

                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion
        #endregion
    }
}
