/*
 * Loads the results of a coded-item query page and then sets up the tree beside the grid, the
 * image views and the permission-driven buttons. OnGridSetDataSource runs after data is loaded. It
 * reads NCodeClassID, _BizObjID, TreeType and fTVNCodeClassID from PageParms and chooses a root
 * class ID, display texts and a code column. Depending on the tree type, it fills mtvList from
 * either a stored-procedure source or a filtered view. For tree type 3 it hands the result to
 * BuildImageListView, which fills a ListView with one image per row, fetched through
 * GetAccessoryDataFromID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using ZalveZa.UIBase;
using ZalveZa.Adapter;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
using ZalveZa.Constants;
using ZalveZa.Data;
using ZalveZa.DataAccess;
using ZalveZa.ReportMng;
using ZalveZa.PageCommon;
using ZalveZa.TF;
using ZalveZa.CM;
using ZENROVIO.Base;
using ZENROVIO.Base.BD;
using CYSAREX.Data.Contants;
using ZalveZa.UIBase_Perm;
using CYSAREX.Robot;


namespace ZalveZa.BD.Adapter
{
    public partial class BDNCodePage_Result : ItemAttribQueryPage_PermResult
    {
        #region 覆盖实现

        /// <summary>
        /// 覆盖:在SetDataSource加载完成数据之后处理一下树型部分
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // View type 3 skips the base grid binding; every other view type binds the grid first,
            // and the rest of the method then runs for all view types.
            if (this.ViewType != 3)
            {
                base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            }

            #region 取消一些列的按钮功能
            // Each listed column present in the grid loses its popup manage button.
            if (grdMain.Columns.Contains("DepartmentNCodeID"))
            {
                ((TSDataGridViewTextBoxColumn)grdMain.Columns["DepartmentNCodeID"]).PopupManageButtonVisible = false;
            }
            // Each check tests the column first, so a grid without that column is left untouched
            // instead of throwing on the cast.
            if (grdMain.Columns.Contains("CustomerEmpNCodeID"))
            {
                ((TSDataGridViewTextBoxColumn)grdMain.Columns["CustomerEmpNCodeID"]).PopupManageButtonVisible = false;
            }
            if (grdMain.Columns.Contains("MakeBillEmpNCodeID"))
            {
                ((TSDataGridViewTextBoxColumn)grdMain.Columns["MakeBillEmpNCodeID"]).PopupManageButtonVisible = false;
            }
            if (grdMain.Columns.Contains("CustomerEmpNCodeName"))
            {
                ((TSDataGridViewTextBoxColumn)grdMain.Columns["CustomerEmpNCodeName"]).PopupManageButtonVisible = false;
            }
            if (grdMain.Columns.Contains("MakeBillEmpNCodeName"))
            {
                ((TSDataGridViewTextBoxColumn)grdMain.Columns["MakeBillEmpNCodeName"]).PopupManageButtonVisible = false;
            }
            if (grdMain.Columns.Contains("RegionNCodeID"))
            {
                ((TSDataGridViewTextBoxColumn)grdMain.Columns["RegionNCodeID"]).PopupManageButtonVisible = false;
            }
            if (grdMain.Columns.Contains("RegionNCodeName"))
            {
                ((TSDataGridViewTextBoxColumn)grdMain.Columns["RegionNCodeName"]).PopupManageButtonVisible = false;
            }
            #endregion


            // Each page parameter falls back to 0 or an empty string when its key is absent, so
            // later branches treat a missing value as "no class given".
            int iNCodeClassID = 0;
            if (this.PageParms.ContainsKey("NCodeClassID"))
            {
                iNCodeClassID = Convert.ToInt32(this.PageParms["NCodeClassID"]);
            }
            string strBizObjID = string.Empty;
            if (this.PageParms.ContainsKey("_BizObjID"))
            {
                strBizObjID = this.PageParms["_BizObjID"].ToString().TrimEnd();
            }
            int iTreeType = 0;
            if (this.PageParms.ContainsKey("TreeType"))
            {
                iTreeType = Convert.ToInt32(this.PageParms["TreeType"]);
            }

            int iTVNCodeClassID = 0;
            if (this.PageParms.ContainsKey("fTVNCodeClassID"))
            {
                iTVNCodeClassID = Convert.ToInt32(this.PageParms["fTVNCodeClassID"]);
            }


            #region 根据查询条件对树型部分进行右扩，注意目前不支持横向扩
            string strTVDisplayText = "";
            string strGridDisplayText = "";

            // Tree types 0 and 3 pick the root class, labels and code column from the class ID
            // first, then from the business object ID; for example NCodeClassID 0 with _BizObjID
            // "10016" gives root 1009 and column ItemPropertyNCodeID01.
            if (iTreeType == 0 || iTreeType == 3)
            {
                if (iNCodeClassID == 6)
                {
                    this.iRootNCodeClassID = 1005;
                    strGridDisplayText = "客户区域";
                    strTVDisplayText = "所属区域：";
                    strNCodeIDColumnName = "RegionNCodeID";
                }
                else if (iNCodeClassID == 9)
                {
                    this.iRootNCodeClassID = 1;
                    strGridDisplayText = "职员部门";
                    strTVDisplayText = "所属部门：";
                    strNCodeIDColumnName = "DepartmentNCodeID";
                }
                else if (iNCodeClassID == 3)
                {
                    // For class 3, the root comes straight from fTVNCodeClassID, and that value
                    // then selects one of three column and label sets, with the last set as the
                    // fallback.
                    this.iRootNCodeClassID = Convert.ToInt32(this.PageParms["fTVNCodeClassID"]);

                    if (this.iRootNCodeClassID == 1009 
                        || this.iRootNCodeClassID == 2082)
                    {
                        strGridDisplayText = "物料类别";
                        strTVDisplayText = "所属类别：";
                        strNCodeIDColumnName = "ItemPropertyNCodeID01";
                    }
                    else if (this.iRootNCodeClassID == 2071)
                    {
                        strGridDisplayText = "包套类型";
                        strTVDisplayText = "所属类型：";
                        strNCodeIDColumnName = "CanningTypeNCodeID";
                    }
                    else
                    {
                        strGridDisplayText = "型材系列";
                        strTVDisplayText = "所属型材系列：";
                        strNCodeIDColumnName = "MeterialSeriesNCodeID";
                    }
                }
                else if (iNCodeClassID == 7)
                {
                    this.iRootNCodeClassID = 2020;
                    strGridDisplayText = "供应商区域";
                    strTVDisplayText = "所属区域：";
                    strNCodeIDColumnName = "SupplierRegionNCodeID";
                }
                else if (strBizObjID == "10003")
                {
                    this.iRootNCodeClassID = 1005;
                    strGridDisplayText = "客户区域";
                    strTVDisplayText = "所属区域：";
                    strNCodeIDColumnName = "RegionNCodeID";
                }
                else if (strBizObjID == "10011")
                {
                    this.iRootNCodeClassID = 1;
                    strGridDisplayText = "职员部门";
                    strTVDisplayText = "所属部门：";
                    strNCodeIDColumnName = "DepartmentNCodeID";
                }
                else if (strBizObjID == "10016")
                {
                    this.iRootNCodeClassID = 1009;
                    strGridDisplayText = "物料类别";
                    strTVDisplayText = "所属类别：";
                    strNCodeIDColumnName = "ItemPropertyNCodeID01";
                }
                else if (strBizObjID == "10245")
                {
                    this.iRootNCodeClassID = 2071;
                    strGridDisplayText = "包套类型";
                    strTVDisplayText = "所属类型：";
                    strNCodeIDColumnName = "CanningTypeNCodeID";
                }
                else if (strBizObjID == "10147")
                {
                    this.iRootNCodeClassID = 2020;
                    strGridDisplayText = "供应商区域";
                    strTVDisplayText = "所属区域：";
                    strNCodeIDColumnName = "SupplierRegionNCodeID";
                }
                else if (iNCodeClassID == 1019
                    || iTVNCodeClassID == 1019)
                {
                    // Choosing 1019 also switches the tree type to 5, so the tree is later filled
                    // by the view-based branch rather than the stored-procedure branch.
                    iNCodeClassID = iRootNCodeClassID = 1019;
                    iTreeType = 5;
                    strGridDisplayText = "编码项目";
                    strTVDisplayText = "所选编码：";
                }
                else if (iNCodeClassID == 1025
                    || iTVNCodeClassID == 1025)
                {
                    // Class 1025 switches to tree type 2, which later filters the view to ShowType
                    // 91; no labels or code column are set here.
                    iNCodeClassID = iRootNCodeClassID = 1025;
                    iTreeType = 2;
                }
                else
                {
                    // An unrecognised class keeps its own ID as the root and leaves both display
                    // texts empty.
                    this.iRootNCodeClassID = iNCodeClassID;
                }
            }
            else
            {
                // Tree types outside 0 and 3 use the given class ID directly as the root; only
                // types 1 and 5 get a root caption.
                if (iTreeType == 1 || iTreeType == 5)
                {
                    strGridDisplayText = "编码项目";
                }
                this.iRootNCodeClassID = Convert.ToInt32(iNCodeClassID);
                strTVDisplayText = "所选编码：";
            }
            #endregion

            //右扩的时候，如果传入了类别，强制转换为实际的类别（按编码值）
            if (iTreeType == 1 || iTreeType == 2 || iTreeType == 5)
            {
                // The fallback applies only when no class came in (still 0); a tree forced to 1019
                // or 1025 above already has a non-zero class and keeps it.
                if (iNCodeClassID == 0)
                {
                    iRootNCodeClassID = mtvList.TVNCodeClassID;
                }
            }

            if (iTreeType == 0)
            {
                // Type 0 pushes the chosen root class and labels into the tree before requesting
                // its data, so the data call sees the new settings.
                this.mtvList.TreeType = iTreeType;
                this.mtvList.TVNCodeClassID = iRootNCodeClassID;
                this.mtvList.RootName = strGridDisplayText;
                this.mtvList.SelectedItemTitle = strTVDisplayText;
                this.mtvList.TreeViewDataSource = GetNCodeTVDataBySP(1000300);
            }
            else if (iTreeType == 3)
            {
                this.mtvList.TreeType = iTreeType;
                // When the tree already holds class 1009 or 2082, type 3 keeps that class instead
                // of overwriting it with the computed root.
                if (mtvList.TVNCodeClassID != 1009
                    && mtvList.TVNCodeClassID != 2082)
                {
                    this.mtvList.TVNCodeClassID = iRootNCodeClassID;
                }
                this.mtvList.RootName = strGridDisplayText;
                this.mtvList.SelectedItemTitle = strTVDisplayText;

                this.mtvList.TreeViewDataSource = GetNCodeTVDataBySP(1000300);
            }
            else if (iTreeType == 1 || iTreeType == 5)
            {
                this.mtvList.TreeType = iTreeType;
                this.mtvList.RootName = strGridDisplayText;
                this.mtvList.SelectedItemTitle = strTVDisplayText;

                string strTable_Name = "";

                // Types 1 and 5 load one shared view and narrow it by ShowType, which depends on
                // the root class.
                DataView dv2 = GetNCodeTVDataByView(30100, strTable_Name);

                string strCondition = "";
                if (iRootNCodeClassID == 2062)
                {
                    strCondition = "ShowType = 200";
                }
                else if (iRootNCodeClassID == 1009)
                {
                    strCondition = "ShowType = 2";
                }
                else
                {
                    strCondition = "ShowType = 90";
                }

                // Type 5 also limits the rows to the root class; for example root 1009 yields
                // "ShowType = 2 and fTVNCodeClassID = 1009".
                if ((iTreeType == 5) && (iRootNCodeClassID != 0))
                    strCondition += " and fTVNCodeClassID = " + iRootNCodeClassID.ToString();

                dv2.RowFilter = strCondition;

                // ToTable copies only the rows that pass the filter into a new table, so the tree
                // gets its own view holding just those rows.
                DataView dv1 = dv2.ToTable().DefaultView;

                this.mtvList.TreeViewDataSource = dv1;
            }
            else if (iTreeType == 2)
            {
                this.mtvList.TreeType = iTreeType;
                this.mtvList.RootName = strGridDisplayText;
                this.mtvList.SelectedItemTitle = strTVDisplayText;

                string strTable_Name = "";

                DataView dv2 = GetNCodeTVDataByView(30100, strTable_Name);

                string strCondition = "";
                strCondition = "ShowType = 91";
                dv2.RowFilter = strCondition;

                DataView dv1 = dv2.ToTable().DefaultView;

                this.mtvList.TreeViewDataSource = dv1;
            }



            // Only type 3 can show the image lists; every other type forces the grid back into
            // view and hides both lists.
            if (iTreeType == 3)
            {
                //显示成图形化的模式
                this.BuildImageListView(dvResult);
            }
            else
            {
                this.lvImgSmall.Visible = false;
                this.lvImg.Visible = false;
                this.grdMain.Visible = true;
            }

            // Each business object gets its own pair of flags, add and open-edit, each set from
            // one permission code; other object IDs leave every flag as it was.
            if (((Dictionary<string, string>)this.PageParms)["_BizObjID"] == "10003")
            {
                //判断是否有新增客户按钮权限
                if (!PerformVerifyPermission.VerifyHasPermissionByOptCode("Q10003_AddCustomer"))
                {
                    SetPerm_btnAddCustomer = false;
                }
                else
                {
                    SetPerm_btnAddCustomer = true;
                }

                //判断是否有上级节点新增客户按钮权限
                if (!PerformVerifyPermission.VerifyHasPermissionByOptCode("Q10003_OpenEdit"))
                {
                    SetPerm_btnOpenEdit = false;
                }
                else
                {
                    SetPerm_btnOpenEdit = true;
                }
            }
            else if (((Dictionary<string, string>)this.PageParms)["_BizObjID"] == "10011")
            {
                if (!PerformVerifyPermission.VerifyHasPermissionByOptCode("Q10011_btnAdd"))
                {
                    SetPerm_btnAddEmployee = false;
                }
                else
                {
                    SetPerm_btnAddEmployee = true;
                }

                //判断是否有上级节点新增职员按钮权限
                if (!PerformVerifyPermission.VerifyHasPermissionByOptCode("Q10011_OpenEdit"))
                {
                    SetPerm_btnOpenEditEmployee = false;
                }
                else
                {
                    SetPerm_btnOpenEditEmployee = true;
                }
            }
            else if (((Dictionary<string, string>)this.PageParms)["_BizObjID"] == "10147")
            {
                if (!PerformVerifyPermission.VerifyHasPermissionByOptCode("Q10147_btnAdd"))
                {
                    SetPerm_btnAddSupplier = false;
                }
                else
                {
                    SetPerm_btnAddSupplier = true;
                }

                if (!PerformVerifyPermission.VerifyHasPermissionByOptCode("Q10147_OpenEdit"))
                {
                    SetPerm_btnOpenEditSupplier = false;
                }
                else
                {
                    SetPerm_btnOpenEditSupplier = true;
                }
            }

            #region 根据导出Excel的权限控制是否显示“更多”菜单中的“导出所有页”菜单项
            if (((Dictionary<string, string>)this.PageParms)["_BizObjID"] == "10003")
            {
                if (!PerformVerifyPermission.VerifyHasPermissionByOptCode("Q10003_ExportExcel"))
                {
                    // The count is read once before the loop, so the break right after RemoveAt is
                    // what keeps the index from running past the shortened collection.
                    for (int i = 0, j = grdMain.ContextMenuStrip.Items.Count; i < j; i++)
                    {
                        if (grdMain.ContextMenuStrip.Items[i].Name == "_ExportAll")
                        {
                            grdMain.ContextMenuStrip.Items.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            #endregion

        }

        /// <summary>
        /// Removing and re-adding the same handler lets callers suspend tree selection events;
        /// calls need to come in pairs, since each add attaches one more handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CancelAfterSelect(bool bolIsCancel)
        {
            if (bolIsCancel)
            {
                mtvList.tvList.AfterSelect -= new TreeViewEventHandler(tvList_AfterSelect);
            }
            else
            {
                mtvList.tvList.AfterSelect += new TreeViewEventHandler(tvList_AfterSelect);
            }

        }
        #endregion
        /// <summary>
        /// List view mode 0 shows the grid, mode 1 shows small tiles and mode 2 shows large tiles;
        /// any other value leaves visibility unchanged and loads nothing.
        /// </summary>
        public void BuildImageListView(DataView dvResult)
        {
            if (this.iListViewMode == 0)
            {
                this.grdMain.Visible = true;
                this.lvImgSmall.Visible = false;
                this.lvImg.Visible = false;
            }
            else if (this.iListViewMode == 1)
            {
                this.grdMain.Visible = false;
                this.lvImgSmall.Visible = true;
                this.lvImg.Visible = false;

                AddItemsToListView(lvImgSmall, imageSmall, (DataTable)dvResult.Table, 90, 90);
            }
            else if (this.iListViewMode == 2)
            {
                this.grdMain.Visible = false;
                this.lvImgSmall.Visible = false;
                this.lvImg.Visible = true;

                AddItemsToListView(lvImg, imageLarge, (DataTable)dvResult.Table, 180, 180);
            }
        }

        /// <summary>
        /// Clearing both the items and the images first keeps image index i equal to row index i,
        /// because exactly one image is added for every row in order.
        /// </summary>
        private void AddItemsToListView(ListView LV, ImageList iList, DataTable DT, int iWidth, int iHeight)
        {
            LV.Items.Clear();
            iList.Images.Clear();
            LV.View = View.Tile;

            for (int i = 0, iC = DT.Rows.Count; i < iC; i++)
            {
                DataRow dr = (DataRow)DT.Rows[i];

                byte[] img;
                string strAccessoryContent;

                // A null or blank ItemNCodeID becomes "0", so Convert.ToInt64 always gets a number
                // and the lookup runs with ID 0.
                string strItemNCodeID = "0";
                if (dr["ItemNCodeID"] != DBNull.Value
                    && dr["ItemNCodeID"].ToString().TrimEnd() != "")
                {
                    strItemNCodeID = dr["ItemNCodeID"].ToString().TrimEnd();
                }

                // The attachment is looked up by the item ID under the fixed file name "1".
                GetAccessoryDataFromID(Convert.ToInt64(strItemNCodeID), "1", out strAccessoryContent, out img);

                Image image = null;

                // Stored bytes take priority; otherwise a non-empty content string is opened as an
                // image file path.
                if (img != null && img.Length > 0)
                {
                    image = (Image)Image.FromStream(new MemoryStream(img));
                }
                else if (strAccessoryContent != "")
                {
                    image = (Image)Image.FromFile(strAccessoryContent);
                }

                if (image == null)
                {
                    // Rows with no stored image fall back to the MenuIcon132 resource, so every
                    // row still adds exactly one image.
                    image = (Image)Properties.Resources.ResourceManager.GetObject("MenuIcon132");
                }

                iList.Images.Add(image);

                ListViewItem item = new ListViewItem();
                item.ImageIndex = i;
                item.Text = dr["ItemNCodeName"].ToString().TrimEnd();
                // The tile keeps its source row in Tag, so handlers can reach the full record from
                // a selected item.
                item.Tag = dr;

                LV.Items.Add(item);

            }
        }

        /// <summary>
        /// Looks up one attachment row by bill ID, bill type 0 and file name, and returns either
        /// its raw bytes or its content string, never both; with no matching row the outputs stay
        /// null and "".
        /// </summary>
        public static void GetAccessoryDataFromID(long lItemNCodeID, string strAccessoryFileName, out string AccessoryContent, out byte[] AccessoryData)
        {
            AccessoryData = null;
            AccessoryContent = "";

            long lAccessoryBillID = lItemNCodeID;
            byte bytAccessoryBillType = 0;

            int iNotTranResult = 0;
            enDataProxyError eError = default(enDataProxyError);
            string strErrorInfo = "";
            // Single quotes in the file name are doubled before it is placed inside the quoted
            // filter text; a null name is treated as empty.
            DataView dv = WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + lAccessoryBillID + " and AccessoryBillType =" + bytAccessoryBillType + " and AccessoryFileName = '" + (strAccessoryFileName ?? "").Replace("'", "''") + "'", ref iNotTranResult, ref eError, ref strErrorInfo);

            if (dv.Count > 0)
            {
                // A null AccessoryData means the row keeps its content as text, so only then is
                // AccessoryContent filled.
                if (dv[0]["AccessoryData"] == DBNull.Value)
                {
                    AccessoryContent = dv[0]["AccessoryContent"].ToString();
                }
                else
                {
                    AccessoryData = dv[0]["AccessoryData"] as byte[];
                }
            }
        }

        /// <summary>
        /// Stretches the whole source image onto a new bitmap of the target width and height,
        /// without keeping the aspect ratio; note that the parameters come height first, then
        /// width.
        /// </summary>
        private Image ResizeImage(Image imgPhoto, int targetH, int targetW)
        {
            Bitmap bm = new Bitmap(targetW, targetH);
            Graphics grap = Graphics.FromImage(bm);
            grap.DrawImage(imgPhoto, new Rectangle(0, 0, targetW, targetH), new Rectangle(0, 0, imgPhoto.Width, imgPhoto.Height), GraphicsUnit.Pixel);
            return bm;
        }


    }
}
