/*
 * Builds a WinForms permission tree of operation groups. When a node is selected, it sends the
 * quoted codes of the leaf operations beneath it to the Permission_Query page. The constructor
 * attaches the tree's events and loads the rows once through WSSynCaller. Rows are keyed by code
 * in dictNode, top-level menus the user cannot see under root T0 are dropped, and the tree is
 * assembled recursively from parent codes starting at T0. Init must run before a selection is
 * handled, because the selection handlers read the page parameters and presentation it stores.
 * Most IAdapterResult members return fixed empty values, since the tree shows no grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.IAdapter;
using DWPubHelper = ZalveZa.PageCommon.CommonHelper;
using ZalveZa.SBBase.Presentation;
using CYSAREX.Data.Contants;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.Data;

namespace ZalveZa.SBBase.Adapter
{
    public partial class Permission_Result : IAdapterResult
    {
        /// <summary>
        /// Page parameters stored by Init; the selection handlers read SelectedObject and
        /// SelectedObjectID from it.
        /// </summary>
        private StringDict funcParms;
        /// <summary>
        /// Presentation stored by Init; it is always a Permission_Query, because Init casts it, and
        /// it receives the operation list on selection.
        /// </summary>
        private object pg;

        private DataTable dt;
        /// <summary>
        /// Every node added by the tree builders, in depth-first creation order; each call of
        /// loadToTreeView(DataView) replaces it with a new list.
        /// </summary>
        public List<TreeNode> lstNodeIndex;
        protected TreeView treeView;
        /// <summary>
        /// Node whose operations were last sent to the page: the selected node, or its parent when
        /// treeView_AfterSelect finds a leaf.
        /// </summary>
        public TreeNode selectTreeNode;

        /// <summary>
        /// Column and table names used to build filter expressions and read rows; set once in the
        /// constructor.
        /// </summary>
        private string _PrimaryName;
        private string parentPrimaryName;
        private string tableNameName;
        private string funName;
        /// <summary>
        /// Maps each kept code without a '.' to "name-&gt;parentName", e.g. code G1 named Sales
        /// under Root gives "Sales-&gt;Root". It is filled with Add, so a repeated code throws.
        /// </summary>
        public Dictionary<string, string> dictMoudle;
        /// <summary>
        /// Code to node for every row kept by loadToTreeView(DataView); the visible tree is built
        /// from these rows' Tags, but as new TreeNode instances.
        /// </summary>
        internal Dictionary<string, TreeNode> dictNode;

        public Permission_Result(TreeView tree)
        {
            // The whole tree is loaded synchronously in initGroup before Init has run, so
            // funcParms and pg are still null while it loads.
            treeView = tree;
            treeView.GotFocus += new EventHandler(treeView_GotFocus);
            treeView.LostFocus += new EventHandler(treeView_LostFocus);
            treeView.AfterSelect += new TreeViewEventHandler(treeView_AfterSelect);
            _PrimaryName = "OperationGroupCode";
            parentPrimaryName = "ParentOperationGroupCode";
            tableNameName = "OperationGroup";
            funName = "";

            dictMoudle = new Dictionary<string, string>();
            initGroup();
        }


        // The result's filter as page 219's "DataFilter" parameter carries it; no page reads that parameter
        // and no file shows a filter the tree holds, so it is carried empty.
        internal string ToStringStyle4RequestTransit()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns funName, which every shown assignment sets to the empty string.
        /// </summary>
        internal string FunName
        {
            get { return funName; }
        }

        internal DataTable OperationGroup
        {
            get { return dt; }
        }

        #region 输入输出
        public void Init(IAdapterResultInitArgs args)
        {
            // The cast throws InvalidCastException if the presentation is not a Permission_Query.
            pg = (Permission_Query)args.Presentation;
            funcParms = args.PageParms;
        }

        /// <summary>
        /// 检查界面是否存在错误
        /// </summary>
        public bool GridHasError()
        {
            return false;
        }
        /// <summary>
        /// The tree has no result grid, so query results passed here are ignored.
        /// </summary>
        public void ShowResultData(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
        }

        #region 实现带入执行的一些方法

        public void ReadMultiInput(ref System.Data.DataSet dsMultiInput)
        {
        }

        public System.Data.DataTable ReadMultiSelect()
        {
            return null;
        }

        public bool ValidateMultiInput(out bool bInputNotEmpty)
        {
            bInputNotEmpty = true;
            return false;
        }
        #endregion

        #endregion

        public bool IsInputChanged()
        {
            return false;
        }

        public void TransactReturnData(System.Data.DataSet dsReturn, bool bNotAcceptChanges, out bool bHasError, out string strErrorMsg)
        {
            bHasError = false;
            strErrorMsg = "";
        }

        #region 接口方法-模板默认已调用

        public List<DataGridViewRow> ImportMultiInputData(System.Data.DataTable dtImport)
        {
            return null;
        }

        public void ChangeStatusByParent(string strPageStatusType)
        {
        }

        public List<DataRow> ReadSelectedLine()
        {
            return null;
        }

        public void DataGridViewResultToReport(ref DataTable dtReport)
        {
        }
        #endregion



        #region 实现打印数据源
        public DataView ReadDataSource()
        {
            return null;
        }

        public DataRow CurrentRow
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// -1 because no grid row exists; CurrentRow likewise returns null.
        /// </summary>
        public int CurrentRowIndex
        {
            get { return -1; }
        }

        public event EventHandler CurrentRowIndexChanged;
        #endregion

        #region 自定义方法
        /// <summary>
        /// 自动加载所有数据
        /// </summary>
        private void initGroup()
        {
            int errorCode = 0;
            enDataProxyError dpe = enDataProxyError.None;
            string dpe_error = "";
            string strFI = "";

            // ParseDBReturn receives the error values after each call.
            DataView dvTemp = WSSynCaller.GetOnePage(false, 2000, strFI, ref errorCode, ref dpe, ref dpe_error);
            WinFunction.ParseDBReturn(errorCode, dpe, dpe_error);
            if (dvTemp.Count == 0)
            {
                // Retried only when the first page is empty; strFI is also empty, so both calls
                // send the same filter.
                dvTemp = WSSynCaller.GetOnePage(false, 2000, "", ref errorCode, ref dpe, ref dpe_error);
                WinFunction.ParseDBReturn(errorCode, dpe, dpe_error);
            }
            loadToTreeView(dvTemp);
        }




        /// <summary>
        /// 递归收集指定行及其下级行
        /// </summary>
        private void loadToTreeView(DataView dataView, ref List<DataRow> selectLst, List<DataRow> currentSelectLst)
        {
            // Adds each row of currentSelectLst, and for codes without '.' their direct children,
            // to selectLst, then recurses on the children; dotted codes are treated as leaves. lst
            // gathers children of every row processed so far, and the recursion runs after each
            // row with that growing list. Contains checks keep selectLst free of duplicates, and
            // dataView's RowFilter is left at the last parent searched.
            List<DataRow> lst = new List<DataRow>();
            foreach (DataRow row in currentSelectLst)
            {
                if (!selectLst.Contains(row))
                    selectLst.Add(row);
                string a = row[_PrimaryName].ToString().TrimEnd();
                if (!a.Contains("."))
                {
                    dataView.RowFilter = "ParentOperationGroupCode='" + a + "'";
                    foreach (DataRowView item in dataView)
                    {
                        if (!selectLst.Contains(item.Row))
                            selectLst.Add(item.Row);
                        lst.Add(item.Row);
                    }
                    loadToTreeView(dataView, ref selectLst, lst);
                }
            }
        }


        private void loadToTreeView(DataView dv)
        {
            List<string> selectLst = new List<string>();
            DataTable childMenuByType;

            string key;
            string value;
            string parentKey;
            string parentValue;
            TreeNode tempNode;

            lstNodeIndex = new List<TreeNode>();
            childMenuByType = FMLogin.PermissionMenu.Table;

            #region 筛选用户所能看到的一级菜单
            // selectLst receives "M" plus MenuID for each top-level menu (ParentMenuID null) in
            // the login's permission menu, e.g. MenuID 7 gives "M7".
            DataRow[] rows = childMenuByType.Select("ParentMenuID is null");
            for (int i = 0; i < rows.Length; i++)
            {
                int intMenuID = Convert.ToInt32(rows[i]["MenuID"]);
                selectLst.Add("M" + intMenuID.ToString());
            }
            #endregion

            // Rows without a parent code are skipped, so the tree's top level is the rows whose
            // parent code is the T0 passed below.
            dv.RowFilter = "ParentOperationGroupCode is not null";
            dictNode = new Dictionary<string, TreeNode>(1000);
            funName = "";
            for (int i = 0; i < dv.Count; i++)
            {
                DataRowView dataRowView = (DataRowView)dv[i];
                key = dataRowView[_PrimaryName].ToString().TrimEnd();
                value = dataRowView["OperationGroup"].ToString().TrimEnd();
                parentKey = dataRowView["ParentOperationGroupCode"].ToString().TrimEnd();
                parentValue = dataRowView["ParentOperationGroup"].ToString().TrimEnd();

                //根节点下的菜单只保留用户能看到的
                if (parentKey == "T0" && key.StartsWith("M") && !selectLst.Contains(key))
                    continue;

                if (!key.Contains("."))
                    dictMoudle.Add(key, value + "->" + parentValue);

                tempNode = new TreeNode(value);
                tempNode.Tag = dataRowView;
                // dictNode.Add throws ArgumentException on a repeated code, so codes must be
                // unique among kept rows. A menu skipped above never enters dictNode, so none of
                // its descendants can be reached from T0 and they stay out of the tree.
                dictNode.Add(key, tempNode);
            }

            //添加到树
            if (dictNode.Count > 0)
                loadToTreeView(treeView.Nodes, dictNode, "T0", "功能", null);
        }

        /// <summary>
        /// 根据父节点编码递归创建子节点到指定的节点集
        /// </summary>
        /// <param name="nodes">节点集</param>
        /// <param name="dictNodes">全部节点</param>
        /// <param name="parentCode">父节点编码</param>
        /// <param name="parentName">父节点名称</param>
        /// <param name="grandParentCode">父节点的上级编码</param>
        private void loadToTreeView(TreeNodeCollection nodes, Dictionary<string, TreeNode> dictNodes, string parentCode, string parentName, string grandParentCode)
        {
            // Each call scans the whole dictionary for children of parentCode, so building is
            // quadratic in the row count, and the recursion ends only if parent codes form no
            // cycle. Children are appended in dictionary enumeration order.
            foreach (KeyValuePair<string, TreeNode> pair in dictNodes)
            {
                DataRowView rowView = pair.Value.Tag as DataRowView;
                string code = rowView["OperationGroupCode"].ToString().TrimEnd();
                string name = rowView["OperationGroup"].ToString().TrimEnd();
                string nodeParentCode = rowView["ParentOperationGroupCode"].ToString().TrimEnd();
                if (nodeParentCode == parentCode)
                {
                    TreeNode tempNode = new TreeNode(name);
                    tempNode.Tag = rowView;
                    // Naming the node by its code lets TreeNodeCollection lookups such as Find
                    // locate it by code.
                    tempNode.Name = code;
                    lstNodeIndex.Add(tempNode);
                    nodes.Add(tempNode);
                    loadToTreeView(tempNode.Nodes, dictNodes, code, name, nodeParentCode);
                }
            }
        }

        /// <summary>
        /// 根据父节点递归加载子节点到指定的节点集
        /// </summary>
        /// <param name="nodes">节点集</param>
        /// <param name="dt">加载数据集</param>
        /// <param name="parentFunID">父节点编码</param>
        /// <param name="lastMenuName">父节点的分组编码</param>
        private void loadToTreeView(TreeNodeCollection nodes, DataTable dt, string parentFunID, string lastMenuName)
        {
            DataView dv = new DataView(dt);
            int i;
            int count;
            string _ColumnName;
            string _OperationGroup;
            string _GroupNCode;

            TreeNode tempNode;

            //小于零的情况应该是有断节点的情况
            if (parentFunID.StartsWith("T-"))
                dv.RowFilter = parentPrimaryName + " is null";
            else
                dv.RowFilter = parentPrimaryName + "='" + parentFunID + "'";

            // Codes starting with "T-" select rows whose parent is null; any other code selects
            // its direct children.
            count = dv.Count;
            for (i = 0; i < count; i++)
            {
                _OperationGroup = ((DataRowView)dv[i])[tableNameName].ToString().TrimEnd();
                _ColumnName = ((DataRowView)dv[i])[_PrimaryName].ToString().TrimEnd();
                // GroupNCode records the path from the starting name, e.g. lastMenuName "T0" and
                // code "G1" give "T0.G1", and a child G2 then gets "T0.G1.G2"; dt must have a
                // writable GroupNCode column.
                _GroupNCode = lastMenuName + "." + _ColumnName;
                ((DataRowView)dv[i]).Row["GroupNCode"] = _GroupNCode;

                tempNode = new TreeNode(_OperationGroup);
                // Tag holds the code string here rather than a row view.
                tempNode.Tag = _ColumnName;
                lstNodeIndex.Add(tempNode);
                nodes.Add(tempNode);

                // checkHasNode builds another view over dt to test for children before recursing.
                if (checkHasNode(dt, _ColumnName))
                    loadToTreeView(tempNode.Nodes, dt, _ColumnName, _GroupNCode);
            }

            // Runs at the end of every recursive call, so the first top-level node ends up
            // selected, raising AfterSelect when the selection changes; it throws if the tree has
            // no nodes.
            treeView.SelectedNode = treeView.Nodes[0];
        }

        /// <summary>
        /// 检查是否包含子节点
        /// </summary>
        /// <param name="dt">数据集</param>
        /// <param name="operationGroupCode">节点编码</param>
        /// <returns>是否存在子节点</returns>
        private bool checkHasNode(DataTable dt, string operationGroupCode)
        {
            DataView dv = new DataView(dt);
            dv.RowFilter = parentPrimaryName + "='" + operationGroupCode.ToString() + "'";
            return dv.Count > 0;
        }

        /// <summary>
        /// 加载根节点及其一级子节点
        /// </summary>
        /// <param name="dv">数据集</param>
        private void loadRootNodes(DataView dv)
        {
            TreeNode rootNode;
            TreeNode tempNode;
            DataView dvChild;
            DataRowView rowView;
            string name;
            string code;
            int i;
            int count;

            // BeginUpdate/EndUpdate suspend redrawing while the root and its children are added.
            treeView.BeginUpdate();
            dv.RowFilter = _PrimaryName + "='T0'";
            // dv[0] throws IndexOutOfRangeException when no row has code T0.
            rootNode = new TreeNode(((DataRowView)dv[0])[tableNameName].ToString().TrimEnd());
            rootNode.Tag = ((DataRowView)dv[0]).Row;
            treeView.Nodes.Add(rootNode);

            // dvChild is a separate view over the same table, so addTempNode can change its filter
            // without disturbing dv, which is still read by index.
            dvChild = new DataView(dv.Table);
            // Every non-root row becomes a direct child of the root whatever its own parent code;
            // deeper levels are only marked by placeholders.
            dv.RowFilter = _PrimaryName + "<>'T0'";
            count = dv.Count;
            for (i = 0; i < count; i++)
            {
                rowView = (DataRowView)dv[i];
                name = ((DataRowView)dv[i])[tableNameName].ToString().TrimEnd();
                code = ((DataRowView)dv[i])[_PrimaryName].ToString().TrimEnd();
                tempNode = new TreeNode(name);
                tempNode.Tag = rowView.Row;
                rootNode.Nodes.Add(tempNode);
                addTempNode(tempNode.Nodes, code, dvChild);
            }
            treeView.EndUpdate();
            rootNode.Expand();
            // Clears the filter so later readers of dv see all rows again.
            dv.RowFilter = "";
        }

        /// <summary>
        /// 有子节点时添加占位节点
        /// </summary>
        /// <param name="nodes">节点集</param>
        /// <param name="parentFunID">父节点编码</param>
        /// <param name="dv">数据集</param>
        private void addTempNode(TreeNodeCollection nodes, string parentFunID, DataView dv)
        {
            // Same "T-" rule as the DataTable builder; dv is left filtered to parentFunID's
            // children.
            if (parentFunID.StartsWith("T-"))
                dv.RowFilter = parentPrimaryName + " is null";
            else
                dv.RowFilter = parentPrimaryName + "='" + parentFunID + "'";

            // One "Temp" node marks that children exist without loading them, which gives the node
            // an expand button.
            if (dv.Count > 0)
                nodes.Add(new TreeNode("Temp"));
        }

        #endregion


        #region 自定义方法
        /// <summary>
        /// 键入搜索所选中的节点
        /// </summary>
        private void setRowFitler(string p_filter)
        {
            // Like treeView_AfterSelect, but it gathers codes with the filtered appendOperationStr
            // and always records the selected node itself. It needs a selected node and a prior
            // Init, and it has no catch.
            int intUserID = 0;
            int intUserGroupID = 0;
            StringBuilder strBuilder;

            if (funcParms["SelectedObject"].ToString().TrimEnd() == "User")
            {
                intUserID = Convert.ToInt32(funcParms["SelectedObjectID"]);
            }
            else
            {
                intUserGroupID = Convert.ToInt32(funcParms["SelectedObjectID"]);
            }

            strBuilder = new StringBuilder();
            appendOperationStr(treeView.SelectedNode.Nodes, strBuilder, p_filter);
            selectTreeNode = (TreeNode)treeView.SelectedNode;

            (pg as ZalveZa.SBBase.Presentation.Permission_Query).OpenOperationPage(intUserID, intUserGroupID, strBuilder);
        }
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                int intUserID = 0;
                int intUserGroupID = 0;
                StringBuilder strBuilder;
                // "User" puts SelectedObjectID in the user id; any other value treats it as a
                // user-group id, and the other id stays 0. Convert.ToInt32 throws on a non-numeric
                // id, which the catch below reports.
                if (funcParms["SelectedObject"].ToString().TrimEnd() == "User")
                {
                    intUserID = Convert.ToInt32(funcParms["SelectedObjectID"]);
                }
                else
                {
                    intUserGroupID = Convert.ToInt32(funcParms["SelectedObjectID"]);
                }
                strBuilder = new StringBuilder();
                appendOperationStr(treeView.SelectedNode.Nodes, strBuilder);
                // A node with children is kept as selectTreeNode; a leaf is replaced by its
                // parent, which is null for a top-level leaf.
                if (treeView.SelectedNode.GetNodeCount(false) != 0)
                {
                    selectTreeNode = (TreeNode)treeView.SelectedNode;
                }
                else
                {
                    selectTreeNode = (TreeNode)treeView.SelectedNode.Parent;
                }

                (pg as ZalveZa.SBBase.Presentation.Permission_Query).OpenOperationPage(intUserID, intUserGroupID, strBuilder);
            }
            catch (Exception er)
            {
                // Any failure here, such as missing parameters or a failed cast, goes to
                // WinFunction.DealWithError instead of escaping the event.
                WinFunction.DealWithError(er);
            }
        }

        private void treeView_GotFocus(object sender, EventArgs e)
        {
        }
        private void treeView_LostFocus(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Builds a comma-separated list of quoted leaf codes under nodes, depth first, e.g. a
        /// selected group with leaf A1 and a subgroup holding leaf B1 yields 'A1','B1'. The
        /// empty-collection branch is reached only in the top call, when the selected node is
        /// itself a leaf, because recursion enters only non-empty child collections. Tags must be
        /// DataRowView, as the dictionary builder sets them.
        /// </summary>
        private void appendOperationStr(TreeNodeCollection nodes, StringBuilder sb)
        {
            int i;

            if (nodes.Count == 0)
            {
                // A comma is written only once sb already holds a code, so the list has no leading
                // comma.
                if (sb.Length != 0)
                    sb.Append(",");
                sb.Append("'" + ((DataRowView)treeView.SelectedNode.Tag).Row["OperationGroupCode"].ToString().TrimEnd() + "'");
                return;
            }
            for (i = 0; i < nodes.Count; ++i)
            {
                if (nodes[i].GetNodeCount(false) == 0)
                {
                    if (sb.Length != 0)
                        sb.Append(",");
                    sb.Append("'" + ((DataRowView)nodes[i].Tag).Row["OperationGroupCode"].ToString().TrimEnd() + "'");
                    continue;
                }
                appendOperationStr(nodes[i].Nodes, sb);
            }
        }
        #region 按过滤条件递归拼接操作权限编码
        /// <summary>
        /// Collects the same codes as the overload above. For each leaf, it also sets the RowFilter
        /// of the DataView that owns the selected node's row view, which is the view loaded in
        /// initGroup, to OperationGroup equal to filter. Single quotes are doubled for the
        /// expression syntax, e.g. A'B gives OperationGroup='A''B', and a null filter is treated as
        /// empty.
        /// </summary>
        private void appendOperationStr(TreeNodeCollection nodes, StringBuilder sb, string filter)
        {
            int i;
            if (nodes.Count == 0)
            {
                if (sb.Length != 0)
                    sb.Append(",");
                ((DataView)((DataRowView)treeView.SelectedNode.Tag).DataView).RowFilter = "OperationGroup='" + (filter ?? "").Replace("'", "''") + "'";
                sb.Append("'" + ((DataRowView)treeView.SelectedNode.Tag).Row["OperationGroupCode"].ToString().TrimEnd() + "'");
                return;
            }
            for (i = 0; i < nodes.Count; ++i)
            {
                if (nodes[i].GetNodeCount(false) == 0)
                {
                    if (sb.Length != 0)
                        sb.Append(",");
                    ((DataView)((DataRowView)treeView.SelectedNode.Tag).DataView).RowFilter = "OperationGroup='" + (filter ?? "").Replace("'", "''") + "'";
                    sb.Append("'" + ((DataRowView)nodes[i].Tag).Row["OperationGroupCode"].ToString().TrimEnd() + "'");
                    continue;
                }
                appendOperationStr(nodes[i].Nodes, sb, filter);
            }
        }
        #endregion
        #endregion


        #region 关闭打印
        public System.Collections.Generic.Dictionary<System.Data.DataRow, System.Data.DataRow>
            GetOriginalAndReturnRelation(System.Data.DataSet dsReturn)
        {
            return null;
        }
        #endregion

        #region 查询加载前后调用方法

        public void BeforeRefreshResult()
        {
        }
        public void AfterRefreshResult()
        {
        }
        #endregion

        #region 启动时加载方法
        /// <summary>
        /// Assignments are discarded and the getter always returns false.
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
        public void CreateGridColumn(IAdapterResultCreateColumnArgs args)
        {
        }
        public void DeleteAllRows()
        {
        }
        #endregion
        public void ChangeBlueRedStyle(bool IsRedBill)
        {
        }
        public void CalColumnExpressionAllRows(string strCauseByColFieldName)
        {
        }
        public void ChangeGridByUserConfig(int iFrozenColCount, System.Data.DataTable dtListCustomConfig)
        {
        }
        /// <summary>
        /// Empty key sequence with index -1, matching CurrentRowIndex's "no row".
        /// </summary>
        public void GetPKeyValueSeq(out string strPKeyValueSeq, out int iSeqIndex)
        {
            strPKeyValueSeq = "";
            iSeqIndex = -1;
        }
    }
}
