/*
 * Lists the images stored for one header ID and hosts a BLSteelImageSetting editor for the
 * selected image. PerformQuery(long) reads the rows through view query 254100 filtered by
 * BOMDoorHeaderID. It fetches each row's image content through stored procedure 254103, turns it
 * into an Image and fills the ListView, then reselects the row that was selected before. Selecting
 * an item copies its BOMDoorDetailImageID into mlBOMDoorDetailImageID and into the editor, and
 * PerformSave depends on that shared field. The add and delete buttons check a permission code,
 * act, then reload the list. The drawing helpers render labelled dimension arrows into a
 * rectangle, and IsApproved locks the buttons and the editor together.
 */
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;
namespace ZalveZa.CM.SteelImage
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using ZalveZa.Adapter;
    using ZalveZa.BaseType;
    using ZalveZa.BLSteel;
    using ZalveZa.Helper;
    using ZalveZa.IUI;
    using ZalveZa.PageCommon;
    using ZalveZa.UIBase_Perm;
    using ZalveZa.UIControl;

    /// <summary>
    /// BOM订单图示配置对话框
    /// </summary>
    public class BOMSteelImageList : UserControl
    {

        //绑定门套组件之间的关系的类
        BLSteelImageSetting mteelImageSetting;

        /// <summary>
        /// Header ID used to filter the list. Setting it through the property only stores it; the
        /// list changes only when PerformQuery runs.
        /// </summary>
        long mlBOMDoorHeaderID = 0;

        AdapterResultGrid mAdapterResultHeader;

        /// <summary>
        /// Set by FillEditorImage from the SteelImageID column of the detail image row; DBNull
        /// becomes 0.
        /// </summary>
        long mlSteelImageID = 0;
        /// <summary>
        /// Detail image ID of the current selection, or of the last row deleted. A value of 0 means
        /// there is none, and PerformSave and PerformQuery() then skip the editor.
        /// </summary>
        long mlBOMDoorDetailImageID = 0;


        /// <summary>
        /// Backing field for IsApproved; false until the property is set.
        /// </summary>
        private bool mIsApproved = false;

        private IContainer components;
        private ListView lvSteel;
        private ImageList imageList1;
        private GroupBox gbSteelConfig;
        private GroupBox gbSteelList;
        private Splitter splitter1;
        private Panel panel1;
        private Button btnAddSteel;
        private Button btnDelete;
        private LinkLabel lblMaxSize;
        /// <summary>
        /// Builds the designer layout first, so gbSteelConfig and lvSteel exist before the editor
        /// is placed and the list events are wired.
        /// </summary>
        public BOMSteelImageList()
        {
            InitializeComponent();

            // The editor is made in code, not in InitializeComponent. It is docked to fill
            // gbSteelConfig and brought to the front over lblMaxSize, which shares that group box.
            this.mteelImageSetting = new BLSteelImageSetting();
            mteelImageSetting.TSFlowMenuItemChanged += new IBLSteelImage.TSFlowMenuItemChangedHandler(this.mteelImageSetting_TSFlowMenuItemChanged);
            this.gbSteelConfig.Controls.Add(this.mteelImageSetting);
            this.mteelImageSetting.Dock = DockStyle.Fill;
            this.mteelImageSetting.BringToFront();

            // lvSteel uses the large-icon view so the 150x150 images from imageList1 show as
            // tiles.
            this.lvSteel.View = View.LargeIcon;
            this.lvSteel.DoubleClick += new EventHandler(lvSteel_DoubleClick);
            this.lvSteel.SelectedIndexChanged += new EventHandler(lvSteel_SelectedIndexChanged);
        }

        #region 属性
        /// <summary>
        /// 门套子件ID
        /// </summary>
        public long BOMDoorHeaderID
        {
            // Plain field access; reading it back gives whatever PerformQuery(long) or the setter
            // stored last.
            get { return mlBOMDoorHeaderID; }
            set { mlBOMDoorHeaderID = value; }
        }

        /// <summary>
        /// Passes the question straight to the hosted editor; this control keeps no change flag of
        /// its own.
        /// </summary>
        public bool IsFormulaChanged
        {
            get
            {
                return this.mteelImageSetting.IsFormulaChanged;
            }
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 保存图示
        /// </summary>
        public void PerformSave()
        {
            // Saving is left to the editor, and only once a detail image has been chosen. With an
            // ID of 0 this call does nothing.
            if (this.mlBOMDoorDetailImageID > 0)
                this.mteelImageSetting.PerformSteelImageSave();

        }
        /// <summary>
        /// 根据子项目ID查询相关图示
        /// </summary>
        public void PerformQuery()
        {
            // Reloads with the stored header ID, then passes the current ID to the editor again,
            // so a caller can refresh both with one call.
            PerformQuery(this.mlBOMDoorHeaderID);

            if (this.mlBOMDoorDetailImageID > 0)
            {
                this.mteelImageSetting.BOMDoorDetailImageID = mlBOMDoorDetailImageID;
            }
        }
        #endregion

        #region 私有方法

        /// <summary>
        /// 退出选择单元，编辑单元
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BOMSteelImageList_Leave(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// 双击图示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvSteel_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 增加子件图示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddSteel_Click(object sender, EventArgs e)
        {
            // If the permission check or the dialog throws, the catch passes the exception to
            // DealWithError, and the list is not reloaded.
            try
            {
                //检查是否有增加图示的权限           
                PerformVerifyPermission.VerifyPermissionByOptCode("App_PictureDefine_AddSteelImage");
                // The dialog is opened with the current header ID and 0 as its second argument.
                EditSteelImage steelImage = new EditSteelImage(this.mlBOMDoorHeaderID, 0);
                RequestPage.ShowDialogPage(steelImage);
                // Runs after ShowDialogPage returns, so a row added in the dialog appears in the
                // rebuilt list.
                PerformQuery(this.mlBOMDoorHeaderID);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// 选择不同的图片类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void lvSteel_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataRowView drvSteelImage;


            try
            {
                // SelectedIndexChanged also fires when the selection is cleared. With no selected
                // item the stored ID and the editor stay as they were.
                if (this.lvSteel.SelectedItems.Count > 0)
                {
                    // Tag holds the DataRowView that PerformQuery attached to the item.
                    drvSteelImage = this.lvSteel.SelectedItems[0].Tag as DataRowView;


                    // A DBNull ID is read as 0, the same "no image" value the rest of the control
                    // tests for.
                    if (drvSteelImage["BOMDoorDetailImageID"] != DBNull.Value)
                        this.mlBOMDoorDetailImageID = System.Convert.ToInt64(drvSteelImage["BOMDoorDetailImageID"]);
                    else
                        this.mlBOMDoorDetailImageID = 0;

                    // The editor's detail is reset before the new ID is handed to it.
                    this.mteelImageSetting.InitSteelImageDetail();

                    this.mteelImageSetting.BOMDoorDetailImageID = mlBOMDoorDetailImageID;
                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// 删除图示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            DataRowView drv;
            try
            {
                //检查是否有修改图示的权限
                PerformVerifyPermission.VerifyPermissionByOptCode("App_PictureDefine_DeleteImage");
                // Nothing is deleted unless the user answers Yes. The selection check comes only
                // after that question.
                if (WinFunction.ShowConfirmMessage("是否确认删除选中图示？") == DialogResult.Yes)
                {
                    if (this.lvSteel.SelectedItems.Count > 0)
                    {
                        // Each selected item is deleted through stored procedure 254102, and the
                        // field keeps the last ID handled. For example, selecting IDs 5 and 9
                        // deletes both and leaves the field at 9.
                        foreach (ListViewItem lvItem in this.lvSteel.SelectedItems)
                        {
                            drv = lvItem.Tag as DataRowView;
                            // A DBNull ID is passed to DeleteSteelImage as 0.
                            this.mlBOMDoorDetailImageID = drv["BOMDoorDetailImageID"] == DBNull.Value ? 0 : System.Convert.ToInt64(drv["BOMDoorDetailImageID"]);


                            DeleteSteelImage(this.mlBOMDoorDetailImageID);
                        }



                        // The list is reloaded once after all deletes. The deleted rows are then
                        // missing, so the earlier selection cannot be matched again.
                        PerformQuery(this.mlBOMDoorHeaderID);
                    }
                    else
                    {
                        WinFunction.ShowNormalMessage("请选择需要删除的图示！");
                    }
                    
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// 图示设置中选择的项目发生变化
        /// </summary>
        /// <param name="o"></param>
        private void mteelImageSetting_TSFlowMenuItemChanged(object o, IBLSteelImage.BLSelectionFlowMenuItemArgs e)
        {
            try
            {
                // Copies the event's SelectionItemID into a local; nothing else happens in this
                // handler.
                long lSelectionItemID = e.SelectionItemID;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 重载方法（射门id查询）
        /// </summary>
        /// <param name="lBOMDoorHeaderID"></param>
        public void PerformQuery(long lBOMDoorHeaderID)
        {
            // Rebuilds the list for lBOMDoorHeaderID and tries to reselect the row that was
            // selected before the rebuild.
            string strSteelImageLenName;
            long lSteelImageID;
            long lBOMDoorDetailImageID;
            string imgString;

            //图片索引
            int iImageIndex;

            lSteelImageID = 0;
            // The field must be set before GetBOMDoorDetailImage runs, because that query reads
            // BOMDoorHeaderID.
            this.mlBOMDoorHeaderID = lBOMDoorHeaderID;
            DataRowView drv;
            // The selection is read before the items are cleared. With nothing selected,
            // lSteelImageID stays 0, and any row whose ID is DBNull (also read as 0) becomes
            // selected.
            if (this.lvSteel.SelectedItems.Count > 0)
            {
                drv = this.lvSteel.SelectedItems[0].Tag as DataRowView;



                if (drv["BOMDoorDetailImageID"] != DBNull.Value)
                    lBOMDoorDetailImageID = System.Convert.ToInt64(drv["BOMDoorDetailImageID"]);
                else
                    lBOMDoorDetailImageID = 0;

                lSteelImageID = lBOMDoorDetailImageID;
            }

            this.lvSteel.View = View.LargeIcon;
            // The image list and the items are cleared together, so image indexes start again at 0
            // and match the new items.
            this.imageList1.Images.Clear();
            this.lvSteel.Items.Clear();

            this.lvSteel.SmallImageList = imageList1;
            this.lvSteel.LargeImageList = imageList1;
            // Counts only the rows that have an image. For rows A (image), B (none) and C (image),
            // A gets index 0, B gets none and C gets index 1.
            iImageIndex = 0;
            DataView dvSteel = this.GetBOMDoorDetailImage();

            long mlBOMDoorDetailImageIDMarked = 0;

            foreach (DataRowView drImageVersion in dvSteel)
            {
                ListViewItem lvitem;
                Image img = null;

                strSteelImageLenName = drImageVersion["ChildItemDesc"].ToString();

                if (drImageVersion["BOMDoorDetailImageID"] != DBNull.Value)
                {
                    mlBOMDoorDetailImageIDMarked =
                        System.Convert.ToInt64(drImageVersion["BOMDoorDetailImageID"]);
                }
                else
                {
                    mlBOMDoorDetailImageIDMarked = 0;
                }

                // For an ID of 0 or less this returns "" without calling the database, so rows
                // with no ID show as text only.
                imgString = GetSteelImageContent(mlBOMDoorDetailImageIDMarked);

                // Only non-empty content is turned into an image and added to imageList1; the item
                // then points at that image.
                if ("" != imgString)
                {
                    img = (Image)CommonFuntion.GetImageFromValue4DB(imgString);
                    lvitem = new ListViewItem(strSteelImageLenName);


                    this.imageList1.Images.Add(img);

                    lvitem.ImageIndex = iImageIndex;
                    iImageIndex++;
                }
                else
                {
                    lvitem = new ListViewItem(strSteelImageLenName);
                }


                // Keeps the source row on the item; the selection, delete and reselect code all
                // read the ID back from it.
                lvitem.Tag = drImageVersion;

                this.lvSteel.Items.Add(lvitem);

                // Reselects the item whose ID matches the one captured before the rebuild.
                if (lSteelImageID == mlBOMDoorDetailImageIDMarked)
                {
                    lvitem.Selected = true;

                }
            }
        }

        private DataView GetBOMDoorDetailImage()
        {
            DataView dv2;

            // The filter string is built from a long, so it contains only digits and an optional
            // minus sign.
            dv2 = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(254100,
                    "BOMDoorHeaderID=" + this.BOMDoorHeaderID.ToString());

            return dv2;

        }


        /// <summary>
        /// 获取列表框每个项具体的列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_CommonUse_Click(object sender, ZalveZa.UIControl.PromptReturnArgs e)
        {
        }

        /// <summary>
        /// 把图示内容转换为图片文件
        /// </summary>
        private void FillEditorImage()
        {
            String strSteelImageLenName;
            String strEditorType;
            DataTable dtImage;
            DataTable dtResult;

            // Loads the detail image row and its editor rows. The method returns early if there is
            // no detail row or the content does not turn into an image.
            dtImage = GetBOMDoorDetailImage(mlBOMDoorDetailImageID);
            dtResult = GetBOMDoorDetailImageEditor(mlBOMDoorDetailImageID);

            if (dtImage.Rows.Count <= 0)
                return;

            DataRow drImage = dtImage.Rows[0];
            mlSteelImageID = drImage["SteelImageID"] == DBNull.Value ? 0 : Convert.ToInt64(drImage["SteelImageID"]);

            //在默认图上面画图
            Image steelImage = this.ConvertStringToImage(this.GetSteelImageContent(this.mlBOMDoorDetailImageID));

            if (null == steelImage)
                return;

            // The base image is copied onto a new bitmap of the same size, and every editor row is
            // then drawn on top of it.
            Image image2 = steelImage;
            Bitmap bm = new Bitmap(image2.Width, image2.Height);
            Graphics g;
            g = Graphics.FromImage(bm);

            g.DrawImage(steelImage, 0, 0, image2.Width, image2.Height);

            foreach (DataRow drSteelImage in dtResult.Rows)
            {


                Rectangle rect;
                int x = 0, y = 0;
                int width = 0, height = 0;

                strSteelImageLenName = drSteelImage["DoorImageLenName"].ToString();

                // Any DBNull position or size column becomes 0, so a row with no geometry gets an
                // empty rectangle at the origin.
                if (drSteelImage["EditorX"] != DBNull.Value)
                    x = Convert.ToInt32(drSteelImage["EditorX"]);
                else
                    x = 0;

                if (drSteelImage["EditorY"] != DBNull.Value)
                    y = Convert.ToInt32(drSteelImage["EditorY"]);
                else
                    y = 0;

                if (drSteelImage["EditorHeight"] != DBNull.Value)
                    height = Convert.ToInt32(drSteelImage["EditorHeight"]);
                else
                    height = 0;

                if (drSteelImage["EditorWidth"] != DBNull.Value)
                    width = Convert.ToInt32(drSteelImage["EditorWidth"]);
                else
                    width = 0;

                strEditorType = drSteelImage["EditorType"].ToString();

                // TrimEnd with an empty character array trims trailing white space.
                String strSteelImageLenValue = (string)drSteelImage["DoorImageLenValue"].ToString().TrimEnd(new char[] { });

                decimal tmp;
                // Numeric values are rounded to a whole number. For example, "1200.00" becomes
                // "1200" and "850.7" becomes "851"; values that are not numbers stay as they are.
                if (decimal.TryParse(strSteelImageLenValue, out tmp))
                {
                    strSteelImageLenValue = tmp.ToString("0");
                }

                rect = new Rectangle(x, y, width, height);


                // An empty value falls back to the label name, so the rectangle still shows some
                // text.
                DrawImageByTyle(strSteelImageLenValue == "" ? strSteelImageLenName : strSteelImageLenValue, strEditorType, g, rect);

            }

        }

        private void SetSteelImageText(string strText)
        {
        }

        /// <summary>
        /// 根据图示ID获取门套图示
        /// </summary>
        /// <param name="lBOMDoorDetailImageID"></param>
        /// <returns></returns>
        private DataTable GetBOMDoorDetailImage(long lBOMDoorDetailImageID)
        {
            // Same view 254100 as the list query, filtered by detail image ID instead of header
            // ID.
            return PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(254100,
                "BOMDoorDetailImageID=" + lBOMDoorDetailImageID.ToString()).ToTable();
        }

        /// <summary>
        /// 根据图示ID获取图示的编辑项
        /// </summary>
        /// <param name="lBOMDoorDetailImageID"></param>
        /// <returns></returns>
        private DataTable GetBOMDoorDetailImageEditor(long lBOMDoorDetailImageID)
        {
            // View 254200 returns the editor rows (type, position and size) for one detail image.
            return PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(254200,
                "BOMDoorDetailImageID=" + lBOMDoorDetailImageID.ToString()).ToTable();
        }

        /// <summary>
        /// 根据默认图示ID获取图示明细
        /// </summary>
        /// <param name="lSteelImageID"></param>
        /// <returns></returns>
        private DataTable GetSteelImageDetail(long lSteelImageID)
        {
            // View 36300 filtered by SteelImageID.
            return PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(36300,
                "SteelImageID=" + lSteelImageID.ToString()).ToTable();
        }

        /// <summary>
        /// 获取默认图示内容
        /// </summary>
        /// <param name="lSteelImageID"></param>
        /// <returns></returns>
        private string GetDefaultSteelImageContent(long lSteelImageID)
        {
            // Passes its input as a one-row DataTable to stored procedure 1012203 and reads the
            // "@SteelImageContent" column of the first result row.
            DataTable dtSteelImage;
            DataRow draSteelImage;
            DataView dvResult = null;
            DataSet dsResult = null;

            // An ID of 0 or less returns "" before any call, like the empty-result cases below.
            if (lSteelImageID <= 0)
                return "";

            dtSteelImage = new DataTable();
            dtSteelImage.Columns.Add("SteelImageID", typeof(Int64));
            dtSteelImage.Columns.Add("SteelImageContent", typeof(string));
            draSteelImage = dtSteelImage.NewRow();
            draSteelImage["SteelImageID"] = lSteelImageID;
            dtSteelImage.Rows.Add(draSteelImage);
            dtSteelImage.AcceptChanges();

            PageCommonHelper.ClientExcuteSQL.ExecuteSP(1012203, dtSteelImage, ref dvResult, ref dsResult);

            // An empty DataSet or a table with no rows gives "" rather than an exception.
            if (dsResult.Tables.Count <= 0)
                return "";
            if (dsResult.Tables[0].Rows.Count <= 0)
                return "";

            return dsResult.Tables[0].Rows[0]["@SteelImageContent"].ToString();
        }

        /// <summary>
        /// 获取门套图示内容
        /// </summary>
        /// <param name="lBOMDoorDetailImageID"></param>
        /// <returns></returns>
        private string GetSteelImageContent(long lBOMDoorDetailImageID)
        {
            // Same pattern as GetDefaultSteelImageContent, but keyed by BOMDoorDetailImageID and
            // calling stored procedure 254103. PerformQuery calls it once for each list row.
            DataTable dtDetailImage;
            DataRow draDetailImage;
            DataView dvResult = null;
            DataSet dsResult = null;

            if (lBOMDoorDetailImageID <= 0)
                return "";

            dtDetailImage = new DataTable();
            dtDetailImage.Columns.Add("BOMDoorDetailImageID", typeof(Int64));
            dtDetailImage.Columns.Add("SteelImageContent", typeof(string));
            draDetailImage = dtDetailImage.NewRow();
            draDetailImage["BOMDoorDetailImageID"] = lBOMDoorDetailImageID;
            dtDetailImage.Rows.Add(draDetailImage);
            dtDetailImage.AcceptChanges();

            PageCommonHelper.ClientExcuteSQL.ExecuteSP(254103, dtDetailImage, ref dvResult, ref dsResult);

            if (dsResult.Tables.Count <= 0)
                return "";
            if (dsResult.Tables[0].Rows.Count <= 0)
                return "";

            return dsResult.Tables[0].Rows[0]["@SteelImageContent"].ToString();
        }

        /// <summary>
        /// 把图示字符串转换为图片
        /// </summary>
        /// <param name="strImgString"></param>
        /// <returns></returns>
        public Image ConvertStringToImage(string strImgString)
        {
            // TSSketch does the conversion: setting ImageValueDB and reading Image turns a stored
            // string into a picture.
            TSSketch sketch = new TSSketch();
            sketch.ImageValueDB = strImgString;
            return sketch.Image;
        }

        /// <summary>
        /// 把图片转换为图示字符串
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public string ConvertImageToString(Image img)
        {
            // The reverse of ConvertStringToImage: setting Image and reading ImageValueDB gives
            // the stored string.
            TSSketch sketch = new TSSketch();
            sketch.Image = img;
            return sketch.ImageValueDB;
        }

        /// <summary>
        /// 画出水平以及垂直方向的图示
        /// </summary>
        /// <param name="strSteelImageLenName"></param>
        /// <param name="strEditorType"></param>
        /// <param name="gp"></param>
        /// <param name="rect"></param>
        public void DrawImageByTyle(string strSteelImageLenName, string strEditorType,
            Graphics gp, Rectangle rect)
        {

            // Only "MenuLineNS" (vertical) and "MenuLineWE" (horizontal) draw anything; any other
            // editor type leaves the Graphics unchanged.
            if (strEditorType == "MenuLineNS")
                DrawArrorNSPoint(strSteelImageLenName, strEditorType, gp, rect);
            else if (strEditorType == "MenuLineWE")
                DrawArrorWEPoint(strSteelImageLenName, strEditorType, gp, rect);

        }

        /// <summary>
        /// 画出垂直箭头
        /// </summary>
        /// <param name="strSteelImageLenName"></param>
        /// <param name="strEditorType"></param>
        /// <param name="gp"></param>
        /// <param name="rect"></param>
        public void DrawArrorNSPoint(string strSteelImageLenName, string strEditorType,
            Graphics gp, Rectangle rect)
        {
            // Draws a vertical dimension mark: a short line at the top and bottom edges, an
            // arrowhead at each, a line from each arrowhead toward the middle, and the text
            // centred between them.
            String miSteelImageLenValue = strSteelImageLenName;

            SizeF strSize;
            SizeF textSize;
            int tan;
            int lineLength;
            PointF drawPoint;
            PointF point3;
            PointF textPoint;

            double v = 0;
            double v2 = 0;
            double v3 = 0;
            double v4 = 0;

            PointF[] pointArray;

            // The text is measured in the same 12-point font used to draw it, so the gap left for
            // it matches the drawn text.
            strSize = gp.MeasureString(miSteelImageLenValue, new Font("宋体", (float)12));
            textSize = new SizeF(strSize.Width, strSize.Height);

            //编辑编辑的尺寸的范围
            rect = new Rectangle(rect.X + 2, rect.Y + 2, rect.Width - 4, rect.Height - 4);
            // tan is the arrowhead length in pixels; tan / 2 is integer division, giving a
            // half-width of 3.
            tan = 6;
            // Each line is half the height left after the two arrowheads and the text. For
            // example, an inner height of 96 with text 18 high gives (96 - 12 - 18) / 2 = 33.
            lineLength = (rect.Height - 2 * tan - (int)textSize.Height) / 2;

            //下箭头
            drawPoint = new PointF((rect.X + rect.Width / 2),
                (rect.Y + rect.Height - tan));
            // point3 is the arrow tip on the bottom edge; drawPoint is the middle of the
            // arrowhead's base, 6 px above it.
            point3 = new PointF((rect.X + rect.Width / 2),
                (rect.Y + rect.Height));

            // When this test succeeds the method returns here, and nothing further is drawn,
            // including the text.
            if (Math.Abs(Math.Sqrt((drawPoint.X - point3.X)
                * (drawPoint.X - point3.X) + (drawPoint.Y - point3.Y)
                * (drawPoint.X - point3.Y))) == 0)
            {
                //与标准距离的误差为0的情形下，不进行绘图
                return;
            }

            v = drawPoint.X - tan / 2;
            v2 = drawPoint.Y;
            v3 = drawPoint.X + tan / 2;
            v4 = drawPoint.Y;

            // The triangle is the tip plus two base corners 3 px either side of drawPoint; it is
            // outlined and then filled black.
            pointArray =
                new PointF[]{
                            new PointF(
                                point3.X, point3.Y),
                            new PointF(
                                (float)v, (float)v2),
                            new PointF(
                                (float)v3, (float)v4)};

            gp.DrawPolygon(Pens.Black, pointArray);

            gp.FillPolygon(new SolidBrush(System.Drawing.Color.Black),
                pointArray);

            //绘制上下的电线
            gp.DrawLine(Pens.Black, new Point((rect.X + rect.Width / 2),
                (rect.Y + tan)),
                new Point((rect.X + rect.Width / 2),
                (rect.Y + tan + lineLength)));

            gp.DrawLine(Pens.Black, new Point((rect.X + rect.Width / 2),
                (rect.Y + rect.Height - tan)),
                new Point((rect.X + rect.Width / 2),
                (rect.Y + rect.Height - tan - lineLength)));

            //绘制上下的边线
            gp.DrawLine(Pens.Black, new Point(rect.X, rect.Y),
                new Point(rect.X + rect.Width, rect.Y));

            gp.DrawLine(Pens.Black, new Point(rect.X, rect.Y + rect.Height),
                new Point(rect.X + rect.Width, rect.Y + rect.Height));

            //上箭头
            drawPoint = new PointF((rect.X + rect.Width / 2),
                (rect.Y + tan));
            // The top arrowhead is the same shape mirrored: tip on the top edge, base 6 px below
            // it.
            point3 = new PointF((rect.X + rect.Width / 2),
                rect.Y);

            if (Math.Abs(Math.Sqrt((drawPoint.X - point3.X)
                * (drawPoint.X - point3.X) + (drawPoint.Y - point3.Y)
                * (drawPoint.X - point3.Y))) == 0)
            {
                //与标准距离的误差为0的情形下，不进行绘图
                return;
            }

            v = drawPoint.X - tan / 2;
            v2 = drawPoint.Y;
            v3 = drawPoint.X + tan / 2;
            v4 = drawPoint.Y;

            pointArray =
                new PointF[]{
                            new PointF(
                                point3.X, point3.Y),
                            new PointF(
                                (float)v, (float)v2),
                            new PointF(
                                (float)v3, (float)v4)};

            gp.DrawPolygon(Pens.Black, pointArray);

            gp.FillPolygon(new SolidBrush(System.Drawing.Color.Black),
                pointArray);

            //画图示文字       
            textPoint = new PointF(
                rect.X + (rect.Width - textSize.Width) / 2f,
                rect.Y + (rect.Height - textSize.Height) / 2f);

            gp.DrawString(miSteelImageLenValue, new Font("宋体", (float)12), Brushes.Black, textPoint);

        }
        /// <summary>
        /// 画出水平箭头
        /// </summary>
        /// <param name="strSteelImageLenName"></param>
        /// <param name="strEditorType"></param>
        /// <param name="gp"></param>
        /// <param name="rect"></param>
        public void DrawArrorWEPoint(string strSteelImageLenName, string strEditorType,
            Graphics gp, Rectangle rect)
        {
            // Draws a horizontal dimension mark: short lines on the left and right edges, an
            // arrowhead pointing at each, a line from each arrowhead inward, and the text placed
            // after the left line.
            String miSteelImageLenValue = strSteelImageLenName;

            SizeF strSize;
            SizeF textSize;
            int tan;
            int ratio;
            int lineLength;
            PointF drawPoint;
            PointF point3;
            PointF textPoint;
            double distance;

            double v = 0;
            double v2 = 0;
            double v3 = 0;
            double v4 = 0;

            PointF[] pointArray;

            strSize = gp.MeasureString(miSteelImageLenValue, new Font("宋体", (float)12));
            textSize = new SizeF(strSize.Width, strSize.Height);

            //编辑编辑的尺寸的范围
            rect = new Rectangle(rect.X + 2, rect.Y + 2, rect.Width - 4, rect.Height - 4);
            tan = 6;
            ratio = 2;
            // For example, an inner width of 196 with text 40 wide gives (196 - 12 - 40) / 2 = 72
            // px per line.
            lineLength = (rect.Width - 2 * tan - (int)textSize.Width) / 2;

            //右箭头
            drawPoint = new PointF((rect.X + rect.Width - tan),
                (rect.Y + rect.Height / 2));
            // For this horizontal arrow the Y offset is 0, so distance works out to tan = 6.
            point3 = new PointF((rect.X + rect.Width),
                (rect.Y + rect.Height / 2));

            //距离
            distance = Math.Abs(Math.Sqrt((drawPoint.X - point3.X)
                * (drawPoint.X - point3.X) + (drawPoint.Y - point3.Y)
                * (drawPoint.X - point3.Y)));

            if (distance == 0)
            {
                //与标准距离的误差为0的情形下，不进行绘图
                return;
            }

            // These four values are the arrowhead's base corners: tan back from the tip along the
            // line, and tan / ratio to each side. For the right arrow (offset -6, 0) this gives
            // (tip.X - 6, tip.Y + 3) and (tip.X - 6, tip.Y - 3).
            v = point3.X + tan * ((drawPoint.X - point3.X)
                + (drawPoint.Y - point3.Y) / ratio) / distance;

            v2 = point3.Y + tan * ((drawPoint.Y - point3.Y)
                - (drawPoint.X - point3.X) / ratio) / distance;

            v3 = point3.X + tan * ((drawPoint.X - point3.X)
                - (drawPoint.Y - point3.Y) / ratio) / distance;

            v4 = point3.Y + tan * ((drawPoint.Y - point3.Y)
                + (drawPoint.X - point3.X) / ratio) / distance;

            pointArray =
                new PointF[]{
                            new PointF(
                                point3.X, point3.Y),
                            new PointF(
                                (float)v, (float)v2),
                            new PointF(
                                (float)v3, (float)v4)};

            gp.DrawPolygon(Pens.Black, pointArray);

            gp.FillPolygon(new SolidBrush(System.Drawing.Color.Black),
                pointArray);

            //绘制右边的电线
            gp.DrawLine(Pens.Black, new Point((rect.X + rect.Width - tan - lineLength),
                (rect.Y + rect.Height / 2)),
                new Point((rect.X + rect.Width - tan),
                (rect.Y + rect.Height / 2)));

            gp.DrawLine(Pens.Black, new Point(rect.X + rect.Width, rect.Y),
                new Point(rect.X + rect.Width, rect.Y + rect.Height));

            //左箭头
            drawPoint = new PointF((rect.X + tan),
                (rect.Y + rect.Height / 2));
            point3 = new PointF(rect.X,
                (rect.Y + rect.Height / 2));

            distance = Math.Abs(Math.Sqrt((drawPoint.X - point3.X)
                * (drawPoint.X - point3.X) + (drawPoint.Y - point3.Y)
                * (drawPoint.X - point3.Y)));

            if (distance == 0)
            {
                //与标准距离的误差为0的情形下，不进行绘图
                return;
            }

            // For the left arrow the offset is (+6, 0), so the corners are (tip.X + 6, tip.Y - 3)
            // and (tip.X + 6, tip.Y + 3).
            v = point3.X + tan * ((drawPoint.X - point3.X)
                + (drawPoint.Y - point3.Y) / ratio) / distance;

            v2 = point3.Y + tan * ((drawPoint.Y - point3.Y)
                - (drawPoint.X - point3.X) / ratio) / distance;

            v3 = point3.X + tan * ((drawPoint.X - point3.X)
                - (drawPoint.Y - point3.Y) / ratio) / distance;

            v4 = point3.Y + tan * ((drawPoint.Y - point3.Y)
                + (drawPoint.X - point3.X) / ratio) / distance;

            pointArray =
                new PointF[]{
                            new PointF(
                                point3.X, point3.Y),
                            new PointF(
                                (float)v, (float)v2),
                            new PointF(
                                (float)v3, (float)v4)};

            gp.DrawPolygon(Pens.Black, pointArray);

            gp.FillPolygon(new SolidBrush(System.Drawing.Color.Black),
                pointArray);

            //绘制左边的电线
            gp.DrawLine(Pens.Black, new Point(rect.X + tan, (rect.Y + rect.Height / 2)),
                new Point(rect.X + tan + lineLength, (rect.Y + rect.Height / 2)));

            gp.DrawLine(Pens.Black, new Point(rect.X, rect.Y),
                new Point(rect.X, rect.Y + rect.Height));

            //画图示文字       
            textPoint = new PointF(
                (float)(rect.X + tan + lineLength + 5),
                rect.Y + (rect.Height - textSize.Height) / 2f);

            gp.DrawString(miSteelImageLenValue, new Font("宋体", (float)12), Brushes.Black, textPoint);

        }

        #endregion

        #region 以下为公式编辑器代码

        public void SaveSteelFormula()
        {

        }

        public void InsertBOMDoorDetailImage()
        {
        }

        private void DeleteSteelImageValue()
        {
        }

        /// <summary>
        /// 删除门套图示
        /// </summary>
        /// <param name="mlBOMDoorDetailImageID"></param>
        public void DeleteSteelImage(Int64 mlBOMDoorDetailImageID)
        {
            // The parameter shares its name with the field and hides it, so this method does not
            // change the field. It sends a one-row table to stored procedure 254102.
            DataTable dtSteelImage = new DataTable();
            DataRow draSteelImage;
            DataView dvResult = null;
            DataSet dsResult = null;

            dtSteelImage.Columns.Add("BOMDoorDetailImageID", typeof(Int64));
            draSteelImage = (DataRow)dtSteelImage.NewRow();
            draSteelImage["BOMDoorDetailImageID"] = mlBOMDoorDetailImageID;
            dtSteelImage.Rows.Add(draSteelImage);
            dtSteelImage.AcceptChanges();

            PageCommonHelper.ClientExcuteSQL.ExecuteSP(254102, dtSteelImage, ref dvResult, ref dsResult);
        }

        /// <summary>
        /// 点击图片编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditSteelImageViaLinkClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens a container around the shared editor and subscribes to TSClosed before
                // showing it, so the close event is always caught.
                BLSteelImageContainer steelImageContainer = new BLSteelImageContainer(this.mteelImageSetting);
                steelImageContainer.TSClosed += new EventHandler(this.steelImageContainer_TSClosed);
                steelImageContainer.Show();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 编辑完好之后重新刷新分组栏位
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void steelImageContainer_TSClosed(object o, EventArgs e)
        {
            try
            {
                // A control has only one parent, so Controls.Add moves the editor back into
                // gbSteelConfig from wherever it was hosted.
                this.gbSteelConfig.Controls.Add(this.mteelImageSetting);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }


        /// <summary>
        /// 审核后编辑框是否可用，默认为false
        /// </summary>
        public bool IsApproved
        {
            get
            {
                return this.mIsApproved;
            }
            // Setting it also turns the add and delete buttons on or off and passes the flag to
            // the editor, keeping all three in step.
            set
            {
                this.mIsApproved = value;
                this.btnAddSteel.Enabled = !this.mIsApproved;
                this.btnDelete.Enabled = !this.mIsApproved;
                this.mteelImageSetting.IsApproved = this.mIsApproved;
            }
        }
        /// <summary>
        /// Disposes the components container, which owns imageList1, then lets the base class
        /// dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: gbSteelList is docked left with the button panel on top and the list
        /// filling the rest, then a splitter, and gbSteelConfig fills what remains. The
        /// Controls.Add order sets the docking order, so the fill control is added first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lvSteel = new System.Windows.Forms.ListView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.gbSteelConfig = new System.Windows.Forms.GroupBox();
            this.lblMaxSize = new System.Windows.Forms.LinkLabel();
            this.gbSteelList = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAddSteel = new System.Windows.Forms.Button();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.gbSteelConfig.SuspendLayout();
            this.gbSteelList.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvSteel
            // 
            this.lvSteel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvSteel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvSteel.HideSelection = false;
            this.lvSteel.Location = new System.Drawing.Point(3, 52);
            this.lvSteel.Name = "lvSteel";
            this.lvSteel.Size = new System.Drawing.Size(194, 378);
            this.lvSteel.TabIndex = 3;
            this.lvSteel.UseCompatibleStateImageBehavior = false;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(150, 150);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // gbSteelConfig
            // 
            this.gbSteelConfig.Controls.Add(this.lblMaxSize);
            this.gbSteelConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSteelConfig.Location = new System.Drawing.Point(203, 0);
            this.gbSteelConfig.Name = "gbSteelConfig";
            this.gbSteelConfig.Size = new System.Drawing.Size(577, 433);
            this.gbSteelConfig.TabIndex = 5;
            this.gbSteelConfig.TabStop = false;
            this.gbSteelConfig.Text = "";
            // 
            // lblMaxSize
            // 
            this.lblMaxSize.AutoSize = true;
            this.lblMaxSize.Location = new System.Drawing.Point(66, 0);
            this.lblMaxSize.Name = "lblMaxSize";
            this.lblMaxSize.Size = new System.Drawing.Size(41, 12);
            this.lblMaxSize.TabIndex = 0;
            this.lblMaxSize.TabStop = true;
            this.lblMaxSize.Text = "";
            this.lblMaxSize.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EditSteelImageViaLinkClick);
            // 
            // gbSteelList
            // 
            this.gbSteelList.Controls.Add(this.lvSteel);
            this.gbSteelList.Controls.Add(this.panel1);
            this.gbSteelList.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbSteelList.Location = new System.Drawing.Point(0, 0);
            this.gbSteelList.Name = "gbSteelList";
            this.gbSteelList.Size = new System.Drawing.Size(200, 433);
            this.gbSteelList.TabIndex = 6;
            this.gbSteelList.TabStop = false;
            this.gbSteelList.Text = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.btnAddSteel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 17);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(194, 35);
            this.panel1.TabIndex = 4;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(105, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(86, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAddSteel
            // 
            this.btnAddSteel.Location = new System.Drawing.Point(3, 3);
            this.btnAddSteel.Name = "btnAddSteel";
            this.btnAddSteel.Size = new System.Drawing.Size(81, 23);
            this.btnAddSteel.TabIndex = 0;
            this.btnAddSteel.Text = "";
            this.btnAddSteel.UseVisualStyleBackColor = true;
            this.btnAddSteel.Click += new System.EventHandler(this.btnAddSteel_Click);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(200, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 433);
            this.splitter1.TabIndex = 7;
            this.splitter1.TabStop = false;
            // 
            // BOMSteelImageList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbSteelConfig);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.gbSteelList);
            this.Name = "BOMSteelImageList";
            this.Size = new System.Drawing.Size(780, 433);
            this.gbSteelConfig.ResumeLayout(false);
            this.gbSteelConfig.PerformLayout();
            this.gbSteelList.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


    }
}
