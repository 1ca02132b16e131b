/*
 * Builds the toolbar of tree commands and tracks selection in the code tree, deriving the current
 * item id, class id, drag level, collected code ids and a path label from the DataRow attached to
 * each selected node. OnTreeViewAfterSelect sets isFiltered and clears nCodeIdText before it calls
 * CollectChildCodeIds, which walks nodeView recursively and builds nCodeIdText into a list of item
 * ids. The rename methods each put one row into a table named "IN", submit it through
 * WSSynCaller.Execute under their own operation number, and hand the returned error values to fak.
 * The selection state lives in shared fields that the rest of the control reads: hoverTreeNode,
 * mSelectedTreeNode, itemId, ClassId, nCodeIdText, isFiltered, treeNodeLevel and currentDataRow.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Data;
using CYSAREX.Data.Contants;

namespace ZalveZa.UIBase_Perm.Controls
{
    /// <summary>
    /// NCode页面
    /// </summary>
    public partial class BDNCodePage_tv : UserControl
    {
        /// <summary>
        /// 初始化控件
        /// </summary>
        private void BuildToolbar()
        {
            //显示全部
            btnShowAllNode = new System.Windows.Forms.ToolStripButton("展开全部");
            // Each button is created with its visible caption and then wired to its click handler
            // through AddClickHandler, so a caption and its handler must be changed together.
            AddClickHandler(btnShowAllNode, new EventHandler(RefreshCollapsedTree));

            //显示当前节点所有下级节点
            btnShowThisAll = new System.Windows.Forms.ToolStripButton("展开下级全部");
            AddClickHandler(btnShowThisAll, new EventHandler(DeleteSelectedNode));

            //增加指定节点的下级节点
            btnAddChild = new System.Windows.Forms.ToolStripButton("增加下级");
            AddClickHandler(btnAddChild, new EventHandler(RaiseAddChildNCode));

            btnNodeMove = new System.Windows.Forms.ToolStripButton("移动节点");
            //移动
            AddClickHandler(btnNodeMove, new EventHandler(TransferSelectedNode));

            btnNodeBatchMove = new System.Windows.Forms.ToolStripButton("批量移动");
            // Only the batch-move button gets this extra call with false right after it is
            // created.
            eyp(btnNodeBatchMove, false);
            //批量移动
            AddClickHandler(btnNodeBatchMove, new EventHandler(MoveSelectedNode));

            //删除节点
            btnRemove = new System.Windows.Forms.ToolStripButton("删除");
            AddClickHandler(btnRemove, new EventHandler(RaiseDeleteNCode));

            //重命名节点
            btnRename = new System.Windows.Forms.ToolStripButton("重命名");
            AddClickHandler(btnRename, new EventHandler(BeginRenameNode));

            //禁用节点
            btnForbidden = new System.Windows.Forms.ToolStripButton("禁用项目");
            AddClickHandler(btnForbidden, new EventHandler(RefreshNodeClass));

            //恢复节点
            btnUnForbidden = new System.Windows.Forms.ToolStripButton("取消禁用项目");
            AddClickHandler(btnUnForbidden, new EventHandler(ReloadNodeList));

            //禁止当前节点以下所有明细分类
            btnNCodeForbidden = new System.Windows.Forms.ToolStripButton("禁用");
            AddClickHandler(btnNCodeForbidden, new EventHandler(RaiseDeleteNCodeAlt));
        }

        /// <summary>
        /// 选中树节点后，刷新当前节点的相关信息
        /// </summary>
        /// <param name="TreeNodeParent"></param>
        /// <param name="e"></param>
        private void OnTreeViewAfterSelect(TreeNode TreeNodeParent, TreeViewEventArgs e)
        {
            // The previous root node, if there is one, is passed to fab with a value taken from
            // tvList before hoverTreeNode moves to the root of the new selection, which then gets
            // normalColor.
            if (hoverTreeNode != null)
            {
                fab(hoverTreeNode, fad(tvList));
            }//if
            hoverTreeNode = FindRootNode(TreeNodeParent);
            fab(hoverTreeNode, normalColor);

            // The previously selected node is passed back to faf with a value from fae before the
            // new node becomes mSelectedTreeNode and gets defaultFontColor.
            if (mSelectedTreeNode != null)
            {
                faf(mSelectedTreeNode, fae(mSelectedTreeNode));
            }//if
            // The level is reset on every selection, so a row without an IsTopNode field keeps
            // level 0.
            treeNodeLevel = 0;

            //设置选中的内容
            mSelectedTreeNode = TreeNodeParent;
            faf(mSelectedTreeNode, defaultFontColor);

            //获取当前选中的ItemID
            if (exi(hoverTreeNode) != null)
            {
                // itemId is read from the root node's row, not from the selected node's row.
                itemId = (string)TrimEndChars(exk((DataRow)exi(hoverTreeNode), "fTVItemID").ToString(), new char[0]);
            }//if

            if (exi(TreeNodeParent) != null)
            {
                DataRow dr = (DataRow)exi(TreeNodeParent);

                // ClassId is replaced only in display modes 1, 2 and 5, or when it is 1009 or
                // TVNCodeClassID is 2082; otherwise it keeps the value from an earlier selection.
                // A DBNull or blank class id is turned into "0" before it is passed to eyf.
                if (DisplayMode == 1 || DisplayMode == 2 || DisplayMode == 5)
                {
                    ClassId = eyf(exk(dr, "fTVNCodeClassID") == (object)DBNull.Value || ews(TrimEndChars(exk(dr, "fTVNCodeClassID").ToString(), new char[0]), "") ? "0" : (string)TrimEndChars(exk(dr, "fTVNCodeClassID").ToString(), new char[0]));
                }//if
                if (ClassId == 1009 || TVNCodeClassID == 2082)
                {
                    ClassId = eyf(exk(dr, "fTVNCodeClassID") == (object)DBNull.Value || ews(TrimEndChars(exk(dr, "fTVNCodeClassID").ToString(), new char[0]), "") ? "0" : (string)TrimEndChars(exk(dr, "fTVNCodeClassID").ToString(), new char[0]));
                }//if

                // nCodeIdText is cleared and isFiltered is set here because CollectChildCodeIds
                // appends to the field and reads the flag to decide how it ends.
                nCodeIdText = "";
                isFiltered = !eyg(exk(dr, "fTVNCodeIsLeaf"));

                //设置节点所属级别(0,表示是顶层节点)，拖拽操作用
                if (exr(exq(exp(dr)), "IsTopNode"))
                {
                    // A top node outside class 1025 gets level 1 and a fixed text in nCodeIdText.
                    // Any other row gets level 0, or level 9 when fTVNCodeIsLeaf is "1", after its
                    // descendants' ids have been collected.
                    if (eyg(exk(dr, "IsTopNode")) && ClassId != 1025)
                    {
                        string lstrNCode = (string)TrimEndChars(exk(dr, "NCode").ToString(), new char[0]);
                        if (fag(lstrNCode, ""))
                        {
                            nCodeIdText = "无";
                        }
                        else if (fah(lstrNCode, ""))
                        {
                            nCodeIdText = "补料";
                        }
                        else
                        {
                            nCodeIdText = "";
                        }//if
                        treeNodeLevel = 1;
                    }
                    else
                    {
                        treeNodeLevel = 0;
                        CollectChildCodeIds(dr);
                        if (ews(TrimEndChars(exk(dr, "fTVNCodeIsLeaf").ToString(), new char[0]), "1"))
                        {
                            treeNodeLevel = 9;
                        }//if
                    }//if
                }//if

                // When the row has a blank item name, the label text falls back to what eyh
                // returns for the node.
                string lstrItemName = (string)TrimEndChars(exk(dr, "fTVItemName").ToString(), new char[0]);
                if (ews(lstrItemName, ""))
                {
                    lstrItemName = (string)eyh(TreeNodeParent);
                }//if

                //向上拼接节点路径
                TreeNode tnNode = TreeNodeParent;
                // The climb is capped at 100 ancestors. It stops at a node whose eyj result is
                // null or when the test on the parent's text fails; otherwise the parent's text is
                // joined in front of the current name with "->".
                for (int i = 0; i < 100; i++)
                {
                    if (eyj(tnNode) == null) break;
                    if (!ezz(eyh(eyj(tnNode)), "编码项目") || !ezz(eyh(eyj(tnNode)), ClassName)) break;
                    lstrItemName = (string)ewt(eyh(eyj(tnNode)), "->", lstrItemName);
                    tnNode = (TreeNode)eyj(tnNode);
                }//for

                // The label is touched only when it exists. A node with no row clears it instead.
                if (selectedItemNameLabel != null)
                {
                    fai(selectedItemNameLabel, ewu(labelPrefix, lstrItemName));
                }//if
            }
            else if (selectedItemNameLabel != null)
            {
                fai(selectedItemNameLabel, "");
            }//if

            // currentDataRow is assigned on every selection, whether or not the node carries a
            // row, and mbTreeViewBuilt is reset to false each time.
            currentDataRow = (DataRow)exi(TreeNodeParent);
            mbTreeViewBuilt = false;
        }

        /// <summary>
        /// 收集指定节点下级的编码ID
        /// </summary>
        /// <param name="pDR"></param>
        private void CollectChildCodeIds(DataRow pDR)
        {
            // The null guard also ends the recursion when a row taken from the view is null.
            if (pDR == null) return;

            #region 初始化生成的参数
            long lngItemID = ToLong(exk(pDR, "fTVItemID"));
            DataView ldataViewtvList = nodeView;
            #endregion

            // Every call scans the whole of nodeView, matching only the direct children of pDR by
            // fTVParentItemID, so the work grows with the row count times the tree depth.
            for (int i = 0; i < ezc(ldataViewtvList); i++)
            {
                long lngParentID = ToLong(GetRowValue(ezd(ldataViewtvList, i), "fTVParentItemID"));
                int iNCodeClassID = exs(GetRowValue(ezd(ldataViewtvList, i), "fTVNCodeClassID"));
                int iIsLeaf = exs(GetRowValue(ezd(ldataViewtvList, i), "fTVNCodeIsLeaf"));
                if (lngItemID != lngParentID) continue;

                // A non-leaf child is recursed into without its id being added here. Its own id
                // can be added only by the class switch at the end of that nested call.
                if (iIsLeaf != 1)
                {
                    CollectChildCodeIds((DataRow)ezf(ezd(ldataViewtvList, i)));
                    continue;
                }//if

                // A leaf child whose class is in this list adds its item id and is also recursed
                // into. Leaves of any other class are skipped.
                switch (iNCodeClassID)
                {
                    case 1:
                    case 1005:
                    case 1009:
                    case 2012:
                    case 2020:
                    case 2024:
                    case 2061:
                    case 2067:
                    case 2068:
                    case 2070:
                    case 2071:
                    case 2082:
                        // The guarded append with "," separates each new id from the ones already
                        // collected.
                        if (ezz(nCodeIdText, ""))
                            nCodeIdText = (string)ewu(nCodeIdText, ",");
                        nCodeIdText = (string)ewu(nCodeIdText, ToLong(GetRowValue(ezd(ldataViewtvList, i), "fTVItemID")).ToString());
                        CollectChildCodeIds((DataRow)ezf(ezd(ldataViewtvList, i)));
                        break;
                }//switch
            }//for

            // isFiltered is one field shared by every level of the recursion. When it is true, no
            // row's own id is added at this step, and a list that is still empty becomes "0".
            if (isFiltered)
            {
                if (ews(nCodeIdText, ""))
                    nCodeIdText = "0";
                return;
            }//if

            // Otherwise the row's own id is appended after its descendants' ids, but only if its
            // class is in the same list used for the children.
            switch (ToLong(exk(pDR, "fTVNCodeClassID")))
            {
                case 1:
                case 1005:
                case 1009:
                case 2012:
                case 2020:
                case 2024:
                case 2061:
                case 2067:
                case 2068:
                case 2070:
                case 2071:
                case 2082:
                    if (ezz(nCodeIdText, ""))
                        nCodeIdText = (string)ewu(nCodeIdText, ",");
                    nCodeIdText = (string)ewu(nCodeIdText, ToLong(exk(pDR, "fTVItemID")).ToString());
                    break;
            }//switch
        }

        /// <summary>
        /// 重命名编码(NCode明细)
        /// </summary>
        /// <param name="lngNCodeItemID"></param>
        /// <param name="strNCodeName"></param>
        /// <param name="iNCodeClassID"></param>
        public void RenameNCode(long lngNCodeItemID, string strNCodeName, int iNCodeClassID)
        {
            #region 执行更新
            // These outputs are initialised because Execute receives them by ref.
            int lErrorCode = 0;
            enDataProxyError lDataProxyErr = enDataProxyError.None;
            string iMSG = "";
            int iocsqlStatus = 0;
            DataView dvResult = null;
            DataSet DataSet01 = null;
            // The request table is named "IN" and holds only the columns the rename operation
            // takes.
            System.Data.DataTable dtChange = new DataTable("IN");
            // The SessionID and LoginName columns are declared, but no values are set for them in
            // this method.
            ezn(exq(dtChange), "SessionID", typeof(long));
            ezn(exq(dtChange), "LoginName", typeof(string));
            ezn(exq(dtChange), "NCodeItemID", typeof(long));
            ezn(exq(dtChange), "NCodeName", typeof(string));
            ezn(exq(dtChange), "NCodeClassID", typeof(int));
            //取得明细
            var dr = (DataRow)ezr(dtChange);

            //赋值
            ezs(dr, "NCodeItemID", lngNCodeItemID);
            ezs(dr, "NCodeName", strNCodeName);
            ezs(dr, "NCodeClassID", iNCodeClassID);
            ezt(ezo(dtChange), dr);
            faj(dtChange);

            iMSG = "";
            // The request goes out synchronously under operation 1000302, and the results come
            // back through the ref arguments.
            WSSynCaller.Execute(1000302, dtChange, "", ref dvResult, ref DataSet01, ref lErrorCode, ref lDataProxyErr, ref iMSG, ref iocsqlStatus);
            // fak receives the error code, the proxy error and the message returned by the call.
            fak(lErrorCode, lDataProxyErr, iMSG);

            #endregion
            return;
        }

        /// <summary>
        /// 重命名分类(NCodeClass明细)
        /// </summary>
        /// <param name="iNCodeClassID"></param>
        /// <param name="strNCodeClassName"></param>
        public void RenameNCodeClass(int iNCodeClassID, string strNCodeClassName)
        {
            #region 初始化
            int lErrorCode = 0;
            enDataProxyError lDataProxyErr = enDataProxyError.None;
            string iMSG = "";
            int iocsqlStatus = 0;
            DataView dvResult = null;
            DataSet DataSet01 = null;
            // This table has the same shape as the one in RenameNCode, but without the login and
            // item columns.
            System.Data.DataTable dtChange = new DataTable("IN");
            ezn(exq(dtChange), "SessionID", typeof(long));
            ezn(exq(dtChange), "NCodeClassID", typeof(int));
            ezn(exq(dtChange), "NCodeClassName", typeof(string));
            //取得明细
            var dr = (DataRow)ezr(dtChange);

            //赋值
            ezs(dr, "NCodeClassID", iNCodeClassID);
            ezs(dr, "NCodeClassName", strNCodeClassName);
            ezt(ezo(dtChange), dr);
            faj(dtChange);
            #endregion

            #region 执行更新
            iMSG = "";
            // The class rename is sent under its own operation number, 1001709, and its errors are
            // handed to fak in the same way.
            WSSynCaller.Execute(1001709, dtChange, "", ref dvResult, ref DataSet01, ref lErrorCode, ref lDataProxyErr, ref iMSG, ref iocsqlStatus);
            fak(lErrorCode, lDataProxyErr, iMSG);

            #endregion
            return;
        }

    }
}
