/*
 * Lets the user tick product categories and their headers in one checkbox tree and structure items
 * in a second tree, then shows two formula lists filtered by those choices. The page parameters
 * passed in supply the starting header ID list. OnLoad builds the structure tree, then the
 * category tree, and only then the two query objects. After that, every check change writes fresh
 * comma-separated ID lists into the queries' PageParms and requeries them. Calculating first has
 * both queries perform their actions, then runs a stored procedure once per checked header, while
 * dialogs for adding a structure item or copying a category report back through events that
 * refresh the trees and lists.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.Presentation;
using ZalveZa.Properties;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Presentation;
using ZalveZa.Styles;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

#endregion

namespace ZalveZa.SM
{
    /// <summary>
    ///   费用公式统一起算费用公式操作类
    /// </summary>
    public class frmFormulaMultiEdit : UIPageBase
    {
        #region 变量 属性

        /// <summary>
        ///   传入页面参数(用于保存)
        /// </summary>
        private StringDict dicFilter;

        /// <summary>
        ///   列表查询页面
        /// </summary>
        private FormulaMulti_Query pqtFormulaMulti;

        /// <summary>
        ///   SN公式列表查询页面
        /// </summary>
        private SNFormulaMulti_Query pqtSNFormulaMulti;

        /// <summary>
        ///   适配器
        /// </summary>
        private FormulaMulti_Result rstFormulaMulti;

        #endregion

        #region 自定义事件

        /// <summary>
        ///   页面初始化
        /// </summary>
        public frmFormulaMultiEdit(StringDict pageParms)
        {
            // The controls are created here, so the handlers below can only be attached after this
            // call.
            InitializeComponent();

            btnClose.Click += btnClose_Click;
            btnStruct.Click += btnStruct_Click;
            btnCalculate.Click += btnCalculate_Click;

            // Its BOMDoorHeaderIDList entry seeds both trees and both queries at load, and the
            // category tree's AfterCheck overwrites it, so InitStructTree always reads the current
            // selection from here.
            dicFilter = pageParms;

            // The batch replace button and the copy menu item get their Click handlers inside
            // InitializeComponent, not here.
            trvProductType.AfterCheck += trvProductType_AfterCheck;
            trvProductType.NodeMouseClick += trvProductType_NodeMouseClick;
            trvStruct.AfterCheck += trvStruct_AfterCheck;
            btnSave.Click += btnSave_Click;
        }

        /// <summary>
        ///   产品类别树节点选择
        /// </summary>
        private void trvProductType_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                // Only right clicks are handled; selecting the node first makes btnCopyItem_Click
                // work on the node under the pointer.
                if (e.Button == MouseButtons.Right)
                {
                    trvProductType.SelectedNode = e.Node;

                    TreeNode trn = (TreeNode)trvProductType.GetNodeAt(e.X, e.Y);

                    if (trn != null)
                    {
                        // The menu is a field that is not attached to the tree, so it is shown by
                        // hand at the click point relative to the tree.
                        ContextMenuStrip.Show(trvProductType, new Point(e.X, e.Y));
                    }
                }
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        /// <summary>
        /// 右击复制
        /// </summary>       
        private void btnCopyItem_Click(object sender, EventArgs e)
        {
            try
            {
                // flag is 0 when the selected node has children and 1 when it is a leaf, and it is
                // passed to the copy dialog as is.
                int flag = trvProductType.SelectedNode.Nodes.Count > 0 ? 0 : 1;

                long parentID = Convert.ToInt64(trvProductType.SelectedNode.Tag);

                // -1 is the Tag of the catch-all node that InitProductTypeTree adds; that node and
                // 1009 are refused before the dialog opens.
                if (parentID == -1 || parentID == 1009)
                {
                    WinFunction.ShowNormalMessage("只能复制有效的类别");
                    return;
                }

                frmMultiCopyItemCodeName frm = new frmMultiCopyItemCodeName(parentID, flag);
                frm.CopyItemEventHandle += frm_CopyItemEventHandle;
                RequestPage.ShowDialogPage(frm);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 复制类别事件
        /// </summary>
        private void frm_CopyItemEventHandle(object sender, ZalveZa.SM.Args.CopyItemArgs e)
        {
            try
            {
                // The rebuild reloads categories and headers from the database and re-checks the
                // headers listed in dicFilter, which every AfterCheck keeps current.
                this.InitProductTypeTree();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        ///   保存
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Both query objects are told to perform these named actions; nothing else happens
                // here.
                pqtFormulaMulti.PerformAction("btnCalculate");
                pqtSNFormulaMulti.PerformAction("btnSave");
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        /// <summary>
        ///   保存并计算
        /// </summary>
        private void btnCalculate_Click(object sender, EventArgs e)
        {
            try
            {
                // The same two actions as btnSave_Click run first, so the calculation below
                // follows the save.
                pqtFormulaMulti.PerformAction("btnCalculate");
                pqtSNFormulaMulti.PerformAction("btnSave");

                // With nothing checked, CalSelectNode returns "" and Split yields one empty entry,
                // which the loop skips.
                string[] idArray = CalSelectNode(trvProductType.Nodes[0]).Split(',');

                // One parameter table is reused for every call: Clear empties it each time and
                // only BOMDoorHeaderID is filled, so SessionID and LoginName stay DBNull.
                DataTable dt = new DataTable();
                dt.Columns.Add("BOMDoorHeaderID", typeof(long));
                dt.Columns.Add("SessionID", typeof(long));
                dt.Columns.Add("LoginName", typeof(string));

                string strErr = "";

                DataView dv = null;
                DataSet ds = null;

                for (int i = 0; i < idArray.Length; i++)
                {
                    if (idArray[i] != "")
                    {
                        dt.Clear();
                        DataRow dr = dt.NewRow();

                        dr["BOMDoorHeaderID"] = idArray[i];

                        dt.Rows.Add(dr);
                        dt.AcceptChanges();

                        // Each header runs on its own, so one failure does not stop the rest, and
                        // messages pile up one per line. For IDs "5,7" where only 7 throws, both
                        // calls run and only 7's message is shown.
                        try
                        {
                            ClientExcuteSQL.ExecuteSP(1001600, dt, ref dv, ref ds);
                        }
                        catch (Exception exp)
                        {
                            if (strErr != "")
                            {
                                strErr += "\n";
                            }

                            strErr += exp.Message;
                        }
                    }
                }

                // The success text is shown only when no call threw.
                if (strErr == "")
                {
                    strErr = "保存并计算成功";
                }

                WinFunction.ShowNormalMessage(strErr);
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        /// <summary>
        ///   结构类别树节点选择
        /// </summary>
        private void trvStruct_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Unhooking stops the Checked changes made below from re-entering this handler,
                // and finally hooks it back even if something throws.
                trvStruct.AfterCheck -= trvStruct_AfterCheck;

                TreeNode trn = e.Node;

                if (trn.Nodes != null && trn.Nodes.Count != 0)
                {
                    // A check change on a branch cascades to all of its descendants.
                    SetChildrenNodeCheck(trn, trn.Checked);
                }

                // Checking a node checks every ancestor up to the root.
                if (trn.Checked)
                {
                    while (trn.Parent != null)
                    {
                        trn = trn.Parent;
                        trn.Checked = true;
                    }
                }
                else
                {
                    // Unchecking climbs while the current node has no checked sibling. At the
                    // first level that still has a checked sibling it stops, so that parent and
                    // the nodes above it stay checked.
                    while (trn.Parent != null)
                    {
                        bool flag = true;

                        foreach (TreeNode node in trn.Parent.Nodes)
                        {
                            if (node.Checked)
                            {
                                flag = false;
                                break;
                            }
                        }

                        trn = trn.Parent;

                        if (!flag)
                        {
                            break;
                        }

                        trn.Checked = false;
                    }
                }
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
            finally
            {
                trvStruct.AfterCheck += trvStruct_AfterCheck;

                // Whatever happened above, the formula list is refilled from the checked leaf
                // structure IDs.
                string idlist = CalSelectNode(trvStruct.Nodes[0]);

                pqtFormulaMulti.PageParms["BOMDoorStructIDList"] = idlist;

                pqtFormulaMulti.PerformQuery();
            }
        }

        /// <summary>
        ///   产品类别树节点勾选
        /// </summary>
        private void trvProductType_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                // The cascade is the same as in trvStruct_AfterCheck, with this handler unhooked
                // while it sets Checked on other nodes.
                trvProductType.AfterCheck -= trvProductType_AfterCheck;

                TreeNode trn = e.Node;

                if (trn.Nodes != null && trn.Nodes.Count != 0)
                {
                    SetChildrenNodeCheck(trn, trn.Checked);
                }

                if (trn.Checked)
                {
                    while (trn.Parent != null)
                    {
                        trn = trn.Parent;
                        trn.Checked = true;
                    }
                }
                else
                {
                    while (trn.Parent != null)
                    {
                        bool flag = true;

                        foreach (TreeNode node in trn.Parent.Nodes)
                        {
                            if (node.Checked)
                            {
                                flag = false;
                                break;
                            }
                        }

                        trn = trn.Parent;

                        if (!flag)
                        {
                            break;
                        }

                        trn.Checked = false;
                    }
                }
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
            finally
            {
                trvProductType.AfterCheck += trvProductType_AfterCheck;

                // The new header list goes into dicFilter first because InitStructTree reads it
                // from there.
                string idlist = CalSelectNode(trvProductType.Nodes[0]);

                this.dicFilter["BOMDoorHeaderIDList"] = idlist;

                // The structure tree is rebuilt from the new headers with every item checked, so
                // earlier structure unchecks are dropped.
                InitStructTree();

                string structIdList = CalSelectNode(trvStruct.Nodes[0]);

                // The formula list gets both lists; the SN list only ever gets the header list.
                pqtFormulaMulti.PageParms["BOMDoorHeaderIDList"] = idlist;
                pqtFormulaMulti.PageParms["BOMDoorStructIDList"] = structIdList;
                pqtSNFormulaMulti.PageParms["BOMDoorHeaderIDList"] = idlist;

                pqtFormulaMulti.PerformQuery();
                pqtSNFormulaMulti.PerformQuery();
            }
        }

        /// <summary>
        /// 设置子节点勾选状态
        /// </summary>
        /// <param name="selectedNode"></param>
        /// <param name="isChecked"></param>
        private void SetChildrenNodeCheck(TreeNode selectedNode, bool isChecked)
        {
            // The walk is depth first, so descendants are set before the node itself. Callers
            // unhook AfterCheck, so these sets do not re-enter the handlers.
            foreach (TreeNode node in selectedNode.Nodes)
            {
                if (node.Nodes != null && node.Nodes.Count != 0)
                {
                    SetChildrenNodeCheck(node, isChecked);
                }

                node.Checked = isChecked;
            }
        }

        /// <summary>
        ///   增加结构类别模块
        /// </summary>
        private void btnStruct_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog receives the currently checked header IDs as one comma-separated
                // string.
                frmAddStruct frm = new frmAddStruct(CalSelectNode(trvProductType.Nodes[0]));
                frm.AfterAddStruct += frm_AfterAddStruct;

                RequestPage.ShowDialogPage(frm);
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        /// <summary>
        ///   批量替换
        /// </summary>
        private void btnBatchReplace_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog is given the formula grid itself, never the SN grid.
                frmFormulaMultiReplace oPageGroup = new frmFormulaMultiReplace(grdFormula);

                RequestPage.ShowDialogPage(oPageGroup);
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        /// <summary>
        /// Handles a structure item added through frmAddStruct. The formula list is requeried at
        /// once, and again after a new node is added.
        /// </summary>
        private void frm_AfterAddStruct(object sender, ZalveZa.SM.Args.AddStructArgs e)
        {
            this.pqtFormulaMulti.PerformQuery();

            TreeNode tn = new TreeNode();

            tn.Tag = e.BOMDoorStructID;
            tn.Text = e.BOMDoorStructNCodeName;

            // Checked is set before the node joins the tree, so no AfterCheck fires for it.
            tn.Checked = true;

            // Struct tree Tags hold strings because InitStructTree stores ToString values, so both
            // sides are compared as text. An ID already present returns after only the first
            // requery.
            foreach (TreeNode node in trvStruct.Nodes[0].Nodes)
            {
                if (node.Tag.ToString() == e.BOMDoorStructID.ToString())
                {
                    return;
                }
            }

            trvStruct.Nodes[0].Nodes.Add(tn);

            // The new node is checked, so its ID is part of this list.
            pqtFormulaMulti.PageParms["BOMDoorStructIDList"] = CalSelectNode(trvStruct.Nodes[0]);

            this.pqtFormulaMulti.PerformQuery();
        }

        /// <summary>
        ///   关闭页面
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        /// <summary>
        ///   页面加载
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // The trees are built before the query objects exist, yet the AfterCheck handlers use
            // those objects. Both builders therefore set Checked only on nodes not yet attached to
            // a TreeView, which raises no AfterCheck.
            base.OnLoad(e);

            InitStructTree();

            InitProductTypeTree();

            InitFtmQuery();

            InitSNFormulaQuery();
        }

        /// <summary>
        ///   配置查询条件:公式列表
        /// </summary>
        private void InitFtmQuery()
        {
            StringDict pageParms = new StringDict();

            pageParms.Add("_BizObjID", "11046");
            pageParms.Add("BOMDoorHeaderIDList", dicFilter["BOMDoorHeaderIDList"].ToString());

            pqtFormulaMulti = new FormulaMulti_Query(pageParms, this.Controls);

            // The handler is subscribed before OpenByConfig so it can hand back the result adapter
            // for grdFormula when the query opens.
            pqtFormulaMulti.UIOpenResult += FormulaMulti_UIOpenResult;

            // The developer configuration menu on the grid is created only when the application
            // setting allows it.
            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
            {
                this.pqtFormulaMulti.CreateDevConfigMenu(new Control[]
                	{this.grdFormula});
            }

            pqtFormulaMulti.OpenByConfig();
        }

        /// <summary>
        ///   配置查询条件:SN公式列表
        /// </summary>
        private void InitSNFormulaQuery()
        {
            StringDict pageParms = new StringDict();

            pageParms.Add("_BizObjID", "11091");
            // This uses the same header list as the formula query, but this query is never given a
            // structure list.
            pageParms.Add("BOMDoorHeaderIDList", dicFilter["BOMDoorHeaderIDList"].ToString());

            pqtSNFormulaMulti = new SNFormulaMulti_Query(pageParms, this.Controls);

            pqtSNFormulaMulti.UIOpenResult += SNFormulaMulti_UIOpenResult;

            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
            {
                this.pqtSNFormulaMulti.CreateDevConfigMenu(new Control[]
                	{this.grdSNFormula});
            }

            pqtSNFormulaMulti.OpenByConfig();
        }

        /// <summary>
        /// 机制SN批量计算sn公式结果集
        /// </summary>
        private void SNFormulaMulti_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // A fresh grid adapter is made on each open and is not kept in a field.
                e.ResultAdapter = new AdapterResultGrid(grdSNFormula);
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        /// <summary>
        ///   函数适配器
        /// </summary>
        private void FormulaMulti_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // This is kept in rstFormulaMulti, which each open replaces.
                rstFormulaMulti = new FormulaMulti_Result(grdFormula);
                e.ResultAdapter = rstFormulaMulti;
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        /// <summary>
        /// 产品类别初始化树节点
        /// </summary>
        private void InitProductTypeTree()
        {
            // A new image list is made on every rebuild. The root uses index 0, categories index 2
            // and headers index 3; index 1 is not used by this method.
            trvProductType.ImageList = new ImageList();

            trvProductType.ImageList.ImageSize = Sheet.Images.TVCodeTop.Size;

            trvProductType.ImageList.Images.Add(Sheet.Images.TVCodeWarehouse);
            trvProductType.ImageList.Images.Add(Sheet.Images.TVFiscalPeriodOpen);
            trvProductType.ImageList.Images.Add(Sheet.Images.TVCodeItem);
            trvProductType.ImageList.Images.Add(Sheet.Images.TVCodeChild);

            trvProductType.Nodes.Clear();

            DataView dvType = (DataView)ClientExcuteSQL.ExecuteViewQuery(1002000, "");

            // Rows are processed in parent-then-text order, so siblings appear sorted by text.
            // Parents are looked up in dicParentNode as rows go by, so a row whose parent row
            // sorts later is skipped.
            dvType.Sort = "fTVParentItemID,fTVItemText asc";

            DataTable dtType = dvType.ToTable();

            // Item IDs map to their nodes, with the root under key 0, so rows whose parent is 0
            // become top-level categories.
            Dictionary<long, TreeNode> dicParentNode = new Dictionary<long, TreeNode>();

            // The root has no Tag and always starts checked. It is attached to the TreeView only
            // at the very end.
            TreeNode ptn = new TreeNode();

            ptn.Text = "";
            ptn.Checked = true;
            ptn.ImageIndex = 0;
            ptn.SelectedImageIndex = 0;

            dicParentNode.Add(0L, ptn);

            for (int i = 0; i < dtType.Rows.Count; i++)
            {
                long ItemID = dtType.Rows[i]["fTVItemID"] == System.DBNull.Value ? -1 : Convert.ToInt64(dtType.Rows[i]["fTVItemID"]);
                string ItemName = dtType.Rows[i]["fTVItemName"] == System.DBNull.Value ? "" : dtType.Rows[i]["fTVItemName"].ToString();
                // A DBNull parent becomes -1, which is registered only after this loop, so such
                // rows are skipped.
                long ParentItemID = dtType.Rows[i]["fTVParentItemID"] == System.DBNull.Value ? -1 : Convert.ToInt64(dtType.Rows[i]["fTVParentItemID"]);

                if (!dicParentNode.ContainsKey(ParentItemID))
                {
                    continue;
                }

                TreeNode ctn = new TreeNode();

                ctn.Text = ItemName;
                ctn.Tag = ItemID;
                ctn.ImageIndex = 2;
                ctn.SelectedImageIndex = 2;

                dicParentNode[ParentItemID].Nodes.Add(ctn);

                // Registering each node lets later rows and headers attach beneath it; a repeated
                // fTVItemID makes Add throw.
                dicParentNode.Add(ItemID, ctn);
            }

            // This catch-all node with Tag -1 collects headers whose ItemPropertyNCodeID01 is
            // DBNull, since those map to -1.
            TreeNode otn = new TreeNode();

            otn.Text = "";
            otn.Tag = -1;
            otn.ImageIndex = 2;
            otn.SelectedImageIndex = 2;

            dicParentNode[0L].Nodes.Add(otn);

            dicParentNode.Add(-1L, otn);

            // One view is read twice through RowFilter: first the headers in dicFilter's list,
            // added checked, then the rest, added unchecked.
            DataView dvHeader = (DataView)ClientExcuteSQL.ExecuteViewQuery(1001600, "ItemType=0");

            dvHeader.RowFilter = "BOMDoorHeaderID in (" + dicFilter["BOMDoorHeaderIDList"] + ")";

            DataTable dtSelected = dvHeader.ToTable();

            for (int i = 0; i < dtSelected.Rows.Count; i++)
            {
                long HeaderID = dtSelected.Rows[i]["BOMDoorHeaderID"] == System.DBNull.Value ? -1 : Convert.ToInt64(dtSelected.Rows[i]["BOMDoorHeaderID"]);
                string HeaderName = dtSelected.Rows[i]["ItemNCodeName"] == System.DBNull.Value ? "" : dtSelected.Rows[i]["ItemNCodeName"].ToString();
                long TypeID = dtSelected.Rows[i]["ItemPropertyNCodeID01"] == System.DBNull.Value ? -1 : Convert.ToInt64(dtSelected.Rows[i]["ItemPropertyNCodeID01"]);

                // Headers whose type matches no registered node are left out of the tree.
                if (!dicParentNode.ContainsKey(TypeID))
                {
                    continue;
                }

                TreeNode htn = new TreeNode();

                htn.Text = HeaderName;
                htn.Tag = HeaderID;
                htn.Checked = true;
                htn.ImageIndex = 3;
                htn.SelectedImageIndex = 3;

                dicParentNode[TypeID].Nodes.Add(htn);

                // Climbs to the root, checking each category above the header.
                while (htn.Parent != null)
                {
                    htn = htn.Parent;
                    htn.Checked = true;
                }
            }

            // The second pass leaves ancestors as they are, so an unchecked header never unchecks
            // its category.
            dvHeader.RowFilter = "BOMDoorHeaderID not in (" + dicFilter["BOMDoorHeaderIDList"] + ")";

            DataTable dtOther = dvHeader.ToTable();

            for (int i = 0; i < dtOther.Rows.Count; i++)
            {
                long HeaderID = dtOther.Rows[i]["BOMDoorHeaderID"] == System.DBNull.Value ? -1 : Convert.ToInt64(dtOther.Rows[i]["BOMDoorHeaderID"]);
                string HeaderName = dtOther.Rows[i]["ItemNCodeName"] == System.DBNull.Value ? "" : dtOther.Rows[i]["ItemNCodeName"].ToString();
                long TypeID = dtOther.Rows[i]["ItemPropertyNCodeID01"] == System.DBNull.Value ? -1 : Convert.ToInt64(dtOther.Rows[i]["ItemPropertyNCodeID01"]);

                if (!dicParentNode.ContainsKey(TypeID))
                {
                    continue;
                }

                TreeNode htn = new TreeNode();

                htn.Text = HeaderName;
                htn.Tag = HeaderID;
                htn.ImageIndex = 3;
                htn.SelectedImageIndex = 3;

                dicParentNode[TypeID].Nodes.Add(htn);
            }

            trvProductType.Nodes.Add(ptn);

            trvProductType.ExpandAll();

            // After ExpandAll, the root is scrolled into view.
            trvProductType.Nodes[0].EnsureVisible();
        }

        /// <summary>
        ///   初始化结构类别树节点
        /// </summary>
        private void InitStructTree()
        {
            trvStruct.Nodes.Clear();

            // Only numeric entries reach the SQL text. An empty result becomes "0" so the IN
            // clause still has one value.
            string headerIDList = ToSafeIdList(dicFilter["BOMDoorHeaderIDList"].ToString());

            if (headerIDList == "")
            {
                headerIDList = "0";
            }

            // The result is a flat tree: one root with one child per structure item linked to the
            // headers through MMBOMDoorDetail.
            DataTable dt = ((DataView)ClientExcuteSQL.ExecuteViewQuery(30300, "NCodeItemID in (select BOMDoorStructID from MMBOMDoorDetail where BOMDoorHeaderID in (" + headerIDList + ") and BOMDoorFormulaType in (0,1,2))")).ToTable();

            TreeNode ptn = new TreeNode();

            ptn.Text = "";
            ptn.Checked = true;

            trvStruct.Nodes.Add(ptn);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                TreeNode ctn = new TreeNode();

                ctn.Text = dt.Rows[i]["NCodeName"].ToString();
                // The Tag is stored as a string, which the duplicate check in frm_AfterAddStruct
                // depends on.
                ctn.Tag = dt.Rows[i]["NCodeItemID"].ToString();
                // Every structure item starts checked, so after a rebuild all structures linked to
                // the headers are selected.
                ctn.Checked = true;

                trvStruct.Nodes[0].Nodes.Add(ctn);
            }

            trvStruct.ExpandAll();
        }

        /// <summary>
        /// 只保留数字编号
        /// </summary>
        private static string ToSafeIdList(string idList)
        {
            // Splits on commas, trims each part, keeps only what parses as long and writes it back
            // in plain form. For example, " 12, x,007" gives "12,7", and null gives "".
            List<string> ids = new List<string>();

            foreach (string id in (idList ?? "").Split(','))
            {
                long value;

                if (long.TryParse(id.Trim(), out value))
                {
                    ids.Add(value.ToString());
                }
            }

            return string.Join(",", ids.ToArray());
        }

        /// <summary>
        /// 获取选中的末级节点
        /// </summary>
        /// <param name="tn"></param>
        /// <returns></returns>
        private string CalSelectNode(TreeNode tn)
        {
            // Collects the Tags of checked leaves under tn, depth first in tree order, joined by
            // commas. Branch nodes are never added, checked or not, while a childless node counts
            // as a leaf at any depth. Example: root → A [header 5 checked, header 6 unchecked], B
            // childless, checked, Tag 3 → "5,3".
            string SelectNode = "";

            foreach (TreeNode subTn in tn.Nodes)
            {
                if (subTn.Nodes.Count != 0)
                {
                    string childNodes = CalSelectNode(subTn);

                    // Empty child results are skipped so the list never gets doubled commas.
                    if (childNodes != "")
                    {
                        if (SelectNode != "")
                        {
                            SelectNode = SelectNode + ",";
                        }

                        SelectNode = SelectNode + childNodes;
                    }
                }
                else if (subTn.Checked == true)
                {
                    if (SelectNode != "")
                    {
                        SelectNode = SelectNode + ",";
                    }

                    SelectNode = SelectNode + subTn.Tag;
                }
            }

            return SelectNode;
        }

        #endregion

        #region 基本方法

        /// <summary>
        ///   页面准备完成
        /// </summary>
        public override void PreShowPage()
        {
            // The base preparation runs first; then the page-ready event is raised.
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            OnPageReady(e);
        }

        /// <summary>
        ///   释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only when disposing are the components freed, which includes the context menu built
            // on this container.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 控件初始化

        /// <summary>
        ///   Required method for Designer support - do not modify
        ///   the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFormulaMultiEdit));
            this.toolStrip1 = new ZalveZa.Controls.ERPToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSave = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnCalculate = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnStruct = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnBatchReplace = new ZalveZa.Controls.ERPToolButtonPerm();
            this.pnlAll = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.tcFormula = new System.Windows.Forms.TabControl();
            this.tpMaterialGlass = new System.Windows.Forms.TabPage();
            this.grdFormula = new ZalveZa.Controls.TSDataGridViewExt();
            this.tpSN = new System.Windows.Forms.TabPage();
            this.grdSNFormula = new ZalveZa.Controls.TSDataGridViewExt();
            this.pnlList = new System.Windows.Forms.Panel();
            this.pnlProductType = new System.Windows.Forms.Panel();
            this.gpbProductType = new System.Windows.Forms.GroupBox();
            this.trvProductType = new System.Windows.Forms.TreeView();
            this.pnlStruct = new System.Windows.Forms.Panel();
            this.gpbStruct = new System.Windows.Forms.GroupBox();
            this.trvStruct = new System.Windows.Forms.TreeView();
            this.ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CopyTreeNode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1.SuspendLayout();
            this.pnlAll.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.tcFormula.SuspendLayout();
            this.tpMaterialGlass.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFormula)).BeginInit();
            this.tpSN.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSNFormula)).BeginInit();
            this.pnlList.SuspendLayout();
            this.pnlProductType.SuspendLayout();
            this.gpbProductType.SuspendLayout();
            this.pnlStruct.SuspendLayout();
            this.gpbStruct.SuspendLayout();
            this.ContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.toolStripSeparator4,
            this.btnSave,
            this.btnCalculate,
            this.btnStruct,
            this.btnBatchReplace});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1081, 35);
            this.toolStrip1.TabIndex = 1;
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
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 35);
            // 
            // btnSave
            // 
            this.btnSave.ButtonOperationCode = null;
            this.btnSave.Image = Resources.btnSave;
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(33, 32);
            this.btnSave.Text = "";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.Visible = false;
            // 
            // btnCalculate
            // 
            this.btnCalculate.ButtonOperationCode = null;
            this.btnCalculate.Image = ((System.Drawing.Image)(resources.GetObject("btnCalculate.Image")));
            this.btnCalculate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(69, 32);
            this.btnCalculate.Text = "";
            this.btnCalculate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnStruct
            // 
            this.btnStruct.ButtonOperationCode = null;
            this.btnStruct.Image = Resources.btnOpenAdd;
            this.btnStruct.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStruct.Name = "btnStruct";
            this.btnStruct.Size = new System.Drawing.Size(81, 32);
            this.btnStruct.Text = "";
            this.btnStruct.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnBatchReplace
            // 
            this.btnBatchReplace.ButtonOperationCode = null;
            this.btnBatchReplace.Image = ((System.Drawing.Image)(resources.GetObject("btnBatchReplace.Image")));
            this.btnBatchReplace.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBatchReplace.Name = "btnBatchReplace";
            this.btnBatchReplace.Size = new System.Drawing.Size(105, 32);
            this.btnBatchReplace.Text = "";
            this.btnBatchReplace.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnBatchReplace.Click += new System.EventHandler(this.btnBatchReplace_Click);
            // 
            // pnlAll
            // 
            this.pnlAll.Controls.Add(this.pnlMain);
            this.pnlAll.Controls.Add(this.pnlList);
            this.pnlAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAll.Location = new System.Drawing.Point(0, 35);
            this.pnlAll.Name = "pnlAll";
            this.pnlAll.Size = new System.Drawing.Size(1081, 573);
            this.pnlAll.TabIndex = 2;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tcFormula);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(255, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(826, 573);
            this.pnlMain.TabIndex = 1;
            // 
            // tcFormula
            // 
            this.tcFormula.Controls.Add(this.tpMaterialGlass);
            this.tcFormula.Controls.Add(this.tpSN);
            this.tcFormula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcFormula.Location = new System.Drawing.Point(0, 0);
            this.tcFormula.Name = "tcFormula";
            this.tcFormula.SelectedIndex = 0;
            this.tcFormula.Size = new System.Drawing.Size(826, 573);
            this.tcFormula.TabIndex = 4;
            // 
            // tpMaterialGlass
            // 
            this.tpMaterialGlass.Controls.Add(this.grdFormula);
            this.tpMaterialGlass.Location = new System.Drawing.Point(4, 22);
            this.tpMaterialGlass.Name = "tpMaterialGlass";
            this.tpMaterialGlass.Padding = new System.Windows.Forms.Padding(3);
            this.tpMaterialGlass.Size = new System.Drawing.Size(818, 547);
            this.tpMaterialGlass.TabIndex = 0;
            this.tpMaterialGlass.Text = "材料门体";
            this.tpMaterialGlass.UseVisualStyleBackColor = true;
            // 
            // grdFormula
            // 
            this.grdFormula.AllowUserToDeleteRows = false;
            this.grdFormula.AllowUserToOrderColumns = true;
            this.grdFormula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdFormula.IncludeNCodeForbidden = false;
            this.grdFormula.Location = new System.Drawing.Point(3, 3);
            this.grdFormula.Name = "grdFormula";
            this.grdFormula.ReadOnly = true;
            this.grdFormula.RowTemplate.Height = 23;
            this.grdFormula.Size = new System.Drawing.Size(812, 541);
            this.grdFormula.TabIndex = 3;
            this.grdFormula.Tag = "";
            // 
            // tpSN
            // 
            this.tpSN.Controls.Add(this.grdSNFormula);
            this.tpSN.Location = new System.Drawing.Point(4, 22);
            this.tpSN.Name = "tpSN";
            this.tpSN.Padding = new System.Windows.Forms.Padding(3);
            this.tpSN.Size = new System.Drawing.Size(818, 547);
            this.tpSN.TabIndex = 1;
            this.tpSN.Text = "总成数量SN";
            this.tpSN.UseVisualStyleBackColor = true;
            // 
            // grdSNFormula
            // 
            this.grdSNFormula.AllowUserToDeleteRows = false;
            this.grdSNFormula.AllowUserToOrderColumns = true;
            this.grdSNFormula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdSNFormula.IncludeNCodeForbidden = false;
            this.grdSNFormula.Location = new System.Drawing.Point(3, 3);
            this.grdSNFormula.Name = "grdSNFormula";
            this.grdSNFormula.ReadOnly = true;
            this.grdSNFormula.RowTemplate.Height = 23;
            this.grdSNFormula.Size = new System.Drawing.Size(812, 541);
            this.grdSNFormula.TabIndex = 4;
            this.grdSNFormula.Tag = "";
            // 
            // pnlList
            // 
            this.pnlList.Controls.Add(this.pnlProductType);
            this.pnlList.Controls.Add(this.pnlStruct);
            this.pnlList.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlList.Location = new System.Drawing.Point(0, 0);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(255, 573);
            this.pnlList.TabIndex = 0;
            // 
            // pnlProductType
            // 
            this.pnlProductType.Controls.Add(this.gpbProductType);
            this.pnlProductType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProductType.Location = new System.Drawing.Point(0, 289);
            this.pnlProductType.Name = "pnlProductType";
            this.pnlProductType.Size = new System.Drawing.Size(255, 284);
            this.pnlProductType.TabIndex = 1;
            // 
            // gpbProductType
            // 
            this.gpbProductType.Controls.Add(this.trvProductType);
            this.gpbProductType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpbProductType.Location = new System.Drawing.Point(0, 0);
            this.gpbProductType.Name = "gpbProductType";
            this.gpbProductType.Size = new System.Drawing.Size(255, 284);
            this.gpbProductType.TabIndex = 0;
            this.gpbProductType.TabStop = false;
            this.gpbProductType.Text = "产品类别";
            // 
            // trvProductType
            // 
            this.trvProductType.CheckBoxes = true;
            this.trvProductType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvProductType.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.trvProductType.Location = new System.Drawing.Point(3, 17);
            this.trvProductType.Name = "trvProductType";
            this.trvProductType.Size = new System.Drawing.Size(249, 264);
            this.trvProductType.TabIndex = 0;
            // 
            // pnlStruct
            // 
            this.pnlStruct.Controls.Add(this.gpbStruct);
            this.pnlStruct.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlStruct.Location = new System.Drawing.Point(0, 0);
            this.pnlStruct.Name = "pnlStruct";
            this.pnlStruct.Size = new System.Drawing.Size(255, 289);
            this.pnlStruct.TabIndex = 0;
            // 
            // gpbStruct
            // 
            this.gpbStruct.Controls.Add(this.trvStruct);
            this.gpbStruct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpbStruct.Location = new System.Drawing.Point(0, 0);
            this.gpbStruct.Name = "gpbStruct";
            this.gpbStruct.Size = new System.Drawing.Size(255, 289);
            this.gpbStruct.TabIndex = 1;
            this.gpbStruct.TabStop = false;
            this.gpbStruct.Text = "骨架";
            // 
            // trvStruct
            // 
            this.trvStruct.CheckBoxes = true;
            this.trvStruct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvStruct.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.trvStruct.Location = new System.Drawing.Point(3, 17);
            this.trvStruct.Name = "trvStruct";
            this.trvStruct.Size = new System.Drawing.Size(249, 269);
            this.trvStruct.TabIndex = 0;
            // 
            // ContextMenuStrip
            // 
            this.ContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CopyTreeNode});
            this.ContextMenuStrip.Name = "contextMenuStrip1";
            this.ContextMenuStrip.Size = new System.Drawing.Size(143, 26);
            // 
            // CopyTreeNode
            // 
            this.CopyTreeNode.Name = "btnCopyItem";
            this.CopyTreeNode.Size = new System.Drawing.Size(142, 22);
            this.CopyTreeNode.Text = "复制类别";
            this.CopyTreeNode.Click += new System.EventHandler(this.btnCopyItem_Click);
            // 
            // frmFormulaMultiEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAll);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmFormulaMultiEdit";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(1081, 608);
            this.Tag = "";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlAll.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.tcFormula.ResumeLayout(false);
            this.tpMaterialGlass.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdFormula)).EndInit();
            this.tpSN.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSNFormula)).EndInit();
            this.pnlList.ResumeLayout(false);
            this.pnlProductType.ResumeLayout(false);
            this.gpbProductType.ResumeLayout(false);
            this.pnlStruct.ResumeLayout(false);
            this.gpbStruct.ResumeLayout(false);
            this.ContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region 私有变量

        private IContainer components;
        private ZalveZa.Controls.ERPToolStrip toolStrip1;
        private ZalveZa.Controls.ERPToolButtonPerm btnClose;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private ZalveZa.Controls.ERPToolButtonPerm btnStruct;
        private System.Windows.Forms.Panel pnlAll;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlList;
        private System.Windows.Forms.Panel pnlProductType;
        private System.Windows.Forms.Panel pnlStruct;
        private System.Windows.Forms.TreeView trvProductType;
        private System.Windows.Forms.TreeView trvStruct;
        private System.Windows.Forms.GroupBox gpbStruct;
        private System.Windows.Forms.GroupBox gpbProductType;
        private ZalveZa.Controls.TSDataGridViewExt grdFormula;
        private ZalveZa.Controls.ERPToolButtonPerm btnCalculate;
        /// <summary>
        /// This field hides the inherited Control property of the same name, so InitializeComponent
        /// fills the field, and the menu is shown only by trvProductType_NodeMouseClick.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip ContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem CopyTreeNode;
        private System.Windows.Forms.TabControl tcFormula;
        private System.Windows.Forms.TabPage tpMaterialGlass;
        private System.Windows.Forms.TabPage tpSN;
        private ZalveZa.Controls.TSDataGridViewExt grdSNFormula;
        private ZalveZa.Controls.ERPToolButtonPerm btnBatchReplace;
        /// <summary>
        /// The designer hides this button, but the constructor still wires it to btnSave_Click.
        /// </summary>
        private ZalveZa.Controls.ERPToolButtonPerm btnSave;
        #endregion
    }
}
