/*
 * Backs the result side of a permission-checked code (NCode) query page. A tree (mtvList) picks a
 * code class or node, the grid grdMain lists its entries, and icon lists or a product list can
 * show the same rows as images. Selecting a tree node writes parameters into PageParms and calls
 * Presentation.PerformQuery. The OnGridSetDataSource override then works out mNCodeClassID from
 * PageParms, reloads the tree, switches the visible view and reads the permission flags that
 * grdMain_CellBeginEdit later checks. Grid edits go through grdMain_CellValueChanged to
 * ExcuteSave, which calls insert or update procedures. Pasted Excel rows have their region and
 * employee names turned into IDs before they are used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using ZalveZa.CM.Controls;
using ZalveZa.Properties;
using System.Drawing;
using ZalveZa.UIBase_Perm;
using ZalveZa.PageCommon.ImportData;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.AppConfig;
using ZalveZa.Adapter;
using ZalveZa.IUI;
using CYSAREX.Data.Contants;

namespace ZalveZa.CM.Adapter
{
    /// <summary>
    /// 编码页面(属性查询页面【权限验证】)结果的适配器。
    /// </summary>
    public partial class CMNCodePage_Result : ItemAttribQueryPage_PermResult
    {
        /// <summary>
        /// Backing field for NCodeClassID. It is assigned in OnGridSetDataSource from PageParms,
        /// TreeType and _BizObjID, and in btnAdd_Click from mtvList.TVNCodeClassID. Saves, deletes,
        /// prompts and tree loading all read it through NCodeClassID. It stays 0 until one of those
        /// two methods runs, and ExcuteSave does nothing while it is 0.
        /// </summary>
        private int mNCodeClassID;
        /// <summary>
        /// The node that triggered the last query. mtvList_AfterSelect compares the node with it,
        /// so selecting the same node as the previous one does not run the query again.
        /// </summary>
        private TreeNode mLastSelectedTreeNode;
        /// <summary>
        /// Copy of the query result that BuildImageListView makes in product-list mode (ViewType
        /// 3). tmMain_Tick then passes it to productList, so the list is filled on a later timer
        /// tick rather than inside the data-binding call.
        /// </summary>
        private DataTable dtMain;
        /// <summary>
        /// Customer-page permissions (_BizObjID 11056). OnGridSetDataSource sets them from the
        /// Q10003 option codes, and grdMain_CellBeginEdit reads them. They keep their default false
        /// until the first data source is set and are only recomputed when the page has that
        /// business object.
        /// </summary>
        private bool mHasNewPower;
        private bool mHasOpenEditPower;
        /// <summary>
        /// Department-page permissions (_BizObjID 10011), set in OnGridSetDataSource from the
        /// Q10011 option codes and read in grdMain_CellBeginEdit to allow or refuse editing of new
        /// and existing rows.
        /// </summary>
        private bool mHasNewPowerForDept;
        private bool mHasOpenEditPowerForDept;

        #region ViewType
        /// <summary>
        /// ViewType
        /// 0:表格模式
        /// 1:小图标模式
        /// 2:大图标模式
        /// 3:产品列表模式
        /// </summary>
        internal int ViewType { get; set; }
        #endregion
        
        #region NCodeClassID
        /// <summary>
        /// NCodeClassID(所选编码类别ID)
        /// </summary>
        internal int NCodeClassID
        {
            get
            {
                // Returns the class worked out by the last OnGridSetDataSource or btnAdd_Click;
                // there is no setter, so other code changes it only through those methods.
                return mNCodeClassID;
            }
        }
        #endregion

        #region mSelectedTreeNode
        /// <summary>
        /// 当前选择的树结点。
        /// </summary>
        internal TreeNode mSelectedTreeNode
        {
            get
            {
                // Forwards to the tree control's own selection. It can differ from
                // mLastSelectedTreeNode, which only changes when mtvList_AfterSelect actually runs
                // a query.
                return mtvList.mSelectedTreeNode;
            }
        }

        #endregion

        #region 图片检查
        /// <summary>
        /// 图片检查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCheckImage_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the row of the first selected cell is used, so when several cells or rows
                // are selected the image shown belongs to that single row.
                if (grdMain.SelectedCells.Count > 0)
                {
                    DataGridViewRow r;
                    r = grdMain.Rows[grdMain.SelectedCells[0].RowIndex];

                    // Passes the whole grid row to the image control, which finds the picture for
                    // it; nothing happens when no cell is selected.
                    tsNcodeImg.LoadNCodeImage(r);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 粘贴操作
        /// <summary>
        /// 粘贴操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPaste_Click(object sender, EventArgs e)
        {
            try
            {
                // The paste needs a selected whole row as its starting point; a selected cell
                // alone does not count, so the user gets a message and nothing is pasted.
                if (grdMain.SelectedRows.Count == 0)
                {
                    WinFunction.ShowNormalMessage("请选择起始行！");
                    return;
                }
                // Each click builds a new paste dialog that keeps the grid's column order. The
                // handler is attached to that instance before it is shown, so the name-to-ID
                // lookup below runs for this paste only.
                BDBatchPasteExcelData BDbpe = new BDBatchPasteExcelData(this.grdMain, PasteExcelObject.固定列顺序);
                BDbpe.BeforePasteExcelData += new BeforePasteExcelDataHandler(BDbpe_BeforePasteExcelData);
                RequestPage.ShowDialogPage(BDbpe);

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 处理excel列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BDbpe_BeforePasteExcelData(object sender, PasteExcelDataArgs e)
        {
            // These locals are reused across all the loops below; each loop reassigns them before
            // reading, so values do not carry from one row to the next except where noted.
            string strNCodeName = "";
            long lngNCodeItemID = 0;
            string strCode = "";
            long lngCode = 0;
            long lngEmpCode = 0;
            string strEmp = null;
            string strMakeBillEmp = "";
            string strCustomerEmp = "";
            long lngCustomerEmpID = 0, lngMakeBillEmpID = 0;

            try
            {
                // The RegionNCodeID column is added even when the pasted data has no region name
                // column, so the result table carries that column in every case.
                if (!e.DTResult.Columns.Contains("RegionNCodeID"))
                {//添加客户区域ID列
                    e.DTResult.Columns.Add("RegionNCodeID", typeof(long));
                }
                // Region lookup runs only when the pasted data has a RegionNCodeName column;
                // without it the method goes straight to the employee part.
                if (e.DTResult.Columns.Contains("RegionNCodeName"))
                {
                    Dictionary<string, long> dicRegionNCodeNames = new Dictionary<string, long>();

                    #region 处理客户区域
                    // Loads leaf items of code class 1005 through view 30300 and maps trimmed name
                    // to item ID. Blank names are skipped, and for duplicates the first ID wins:
                    // leaf rows "East"→5 and "East"→8 leave the map holding East→5.
                    DataView dv = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30300, "NCodeClassID=1005 and NCodeIsLeaf = 1");
                    foreach (DataRowView drvNCodeNames in dv)
                    {
                        strNCodeName = drvNCodeNames["NCodeName"].ToString().TrimEnd();
                        lngNCodeItemID = Convert.ToInt64(drvNCodeNames["NCodeItemID"]);
                        if (strNCodeName == "")
                        {
                            continue;
                        }
                        if (dicRegionNCodeNames.ContainsKey(strNCodeName))
                        {
                            continue;
                        }
                        dicRegionNCodeNames.Add(strNCodeName, lngNCodeItemID);
                    }

                    // First pass: for every non-blank region name missing from the map the user is
                    // asked whether to add it. The confirm is shown only after both earlier tests
                    // pass, because && stops at the first false one.
                    foreach (DataRow drExcelRow in e.DTResult.Rows)
                    {
                        strNCodeName = drExcelRow["RegionNCodeName"].ToString().TrimEnd();
                        if (strNCodeName != "" && !dicRegionNCodeNames.ContainsKey(strNCodeName)
                            && WinFunction.ShowConfirmMessage("区域[" + strNCodeName + "]不存在！是否添加该区域？") == DialogResult.Yes)
                        {
                            // Opens the code-maintenance page for class 1005 as a dialog so the
                            // user can create the region. PreShowPage is called before the page is
                            // shown.
                            IPageApp fm = (IPageApp)RequestPage.GetPageByURL("31014?_BizObjID=10015&_PromptMode=0&fTVNCodeClassID=1005");
                            fm.PreShowPage();
                            RequestPage.ShowDialogPage(fm);
                            #region 重新获取ID列表
                            // The map is rebuilt from the server after each add dialog, so a name
                            // the user just created is found for later rows and is not offered
                            // again. If the user answered No, the map is unchanged and the same
                            // name is offered again on its next row.
                            dicRegionNCodeNames = new Dictionary<string, long>();
                            dv = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30300, "NCodeClassID=1005 and NCodeIsLeaf = 1");
                            foreach (DataRowView drv in dv)
                            {
                                strCode = drv["NCodeName"].ToString().TrimEnd();
                                lngCode = Convert.ToInt64(drv["NCodeItemID"]);
                                if (strCode == "")
                                {
                                    continue;
                                }
                                if (dicRegionNCodeNames.ContainsKey(strCode))
                                {
                                    continue;
                                }
                                dicRegionNCodeNames.Add(strCode, lngCode);
                            }
                            #endregion
                        }
                    }

                    // Second pass: writes the mapped ID into RegionNCodeID for every known name,
                    // then asks about names that are still unknown.
                    foreach (DataRow drExcelRow in e.DTResult.Rows)
                    {
                        strNCodeName = drExcelRow["RegionNCodeName"].ToString().TrimEnd();
                        if (dicRegionNCodeNames.ContainsKey(strNCodeName))
                        {
                            lngCode = dicRegionNCodeNames[strNCodeName];
                            if (lngCode.ToString().TrimEnd() != "")
                            {
                                drExcelRow["RegionNCodeID"] = dicRegionNCodeNames[strNCodeName];
                            }
                        }
                        if (strNCodeName == "")
                        {
                            continue;
                        }
                        if (dicRegionNCodeNames.ContainsKey(strNCodeName))
                        {
                            continue;
                        }
                        // Yes keeps going and leaves that row's RegionNCodeID as it was, which is
                        // DBNull when the column was just added. No sets e.Cancel and returns at
                        // once, so the employee part below is not run for this paste.
                        if (WinFunction.ShowConfirmMessage("区域[" + strNCodeName + "]不存在！是否继续执行导入操作！") == DialogResult.Yes)
                        {
                            continue;
                        }
                        //终止操作
                        e.Cancel = true;
                        return;
                    }
                    // Normalizes the region ID column: text that parses as a long is stored as a
                    // long, and anything else becomes DBNull. For example "12 " becomes 12 and
                    // "abc" becomes DBNull.
                    foreach (DataRow drExcelRow in e.DTResult.Rows)
                    {
                        if (long.TryParse(drExcelRow["RegionNCodeID"].ToString().TrimEnd(), out lngCode))
                        {
                            drExcelRow["RegionNCodeID"] = lngCode;
                        }
                        else
                        {
                            drExcelRow["RegionNCodeID"] = DBNull.Value;
                        }
                    }
                    #endregion
                }
                // The employee part runs only when at least one of the four employee ID or name
                // columns is present; otherwise the handler ends after the region part.
                if (!(e.DTResult.Columns.Contains("CustomerEmpNCodeID") || e.DTResult.Columns.Contains("MakeBillEmpNCodeID") ||
                    e.DTResult.Columns.Contains("CustomerEmpNCodeName") || e.DTResult.Columns.Contains("MakeBillEmpNCodeName")))
                {
                    return;
                }
                #region  添加客户职员id及制单职员id列

                // Both employee ID columns are added whenever any employee column exists, so the
                // later loops can write either ID even when only one name column was pasted.
                if (!e.DTResult.Columns.Contains("CustomerEmpNCodeID"))
                {
                    e.DTResult.Columns.Add("CustomerEmpNCodeID", typeof(long));
                }
                if (!e.DTResult.Columns.Contains("MakeBillEmpNCodeID"))
                {
                    e.DTResult.Columns.Add("MakeBillEmpNCodeID", typeof(long));

                }
                #endregion

                #region 获取员工编码
                Dictionary<string, long> dicEmpNCodeName = new Dictionary<string, long>();
                // Maps employee names (code class 9) to item IDs. Unlike the region map there is
                // no leaf filter and blank names are not skipped; duplicates again keep the first
                // ID.
                DataView dvEmp = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30300, "NCodeClassID=9");
                foreach (DataRowView drvNCodeNames in dvEmp)
                {
                    strEmp = drvNCodeNames["NCodeName"].ToString().TrimEnd();
                    lngEmpCode = Convert.ToInt64(drvNCodeNames["NCodeItemID"]);
                    if (dicEmpNCodeName.ContainsKey(strEmp))
                    {
                        continue;
                    }
                    dicEmpNCodeName.Add(strEmp, lngEmpCode);
                }
                // Every non-blank employee name not yet known is inserted on the server and cached
                // at once. A name repeated in many rows, or in both the maker and customer
                // columns, is therefore inserted only once per paste.
                foreach (DataRow drExcelRow in e.DTResult.Rows)
                {
                    if (e.DTResult.Columns.Contains("MakeBillEmpNCodeName"))
                    {
                        strMakeBillEmp = drExcelRow["MakeBillEmpNCodeName"].ToString().TrimEnd();
                        if (strMakeBillEmp != "" && !dicEmpNCodeName.ContainsKey(strMakeBillEmp))
                        {//新增不存在的职员
                            // Despite its name, this call inserts an employee (class 9). If the
                            // server returns no row, the out value stays 0; 0 is cached, and rows
                            // with that name get no ID.
                            ExcuteAddCustomerRegion(strMakeBillEmp, out lngEmpCode);
                            dicEmpNCodeName.Add(strMakeBillEmp, lngEmpCode);
                        }
                    }
                    if (e.DTResult.Columns.Contains("CustomerEmpNCodeName"))
                    {
                        strCustomerEmp = drExcelRow["CustomerEmpNCodeName"].ToString().TrimEnd();
                        if (strCustomerEmp != "" && !dicEmpNCodeName.ContainsKey(strCustomerEmp))
                        {//新增不存在的职员
                            // Same insert-and-cache step for the customer employee column; a name
                            // already added by the maker column is found in the map and not
                            // inserted again.
                            ExcuteAddCustomerRegion(strCustomerEmp, out lngEmpCode);
                            dicEmpNCodeName.Add(strCustomerEmp, lngEmpCode);
                        }
                    }
                }
                // Writes the cached IDs into the rows. A name found in the dictionary with an ID
                // above 0 sets the ID; any other name leaves the ID column untouched.
                foreach (DataRow drExcelRow in e.DTResult.Rows)
                {//返回客户/制单人的员工编码
                    if (e.DTResult.Columns.Contains("MakeBillEmpNCodeName"))
                    {
                        strMakeBillEmp = drExcelRow["MakeBillEmpNCodeName"].ToString().TrimEnd();
                        if (dicEmpNCodeName.ContainsKey(strMakeBillEmp))
                        {
                            lngCode = dicEmpNCodeName[strMakeBillEmp];
                            if (lngCode > 0)
                            {
                                drExcelRow["MakeBillEmpNCodeID"] = dicEmpNCodeName[strMakeBillEmp];
                            }
                        }
                    }
                    if (e.DTResult.Columns.Contains("CustomerEmpNCodeName"))
                    {//存在客户列
                        strCustomerEmp = drExcelRow["CustomerEmpNCodeName"].ToString().TrimEnd();
                        if (dicEmpNCodeName.ContainsKey(strCustomerEmp))
                        {
                            lngCode = dicEmpNCodeName[strCustomerEmp];
                            if (lngCode > 0)
                            {
                                drExcelRow["CustomerEmpNCodeID"] = dicEmpNCodeName[strCustomerEmp];
                            }
                        }
                    }
                }
                // Normalizes both employee ID columns the same way as the region column: parseable
                // text becomes a long, anything else becomes DBNull, so a stray non-numeric value
                // never reaches the ID columns as text.
                foreach (DataRow drExcelRow in e.DTResult.Rows)
                {
                    if (e.DTResult.Columns.Contains("CustomerEmpNCodeID"))
                    {
                        if (long.TryParse(drExcelRow["CustomerEmpNCodeID"].ToString().TrimEnd(), out lngCustomerEmpID))
                        {
                            drExcelRow["CustomerEmpNCodeID"] = lngCustomerEmpID;
                        }
                        else
                        {
                            drExcelRow["CustomerEmpNCodeID"] = DBNull.Value;
                        }
                    }
                    if (e.DTResult.Columns.Contains("MakeBillEmpNCodeID"))
                    {
                        if (long.TryParse(drExcelRow["MakeBillEmpNCodeID"].ToString().TrimEnd(), out lngMakeBillEmpID))
                        {
                            drExcelRow["MakeBillEmpNCodeID"] = lngMakeBillEmpID;
                        }
                        else
                        {
                            drExcelRow["MakeBillEmpNCodeID"] = DBNull.Value;
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception is shown to the user and the handler ends without setting
                // e.Cancel; region IDs already written stay in the table.
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 新增职员编码
        /// </summary>
        /// <param name="strNCodeName"></param>
        /// <param name="lngNCodeItemID"></param>
        private void ExcuteAddCustomerRegion(string strNCodeName, out long lngNCodeItemID)
        {
            // Inserts one employee (code class 9) with the given name through stored procedure
            // 1001100 and returns the new item ID through the out parameter.
            System.Data.DataTable dt = null;

            DataRow drNew = null;
            DataView dvResult = null;
            DataSet dsForProgramSource = null;

            // Set before anything else so the caller gets 0 when the server returns no row.
            lngNCodeItemID = 0;

            // The parameter table lists every employee field, but only NCodeName, Description,
            // NCodeClassID and Sex get values below; every other column is left DBNull in the
            // single row sent.
            dt = new DataTable();
            dt.Columns.Add("NCodeItemID", typeof(long));
            dt.Columns.Add("NCodeClassID", typeof(int));
            dt.Columns.Add("NCode", typeof(string));
            dt.Columns.Add("NCodeName", typeof(string));
            dt.Columns.Add("Description", typeof(string));
            dt.Columns.Add("EmployeeNo", typeof(string));
            dt.Columns.Add("Sex", typeof(long));
            dt.Columns.Add("JoinCompanyTime", typeof(DateTime));  // 入职日期
            dt.Columns.Add("LeaveCompanyTime", typeof(DateTime));
            dt.Columns.Add("DepartmentNCodeID", typeof(long));
            dt.Columns.Add("IdCard", typeof(string));
            dt.Columns.Add("Address", typeof(string));
            dt.Columns.Add("Diploma", typeof(DateTime));
            dt.Columns.Add("BirthDate", typeof(DateTime));
            dt.Columns.Add("EBeginDate", typeof(DateTime));
            dt.Columns.Add("EEndDate", typeof(DateTime));
            dt.Columns.Add("GBeginDate", typeof(DateTime));
            dt.Columns.Add("GEndDate", typeof(DateTime));
            dt.Columns.Add("MBeginDate", typeof(DateTime));
            dt.Columns.Add("MEndDate", typeof(DateTime));
            dt.Columns.Add("PhoneNumber", typeof(string));
            dt.Columns.Add("NCodeIsLeaf", typeof(bool));
            dt.Columns.Add("MobilePhoneNo", typeof(string));
            dt.Columns.Add("TaskAmount", typeof(decimal));

            drNew = dt.NewRow();
            drNew["NCodeName"] = strNCodeName;
            drNew["Description"] = "";
            drNew["NCodeClassID"] = 9;
            drNew["Sex"] = 0;
            dt.Rows.Add(drNew);
            // AcceptChanges marks the new row Unchanged before the table is handed to the
            // procedure call.
            dt.AcceptChanges();

            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001100,
                dt, ref dvResult, ref dsForProgramSource);

            // The new ID is read from the @NCodeItemID column of the first row of the first
            // returned table; with no tables or no rows the out value stays 0.
            if (dsForProgramSource.Tables.Count > 0 && dsForProgramSource.Tables[0].Rows.Count > 0)
            {//添加成功
                lngNCodeItemID = Convert.ToInt64(dsForProgramSource.Tables[0].Rows[0]["@NCodeItemID"]);
            }
        }


        #endregion

        #region 列名替换

        protected override void OnGridColumnBuilt()
        {
            // Only forwards to the base class; the grid columns are built there unchanged.
            base.OnGridColumnBuilt();
        }
        #endregion

        #region 保存数据
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="iRowIndex"></param>
        private void ExcuteSave(int iRowIndex)
        {
            // 1001700  -- 新增编码内容
            // 1001701  -- 更新编码内容
            DataGridViewRow drow;
            long lngNCodeItemID;
            string strNCodeName;

            // A negative index comes from header events and is ignored.
            if (iRowIndex < 0)
            {
                return;
            }
            // Without a positive code class nothing is saved, so pages whose class was not worked
            // out yet never call the save procedures.
            if (!(NCodeClassID > 0))
            {//不用编码分类
                return;
            }
            drow = (DataGridViewRow)grdMain.Rows[iRowIndex];
            // A DBNull ID means the row is not saved yet and is treated as 0. Later, 0 selects
            // insert procedure 1001700 and any positive ID selects update procedure 1001701.
            if (drow.Cells["NCodeItemID"].Value != DBNull.Value)
            {
                lngNCodeItemID = Convert.ToInt64(drow.Cells["NCodeItemID"].Value);
            }
            else
            {
                lngNCodeItemID = 0;
            }
            // A DBNull name turns into an empty string here, so a row without a name is not saved.
            strNCodeName = drow.Cells["NCodeName"].Value.ToString().TrimEnd();
            if (strNCodeName == "")
            {
                return;
            }

            // One-row parameter table for the insert or update procedure. The parent ID is copied
            // from the grid as it is and may be DBNull.
            System.Data.DataTable dtINfo = new System.Data.DataTable();
            dtINfo.Columns.Add("NCodeItemID", typeof(long));
            dtINfo.Columns.Add("NCodeClassID", typeof(int));
            dtINfo.Columns.Add("NCode", typeof(string));
            dtINfo.Columns.Add("NCodeName", typeof(string));
            dtINfo.Columns.Add("Description", typeof(string));
            dtINfo.Columns.Add("ParentNCodeItemID", typeof(long));
            dtINfo.Columns.Add("NCodeIsLeaf", typeof(bool));
            dtINfo.Columns.Add("IsFromDirect", typeof(bool));

            DataRow drINParams;
            DataView dvResult = null;
            DataSet dsRet; string strMessage;
            int iSPType = 0;

            drINParams = dtINfo.NewRow();
            drINParams["NCodeItemID"] = lngNCodeItemID;
            drINParams["NCodeClassID"] = NCodeClassID;
            drINParams["NCodeName"] = strNCodeName;
            drINParams["Description"] = drow.Cells["Description"].Value.ToString();
            drINParams["ParentNCodeItemID"] = grdMain["ParentNCodeItemID", iRowIndex].Value;
            drINParams["NCodeIsLeaf"] = 1;
            drINParams["IsFromDirect"] = 0;
            dtINfo.Rows.Add(drINParams);
            dtINfo.AcceptChanges();

            if (dtINfo.Rows.Count <= 0)
            {
                return;
            }
            dtINfo.Rows[0]["NCodeClassID"] = NCodeClassID;

            // For example, a row with NCodeItemID 57 is updated with 1001701, and a new row with
            // DBNull is inserted with 1001700.
            if (lngNCodeItemID > 0)
            {//编辑操作
                iSPType = 1001701;
            }
            else
            {//新增操作
                iSPType = 1001700;
            }

            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(iSPType, dtINfo, ref dvResult, ref dsRet, ref strMessage);

            // A server message is shown as the row's error text and the row's ID and code are left
            // unchanged.
            if (strMessage != "")
            {
                drow.ErrorText = strMessage;
                return;
            }

            // On success a new row receives its server ID, so the next edit of the same row
            // updates instead of inserting again. NCode is refreshed from @NCode for both insert
            // and update, and any old error text is cleared.
            if (dsRet != null && dsRet.Tables.Count > 0 && dsRet.Tables[0].Rows.Count > 0)
            {//保存成功
                if (lngNCodeItemID == 0)
                {
                    drow.Cells["NCodeItemID"].Value = dsRet.Tables[0].Rows[0]["@NCodeItemID"];
                }
                drow.Cells["NCode"].Value = dsRet.Tables[0].Rows[0]["@NCode"];
                drow.ErrorText = "";
            }
        }

        #endregion

        #region 右键菜单

        /// <summary>
        /// 右键菜单中的清除项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CMNCodePage_Result_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // On each right click the clear item btnPromptClearWith is added to the grid menu
                // only when a code class is chosen and the grid is editable, and removed
                // otherwise. The Contains checks keep the item from being added twice over
                // repeated clicks.
                if (e.Button == MouseButtons.Right)
                {
                    if (NCodeClassID != 0 && !grdMain.ReadOnly)
                    {
                        if (!grdMain.ContextMenuStrip.Items.Contains(btnPromptClearWith))
                        {
                            grdMain.ContextMenuStrip.Items.Add(btnPromptClearWith);
                        }
                        // The item's Tag is reset on every right click, so nothing stored there
                        // from an earlier click is carried over.
                        btnPromptClearWith.Tag = null;
                    }
                    else if (grdMain.ContextMenuStrip.Items.Contains(btnPromptClearWith))
                    {
                        grdMain.ContextMenuStrip.Items.Remove(btnPromptClearWith);
                    }
                }
            }
            catch (Exception mye)
            {
                WinFunction.DealWithError(mye);
            }
        }

        #endregion

        #region 读输入
        /// <summary>
        /// 读输入
        /// </summary>
        /// <param name="args"></param>
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            // The base class fills args.DSMultiInput first; the steps below then adjust the insert
            // and update tables it produced.
            base.OnReadMultiInput(args);

            string sCodeIn = args.InsertTableName;
            string sCodeUp = args.UpdateTableName;

            // Stamps the page's code class onto every row to be inserted and updated. The value is
            // the string held in PageParms, assigned to the DataRow column as it is.
            if (this.PageParms.ContainsKey("NCodeClassID") && args.DSMultiInput.Tables.Contains(sCodeIn))
            {
                foreach (System.Data.DataRow dr in args.DSMultiInput.Tables[sCodeIn].Rows)
                {
                    dr["NCodeClassID"] = this.PageParms["NCodeClassID"];
                }
            }
            if (this.PageParms.ContainsKey("NCodeClassID") && args.DSMultiInput.Tables.Contains(sCodeUp))
            {
                foreach (System.Data.DataRow dr in args.DSMultiInput.Tables[sCodeUp].Rows)
                {
                    dr["NCodeClassID"] = this.PageParms["NCodeClassID"];
                }
            }

            // Rows in the insert table that already carry a positive NCodeItemID are moved to the
            // update table. When there is no update table yet, one is created by cloning the
            // schema of the page's data source, renamed and added to the data set.
            if (args.DSMultiInput.Tables.Contains(args.InsertTableName))
            {
                System.Data.DataTable dtIn = args.DSMultiInput.Tables[args.InsertTableName];
                System.Data.DataTable dtUp;
                if (args.DSMultiInput.Tables.Contains(args.UpdateTableName))
                {
                    dtUp = args.DSMultiInput.Tables[args.UpdateTableName];
                }
                else
                {
                    // Clone copies the columns only, so the new update table starts with no rows.
                    dtUp = this.ReadDataSource().Table.Clone();
                    dtUp.TableName = args.UpdateTableName;
                    args.DSMultiInput.Tables.Add(dtUp);
                }

                //已有编码ID的行转为更新
                for (int i = 0, iCount = dtIn.Rows.Count; i < iCount; i++)
                {
                    System.Data.DataRow dr1 = dtIn.Rows[i];
                    long lgS;
                    if (dr1["NCodeItemID"] != System.DBNull.Value)
                    {
                        lgS = System.Convert.ToInt64(dr1["NCodeItemID"]);
                    }
                    else
                    {
                        lgS = 0;
                    }
                    // After removing row i the next row shifts into position i, so i and iCount
                    // are both decremented to avoid skipping it. For insert rows with IDs DBNull,
                    // 15, 0: only the row with 15 moves to the update table, and the other two
                    // stay as inserts.
                    if (lgS > 0)
                    {
                        dtUp.ImportRow(dr1);
                        dtIn.Rows.Remove(dr1);
                        iCount--;
                        i--;
                    }
                }
            }
        }
        #endregion

        #region OnCellPromptParmsNeed
        /// <summary>
        /// OnCellPromptParmsNeed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
            try
            {
                // Header cells are ignored. For a real cell the prompt parameters are chosen by
                // the column name; each setting adds the key or replaces a value left from an
                // earlier prompt.
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    string strColumnName = grdMain.Columns[e.ColumnIndex].Name;
                    // The Description column prompts from code class 1019 shown as tree type 5.
                    if (strColumnName == "Description")
                    {
                        if (!e.PageParms.ContainsKey("NCodeClassID"))
                        {
                            e.PageParms.Add("NCodeClassID", "1019");
                        }
                        else
                        {
                            e.PageParms["NCodeClassID"] = "1019";
                        }
                        if (!e.PageParms.ContainsKey("TreeType"))
                        {
                            e.PageParms.Add("TreeType", "5");
                        }
                        else
                        {
                            e.PageParms["TreeType"] = "5";
                        }
                    }
                    else if (strColumnName.Contains("CustomerEmpNCodeName") || strColumnName.Contains("MakeBillEmpNCodeName"))
                    {//客户职员/制单人
                        if (!e.PageParms.ContainsKey("NCodeClassID"))
                        {//编码类别
                            e.PageParms.Add("NCodeClassID", "9");
                        }
                        else
                        {
                            e.PageParms["NCodeClassID"] = "9";//编码类别
                        }
                        if (!e.PageParms.ContainsKey("TreeType"))
                        {
                            e.PageParms.Add("TreeType", "0");
                        }
                        else
                        {
                            e.PageParms["TreeType"] = "0";
                        }
                    }
                    else if (!strColumnName.Contains("RegionNCode"))
                    {
                        // CustomSellBrand, GroundNCodeName and FreightRouteNCodeName prompt from
                        // classes 1001, 2066 and 2065 with tree type 5; any other column name
                        // leaves the parameters untouched.
                        if (strColumnName == "CustomSellBrand")
                        {
                            if (!e.PageParms.ContainsKey("NCodeClassID"))
                            {
                                e.PageParms.Add("NCodeClassID", "1001");
                            }
                            else
                            {
                                e.PageParms["NCodeClassID"] = "1001";
                            }
                            if (!e.PageParms.ContainsKey("TreeType"))
                            {
                                e.PageParms.Add("TreeType", "5");
                            }
                            else
                            {
                                e.PageParms["TreeType"] = "5";
                            }
                        }
                        else if (strColumnName == "GroundNCodeName")
                        {
                            if (!e.PageParms.ContainsKey("NCodeClassID"))
                            {//编码类别
                                e.PageParms.Add("NCodeClassID", "2066");
                            }
                            else
                            {
                                e.PageParms["NCodeClassID"] = "2066";//编码类别
                            }
                            if (!e.PageParms.ContainsKey("TreeType"))
                            {
                                e.PageParms.Add("TreeType", "5");
                            }
                            else
                            {
                                e.PageParms["TreeType"] = "5";
                            }
                        }
                        else if (strColumnName == "FreightRouteNCodeName")
                        {
                            if (!e.PageParms.ContainsKey("NCodeClassID"))
                            {
                                e.PageParms.Add("NCodeClassID", "2065");
                            }
                            else
                            {
                                e.PageParms["NCodeClassID"] = "2065";
                            }
                            if (!e.PageParms.ContainsKey("TreeType"))
                            {
                                e.PageParms.Add("TreeType", "5");
                            }
                            else
                            {
                                e.PageParms["TreeType"] = "5";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region grdMain单元格值改变

        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The handler detaches itself so that the cell writes below do not raise it again.
                // The finally block attaches it again, including after the early returns.
                this.grdMain.CellValueChanged -= new DataGridViewCellEventHandler(this.grdMain_CellValueChanged); //解决单元格赋值造成的Change事件多次触发
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }

                //省份城市联动
                string columnName = this.grdMain.Columns[e.ColumnIndex].Name;
                // Changing the province clears city and district, and changing the city clears the
                // district, so a lower level never keeps a value from the old parent.
                if (columnName == "ProvinceID")
                {
                    this.grdMain["CityID", e.RowIndex].Value = DBNull.Value;
                    this.grdMain["DistrictID", e.RowIndex].Value = DBNull.Value;
                }
                else if (columnName == "CityID")
                {
                    this.grdMain["DistrictID", e.RowIndex].Value = DBNull.Value;
                }
                // Only for customer regions (class 1005): ticking the IsNeedSubscription column
                // clears the rate cell's tooltip, while unticking it, or a DBNull value, empties
                // the rate and sets a tooltip asking the user to tick the box first.
                if (this.NCodeClassID == 1005 && this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("IsNeedSubscription"))
                {
                    if (this.grdMain.Rows[e.RowIndex].Cells["IsNeedSubscription"].Value == DBNull.Value ? false : Convert.ToBoolean(this.grdMain.Rows[e.RowIndex].Cells["IsNeedSubscription"].Value))
                    {
                        this.grdMain.Rows[e.RowIndex].Cells["CustomOrderAmountRatePercent"].ToolTipText = "";
                    }
                    else
                    {
                        this.grdMain.Rows[e.RowIndex].Cells["CustomOrderAmountRatePercent"].Value = DBNull.Value;  //清空当前行的订金占合同总额比列的值
                        this.grdMain.Rows[e.RowIndex].Cells["CustomOrderAmountRatePercent"].ToolTipText = "请勾选[是否需要收订金]，然后进行编辑！";
                    }
                }

                //树类型不为1、2、5时直接返回
                if (mtvList.TreeType != 1 && mtvList.TreeType != 2 && mtvList.TreeType != 5)
                {
                    return;
                }
                //无选择节点
                if (this.mtvList.mSelectedTreeNode == null) { return; }
                //获取当前节点数据
                DataRow dr = this.mtvList.mSelectedTreeNode.Tag as DataRow;
                if (dr == null)
                {
                    return;
                }
                // A DBNull fTVNCodeClassID makes Convert.ToInt64 throw; the catch below reports it
                // and nothing is saved.
                long lgTreeCodeID = Convert.ToInt64(dr["fTVNCodeClassID"]);
                long lgNodeID = dr["fTVItemID"] == System.DBNull.Value ? 0 : Convert.ToInt64(dr["fTVItemID"]);

                // Editing the code or name marks the row as a leaf and stamps it with the class of
                // the selected tree node.
                if (columnName == "NCode" || columnName == "NCodeName")
                {
                    this.grdMain["NCodeIsLeaf", e.RowIndex].Value = true;    //叶子节点为真
                    this.grdMain["NCodeClassID", e.RowIndex].Value = lgTreeCodeID;
                }
                // This repeats the check above and is always true at this point. As above, a
                // DBNull fTVItemID counts as 0 here, and such a node sets no parent.
                if (mtvList.TreeType == 1 || mtvList.TreeType == 2 || mtvList.TreeType == 5)
                {
                    long _lgNodeID = lgNodeID, _lgTreeCodeID = Convert.ToInt64(dr["fTVNCodeClassID"]);

                    // For a node with fTVItemID 42 and fTVNCodeClassID 1005 the row gets parent
                    // 42. A node whose item ID equals its class ID, such as 1005 and 1005, sets no
                    // parent.
                    if (_lgNodeID != _lgTreeCodeID && _lgNodeID != 0)
                    {
                        //当前节点不为编码项目,则加载父节点编码项目
                        this.grdMain["ParentNCodeItemID", e.RowIndex].Value = lgNodeID;
                    }
                }
                //保存并加载图片
                if (this.NCodeClassID > 0)
                {
                    ExcuteSave(e.RowIndex);
                    if (this.grdMain.SelectedRows.Count > 0)
                    {
                        DataGridViewRow drow = (DataGridViewRow)this.grdMain.Rows[e.RowIndex];
                        this.tsNcodeImg.LoadNCodeImage(drow);
                    }
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
            finally
            {
                this.grdMain.CellValueChanged += new DataGridViewCellEventHandler(this.grdMain_CellValueChanged); //解决单元格赋值造成的Change事件多次触发
            }
        }
        #endregion

        #region grdMain_CellDoubleClick

        /// <summary>
        /// 选中单元格双击，打开物料资料编辑页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckTopColumnCode(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only real cells count, and the page must have been opened with an NCodeClassID
                // parameter.
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    //检查是否为参数传递过来
                    if (!this.PageParms.ContainsKey("NCodeClassID"))
                    {
                        return;
                    }

                    string bizObjID = this.PageParms["NCodeClassID"].ToString();
                    // Prompt mode defaults to "0" when the page has no _PromptMode parameter.
                    string promptMode = "0";
                    if (this.PageParms.ContainsKey("_PromptMode"))
                    {
                        promptMode = this.PageParms["_PromptMode"];
                    }

                    // Acts only for class "3" in prompt mode "0" and only on rows that have an
                    // ItemNCodeID.
                    if (bizObjID == "3" && promptMode == "0"
                        && this.grdMain["ItemNCodeID", e.RowIndex].Value != DBNull.Value)
                    {
                        //物料档案+新增模式
                        string sRowFilter = "";

                        // Builds a list of "header+item" pairs from every grid row with a
                        // BOMDoorHeaderID. For rows (7, 100) and (9, 101) the result is
                        // "7+100,9+101". It is passed as _PKeyValueSeq to the URL-opened page.
                        foreach (DataGridViewRow dgvRow in this.grdMain.Rows)
                        {
                            if (dgvRow.Cells["BOMDoorHeaderID"].Value == DBNull.Value)
                            {
                                continue;
                            }
                            if (sRowFilter != "")
                            {
                                sRowFilter = sRowFilter + ",";
                            }
                            sRowFilter = string.Concat(sRowFilter, dgvRow.Cells["BOMDoorHeaderID"].Value.ToString(), "+", dgvRow.Cells["ItemNCodeID"].Value.ToString());
                        }

                        // A blank BOM header or item ID is sent as "0".
                        string sdoorBOMDoorHeaderID = this.grdMain["BOMDoorHeaderID", e.RowIndex].Value.ToString().TrimEnd();
                        if (sdoorBOMDoorHeaderID == "")
                        {
                            sdoorBOMDoorHeaderID = "0";
                        }
                        string sdoorNCodeItemID = this.grdMain["NCodeItemID", e.RowIndex].Value.ToString().TrimEnd();
                        if (sdoorNCodeItemID == "")
                        {
                            sdoorNCodeItemID = "0";
                        }

                        int iFormType = Convert.ToInt32(this.PageParms["frmType"]);
                        // frmType 1 opens business object 10245 at node 30042 through URL
                        // parameters. Any other value opens business object 10016 in CMEditItem,
                        // which gets only the item, header and edit status, not the row list.
                        string sNextBizObjID = iFormType == 1 ? "10245" : "10016";
                        string sNextBizNodeID = iFormType == 1 ? 30042.ToString() : 30010.ToString();
                        if (sNextBizObjID == "10016")
                        {
                            StringDict dicCustomParms = new StringDict();

                            dicCustomParms.Add("_BizObjID", "10016"); //物料档案
                            dicCustomParms.Add("ItemNCodeID", sdoorNCodeItemID);
                            dicCustomParms.Add("BOMDoorHeaderID", sdoorBOMDoorHeaderID);
                            dicCustomParms.Add("_PageStatus", "_Edit");

                            RequestPage.ShowDialogPage(new CMEditItem(dicCustomParms));//物料查询编辑
                        }
                        else
                        {
                            RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { sNextBizNodeID, "_BizObjID", sNextBizObjID, "ItemNCodeID", this.grdMain["ItemNCodeID", e.RowIndex].Value.ToString(), "BOMDoorHeaderID", sdoorBOMDoorHeaderID, "_PageStatus", "_Edit", "_PKeyValueSeq", sRowFilter }));

                        }

                        // Once the edit page call returns the query is run again so the grid
                        // reflects any changes made there.
                        this.Presentation.PerformQuery();
                    }
                }
            }
            catch (Exception mye)
            {
                WinFunction.DealWithError(mye);
            }
        }

        /// <summary>
        /// 编辑编码名称后，按所选树节点填写区域或部门
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                // Only edits of the NCodeName column fill in the region or department.
                if (this.grdMain.Columns[e.ColumnIndex].Name != "NCodeName")
                {
                    return;
                }
                if (mtvList.mSelectedTreeNode == null || mtvList.mSelectedTreeNode.Tag == null)
                {
                    return;
                }
                DataRow dr = (DataRow)mtvList.mSelectedTreeNode.Tag;
                string strIsLeaf;
                // A DBNull or blank leaf flag counts as "0", so the method returns unless the
                // selected node is marked as a leaf with 1.
                if (dr["fTVNCodeIsLeaf"] == DBNull.Value || dr["fTVNCodeIsLeaf"].ToString().TrimEnd() == "")
                {
                    strIsLeaf = "0";
                }
                else
                {
                    strIsLeaf = dr["fTVNCodeIsLeaf"].ToString().TrimEnd();
                }
                if (Convert.ToInt32(strIsLeaf) != 1)
                {
                    return;
                }
                // Class 1005 copies the node's ID, code and name into the region columns, and
                // class 1 into the department columns; other classes change nothing.
                if (NCodeClassID == 1005)
                {//客户区域
                    this.grdMain["RegionNCodeID", e.RowIndex].Value = dr["fTVItemID"];
                    this.grdMain["RegionNCode", e.RowIndex].Value = dr["NCode"];
                    this.grdMain["RegionNCodeName", e.RowIndex].Value = dr["fTVItemName"];
                }
                else if (NCodeClassID == 1)
                {//职员部门
                    this.grdMain["DepartmentNCodeID", e.RowIndex].Value = dr["fTVItemID"];
                    this.grdMain["DepartmentNCode", e.RowIndex].Value = dr["NCode"];
                    this.grdMain["DepartmentNCodeName", e.RowIndex].Value = dr["fTVItemName"];
                }
            }
            catch (Exception myE)
            {
                WinFunction.DealWithError(myE);
            }
        }
        #endregion

        #region 图片列表

        /// <summary>
        /// 大图标双击：打开物料编辑或回选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvLarge_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Double-clicking a large icon needs a selected item and a page NCodeClassID.
                if (lvLarge.SelectedItems.Count <= 0)
                {
                    return;
                }
                if (!this.PageParms.ContainsKey("NCodeClassID"))
                {
                    return;
                }
                // For class "3" the item's DataRow gives the item and BOM header IDs, a blank
                // header becomes "0", page 30010 is opened and the query is run again afterwards.
                if (this.PageParms["NCodeClassID"].ToString() == "3")
                {
                    if (lvLarge.SelectedItems[0].Tag != null)
                    {
                        DataRow dr = lvLarge.SelectedItems[0].Tag as DataRow;
                        if (dr != null)
                        {
                            string sItemNCodeID = dr["ItemNCodeID"].ToString().TrimEnd();
                            string sdoorBOMDoorHeaderID = dr["BOMDoorHeaderID"].ToString().TrimEnd();
                            if (sdoorBOMDoorHeaderID == "")
                            {
                                sdoorBOMDoorHeaderID = "0";
                            }
                            RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { 30010.ToString(), "_BizObjID", "30010", "ItemNCodeID", sItemNCodeID, "BOMDoorHeaderID", sdoorBOMDoorHeaderID }));
                            this.Presentation.PerformQuery();
                        }
                    }
                }
                else if (lvLarge.SelectedItems[0].Tag != null)
                {
                    // For other classes the grid rows whose NCodeItemID text equals the item's
                    // trimmed ID are selected and all others are deselected. The _PickBack action
                    // then runs on that selection. For tag ID 25 only rows showing "25" stay
                    // selected.
                    DataRow dr = lvLarge.SelectedItems[0].Tag as DataRow;
                    if (dr != null)
                    {
                        string sNCodeItemID = dr["NCodeItemID"].ToString().TrimEnd();
                        foreach (DataGridViewRow dgvRow in this.grdMain.Rows)
                        {
                            string sRowNCodeItemID = dgvRow.Cells["NCodeItemID"].Value.ToString();
                            if (sNCodeItemID == sRowNCodeItemID)
                            {
                                dgvRow.Selected = true;
                            }
                            else
                            {
                                dgvRow.Selected = false;
                            }
                        }
                        this.Presentation.PerformAction("_PickBack");
                    }
                }
            }
            catch (Exception myE)
            {
                WinFunction.DealWithError(myE);
            }
        }

        /// <summary>
        /// 大图标选择改变：同步选中表格行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvLarge_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps the grid selection in step with the large-icon selection without opening
                // any page; items without a DataRow tag are ignored.
                if (lvLarge.SelectedItems.Count <= 0)
                {
                    return;
                }
                if (!this.PageParms.ContainsKey("NCodeClassID"))
                {
                    return;
                }
                // Class "3" matches rows by ItemNCodeID and other classes by NCodeItemID, in the
                // same way as lvLarge_DoubleClick.
                if (this.PageParms["NCodeClassID"].ToString() == "3")
                {
                    if (lvLarge.SelectedItems[0].Tag == null)
                    {
                        return;
                    }
                    DataRow dr = lvLarge.SelectedItems[0].Tag as DataRow;
                    if (dr == null)
                    {
                        return;
                    }
                    string sItemNCodeID = dr["ItemNCodeID"].ToString().TrimEnd();
                    foreach (DataGridViewRow dgvRow in this.grdMain.Rows)
                    {
                        string sRowItemNCodeID = dgvRow.Cells["ItemNCodeID"].Value.ToString();
                        if (sItemNCodeID == sRowItemNCodeID)
                        {
                            dgvRow.Selected = true;
                        }
                        else
                        {
                            dgvRow.Selected = false;
                        }
                    }
                }
                else if (lvLarge.SelectedItems[0].Tag != null)
                {
                    DataRow dr = lvLarge.SelectedItems[0].Tag as DataRow;
                    if (dr != null)
                    {
                        string sNCodeItemID = dr["NCodeItemID"].ToString().TrimEnd();
                        foreach (DataGridViewRow dgvRow in this.grdMain.Rows)
                        {
                            string sRowNCodeItemID = dgvRow.Cells["NCodeItemID"].Value.ToString();
                            if (sNCodeItemID == sRowNCodeItemID)
                            {
                                dgvRow.Selected = true;
                            }
                            else
                            {
                                dgvRow.Selected = false;
                            }
                        }
                    }
                }
            }
            catch (Exception myE)
            {
                WinFunction.DealWithError(myE);
            }
        }

        /// <summary>
        /// 小图标双击：打开物料编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvMain_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (lvMain.SelectedItems.Count <= 0)
                {
                    return;
                }
                if (!this.PageParms.ContainsKey("NCodeClassID"))
                {
                    return;
                }
                // Small-icon double click only does something for class "3"; it opens page 30010
                // for the item and then runs the query again, like the large-icon case.
                if (this.PageParms["NCodeClassID"].ToString() != "3")
                {
                    return;
                }
                if (lvMain.SelectedItems[0].Tag == null)
                {
                    return;
                }
                DataRow dr = lvMain.SelectedItems[0].Tag as DataRow;
                if (dr == null)
                {
                    return;
                }
                string sItemNCodeID = dr["ItemNCodeID"].ToString().TrimEnd();
                string sdoorBOMDoorHeaderID = dr["BOMDoorHeaderID"].ToString().TrimEnd();
                if (sdoorBOMDoorHeaderID == "")
                {
                    sdoorBOMDoorHeaderID = "0";
                }
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { 30010.ToString(), "_BizObjID", "30010", "ItemNCodeID", sItemNCodeID, "BOMDoorHeaderID", sdoorBOMDoorHeaderID }));
                this.Presentation.PerformQuery();
            }
            catch (Exception myE)
            {
                WinFunction.DealWithError(myE);
            }
        }

        #endregion

        #region 选择树结点
        private void mtvList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Loading in the product list is stopped first, so rows from the previous node do
                // not keep loading while the new query runs.
                this.ProductListStopLoading();
                // Detaches itself while it changes parameters and runs the query; the finally
                // block attaches it again. Changes to the selection made during the query
                // therefore do not call this handler again.
                this.mtvList.tvList.AfterSelect -= new System.Windows.Forms.TreeViewEventHandler(this.mtvList_AfterSelect);
                if (this.mtvList.mSelectedTreeNode != null)
                {
                    // The cast throws for a Tag that is not a DataRow, and the catch reports it. A
                    // null Tag takes the else branch and sets NCodeClassID to "0".
                    DataRow dr = (DataRow)this.mtvList.mSelectedTreeNode.Tag;
                    if (dr != null)
                    {
                        // For tree types 1 and 5 the tree's class goes into PageParms. A node with
                        // a nonzero fTVParentItemID passes its own fTVItemID as ParentNCodeItemID,
                        // and a top-level node passes "0". Node 42 under parent 7 gives "42".
                        // Other tree types leave these keys as they were.
                        if (this.mtvList.TreeType == 1 || this.mtvList.TreeType == 5)
                        {//编码项目
                            if (!this.PageParms.ContainsKey("NCodeClassID"))
                            {
                                this.PageParms.Add("NCodeClassID", this.mtvList.TVNCodeClassID.ToString());
                            }
                            else
                            {
                                this.PageParms["NCodeClassID"] = this.mtvList.TVNCodeClassID.ToString();
                            }
                            if (!this.PageParms.ContainsKey("ParentNCodeItemID"))
                            {
                                if (Convert.ToInt64(dr["fTVParentItemID"]) != 0)
                                {//编码项目
                                    this.PageParms["ParentNCodeItemID"] = dr["fTVItemID"].ToString().TrimEnd();
                                }
                                else
                                {
                                    this.PageParms["ParentNCodeItemID"] = "0";
                                }
                            }
                            else
                            {
                                if (Convert.ToInt64(dr["fTVParentItemID"]) != 0)
                                {//编码项目
                                    this.PageParms["ParentNCodeItemID"] = dr["fTVItemID"].ToString().TrimEnd();
                                }
                                else
                                {
                                    this.PageParms["ParentNCodeItemID"] = "0";
                                }
                            }
                        }

                        
                    }
                    else
                    {
                        if (!this.PageParms.ContainsKey("NCodeClassID"))
                        {
                            this.PageParms.Add("NCodeClassID", "0");
                        }
                        else
                        {
                            this.PageParms["NCodeClassID"] = "0";
                        }
                    }

                    // IsChildNCode is "0" for a node with children and "1" for a leaf;
                    // grdMain_CellBeginEdit refuses every edit while it is "0".
                    if (e.Node.Nodes.Count > 0)
                    {
                        if (!this.PageParms.ContainsKey("IsChildNCode"))
                        {
                            this.PageParms.Add("IsChildNCode", "0");
                        }
                        else
                        {
                            this.PageParms["IsChildNCode"] = "0";
                        }
                    }
                    else
                    {
                        if (!this.PageParms.ContainsKey("IsChildNCode"))
                        {
                            this.PageParms.Add("IsChildNCode", "1");
                        }
                        else
                        {
                            this.PageParms["IsChildNCode"] = "1";
                        }
                        // A leaf whose text is 窗系列 sets isWindows to "1", and any other leaf
                        // removes the key. Nodes with children leave isWindows as it was.
                        if (e.Node.Text == "窗系列")
                        {
                            if (!this.PageParms.ContainsKey("isWindows"))
                            {
                                this.PageParms.Add("isWindows", "1");
                            }
                            else
                            {
                                this.PageParms["isWindows"] = "1";
                            }
                        }
                        else
                        {
                            if (this.PageParms.ContainsKey("isWindows"))
                            {
                                this.PageParms.Remove("isWindows");
                            }
                        }
                    }

                }

                // The query is skipped when the selected node did not change.
                if (this.mLastSelectedTreeNode == null || (this.mLastSelectedTreeNode != null
                    && this.mLastSelectedTreeNode != this.mtvList.mSelectedTreeNode))
                {
                    // The node is recorded before the query runs. When the last node is null, the
                    // query runs on every call, even when nothing is selected.
                    this.mLastSelectedTreeNode = this.mtvList.mSelectedTreeNode;
                    this.Presentation.PerformQuery();
                }
                if (this.grdMain.Rows.Count > 0)
                {
                    // Moves the current cell to the first cell whether or not a query ran.
                    this.grdMain.CurrentCell = this.grdMain[0, 0];
                }
            }
            catch (Exception myE)
            {
                WinFunction.DealWithError(myE);
            }
            finally
            {
                this.mtvList.tvList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.mtvList_AfterSelect);
            }
        }
        #endregion

        #region 查询

        /// <summary>
        /// 重新查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SerachSelectedNamedItem(object sender, EventArgs e)
        {
            try
            {
                // Runs the page query again with the current PageParms.
                this.Presentation.PerformQuery();
            }
            catch (Exception myE)
            {
                WinFunction.DealWithError(myE);
            }
        }



        /// <summary>
        /// 重写设置数据源函数
        /// </summary>
        /// <param name="dvResult"></param>
        /// <param name="iToPageIndex"></param>
        /// <param name="iPageTotalCount"></param>
        /// <param name="lstAggregateAddColumns"></param>

        protected override void OnGridSetDataSource(DataView dvResult,
            int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // In product-list mode the base grid binding is skipped, so the result reaches the
            // user only through BuildImageListView below. If no tree node is selected that call is
            // skipped too and neither view gets the new rows.
            if (ViewType != 3)
            {
                base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            }

            // Hides the popup manage button on the first of these columns found in the grid.
            // Because of the else-if chain at most one column is changed: a grid with both
            // DepartmentNCodeID and RegionNCodeName changes only DepartmentNCodeID.
            if(((System.Windows.Forms.DataGridView)(this.grdMain)).Columns.Contains("DepartmentNCodeID"))
            {
                ((ZalveZa.UIControl.TSDataGridViewTextBoxColumn)(object)(((System.Windows.Forms.DataGridView)(this.grdMain)).Columns["DepartmentNCodeID"])).PopupManageButtonVisible = false;
            }else if (((System.Windows.Forms.DataGridView)(this.grdMain)).Columns.Contains("CustomerEmpNCodeID"))
            {
                ((ZalveZa.UIControl.TSDataGridViewTextBoxColumn)(object)(((System.Windows.Forms.DataGridView)(this.grdMain)).Columns["CustomerEmpNCodeID"])).PopupManageButtonVisible = false;
            }else if(((System.Windows.Forms.DataGridView)(this.grdMain)).Columns.Contains("MakeBillEmpNCodeID"))
            {
                ((ZalveZa.UIControl.TSDataGridViewTextBoxColumn)(object)(((System.Windows.Forms.DataGridView)(this.grdMain)).Columns["MakeBillEmpNCodeID"])).PopupManageButtonVisible = false;
            }else if(((System.Windows.Forms.DataGridView)(this.grdMain)).Columns.Contains("CustomerEmpNCodeName"))
            {
                ((ZalveZa.UIControl.TSDataGridViewTextBoxColumn)(object)(((System.Windows.Forms.DataGridView)(this.grdMain)).Columns["CustomerEmpNCodeName"])).PopupManageButtonVisible = false;
            }else if(((System.Windows.Forms.DataGridView)(this.grdMain)).Columns.Contains("MakeBillEmpNCodeName"))
            {
                ((ZalveZa.UIControl.TSDataGridViewTextBoxColumn)(object)(((System.Windows.Forms.DataGridView)(this.grdMain)).Columns["MakeBillEmpNCodeName"])).PopupManageButtonVisible = false;
            }else if(((System.Windows.Forms.DataGridView)(this.grdMain)).Columns.Contains("RegionNCodeID"))
            {
                ((ZalveZa.UIControl.TSDataGridViewTextBoxColumn)(object)(((System.Windows.Forms.DataGridView)(this.grdMain)).Columns["RegionNCodeID"])).PopupManageButtonVisible = false;
            }
            else if (((System.Windows.Forms.DataGridView)(this.grdMain)).Columns.Contains("RegionNCodeName"))
            {
                ((ZalveZa.UIControl.TSDataGridViewTextBoxColumn)(object)(((System.Windows.Forms.DataGridView)(this.grdMain)).Columns["RegionNCodeName"])).PopupManageButtonVisible = false;
            }

            // Missing parameters fall back to class 0, business object "" and tree type 0.
            int iNCodeClassID = 0;
            if (this.PageParms.ContainsKey("NCodeClassID"))
            {
                iNCodeClassID = Convert.ToInt32(this.PageParms["NCodeClassID"]);
            }
            string sBizObjID = "";
            if (this.PageParms.ContainsKey("_BizObjID"))
            {
                sBizObjID = this.PageParms["_BizObjID"].ToString().TrimEnd();
            }
            int iTreeType = 0;
            if (this.PageParms.ContainsKey("TreeType"))
            {
                iTreeType = Convert.ToInt32(this.PageParms["TreeType"]);
            }
            string sRootName = "";
            string sSelectedItemTitle = "";


            // For tree types 0 and 3 the class shown in the tree is derived from the page class
            // first and the business object second. Page class 6 gives 1005 (customer regions), 9
            // gives 1 (departments) and 7 gives 2020. Because page class checks come first, class
            // 9 with business object 11056 still gives 1.
            if (iTreeType == 0 || iTreeType == 3)
            {
                if (iNCodeClassID == 6)
                {
                    mNCodeClassID = 1005;
                    sRootName = "客户区域";
                    sSelectedItemTitle = "所属区域：";
                    strNCodeIDColumnName = "RegionNCodeID";
                }
                else if (iNCodeClassID == 9)//职员页面
                {
                    mNCodeClassID = 1;
                    sRootName = "职员部门";
                    sSelectedItemTitle = "所属部门：";
                    strNCodeIDColumnName = "DepartmentNCodeID";
                }
                else if (iNCodeClassID == 3)
                {
                    // For page class 3 the tree class comes from the fTVNCodeClassID parameter:
                    // 1009 and 2071 get their own root and column, and any other value is treated
                    // as the profile-series tree.
                    mNCodeClassID = Convert.ToInt32(((Dictionary<string, string>)this.PageParms)["fTVNCodeClassID"]);

                    if (mNCodeClassID == 1009)
                    {
                        sRootName = "物料类别";
                        sSelectedItemTitle = "所属类别：";
                        strNCodeIDColumnName = "ItemPropertyNCodeID01";
                    }
                    else if (mNCodeClassID == 2071)
                    {
                        sRootName = "包套类型";
                        sSelectedItemTitle = "所属类型：";
                        strNCodeIDColumnName = "CanningTypeNCodeID";
                    }
                    else
                    {
                        sRootName = "型材系列";
                        sSelectedItemTitle = "所属型材系列：";
                        strNCodeIDColumnName = "MeterialSeriesNCodeID";
                    }
                }
                else if (iNCodeClassID == 7)
                {
                    mNCodeClassID = 2020;
                    sRootName = "供应商区域";
                    sSelectedItemTitle = "所属区域：";
                    strNCodeIDColumnName = "SupplierRegionNCodeID";
                }
                else if (sBizObjID == "11056")
                {//客户资料查询模块
                    mNCodeClassID = 1005;
                    sRootName = "客户区域";
                    sSelectedItemTitle = "所属区域：";
                    strNCodeIDColumnName = "RegionNCodeID";
                }
                else if (sBizObjID == "10011")
                {//部门查询模块
                    mNCodeClassID = 1;
                    sRootName = "职员部门";
                    sSelectedItemTitle = "所属部门：";
                    strNCodeIDColumnName = "DepartmentNCodeID";
                }
                else if (sBizObjID == "10016")
                {//物料类别查询模块
                    mNCodeClassID = 1009;
                    sRootName = "物料类别";
                    sSelectedItemTitle = "所属类别：";
                    strNCodeIDColumnName = "ItemPropertyNCodeID01";
                }
                else if (sBizObjID == "10245")
                {//包套类型查询模块
                    mNCodeClassID = 2071;
                    sRootName = "包套类型";
                    sSelectedItemTitle = "所属类型：";
                    strNCodeIDColumnName = "CanningTypeNCodeID";
                }
                else if (sBizObjID == "10147")
                {//供应商区域查询模块
                    mNCodeClassID = 2020;
                    sRootName = "供应商区域";
                    sSelectedItemTitle = "所属区域：";
                    strNCodeIDColumnName = "SupplierRegionNCodeID";
                }
                else
                {
                    mNCodeClassID = iNCodeClassID;
                }
            }
            else
            {
                // Other tree types use the page class directly; only types 1 and 5 get a root
                // name.
                if (iTreeType == 1 || iTreeType == 5)
                {
                    sRootName = "编码项目";
                }
                mNCodeClassID = Convert.ToInt32(iNCodeClassID);
                sSelectedItemTitle = "所选编码：";
            }
            // For tree types 1, 2 and 5 a page class of 0 falls back to the class the tree control
            // already holds.
            if ((iTreeType == 1 || iTreeType == 2 || iTreeType == 5))//编码
            {
                if (iNCodeClassID == 0)
                {
                    mNCodeClassID = this.mtvList.TVNCodeClassID;
                }
            }

            #region Set TreeView
            // GetNCodeTVDataBySP sends NCodeClassID, which now returns the mNCodeClassID set
            // above, so the class must be worked out before this call.
            if (iTreeType == 0)
            {
                this.mtvList.TreeType = iTreeType;
                this.mtvList.TVNCodeClassID = NCodeClassID;
                this.mtvList.RootName = sRootName;
                this.mtvList.SelectedItemTitle = sSelectedItemTitle;
                this.mtvList.TreeViewDataSource = GetNCodeTVDataBySP(1000300);
            }
            else if (iTreeType == 3)
            {
                this.mtvList.TreeType = iTreeType;
                this.mtvList.TVNCodeClassID = NCodeClassID;
                this.mtvList.RootName = sRootName;
                this.mtvList.SelectedItemTitle = sSelectedItemTitle;
                this.mtvList.TreeViewDataSource = GetNCodeTVDataBySP(1000300);

                // Only tree type 3 under business object 10283 switches on the tree's ShowWindow
                // option.
                if (sBizObjID == "10283")
                {
                    this.mtvList.ShowWindow = true;
                }
            }
            else if ((iTreeType == 1 || iTreeType == 5))//编码项目
            {
                this.mtvList.TreeType = iTreeType;
                this.mtvList.RootName = sRootName;
                this.mtvList.SelectedItemTitle = sSelectedItemTitle;
                // Types 1 and 5 load view 30100 with no condition and filter it locally: class
                // 2062 keeps ShowType 200 and every other class keeps ShowType 90. Type 5 with a
                // class adds it, for example "ShowType = 90 and fTVNCodeClassID = 1005".
                DataView dv = GetNCodeTVDataByView(30100, "");
                string strRowFilter = "";
                if (NCodeClassID == 2062)
                {
                    strRowFilter = "ShowType = 200";
                }
                else
                {//编码管理类型
                    strRowFilter = "ShowType = 90";
                }
                if (iTreeType == 5 && NCodeClassID != 0)
                {
                    strRowFilter += " and fTVNCodeClassID = " + NCodeClassID.ToString();
                }
                dv.RowFilter = strRowFilter;
                // ToTable copies only the filtered rows into a new table, so the tree gets its own
                // data independent of dv.
                DataView dvDataSource = dv.ToTable().DefaultView;
                this.mtvList.TreeViewDataSource = dvDataSource;
            }
            else if (iTreeType == 2)//编码列表
            {
                this.mtvList.TreeType = iTreeType;
                this.mtvList.RootName = sRootName;
                this.mtvList.SelectedItemTitle = sSelectedItemTitle;
                DataView dv = GetNCodeTVDataByView(30100, "");
                string strRowFilter = "";

                // Type 2 (code lists) keeps only ShowType 91 rows and adds no class filter.
                strRowFilter = "ShowType = 91"; //编码列表类型

                dv.RowFilter = strRowFilter;
                DataView dvDataSource = dv.ToTable().DefaultView;
                this.mtvList.TreeViewDataSource = dvDataSource;
            }

            // Icon and product views are built only when a tree node is selected. DoEvents lets
            // the form repaint after the list is built. Otherwise the grid is made visible and
            // both icon lists are hidden.
            if (iTreeType == 3 || this.ViewType > 0)
            {
                if (this.mtvList.mSelectedTreeNode != null)
                {
                    this.BuildImageListView(dvResult);
                    Application.DoEvents();
                }
            }
            else
            {
                this.lvMain.Visible = false;
                this.lvLarge.Visible = false;
                this.grdMain.Visible = true;
            }

            #endregion



            #region privilege setting

            // Permission flags are only recomputed for the customer (11056) and department (10011)
            // business objects; on other pages they keep their last values.
            if (PageParms["_BizObjID"] == "11056")//客户资料
            {
                if (ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyHasPermissionByOptCode("Q10003_AddCustomer"))
                    mHasNewPower = true;
                else
                    mHasNewPower = false;

                if (ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyHasPermissionByOptCode("Q10003_OpenEdit"))
                    mHasOpenEditPower = true;
                else
                    mHasOpenEditPower = false;
            }
            else if (PageParms["_BizObjID"] == "10011")//职员部门
            {
                if (ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyHasPermissionByOptCode("Q10011_btnAdd"))
                    mHasNewPowerForDept = true;
                else
                    mHasNewPowerForDept = false;

                if (ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyHasPermissionByOptCode("Q10011_OpenEdit"))
                    mHasOpenEditPowerForDept = true;
                else
                    mHasOpenEditPowerForDept = false;
            }

            // On the customer page without export permission, the btnExportAll item is removed
            // from the grid menu. The loop stops after the first match, so the shift of indexes
            // after RemoveAt does not matter.
            if (PageParms["_BizObjID"] == "11056" && !ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyHasPermissionByOptCode("Q10003_ExportExcel"))
            {
                for (int i = 0, c = this.grdMain.ContextMenuStrip.Items.Count; i < c; i++)
                {
                    if (this.grdMain.ContextMenuStrip.Items[i].Name == "btnExportAll")
                    {
                        this.grdMain.ContextMenuStrip.Items.RemoveAt(i);//只对导出权限
                        break;
                    }
                }
            }
            #endregion
            // After every data source change the first cell becomes current, when the grid has
            // rows.
            if (this.grdMain.Rows.Count > 0)//选中第一行
            {
                this.grdMain.CurrentCell = this.grdMain[0, 0];
            }
        }

        /// <summary>
        /// 树视图选择状态
        /// </summary>
        /// <param name="bolIsCancel"></param>
        public void CancelAfterSelect(bool bolIsCancel)
        {
            // Lets outside code stop the tree-select handler while it changes the selection
            // itself. Calls need to be paired: each extra false call adds another subscription,
            // and the handler then runs once per subscription.
            if (bolIsCancel)
            {
                mtvList.tvList.AfterSelect -= new System.Windows.Forms.TreeViewEventHandler(this.mtvList_AfterSelect);
            }
            else
            {
                mtvList.tvList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.mtvList_AfterSelect);
            }
        }
        #endregion

        #region 产品列表

        /// <summary>
        /// 按显示模式生成图片列表或产品列表
        /// </summary>
        /// <param name="dvResult"></param>
        public void BuildImageListView(DataView dvResult)
        {
            // ViewType 0 shows the grid, 1 and 2 fill the small (90×90) or large (120×120) icon
            // lists, and 3 shows the product list. Any other value returns with visibility
            // unchanged.
            switch (ViewType)
            {
                case 0:    //普通Grid
                    this.grdMain.Visible = true;
                    this.lvMain.Visible = false;
                    this.lvLarge.Visible = false;
                    break;
                case 1:    //小图标
                    this.grdMain.Visible = false;
                    this.lvMain.Visible = true;
                    this.lvLarge.Visible = false;
                    BuildListViewItems(this.lvMain, this.imgMain, dvResult.ToTable(), 90, 90);
                    break;
                case 2:    //大图标
                    this.grdMain.Visible = false;
                    this.lvMain.Visible = false;
                    this.lvLarge.Visible = true;
                    BuildListViewItems(this.lvLarge, this.imgLarge, dvResult.ToTable(), 120, 120);
                    break;
                case 3:     //产品列表
                    this.grdMain.Visible = false;
                    this.lvMain.Visible = false;
                    this.lvLarge.Visible = false;
                    this.productList.Visible = true;
                    if (productList != null)
                    {
                        // The rows are copied to dtMain and the timer is started. The product list
                        // is filled in tmMain_Tick after this method has returned, not here.
                        dtMain = dvResult.ToTable();
                        this.tmMain.Enabled = true;
                    }
                    break;
                default:
                    return;
            }
        }


        /// <summary>
        /// 载入产品列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmMain_Tick(object sender, EventArgs e)
        {
            // The timer is disabled first, so each start of tmMain loads the product list exactly
            // once.
            tmMain.Enabled = false;
            productList.SetProductList(dtMain);
            Application.DoEvents();
        }

        /// <summary>
        /// 令产品列表的数据全部显示。
        /// </summary>
        public void ProductListStopLoading()
        {
            // Setting IsLoading to false on productList ends any load in progress;
            // mtvList_AfterSelect calls it before each new query.
            productList.IsLoading = false;
        }

        /// <summary>
        /// 获取产品列表中选中的行
        /// </summary>
        /// <returns></returns>
        public List<DataRow> GetSelectedProduct()
        {
            // Returns an empty list rather than null when there is no product list.
            if (productList == null)
            {
                return new List<DataRow>();
            }
            return productList.GetSelectedProduct();
        }

        /// <summary>
        /// 以图片方式填充列表
        /// </summary>
        /// <param name="lvList"></param>
        /// <param name="imgList"></param>
        /// <param name="dtSource"></param>
        /// <param name="iImageWidth"></param>
        /// <param name="iImageHeight"></param>
        private void BuildListViewItems(ListView lvList, ImageList imgList, DataTable dtSource, int iImageWidth, int iImageHeight)
        {
            long lngNCodeItemID;
            string strItemName;
            string strAccessoryContent;
            byte[] bytAccessoryData;
            Image img;
            ListViewItem lvi;

            // Items and images are both cleared so image indexes start again at 0 and stay aligned
            // with the items added below.
            lvList.Items.Clear();
            imgList.Images.Clear();
            lvList.View = View.LargeIcon;
            for (int i = 0, iCount = dtSource.Rows.Count; i < iCount; i++)
            {
                DataRow dr = dtSource.Rows[i];
                lngNCodeItemID = 0;
                strItemName = "";
                // ItemNCodeID and ItemNCodeName are used when present, otherwise NCodeItemID and
                // NCodeName. Rows with an ID of 0 or less, or with neither column, are skipped, so
                // the list can hold fewer items than the table has rows.
                if (dr.Table.Columns.Contains("ItemNCodeID"))
                {
                    if (dr["ItemNCodeID"] == DBNull.Value || dr["ItemNCodeID"].ToString().TrimEnd() == "")
                    {
                        lngNCodeItemID = Convert.ToInt64("0");
                    }
                    else
                    {
                        lngNCodeItemID = Convert.ToInt64(dr["ItemNCodeID"].ToString().TrimEnd());
                    }
                    strItemName = dr["ItemNCodeName"].ToString().TrimEnd();
                }
                else if (dr.Table.Columns.Contains("NCodeItemID"))
                {
                    if (dr["NCodeItemID"] == DBNull.Value || dr["NCodeItemID"].ToString().TrimEnd() == "")
                    {
                        lngNCodeItemID = Convert.ToInt64("0");
                    }
                    else
                    {
                        lngNCodeItemID = Convert.ToInt64(dr["NCodeItemID"].ToString().TrimEnd());
                    }
                    strItemName = dr["NCodeName"].ToString().TrimEnd();
                }
                if (lngNCodeItemID <= 0)
                {
                    continue;
                }

                // Reads the accessory named "1" for the item. Zipped binary data is used first;
                // otherwise the stored text is decoded, and the default image is used only when
                // that text gives no image.
                GetAccessoryDataFromID(lngNCodeItemID, "1", out strAccessoryContent, out bytAccessoryData);
                img = null;
                if (bytAccessoryData != null)
                {
                    img = CommonFuntion.GetImageFromZippedBytes(bytAccessoryData);
                }
                else
                {
                    if (strAccessoryContent != "")
                    {
                        img = CommonFuntion.GetImageFromValue4DB(strAccessoryContent);
                    }
                    if (img == null)
                    {
                        img = ZalveZa.Properties.Resources.DefaultImage;
                    }
                }
                imgList.Images.Add(img);
                imgList.ImageSize = new Size(iImageWidth, iImageHeight);

                lvi = new ListViewItem();
                // Each item points at the image just added, so image and item stay paired even
                // when rows are skipped.
                lvi.ImageIndex = imgList.Images.Count - 1;
                lvi.ForeColor = Color.Black;
                lvi.Text = strItemName;
                // The tag is the row of the copied table; the double-click and selection handlers
                // read item IDs from it.
                lvi.Tag = dr;
                lvList.Items.Add(lvi);
            }
            lvList.Refresh();
        }

        /// <summary>
        /// 读取附件数据
        /// </summary>
        /// <param name="lItemNCodeID"></param>
        /// <param name="strAccessoryFileName"></param>
        /// <param name="AccessoryContent"></param>
        /// <param name="AccessoryData"></param>
        public static void GetAccessoryDataFromID(long lItemNCodeID, string strAccessoryFileName, out string AccessoryContent, out byte[] AccessoryData)
        {
            int iCount = 0;
            enDataProxyError iErrorCode = 0;
            string strMessage = "";
            DataView dvAccessory;

            AccessoryData = null;
            AccessoryContent = "";
            long lngBillID = lItemNCodeID;
            byte btBillType = 0;
            // Single quotes are doubled so the name fits inside the quoted filter literal: "a'b"
            // becomes "a''b". A null name is passed on as null.
            string strFileName = strAccessoryFileName == null ? null : strAccessoryFileName.Replace("'", "''");

            // Queries view 49802 for bill type 0. For ID 42 and name "1" the filter reads
            // "AccessoryBillID= 42 and AccessoryBillType =0 and AccessoryFileName = '1'".
            dvAccessory = WSSynCaller.GetOnePage(false, 49802,
                string.Concat(new object[] { "AccessoryBillID= ", lngBillID, " and AccessoryBillType =", btBillType, " and AccessoryFileName = '", strFileName, "'" }),
                ref iCount, ref iErrorCode, ref strMessage);
            WinFunction.ParseDBReturn(iCount, iErrorCode, strMessage);

            // With no matching accessory both outputs keep their defaults: null data and empty
            // content.
            if (dvAccessory.Count <= 0)
            {
                return;
            }
            // Binary data takes priority and the method returns at once. The content text is read
            // only when the data column is DBNull. The "as" cast gives null when the value is not
            // a byte array.
            if (dvAccessory[0]["AccessoryData"] != DBNull.Value)
            {
                AccessoryData = dvAccessory[0]["AccessoryData"] as byte[];
                return;
            }
            AccessoryContent = dvAccessory[0]["AccessoryContent"].ToString();
        }

        /// <summary>
        /// 缩放图片
        /// </summary>
        /// <param name="image"></param>
        /// <param name="iWidth"></param>
        /// <param name="iHeight"></param>
        /// <returns></returns>
        private Image ResizeImage(Image image, int iWidth, int iHeight)
        {
            // Draws the whole source image stretched into a new bitmap of the given size; the
            // caller owns the returned bitmap.
            Bitmap bmp = new Bitmap(iWidth, iHeight);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.DrawImage(image, new Rectangle(0, 0, iWidth, iHeight), new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
            }
            return bmp;
        }

        #endregion

        #region 关联CM页面的增加/删除按钮
        /// <summary>
        /// 增加编码按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // The node's IDs are parsed with long.Parse, so blank values throw and are
                // reported by the catch below.
                if (this.mtvList.mSelectedTreeNode != null && this.mtvList.mSelectedTreeNode.Tag != null)
                {
                    DataRow tag = (DataRow)this.mtvList.mSelectedTreeNode.Tag;
                    long lgNodeID = long.Parse(tag["fTVItemID"].ToString().TrimEnd());
                    long lgTreeCodeID = long.Parse(tag["fTVNCodeClassID"].ToString().TrimEnd());
                    string tnName = tag["fTVItemName"].ToString().TrimEnd();
                    bool isTopNode = false;
                    long lgAddNCodeClassID = 0;
                    if (tag.Table.Columns.Contains("IsTopNode"))
                    {
                        isTopNode = Convert.ToBoolean(tag["IsTopNode"]);
                    }
                    // The class is reset from the tree, so NCodeClassID follows the tree control
                    // from here on.
                    mNCodeClassID = this.mtvList.TVNCodeClassID;
                    lgAddNCodeClassID = mNCodeClassID;
                    long lgParentItemID = 0;
                    // Under a normal node whose item ID equals its class ID, the new item goes
                    // into that class with parent 0. Under any other node the node becomes the
                    // parent: node 42 in class 1005 gives class 1005 and parent 42. A top node
                    // adds with parent 0.
                    if (!isTopNode)
                    {
                        if (lgNodeID == lgTreeCodeID)
                        {//编码项目
                            lgAddNCodeClassID = lgTreeCodeID;
                        }
                        else
                        {
                            lgParentItemID = lgNodeID;
                        }
                    }

                    bool ifAdd = true;
                    // When the node already has related records (check 1000304), the user confirms
                    // with a class-specific message, because those records are moved under the new
                    // item; answering No cancels the add.
                    if (this.mtvList.IsExistsItem(Convert.ToInt32(lgAddNCodeClassID), lgNodeID, 1000304))
                    {
                        string strTitle = "";
                        if (NCodeClassID == 1005)
                        {
                            strTitle = "区域[" + tnName + "]存在关联的客户，如果添加下级，则系统会自动将客户关联到新增的区域，确定新增吗？";
                        }
                        else if (NCodeClassID == 1)
                        {
                            strTitle = "部门[" + tnName + "]存在关联的职员，如果添加下级，则系统会自动将职员关联到新增的部门，确定新增吗？";
                        }
                        else if (NCodeClassID == 1009)
                        {
                            strTitle = "物料类别[" + tnName + "]存在关联的物料，如果添加下级，则系统会自动将物料关联到新增的物料类别，确定新增吗？";
                        }
                        else if (NCodeClassID == 2071)
                        {
                            strTitle = "包套类型[" + tnName + "]存在关联的物料，如果添加下级，则系统会自动将物料关联到新增的包套类型，确定新增吗？";
                        }
                        else if (NCodeClassID == 2020)
                        {
                            strTitle = "供应商区域[" + tnName + "]存在关联的供应商，如果添加下级，则系统会自动将物料关联到新增的供应商区域，确定新增吗？";
                        }
                        else
                        {
                            strTitle = "该编码项目[" + tnName + "]存在关联的值，如果添加下级，则系统会自动将相关内容添加到新增的编码项目，确定新增吗？";
                        }
                        if (WinFunction.ShowConfirmMessage(strTitle) != DialogResult.Yes)
                        {
                            ifAdd = false;
                        }
                    }

                    if (ifAdd)
                    {
                        int iAddType = 0;
                        // Tree types 0, 3 and 4 use add type 0 and every other type uses 1.
                        if (this.mtvList.TreeType == 0 || this.mtvList.TreeType == 3 || this.mtvList.TreeType == 4)
                        {
                            iAddType = 0;
                        }
                        else
                        {
                            iAddType = 1;
                        }
                        ZalveZa.UIBase_Perm.Controls.BDAddNewNCode fmAdd = new ZalveZa.UIBase_Perm.Controls.BDAddNewNCode(Convert.ToInt32(lgAddNCodeClassID), lgParentItemID, iAddType);
                        fmAdd.Show();
                        RequestPage.ShowDialogPage(fmAdd);
                        object objAddText = fmAdd.AddText;

                        // After the dialog the tree data is reloaded in the same way as for its
                        // type (procedure 1000300, or view 30100 filtered to ShowType 90 or 91).
                        // The new item is then selected by the ID the dialog reports.
                        if (this.mtvList.TreeType == 0 || this.mtvList.TreeType == 3)
                        {
                            this.mtvList.TreeViewDataSource = GetNCodeTVDataBySP(1000300);
                            this.mtvList.ReBuldTreeView();
                        }
                        else if (this.mtvList.TreeType == 1 || this.mtvList.TreeType == 5)
                        {
                            DataView dv = GetNCodeTVDataByView(30100, "");
                            dv.RowFilter = "ShowType = 90";
                            this.mtvList.TreeViewDataSource = dv.ToTable().DefaultView;
                            this.mtvList.ReBuldTreeView();
                        }
                        else if (this.mtvList.TreeType == 2)
                        {
                            DataView dv = GetNCodeTVDataByView(30100, "");
                            dv.RowFilter = "ShowType = 91";
                            this.mtvList.TreeViewDataSource = dv.ToTable().DefaultView;
                            this.mtvList.ReBuldTreeView();
                        }
                        this.mtvList.SelectNodeByItemID(fmAdd.NCodeItemID);
                    }
                }
                else if (this.mtvList.TreeType == 1 || this.mtvList.TreeType == 5)
                {
                    ZalveZa.UIBase_Perm.Controls.BDAddNewNCode fmAdd = new ZalveZa.UIBase_Perm.Controls.BDAddNewNCode(0, 0L, this.mtvList.TreeType);
                    fmAdd.Show();
                    RequestPage.ShowDialogPage(fmAdd);
                    DataView dv = GetNCodeTVDataByView(30100, "");
                    dv.RowFilter = "ShowType = 90";
                    this.mtvList.TreeViewDataSource = dv.ToTable().DefaultView;
                    this.mtvList.ReBuldTreeView();
                }
                else if (this.mtvList.TreeType == 2)
                {
                    ZalveZa.UIBase_Perm.Controls.BDAddNewNCode fmAdd = new ZalveZa.UIBase_Perm.Controls.BDAddNewNCode(0, 0L, this.mtvList.TreeType);
                    fmAdd.Show();
                    RequestPage.ShowDialogPage(fmAdd);
                    DataView dv = GetNCodeTVDataByView(30100, "");
                    dv.RowFilter = "ShowType = 91";
                    this.mtvList.TreeViewDataSource = dv.ToTable().DefaultView;
                    this.mtvList.ReBuldTreeView();
                }
            }
            catch (Exception myE)
            {
                WinFunction.DealWithError(myE);
            }
        }

        /// <summary>
        /// 删除按钮
        /// </summary>
        private void DelButtonClick(object sender, EventArgs e)
        {
            System.Data.DataTable dtSP;
            System.Data.DataRow dr; System.Data.DataView dvResult;
            System.Data.DataSet dsRet;
            try
            {
                bool isTerminal = false;
                #region 选择是否已点击,否则显示未选择候返回
                // Nothing is deleted without a selected node, and a node without a tag is ignored
                // without a message.
                if (this.mtvList.mSelectedTreeNode == null)
                {
                    WinFunction.ShowNormalMessage("请选择需要删除的项！");
                    return;
                }
                #endregion

                #region 获取当前选中节点数据 是否列类型/节点编码ID/节点名称
                DataRow tag = (DataRow)this.mtvList.mSelectedTreeNode.Tag;
                if (tag != null)
                {
                    // In code trees a node with ClassIsUserDefine starts as terminal. A
                    // non-user-defined top-level node is refused, and any node with a parent is
                    // not terminal. isTerminal therefore stays true only for top-level
                    // user-defined classes. Without that column, top-level nodes are refused.
                    if (mtvList.TreeType == 1 || mtvList.TreeType == 2 || mtvList.TreeType == 5)
                    {//编码项目
                        int iIsUserDefine = 1;
                        if (tag.Table.Columns.Contains("ClassIsUserDefine"))
                        {
                            isTerminal = true;
                            iIsUserDefine = Convert.ToInt32(tag["ClassIsUserDefine"]);
                            long lgNode = long.Parse(tag["fTVParentItemID"].ToString().TrimEnd());
                            if (iIsUserDefine == 0 && lgNode == 0)
                            {
                                WinFunction.ShowNormalMessage("该编码项目无法删除！");
                                return;
                            }

                            if (lgNode != 0)
                            {
                                isTerminal = false;
                            }
                        }
                        else
                        {
                            long lgNode = long.Parse(tag["fTVParentItemID"].ToString().TrimEnd());
                            if (lgNode == 0)
                            {
                                WinFunction.ShowNormalMessage("该编码项目无法删除！");
                                return;
                            }
                        }
                    }
                    long lgNodeID = long.Parse(tag["fTVItemID"].ToString().TrimEnd());
                    /////节点名称
                    string tnName = tag["fTVItemName"].ToString().TrimEnd();
                    bool ifCheck = false;
                    //检查对象是否有关联数据，有则删除时提示
                    ifCheck = this.mtvList.IsExistsItem(NCodeClassID, lgNodeID, 1000304);

                    //节点是否叶子节点检查
                    bool tnIsLeaf = false;
                    tnIsLeaf = Convert.ToBoolean(tag["fTVNCodeIsLeaf"]);

                    bool ifDelete = true;
                    #region 删除顶级节点提示
                    bool isTopNode = false;
                    if (tag.Table.Columns.Contains("IsTopNode"))
                    {
                        isTopNode = Convert.ToBoolean(tag["IsTopNode"]);
                    }
                    // Top nodes of the classes listed here are refused with a message; top nodes
                    // of other classes go on to the checks below.
                    if (isTopNode)
                    {
                        string isTopNodeMsg = "";
                        if (NCodeClassID == 1005)
                        {
                            isTopNodeMsg = "不是具体的区域，不能删除！";
                        }
                        else if (NCodeClassID == 1)
                        {
                            isTopNodeMsg = "不是具体的部门，不能删除！";
                        }
                        else if (NCodeClassID == 1009)
                        {
                            isTopNodeMsg = "不是具体的物料类别，不能删除！";
                        }
                        else if (NCodeClassID == 2071)
                        {
                            isTopNodeMsg = "不是具体的包套类型，不能删除！";
                        }
                        else if (NCodeClassID == 2061)
                        {
                            isTopNodeMsg = "不是具体的型材系列，不能删除！";
                        }
                        else if (NCodeClassID == 2024)//生产路线
                        {
                            isTopNodeMsg = "不是具体的生产路线，不能删除！";
                        }

                        if (isTopNodeMsg != "")
                        {
                            WinFunction.ShowErrorMessage(isTopNodeMsg);
                            return;
                        }
                    }
                    #endregion

                    // With related data the user confirms a class-specific message. For other
                    // classes under tree type 1, a grid showing more than one row blocks the
                    // delete before any confirm.
                    if (ifCheck)
                    {
                        string strTitle = "";
                        if (NCodeClassID == 1005)
                        {
                            strTitle = "区域[" + tnName + "]存在关联的客户，如果删除，则系统会将相关的客户关联清空,确定删除吗？";
                        }
                        else if (NCodeClassID == 1)
                        {
                            strTitle = "部门[" + tnName + "]存在关联的职员，如果删除，则系统会将相关的职员关联清空,确定删除吗？";
                        }
                        else if (NCodeClassID == 1009)
                        {
                            strTitle = "物料类别[" + tnName + "]存在关联的物料，如果删除，则系统会将相关的物料关联清空,确定删除吗？";
                        }
                        else if (NCodeClassID == 2071)
                        {
                            strTitle = "包套类型[" + tnName + "]存在关联的物料，如果删除，则系统会将相关的物料关联清空,确定删除吗？";
                        }
                        else if (NCodeClassID == 2061)
                        {
                            strTitle = "型材系列[" + tnName + "]存在关联的物料，如果删除，则系统会将相关的物料关联清空,确定删除吗？";
                        }
                        else if (NCodeClassID == 2024)//生产路线
                        {
                            strTitle = "生产路线[" + tnName + "]存在关联的物料，如果删除，则系统会将相关的物料关联清空,确定删除吗？";
                        }
                        else
                        {
                            if (((DataView)this.grdMain.DataSource).Count > 1 && mtvList.TreeType == 1)
                            {
                                WinFunction.ShowErrorMessage("存在编码项目明细，不允许删除，\r\n请先删除右侧编码明细,再删除编码项目。");
                                return;
                            }
                            strTitle = "[" + tnName + "]存在关联的物料，如果删除，则系统会将相关的物料关联清空，确定删除吗？";
                        }

                        if (WinFunction.ShowConfirmMessage(strTitle) == DialogResult.Yes)
                        {
                            ifDelete = true;
                        }
                        else
                        {
                            ifDelete = false;
                        }
                    }
                    else
                    {
                        // Without related data, a non-leaf node is blocked only in tree types 0
                        // and 3; other tree types go on to delete it.
                        if (tnIsLeaf != true)
                        { //非叶子节点无法删除
                            if (mtvList.TreeType == 0 || mtvList.TreeType == 3)
                            {
                                WinFunction.ShowErrorMessage("存在下级内容，必须先删除下级的相关信息");
                                return;
                            }
                        }
                    }
                    #endregion

                    #region 删除
                    if (ifDelete)
                    {//删除
                        try
                        {//是否用户自定义项目，这类项目的分类可删
                            // A terminal node asks once more and then deletes the whole class
                            // through procedure 1001710, passing the node's item ID as
                            // NCodeClassID. SessionID is left empty. The query and tree are then
                            // refreshed.
                            if (isTerminal)
                            {
                                if (WinFunction.ShowConfirmMessage("是否确认删除？") == DialogResult.No)
                                {
                                    return;
                                }
                                TreeNode tnSelected = this.mtvList.mSelectedTreeNode;
                                if (tnSelected == null || tnSelected.Tag == null)
                                {
                                    return;
                                }
                                DataRow drSelected = tnSelected.Tag as DataRow;
                                long lngClassID;
                                if (drSelected["fTVItemID"] == System.DBNull.Value || drSelected["fTVItemID"].ToString().TrimEnd() == "")
                                {
                                    lngClassID = Convert.ToInt64("0");
                                }
                                else
                                {
                                    lngClassID = Convert.ToInt64(drSelected["fTVItemID"].ToString().TrimEnd());
                                }

                                dtSP = new DataTable();
                                dtSP.Columns.Add("SessionID", typeof(long));
                                dtSP.Columns.Add("NCodeClassID", typeof(int));
                                dr = dtSP.NewRow();
                                dr["NCodeClassID"] = lngClassID;
                                dtSP.Rows.Add(dr);

                                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001710, dtSP, ref dvResult, ref dsRet);

                                this.Presentation.PerformQuery();
                                this.mtvList.ReBuldTreeView();
                            }
                            else
                            {
                                // Other nodes are removed through the tree control with 1000303
                                // for tree types 0 and 3 and 1001702 for types 1, 2 and 5; other
                                // types pass 0.
                                int iType = 0;
                                if (mtvList.TreeType == 0 || mtvList.TreeType == 3)
                                {
                                    iType = 1000303;
                                }
                                else if (mtvList.TreeType == 1 || mtvList.TreeType == 2 || mtvList.TreeType == 5)
                                {
                                    iType = 1001702;
                                }
                                this.mtvList.RemoveNCode(lgNodeID, NCodeClassID, iType);

                                // The parent's item ID is saved before the selection is cleared. A
                                // node without a parent, or whose parent has no DataRow tag,
                                // returns here without reloading the tree.
                                TreeNode tnParent = (TreeNode)this.mtvList.mSelectedTreeNode.Parent;      //父节点
                                if (tnParent == null)
                                {
                                    return;
                                }
                                DataRow drParent = tnParent.Tag as DataRow;
                                if (drParent == null)
                                {
                                    return;
                                }
                                long lngParentItemID;
                                if (drParent["fTVItemID"] == System.DBNull.Value || drParent["fTVItemID"].ToString().TrimEnd() == "")
                                {
                                    lngParentItemID = Convert.ToInt64("0");
                                }
                                else
                                {
                                    lngParentItemID = Convert.ToInt64(drParent["fTVItemID"].ToString().TrimEnd());
                                }
                                this.mtvList.mSelectedTreeNode = null;

                                // Region, department, item-category, package-type and
                                // supplier-region classes reload through procedure 1000300. Class
                                // 1025 reloads ShowType 91 from view 30100 and any other class
                                // ShowType 90, and then the parent is selected again. Deleting
                                // under parent 42 in class 1005 ends with node 42 selected.
                                if (NCodeClassID == 1005 || NCodeClassID == 1 || NCodeClassID == 1009
                                    || NCodeClassID == 2071 || NCodeClassID == 2020)
                                {
                                    this.mtvList.TreeViewDataSource = GetNCodeTVDataBySP(1000300);
                                    this.mtvList.ReBuldTreeView();
                                }
                                else if (NCodeClassID == 1025)
                                {
                                    DataView dv = GetNCodeTVDataByView(30100, "");
                                    dv.RowFilter = "ShowType = 91";
                                    this.mtvList.TreeViewDataSource = dv.ToTable().DefaultView;
                                    this.mtvList.ReBuldTreeView();
                                }
                                else
                                {
                                    DataView dv = GetNCodeTVDataByView(30100, "");
                                    dv.RowFilter = "ShowType = 90";
                                    this.mtvList.TreeViewDataSource = dv.ToTable().DefaultView;
                                    this.mtvList.ReBuldTreeView();
                                }
                                this.mtvList.SelectNodeByItemID(lngParentItemID);
                            }
                        }
                        catch (Exception ex)
                        {
                            WinFunction.DealWithError(ex);
                        }
                    }
                    #endregion
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }


        #endregion

        #region 获取编码类型管理数据sp的dataset
        /// <summary>
        /// 获取编码类型管理数据sp的dataset
        /// </summary>
        /// <returns></returns>
        public DataView GetNCodeTVDataBySP(int iSPType)
        {
            System.Data.DataTable dtSP;
            System.Data.DataRow dr; System.Data.DataView dvResult;
            System.Data.DataSet dsRet; string strMessage;
            int iCount; enDataProxyError iErrorCode; int iReturnValue;

            // Sends one row with the session, the login name and the current NCodeClassID, so
            // callers must set mNCodeClassID before calling.
            dtSP = new DataTable("IN");
            dtSP.Columns.Add("SessionID", typeof(long));
            dtSP.Columns.Add("LoginName", typeof(string));
            dtSP.Columns.Add("NCodeClassID", typeof(int));

            dr = dtSP.NewRow();
            dr["SessionID"] = ZalveZa.AppConfig.Settings.SessionID;
            dr["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
            dr["NCodeClassID"] = NCodeClassID;
            dtSP.Rows.Add(dr);
            dtSP.AcceptChanges();

            // Server errors are passed to ParseDBReturn after the call, and the view returned by
            // Execute is handed back as it is.
            DataView dvReturn = WSSynCaller.Execute(iSPType, dtSP, "", ref dvResult, ref dsRet,
                ref iCount, ref iErrorCode, ref strMessage, ref iReturnValue);
            WinFunction.ParseDBReturn(iCount, iErrorCode, strMessage);
            return dvReturn;
        }

        #endregion

        #region 获取编码类型管理数据视图的dataview
        /// <summary>
        /// 获取编码类型管理数据视图的dataview
        /// </summary>
        /// <returns></returns>
        public DataView GetNCodeTVDataByView(int iViewType, string strCondition)
        {
            System.Data.DataView dvCustomerType; string strMessage;
            int iCount; enDataProxyError iErrorCode;
            // Callers pass an empty condition and filter the returned view locally through
            // RowFilter; the result is checked with ParseDBReturn before it is returned.
            dvCustomerType = WSSynCaller.GetOnePage(false, iViewType,
                strCondition, ref iCount, ref iErrorCode, ref strMessage);
            WinFunction.ParseDBReturn(iCount, iErrorCode, strMessage);

            return dvCustomerType;
        }
        #endregion

        #region 单元格事件
        /// <summary>
        /// 单元格开始编辑时的权限检查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                // On the customer page, new rows (NCodeItemID DBNull) need the add right and
                // existing rows need the edit right. A user with edit but no add right can change
                // row 15 but not fill in a new row. The department page applies the same rule with
                // its own flags.
                if (this.PageParms["_BizObjID"] == "11056")//客户资料
                {
                    //区域新增权限
                    if (!mHasNewPower && this.grdMain["NCodeItemID", e.RowIndex].Value == DBNull.Value)
                    {
                        e.Cancel = true;
                    }
                    //区域编辑权限
                    if (!mHasOpenEditPower && this.grdMain["NCodeItemID", e.RowIndex].Value != DBNull.Value)
                    {
                        e.Cancel = true;
                    }
                }
                else if (this.PageParms["_BizObjID"] == "10011")
                {
                    //部门新增权限
                    if (!mHasNewPowerForDept && this.grdMain["NCodeItemID", e.RowIndex].Value == DBNull.Value)
                    {
                        e.Cancel = true;
                    }
                    //部门编辑权限
                    if (!mHasOpenEditPowerForDept && this.grdMain["NCodeItemID", e.RowIndex].Value != DBNull.Value)
                    {
                        e.Cancel = true;
                    }
                }

                // While the selected node has children (IsChildNCode "0"), every edit is
                // cancelled, whatever the permissions allow.
                if (this.PageParms.ContainsKey("IsChildNCode") && this.PageParms["IsChildNCode"] == "0")
                {//非末级节点不允许编辑
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }
        #endregion

    }
}
