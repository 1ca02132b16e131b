/*
 * Shows permission-control query results as a read-only tree of operation groups in a WinForms
 * TreeView. The constructor takes the tree, gives it a three-image list and hooks its selection
 * and focus events. Init must then supply the presentation and page parameters. ShowResultData
 * passes the result view to BindTreeViewData, which indexes rows by trimmed OperationGroupCode and
 * then builds nodes recursively from the "T0" root by matching ParentOperationGroupCode. Selecting
 * a node whose OperationBizObjID is not blank asks the presentation to open that group's page,
 * while most other interface members return fixed values or do nothing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using ZalveZa.BaseType;
using ZalveZa.PageFunction;
using ZalveZa.Helper;
using CYSAREX.Data.Contants;
using ZalveZa.Data;

namespace ZalveZa.SBBase.Adapter
{
    /// <summary>
    /// 权限控制查询结果，只输出，不能输入
    /// 简单演示和初级二开代码请不要修改这个类，请copy一份另外修改
    /// 需要输入并输出的功能页面请不要修改这个类，请copy一份另外修改
    /// </summary>
    public class PermissionControl_Result : ZalveZa.IAdapter.IAdapterResult
    {
        #region 字段

        /// <summary>
        /// Root parent code: rows whose trimmed ParentOperationGroupCode equals it become top-level
        /// nodes and get image 0.
        /// </summary>
        private const string m_TopCode = "T0";

        /// <summary>
        /// Assigned only in Init; treeView_AfterSelect calls into it, so Init must run before a
        /// node with a business object id is selected, or the resulting exception goes to
        /// DealWithError.
        /// </summary>
        private ZalveZa.SBBase.Presentation.PermissionControl_Query m_Presentation;
        private StringDict m_PageParms;
        private DataTable m_CrtBillTable;
        protected TreeView treeView;
        private string m_OperationGroupCodeField;
        private string m_ParentOperationGroupCodeField;
        private string m_OperationGroupField;
        /// <summary>
        /// Rebuilt on every bind and keyed by trimmed OperationGroupCode; only the Tag rows of its
        /// nodes are read, because BindTreeView creates fresh nodes for the visible tree.
        /// </summary>
        private Dictionary<string, TreeNode> m_DicTree;

        #endregion

        #region 构造函数

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PermissionControl_Result(System.Windows.Forms.TreeView tree)
        {
            // 属性初始化
            m_OperationGroupCodeField = "OperationGroupCode";
            m_ParentOperationGroupCodeField = "ParentOperationGroupCode";
            m_OperationGroupField = "OperationGroup";
            treeView=tree;
            // Image order is relied on: index 0 is the top image and index 1 the item image used
            // by BindTreeView; ImageSize comes from the top image, so the other images are scaled
            // to that size.
            treeView.ImageList = new ImageList();
            treeView.ImageList.ImageSize = ZalveZa.Styles.Sheet.Images.TVCodeTop.Size;
            treeView.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeTop);
            treeView.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeItem);
            treeView.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeChild);
            treeView.AfterSelect += new TreeViewEventHandler(treeView_AfterSelect);
            treeView.GotFocus+=new EventHandler(treeView_GotFocus);
            treeView.LostFocus+=new EventHandler(treeView_LostFocus);
        }
         
        #endregion

        #region IAdapterResult 成员

        #region 供Presentation调用的方法

        /// <summary>
        /// Presentation提供初始化的事件参数给自己的Adapter，Adapter可以提取自己想要的参数
        /// 引用Presentation的方法和属性，将获得的事件参数赋予自己的变量
        /// </summary>
        /// <param name="args"></param>
        public void Init(ZalveZa.IAdapter.IAdapterResultInitArgs args)
        {
            // Presentation
            m_Presentation = (ZalveZa.SBBase.Presentation.PermissionControl_Query)args.Presentation;
            
            // PageParms
            m_PageParms = args.PageParms;
            
        }


        /// <summary>
        /// 结果集是否包含有错误数据
        /// </summary>
        /// <returns></returns>
        public bool GridHasError()
        {
            // The tree has no editable cells, so there is never an error to report.
            return false;
        }


        /// <summary>
        /// 在Grid的Table中显示结果数据
        /// <param name="dvResult"></param>
        /// <param name="iToPageIndex"></param>
        /// <param name="iPageTotalCount"></param>
        /// <param name="lstAggregateAddColumns"></param>
        /// </summary>
        public void ShowResultData(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // The page index, page count and aggregate columns are ignored and the whole view is
            // bound; existing nodes are not removed here, so call ClearTreeViewData first to avoid
            // appending a second copy of the tree.
            BindTreeViewData(dvResult);
        }


        /// <summary>
        /// 从历史重读时，读取数据的过程
        /// </summary>
        /// <param name="dsMultiInput"></param>
        public void ReadMultiInput(ref DataSet dsMultiInput)
        {

        }


        /// <summary>
        /// 读取多选的值
        /// </summary>
        public DataTable ReadMultiSelect()
        {
            // No multi-select table exists for a tree display.
            return null;
        }


        /// <summary>
        /// 验证多选的数据
        /// </summary>
        public bool ValidateMultiInput(out bool bInputNotEmpty)
        {
            bInputNotEmpty = true;
            // Reports input as non-empty but returns false from the validation.
            return false;
        }


        /// <summary>
        /// 录入是否改变过
        /// </summary>
        /// <returns></returns>
        public bool IsInputChanged()
        {
            return false;
        }
        


        /// <summary>
        /// 处理TransactBill取得的返回数据
        /// </summary>
        /// <param name="dsReturn"></param>
        /// <param name="bNotAcceptChanges"></param>
        /// <param name="bHasError"></param>
        /// <param name="strErrorMsg"></param>
        public void TransactReturnData(DataSet dsReturn, bool bNotAcceptChanges, out bool bHasError, out string strErrorMsg)
        {
            bHasError = false;
            strErrorMsg = "";
        }


        /// <summary>
        /// 整理引入的数据格式
        /// </summary>
        /// <param name="dtImport"></param>
        /// <returns></returns>
        public List<DataGridViewRow> ImportMultiInputData(DataTable dtImport)
        {
            // No grid rows exist to build from imported data.
            return null;
        }


        /// <summary>
        /// 是否要清除之前的录入数据
        /// 比如收货单标准模式下，要清除SO之前的行
        /// </summary>
        /// <param name="strPageStatusType"></param>
        public void ChangeStatusByParent(string strPageStatusType)
        {
            
        }

        /// <summary>
        /// 读取已经选择的单据行
        /// </summary>
        /// <returns></returns>
        public List<DataRow> ReadSelectedLine()
        {
            return null;
        }


        /// <summary>
        /// 读取转换的报表数据
        /// </summary>
        /// <param name="dtReport"></param>
        public void DataGridViewResultToReport(ref DataTable dtReport)
        {

        }


        /// <summary>
        /// 读取当前的结果数据视图
        /// </summary>
        /// <returns></returns>
        public DataView ReadDataSource()
        {
            return null;
        }

        /// <summary>
        /// 获得当前主数据行，如果没有则为null
        /// </summary>
        public DataRow CurrentRow
        {
            get
            {
                // No grid row is tracked, so the current row is always null.
                return null;
            }
        }

        /// <summary>
        /// 获得当前主数据所选择的行号，如果没有则为-1
        /// </summary>
        public int CurrentRowIndex
        {
            get
            {
                // Matches the null CurrentRow: -1 means no row selected.
                return -1;
            }
        }

        /// <summary>
        /// 当前数据行改变时的事件
        /// </summary>
        public event EventHandler CurrentRowIndexChanged;

        #endregion

        #region 供子类调用的方法

        /// <summary>
        /// 数据查询
        /// </summary>
        private void BindTreeViewData()
        {
            // Total count, error code and message are filled by the call and then handed to
            // ParseDBReturn before binding.
            int iPageTotalCount = 0;
            CYSAREX.Data.Contants.enDataProxyError proxyError = CYSAREX.Data.Contants.enDataProxyError.None;
            string strErrorMsg = "";
            // The filter keeps only rows that have a parent code and whose OperationGroupCode
            // contains no dot.
            DataView dataResult = WSSynCaller.GetOnePage(false, 2000, "ParentOperationGroupCode is not null and OperationGroupCode not like( '%.%' )", ref iPageTotalCount, ref proxyError, ref strErrorMsg);
            WinFunction.ParseDBReturn(iPageTotalCount, proxyError, strErrorMsg);
            BindTreeViewData(dataResult);
        }

        /// <summary>
        /// 数据绑定
        /// </summary>
        private void BindTreeViewData(DataView dataResult)
        {
            // The capacity of 1000 is only a starting size. Add throws on a duplicate key, so
            // trimmed codes must be unique; a DBNull code becomes "" through ToString and can
            // clash with another blank code.
            m_DicTree = new Dictionary<string, TreeNode>(1000);
            for (int i = 0; i < dataResult.Count; i++)
            {
                DataRowView row = dataResult[i];
                TreeNode node = new TreeNode(row["OperationGroup"].ToString().TrimEnd());
                node.Tag = row;
                string strOperationGroupCode = row["OperationGroupCode"].ToString().TrimEnd();
                m_DicTree.Add(strOperationGroupCode, node);
            }
            // An empty view adds nothing and leaves the existing nodes as they are.
            if (m_DicTree.Count > 0)
            {
                // The name "功能" and the null grandparent code fill the last two parameters, which
                // BindTreeView never reads.
                BindTreeView(this.treeView.Nodes, m_DicTree, m_TopCode, "功能", null);
            }            
        }

        /// <summary>
        /// Each call scans the whole dictionary for rows whose parent equals parentCode, adds a
        /// node for each and recurses into it. Example: A has parent T0 and B has parent A; the T0
        /// call adds A with image 0, and the recursion into A adds B under it with image 1. Rows
        /// whose parent chain never reaches T0 are not shown, and parent links must not loop back,
        /// or the recursion never ends.
        /// </summary>
        private void BindTreeView(TreeNodeCollection nodes, Dictionary<string, TreeNode> dicTree, string parentCode,string parentName,string parentParentCode)
        {
            foreach(KeyValuePair<string,TreeNode> keyValue in dicTree)
            {
                DataRowView rowView = keyValue.Value.Tag as DataRowView;
                string strOperationGroupCode = rowView["OperationGroupCode"].ToString().TrimEnd();
                string strOperationGroupName = rowView["OperationGroup"].ToString().TrimEnd();
                string strParentOperationGroupCode = rowView["ParentOperationGroupCode"].ToString().TrimEnd();
                if(strParentOperationGroupCode==parentCode)
                {
                    TreeNode node = new TreeNode(strOperationGroupName); 
                    node.Tag = rowView;
                    // This holds only at the first level, since deeper calls pass a child's code
                    // as parentCode; image 2 is never assigned here.
                    if (strParentOperationGroupCode == m_TopCode)
                    {
                        node.ImageIndex = 0;
                        node.SelectedImageIndex = 0;
                    }
                    else
                    {
                        node.ImageIndex = 1;
                        node.SelectedImageIndex = 1;
                    }
                    //添加到TreeNode集合
                    nodes.Add(node);
                    // The child's code becomes the parent code for the next level, so depth
                    // follows the parent links.
                    BindTreeView(node.Nodes, dicTree, strOperationGroupCode, strOperationGroupName, strParentOperationGroupCode);
                }
            }
        }

        /// <summary>
        /// 选择节点自动带入功能权限
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Every node Tag is the DataRowView set in BindTreeView; if a column is missing or
                // the Tag is not a row view, the catch below handles it.
                string strOperationGroupName = ((DataRowView)e.Node.Tag)["OperationGroup"].ToString().TrimEnd();
                string strOperationGroupCode = (string)((DataRowView)e.Node.Tag)["OperationGroupCode"].ToString().TrimEnd();
                // A blank OperationBizObjID marks a grouping node, so selecting it opens no page.
                if (((DataRowView)e.Node.Tag)["OperationBizObjID"].ToString().TrimEnd() != "")
                {
                    m_Presentation.UIOpenPageOperationGroup(strOperationGroupCode, strOperationGroupName);
                }
            }
            catch (System.Exception ex)
            {
                // Any exception from reading the row or opening the page is passed here instead of
                // leaving the event handler.
                WinFunction.DealWithError(ex);
            }
            
        }

        /// <summary>
        /// 获得焦点时重置选择的背景颜色
        /// </summary>
        private void treeView_GotFocus(object sender, EventArgs e)
        {
            // Gaining focus restores the default colors on the selected node.
            if (treeView.SelectedNode != null)
            {
                treeView.SelectedNode.ForeColor = System.Drawing.Color.Black;
                treeView.SelectedNode.BackColor = System.Drawing.Color.Empty;
            }            
        }

        private void treeView_LostFocus(object sender, EventArgs e)
        {
            if (treeView.SelectedNode != null)
            {
                // Losing focus paints the selection red on light gray, so the chosen group stays
                // visible while another control has focus.
                treeView.SelectedNode.ForeColor = System.Drawing.Color.Red;
                treeView.SelectedNode.BackColor = System.Drawing.Color.LightGray;
            }
        }
        #endregion

        /// <summary>
        /// 获得SelectOperationCodes
        /// </summary>
        private void GetSelectOperationCodes(TreeNodeCollection nodes, StringBuilder sbSelected)
        {
            // An empty collection stands for the selected node itself, so its own code is
            // appended; treeView.SelectedNode must then be non-null.
            if (nodes.Count == 0)
            {
                if (sbSelected.ToString() != "")
                {
                    // A comma is written only when the builder already holds a code, so the output
                    // is a plain comma-separated list.
                    sbSelected.Append(",");
                }
                sbSelected.Append("'" + ((DataRowView)treeView.SelectedNode.Tag)["OperationGroupCode"].ToString().TrimEnd() + "'");
                return;
            }
            // Leaf codes are appended in quotes, and branches are searched recursively. Example:
            // children X (a leaf) and Y (with a leaf Z) produce 'X','Z'.
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].Nodes.Count == 0)
                {
                    if (sbSelected.ToString() != "")
                    {
                        sbSelected.Append(",");
                    }
                    sbSelected.Append("'" + ((DataRowView)nodes[i].Tag)["OperationGroupCode"].ToString().TrimEnd() + "'");
                }
                else
                {
                    GetSelectOperationCodes(nodes[i].Nodes, sbSelected);
                }
            }
        }

        
        /// <summary>
        /// 清空TreeView的数据
        /// </summary>
        public void ClearTreeViewData()
        {
            // Only the visible nodes are removed; m_DicTree keeps its rows until the next bind
            // replaces it.
            this.treeView.Nodes.Clear();
        }

        /// <summary>
        /// 获取主数据和返回数据的映射关系
        /// 主要用于RowState不为Add时的交互，一帆单据、权限控制
        /// 一帆单据用于修改或者删除操作
        /// 权限功能不支持修改和删除，返回RowState=Add
        /// </summary>
        /// <param name="dsReturn"></param>
        /// <returns></returns>
        public Dictionary<DataRow, DataRow> GetOriginalAndReturnRelation(DataSet dsReturn)
        {
            // Returns null, as no mapping is kept between original and returned rows.
            return null;
        }

        /// <summary>
        /// 刷新结果集前需要处理的事件
        /// </summary>
        public void BeforeRefreshResult()
        {
            
        }

        /// <summary>
        /// 刷新结果集后需要处理的事件
        /// </summary>
        public void AfterRefreshResult()
        {
           
        }



        /// <summary>
        /// 被赋予变更的时候是否忽略检查
        /// 比如删除单据时，单据数据集会变化
        /// 单据列表或者单据图表页面会赋值为false，这样就会询问用户是否忽略录入数据，只有选择忽略录入数据才放弃return
        /// 单据明细页面会赋值为true，这样就直接忽略变化
        /// </summary>
        public bool IgnoreInputChanged
        {
            get
            {
                // Always false, whatever was assigned.
                return false;
            }
            set
            {
                // Assigned values are discarded.
                ;
            }
        }

        /// <summary>
        /// 创建数据列
        /// </summary>
        /// <param name="args"></param>
        public void CreateGridColumn(ZalveZa.IAdapter.IAdapterResultCreateColumnArgs args)
        {
            
        }

        /// <summary>
        /// 删除所有行
        /// </summary>
        public void DeleteAllRows()
        {
           
        }
       
        /// <summary>
        /// 更换状态色
        /// </summary>
        public void ChangeBlueRedStyle(bool IsRedBill)
        {
           
        }

        /// <summary>
        /// 重新计算所有行的计算列
        /// </summary>
        /// <param name="strCauseByColFieldName"></param>
        public void CalColumnExpressionAllRows(string strCauseByColFieldName)
        {
           
        }
       
        /// <summary>
        /// 获得单据行的唯一性序号
        /// </summary>
        /// <param name="strPKeyValueSeq"></param>
        /// <param name="iSeqIndex"></param>
        public void GetPKeyValueSeq(out string strPKeyValueSeq, out int iSeqIndex)
        {
            strPKeyValueSeq = "";
            // An empty sequence and -1 mean no row identity exists.
            iSeqIndex = -1;
        }

        /// <summary>
        /// 使用定制化对初始模式下的Grid做处理
        /// </summary>
        /// <param name="iFrozenColCount">冻结列个数</param>
        /// <param name="dtListCustomConfig">列表定制数据集</param>
        public void ChangeGridByUserConfig(int iFrozenColCount, DataTable dtListCustomConfig)
        {
           
        }

        #endregion

        #region 属性

        /// <summary>
        /// 获得TreeView对象
        /// </summary>
        public TreeView TVData
        {
            get
            {
                // The same TreeView instance that was passed to the constructor and set up there.
                return this.treeView;
            }
        }
        #endregion

    }
}
