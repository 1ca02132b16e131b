/*
 * Two event handlers on this partial page act on the code-item tree mtvList: wub adds a child or
 * root item through a BDAddNewNCode dialog, and wuc disables the selected item. Both read the
 * selected node's DataRow through wyq and store the class id from wzh(mtvList) in the shared field
 * wsq. The later message choices and reload branches then compare against wsq. A non-zero result
 * from xat with 1000304 makes wub ask before adding and makes wuc refuse to disable. Afterwards
 * each reloads the tree from either GetNCodeTVDataBySP(1000300) or GetNCodeTVDataByView(30100)
 * with a ShowType filter, then reselects a node through xba.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.PageCommon;
using ZalveZa.UIBase_Perm.Controls;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.BD.Adapter
{
    public partial class BDNCodePage_Result : ZalveZa.Adapter.ItemAttribQueryPage_PermResult
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void wub(object e, EventArgs o)
        {
            // Any exception from the dialog, the data reload or the row reads is passed to wvt, so
            // the handler never lets it reach the event source.
            try
            {
                // A missing node, or a node with no row, takes the root path. No class or parent
                // id can be read here, so the dialog opens with 0 and 0L.
                if (mtvList.mSelectedTreeNode == null || wyq(mtvList.mSelectedTreeNode) == null)
                {
                    // Only the values 1, 2 and 5 from wyp(mtvList) open a root dialog. For any
                    // other value the handler returns without doing anything.
                    if (wyp(mtvList) == 1 || wyp(mtvList) == 5)
                    {
                        // The third constructor argument is the wyp value itself, unlike the later
                        // path, where it is narrowed to 0 or 1.
                        BDAddNewNCode rootForm = new BDAddNewNCode(0, 0L, wyp(mtvList));
                        xau(rootForm);
                        wvx(rootForm);
                        // An empty filter is passed, so any narrowing comes only from the ShowType
                        // expression given to wvm below.
                        string rootFilter = "";
                        DataView rootSource = GetNCodeTVDataByView(30100, rootFilter);
                        // Values 1 and 5 reload with ShowType 90, while value 2 uses ShowType 91
                        // in the next branch. The same split is used again after a child is added.
                        string rootShowType = "ShowType = 90";
                        wvm(rootSource, rootShowType);
                        DataView rootView = (DataView)xay(wzq(rootSource));
                        xaw(mtvList, rootView);
                        xax(mtvList);
                    }
                    else if (wyp(mtvList) == 2)
                    {
                        BDAddNewNCode rootForm = new BDAddNewNCode(0, 0L, wyp(mtvList));
                        xau(rootForm);
                        wvx(rootForm);
                        string rootFilter = "";
                        DataView rootSource = GetNCodeTVDataByView(30100, rootFilter);
                        string rootShowType = "ShowType = 91";
                        wvm(rootSource, rootShowType);
                        DataView rootView = (DataView)xay(wzq(rootSource));
                        xaw(mtvList, rootView);
                        xax(mtvList);
                    }
                    // This return stops the root path from reaching the row reads below, which
                    // would fail without a selected row.
                    return;
                }

                // Each id column is read as a string, passed through wwp with an empty char array,
                // and then given to xaq to produce a long.
                DataRow row = (DataRow)wyq(mtvList.mSelectedTreeNode);
                long itemId = xaq(wwp(wwv(row, "fTVItemID").ToString(), new char[0]));
                long classId = xaq(wwp(wwv(row, "fTVNCodeClassID").ToString(), new char[0]));
                string itemName = (string)wwp(wwv(row, "fTVItemName").ToString(), new char[0]);
                bool isTopNode = false;
                long classType = 0L;
                // The IsTopNode column is read only if the row's table has it. Rows without that
                // column are treated as ordinary nodes.
                if (wwi(wwh(xar(row)), "IsTopNode"))
                {
                    isTopNode = wyn(wwv(row, "IsTopNode"));
                }
                // wsq is written here so that the message branches below and any later handler see
                // the class of this tree.
                wsq = wzh(mtvList);
                classType = wsq;
                long parentId = 0L;
                // For a top node, classType stays wsq and parentId stays 0. Otherwise, if itemId 7
                // equals classId 7, classType becomes 7 with parentId 0. If itemId 12 differs from
                // classId 7, classType stays wsq and parentId becomes 12, so the new item goes
                // under node 12.
                if (!isTopNode)
                {
                    if (itemId == classId)
                    {
                        classType = classId;
                    }
                    else
                    {
                        parentId = itemId;
                    }
                }

                bool confirmed = true;
                // xat is called with the narrowed class and the selected item id. A true result
                // means the item has linked records, which the prompt says will move to the new
                // child.
                if (xat(mtvList, xas(classType), itemId, 1000304))
                {
                    string message = "";
                    // The prompt is chosen by wsq, not by classType. Class 1005, 1, 1009, 2071 and
                    // 2020 each get their own wording, and any other class gets the generic text.
                    // Each message is built by www from a prefix, the item name and a suffix.
                    if (wsq == 1005)
                    {
                        message = (string)www("区域[", itemName, "]存在关联的客户，如果添加下级，则系统会自动将客户关联到新增的区域，确定新增吗？");
                    }
                    else if (wsq == 1)
                    {
                        message = (string)www("部门[", itemName, "]存在关联的职员，如果添加下级，则系统会自动将职员关联到新增的部门，确定新增吗？");
                    }
                    else if (wsq == 1009)
                    {
                        message = (string)www("物料类别[", itemName, "]存在关联的物料，如果添加下级，则系统会自动将物料关联到新增的物料类别，确定新增吗？");
                    }
                    else if (wsq == 2071)
                    {
                        message = (string)www("包套类型[", itemName, "]存在关联的物料，如果添加下级，则系统会自动将物料关联到新增的包套类型，确定新增吗？");
                    }
                    else if (wsq == 2020)
                    {
                        message = (string)www("供应商区域[", itemName, "]存在关联的供应商，如果添加下级，则系统会自动将物料关联到新增的供应商区域，确定新增吗？");
                    }
                    else
                    {
                        message = (string)www("该编码项目[", itemName, "]存在关联的值，如果添加下级，则系统会自动将相关内容添加到新增的编码项目，确定新增吗？");
                    }
                    // Any answer other than Yes, including closing the dialog, cancels the add.
                    if (wwx(message) != DialogResult.Yes)
                    {
                        confirmed = false;
                    }
                }
                if (!confirmed)
                {
                    return;
                }

                // addMode is 1 for any wyp value except 0, 3 and 4. For example, 2 gives 1 and 3
                // gives 0.
                int addMode = 0;
                if (wyp(mtvList) != 0 && wyp(mtvList) != 3 && wyp(mtvList) != 4)
                {
                    addMode = 1;
                }
                BDAddNewNCode addForm = new BDAddNewNCode(xas(classType), parentId, addMode);
                xau(addForm);
                wvx(addForm);
                // xav is called on the dialog after xau and wvx. Its id is read through xaz once
                // the tree has been reloaded.
                xav(addForm);

                // The reload must match the tree's current source. Modes 0 and 3 use stored
                // procedure 1000300, and modes 1, 2 and 5 use view 30100 filtered by ShowType.
                // Mode 4 reloads nothing here, but xba is still called.
                if (wyp(mtvList) == 0 || wyp(mtvList) == 3)
                {
                    xaw(mtvList, GetNCodeTVDataBySP(1000300));
                    xax(mtvList);
                }
                else if (wyp(mtvList) == 1 || wyp(mtvList) == 5)
                {
                    string filter = "";
                    DataView source = GetNCodeTVDataByView(30100, filter);
                    string showType = "ShowType = 90";
                    wvm(source, showType);
                    DataView view = (DataView)xay(wzq(source));
                    xaw(mtvList, view);
                    xax(mtvList);
                }
                else if (wyp(mtvList) == 2)
                {
                    string filter = "";
                    DataView source = GetNCodeTVDataByView(30100, filter);
                    string showType = "ShowType = 91";
                    wvm(source, showType);
                    DataView view = (DataView)xay(wzq(source));
                    xaw(mtvList, view);
                    xax(mtvList);
                }
                // After the reload, xba selects the node whose id xaz takes from the dialog.
                xba(mtvList, xaz(addForm));
            }
            catch (Exception ex)
            {
                wvt(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void wuc(object e, EventArgs o)
        {
            try
            {
                // This flag turns true only when the row has a ClassIsUserDefine column and a
                // parent id of 0 that passed the check below. Such rows take the procedure 1001710
                // path instead of the normal disable.
                bool isUserDefinedRoot = false;
                if (mtvList.mSelectedTreeNode == null)
                {
                    wvr("请选择需要禁用的项！");
                    return;
                }

                DataRow row = (DataRow)wyq(mtvList.mSelectedTreeNode);
                if (row == null)
                {
                    return;
                }

                // Modes 1, 2 and 5 refuse to disable a root. With the ClassIsUserDefine column, a
                // root is refused only when the value is 0. Without the column, any row whose
                // fTVParentItemID is 0 is refused.
                if (wyp(mtvList) == 1 || wyp(mtvList) == 2 || wyp(mtvList) == 5)
                {
                    int userDefine = 1;
                    if (wwi(wwh(xar(row)), "ClassIsUserDefine"))
                    {
                        isUserDefinedRoot = true;
                        userDefine = xbb(wwv(row, "ClassIsUserDefine"));
                        long parentId = xaq(wwp(wwv(row, "fTVParentItemID").ToString(), new char[0]));
                        if (userDefine == 0 && parentId == 0L)
                        {
                            wvr("该编码项目无法禁用！");
                            return;
                        }
                        // Once a user-defined row has a parent, the flag is cleared, so child rows
                        // go through the normal disable path.
                        if (parentId != 0L)
                        {
                            isUserDefinedRoot = false;
                        }
                    }
                    else if (xaq(wwp(wwv(row, "fTVParentItemID").ToString(), new char[0])) == 0L)
                    {
                        wvr("该编码项目无法禁用！");
                        return;
                    }
                }

                long itemId = xaq(wwp(wwv(row, "fTVItemID").ToString(), new char[0]));
                string itemName = (string)wwp(wwv(row, "fTVItemName").ToString(), new char[0]);
                // The link check uses the class id read from the tree, cached in wsq the same way
                // the add handler does.
                wsq = wzh(mtvList);
                // The link check here uses wsq directly. The add handler instead narrows classType
                // with xas.
                bool hasLinks = xat(mtvList, wsq, itemId, 1000304);
                bool isLeaf = wyn(wwv(row, "fTVNCodeIsLeaf"));
                bool isTopNode = false;
                if (wwi(wwh(xar(row)), "IsTopNode"))
                {
                    isTopNode = wyn(wwv(row, "IsTopNode"));
                }

                // Top nodes are always rejected. For a class outside the six listed ids,
                // topMessage stays empty but is still passed to xbc.
                if (isTopNode)
                {
                    string topMessage = "";
                    if (wsq == 1005)
                    {
                        topMessage = "不是具体的区域，不能禁用！";
                    }
                    else if (wsq == 1)
                    {
                        topMessage = "不是具体的部门，不能禁用！";
                    }
                    else if (wsq == 1009)
                    {
                        topMessage = "不是具体的物料类别，不能禁用！";
                    }
                    else if (wsq == 2071)
                    {
                        topMessage = "不是具体的包套类型，不能禁用！";
                    }
                    else if (wsq == 2061)
                    {
                        topMessage = "不是具体的型材系列，不能禁用！";
                    }
                    else if (wsq == 2024)
                    {
                        topMessage = "不是具体的生产路线，不能禁用！";
                    }
                    xbc(topMessage);
                    return;
                }

                bool canDisable = true;
                // Linked records block the disable for every class. Only when there are no links
                // is a non-leaf refused, and only in modes 0 and 3. In other modes a non-leaf
                // without links can be disabled.
                if (hasLinks)
                {
                    string linkMessage = "";
                    if (wsq == 1005)
                    {
                        linkMessage = (string)www("区域[", itemName, "]存在关联的客户，不能禁用。如要禁用，请先将相关的客户关联清空");
                    }
                    else if (wsq == 1)
                    {
                        linkMessage = (string)www("部门[", itemName, "]存在关联的职员，不能禁用。如要禁用，请先将相关的职员关联清空");
                    }
                    else if (wsq == 1009)
                    {
                        linkMessage = (string)www("物料类别[", itemName, "]存在关联的物料，不能禁用。如要禁用，请先将相关的物料关联清空");
                    }
                    else if (wsq == 2071)
                    {
                        linkMessage = (string)www("包套类型[", itemName, "]存在关联的物料，不能禁用。如要禁用，请先将相关的物料关联清空");
                    }
                    else if (wsq == 2061)
                    {
                        linkMessage = (string)www("型材系列[", itemName, "]存在关联的物料，不能禁用。如要禁用，请先将相关的物料关联清空");
                    }
                    else if (wsq == 2024)
                    {
                        linkMessage = (string)www("生产路线[", itemName, "]存在关联的物料，不能禁用。如要禁用，请先将相关的物料关联清空");
                    }
                    else
                    {
                        linkMessage = (string)www("[", itemName, "]存在关联的物料，如果禁用，不能禁用。如要禁用，请先将相关的物料关联清空");
                    }
                    xbc(linkMessage);
                    canDisable = false;
                }
                else if (!isLeaf)
                {
                    if (wyp(mtvList) == 0 || wyp(mtvList) == 3)
                    {
                        xbc("存在下级内容，必须先删除下级的相关信息");
                        return;
                    }
                }

                if (!canDisable)
                {
                    return;
                }

                // The inner try reports failures from the procedure call and the tree refresh
                // through wvt, just as the outer one does.
                try
                {
                    if (isUserDefinedRoot)
                    {
                        // Here only an explicit No cancels. In the normal path below, any answer
                        // other than Yes cancels.
                        if (wwx("是否确认禁用？") == DialogResult.No)
                        {
                            return;
                        }

                        // The node is read again after the dialog, and the path gives up silently
                        // if it no longer has a row.
                        TreeNode selectedNode = mtvList.mSelectedTreeNode;
                        if (selectedNode == null || wyq(selectedNode) == null)
                        {
                            return;
                        }

                        DataRow selectedRow = wyq(selectedNode) as DataRow;
                        // A null or empty fTVItemID falls back to the string "0", which wzw
                        // converts. The item's own id is then passed as NCodeClassID.
                        object classValue = "0";
                        if (wwv(selectedRow, "fTVItemID") != (object)DBNull.Value
                            && !wvj(wwp(wwv(selectedRow, "fTVItemID").ToString(), new char[0]), ""))
                        {
                            classValue = wwp(wwv(selectedRow, "fTVItemID").ToString(), new char[0]);
                        }
                        long classId = wzw(classValue);

                        // The parameter table has SessionID as long and NCodeClassID as int. The
                        // one row added sets only NCodeClassID, to classId, before procedure
                        // 1001710 runs with empty result references.
                        DataTable parameters = new DataTable();
                        wwk(wwh(parameters), "SessionID", wwj(typeof(long).TypeHandle));
                        wwk(wwh(parameters), "NCodeClassID", wwj(typeof(int).TypeHandle));
                        DataRow parameterRow = (DataRow)wxb(parameters);
                        wxa(parameterRow, "NCodeClassID", (object)classId);
                        wxc(wwt(parameters), parameterRow);
                        DataView resultView = null;
                        DataSet resultSet = null;
                        PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001710, parameters, ref resultView, ref resultSet);
                        // This path refreshes through wza and xax and does not reselect any node.
                        wza(wyz(this));
                        xax(mtvList);
                        return;
                    }

                    if (wwx("是否确认禁用？") != DialogResult.Yes)
                    {
                        return;
                    }

                    // procedureId is 1001705 for modes 0, 1, 2, 3 and 5. For mode 4 it stays 0
                    // when passed to xbd with the item id and wsq.
                    int procedureId = 0;
                    if (wyp(mtvList) == 0 || wyp(mtvList) == 3 || wyp(mtvList) == 1 || wyp(mtvList) == 2 || wyp(mtvList) == 5)
                    {
                        procedureId = 1001705;
                    }
                    xbd(mtvList, itemId, wsq, procedureId);

                    // The node chosen by xbe from the disabled node is used for reselection. If it
                    // is null, the result of xbf on tvList is used. If neither gives a node with a
                    // row, the handler stops without reloading.
                    TreeNode nextNode = (TreeNode)xbe(mtvList.mSelectedTreeNode);
                    if (nextNode == null)
                    {
                        nextNode = (TreeNode)xbf(mtvList.tvList);
                    }
                    if (nextNode == null)
                    {
                        return;
                    }

                    DataRow nextRow = wyq(nextNode) as DataRow;
                    if (nextRow == null)
                    {
                        return;
                    }

                    object nextValue = "0";
                    if (wwv(nextRow, "fTVItemID") != (object)DBNull.Value
                        && !wvj(wwp(wwv(nextRow, "fTVItemID").ToString(), new char[0]), ""))
                    {
                        nextValue = wwp(wwv(nextRow, "fTVItemID").ToString(), new char[0]);
                    }
                    // nextId is taken before the reload, because the TreeNode objects may be
                    // replaced when the tree is rebuilt.
                    long nextId = wzw(nextValue);
                    // The selection is cleared first, so that no stale node is kept while the data
                    // source is replaced.
                    mtvList.mSelectedTreeNode = null;

                    // Classes 1005, 1, 1009, 2071 and 2020 reload from procedure 1000300, and
                    // class 1025 uses ShowType 91. Every other class, including wsq 0, uses
                    // ShowType 90. This branch is chosen by class, not by the wyp mode the add
                    // handler uses.
                    if (wsq == 1005 || wsq == 1 || wsq == 1009 || wsq == 2071 || wsq == 2020)
                    {
                        xaw(mtvList, GetNCodeTVDataBySP(1000300));
                        xax(mtvList);
                        xba(mtvList, nextId);
                    }
                    else if (wsq == 1025)
                    {
                        string filter = "";
                        DataView source = GetNCodeTVDataByView(30100, filter);
                        string showType = "ShowType = 91";
                        wvm(source, showType);
                        DataView view = (DataView)xay(wzq(source));
                        xaw(mtvList, view);
                        xax(mtvList);
                        xba(mtvList, nextId);
                    }
                    else
                    {
                        string filter = "";
                        DataView source = GetNCodeTVDataByView(30100, filter);
                        string showType = "ShowType = 90";
                        wvm(source, showType);
                        DataView view = (DataView)xay(wzq(source));
                        xaw(mtvList, view);
                        xax(mtvList);
                        xba(mtvList, nextId);
                    }
                }
                catch (Exception innerEx)
                {
                    wvt(innerEx);
                }
            }
            catch (Exception ex)
            {
                wvt(ex);
            }
        }
    }
}
