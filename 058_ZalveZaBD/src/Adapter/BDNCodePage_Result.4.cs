/*
 * Lets the user delete nodes from the code-attribute tree and controls which rows of the main grid
 * may be edited. The delete handler reads the selected node's DataRow and checks node level and
 * row flags. After confirmation it deletes either through stored procedure 1001710 or through
 * DeleteNCodeAttrib. It then rebuilds the tree from GetNCodeTVDataBySP or GetNCodeTVDataByView and
 * reselects the parent. The fetch helpers wrap WSSynCaller calls and pass the returned error
 * values to CheckClientOperate. The begin-edit handler cancels edits using the per-business-object
 * flags, a tree table cached in mdtTree on first use, and the IsChildNCode parameter.
 */
using System;
using System.Windows.Forms;
using System.Data;
using CYSAREX.Data;
using CYSAREX.Data.Query;
using ZalveZa.Adapter;
using ZalveZa.AppConfig;

using ZalveZa.Data;
using ZalveZa.UIBase;
using ZalveZa.PageCommon;
using ZENROVIO.PermBase;
using ZENROVIO.SharedDefine;
using ZalveZa.PERefer;
using ZalveZa.BaseType;
using ZENROVIO.Base.UserDefine;
using ZENROVIO.Base.UserDefine.Bill;


using ZalveZa.Adapter.PageBase;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.BD.Adapter
{
    public partial class BDNCodePage_Result : ItemAttribQueryPage_PermResult
    {
        #region 字段定义
        //编码类型
        int miNCodeAttribType;

        //新增行是否可编辑 / 已保存行是否可编辑
        bool mbNewRowEditable_10003;
        /// <summary>
        /// Read by mbEditGridCell_CellBeginEdit when _BizObjID is 10003: the new-row flag applies
        /// to grid rows whose NCodeItemID is DBNull, and the saved-row flag applies to rows where
        /// it is filled.
        /// </summary>
        bool mbSavedRowEditable_10003;
        /// <summary>
        /// The 10011 and 10147 pairs work the same way as the 10003 pair, each checked only when
        /// _BizObjID equals its number.
        /// </summary>
        bool mbNewRowEditable_10011;
        bool mbSavedRowEditable_10011;
        bool mbNewRowEditable_10147;
        bool mbSavedRowEditable_10147;

        //用于存放所有树数据
        DataTable mdtTree;
        #endregion

        #region 内部方法
        #region mbDelNCode_Click
        /// <summary>
        /// Deletes the selected tree item. Guards run in this order: a selection is required,
        /// undeletable root rows are refused, rows marked IsTopNode are refused, referenced items
        /// need the user's consent, and non-leaf items at levels 0 and 3 are refused. Only then
        /// does it delete and rebuild the tree.
        /// </summary>
        private void mbDelNCode_Click(object sender, EventArgs e)
        {
            try
            {
                // Set to true only when the row has a ClassIsUserDefine column and its parent ID
                // is 0; that case uses the stored-procedure delete path instead of
                // DeleteNCodeAttrib.
                bool bIsTopNode = false;
                // 获取树的当前结点
                TreeNode oSelTreeNode = this.mtvList.mSelectedTreeNode;
                if (this.mtvList.mSelectedTreeNode == null)
                {
                    this.mbMessage("请选择需要删除的项！");
                    return;
                }
                //获取树结点的Tag对应的行
                DataRow oSelRow = (DataRow)oSelTreeNode.Tag;
                if (oSelRow != null)
                {
                    // At levels 1, 2 and 5 a root row (fTVParentItemID 0) can be deleted only if
                    // it carries ClassIsUserDefine and that value is not 0. For example,
                    // ClassIsUserDefine 1 with parent 0 keeps bIsTopNode true, while
                    // ClassIsUserDefine 0 with parent 7 passes with bIsTopNode false.
                    if ((this.mtvList.mNodeLevel == 1) ||
                        (this.mtvList.mNodeLevel == 2) ||
                        (this.mtvList.mNodeLevel == 5))
                    {
                        int iClassIsUserDefine = 1;
                        if (oSelRow.Table.Columns.Contains("ClassIsUserDefine"))
                        {
                            bIsTopNode = true;
                            iClassIsUserDefine = Convert.ToInt32(oSelRow["ClassIsUserDefine"]);
                            // An empty or non-numeric parent ID makes Convert.ToInt64 throw a
                            // FormatException, which the outer catch reports through mbShowError.
                            long ParentAttribID = Convert.ToInt64(oSelRow["fTVParentItemID"].ToString().Trim());
                            if (iClassIsUserDefine == 0 && ParentAttribID == 0)
                            {
                                mbMessage("该编码项目无法删除！");
                                return;
                            }
                            if (ParentAttribID != 0)
                                bIsTopNode = false;
                        }
                        else if (Convert.ToInt64(oSelRow["fTVParentItemID"].ToString().Trim()) == 0)
                        {
                            mbMessage("该编码项目无法删除！");
                            return;
                        }
                    }

                    Int64 iNCodeAttribID = Convert.ToInt64(oSelRow["fTVItemID"].ToString().Trim());
                    String iNCodeText = oSelRow["fTVItemName"].ToString().Trim();
                    // The result only decides whether the reference-warning prompt is shown before
                    // deleting.
                    bool bMainGridHasData = SelectNCodeRelationItem(mtvList, miNCodeAttribType, iNCodeAttribID, 1000304);

                    bool bNCodeIsLeaf = Convert.ToBoolean(oSelRow["fTVNCodeIsLeaf"]);

                    // Separate from bIsTopNode: this comes from an optional IsTopNode column, and
                    // when it is true the delete is refused outright.
                    bool IsTopNode = false;
                    if (oSelRow.Table.Columns.Contains("IsTopNode"))
                    {
                        IsTopNode = Convert.ToBoolean(oSelRow["IsTopNode"]);
                    }

                    if (IsTopNode)
                    {
                        // For attribute types other than the six listed, sMessage stays empty and
                        // is still passed to mbMessage before returning.
                        string sMessage = "";
                        if (miNCodeAttribType == (int)(enumNCodeAttribType.Region))
                            sMessage = "不是具体的区域，不能删除！";
                        else if (miNCodeAttribType == (int)(enumNCodeAttribType.Department))
                            sMessage = "不是具体的部门，不能删除！";
                        else if (miNCodeAttribType == (int)(enumNCodeAttribType.ItemType))
                            sMessage = "不是具体的物料类别，不能删除！";
                        else if (miNCodeAttribType == (int)(enumNCodeAttribType.PackType))
                            sMessage = "不是具体的包套类型，不能删除！";
                        else if (miNCodeAttribType == (int)(enumNCodeAttribType.OrderType))
                            sMessage = "不是具体的型材系列，不能删除！";
                        else if (miNCodeAttribType == (int)(enumNCodeAttribType.ProcessType))
                            sMessage = "不是具体的生产路线，不能删除！";
                        this.mbMessage(sMessage);
                        return;
                    }

                    // Becomes false only when the user declines the reference-warning prompt; the
                    // delete then does nothing and the method ends.
                    bool IsOk = true;
                    //存在引用关系时提示用户是否删除
                    if (bMainGridHasData)
                    {
                        string sMessage = "";
                        if (miNCodeAttribType == (int)(enumNCodeAttribType.Region))
                        {
                            sMessage = this.ConvertStringEx("区域[", iNCodeText, "]存在关联的客户，如果删除，则系统会将相关的客户关联清空,确定删除吗？");
                        }
                        else if (miNCodeAttribType == (int)(enumNCodeAttribType.Department))
                        {
                            sMessage = this.ConvertStringEx("部门[", iNCodeText,
                                "]存在关联的职员，如果删除，则系统会将相关的职员关联清空,确定删除吗？");
                        }
                        else if (miNCodeAttribType == (int)(enumNCodeAttribType.ItemType))
                        {
                            sMessage = this.ConvertStringEx("物料类别[", iNCodeText,
                                "]存在关联的物料，如果删除，则系统会将相关的物料关联清空,确定删除吗？");
                        }
                        else if (miNCodeAttribType == (int)(enumNCodeAttribType.PackType))
                        {
                            sMessage = this.ConvertStringEx("包套类型[", iNCodeText,
                                "]存在关联的物料，如果删除，则系统会将相关的物料关联清空,确定删除吗？");
                        }
                        else if (miNCodeAttribType == (int)(enumNCodeAttribType.OrderType))
                        {
                            sMessage = this.ConvertStringEx("型材系列[", iNCodeText,
                                "]存在关联的物料，如果删除，则系统会将相关的物料关联清空,确定删除吗？");
                        }
                        else if (miNCodeAttribType == (int)(enumNCodeAttribType.ProcessType))
                        {
                            sMessage = this.ConvertStringEx("生产路线[", iNCodeText,
                                "]存在关联的物料，如果删除，则系统会将相关的物料关联清空,确定删除吗？");
                        }
                        else
                        {
                            // For attribute types outside the six enum values, a level-1 node is
                            // refused while the grid shows more than one row, so the detail rows
                            // must be removed first.
                            if (this.grdMain.RowCount > 1 && this.mtvList.mNodeLevel == 1)
                            {
                                this.mbMessage("存在编码项目明细，不允许删除，\r\n请先删除右侧编码明细,再删除编码项目。");
                                return;
                            }
                            sMessage = this.ConvertStringEx("[", iNCodeText, "]存在关联的物料，如果删除，则系统会将相关的物料关联清空，确定删除吗？");
                        }
                        // Any answer other than Yes cancels the delete.
                        if (this.mbMessageBoxResult(sMessage, MessageBoxButtons.YesNo) != DialogResult.Yes)
                        {
                            IsOk = false;
                        }
                    }
                    else if (!bNCodeIsLeaf)
                    {
                        // Reached only when nothing references the item: a non-leaf item at level
                        // 0 or 3 is refused, while non-leaf items at other levels go on to
                        // deletion.
                        if ((this.mtvList.mNodeLevel == 0) || (this.mtvList.mNodeLevel == 3))
                        {
                            this.mbMessage("存在下级内容，必须先删除下级的相关信息");
                            return;
                        }
                    }

                    if (IsOk == true)
                    {
                        try
                        {
                            if (bIsTopNode == true)
                            {
                                // The box offers only Yes and No, so going past this check means
                                // the user confirmed.
                                if (this.mbMessageBoxResult("是否确认删除？", MessageBoxButtons.YesNo) == DialogResult.No)
                                {
                                    return;
                                }
                                // The node is read again from the tree, and the method stops
                                // quietly if the selection or its Tag has gone.
                                TreeNode tv = mtvList.mSelectedTreeNode;
                                if (tv == null || tv.Tag == null)
                                {
                                    return;
                                }
                                DataRow oDelRow = tv.Tag as DataRow;
                                // A DBNull or blank fTVItemID falls back to "0", which converts to
                                // 0.
                                object oDelID = "0";
                                if (oDelRow["fTVItemID"] != System.DBNull.Value &&
                                    oDelRow["fTVItemID"].ToString().Trim() != "")
                                {
                                    oDelID = oDelRow["fTVItemID"].ToString().Trim();
                                }
                                long lDelID = Convert.ToInt64(oDelID);

                                // Parameter table for procedure 1001710; only NCodeClassID is
                                // filled, with the class row's own ID, and SessionID stays DBNull.
                                DataTable dtPara = new DataTable();
                                dtPara.Columns.Add("SessionID", typeof(long));
                                dtPara.Columns.Add("NCodeClassID", typeof(int));

                                DataRow oAnyRow = dtPara.NewRow();
                                oAnyRow["NCodeClassID"] = lDelID;
                                dtPara.Rows.Add(oAnyRow);

                                DataSet OutClientData = null;
                                DataView Out = null;
                                // The output view and data set are not read afterwards; this
                                // branch only refreshes.
                                PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001710, dtPara, ref Out, ref OutClientData);

                                // This path refreshes the main view and tree and returns without
                                // reselecting any node.
                                this.mbMainView.Refresh();
                                this.mtvList.mRefreshTree();
                                return;
                            }

                            if (this.mbMessageBoxResult("是否确认删除？", MessageBoxButtons.YesNo) != DialogResult.Yes)
                            {
                                return;
                            }
                            // Chooses the delete operation from the node level: 1000303 for levels
                            // 0 and 3, 1001702 for levels 1, 2 and 5, and 0 for any other level.
                            int msg = 0;
                            if ((this.mtvList.mNodeLevel == 0) || (this.mtvList.mNodeLevel == 3))
                            {
                                msg = 1000303;
                            }
                            else if ((this.mtvList.mNodeLevel == 1) ||
                                (this.mtvList.mNodeLevel == 2) ||
                                (this.mtvList.mNodeLevel == 5))
                            {
                                msg = 1001702;
                            }
                            DeleteNCodeAttrib(mtvList, iNCodeAttribID, miNCodeAttribType, msg);

                            // 删除后定位到上级结点
                            TreeNode oParentNode = mtvList.mSelectedTreeNode.Parent;
                            // A root node has no Parent, so the tree's TopNode is used as the node
                            // to reselect after the delete.
                            if (oParentNode == null)
                            {
                                oParentNode = mtvList.tvList.TopNode;
                            }
                            if (oParentNode == null)
                            {
                                return;
                            }
                            // Without a DataRow tag there is no ID to reselect, so the method
                            // stops after the delete without rebuilding the tree.
                            DataRow doPre = oParentNode.Tag as DataRow;
                            if (doPre == null)
                            {
                                return;
                            }
                            // Same fallback as for the deleted row: a blank or DBNull ID becomes
                            // 0.
                            object oParentID = "0";
                            if (doPre["fTVItemID"] != System.DBNull.Value &&
                                doPre["fTVItemID"].ToString().Trim() != "")
                            {
                                oParentID = doPre["fTVItemID"].ToString().Trim();
                            }
                            long lParentID = Convert.ToInt64(oParentID);

                            // The selection is cleared before the tree is rebuilt; the parent is
                            // selected again by ID at the end.
                            this.mtvList.mSelectedTreeNode = null;
                            // Region, Department, ItemType, PackType and type 2020 rebuild from
                            // stored procedure 1000300. All other types rebuild from view 30100,
                            // filtered to ShowType 91 for type 1025 and to ShowType 90 otherwise.
                            if (miNCodeAttribType == (int)(enumNCodeAttribType.Region) ||
                                miNCodeAttribType == (int)(enumNCodeAttribType.Department) ||
                                miNCodeAttribType == (int)(enumNCodeAttribType.ItemType) ||
                                miNCodeAttribType == (int)(enumNCodeAttribType.PackType) ||
                                miNCodeAttribType == 2020)
                            {
                                this.mtvList.mDeleteAbandonedNode(GetNCodeTVDataBySP(1000300));
                            }
                            else
                            {
                                DataView oView = GetNCodeTVDataByView(30100, "");
                                string sFilter = "";
                                if (miNCodeAttribType == 1025)
                                    sFilter = "ShowType = 91";
                                else
                                    sFilter = "ShowType = 90";
                                oView.RowFilter = sFilter;
                                // ToTable copies only the rows that pass RowFilter into a new
                                // table, so the view passed on contains just the matching rows and
                                // carries no filter.
                                DataView oView1 = oView.ToTable().DefaultView;
                                this.mtvList.mDeleteAbandonedNode(oView1);
                            }
                            this.mtvList.mRefreshTree();
                            // For example, a parent whose fTVItemID is "12" is reselected with 12,
                            // and a root fallback with a blank ID is reselected with 0.
                            this.mtvList.mSelectNodeByID(lParentID);
                            return;
                        }
                        catch (Exception exp)
                        {
                            // Errors from the delete and rebuild steps are reported here; errors
                            // from the earlier checks reach the outer catch.
                            mbShowError(exp);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                this.mbShowError(exp);
            }
        }
        #endregion

        #region GetNCodeTVDataBySP
        /// <summary>
        /// 使用客户端数据服务类来获取编码数据
        /// </summary>
        public DataView GetNCodeTVDataBySP(int iSPType)
        {
            // Builds a single-row parameter table holding the current user's ID and login name and
            // the page's attribute type as NCodeClassID.
            DataTable dtPara = new DataTable("IN");

            dtPara.Columns.Add("SessionID", typeof(long));
            dtPara.Columns.Add("LoginName", typeof(string));
            dtPara.Columns.Add("NCodeClassID", typeof(int));

            DataRow oAnyRow = dtPara.NewRow();
            oAnyRow["SessionID"] = CurrentUser.UserID;
            oAnyRow["LoginName"] = CurrentUser.LoginName;
            oAnyRow["NCodeClassID"] = miNCodeAttribType;
            dtPara.Rows.Add(oAnyRow);
            // AcceptChanges marks the added row as Unchanged before the table is sent.
            dtPara.AcceptChanges();

            DataView dvTree = null;
            DataSet OutClientData = null;
            int DataRows = 0;
            CYSAREX.Data.Contants.enDataProxyError DataReturnErrID = CYSAREX.Data.Contants.enDataProxyError.None;
            string DataErrorInfo = "";
            int iPageCount = 0;
            // The method returns this return value; the dvTree and OutClientData ref results are
            // ignored.
            DataView DataBy_Param = ZalveZa.Data.WSSynCaller.Execute(iSPType, dtPara, "", ref dvTree,
                ref OutClientData, ref DataRows,
                ref DataReturnErrID, ref DataErrorInfo, ref iPageCount);
            // 检查DataReturnErrID的属性 以便弹出客户端操作失败的窗口
            CheckClientOperate(DataRows, DataReturnErrID, DataErrorInfo);
            return DataBy_Param;

        }

        /// <summary>
        /// Under the FlagPCS client flag an explicit column list is requested, which includes
        /// ClassIsUserDefine and fTVNCodeIsLeaf as read by the delete handler. Any other client
        /// calls the overload without a field list.
        /// </summary>
        public DataView GetNCodeTVDataByView(int iViewType, string strCondition)
        {
            int iRowCount = 0;
            CYSAREX.Data.Contants.enDataProxyError DataReturnErrID = CYSAREX.Data.Contants.enDataProxyError.None;
            string DataErrorInfo = "";
            string strSelectField = "";
            DataView dvTree = null;

            if (ZalveZa.AppConfig.Settings.ClientSoftFlag == AppConfig.Settings.enClientSoftFlag.FlagPCS)
            {
                strSelectField =
                    "fTVItemID,fTVParentItemID,fTVItemText,fTVItemName,NCodeNameFull,\r\n                                BizObjID,fTVNCodeClassID,fTVNCodeIsLeaf,NCodeForbidden,\r\n                                Description,ShowSeq,ShowType,ClassIsUserDefine,NCodeLevel";
                dvTree = ZalveZa.Data.WSSynCaller.GetOnePage(false, iViewType, strSelectField, strCondition,
                    ref iRowCount, ref DataReturnErrID, ref DataErrorInfo);
            }
            else
            {
                // The returned view is handed back even when an error was reported, after
                // CheckClientOperate has been given the error code and text.
                dvTree = ZalveZa.Data.WSSynCaller.GetOnePage(false, iViewType, strCondition, ref iRowCount,
                    ref DataReturnErrID, ref DataErrorInfo);
            }

            // 检查DataReturnErrID的属性 以便弹出客户端操作失败的窗口
            CheckClientOperate(iRowCount, DataReturnErrID, DataErrorInfo);
            return dvTree;
        }

        /// <summary>
        /// Unlike the two-argument overload, this one always uses the field-list form of
        /// GetOnePage, whatever the client flag; the begin-edit handler calls it with both strings
        /// empty.
        /// </summary>
        public DataView GetNCodeTVDataByView(int iViewType, string strCondition, string strSelectField)
        {
            int iRowCount = 0;
            CYSAREX.Data.Contants.enDataProxyError DataReturnErrID = CYSAREX.Data.Contants.enDataProxyError.None;
            string DataErrorInfo = "";

            DataView dvTree = ZalveZa.Data.WSSynCaller.GetOnePage(false, iViewType, strSelectField, strCondition,
                ref iRowCount, ref DataReturnErrID, ref DataErrorInfo);

            // 检查DataReturnErrID的属性 以便弹出客户端操作失败的窗口
            CheckClientOperate(iRowCount, DataReturnErrID, DataErrorInfo);

            // Callers such as the begin-edit handler call ToTable on the result immediately.
            return dvTree;
        }
        #endregion

        #region mbEditGridCell_CellBeginEdit
        /// <summary>
        /// Each rule can only set e.Cancel to true and none resets it, so an edit goes ahead only
        /// if every applicable rule allows it.
        /// </summary>
        private void mbEditGridCell_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                // For example, with _BizObjID "10003" and mbNewRowEditable_10003 false, a row
                // whose NCodeItemID is still DBNull cannot be edited. With
                // mbSavedRowEditable_10003 false, rows that already have an ID are locked.
                if (miParameter["_BizObjID"] == "10003")
                {
                    if (!mbNewRowEditable_10003 && grdMain["NCodeItemID", e.RowIndex].Value == System.DBNull.Value)
                    {
                        e.Cancel = true;
                    }
                    if (!mbSavedRowEditable_10003 && grdMain["NCodeItemID", e.RowIndex].Value != System.DBNull.Value)
                    {
                        e.Cancel = true;
                    }
                }
                else if (miParameter["_BizObjID"] == "10011")
                {
                    if (!mbNewRowEditable_10011 && grdMain["NCodeItemID", e.RowIndex].Value == System.DBNull.Value)
                    {
                        e.Cancel = true;
                    }
                    if (!mbSavedRowEditable_10011 && grdMain["NCodeItemID", e.RowIndex].Value != System.DBNull.Value)
                    {
                        e.Cancel = true;
                    }
                }
                else if (miParameter["_BizObjID"] == "10147")
                {
                    if (!mbNewRowEditable_10147 && grdMain["NCodeItemID", e.RowIndex].Value == System.DBNull.Value)
                    {
                        e.Cancel = true;
                    }
                    if (!mbSavedRowEditable_10147 && grdMain["NCodeItemID", e.RowIndex].Value != System.DBNull.Value)
                    {
                        e.Cancel = true;
                    }
                }

                //编码项目不在编码树中时不允许编辑
                if (miParameter.ContainsKey("NCodeClassID") && miParameter["NCodeClassID"] == "1009")
                {
                    // mdtTree is filled from view 1002000 on the first edit for class 1009 and
                    // reused for every later edit on this page.
                    if (mdtTree == null)
                    {
                        mdtTree = GetNCodeTVDataByView(1002000, "", "").ToTable();
                    }
                    if (grdMain["NCodeItemID", e.RowIndex].Value != System.DBNull.Value)
                    {
                        string sItemID = grdMain["NCodeItemID", e.RowIndex].Value.ToString();
                        // The filter is built from the cell text, for example "fTVItemID = 57"; if
                        // no tree row matches, the edit is cancelled. Rows with a DBNull ID skip
                        // this check.
                        if (mdtTree.Select("fTVItemID = " + sItemID).Length == 0)
                        {
                            e.Cancel = true;
                        }
                    }
                }

                // IsChildNCode "0" cancels every edit, whatever the earlier rules decided.
                if (miParameter.ContainsKey("IsChildNCode") && miParameter["IsChildNCode"] == "0")
                {
                    e.Cancel = true;
                }
            }
            catch (Exception exp)
            {
                // An exception is shown to the user, and e.Cancel keeps whatever value the rules
                // had set before it.
                mbShowError(exp);
            }
        }
        #endregion
        #endregion
    }
}
