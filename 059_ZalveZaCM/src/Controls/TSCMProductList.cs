/*
 * Shows a set of product cards on a scrolling panel, lays them out in a grid, and lets the user
 * select all, delete the selected ones or read back their IDs. SetProductList clears the panel and
 * builds one TSCMProductCell per data row through AddOneProductCell, which fetches each card's
 * image from the attachment table and places the card by its position index. Every card lives both
 * in pnlProductList and in dicProduct, keyed by its NCodeItemID, and each removal path takes it
 * out of both. The layout values are set only in OnLoad, so cards must be added after the control
 * has loaded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.CM.Args;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.CM.Controls
{
    /// <summary>
    /// 显示产品的列表
    /// 
    /// 产品类型主要有：门、小配件、套件、配套、纱网
    /// </summary>
    public partial class TSCMProductList : UserControl
    {
        /// <summary>
        /// 产品列表，便于维护产品选中状态
        /// </summary>
        private Dictionary<long, TSCMProductCell> dicProduct;
        //是否正在加载产品
        public bool mbIsLoading;

        //产品卡片之间的水平间距
        private int productGap;
        //产品卡片之间的垂直间距
        private int productRowGap;
        //左边距
        private int productLeft;
        //右边距
        private int productRight;
        //上边距
        private int productTop;
        //每行可放置的产品数
        private int productCountOfRow;
        //下一个产品的位置索引
        private int productSerialIndex;

        public TSCMProductList()
        {
            InitializeComponent();

            // Keyed by NCodeItemID; AddOneProductCell ignores a second card with an ID already
            // present.
            dicProduct = new Dictionary<long, TSCMProductCell>();

            btnSelectAll.Click += new EventHandler(btnSelectAll_Click);
            btnDelSelect.Click += new EventHandler(btnDelSelect_Click);
            this.pnlTop.Paint += new PaintEventHandler(ProductListPaint);
        }

        /// <summary>
        /// 绘制边框
        /// </summary>
        void ProductListPaint(object sender, PaintEventArgs e)
        {
            try
            {
                // Draws a one-pixel light gray line on all four sides of the top button strip on
                // every repaint.
                ControlPaint.DrawBorder(e.Graphics, ((Control)sender).ClientRectangle, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 1, ButtonBorderStyle.Solid);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #region 基本属性

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Runs once the control has its loaded size, so the per-row count comes from the
            // panel's width at that point; nothing here recomputes it on later resizes.
            ChildControlSizeInit();
        }

        /// <summary>
        /// 初始化产品卡片尺寸
        /// 初始化总的产品位置索引
        /// </summary>
        private void ChildControlSizeInit()
        {
            productGap = 10;
            productRowGap = 10;
            productLeft = 10;
            productRight = 10;
            productTop = 10;

            // n cards of 167 pixels need n*167 + (n-1)*gap, so n*(167+gap) must fit in the width
            // minus both margins plus one gap; with the panel's 729 pixels that is 719 / 177 = 4
            // cards per row. A panel narrower than 187 pixels gives 0 here, and AddOneProductCell
            // divides by this count.
            productCountOfRow = (pnlProductList.Width - productLeft - productRight + productGap) / (167 + productGap);

            // Reset so numbering starts from the first slot; SetProductList later moves it past
            // the loaded rows.
            productSerialIndex = 0;
        }

        /// <summary>
        /// 删除多个选中的产品
        /// </summary>
        void btnDelSelect_Click(object sender, EventArgs e)
        {
            try
            {
                // Any answer but Yes leaves every card untouched.
                if (WinFunction.ShowConfirmMessage("确认删除选中的产品?") != DialogResult.Yes)
                    return;

                DataRow drSaveItems;

                DataView dvBasicInfo = null;
                DataSet dsNewValue = null;

                // One single-column table is reused for every selected card and cleared before
                // each call, so ExecuteSP always receives exactly one row.
                DataTable dtSave = new DataTable();
                dtSave.Columns.Add("BOMDoorHeaderID", typeof(long));        //门的单据ID

                string error = "";
                List<long> lIDBeDel=new List<long>();
                foreach (KeyValuePair<long, TSCMProductCell> vkCell in dicProduct)
                {   
                    if (vkCell.Value.IsSelect)                              //选中可以删除
                    {
                        try
                        {
                            dtSave.Rows.Clear();

                            drSaveItems = dtSave.NewRow();
                            drSaveItems["BOMDoorHeaderID"] = vkCell.Value.BOMDoorHeaderID;       //门的单据ID

                            dtSave.Rows.Add(drSaveItems);

                            // Runs once per selected card; if it throws, the catch below records
                            // the message and that card stays on screen and in the dictionary.
                            PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001803, dtSave, ref dvBasicInfo, ref dsNewValue);

                            this.pnlProductList.Controls.Remove(vkCell.Value);         //移除产品显示

                            // IDs are gathered here and removed after the loop, because removing
                            // entries from dicProduct while enumerating it would throw.
                            lIDBeDel.Add(vkCell.Value.NCodeItemID);
                        }
                        catch (Exception ex)
                        {
                            error += ex.Message + "\n";
                        }
                    }
                }

                foreach (long lID in lIDBeDel)
                {
                    dicProduct.Remove(lID);
                }

                // With three selected cards of which one fails, the other two are removed and only
                // the failed card's message is shown.
                if (error == "")
                {
                    WinFunction.ShowNormalMessage("删除成功");
                }
                else
                {
                    WinFunction.ShowNormalMessage(error);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 全选
        /// </summary>
        void btnSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (KeyValuePair<long, TSCMProductCell> pair in dicProduct)
                {
                    // Only sets cards to selected; this handler never clears a selection.
                    pair.Value.IsSelect = true;                 //全部选中
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 产品列表
        /// <summary>
        /// 返回哪些产品被选中
        /// </summary>
        public List<DataRow> GetSelectedProduct()
        {
            List<DataRow> lstReturn = new List<DataRow>();

            DataTable dtReturn = new DataTable();
            dtReturn.Columns.Add("NCodeItemID", typeof(long));
            dtReturn.Columns.Add("BOMDoorHeaderID", typeof(long));

            foreach (KeyValuePair<long, TSCMProductCell> pair in dicProduct)
            {
                if (pair.Value.IsSelect)                    //选中
                {
                    // Each row is created from dtReturn so it carries the two ID columns, but it
                    // is never added to that table, so callers receive detached rows.
                    DataRow dr = dtReturn.NewRow();

                    dr["NCodeItemID"] = pair.Value.NCodeItemID;
                    dr["BOMDoorHeaderID"] = pair.Value.BOMDoorHeaderID;

                    lstReturn.Add(dr);
                }
            }

            return lstReturn;
        }



        /// <summary>
        /// SetProductList sets this to true; setting it to false while cards are being added, for
        /// example from an event handled during DoEvents, makes the loading loop stop at the next
        /// row.
        /// </summary>
        public bool IsLoading
        {
            get
            {
                return mbIsLoading;
            }
            set
            {
                mbIsLoading = value;
            }
        }

        /// <summary>
        /// 设置产品的基本信息，即在UserControl上提供一个DataTable
        /// 
        /// 此方法应该提供的属性有：
        /// 1、产品图片：ProductImg
        /// 2、产品名称：ProductName
        /// 3、产品ID：节点内码，如果这个产品已经保存，那么它会有一个下层数据，它的ID在bom中
        /// 4、下层数据的ID
        /// 5、选中状态，用IsSelect判断
        /// 
        /// 可能产品没有下层数据，比如门锁，只要把下层的ID设置为空或0即可

        /// </summary>
        public void SetProductList(DataTable dtResult)
        {
            int iDataCount;

            DataRow drR;
            long lNCodeItemID;
            long lBOMDoorHeaderID;
            string strProductName;

            int iProductType;

            IsLoading = true;

            // Old cards are cleared from the panel and the dictionary together so the two stay in
            // step.
            this.pnlProductList.Controls.Clear();
            dicProduct.Clear();

            // An empty table leaves the panel empty and productSerialIndex unchanged.
            if (dtResult.Rows.Count < 1)
                return;

            // Copies added later start right after the loaded rows; with 6 rows and 4 cards per
            // row, the first copy gets index 6, the second row's third column.
            productSerialIndex = dtResult.Rows.Count;

            for (iDataCount = 0; iDataCount < dtResult.Rows.Count; iDataCount++)
            {
                if (IsLoading == false)
                    return;

                drR = dtResult.Rows[iDataCount];

                if (drR["NCodeItemID"] == DBNull.Value || drR["ItemNCodeID"].ToString().TrimEnd() == "")
                    strProductName = "0";
                else
                    strProductName = drR["ItemNCodeID"].ToString().TrimEnd();
                lNCodeItemID = Convert.ToInt64(strProductName);

                // A null or blank BOMDoorHeaderID becomes 0, the value used for products without
                // lower-level data; any other text must parse as a long or Convert throws out of
                // this method.
                if (drR["BOMDoorHeaderID"] == DBNull.Value || drR["BOMDoorHeaderID"].ToString().TrimEnd() == "")
                    strProductName = "0";
                else
                    strProductName = drR["BOMDoorHeaderID"].ToString().TrimEnd();
                lBOMDoorHeaderID = Convert.ToInt64(strProductName);

                strProductName = drR["ItemNCodeName"].ToString().TrimEnd();

                string strProductType;
                if (drR["ItemType"] == DBNull.Value || drR["ItemType"].ToString().TrimEnd() == "")
                    strProductType = "0";
                else
                    strProductType = drR["ItemType"].ToString().TrimEnd();
                // The type text must fit in a 16-bit integer, or Convert.ToInt16 throws.
                iProductType = Convert.ToInt16(strProductType);

                // The row index is the grid position, so a row skipped as a duplicate leaves its
                // slot empty.
                AddOneProductCell(lNCodeItemID, lBOMDoorHeaderID, strProductName, iProductType, iDataCount);
            }

            // Lets the UI process pending messages once the whole list has been built.
            Application.DoEvents();
        }

        /// <summary>
        /// 放置一个选中图标
        /// </summary>
        private void AddOneProductCell(long lNCodeItemID,long lBOMDoorHeaderID,string strProductName,int type,int serialIndex)
        {
            TSCMProductCell myTSCMProductCell;
            byte[] bytProductImg;
            Image imgProductImg;

            // A card whose NCodeItemID is already in the dictionary is skipped, so each ID appears
            // at most once.
            if (dicProduct.ContainsKey(lNCodeItemID))
                return;

            myTSCMProductCell = new TSCMProductCell(lNCodeItemID,lBOMDoorHeaderID, type);

            // A null result means no stored image was found, and the card's ProductImg is left
            // unset.
            bytProductImg = GetAccessoryDataFromID(lNCodeItemID);
            if (bytProductImg != null)
            {
                imgProductImg = ZalveZa.UIControl.CommonFuntion.GetImageFromZippedBytes(bytProductImg);
                myTSCMProductCell.ProductImg = imgProductImg;
            }

            //设置产品名称
            myTSCMProductCell.ProductName = strProductName;

            // The column is serialIndex modulo the per-row count and the row is the quotient; with
            // 4 per row, index 5 goes to column 1, row 1, at x = Width + 10 + 10 and y = Height +
            // 10 + 10.
            myTSCMProductCell.Location = new Point((myTSCMProductCell.Width + productGap) * (serialIndex % productCountOfRow) + productLeft, (myTSCMProductCell.Height + productRowGap) * (serialIndex / productCountOfRow) + productTop);

            //绑定双击事件
            myTSCMProductCell.OnDoubleClick += new TSCMProductEventHandle(myTSCMProductCell_OnDoubleClick);
            myTSCMProductCell.AfterDeleteProduct += new TSCMProductEventHandle(myTSCMProductCell_AfterDeleteProduct);      //后续处理
            myTSCMProductCell.AfterCopyProduct += new TSCMProductEventHandle(myTSCMProductCell_AfterCopyProduct);          //后续处理

            pnlProductList.Controls.Add(myTSCMProductCell);

            dicProduct.Add(lNCodeItemID, myTSCMProductCell);

            // Pumps pending messages after every card so the list draws progressively and
            // IsLoading can be changed mid-load.
            Application.DoEvents();
        }

        /// <summary>
        /// 在界面上添加一个产品
        /// </summary>
        void myTSCMProductCell_AfterCopyProduct(object sender, TSCMProductArgs e)
        {
            try
            {
                // The copy goes to the next free index after the loaded and earlier copied cards;
                // the index is advanced even when the copy's ID was already present and
                // AddOneProductCell skipped it.
                AddOneProductCell(e.NCodeItemID, e.BOMDoorHeaderID, e.ItemNCodeName, e.ItemType, productSerialIndex);
                productSerialIndex++;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 删除一个产品后，从界面和列表中移除它
        /// </summary>
        void myTSCMProductCell_AfterDeleteProduct(object sender, TSCMProductArgs e)
        {
            try
            {
                // If the ID is not in the dictionary the indexer throws, and the error is reported
                // through DealWithError.
                this.pnlProductList.Controls.Remove(dicProduct[e.NCodeItemID]);         //移除产品显示
                dicProduct.Remove(e.NCodeItemID);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 使事件转发
        /// </summary>
        void myTSCMProductCell_OnDoubleClick(object sender, TSCMProductArgs e)
        {
            try
            {
                // Passes the cell through as sender, so subscribers get the clicked card together
                // with its arguments.
                if (OnDoubleClickProduct != null)
                    OnDoubleClickProduct(sender, e);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 产品双击
        /// </summary>
        public event TSCMProductEventHandle OnDoubleClickProduct;

        /// <summary>
        /// 通过产品的内码，从附件表中获取产品的图片
        /// </summary>
        public byte[] GetAccessoryDataFromID(long lItemNCodeID)
        {
            // The item's ID is used directly as the attachment bill ID, and both numeric values
            // are concatenated into the filter text.
            long lAccessoryBillID = lItemNCodeID;
            string strFileName = "1";
            byte AccessoryBillType = (byte)eAccessoryBillType.NCodeImg;

            //先从附件表中获取门的图片信息
            DataView dv = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(49802, "AccessoryData",
                        "AccessoryBillID= " + lAccessoryBillID + " and AccessoryBillType =" + AccessoryBillType +
                        " and AccessoryFileName = '" + strFileName + "'");
            // Only the first match with file name "1" and the NCodeImg bill type is used; null is
            // returned when none exists, and the as cast also yields null if the column does not
            // hold a byte array.
            if (dv.Count == 0)
                return null;
            return dv[0]["AccessoryData"] as byte[];
        }

        #endregion
    }
}
