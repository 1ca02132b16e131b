/*
 * Turns a flat list of operation-group rows into a three-level WinForms tree and reports node
 * selections to the owning query page. The constructor sets up the image list and the selection
 * and focus handlers. Init must run before any node is selected, because the selection handler
 * calls the page that Init stores. ShowResultData sorts the rows and then makes three passes:
 * field nodes under one top node, parent-group nodes under each field, and group nodes under each
 * parent. Selecting a node reads either the row kept in its Tag or the "Caption(Name)" text in its
 * Name and Tag, and passes the values to UIOpenPageField. Most grid-oriented IAdapterResult
 * members return fixed values or do nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.IAdapter;
using ZalveZa.Helper;
using ZalveZa.Styles;
using ZalveZa.SBBase.Presentation;

namespace ZalveZa.SBBase.Adapter
{
    public partial class PermissionControlField_Result : IAdapterResult
    {
        private StringDict mPageParms;
        private DataTable dtData;
        /// <summary>
        /// Supplied by the constructor and filled by ShowResultData; TVData exposes the same
        /// instance.
        /// </summary>
        protected TreeView treeView;
        private string FieldValue;
        private string sKey2;
        private string Value;
        /// <summary>
        /// Backing delegate for CurrentRowIndexChanged, changed only through the compare-and-swap
        /// loops in the event accessors.
        /// </summary>
        private EventHandler CurrentRowIndexChangedEvent;

        /// <summary>
        /// Scratch map used by the second and third passes of ShowResultData, keyed by code, that
        /// holds the nodes of the current (field, parent) group until the group ends and they are
        /// copied into the tree; it is recreated on each call.
        /// </summary>
        private Dictionary<string, TreeNode> dicTreeNode;

        public PermissionControlField_Result(TreeView tree)
        {
            // Store the column names for the group code, its parent code and the group caption.
            this.FieldValue = "OperationGroupCode";
            this.sKey2 = "ParentOperationGroupCode";
            this.Value = "OperationGroup";
           treeView = tree;
           // Image indexes follow the order of the Add calls: 0 for the top node, 1 for field
           // nodes, 2 for parent-group and group nodes.
           treeView.ImageList = new ImageList();
            treeView.ImageList.ImageSize = Sheet.Images.TVCodeTop.Size;
            treeView.ImageList.Images.Add(Sheet.Images.TVCodeTop);
            treeView.ImageList.Images.Add(Sheet.Images.TVCodeItem);
            treeView.ImageList.Images.Add(Sheet.Images.TVCodeChild);
            // AfterSelect drives the page; GotFocus and LostFocus only recolour the selected node.
            treeView.AfterSelect += new TreeViewEventHandler(this.TreeViewAfterSelect);
            treeView.GotFocus += new EventHandler(this.TreeViewGotFocus);
            treeView.LostFocus += new EventHandler(this.TreeViewLostFocus);
        }
       
        public TreeView TVData
        {
            get
            {
                return treeView;
            }
        }

        #region IAdapterResult 成员
        public void Init(IAdapterResultInitArgs args)
        {
            // The cast throws InvalidCastException if the presentation is not a
            // PermissionControlField_Query.
            mPage = (PermissionControlField_Query)args.Presentation;
            mPageParms = args.PageParms;
        }

        public bool GridHasError()
        {
            return false;
        }

        /// <summary>
        /// Paging and aggregate arguments are ignored; the whole view is drawn as one tree.
        /// </summary>
        public void ShowResultData(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, List<System.Data.DataColumn> lstAggregateAddColumns)
        {
            ShowResultData(dvResult);
        }

        public void ReadMultiInput(ref System.Data.DataSet dsMultiInput)
        {
        }

        public System.Data.DataTable ReadMultiSelect()
        {
            return null;
        }

        /// <summary>
        /// Reports non-empty input together with a false result, as the tree holds no editable
        /// input.
        /// </summary>
        public bool ValidateMultiInput(out bool bInputNotEmpty)
        {
            bInputNotEmpty = true;
            return false;
        }

        public bool IsInputChanged()
        {
            return false;
        }

        /// <summary>
        /// Nothing is written back from the returned data set; the outputs always report success
        /// with an empty message.
        /// </summary>
        public void TransactReturnData(System.Data.DataSet dsReturn, bool bNotAcceptChanges, out bool bHasError, out string strErrorMsg)
        {
            bHasError = false;
            strErrorMsg = "";
        }

        public List<DataGridViewRow> ImportMultiInputData(System.Data.DataTable dtImport)
        {
            return null;
        }

        public void ChangeStatusByParent(string strPageStatusType)
        {
        }

        public List<System.Data.DataRow> ReadSelectedLine()
        {
            return null;
        }

        public void DataGridViewResultToReport(ref System.Data.DataTable dtReport)
        {
        }

        public System.Data.DataView ReadDataSource()
        {
            return null;
        }
 #endregion

        #region 读取数据，写数据到树形视图

        #region  数据逻辑层调用方法
        private void LoadTreeViewData()
        {
            int iReturn = 0;
            CYSAREX.Data.Contants.enDataProxyError eReturn = default(CYSAREX.Data.Contants.enDataProxyError);
            string strErrMsg = "";
            DataView dvResult;

            // The filter keeps rows that have a parent group code and whose group code contains no
            // dot; the call's status values are passed to ParseDBReturn before the rows are drawn.
            dvResult = ZalveZa.Data.WSSynCaller.GetOnePage(false, 2000, "ParentOperationGroupCode is not null and OperationGroupCode not like( '%.%' )", ref iReturn, ref eReturn, ref strErrMsg);
            WinFunction.ParseDBReturn(iReturn, eReturn, strErrMsg); 
            ShowResultData(dvResult);
        }
        #endregion

        #region 数据展现

        private void ShowResultData(System.Data.DataView dvResult)
        {
            int i;
            DataRowView drv;
            DataRowView dvrPro;
            string strFieldName;
            string strFieldCaption;
            string strParent;
            string strParentCode;
            string strOperationGroup;
            string strOperationGroupCode;
            string strCurFieldName;
            string strCurFieldCaption;
            string strCurParent;
            string strCurParentCode;
            string strText;
            string strCode;
            // Text and Name of the top node; the key lookups below and in TreeViewAfterSelect find
            // it by this string.
            string strViewFlagAllFields = "所有字段";

            TreeNode tnTop, tnItem, tnChild;
            TreeNodeCollection tncParent;

            // Every pass depends on this order, which places all rows of one field, and within it
            // all rows of one parent, next to each other. Example rows (F1,P1,G1), (F1,P1,G2),
            // (F1,P2,G3), (F2,P1,G4) produce field nodes F1 and F2, parents P1 and P2 under F1, P1
            // under F2, and G1 and G2 under F1/P1, G3 under F1/P2, G4 under F2/P1.
            dvResult.Sort = "FieldName,ParentOperationGroupCode,OperationGroupCode";
            strCurFieldName = "";
            strCurFieldCaption = "";
            strCurParentCode = "";
            strCurParent = "";

            // The capacity is only a starting size; the map grows if a group has more entries.
            dicTreeNode = new Dictionary<string, TreeNode>(1000);

            //所有字段
            tnTop = new TreeNode(strViewFlagAllFields);
            tnTop.Name = strViewFlagAllFields;
            // An empty Tag marks the top node, which TreeViewAfterSelect treats as a request to
            // move the selection to the first field node.
            tnTop.Tag = "";
            tnTop.ImageIndex = 0;
            tnTop.SelectedImageIndex = 0;
            treeView.Nodes.Add(tnTop);

            // 字段节点
            for (i = 0; i < dvResult.Count; i++)
            {
                drv = (System.Data.DataRowView)dvResult[i];
                // TrimEnd with an empty array removes trailing white space, so padded column
                // values still compare and match as node keys.
                strFieldName = drv["FieldName"].ToString().TrimEnd(new char[0]);
                strFieldCaption = drv["FieldCaption"].ToString().TrimEnd(new char[0]);

                // Because of the sort, a new field node is made only on the first row of each
                // field name, and its caption comes from that row.
                if (strCurFieldName != strFieldName)
                {
                    strCurFieldName = strFieldName;
                    // Name and Tag are both "Caption(FieldName)"; later passes look the node up by
                    // this Name, and TreeViewAfterSelect recognises a field node because its Name
                    // equals its Tag.
                    tnItem = new TreeNode(strFieldCaption + "(" + strFieldName + ")");
                    tnItem.Name = strFieldCaption + "(" + strFieldName + ")";
                    tnItem.Tag = strFieldCaption + "(" + strFieldName + ")";
                    tnItem.ImageIndex = 1;
                    tnItem.SelectedImageIndex = 1;
                    tnTop.Nodes.Add(tnItem);
                }
            }

            // 上级操作组节点
            strCurFieldName = "";
            strCurFieldCaption = "";
            for (i = 0; i < dvResult.Count; i++)
            {
                drv = (System.Data.DataRowView)dvResult[i];
                strFieldName = drv["FieldName"].ToString().TrimEnd(new char[0]);
                strFieldCaption = drv["FieldCaption"].ToString().TrimEnd(new char[0]);
                strParentCode = drv["ParentOperationGroupCode"].ToString().TrimEnd(new char[0]);
                strParent = drv["ParentOperationGroup"].ToString().TrimEnd(new char[0]);

                // An empty current field name marks the first row: it opens the first group
                // without copying anything into the tree.
                if (strCurFieldName == "")
                {
                    strCurFieldName = strFieldName;
                    strCurFieldCaption = strFieldCaption;
                    strCurParentCode = strParentCode;
                    strCurParent = strParent;
                }
                else if (strCurFieldName != strFieldName || strCurParentCode != strParentCode)
                {
                    if (dicTreeNode.Count > 0)
                    {
                        // Lookup of the field node by the same "Caption(FieldName)" key that the
                        // first pass used as its Name.
                        tncParent = treeView.Nodes[strViewFlagAllFields].Nodes[strCurFieldCaption + "(" + strCurFieldName + ")"].Nodes;
                        foreach (KeyValuePair<string, TreeNode> value in dicTreeNode)
                        {
                            dvrPro = value.Value.Tag as DataRowView;
                            strText = dvrPro["ParentOperationGroup"].ToString().TrimEnd(new char[0]);
                            strCode = dvrPro["ParentOperationGroupCode"].ToString().TrimEnd(new char[0]);
                            tnChild = new TreeNode(strText);
                            tnChild.Name = strText + "(" + strCode + ")";
                            // The Tag holds the field key rather than a row, so
                            // TreeViewAfterSelect can take the field name from the Tag and the
                            // parent code from the Name.
                            tnChild.Tag = strCurFieldCaption + "(" + strCurFieldName + ")";
                            tnChild.ImageIndex = 2;
                            tnChild.SelectedImageIndex = 2;
                            tncParent.Add(tnChild);
                        }
                    }
                    strCurFieldName = strFieldName;
                    strCurFieldCaption = strFieldCaption;
                    strCurParentCode = strParentCode;
                    strCurParent = strParent;
                    dicTreeNode.Clear();
                }
                else
                {
                    // Further rows of the same field and parent are skipped, so each parent
                    // appears once per field.
                    continue;
                }

                tnItem = new TreeNode(strParent);
                tnItem.Tag = drv;
                // In this pass the map only ever holds the current group's single parent entry,
                // because it is cleared whenever a group ends.
                dicTreeNode.Add(strParentCode, tnItem);
            }
            // The loop copies a group only when the next one begins, so the last group is copied
            // here; with no rows the map is empty and nothing is added.
            if (dicTreeNode.Count > 0)
            {
                tncParent = treeView.Nodes[strViewFlagAllFields].Nodes[strCurFieldCaption + "(" + strCurFieldName + ")"].Nodes;
                foreach (KeyValuePair<string, TreeNode> value in dicTreeNode)
                {
                    dvrPro = value.Value.Tag as DataRowView;
                    strText = dvrPro["ParentOperationGroup"].ToString().TrimEnd(new char[0]);
                    strCode = dvrPro["ParentOperationGroupCode"].ToString().TrimEnd(new char[0]);
                    tnChild = new TreeNode(strText);
                    tnChild.Name = strText + "(" + strCode + ")";
                    tnChild.Tag = strCurFieldCaption + "(" + strCurFieldName + ")";
                    tnChild.ImageIndex = 2;
                    tnChild.SelectedImageIndex = 2;
                    tncParent.Add(tnChild);
                }
            }

            // 操作组节点
            strCurFieldName = "";
            strCurFieldCaption = "";
            strCurParentCode = "";
            strCurParent = "";
            // Resets the scratch state so the group-level pass begins with the same first-row
            // handling as the previous one.
            dicTreeNode.Clear();
            for (i = 0; i < dvResult.Count; i++)
            {
                drv = (System.Data.DataRowView)dvResult[i];
                strFieldName = drv["FieldName"].ToString().TrimEnd(new char[0]);
                strFieldCaption = drv["FieldCaption"].ToString().TrimEnd(new char[0]);
                strParentCode = drv["ParentOperationGroupCode"].ToString().TrimEnd(new char[0]);
                strParent = drv["ParentOperationGroup"].ToString().TrimEnd(new char[0]);
                strOperationGroupCode = drv["OperationGroupCode"].ToString().TrimEnd(new char[0]);
                strOperationGroup = drv["OperationGroup"].ToString().TrimEnd(new char[0]);

                if (strCurFieldName == "")
                {
                    strCurFieldName = strFieldName;
                    strCurFieldCaption = strFieldCaption;
                    strCurParentCode = strParentCode;
                    strCurParent = strParent;
                }
                else if (strCurFieldName != strFieldName || strCurParentCode != strParentCode)
                {
                    if (dicTreeNode.Count > 0)
                    {
                        // Walks down the field node and then the parent node, whose Name
                        // "Parent(ParentCode)" was built from the same row values in the second
                        // pass.
                        tncParent = treeView.Nodes[strViewFlagAllFields].Nodes[strCurFieldCaption + "(" + strCurFieldName + ")"].Nodes[strCurParent + "(" + strCurParentCode + ")"].Nodes;
                        foreach (KeyValuePair<string, TreeNode> value in dicTreeNode)
                        {
                            dvrPro = value.Value.Tag as DataRowView;
                            strCode = dvrPro["OperationGroupCode"].ToString().TrimEnd(new char[0]);
                            strText = dvrPro["OperationGroup"].ToString().TrimEnd(new char[0]);
                            tnChild = new TreeNode(strText);
                            tnChild.Name = strText + "(" + strCode + ")";
                            // The leaf keeps the whole row, so selecting it hands every column to
                            // the page without parsing node text.
                            tnChild.Tag = dvrPro;
                            tnChild.ImageIndex = 2;
                            tnChild.SelectedImageIndex = 2;
                            tncParent.Add(tnChild);
                        }
                    }
                    strCurFieldName = strFieldName;
                    strCurFieldCaption = strFieldCaption;
                    strCurParentCode = strParentCode;
                    strCurParent = strParent;
                    dicTreeNode.Clear();
                }

                tnItem = new TreeNode(strOperationGroup);
                tnItem.Tag = drv;
                // Unlike the second pass, every row of the group is added here. Two rows with the
                // same group code under one field and parent make Dictionary.Add throw
                // ArgumentException.
                dicTreeNode.Add(strOperationGroupCode, tnItem);
            }
            // Copies the final group, for the same reason as the end of the second pass.
            if (dicTreeNode.Count > 0)
            {
                tncParent = treeView.Nodes[strViewFlagAllFields].Nodes[strCurFieldCaption + "(" + strCurFieldName + ")"].Nodes[strCurParent + "(" + strCurParentCode + ")"].Nodes;
                foreach (KeyValuePair<string, TreeNode> value in dicTreeNode)
                {
                    dvrPro = value.Value.Tag as DataRowView;
                    strCode = dvrPro["OperationGroupCode"].ToString().TrimEnd(new char[0]);
                    strText = dvrPro["OperationGroup"].ToString().TrimEnd(new char[0]);
                    tnChild = new TreeNode(strText);
                    tnChild.Name = strText + "(" + strCode + ")";
                    tnChild.Tag = dvrPro;
                    tnChild.ImageIndex = 2;
                    tnChild.SelectedImageIndex = 2;
                    tncParent.Add(tnChild);
                }
            }

            tnTop.Expand();
            if (tnTop.Nodes.Count > 0)
            {
                // The first field node is selected and coloured like the unfocused highlight that
                // TreeViewLostFocus applies; an empty result leaves nothing selected.
                treeView.SelectedNode = tnTop.Nodes[0];
                tnTop.Nodes[0].ForeColor = Color.Red;
                tnTop.Nodes[0].BackColor = Color.LightGray;
            }
        }
        #endregion


        private void TreeViewAfterSelect(object Object, TreeViewEventArgs e)
        {
            string FieldName;
            string FieldCaption;
            string ParentOperationGroupCode;
            string ParentOperationGroup;
            string OperationGroupCode;
            string OperationGroup;
            string NodeName;
            string NodeKey;
            System.Text.StringBuilder OperationGroupCodes;
            System.Text.StringBuilder OperationGroupSqls;

            try
            {
                // Only group leaves carry a DataRowView in their Tag; top, field and parent nodes
                // carry strings.
                DataRowView drv = e.Node.Tag as DataRowView;
                if (drv != null)
                {
                    FieldName = drv["FieldName"].ToString().TrimEnd(new char[0]);
                    FieldCaption = drv["FieldCaption"].ToString().TrimEnd(new char[0]);
                    ParentOperationGroupCode = drv["ParentOperationGroupCode"].ToString().TrimEnd(new char[0]);
                    ParentOperationGroup = drv["ParentOperationGroup"].ToString().TrimEnd(new char[0]);
                    OperationGroupCode = drv["OperationGroupCode"].ToString().TrimEnd(new char[0]);
                    OperationGroup = drv["OperationGroup"].ToString().TrimEnd(new char[0]);
                    // The key passed to the page is the same "Caption(FieldName)" string used as
                    // the field node's Name.
                    NodeKey = FieldCaption + "(" + FieldName + ")";
                    mPage.UIOpenPageField(FieldName, FieldCaption, ParentOperationGroupCode, ParentOperationGroup, OperationGroupCode, OperationGroup, "", "", NodeKey);
                    return;
                }

                OperationGroupCodes = new System.Text.StringBuilder();
                OperationGroupSqls = new System.Text.StringBuilder();
                NodeName = e.Node.Name.TrimEnd(new char[0]);
                // For non-leaf nodes the Tag is a string: empty for the top node and the field key
                // for field and parent nodes.
                NodeKey = e.Node.Tag.ToString().TrimEnd(new char[0]);
                if (NodeKey == "")
                {
                    // Selecting the top node moves the selection to the first field node, which
                    // raises this handler again for that node.
                    if (treeView.Nodes["所有字段"].Nodes.Count > 0)
                        treeView.SelectedNode = treeView.Nodes["所有字段"].Nodes[0];
                    return;
                }

                ParentOperationGroupCode = "";
                // A field node has Name equal to Tag; a parent node has its own "Parent(Code)"
                // Name and the field key as Tag.
                if (NodeName == NodeKey)
                {
                    // Takes the text between the last "(" and the last ")": "Price(UnitPrice)"
                    // gives "UnitPrice", and a parenthesis inside the caption does not change the
                    // result.
                    FieldName = NodeName.Substring(NodeName.LastIndexOf("(") + 1, NodeName.LastIndexOf(")") - NodeName.LastIndexOf("(") - 1);
                }
                else
                {
                    FieldName = NodeKey.Substring(NodeKey.LastIndexOf("(") + 1, NodeKey.LastIndexOf(")") - NodeKey.LastIndexOf("(") - 1);
                    // The parent code is cut from the first bracketed part of the Name, so
                    // "Sales(P01)" gives "P01".
                    ParentOperationGroupCode = NodeName.Substring(NodeName.IndexOf("(") + 1, NodeName.IndexOf(")") - NodeName.IndexOf("(") - 1);
                }
                mPage.UIOpenPageField(FieldName, "", ParentOperationGroupCode, "", "", "", OperationGroupCodes.ToString(), OperationGroupSqls.ToString(), NodeKey);
            }
            catch (Exception ex)
            {
                // Any failure while reading the node or opening the page is handed to
                // DealWithError instead of propagating out of the event.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private void TreeViewGotFocus(object Object, EventArgs e)
        {
            // Restores the default colours while the tree has focus and shows its own selection
            // highlight.
            if (treeView.SelectedNode != null)
            {
                treeView.SelectedNode.ForeColor = Color.Black;
                treeView.SelectedNode.BackColor = Color.Empty;
            }
        }

        private void TreeViewLostFocus(object Object, EventArgs e)
        {
            // Repaints the selected node red on light grey so the selection stays visible after
            // focus leaves the tree.
            if (treeView.SelectedNode != null)
            {
                treeView.SelectedNode.ForeColor = Color.Red;
                treeView.SelectedNode.BackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Walks the tree depth first and collects quoted, comma-separated lists of distinct field
        /// names and group codes from the leaves only; leaves (F1,G1) and (F1,G2) give "'F1'" and
        /// "'G1','G2'".
        /// </summary>
        private void FindPreSubNodeOperationGroupCode(TreeNodeCollection tnc, StringBuilder sbFieldNames, StringBuilder sbOperationGroupCodes)
        {
            DataRowView drv;
            string fieldName;
            string operationGroupCode;
            int i;
            for (i = 0; i < (tnc.Count); i++)
            {
                // A node with children is never collected itself, only its descendants.
                if (tnc[i].Nodes.Count > 0)
                {
                    FindPreSubNodeOperationGroupCode(tnc[i].Nodes, sbFieldNames, sbOperationGroupCodes);
                    continue;
                }
                drv = tnc[i].Tag as DataRowView;
                if (drv == null)
                    continue;
                fieldName = drv["FieldName"].ToString().TrimEnd(new char[0]);
                operationGroupCode = drv["OperationGroupCode"].ToString().TrimEnd(new char[0]);

                // Duplicates are found by a substring search for the quoted value, and a comma
                // goes before every item except the first.
                if (!sbFieldNames.ToString().Contains("'" + fieldName + "'"))
                {
                    if (sbFieldNames.ToString() != "")
                        sbFieldNames.Append(",");
                    sbFieldNames.Append("'" + fieldName + "'");
                }
                if (!sbOperationGroupCodes.ToString().Contains("'" + operationGroupCode + "'"))
                {
                    if (sbOperationGroupCodes.ToString() != "")
                        sbOperationGroupCodes.Append(",");
                    sbOperationGroupCodes.Append("'" + operationGroupCode + "'");
                }
            }
        }

        #endregion

        #region IAdapterResult 成员


        /// <summary>
        /// The tree has no current grid row, so this is always null and CurrentRowIndex is always
        /// -1.
        /// </summary>
        public System.Data.DataRow CurrentRow
        {
            get { return null; }
        }

        public int CurrentRowIndex
        {
            get { return -1; }
        }

        public event System.EventHandler CurrentRowIndexChanged
        {
            add
            {
                EventHandler oldValue, temp, newValue;

                // Reads the current delegate, builds the combined one, and stores it only if no
                // other thread replaced the field meanwhile; otherwise it retries with the newer
                // value.
                do
                {
                    oldValue = CurrentRowIndexChangedEvent;

                    newValue = (EventHandler)Delegate.Combine(oldValue, value);
                    temp = System.Threading.Interlocked.CompareExchange<EventHandler>(ref CurrentRowIndexChangedEvent, newValue, oldValue);
                }
                while (temp != oldValue);
            }
            remove
            {
                EventHandler oldValue, temp, newValue;

                do
                {
                    oldValue = CurrentRowIndexChangedEvent;
                    
                    // Removal uses the same retry loop, so concurrent add and remove calls do not
                    // lose each other's handlers.
                    newValue = (EventHandler)Delegate.Remove(oldValue, value);
                    
                    temp = System.Threading.Interlocked.CompareExchange<EventHandler>(ref CurrentRowIndexChangedEvent, newValue, oldValue);
                }
                while (temp != oldValue);

            }
        }

        #endregion


        public void ClearTreeViewData()
        {
            // ShowResultData adds a new top node without removing old ones, and key lookups return
            // the first node with a matching name, so the tree must be cleared before it is
            // redrawn.
            treeView.Nodes.Clear();
        }


        #region IAdapterResult 接口实现

        public Dictionary<System.Data.DataRow, System.Data.DataRow> GetOriginalAndReturnRelation(System.Data.DataSet dsReturn)
        {
            return null;
        }

        public void BeforeRefreshResult()
        {
        }

        public void AfterRefreshResult()
        {
        }

        public bool IgnoreInputChanged
        {
            // Always false; assigned values are discarded.
            get { return false; }
            set { }
        }

        public void CreateGridColumn(IAdapterResultCreateColumnArgs args)
        {
        }

        public void DeleteAllRows()
        {
        }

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
        /// No primary-key sequence exists for the tree; the outputs are an empty string and index
        /// -1.
        /// </summary>
        public void GetPKeyValueSeq(out string strPKeyValueSeq, out int iSeqIndex)
        {
            strPKeyValueSeq = "";
            iSeqIndex = -1;
        }
        #endregion
    }
}
