/*
 * Handles the editing actions of a tree-view control that lists coded items. It can remove an
 * item's lock, check whether an item has linked records, find a node's top-level ancestor, and
 * handle the add and delete clicks. To add, it reads the selected node's DataRow from its Tag and
 * works out the class and parent IDs. It may ask the user to confirm, then opens BDAddNewNCode,
 * reloads and rebuilds the tree, and selects the new item. Data calls pass a one-row parameter
 * table and a stored-procedure type number, and get results back through ref arguments.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using FastReport;
using ZalveZa.UIBase;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;
using ZalveZa.Data;

namespace ZalveZa.UIBase_Perm.Controls
{
    public partial class BDNCodePage_tv : UserControl
    {
        #region 处理函数

        /// <summary>
        /// 删除某NCode锁
        /// </summary>
        /// <param name="lngNCodeItemID">要删除的NCodeID</param>
        /// <param name="iNCodeClassID">编码类别ID</param>
        /// <param name="iRemoveSPType">调用存储过程Type</param>
        public void RemoveNCode(long lngNCodeItemID, int iNCodeClassID, int iRemoveSPType)
        {
            // The parameter table holds exactly one row, combining the current session, the login
            // name and the work desk (sent as LockerID) with the class and item being unlocked.
            DataTable dtIn = new DataTable("IN");
            DataRow drIn;
            int iNumCount;
            CYSAREX.Data.Contants.enDataProxyError error;
            string strError;
            int iRecordNumberAffect;
            DataView dv = null;
            DataSet dsOut = null;

            dtIn.Columns.Add("SessionID", typeof(long));
            dtIn.Columns.Add("LoginName", typeof(string));
            dtIn.Columns.Add("LockerID", typeof(long));
            dtIn.Columns.Add("NCodeClassID", typeof(int));
            dtIn.Columns.Add("NCodeItemID", typeof(long));
            drIn = dtIn.NewRow();
            drIn["SessionID"] = UserInfo.SessionID;
            drIn["LoginName"] = UserInfo.LoginName;
            drIn["LockerID"] = UserInfo.WorkDeskID;
            drIn["NCodeClassID"] = iNCodeClassID;
            drIn["NCodeItemID"] = lngNCodeItemID;
            dtIn.Rows.Add(drIn);
            // AcceptChanges commits the added row, so the table is passed with no pending row
            // changes.
            dtIn.AcceptChanges();
            // The ref outputs are reset before the call so that ShowProxyError sees only values
            // set by this call.
            iNumCount = 0;
            error = CYSAREX.Data.Contants.enDataProxyError.None;
            strError = "";
            iRecordNumberAffect = 0;
            WSSynCaller.Execute(iRemoveSPType, dtIn, "", ref dv, ref dsOut, ref iNumCount, ref error, ref strError, ref iRecordNumberAffect);
            // Any proxy error is shown to the user here; the method returns nothing, so callers
            // learn of a failure only through this message.
            MessageOper.ShowProxyError(iNumCount, error, strError);
        }

        /// <summary>
        /// 查询某NCode编码项目是否存在
        /// </summary>
        /// <param name="iNCodeClassID">编码class ID</param>
        /// <param name="lngNCodeItemID">编码itemid</param>
        /// <param name="iExecuteSPType">调用存储过程Type</param>
        /// <returns>存在返回true</returns>
        public bool IsExistsItem(int iNCodeClassID, long lngNCodeItemID, int iExecuteSPType)
        {
            bool result = false;
            // Only the class and item IDs are filled in; the bExists column is declared but left
            // without a value before the call.
            DataTable dtParams = new DataTable("OUT");
            dtParams.Columns.Add("NCodeItemID", typeof(long));
            dtParams.Columns.Add("NCodeClassID", typeof(int));
            dtParams.Columns.Add("bExists", typeof(byte));
            DataRow drParams = dtParams.NewRow();
            drParams["NCodeClassID"] = iNCodeClassID;
            drParams["NCodeItemID"] = lngNCodeItemID;
            dtParams.Rows.Add(drParams);
            dtParams.AcceptChanges();
            DataView dvUIAttachedInfo = null;
            DataSet dsRetParams = null;
            // The procedure type chosen by the caller decides what is queried; OnAddNodeClick
            // passes 1000304.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(iExecuteSPType, dtParams, ref dvUIAttachedInfo, ref dsRetParams);
            if (dsRetParams != null)
            {
                if (dsRetParams.Tables.Count > 0)
                {
                    // The flag is read from the first row of the first returned table, using the
                    // column name with an @ prefix; any non-zero number converts to true and zero
                    // to false.
                    result = Convert.ToBoolean(dsRetParams.Tables[0].Rows[0]["@bExists"]);
                }
            }
            // False is returned when no data set comes back or it holds no tables.
            return result;
        }

        #endregion

        /// <summary>
        /// 在TreeView里获取顶层节点下的节点
        /// </summary>
        /// <param name="child">该TreeNode</param>
        /// <returns>顶层节点下的TreeNode</returns>
        private TreeNode FindRootNode(TreeNode child)
        {
            // Climbs until the node's parent is a root, or the node is itself a root, so the
            // result sits one level below the root. Example: for R > A > B > C, starting at C
            // gives A, starting at A gives A, and starting at R gives R.
            while (child.Parent != null && child.Parent.Parent != null)
            {
                child = child.Parent;
            }
            return child;
        }

        private void OnAddNodeClick(object sender, EventArgs e)
        {
            try
            {
                DataRow drv;
                long lngItemID;
                long lngNodeClassID;
                long lngParentID;
                long lngThisID;
                string strName;
                bool bIsTop;
                bool bIsLevelEnding;
                bool bContinue;
                string strMessage;
                string strClassName;
                int iDlgType;
                BDAddNewNCode dlg;
                string strSelectNodeValue;
                // This column list is used only by the TreeType 1 and 5 reload below; the line
                // breaks and spaces inside the literal are part of the string.
                string strFields = "fTVItemID,fTVParentItemID,fTVItemText,fTVItemName,NCodeNameFull,\r\n                                BizObjID,fTVNCodeClassID,fTVNCodeIsLeaf,NCodeForbidden,\r\n                                Description,ShowSeq,ShowType,ClassIsUserDefine,NCodeLevel";
                // Without a selected node that carries a DataRow in its Tag, the else branch
                // either adds a top-level item for some tree types or asks the user to choose a
                // class.
                if (this.tvList.SelectedNode != null && this.tvList.SelectedNode.Tag != null)
                {
                    // For TreeTypes 1, 2 and 5, a child cannot be added under a selected node, so
                    // the handler shows a message and stops.
                    if (TreeType == 1 || TreeType == 2 || TreeType == 5)
                    {
                        MessageOper.ShowMessage("编码项目不能添加下级");
                        return;
                    }
                    drv = (DataRow)this.tvList.SelectedNode.Tag;
                    lngItemID = Convert.ToInt64(drv["fTVItemID"].ToString().TrimEnd());
                    lngNodeClassID = Convert.ToInt64(drv["fTVNCodeClassID"].ToString().TrimEnd());
                    strName = drv["fTVItemName"].ToString().TrimEnd();
                    bIsTop = false;
                    // In TreeType 4, nodes whose class ID is one of these three values hand the
                    // work to RaiseAddChildNCode and skip the dialog below.
                    if (TreeType == 4 && (lngNodeClassID == 2061 || lngNodeClassID == 2067 || lngNodeClassID == 2068))
                    {
                        this.RaiseAddChildNCode(sender, e);
                        return;
                    }
                    // IsTopNode is optional; rows without that column count as non-top nodes.
                    if (drv.Table.Columns.Contains("IsTopNode"))
                    {
                        bIsTop = Convert.ToBoolean(drv["IsTopNode"]);
                    }
                    // A top node keeps the control's class with parent 0. A node whose item ID
                    // equals its class ID uses that class with parent 0. Any other node becomes
                    // the parent under the control's class. Example: item 1009 in class 1009 gives
                    // lngThisID 1009 and lngParentID 0.
                    lngThisID = TVNCodeClassID;
                    lngParentID = 0;
                    if (!bIsTop)
                    {
                        if (lngItemID == lngNodeClassID)
                        {
                            lngThisID = lngNodeClassID;
                        }
                        else
                        {
                            lngParentID = lngItemID;
                        }
                    }
                    bIsLevelEnding = false;
                    if (TreeType == 0 || TreeType == 3)
                    {
                        // Only trees 0 and 3 run the existence check on the selected item; when it
                        // reports true, the user must confirm, because the prompt says linked
                        // records will move to the new child.
                        bIsLevelEnding = this.IsExistsItem(Convert.ToInt32(lngThisID), lngItemID, 1000304);
                    }
                    bContinue = true;
                    if (bIsLevelEnding)
                    {
                        strMessage = "";
                        // The confirmation text is chosen by class ID; any ID not listed gets the
                        // generic wording.
                        switch (lngThisID)
                        {
                            case 1005:
                                strMessage = "区域[" + strName + "]存在关联的客户，如果添加下级，则系统会自动将客户关联到新增的区域，确定新增吗？";
                                break;
                            case 1:
                                strMessage = "部门[" + strName + "]存在关联的职员，如果添加下级，则系统会自动将职员关联到新增的部门，确定新增吗？";
                                break;
                            case 1009:
                                strMessage = "物料类别[" + strName + "]存在关联的物料，如果添加下级，则系统会自动将物料关联到新增的物料类别，确定新增吗？";
                                break;
                            case 2071:
                                strMessage = "包套类型[" + strName + "]存在关联的物料，如果添加下级，则系统会自动将物料关联到新增的包套类型，确定新增吗？";
                                break;
                            case 2061:
                                strMessage = "型材系列[" + strName + "]存在关联的物料，如果添加下级，则系统会自动将物料关联到新增的型材系列，确定新增吗？";
                                break;
                            case 2067:
                                strMessage = "配件系列[" + strName + "]存在关联的物料，如果添加下级，则系统会自动将物料关联到新增的配件系列，确定新增吗？";
                                break;
                            case 2068:
                                strMessage = "玻璃系列[" + strName + "]存在关联的物料，如果添加下级，则系统会自动将物料关联到新增的玻璃系列，确定新增吗？";
                                break;
                            case 2012:
                                strMessage = "班组[" + strName + "]存在关联的职员，如果添加下级，则系统会自动将物料关联到新增的班组，确定新增吗？";
                                break;
                            case 2082:
                                strMessage = "补料类别[" + strName + "]存在关联的补料，如果添加下级，则系统会自动将物料关联到新增的补料，确定新增吗？";
                                break;
                            default:
                                strMessage = "类别[" + strName + "]存在关联的物料，如果添加下级，则系统会自动将物料关联到新增的物料，确定新增吗？";
                                break;
                        }
                        // Any answer other than Yes cancels the addition.
                        if (MessageOper.ShowQuestion(strMessage) != DialogResult.Yes)
                        {
                            bContinue = false;
                        }
                    }
                    if (!bContinue)
                    {
                        return;
                    }
                    // Trees 0, 3 and 4 open the dialog in mode 0; any other TreeType reaching here
                    // uses mode 1.
                    if (TreeType == 0 || TreeType == 3 || TreeType == 4)
                    {
                        iDlgType = 0;
                    }
                    else
                    {
                        iDlgType = 1;
                    }
                    // The selected node's Name and fixed labels for the add form are passed to the
                    // forms-authorisation reset before the dialog opens.
                    if (this.tvList.SelectedNode != null)
                    {
                        strSelectNodeValue = this.tvList.SelectedNode.Name;
                        string strAuthName = "包套公式";
                        string strWait = "操作";
                        string strAuthForm = "系统管理_基础资料_产品公式_包套公式_添加包套类型";
                        string strParams = AppConfigHelper.CreateParamString("", strSelectNodeValue);
                        AppConfigHelper.ResetFormsAuth(strAuthName, strWait, strAuthForm, strParams);
                    }
                    dlg = new BDAddNewNCode(Convert.ToInt32(lngThisID), lngParentID, iDlgType);
                    dlg.ShowDialog();
                    dlg.SetItemIndex();
                    dlg.Dispose();
                    // Only trees 0 and 3 reload their data, with procedure type 1000300; class
                    // 2082 is loaded as class 1009. Example: lngThisID 2082 queries with 1009L,
                    // while lngThisID 1 queries with 1.
                    if (TreeType == 0 || TreeType == 3)
                    {
                        this.TreeViewDataSource = this.GetNCodeTVDataBySP(1000300, lngThisID == 2082 ? 1009L : lngThisID);
                        this.ReBuldTreeView();
                    }
                    // The node matching the item ID reported by the dialog is then selected,
                    // including in TreeType 4, where the tree is not rebuilt here.
                    this.SelectNodeByItemID(dlg.NCodeItemID);
                }
                else
                {
                    // With nothing selected, TreeTypes 1 and 5 add a top-level item, then reload
                    // the rows from query 30100 and filter them to ShowType 90.
                    if (TreeType == 1 || TreeType == 5)
                    {
                        dlg = new BDAddNewNCode(0, 0, TreeType);
                        dlg.ShowDialog();
                        dlg.SetItemIndex();
                        DataView dvTmp = (DataView)UserInfoUtil.CreateComBOParams(30100, strFields, "");
                        dvTmp.RowFilter = "ShowType = 90";
                        // ToTable copies only the rows that pass the filter, so the new data
                        // source's default view holds just those rows.
                        this.TreeViewDataSource = dvTmp.ToTable().DefaultView;
                        this.ReBuldTreeView();
                    }
                    else if (TreeType == 2)
                    {
                        // TreeType 2 follows the same steps, but keeps the rows with ShowType 91.
                        dlg = new BDAddNewNCode(0, 0, TreeType);
                        dlg.ShowDialog();
                        dlg.SetItemIndex();
                        DataView dvTmp = (DataView)UserInfoUtil.CreateComBOParams(30100, "");
                        dvTmp.RowFilter = "ShowType = 91";
                        this.TreeViewDataSource = dvTmp.ToTable().DefaultView;
                        this.ReBuldTreeView();
                    }
                    else
                    {
                        strClassName = "";
                        // Other tree types require a selection first; the prompt names the class,
                        // and a class ID not listed here leaves the name empty.
                        switch (TVNCodeClassID)
                        {
                            case 1005:
                                strClassName = "区域";
                                break;
                            case 1009:
                                strClassName = "物料类别";
                                break;
                            case 2071:
                                strClassName = "包套类型";
                                break;
                            case 1:
                                strClassName = "部门";
                                break;
                            case 2061:
                                strClassName = "型材系列";
                                break;
                            case 2067:
                                strClassName = "配件系列";
                                break;
                            case 2068:
                                strClassName = "玻璃系列";
                                break;
                            case 2012:
                                strClassName = "班组";
                                break;
                        }
                        MessageOper.ShowMessage("请选择" + strClassName + "！");
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception in the handler is shown to the user and is not passed on to the
                // event's caller.
                MessageOper.ShowMessage(ex);
            }
        }

        private void OnDeleteNodeClick(object sender, EventArgs e)
        {
            try
            {

                // When a node is selected, its Name and a delete-specific form label are passed to
                // the forms-authorisation reset.
                if (this.tvList.SelectedNode != null)
                {
                    string strSelectNodeValue;
                    strSelectNodeValue = this.tvList.SelectedNode.Name;
                    string strName = "包套公式";
                    string strWait = "操作";
                    string strAuthForm = "系统管理_基础资料_产品公式_包套公式_删除包套类型";
                    string strParams = AppConfigHelper.CreateParamString("", strSelectNodeValue);
                    AppConfigHelper.ResetFormsAuth(strName, strWait, strAuthForm, strParams);
                }
                // The remove button's enabled state is refreshed whether or not a node is
                // selected.
                this.btnRemove.SetLayoutEnable();

            }
            catch (Exception ex)
            {
                // As in the add handler, exceptions are shown to the user rather than passed on.
                MessageOper.ShowMessage(ex);
            }
        }
    }
}
