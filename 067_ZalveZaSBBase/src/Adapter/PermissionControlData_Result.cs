/*
 * Shows permission-control rows as a three-level WinForms tree: a root, one node per field, the
 * parent operation groups under each field, and the operation groups under each parent.
 * ShowResultData sorts the view and makes three passes over it, each keeping the keys of the
 * previous row. When a field or parent group changes, the staged entries in _hashtable are flushed
 * into the tree through AddParentOperationGroupNodes or AddOperationGroupNodes. Selecting a node
 * reads its Name, its Tag or its row and passes the values to the query presentation through
 * OpenChild. Init must set that presentation before any node is selected.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using ZalveZa.IAdapter;
using ZalveZa.Styles;
using System.Drawing;
using ZalveZa.Helper;
using ZalveZa.SBBase.Presentation;

namespace ZalveZa.SBBase.Adapter
{
    public partial class PermissionControlData_Result : IAdapterResult
    {
        /// <summary>
		/// treeview控件
		/// </summary>
        protected TreeView treeView;
        /// <summary>
        /// 树状节点改变的事件
        /// </summary>
        public event EventHandler CurrentRowIndexChanged;
        /// <summary>
        /// Staging buffer that ShowResultData shares with the two Add*Nodes methods; it holds the
        /// entries of the current field/parent-group run until that run is flushed into the tree.
        /// </summary>
        Dictionary<string, TreeNode> _hashtable = null;
        /// <summary>
        /// 构造函数。创建一个树状网格控件的显示界面适配器
        /// </summary>
        /// <param name="tree">树状网格控件</param>
        public PermissionControlData_Result(TreeView tree)
        {
            InitializeMembers(this);
            #region 创建节点图片
            // Image indexes follow insertion order: 0 marks the root, 1 a field and 2 both group
            // levels; every image is sized to the first image.
            ImageList m_ImageLists = new ImageList();
            m_ImageLists.ImageSize = Sheet.Images.TVCodeTop.Size;
            m_ImageLists.Images.Add(Sheet.Images.TVCodeTop);
            m_ImageLists.Images.Add(Sheet.Images.TVCodeItem);
            m_ImageLists.Images.Add(Sheet.Images.TVCodeChild);
            #endregion
            this.treeView = tree;
            this.treeView.ImageList = m_ImageLists;
            // Selection drives OpenChild on the presentation, and the focus handlers swap the
            // highlight colours of the selected node.
            this.treeView.AfterSelect += new TreeViewEventHandler(treeView_AfterSelect);
            //获得焦点事件
            this.treeView.GotFocus += new System.EventHandler(this.treeView_GotFocus);
            //失去焦点事件
            this.treeView.LostFocus += new System.EventHandler(this.treeView_LostFocus);
        }
        /// <summary>
        /// 网格控件
        /// </summary>
        public TreeView TVData
        {
            get { return this.treeView; }
        }
        /// <summary>
        /// 显示结果数据
        /// </summary>
        /// <param name="dvResult">结果数据来源</param>
        /// <param name="iToPageIndex">当前跳转的页</param>
        /// <param name="iPageTotalCount">当界面分页显示时，输出总页数</param>
        /// <param name="lstAggregateAddColumns">由网格控件加入的合计用列集合，需要在本方法内先清除之前的合计列后添加，再增加如AggregateFunction_FooterResult等行</param>
        public void ShowResultData(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // Paging and aggregate arguments are ignored, and the whole view is rendered as a
            // single tree.
            ShowResultData(dvResult);
        }
        /// <summary>
        /// 界面与对象的初始化绑定。由外围框架统一调用
        /// </summary>
        /// <param name="args">绑定的参数，含界面或对象</param>
        public void Init(IAdapterResultInitArgs args)
        {
            // The cast throws if the presentation has any other type; p must be set before
            // ShowResultData, because selecting the first field there raises AfterSelect, which
            // calls p.OpenChild.
            p = (PermissionControlData_Query)args.Presentation;
        }
        #region 界面方法
        /// <summary>
        /// 显示结果数据
        /// </summary>
        /// <param name="e">dataview</param>
        private void ShowResultData(DataView e)
        {
            // Each pass depends on this order, because it detects a new field or parent group only
            // by comparing a row with the row before it.
            e.Sort = "FieldName,ParentOperationGroupCode,OperationGroupCode";
            string FieldName = "";
            string FieldCaption = "";
            string ParentOperationGroupCode = "";
            string ParentOperationGroup = "";
            // Created fresh for each call; the passes below Clear it rather than replace it.
            _hashtable = new Dictionary<string, TreeNode>(1000);
            TreeNode tn = null;
            // Empty Name and Tag mark the root, and AfterSelect uses an empty Name to recognise
            // it; later lookups go through treeView.Nodes[0], so this root must be the first
            // top-level node.
            TreeNode root = new TreeNode("所有字段");
            root.Name = "";
            root.Tag = "";
            root.ImageIndex = 0;
            root.SelectedImageIndex = 0;
            treeView.Nodes.Add(root);

            #region 字段
            // First pass: one field node per run of equal FieldName; e.g. sorted names A, A, B
            // give two nodes.
            for (int i = 0; i < e.Count; i++)
            {
                DataRowView item = e[i];
                string itemname = item["FieldName"].ToString().TrimEnd();
                string itemcaption = item["FieldCaption"].ToString().TrimEnd();
                // A row whose FieldName is empty matches the initial "" and creates no node.
                if (FieldName != itemname)
                {
                    FieldName = itemname;
                    // Name and Tag both hold "caption(name)", e.g. "Amount(AMT)"; later passes
                    // find the field by this Name, and AfterSelect treats Name equal to Tag as a
                    // field node.
                    tn = new TreeNode(itemcaption + "(" + itemname + ")");
                    tn.Name = itemcaption + "(" + itemname + ")";
                    tn.Tag = itemcaption + "(" + itemname + ")";
                    tn.ImageIndex = 1;
                    tn.SelectedImageIndex = 1;
                    root.Nodes.Add(tn);
                }
            }
            #endregion

            #region 父操作分组
            // Second pass: one entry per run of equal (FieldName, ParentOperationGroupCode);
            // further rows in the same run have no branch and are skipped.
            FieldName = "";
            FieldCaption = "";
            tn = null;
            for (int i = 0; i < e.Count; i++)
            {
                DataRowView item = e[i];
                string itemname = item["FieldName"].ToString().TrimEnd();
                string itemcaption = item["FieldCaption"].ToString().TrimEnd();
                string itemParentCode = item["ParentOperationGroupCode"].ToString().TrimEnd();
                string itemParent = item["ParentOperationGroup"].ToString().TrimEnd();
                // Only the first row starts a run here, because FieldName stays set after it.
                if (FieldName == "")
                {
                    FieldName = itemname;
                    FieldCaption = itemcaption;
                    ParentOperationGroupCode = itemParentCode;
                    ParentOperationGroup = itemParent;
                    tn = new TreeNode(itemParent);
                    tn.Tag = item;
                    _hashtable.Add(itemParentCode, tn);
                }
                else if (FieldName != itemname || ParentOperationGroupCode != itemParentCode)
                {
                    // Each run resets the buffer, so a flush adds the single parent group of the
                    // run that just ended to the node named after that run's field.
                    if (_hashtable.Count > 0)
                    {
                        AddParentOperationGroupNodes(treeView.Nodes[0].Nodes[FieldCaption + "(" + FieldName + ")"].Nodes, FieldCaption + "(" + FieldName + ")");
                    }
                    FieldName = itemname;
                    FieldCaption = itemcaption;
                    ParentOperationGroupCode = itemParentCode;
                    ParentOperationGroup = itemParent;
                    // Clearing after the flush keeps one run's group from being added again under
                    // the next field.
                    _hashtable.Clear();
                    tn = new TreeNode(itemParent);
                    tn.Tag = item;
                    _hashtable.Add(itemParentCode, tn);
                }
            }
            // The last run never meets a changed key inside the loop, so it is flushed here.
            if (_hashtable.Count > 0)
            {
                AddParentOperationGroupNodes(treeView.Nodes[0].Nodes[FieldCaption + "(" + FieldName + ")"].Nodes, FieldCaption + "(" + FieldName + ")");
            }
            #endregion

            #region 操作分组
            // Third pass: the buffer gathers every operation group of one (field, parent code)
            // run, keyed by OperationGroupCode; a code repeated within a run makes Dictionary.Add
            // throw.
            FieldName = "";
            FieldCaption = "";
            ParentOperationGroupCode = "";
            ParentOperationGroup = "";
            _hashtable.Clear();
            tn = null;
            for (int i = 0; i < e.Count; i++)
            {
                DataRowView item = e[i];
                string itemname = item["FieldName"].ToString().TrimEnd();
                string itemcaption = item["FieldCaption"].ToString().TrimEnd();
                string itemParentCode = item["ParentOperationGroupCode"].ToString().TrimEnd();
                string itemParent = item["ParentOperationGroup"].ToString().TrimEnd();
                string itemCode = item["OperationGroupCode"].ToString().TrimEnd();
                string itemGroup = item["OperationGroup"].ToString().TrimEnd();
                if (FieldName == "")
                {
                    FieldName = itemname;
                    FieldCaption = itemcaption;
                    ParentOperationGroupCode = itemParentCode;
                    ParentOperationGroup = itemParent;
                    tn = new TreeNode(itemGroup);
                    tn.Tag = item;
                    _hashtable.Add(itemCode, tn);
                }
                else if (FieldName != itemname || ParentOperationGroupCode != itemParentCode)
                {
                    if (_hashtable.Count > 0)
                    {
                        // The target is found by two Name lookups, field "caption(name)" and then
                        // parent "group(code)"; e.g. rows (A, P1, O1), (A, P1, O2), (A, P2, O3)
                        // put O1 and O2 under P1 when P2 arrives.
                        AddOperationGroupNodes(treeView.Nodes[0].Nodes[FieldCaption + "(" + FieldName + ")"].Nodes[ParentOperationGroup + "(" + ParentOperationGroupCode + ")"].Nodes);
                    }
                    FieldName = itemname;
                    FieldCaption = itemcaption;
                    ParentOperationGroupCode = itemParentCode;
                    ParentOperationGroup = itemParent;
                    _hashtable.Clear();
                    tn = new TreeNode(itemGroup);
                    tn.Tag = item;
                    _hashtable.Add(itemCode, tn);
                }
                else
                {
                    // Same field and parent group, so the row joins the current run.
                    tn = new TreeNode(itemGroup);
                    tn.Tag = item;
                    _hashtable.Add(itemCode, tn);
                }
            }
            // Flushes the final run, which the loop never closes.
            if (_hashtable.Count > 0)
            {
                AddOperationGroupNodes(treeView.Nodes[0].Nodes[FieldCaption + "(" + FieldName + ")"].Nodes[ParentOperationGroup + "(" + ParentOperationGroupCode + ")"].Nodes);
            }
            #endregion

            // Setting SelectedNode raises AfterSelect, so the first field is opened at once; the
            // red/grey colours mark it as selected while the tree lacks focus.
            root.Expand();
            if (root.Nodes.Count > 0)
            {
                treeView.SelectedNode = root.Nodes[0];
                root.Nodes[0].ForeColor = Color.Red;
                root.Nodes[0].BackColor = Color.LightGray;
            }
        }
        /// <summary>
        /// 把暂存的父操作分组加入字段节点下
        /// </summary>
        /// <param name="parentnode">字段节点的子节点集合</param>
        /// <param name="fieldTag">字段节点的标识</param>
        private void AddParentOperationGroupNodes(TreeNodeCollection parentnode, string fieldTag)
        {
            // Only the row stored in each entry is read; the node's own text is not used.
            foreach (var items in _hashtable)
            {
                var item1 = items.Value.Tag as DataRowView;
                string a1 = item1["ParentOperationGroup"].ToString().TrimEnd();
                string a1code = item1["ParentOperationGroupCode"].ToString().TrimEnd();
                TreeNode tn = new TreeNode(a1);
                tn.Name = a1 + "(" + a1code + ")";
                // The Tag stores the field key string instead of a row; AfterSelect reads the
                // field back from this Tag and the group code from Name.
                tn.Tag = fieldTag;
                tn.ImageIndex = 2;
                tn.SelectedImageIndex = 2;
                parentnode.Add(tn);
            }
        }
        /// <summary>
        /// 把暂存的操作分组加入父操作分组节点下
        /// </summary>
        /// <param name="parentnode">父操作分组节点的子节点集合</param>
        private void AddOperationGroupNodes(TreeNodeCollection parentnode)
        {
            // Adds the buffered entries in the dictionary's enumeration order.
            foreach (var items in _hashtable)
            {
                var item1 = items.Value.Tag as DataRowView;
                string a1code = item1["OperationGroupCode"].ToString().TrimEnd();
                string a1 = item1["OperationGroup"].ToString().TrimEnd();
                TreeNode tn = new TreeNode(a1);
                tn.Name = a1 + "(" + a1code + ")";
                // The Tag stores the row, and AfterSelect uses that to tell an operation-group
                // node from the other levels.
                tn.Tag = item1;
                tn.ImageIndex = 2;
                tn.SelectedImageIndex = 2;
                parentnode.Add(tn);
            }
        }
        #endregion

        #region 界面其它的方法
        /// <summary>
        /// 树状控件选择项改变
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">参数</param>
        void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Both codes stay 0 on every path through this handler.
                long AuthorizationObjectDataRightTypeCode = 0;
                int AuthorizeType = 0;
                // Only operation-group nodes carry a DataRowView; root, field and parent-group
                // nodes carry strings, so item is null for them.
                DataRowView item = e.Node.Tag as DataRowView;
                string FieldName = "";
                string FieldCaption = "";
                string ParentOperationGroupCode = "";
                string ParentOperationGroup = "";
                string OperationGroupCode = "";
                string OperationGroup = "";
                string NodeName = "";
                string NodeTag = "";
                if (item != null)
                {
                    //操作分组
                    FieldName = item["FieldName"].ToString().TrimEnd();
                    FieldCaption = item["FieldCaption"].ToString().TrimEnd();
                    ParentOperationGroupCode = item["ParentOperationGroupCode"].ToString().TrimEnd();
                    ParentOperationGroup = item["ParentOperationGroup"].ToString().TrimEnd();
                    OperationGroupCode = item["OperationGroupCode"].ToString().TrimEnd();
                    OperationGroup = item["OperationGroup"].ToString().TrimEnd();
                    NodeTag = FieldCaption + "(" + FieldName + ")";
                    // An operation-group node passes every value straight from its row; NodeTag
                    // rebuilds the field key "caption(name)".
                    p.OpenChild(AuthorizationObjectDataRightTypeCode, AuthorizeType, FieldName, FieldCaption, ParentOperationGroupCode, ParentOperationGroup, OperationGroupCode, OperationGroup, "", "", NodeTag);
                }
                else
                {
                    StringBuilder FieldNames = new StringBuilder();
                    StringBuilder OperationGroupCodes = new StringBuilder();
                    NodeName = e.Node.Name.ToString().TrimEnd();
                    NodeTag = e.Node.Tag.ToString().TrimEnd();
                    // The root has an empty Name; selecting it moves the selection to the first
                    // field, which raises AfterSelect again for that field.
                    if (NodeName == "")
                    {
                        //所有字段
                        if (treeView.Nodes[0].Nodes.Count > 0)
                        {
                            treeView.SelectedNode = treeView.Nodes[0].Nodes[0];
                        }
                        return;
                    }
                    // Only field nodes have Name equal to Tag; the field name is the text between
                    // the first "(" and the first ")", e.g. "Amount(AMT)" gives "AMT".
                    if (NodeName == NodeTag)
                    {
                        //字段
                        FieldName = NodeName.Substring(NodeName.IndexOf("(") + 1, NodeName.IndexOf(")") - NodeName.IndexOf("(") - 1);
                    }
                    else
                    {
                        //父操作分组
                        FieldName = NodeTag.Substring(NodeTag.IndexOf("(") + 1, NodeTag.IndexOf(")") - NodeTag.IndexOf("(") - 1);
                        // For a parent-group node, Name "Sales(S01)" gives code "S01", and the
                        // next line gives group "Sales"; the field comes from the Tag.
                        ParentOperationGroupCode = NodeName.Substring(NodeName.IndexOf("(") + 1, NodeName.IndexOf(")") - NodeName.IndexOf("(") - 1);
                        ParentOperationGroup = NodeName.Substring(0, NodeName.IndexOf("("));
                    }
                    // Field and parent-group selections send empty strings for the caption, the
                    // operation group and the two builders, which nothing fills.
                    p.OpenChild(AuthorizationObjectDataRightTypeCode, AuthorizeType, FieldName, "", ParentOperationGroupCode, ParentOperationGroup, OperationGroupCode, "", FieldNames.ToString(), OperationGroupCodes.ToString(), NodeTag);
                }
            }
            catch (System.Exception ex)
            {
                // Any exception, including one from OpenChild, is handed to
                // WinFunction.DealWithError and is not rethrown.
                WinFunction.DealWithError(ex);
            }
        }
        #endregion
        /// <summary>
        /// 获取焦点事件
        /// </summary>
        /// <param name="sender">事件实例</param>
        /// <param name="e">参数</param>
        private void treeView_GotFocus(object sender, System.EventArgs e)
        {
            // Clears the manual highlight while the control has focus.
            if (this.treeView.SelectedNode != null)
            {
                this.treeView.SelectedNode.ForeColor = System.Drawing.Color.Black;
                this.treeView.SelectedNode.BackColor = System.Drawing.Color.Empty;
            }
        }
        /// <summary>
        /// 丧失焦点事件
        /// </summary>
        /// <param name="sender">事件实例</param>
        /// <param name="e">参数</param>
        private void treeView_LostFocus(object sender, System.EventArgs e)
        {
            // Reapplies the highlight that ShowResultData first sets, so the selected node stays
            // marked when focus leaves the tree.
            if (this.treeView.SelectedNode != null)
            {
                this.treeView.SelectedNode.ForeColor = System.Drawing.Color.Red;
                this.treeView.SelectedNode.BackColor = System.Drawing.Color.LightGray;
            }
        }
        /// <summary>
        /// 清空列表
        /// </summary>
        public void ClearTreeViewData()
        {
            // Also removes the root that ShowResultData expects to find at Nodes[0].
            treeView.Nodes.Clear();
        }

        /// <summary>
        /// Query presentation assigned by Init and used by the selection handler.
        /// </summary>
        PermissionControlData_Query p = null;

        #region 当前输入对象的当前行对象
        /// <summary>
        /// 读取数据内容
        /// </summary>
        /// <value>数据内容</value>
        public DataRow CurrentRow { get 
            { 
                // The tree exposes no current row.
                return null; 
            } 
        }
        #endregion
        #region 输入数据改变时
        /// <summary>
        /// 输入数据修改的标志，如不需要屏蔽修改操作，直接返回false即可
        /// </summary>
        public bool IgnoreInputChanged
        {
            // Always reports false, and the setter discards its value.
            get { return false; }
            set { }
        }
        #endregion
        /// <summary>
        /// 当前行的下标
        /// </summary>
        public int CurrentRowIndex
        {
            // Always -1, which reports that no row is current.
            get { return -1; }
        }
        /// <summary>
        /// 显示列生成
        /// </summary>
        /// <param name="args">承载Column的实例</param>
        public void CreateGridColumn(IAdapterResultCreateColumnArgs args)
        {             
             
        }

        /// <summary>
        /// 非单页实例，还需根据数据集的写删状态修改界面，如不需要可忽略
        /// </summary>
        /// <param name="strPageStatusType">页面实例的状态</param>
        public void ChangeStatusByParent(string strPageStatusType)
        {
        }
        #region 判断
        /// <summary>
        /// 读取选择的行
        /// </summary>
        /// <returns>选择的行</returns>
        public List<DataRow> ReadSelectedLine()
        {
            // No selected rows are reported.
            return null;
        }
        #endregion
        #region 输入是否改变
        /// <summary>
        /// 输入是否改变
        /// </summary>
        /// <returns>输入是否改变</returns>
        public bool IsInputChanged()
        {
            // Input is always reported as unchanged.
            return false;
        }
        #endregion

        #region 删除所有行
        /// <summary>
        /// 删除所有行
        /// </summary>
        public void DeleteAllRows()
        {
        }
        #endregion
        #region 转化为报表
        /// <summary>
        /// 转化为报表
        /// </summary>
        /// <param name="dtReport">报表文档</param>
        public void DataGridViewResultToReport(ref DataTable dtReport)
        {
        }
        #endregion
        #region 变换蓝/红色
        /// <summary>
        /// 变换蓝/红色
        /// </summary>
        /// <param name="IsRedBill">是否变颜色</param>
        public void ChangeBlueRedStyle(bool IsRedBill)
        {
        }
        #endregion

        /// <summary>
        /// 读取当前取值数据内容
        /// 把界面的数据显示用Table的结果集转化为输入对象主从表结构的结果集
        /// per过程而已，可不做任何操作
        /// </summary>
        /// <returns>数据内容</returns>
        public DataView ReadDataSource()
        {
            // No data source is handed back.
            return null;
        }
        #region 在指定列的公式被改变时触发改变该指定列值
        /// <summary>
        /// 在指定列的公式被改变时触发改变该指定列Value
        /// </summary>
        /// <param name="strCauseByColFieldName">被作用引起的指定列字段名(由公式计算作用引起的指定列的字段名)</param>
        public void CalColumnExpressionAllRows(string strCauseByColFieldName)
        {
        }
        #endregion

        #region 变化Grid显示
        /// <summary>
        /// 变化冻结列的位置,并变化每列的使用显示
        /// </summary>
        /// <param name="iFrozenColCount"></param>
        /// <param name="dtListCustomConfig"></param>
        public void ChangeGridByUserConfig(int iFrozenColCount, DataTable dtListCustomConfig)
        {
        }
        #endregion
        #region 输入对象的主键为一递增加的int类型
        /// <summary>
        /// 在Grid中获取主键的序号
        /// </summary>
        /// <param name="strPKeyValueSeq">序号别名</param>
        /// <param name="iSeqIndex">序列</param>
        public void GetPKeyValueSeq(out string strPKeyValueSeq, out int iSeqIndex)
        {
            // Reports an empty alias and index -1.
            strPKeyValueSeq = "";
            iSeqIndex = -1;
        }
        #endregion

        /// <summary>
        /// 把body里的数据转换成DataTable的格式，如果没有，可直接返回null 
        /// 并把桥接的datatable帮填上主表数据
        /// </summary>
        /// <returns>被设定了主键值的数据内容</returns>
        public DataTable ReadMultiSelect()
        {
            // Returns no multi-select table.
            return null;
        }

        #region 解析返回数据，把DataTable解析填到界面相应的位置
        /// <summary>
        /// 解析返回数据，把DataTable解析填到界面相应的位置
        /// </summary>
        /// <param name="dsReturn">dsReturn数据集</param>
        /// <param name="bNotAcceptChanges">返回数据的DataTable是系统联动产生的，false表示DataTable状态为Added(返回数据描述为修改)
        /// true表示DataTable保留返回数据的状态</param>
        /// <param name="bHasError">返回解析是否错误标记</param>
        /// <param name="strErrorMsg">返回解析的错误提示</param>
        public void TransactReturnData(DataSet dsReturn, bool bNotAcceptChanges, out bool bHasError, out string strErrorMsg)
        {
            // Parsing always reports success with an empty message.
            bHasError = false;
            strErrorMsg = "";
        }

        #endregion

        /// <summary>
        /// 返回数据与原数据的对应关系
        /// </summary>
        /// <param name="dsReturn">dsReturn数据集</param>
        /// <returns>对应关系</returns>
        public Dictionary<DataRow, DataRow> GetOriginalAndReturnRelation(DataSet dsReturn)
        {
            // Returns no mapping.
            return null;
        }

        #region 校验数据
        /// <summary>
        /// 读取返回数据，转化为输入Multiset格式
        /// </summary>
        /// <param name="dsMultiInput">输入数据集</param>
        public void ReadMultiInput(ref DataSet dsMultiInput)
        {
        }
        #endregion

        #region 校验数据
        /// <summary>
        /// 校验数据
        /// </summary>
        /// <param name="bInputNotEmpty">输入不能为空</param>
        /// <returns>校验是否出错</returns>
        public bool ValidateMultiInput(out bool bInputNotEmpty)
        {
            // Validation always reports non-empty input and returns false.
            bInputNotEmpty = true;
            return false;
        }
        #endregion
        #region 检查是否有错误
        /// <summary>
        /// 检查是否有错误
        /// </summary>
        /// <returns>检查结果</returns>
        public bool GridHasError()
        {
            // The grid is always reported as error-free.
            return false;
        }
        #endregion
        #region 导入产生数据
        /// <summary>
        /// 导入返回数据
        /// </summary>
        /// <param name="dtImport">转入数据报</param>
        /// <returns>导入的结果</returns>
        public List<DataGridViewRow> ImportMultiInputData(DataTable dtImport)
        {
            // Returns no imported rows.
            return null;
        }
        #endregion
        /// <summary>
        /// 返回刷新界面之前
        /// </summary>
        public void BeforeRefreshResult()
        {
            
        }
        /// <summary>
        /// 返回刷新界面之后
        /// </summary>
        public void AfterRefreshResult()
        {
            
        }
    }
}
