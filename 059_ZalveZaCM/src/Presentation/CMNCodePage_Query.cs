/*
 * Runs the query page for code items. Before each query it narrows the grid criteria using the
 * selected tree node, the id list, page parameters and customer data permission. Toolbar actions
 * are routed by name: they run stored procedures on the selected rows, open dialog pages, upload
 * images as new items, write an Excel template to the desktop and switch between views. The result
 * and button adapters are cast from the base adapters the first time they are needed and then
 * kept. The static SelectedNCodeIDStr is set by each query and read by the add action, so a query
 * has to run before adding.
 */
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;
namespace ZalveZa.CM.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    using CYSAREX.Data.Contants;
    using ZalveZa.Adapter;
    using ZalveZa.AppConfig;
    using ZalveZa.AppShop;
    using ZalveZa.BaseType;
    using ZalveZa.Data;
    using ZalveZa.Helper;
    using ZalveZa.IUI;
    using ZalveZa.PageCommon;
    using ZalveZa.Presentation;
    using ZalveZa.UIBase_Perm;
    using ZalveZa.UIControl;

    using ZalveZa.CM.Adapter;

    public partial class CMNCodePage_Query : PresentationQueryPerm
    {
        /// <summary>
        /// Cast from AdapterResult the first time OnPerformQuery or CustomAction runs, then reused.
        /// It supplies the tree (mtvList), the current ViewType and the row selection.
        /// OnUICreateEdit reads it without casting, so one of those two methods has to run before
        /// it.
        /// </summary>
        private CMNCodePage_Result resultAdapter;

        /// <summary>
        /// Cast from AdapterButton only in CustomAction. Its ViewType is set together with the
        /// result adapter's whenever the view changes.
        /// </summary>
        private CMNCodePage_Button buttonAdapter;

        /// <summary>
        /// Static, so every instance of this page shares it. It holds one tree id, or an empty
        /// string when no id or several ids are selected. Each query rewrites it and btnAdd reads
        /// it.
        /// </summary>
        internal static string SelectedNCodeIDStr;

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="e">PerformQueryEventArgs 事件对象</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // The incoming values are copied into locals so a new PerformQueryEventArgs can be
            // built at the end. Field criteria and grid criteria are extended separately.
            string strFieldsWhere = e.FieldsCriteria;
            string strNcodeWhere = e.GridCriteria;
            int intPageIndex = e.ToPageIndex;
            bool boolIsToFirst = e.ToFirstPage;
            bool boolIsToLast = e.ToLastPage;

            if (resultAdapter == null)
                resultAdapter = AdapterResult as CMNCodePage_Result;
            resultAdapter.ProductListStopLoading();

            // Each clause is joined with " and " only when the criteria already has text. An empty
            // string becomes "(NCodeForbidden = 0)", and "A=1" becomes "A=1 and (NCodeForbidden =
            // 0)". The same joining pattern is used throughout.
            if (strNcodeWhere != "")
                strNcodeWhere += " and ";
            strNcodeWhere += "(NCodeForbidden = 0)";

            // When the key is missing, the mode stays an empty string. Trailing spaces are trimmed
            // so a padded value still compares equal to "".
            string strPromptMode = "";
            if (PageParms.ContainsKey("_PromptMode"))
                strPromptMode = PageParms["_PromptMode"].TrimEnd();

            string strTreeType = "";
            if (PageParms.ContainsKey("TreeType"))
                strTreeType = PageParms["TreeType"].TrimEnd();

            // Outside prompt mode, with tree type "1" and no node selected, the whole grid
            // criteria is replaced by "1=2". Nothing matches it, so the grid comes back empty. The
            // tree type 1 branch below adds nothing when no node is selected, so "1=2" stays in
            // place.
            if (strPromptMode == "" && strTreeType == "1" && resultAdapter.mtvList.mSelectedTreeNode == null)
                strNcodeWhere = "1=2";

            // NCodeIDStr holds either a single id or a comma-separated list. strColumnName is the
            // column that the list is matched against.
            string strNCodeIDStr = resultAdapter.mtvList.NCodeIDStr;
            string strColumnName = resultAdapter.strNCodeIDColumnName;

            // TreeType is parsed again, this time as a number. A value that is not numeric makes
            // Convert.ToInt32 throw a FormatException.
            int intTreeType = 0;
            if (PageParms.ContainsKey("TreeType"))
                intTreeType = Convert.ToInt32(PageParms["TreeType"].TrimEnd());

            // Only a single id is kept for btnAdd. "12" is stored as "12", while "12,15" and ""
            // are both stored as "".
            if (strNCodeIDStr != "" && !strNCodeIDStr.Contains(","))
                SelectedNCodeIDStr = strNCodeIDStr;
            else
                SelectedNCodeIDStr = "";

            // Tree types 0 and 3 filter by the id list, and types 1, 2 and 5 filter by the
            // selected node. Any other tree type adds no tree clause.
            if (intTreeType == 0 || intTreeType == 3)
            {
                if (strNCodeIDStr != "")
                {
                    if (strNcodeWhere != "")
                        strNcodeWhere += " and ";
                    // With column C and ids "3,7", the clause is "C in(3,7)".
                    strNcodeWhere += string.Format(strColumnName + " in({0})", strNCodeIDStr);
                }
                // Only the presence of the isWindows key matters; its value is never read.
                if (PageParms.ContainsKey("isWindows"))
                    strNcodeWhere += "and isnull(WPFactorySeriesID,0)>0 ";
            }
            else if (intTreeType == 1 || intTreeType == 2 || intTreeType == 5)
            {
                // When no node is selected, this branch adds nothing.
                if (resultAdapter.mtvList.mSelectedTreeNode != null)
                {
                    // The node's Tag is cast directly to DataRow, so a Tag of any other type
                    // throws InvalidCastException. A null Tag falls through to the else branch.
                    DataRow drNode = (DataRow)resultAdapter.mtvList.mSelectedTreeNode.Tag;
                    if (drNode != null)
                    {
                        if (strNcodeWhere != "")
                            strNcodeWhere += " and ";
                        string strItemID = drNode["fTVItemID"].ToString().TrimEnd();
                        // Matches items whose ParentNCodeItemID or fTVParentItemID equals the
                        // node's item id. For item 42 the clause is "(ParentNCodeItemID = 42 or
                        // fTVParentItemID = 42)".
                        strNcodeWhere += "(ParentNCodeItemID = " + strItemID + " or fTVParentItemID = " + strItemID + ")";
                    }
                    else
                    {
                        if (strNcodeWhere != "")
                            strNcodeWhere += " and ";
                        // A node that carries no row data produces a clause that matches nothing.
                        strNcodeWhere += "(1=2)";
                    }
                }
            }

            // CustomerCriteria is added to the field criteria, not to the grid criteria. An empty
            // value is ignored.
            if (PageParms.ContainsKey("CustomerCriteria") && PageParms["CustomerCriteria"] != "")
            {
                if (strFieldsWhere != "")
                    strFieldsWhere += " and ";
                strFieldsWhere += PageParms["CustomerCriteria"];
            }

            if (ApplicationPermission.App_CustomerDataPermission)
            {
                string pe = "";
                bool add = false;
                // Fills pe and add through ref parameters. Both start as "" and false, so they
                // keep those values unless the call sets them.
                CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.Customer, ref pe, ref add);
                // The id restriction applies only when _BizObjID is "11056", add is false and pe
                // is not empty.
                if (PageParms["_BizObjID"].Equals("11056") && !add && pe != "")
                {
                    if (strNcodeWhere != "")
                        strNcodeWhere = "(" + strNcodeWhere + ") and ";
                    strNcodeWhere += "NCodeItemID in (" + pe + ")";
                }
            }

            if (PageParms.ContainsKey("ItemType"))
            {
                if (strFieldsWhere != "")
                    strFieldsWhere += " and ";
                // The ItemType value is appended without quotes, so it is compared as a raw SQL
                // literal.
                strFieldsWhere += "ItemType=" + PageParms["ItemType"];
            }

            // The page index and the first/last flags are passed through unchanged. Only the two
            // criteria strings differ from the incoming args.
            base.OnPerformQuery(new PerformQueryEventArgs(strFieldsWhere, strNcodeWhere, intPageIndex, boolIsToFirst, boolIsToLast));
        }


        /// <summary>
        /// CustomAction 方法。
        /// </summary>
        /// <param name="strAction">操作指示的字符串内容。</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void CustomAction(string strAction)
        {
            // The base class handles the action first. The switch below still runs after it for
            // every name, and names that no case matches do nothing more.
            base.CustomAction(strAction);

            // These values are used only by btnAddPicture. Missing keys leave them at 0.
            long lngNCodeClassID = 0;
            long lngParentNCodeItemID = 0;
            if (PageParms.ContainsKey("NCodeClassID"))
                lngNCodeClassID = Convert.ToInt32(PageParms["NCodeClassID"]);
            if (PageParms.ContainsKey("ParentNCodeItemID"))
                lngParentNCodeItemID = Convert.ToInt64(PageParms["ParentNCodeItemID"]);

            // Both adapters are cast here as well, because an action can arrive before any query
            // has run.
            if (buttonAdapter == null)
                buttonAdapter = AdapterButton as CMNCodePage_Button;
            if (resultAdapter == null)
                resultAdapter = AdapterResult as CMNCodePage_Result;

            switch (strAction)
            {
                case "btnAdd":
                    // For the Door client type, adding is refused while CMDoorForbAddDel is set.
                    if (Settings.ClientSoftFlag == Settings.enClientSoftFlag.Door && CommonHelper.App_CMDoorForbAddDel)
                    {
                        WinFunction.ShowNormalMessage("该注册用户没有产品公式添加权限！");
                        return;
                    }
                    // The id comes from the last query. It is empty when no category is selected
                    // or when several are selected.
                    if (SelectedNCodeIDStr == "")
                    {
                        WinFunction.ShowNormalMessage("请先选择类别");
                        return;
                    }
                    RequestPage.ShowDialogPage(new CMAddProduct(SelectedNCodeIDStr));
                    return;

                case "btnAddNCode":
                    PerformAction("btnOpenAdd");
                    return;

                case "btnForbid":
                    // On confirmation, the NCodeItemID of each selected row goes into a one-column
                    // table that is passed to stored procedure 1001705. The returned view and data
                    // set are not used, and no re-query follows. Approve and UnApprove below
                    // follow the same pattern with procedures 1001703 and 1001704.
                    if (WinFunction.ShowConfirmMessage("确认要执行<禁用>操作吗") == DialogResult.Yes)
                    {
                        DataTable dataForbid = BuildNCodeItemTable(GetSelectedRows());
                        DataView dv = null;
                        DataSet ds = null;
                        PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001705, dataForbid, ref dv, ref ds);
                    }
                    return;

                case "btnUnForbid":
                    {
                        // The value from resultAdapter.qdv() is cast to TreeNode. When the node or
                        // its Tag is null, the class id stays the parent.
                        TreeNode node = (TreeNode)resultAdapter.qdv();
                        long lngParentID = Convert.ToInt64(PageParms["NCodeClassID"]);
                        if (node != null && node.Tag != null)
                        {
                            DataRow drNode = node.Tag as DataRow;
                            // A node with a nonzero fTVParentItemID uses its own fTVItemID, and a
                            // top-level node falls back to NCodeClassID. For example, parent 8 and
                            // item 42 give 42, while parent 0 gives NCodeClassID.
                            lngParentID = Convert.ToInt64(drNode["fTVParentItemID"]);
                            if (lngParentID != 0)
                                lngParentID = Convert.ToInt64(drNode["fTVItemID"]);
                            else
                                lngParentID = Convert.ToInt64(PageParms["NCodeClassID"]);
                        }
                        // The first entry is the page id. The entries after it are name/value
                        // pairs that GetPageByURLParams turns into page parameters.
                        string[] strParms = new string[] { "31007", "_BizObjID", "375", "fTVParentItemID", lngParentID.ToString() };
                        RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURLParams(strParms));
                    }
                    return;

                case "Approve":
                    if (WinFunction.ShowConfirmMessage("确认要执行<审核>操作吗") == DialogResult.Yes)
                    {
                        DataTable dataApprove = BuildNCodeItemTable(GetSelectedRows());
                        DataView dv = null;
                        DataSet ds = null;
                        PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001703, dataApprove, ref dv, ref ds);
                    }
                    return;

                case "UnApprove":
                    if (WinFunction.ShowConfirmMessage("确认要执行<反审核>操作吗") == DialogResult.Yes)
                    {
                        DataTable dataUnApprove = BuildNCodeItemTable(GetSelectedRows());
                        DataView dv = null;
                        DataSet ds = null;
                        PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001704, dataUnApprove, ref dv, ref ds);
                    }
                    return;

                case "btnTransfer":
                    {
                        List<DataRow> ParentNodeList = GetSelectedRows();
                        int intNCodeClassID = 0;
                        if (PageParms.ContainsKey("NCodeClassID"))
                            intNCodeClassID = Convert.ToInt32(PageParms["NCodeClassID"]);
                        // A missing or zero class id is reported before the selection is checked.
                        if (intNCodeClassID == 0)
                        {
                            WinFunction.ShowErrorMessage("找不到NCodeClassID！");
                            return;
                        }
                        if (ParentNodeList.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        int intFrmType = 0;
                        if (PageParms.ContainsKey("frmType"))
                            intFrmType = Convert.ToInt32(PageParms["frmType"]);

                        // The item ids are comma-joined in selection order; rows 5 and 9 give
                        // "5,9".
                        string strNCodeItemIDStr = "";
                        foreach (DataRow dr in ParentNodeList)
                        {
                            if (strNCodeItemIDStr != "")
                                strNCodeItemIDStr += ",";
                            strNCodeItemIDStr += dr["NCodeItemID"].ToString().TrimEnd();
                        }

                        // The class id picks the business object, and for some classes it is
                        // replaced. Class 6 gives "10015" with class 1005, and class 9 gives
                        // "10014" with class 9 unchanged. Class 3 gives "10246" with class 2071
                        // when frmType is nonzero, otherwise "10020" with class 1009. Any other
                        // class gives "301" with the class unchanged.
                        string strBizObjIDValue;
                        if (intNCodeClassID == 6)
                        {
                            strBizObjIDValue = "10015";
                            intNCodeClassID = 1005;
                        }
                        else if (intNCodeClassID == 9)
                        {
                            strBizObjIDValue = "10014";
                        }
                        else if (intNCodeClassID == 3)
                        {
                            if (intFrmType != 0)
                            {
                                strBizObjIDValue = "10246";
                                intNCodeClassID = 2071;
                            }
                            else
                            {
                                strBizObjIDValue = "10020";
                                intNCodeClassID = 1009;
                            }
                        }
                        else
                        {
                            strBizObjIDValue = "301";
                        }

                        string[] strParm = new string[] {
                            "31016",
                            "_BizObjID", strBizObjIDValue,
                            "NCodeClassID", intNCodeClassID.ToString(),
                            "NCodeItemIDStr", strNCodeItemIDStr,
                            "TransferType", "0",
                            "frmType", intFrmType.ToString()
                        };
                        // PreShowPage has to run before the page is shown.
                        IPageApp page = (IPageApp)RequestPage.GetPageByURLParams(strParm);
                        page.PreShowPage();
                        RequestPage.ShowDialogPage(page);
                        // The grid is queried again after the dialog call returns, so the
                        // transferred items are reflected.
                        PerformQuery();
                    }
                    return;

                case "ImageType":
                    // The view pairs are: ImageType gives button 1 and result 1, ProductListType
                    // gives 2 and 3, BigImageType gives 2 and 2, and DetailType gives 0 and 0.
                    // Result ViewType 3 is the value GetSelectedRows checks.
                    buttonAdapter.ViewType = 1;
                    resultAdapter.ViewType = 1;
                    PerformQuery();
                    return;

                case "ProductListType":
                    buttonAdapter.ViewType = 2;
                    resultAdapter.ViewType = 3;
                    PerformQuery();
                    return;

                case "BigImageType":
                    buttonAdapter.ViewType = 2;
                    resultAdapter.ViewType = 2;
                    PerformQuery();
                    return;

                case "DetailType":
                    buttonAdapter.ViewType = 0;
                    resultAdapter.ViewType = 0;
                    PerformQuery();
                    return;

                case "btnBatchAddParam":
                    {
                        // Rows without a BOMDoorHeaderID are skipped. If no selected row has one,
                        // the result is "" and the message is shown.
                        string strIDS = JoinBOMDoorHeaderIDs(GetSelectedRows());
                        if (strIDS == "")
                        {
                            WinFunction.ShowNormalMessage("请选择有效产品公式行！");
                            return;
                        }
                        // The same dialog serves both batch actions; only ActionType.Add or
                        // ActionType.Delete differs.
                        RequestPage.ShowDialogPage(new CMNCodePage_BatchParm(strIDS, ActionType.Add));
                    }
                    return;

                case "btnBatchDelParam":
                    {
                        string strIDS = JoinBOMDoorHeaderIDs(GetSelectedRows());
                        if (strIDS == "")
                        {
                            WinFunction.ShowNormalMessage("请选择有效产品公式行！");
                            return;
                        }
                        RequestPage.ShowDialogPage(new CMNCodePage_BatchParm(strIDS, ActionType.Delete));
                    }
                    return;

                case "btnFormulaMultiEdit":
                    try
                    {
                        List<DataRow> ParentNodeList = GetSelectedRows();
                        // An empty selection stops here. Otherwise the joined BOMDoorHeaderID list
                        // is passed to the page under the BOMDoorHeaderIDList parameter.
                        if (ParentNodeList.Count <= 0)
                        {
                            WinFunction.ShowErrorMessage("请选择有效的数据行！");
                            return;
                        }
                        string strIDS = JoinBOMDoorHeaderIDs(ParentNodeList);
                        string[] strParm = new string[] { "30043", "BOMDoorHeaderIDList", strIDS };
                        IPageApp page = (IPageApp)RequestPage.GetPageByURLParams(strParm);
                        page.PreShowPage();
                        RequestPage.ShowDialogPage(page);
                    }
                    catch (Exception ex)
                    {
                        // Any exception is handed to DealWithError instead of leaving
                        // CustomAction.
                        WinFunction.DealWithError(ex);
                    }
                    return;

                case "btnExportExcel":
                    try
                    {
                        int intReturn = 0;
                        enDataProxyError enError = default(enDataProxyError);
                        string strErrMsg = "";
                        string strWhere = "";
                        // Fetches the template rows from source 1103400 with an empty where
                        // string. ParseDBReturn then receives the return code, error kind and
                        // message.
                        DataView dvTemplate = WSSynCaller.GetOnePage(false, 1103400, strWhere, ref intReturn, ref enError, ref strErrMsg);
                        WinFunction.ParseDBReturn(intReturn, enError, strErrMsg);
                        if (dvTemplate.Count <= 0)
                        {
                            WinFunction.ShowNormalMessage("无法导出Excel模板，请与软件提供商联系！");
                        }
                        else
                        {
                            for (int i = 0; i < dvTemplate.Count; i++)
                            {
                                // Only rows whose Description equals the customer-data import
                                // template name are written. Each matching row produces its own
                                // file and its own prompt.
                                if (dvTemplate[i]["Description"].ToString().Trim() != "客户资料Excel导入模板")
                                    continue;

                                // BDExportData holds base64 text, which is decoded to the file's
                                // bytes when written.
                                string strExportData = dvTemplate[i]["BDExportData"].ToString().Trim();
                                string strDesktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                                string strFileName = "客户信息导出Excel模板.xls";
                                int intIndex = 1;
                                // The first free name is used: the base name, then base1, base2
                                // and so on. If the base name and base1 already exist, base2 is
                                // written.
                                while (File.Exists(strDesktop + "\\" + strFileName))
                                {
                                    strFileName = "客户信息导出Excel模板" + intIndex + ".xls";
                                    intIndex++;
                                }

                                // FileMode.Create overwrites an existing file. The using blocks
                                // dispose the writer and stream, so the file is complete before it
                                // can be opened.
                                using (FileStream fs = new FileStream(strDesktop + "\\" + strFileName, FileMode.Create))
                                using (BinaryWriter bw = new BinaryWriter(fs))
                                {
                                    bw.Write(Convert.FromBase64String(strExportData));
                                }

                                if (WinFunction.ShowConfirmMessage("成功生成Excel模板文件！文件路径：\n" + strDesktop + "\\" + strFileName + "\n是否现在打开该文件？") == DialogResult.Yes)
                                    Process.Start(strDesktop + "\\" + strFileName);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        WinFunction.DealWithError(ex);
                    }
                    return;

                case "btnAddPicture":
                    try
                    {
                        // NCodeClassID from the page parameters must be nonzero, because it
                        // becomes the class of every uploaded item.
                        if (lngNCodeClassID == 0)
                        {
                            WinFunction.ShowNormalMessage("请选择编码项目");
                            return;
                        }

                        OpenFileDialog openFileDialog = new OpenFileDialog();
                        openFileDialog.InitialDirectory = Application.StartupPath;
                        openFileDialog.Multiselect = true;
                        openFileDialog.CheckFileExists = true;
                        // An empty filter applies no file-type restriction.
                        openFileDialog.Filter = "";

                        // This table is shaped for procedure 1001700 and holds one new item per
                        // file. The NCode column is never set.
                        DataTable dataNCode = new DataTable();
                        dataNCode.Columns.Add("NCodeItemID", typeof(long));
                        dataNCode.Columns.Add("NCodeClassID", typeof(long));
                        dataNCode.Columns.Add("NCode", typeof(string));
                        dataNCode.Columns.Add("NCodeName", typeof(string));
                        dataNCode.Columns.Add("Description", typeof(string));
                        dataNCode.Columns.Add("ParentNCodeItemID", typeof(long));
                        dataNCode.Columns.Add("NCodeIsLeaf", typeof(int));
                        dataNCode.Columns.Add("IsFromDirect", typeof(int));

                        // Each row pairs an item id with whether it received image data, and the
                        // rows are sent to procedure 1001713.
                        DataTable dataImage = new DataTable();
                        dataImage.Columns.Add("NCodeItemID", typeof(long));
                        dataImage.Columns.Add("IsHasNCodeImage", typeof(bool));

                        if (openFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            // The stream is not read; it is only checked for null and then closed
                            // after the loop. Each file is read by its path below.
                            Stream stream = openFileDialog.OpenFile();
                            if (stream != null)
                            {
                                string strErrMsg = "";
                                DataView dvResult = null;
                                DataSet dsResult = null;
                                for (int i = 0; i < openFileDialog.FileNames.Length; i++)
                                {
                                    string strFile = openFileDialog.FileNames[i];
                                    // 524288 bytes is 512 KB. A larger file adds a line to the
                                    // error text and is skipped, and the remaining files continue.
                                    if (new FileInfo(strFile).Length > 524288L)
                                    {
                                        strErrMsg = strErrMsg + strFile + "大小超出512k,上传失败\n";
                                    }
                                    else
                                    {
                                        // The name is the file name up to the first dot, so
                                        // "door.a.png" becomes "door". A name with no dot makes
                                        // IndexOf return -1, Substring throws, and the outer catch
                                        // ends the whole upload.
                                        string strName = Path.GetFileName(strFile).Substring(0, Path.GetFileName(strFile).IndexOf("."));
                                        string strImage = (string)CommonFuntion.GetValue4DBFromImage(Image.FromFile(strFile));

                                        // The table is cleared for each file, so each call to
                                        // 1001700 sends exactly one row.
                                        dataNCode.Clear();
                                        DataRow drNCode = dataNCode.NewRow();
                                        // A DBNull id asks for a new item. The new id is read back
                                        // from the "@NCodeItemID" column of the first result row.
                                        drNCode["NCodeItemID"] = DBNull.Value;
                                        drNCode["NCodeClassID"] = lngNCodeClassID;
                                        drNCode["NCodeName"] = strName;
                                        drNCode["Description"] = "";
                                        // When the parent id is 0, ParentNCodeItemID is left null.
                                        if (lngParentNCodeItemID != 0)
                                            drNCode["ParentNCodeItemID"] = lngParentNCodeItemID;
                                        drNCode["NCodeIsLeaf"] = 1;
                                        drNCode["IsFromDirect"] = 0;
                                        dataNCode.Rows.Add(drNCode);

                                        try
                                        {
                                            PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001700, dataNCode, ref dvResult, ref dsResult);
                                            long lngNCodeItemID = 0;
                                            // A null returned id leaves lngNCodeItemID at 0.
                                            if (dsResult.Tables[0].Rows[0]["@NCodeItemID"] != DBNull.Value)
                                                lngNCodeItemID = Convert.ToInt64(dsResult.Tables[0].Rows[0]["@NCodeItemID"]);
                                            CommonHelper.SaveImageByNCodeID(lngNCodeItemID, strImage, "1", true);

                                            bool boolHasImage = false;
                                            // The flag is true only when the image conversion
                                            // produced a non-empty string.
                                            if (strImage != "")
                                                boolHasImage = true;
                                            DataRow drImage = dataImage.NewRow();
                                            drImage["NCodeItemID"] = lngNCodeItemID;
                                            drImage["IsHasNCodeImage"] = boolHasImage;
                                            dataImage.Rows.Add(drImage);
                                            dataImage.AcceptChanges();

                                            // The ref outputs are cleared before the second
                                            // procedure call reuses them.
                                            dvResult = null;
                                            dsResult = null;
                                            PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001713, dataImage, ref dvResult, ref dsResult);
                                        }
                                        catch (Exception ex)
                                        {
                                            // A failure for one file is added to the error text
                                            // and the loop moves on to the next file.
                                            strErrMsg = strErrMsg + ex.Message + "\n";
                                        }
                                    }
                                }
                                stream.Close();
                                // The message is either "上传成功" (upload succeeded) or every
                                // collected error line, covering both oversized files and
                                // procedure failures.
                                if (strErrMsg == "")
                                    WinFunction.ShowNormalMessage("上传成功");
                                else
                                    WinFunction.ShowNormalMessage(strErrMsg);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        WinFunction.DealWithError(ex);
                    }
                    return;
            }
        }

        /// <summary>
        /// In the product list view (result ViewType 3), the selection comes from the product list.
        /// Every other view casts the adapter to AdapterResultGrid and reads the selected grid
        /// lines.
        /// </summary>
        private List<DataRow> GetSelectedRows()
        {
            if (resultAdapter.ViewType == 3)
                return resultAdapter.GetSelectedProduct();
            return ((AdapterResultGrid)resultAdapter).ReadSelectedLine();
        }

        /// <summary>
        /// Builds a one-column table of NCodeItemID values in selection order. An empty list gives
        /// an empty table, which callers still pass to their procedure.
        /// </summary>
        private static DataTable BuildNCodeItemTable(List<DataRow> listRows)
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("NCodeItemID", typeof(long));
            for (int i = 0; i < listRows.Count; i++)
            {
                DataRow dr = dataTable.NewRow();
                dr["NCodeItemID"] = listRows[i]["NCodeItemID"];
                dataTable.Rows.Add(dr);
            }
            return dataTable;
        }

        /// <summary>
        /// Rows whose BOMDoorHeaderID is DBNull are skipped. Rows with 11, null and 17 give
        /// "11,17", and all-null rows give "".
        /// </summary>
        private static string JoinBOMDoorHeaderIDs(List<DataRow> listRows)
        {
            string strIDS = "";
            foreach (DataRow dr in listRows)
            {
                if (dr["BOMDoorHeaderID"] == DBNull.Value)
                    continue;
                if (strIDS != "")
                    strIDS += ",";
                strIDS += dr["BOMDoorHeaderID"].ToString();
            }
            return strIDS;
        }

        /// <summary>
        /// 处理操作查询完成后的返回结果等信息
        /// </summary>
        /// <param name="args">pageHandleQueryResultEventArgs 类，该类含有查询完成后的返回的查询结果和查询完成后还要执行的操作</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            base.OnHandleQueryResult(args);
        }


        /// <summary>
        /// 完成通过URL参数的数据抽取和通过数据进行UI创建
        /// </summary>
        /// <param name="args">PageUICreateEditEventArgs</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnUICreateEdit(UICreateEditEventArgs args)
        {
            // Applies only when business object 11056 opens in "_Add" status. RegionNCodeID is set
            // to the first id in the tree's NCodeIDStr.
            if (args.BizObjID == 11056 && args.PageStatus == "_Add")
            {
                string strNCodeClassID = "";
                // Split always returns at least one element. An empty NCodeIDStr therefore gives
                // "", and "3,7" gives "3".
                string[] strNCodeClassIDs = resultAdapter.mtvList.NCodeIDStr.Split(new char[] { ',' });
                if (strNCodeClassIDs.Length != 0)
                    strNCodeClassID = strNCodeClassIDs[0];

                // The key is overwritten when present and added when missing, so it appears
                // exactly once.
                if (args.PageParms.ContainsKey("RegionNCodeID"))
                    args.PageParms["RegionNCodeID"] = strNCodeClassID;
                else
                    args.PageParms.Add("RegionNCodeID", strNCodeClassID);
            }
            // The base call comes after the parameter is set, so UI creation sees RegionNCodeID.
            base.OnUICreateEdit(args);
        }
    }
}
