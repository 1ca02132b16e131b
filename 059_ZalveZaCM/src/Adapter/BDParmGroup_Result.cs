/*
 * Shows door parameter groups as a tree and, when a node is chosen, asks the presentation to load
 * the parameters for that group. Init stores the page settings, the prompt settings and the
 * BDParmGroup_Query presentation. ShowResultData then builds the tree from a DataView: one node
 * per row under a fixed root, plus a second root named "AllParm". Selecting a node, or clicking
 * the node that is already current, runs UpdateTvNodeShow. That method moves the red-text and
 * gray-background highlights, records the node's row as CurrentRow, and calls
 * GetDoorParmDataSource with the group's ID and name.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using ZalveZa.IAdapter;
using ZalveZa.SLDBAction;
using ZalveZa.Helper;
using ZalveZa.Toolbar;
using ZalveZa.Negotiator;
using ZalveZa.UIBase;
using System.Drawing;
using ZalveZa.CM.Presentation;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.Styles;

namespace ZalveZa.CM.Adapter
{
    public partial class BDParmGroup_Result : IAdapterResult
    {
        // Fields this class creates here, declared in no piece (lost with the designer piece).
        private BDParmGroup_Query mPresentation;
        bool mIsPromptMode;
        protected TreeView tvData;
        /// <summary>
        /// The group node whose text is currently drawn red; UpdateTvNodeShow resets it to the
        /// tree's colour before highlighting another.
        /// </summary>
        private TreeNode mCurTreeNodeItem = null;
        /// <summary>
        /// The node that last received the gray background; the mouse-click handler compares clicks
        /// against it.
        /// </summary>
        private TreeNode mCurTvNode;
        private string mShowCaption = string.Empty;
        private DataRow mCurRow = null;
        int giIndex = 0;
        private readonly Color mNormalColor = Color.Red;
        private readonly Color mTvNodeHintColor = Color.LightGray;

        protected Color MC_clrClassFontColor = Color.Black;
        int giTvBarWidth;
        int giCheckBoxWidth;
        private ToolStripButton mtsbShowH;
        private ToolStripButton mtsbClear;

        /// <summary>
        /// The tree is supplied by the caller; the order of images added below fixes the indices
        /// ShowTree uses: 0 for the top icon, 1 for the item icon and 3 for the group icon.
        /// </summary>
        public BDParmGroup_Result(TreeView tree)
        {
            tvData = tree;

            ImageList imageListCodeType = new ImageList();
            // All four images are stored at the size of the top icon.
            imageListCodeType.ImageSize = Sheet.Images.TVCodeTop.Size;
            imageListCodeType.Images.Add(Sheet.Images.TVCodeTop);
            imageListCodeType.Images.Add(Sheet.Images.TVCodeItem);
            imageListCodeType.Images.Add(Sheet.Images.TVCodeChild);  //Grand Child
            imageListCodeType.Images.Add(Sheet.Images.TVCodeWarehouse);  //带行业图标大类
            tvData.ImageList = imageListCodeType;

            tvData.BeforeExpand += new TreeViewCancelEventHandler(TVData_BeforeExpand);
            tvData.AfterSelect += new TreeViewEventHandler(tvData_AfterSelect);
            tvData.NodeMouseClick += new TreeNodeMouseClickEventHandler(tvData_NodeMouseClick);
        }

        /// <summary>
        /// AfterSelect is not raised when the already-selected node is clicked again, so a left
        /// click on the current node re-runs UpdateTvNodeShow to reload it; AllParm never becomes
        /// mCurTvNode, so clicking it again does not pass this test.
        /// </summary>
        void tvData_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {

            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (e.Node == mCurTvNode)
                    {
                        UpdateTvNodeShow((TreeNode)e.Node);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the highlight update or the presentation call go to DealWithError
                // instead of escaping the UI event.
                WinFunction.DealWithError(ex);
            }

        }

        private void tvData_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                UpdateTvNodeShow((TreeNode)e.Node);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void TVData_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #region IAdapterListEdit Members

        public bool ValidateMultiInput(out bool bInputNotEmpty)
        {
            bInputNotEmpty = true;

            return true;
        }

        public System.Data.DataTable ReadMultiSelect()
        {
            return null;
        }
        /// <summary>
        /// A null view leaves the tree as it is; otherwise nodes are appended without clearing,
        /// e.g. a view of 3 rows adds a root with 3 group children plus the AllParm root, making 2
        /// more top-level nodes.
        /// </summary>
        private void ShowTree(DataView dvResult)
        {

            TreeNode itemtemp;
            TreeNode tempItem;

            int i = 0;
            int iTotalNum = 0;
            DataRowView dr;
            TreeNode itemHeader = null;
            if (dvResult == null)
            {

                return;
            }
            // BeginUpdate and EndUpdate stop repainting while the nodes are added.
            tvData.BeginUpdate();
            mLastPageIndexs = new List<long>(50);

            itemtemp = new TreeNode("参数组");
            itemtemp.ImageIndex = 0;
            itemtemp.SelectedImageIndex = 1;
            tvData.Nodes.Add(itemtemp);

            iTotalNum = dvResult.Count;
            for (i = 0; i < iTotalNum; i++)
            {
                dr = (DataRowView)dvResult[i];
                // The view must contain DoorParmGroupHeaderName; trailing spaces are trimmed
                // before the text is shown.
                itemHeader = new TreeNode(dr["DoorParmGroupHeaderName"].ToString().TrimEnd());
                itemHeader.ImageIndex = 3;
                itemHeader.SelectedImageIndex = 3;
                // The underlying DataRow is kept in Tag, which UpdateTvNodeShow and
                // ReadSelectedLine read back.
                itemHeader.Tag = dr.Row;
                itemHeader.ForeColor = MC_clrClassFontColor;
                itemtemp.Nodes.Add(itemHeader);
            }

            tempItem = new TreeNode("所有参数");
            tempItem.ImageIndex = 0;
            // UpdateTvNodeShow tests for the name "AllParm"; this node has no Tag.
            tempItem.Name = "AllParm";
            tvData.Nodes.Add(tempItem);
            tvData.EndUpdate();

            itemtemp.Expand();
            // The first group is selected automatically only when giIndex is positive; that
            // selection raises AfterSelect and loads the group's parameters.
            if (giIndex > 0 && itemtemp.Nodes.Count > 0)
            {
                itemtemp.Nodes[0].Expand();
                tvData.SelectedNode = itemtemp.Nodes[0];
            }
        }

      
        private void UpdateTvNodeShow(TreeNode e)
        {
            TreeNode cNode;
            string strDoorParmGroupHeaderID = "0";
            string strDoorParmGroupHeaderName = "";
            DataRow dsRow = null;
            TreeNode lastNode;

            // The red text is cleared first, so after an AllParm click no group stays red.
            if (mCurTreeNodeItem != null)
            {
                mCurTreeNodeItem.ForeColor = tvData.ForeColor;
            }

            cNode = e;
            if (cNode.Name.Equals("AllParm"))
            {
                // Sends an empty ID and name with the name "AllParm", then returns before the
                // background or mCurRow change, so CurrentRow keeps the previous group's row.
                mPresentation.GetDoorParmDataSource("", "", cNode.Name);
                return;
            }

            dsRow = (DataRow)cNode.Tag;
            // For a group node this is the node itself; for the root "参数组" it is also the root.
            lastNode = GetShowNode(e);
            mCurTreeNodeItem = lastNode;
            mCurTreeNodeItem.ForeColor = mNormalColor;

            if (mCurTvNode != null)
            {
                mCurTvNode.BackColor = tvData.BackColor;
            }
            mCurTvNode = e;
            mCurTvNode.BackColor = mTvNodeHintColor;
            // For the root "参数组" the Tag is null, so CurrentRow becomes null.
            mCurRow = (DataRow)e.Tag;

            // When the root is selected, dsRow is null and the defaults "0" and "" are sent.
            if (dsRow != null)
            {
                strDoorParmGroupHeaderID = dsRow["DoorParmGroupHeaderID"].ToString().TrimEnd();
                strDoorParmGroupHeaderName = dsRow["DoorParmGroupHeaderName"].ToString().TrimEnd();
            }
            mPresentation.GetDoorParmDataSource(strDoorParmGroupHeaderID, strDoorParmGroupHeaderName, cNode.Name);
        }

        #region 展示节点树操作
        /// <summary>
        /// Climbs until the node's parent is a root, e.g. a node two levels deep yields its parent
        /// and a root yields itself; node must not be null.
        /// </summary>
        private TreeNode GetShowNode(TreeNode node)
        {
            TreeNode rNode = node;
            while (rNode.Parent != null && rNode.Parent.Parent != null)
            {
                rNode = (TreeNode)rNode.Parent;
            }
            return rNode;
        }
        #endregion

        public void ChangeStatusByParent(string strPageStatusType)
        {
        }

        public DataRow CurrentRow
        {
            get { return mCurRow; }
        }

        /// <summary>
        /// Always -1; the current row is exposed only through CurrentRow.
        /// </summary>
        public int CurrentRowIndex
        {
            get { return -1; }
        }

        public TreeView TVData
        {
            get { return tvData; }
        }

        public void ReadMultiInput(ref DataSet dsMultiInput)
        {
        }

        /// <summary>
        /// This overload always throws; the four-argument overload further down reports success
        /// instead.
        /// </summary>
        public bool TransactReturnData(DataSet dataSet)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void BeforeRefreshResult()
        {
        }

        public void AfterRefreshResult()
        {
        }
        #region IAdapterResult Members

        public long BizObjID
        {
            get
            {
                return mBizObjID;
            }
        }

        public bool IsBillChild
        {
            get
            {
                return false;
            }
        }

        public bool IsMultiPromptMode
        {
            get
            {
                return mIsMultiPromptMode;
            }
        }

        public bool IsPromptMode
        {
            get { return mIsPromptMode; }
        }

        public bool IsShowEditColumn
        {
            get
            {
                return false;
            }
        }

        public bool IsShowViewColumn
        {
            get
            {
                return true;
            }
        }

        public BaseType.StringDict PageParms
        {
            get
            {
                return mPageParms;
            }
        }

        private IAdapterResultInitArgs mArgs;
        private long mBizObjID;
        private bool mIsMultiPromptMode;
        private string mPageStatus = "";
        private string mPKey = "";

        public string PKey
        {
            get { return mPKey; }
            // Trailing whitespace is removed; a null value throws when ToString is called on it.
            set { mPKey = value.ToString().TrimEnd(); }
        }


        private List<DataRow> mSelectedRows = new List<DataRow>();
        private List<long> mLastPageIndexs;

        public ZalveZa.CM.Presentation.BDParmGroup_Query Presentation
        {
            get { return mPresentation; }
        }

        /// <summary>
        /// Null until Init has stored args with a presentation; after that, each read asks the
        /// presentation again, with no caching.
        /// </summary>
        public System.Data.DataTable ResultConfigTable
        {
            get
            {
                if (mArgs != null && mArgs.Presentation != null)
                {
                    return mArgs.Presentation.GetResultConfigData();
                }

                return null;
            }
        }

        public DataTable ResultPromptConfigTable
        {
            get { return mdtResultPromptConfig; }
        }

        /// <summary>
        /// Refills and returns the same list instance each call; it holds one row when the selected
        /// node has a parent (a group), and is empty for a root or no selection; CurrentRow is
        /// updated to match.
        /// </summary>
        public List<DataRow> ReadSelectedLine()
        {
            mSelectedRows.Clear();
            if (tvData.SelectedNode != null && tvData.SelectedNode.Parent != null)
            {
                // A Tag that is not a DataRow becomes null here and is still added.
                mCurRow = tvData.SelectedNode.Tag as DataRow;
                mSelectedRows.Add(mCurRow);
            }
            else
            {
                mCurRow = null;

            }
            return mSelectedRows;
        }

        protected DataView mdvResult;

        /// <summary>
        /// Only dvResult is used; the page indexes and aggregate columns are ignored.
        /// </summary>
        public void ShowResultData(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            mdvResult = dvResult;
            ShowTree(dvResult);

        }

        #endregion

        protected ZalveZa.BaseType.StringDict mPageParms;
        protected System.Data.DataRow mdrCur;

        public event EventHandler CurrentRowIndexChanged;
        public void DataGridViewResultToReport(ref DataTable dtReport)
        {
        }

        protected System.Data.DataTable mdtResultPromptConfig;
        /// <summary>
        /// Always null; this adapter builds no mapping between original and returned rows.
        /// </summary>
        public Dictionary<DataRow, DataRow> GetOriginalAndReturnRelation(DataSet dsReturn)
        {
            return null;
        }

        public bool GridHasError()
        {

            return false;
        }

        public List<DataGridViewRow> ImportMultiInputData(System.Data.DataTable dtImport)
        {
            return null;
        }
        public bool IsInputChanged()
        {
            return false;
        }

        protected virtual void OnGridSetDataSource()
        {
        }
        /// <summary>
        /// Returns null rather than mdvResult.
        /// </summary>
        public System.Data.DataView ReadDataSource()
        {


            return null;
        }

        /// <summary>
        /// Always reports no error and leaves dsReturn untouched.
        /// </summary>
        public void TransactReturnData(DataSet dsReturn, bool bNotAcceptChanges, out bool bHasError, out string strErrorMsg)
        {
            bHasError = false;
            strErrorMsg = "";
        }

        #endregion

        #region IAdapter Members

        /// <summary>
        /// Always false; assigned values are discarded.
        /// </summary>
        public bool IgnoreInputChanged
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        #region IAdapterListEdit Members

        public void CreateGridColumn(IAdapterResultCreateColumnArgs args)
        {
        }
        public void DeleteAllRows()
        {
        }
        public void ChangeBlueRedStyle(bool IsRedBill)
        {
           
        }
        #endregion

        public void CalColumnExpressionAllRows(string strCauseByColFieldName)
        {
        }

        public void ChangeGridByUserConfig(int iFrozenColCount, System.Data.DataTable dtListCustomConfig)
        {
        }
        /// <summary>
        /// An empty sequence with index -1 is returned on every call.
        /// </summary>
        public void GetPKeyValueSeq(out string strPKeyValueSeq, out int iSeqIndex)
        {
            strPKeyValueSeq = "";
            iSeqIndex = -1;
        }

        /// <summary>
        /// Init must run before any node is selected, since UpdateTvNodeShow calls mPresentation;
        /// if args.Presentation is not a BDParmGroup_Query, mPresentation is null and the resulting
        /// error goes to DealWithError.
        /// </summary>
        public void Init(IAdapterResultInitArgs args)
        {
            mPageParms = args.PageParms;
            
            mPKey = args.PKey;
            mPageStatus = args.PageStatus;
            mArgs = args;
            mIsMultiPromptMode = args.IsMultiPromptMode;
            mIsPromptMode = args.IsPromptMode; 
            mPresentation = args.Presentation as BDParmGroup_Query;
            mdtResultPromptConfig = args.ResultPromptConfig;
            mBizObjID = args.BizObjID;
        }

        #endregion
        #region 刷新treeview
        /// <summary>
        /// Empties the tree; ShowTree only appends, so calling ShowResultData without this first
        /// adds a second copy of both roots.
        /// </summary>
        internal void LoadTreeData()
        {
            tvData.Nodes.Clear();
        }
        #endregion
    }
}
