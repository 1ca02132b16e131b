/*
 * Shows the steel images recorded for one BOM door header in a list, next to an embedded
 * BLSteelImageSetting editor that edits the selected image. PerformQuery loads the header's
 * detail-image rows, fetches each row's stored image content through a stored procedure, and fills
 * the ListView and its ImageList in step. Selecting an item passes its BOMDoorDetailImageID to the
 * editor, and PerformSave asks the editor to save only once such an ID has been set. The add and
 * delete buttons check an operation code, act through a dialog or a stored procedure, and then
 * reload the list, while the IsApproved setter turns those buttons on or off and passes the flag
 * to the editor. Drawing helpers overlay dimension arrows and labels inside rectangles on a
 * Graphics surface.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BLSteel;
using ZalveZa.Helper;
using ZalveZa.UIBase_Perm;
using ZalveZa.PageCommon;
using ZalveZa.IUI;
using ZalveZa.UIControl;
using ZalveZa.StyleResource;
using ZalveZa.BaseType;
using ZalveZa.SM;
using ZalveZa.Adapter;


namespace ZalveZa.SM.SteelImage
{
    /// <summary>
    /// A user control split into a list pane on the left and a configuration pane holding the
    /// BLSteelImageSetting editor, joined by a splitter.
    /// </summary>
    public class BOMSteelImageList : UserControl
    {
        private BLSteelImageSetting _BLSteelImageSetting;
        /// <summary>
        /// Header whose images are listed. It is the filter of ExecuteViewQuery and is overwritten
        /// by every PerformQuery(long) call.
        /// </summary>
        private long _lBOMDoorHeaderID;
        private AdapterResultGrid mResultAdapter;
        /// <summary>
        /// Set only by DrawImageForSteelFommula, from the SteelImageID column of the first detail
        /// row, or 0 when that column is DBNull.
        /// </summary>
        private long _lSteelImageID = 0;
        /// <summary>
        /// ID of the detail image the editor is working on, where 0 means none. Selection sets it,
        /// PerformSave and PerformQuery() test it for &gt; 0, and the delete loop leaves it holding
        /// the last ID it deleted.
        /// </summary>
        private long _lBOMDoorDetailImageID = 0;
        /// <summary>
        /// Mirrors the IsApproved property. It is also tested in the selection and delete handlers,
        /// where both branches read the item's Tag the same way.
        /// </summary>
        private bool _IsApproved = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView lvSteel;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.GroupBox gbSteelConfig;
        private System.Windows.Forms.GroupBox gbSteelList;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAddSteel;
        private System.Windows.Forms.LinkLabel lblMaxSize;

        public long BOMDoorHeaderID
        {
            get { return _lBOMDoorHeaderID; }
            set { _lBOMDoorHeaderID = value; }
        }

        /// <summary>
        /// Read straight from the embedded editor, so it reports that editor's own change tracking.
        /// </summary>
        public bool IsFormulaChanged
        {
            get { return _BLSteelImageSetting.IsFormulaChanged; }
        }

        /// <summary>
        /// InitializeComponent must run first, because the editor is added to gbSteelConfig, which
        /// it creates. BringToFront puts the docked editor at the front of gbSteelConfig's z-order,
        /// ahead of lblMaxSize.
        /// </summary>
        public BOMSteelImageList()
        {
            AccessApprove.GetInstance().UpdatePage();

            this.InitializeComponent();
            this._BLSteelImageSetting = new BLSteelImageSetting();
            this._BLSteelImageSetting.Dock = DockStyle.Fill;
            this.gbSteelConfig.Controls.Add(this._BLSteelImageSetting);
            this._BLSteelImageSetting.BringToFront();
            this._BLSteelImageSetting.TSFlowMenuItemChanged += new ZalveZa.BLSteel.IBLSteelImage.TSFlowMenuItemChangedHandler(BLSteelImageSetting1_TSFlowMenuItemChanged);

            // LargeIcon view shows the 150×150 images from imageList1, and PerformQuery sets the
            // same view again on each reload.
            this.lvSteel.View = View.LargeIcon;
            this.lvSteel.DoubleClick += new EventHandler(lvSteel_DoubleClick);
            this.lvSteel.SelectedIndexChanged += new EventHandler(lvSteel_SelectedIndexChanged);
        }

        #region 保存，查询
        /// <summary>
        /// Does nothing until an item has been selected or a query has left a positive detail-image
        /// ID, so the editor is never asked to save with no image loaded.
        /// </summary>
        public void PerformSave()
        {
            if (_lBOMDoorDetailImageID > 0)
            {
                this._BLSteelImageSetting.PerformSteelImageSave();
            }
        }

        /// <summary>
        /// Reloads with the stored header and then hands the current detail-image ID back to the
        /// editor, so the editor follows the list after a refresh. With an ID of 0 the editor is
        /// left as it was.
        /// </summary>
        public void PerformQuery()
        {
            this.PerformQuery(this._lBOMDoorHeaderID);
            if ((this._lBOMDoorDetailImageID > 0))
            {
                this._BLSteelImageSetting.BOMDoorDetailImageID = this._lBOMDoorDetailImageID;
            }
        }
        #endregion
        #region Events

        private void tsiSelectSteel_Click(object sender, EventArgs e)
        {

           
        }

        private void lvSteel_DoubleClick(object sender, EventArgs e)
        {

        }

        private void tsiAddSteel_Click(object sender, EventArgs e)
        {
            // The permission check, the modal EditSteelImage dialog (header ID and 0) and the
            // reload run in order, so the list is reloaded only after the dialog returns. Any
            // exception from these steps goes to WinFunction.DealWithError and skips the steps
            // after it.
            try
            {
                PerformVerifyPermission.VerifyPermissionByOptCode("App_PictureDefine_AddSteelImage");
                RequestPage.ShowDialogPage(new EditSteelImage(this._lBOMDoorHeaderID, 0));
                PerformQuery(this._lBOMDoorHeaderID);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Only the first selected item counts. Its Tag is the DataRowView that PerformQuery
        /// attached, and when the selection becomes empty nothing runs, so the previous ID stays in
        /// place.
        /// </summary>
        void lvSteel_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                if (this.lvSteel.SelectedItems.Count > 0)
                {
                    DataRowView drv;
                    if (this._IsApproved)
                    {
                        drv = this.lvSteel.SelectedItems[0].Tag as DataRowView;
                    }
                    else
                    {
                        drv = this.lvSteel.SelectedItems[0].Tag as DataRowView;
                    }
                    

                    // A DBNull ID becomes 0, and PerformSave then treats it as nothing to save.
                    this._lBOMDoorDetailImageID = drv["BOMDoorDetailImageID"] == DBNull.Value ? 0 : Convert.ToInt64(drv["BOMDoorDetailImageID"]);
                    // The editor is reset with InitSteelImageDetail before it receives the new ID,
                    // so details from the previous image are cleared before the next one loads.
                    this._BLSteelImageSetting.InitSteelImageDetail();

                    this._BLSteelImageSetting.BOMDoorDetailImageID = this._lBOMDoorDetailImageID;
                } 
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            

        }

        /// <summary>
        /// 删除已选中的图示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsiDelete_Click(object sender, EventArgs e)
        {
            DataRowView drv;
            try
            {
                // Order is permission check, then confirmation, then the selection test, so a user
                // with nothing selected confirms first and only then sees the 'select an image'
                // message.
                PerformVerifyPermission.VerifyPermissionByOptCode("App_PictureDefine_DeleteImage");
                if (WinFunction.ShowConfirmMessage("是否确认删除选中图示？") == DialogResult.Yes)
                {
                    if (this.lvSteel.SelectedItems.Count > 0)
                    {
                        // Every selected item is deleted with its own stored-procedure call. If
                        // one call throws, the remaining items are skipped and the list is not
                        // reloaded.
                        foreach (ListViewItem lvi in this.lvSteel.SelectedItems)
                        {
                            if (this._IsApproved)
                            {
                                drv = lvi.Tag as DataRowView;
                            }
                            else
                            {
                                drv = lvi.Tag as DataRowView;
                            }
                            

                            this._lBOMDoorDetailImageID = drv["BOMDoorDetailImageID"] == DBNull.Value ? 0 : Convert.ToInt64(drv["BOMDoorDetailImageID"]);
                            this.DeleteSteelImage(this._lBOMDoorDetailImageID);
                        }
                        // A single reload after the loop rebuilds the list from the database,
                        // which removes the deleted items.
                        PerformQuery(this._lBOMDoorHeaderID);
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
        
        private void BLSteelImageSetting1_TSFlowMenuItemChanged(object sender, IBLSteelImage.BLSelectionFlowMenuItemArgs e)
        {
            try
            {
                long lSelectionItemID = e.SelectionItemID;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #region PerformQuery

        /// <summary>
        /// Builds the list for lBOMDoorHeaderID and keeps the previous selection. Before the list
        /// is cleared it remembers the first selected item's detail-image ID, and after rebuilding
        /// it reselects any row with that same ID.
        /// </summary>
        public void PerformQuery(long lBOMDoorHeaderID)
        {
            // With nothing selected the remembered ID stays 0, and that also matches any row whose
            // ID is DBNull, because the loop maps DBNull to 0 too.
            long lBOMDoorDetailImageID = 0;
            if (this.lvSteel.SelectedItems.Count > 0)
            {
                DataRowView drvSelected = this.lvSteel.SelectedItems[0].Tag as DataRowView;
                lBOMDoorDetailImageID = drvSelected["BOMDoorDetailImageID"] == DBNull.Value ? 0 : Convert.ToInt64(drvSelected["BOMDoorDetailImageID"]);
            }

            this.lvSteel.View = View.LargeIcon;
            // The header must be stored before ExecuteViewQuery, which builds its filter from the
            // BOMDoorHeaderID property and not from the parameter.
            _lBOMDoorHeaderID = lBOMDoorHeaderID;
            //根据BOMDoorHeaderID查询图示
            DataView dvBOMDoorDetailImage = this.ExecuteViewQuery();

            // Items and images are cleared together so that image indexes start again at 0 and
            // match the positions in imageList1.
            this.lvSteel.Items.Clear();
            this.imageList1.Images.Clear();
            // i is the index of the next image in imageList1. It goes up only for rows that
            // actually received an image.
            int i = 0;
            this.lvSteel.SmallImageList = imageList1;
            this.lvSteel.LargeImageList = imageList1;

            String strSteelImageContent;
            foreach (DataRowView drvBOMDoorDetailImage in dvBOMDoorDetailImage)
            {
                string strChildItemDesc = drvBOMDoorDetailImage["ChildItemDesc"].ToString();
                long lDetailImageID = drvBOMDoorDetailImage["BOMDoorDetailImageID"] == DBNull.Value ? 0 : Convert.ToInt64(drvBOMDoorDetailImage["BOMDoorDetailImageID"]);
                // One stored-procedure round trip is made per row to fetch that row's image
                // content.
                strSteelImageContent = this.ExecuteQuerySteelFormula(lDetailImageID);

                Image imgSteelImage = null;
                ListViewItem lvi;
                // An empty string means no content, either because the ID is not positive or
                // because the procedure returned no row. Such items are added as text only, with
                // no ImageIndex. Example: rows A (image), B (none), C (image) give A index 0, B no
                // image, C index 1.
                if (strSteelImageContent != "")
                {
                    imgSteelImage = (Image)CommonFuntion.GetImageFromValue4DB(strSteelImageContent);
                    this.imageList1.Images.Add(imgSteelImage);

                    lvi = new ListViewItem(strChildItemDesc);
                    lvi.Tag = drvBOMDoorDetailImage;
                    lvi.ImageIndex = i;

                    this.lvSteel.Items.Add(lvi);
                    i = i + 1;
                }
                else
                {
                    lvi = new ListViewItem(strChildItemDesc);
                    lvi.Tag = drvBOMDoorDetailImage;

                    this.lvSteel.Items.Add(lvi);
                }

                // Setting Selected restores the selection that was remembered before the list was
                // cleared.
                if (lBOMDoorDetailImageID == lDetailImageID)
                {
                    lvi.Selected = true;
                }
            }
        }

        private DataView ExecuteViewQuery()
        {
            // The filter is a plain string built from the numeric header ID, for example
            // "BOMDoorHeaderID=15".
            return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(254100, "BOMDoorHeaderID=" + this.BOMDoorHeaderID.ToString());
        }
        #endregion

        private void BLSteelImageSetting1_Load(object sender, PromptReturnArgs e)
        {

        }


        #region DrawBmp

        /// <summary>
        /// Composes an annotated picture for the current detail image. It loads the detail row and
        /// its point rows, stops if there is no detail row or the image cannot be decoded, copies
        /// the image onto a same-size bitmap, and then draws one dimension mark per point row
        /// inside that row's editor rectangle.
        /// </summary>
        private void DrawImageForSteelFommula()
        {
            DataTable dtDoorDetailValue = this.ExecuteQueryBOMDoorDetailImage(this._lBOMDoorDetailImageID);
            DataTable dtSteelFormulaPoint = this.ExecuteQuerySteelFormualPoint(this._lBOMDoorDetailImageID);

            if (dtDoorDetailValue.Rows.Count <= 0) return;

            this._lSteelImageID = dtDoorDetailValue.Rows[0]["SteelImageID"] == DBNull.Value ? 0 : Convert.ToInt64(dtDoorDetailValue.Rows[0]["SteelImageID"]);

            Image imgSteelImage = ConvertStringToImage(ExecuteQuerySteelFormula(this._lBOMDoorDetailImageID));

            if (imgSteelImage == null) return;

            Bitmap b = new Bitmap(imgSteelImage.Width, imgSteelImage.Height);
            Graphics gp = Graphics.FromImage(b);
            gp.DrawImage(imgSteelImage, 0, 0, imgSteelImage.Width, imgSteelImage.Height);

            foreach (DataRow dr in dtSteelFormulaPoint.Rows)
            {
                int orignalW = 0;
                decimal nLenNum;
                string strEditorType;

                string strSteelImageLenName = dr["DoorImageLenName"].ToString();
                string strSteelImageLenValue = dr["DoorImageLenValue"].ToString().TrimEnd();

                // Numeric values are shown without decimals, so "1200.00" becomes "1200". Text
                // that does not parse is kept as trimmed.
                if (decimal.TryParse(strSteelImageLenValue, out nLenNum))
                {
                    strSteelImageLenValue = nLenNum.ToString("0");
                }

                Rectangle m_rect = new Rectangle();

                // A DBNull in any of the four editor columns becomes 0, which gives a zero-sized
                // or origin-anchored rectangle.
                int iH = dr["EditorHeight"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EditorHeight"]);

                int iW = dr["EditorWidth"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EditorWidth"]);

                int iX = dr["EditorX"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EditorX"]);
                int iY = dr["EditorY"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EditorY"]);

                m_rect = new Rectangle(iX, iY, iW, iH);


                strEditorType = dr["EditorType"].ToString();
                // The label is the value when one is present and falls back to the length name
                // when the value is empty.
                this.DrawImageByTyle((string.IsNullOrEmpty(strSteelImageLenValue) ? strSteelImageLenName : strSteelImageLenValue), strEditorType, gp, m_rect);

            }
        }

        private void SetSteelFormulaText(string strText)
        {

        }

        private DataTable ExecuteQueryBOMDoorDetailImage(long lBOMDoorDetailImageID)
        {
            // Uses the same view query as ExecuteViewQuery but filters on one detail-image ID, so
            // it yields at most the rows for that image.
            return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(254100, "BOMDoorDetailImageID=" + lBOMDoorDetailImageID.ToString()).ToTable();
        }

        private DataTable ExecuteQuerySteelFormualPoint(long lBOMDoorDetailImageID)
        {
            return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(254200, "BOMDoorDetailImageID=" + lBOMDoorDetailImageID.ToString()).ToTable();
        }

        private DataTable ExecuteQuerySteelImage(long lSteelImageID)
        {
            return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(36300, "SteelImageID=" + lSteelImageID.ToString()).ToTable();
        }

        //根据SteelImageID查询图示内容
        private string ExecuteQuerySteelImageContent(long lSteelImageID)
        {
            // Builds a one-row input table holding the ID and an empty content column, passes it
            // to the stored procedure, and reads "@SteelImageContent" from the first row of the
            // first returned table. Returns "" for a non-positive ID or when no row comes back.
            if (lSteelImageID > 0)
            {
                DataTable dtSteelImage = new DataTable();
                dtSteelImage.Columns.Add("SteelImageID", typeof(long));
                dtSteelImage.Columns.Add("SteelImageContent", typeof(string));
                DataRow drSteelImage = dtSteelImage.NewRow();
                drSteelImage["SteelImageID"] = lSteelImageID;
                dtSteelImage.Rows.Add(drSteelImage);
                dtSteelImage.AcceptChanges();

                DataView dvTmp = null;
                DataSet dsTmp = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1012203, dtSteelImage, ref dvTmp, ref dsTmp);

                if (dsTmp.Tables.Count > 0 && dsTmp.Tables[0].Rows.Count > 0)
                {
                    return dsTmp.Tables[0].Rows[0]["@SteelImageContent"].ToString();
                }
            }
            return "";
        }

        //根据BOMDoorDetailImageID查询图示内容
        private string ExecuteQuerySteelFormula(long lBOMDoorDetailImageID)
        {
            // Same pattern as ExecuteQuerySteelImageContent but keyed by BOMDoorDetailImageID.
            // PerformQuery uses its result, and an empty string there means the item gets no
            // picture.
            if (lBOMDoorDetailImageID > 0)
            {
                DataTable dtDetailImage = new DataTable();
                dtDetailImage.Columns.Add("BOMDoorDetailImageID", typeof(long));
                dtDetailImage.Columns.Add("SteelImageContent", typeof(string));
                DataRow drDetailImage = dtDetailImage.NewRow();
                drDetailImage["BOMDoorDetailImageID"] = lBOMDoorDetailImageID;
                dtDetailImage.Rows.Add(drDetailImage);
                dtDetailImage.AcceptChanges();

                DataView dvTmp = null;
                DataSet dsTmp = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(254103, dtDetailImage, ref dvTmp, ref dsTmp);

                if (dsTmp.Tables.Count > 0 && dsTmp.Tables[0].Rows.Count > 0)
                {
                    return dsTmp.Tables[0].Rows[0]["@SteelImageContent"].ToString();
                }
            }
            return "";
        }

        /// <summary>
        /// Decodes by assigning the stored string to TSSketch.ImageValueDB and reading Image back.
        /// ConvertImageToString does the reverse through the same two properties.
        /// </summary>
        public Image ConvertStringToImage(string strImgString)
        {
            TSSketch sketch = new TSSketch();
            sketch.ImageValueDB = strImgString;
            return sketch.Image;
        }

        public string ConvertImageToString(Image img)
        {
            TSSketch sketch = new TSSketch();
            sketch.Image = img;
            return sketch.ImageValueDB;
        }

        //绘画标有LENName的图示
        public void DrawImageByTyle(string strSteelImageLenName, string strEditorType, Graphics gp, Rectangle rect)
        {

            // Only "MenuLineNS" (vertical) and "MenuLineWE" (horizontal) draw anything, and any
            // other editor type leaves the surface untouched.
            if (strEditorType == "MenuLineNS")
            {
                DrawArrorNSPoint(strSteelImageLenName, strEditorType, gp, rect);
            }
            else if (strEditorType == "MenuLineWE")
            {
                DrawArrorWEPoint(strSteelImageLenName, strEditorType, gp, rect);
            }
        }

        //横向绘画标有LENName的图示
        public void DrawArrorWEPoint(string strSteelImageLenName, string strEditorType, Graphics gp, Rectangle rect)
        {
            string strShowValue;
            strShowValue = strSteelImageLenName;

            SizeF szCW;
            Font fontShow = new Font("宋体", 12);
            szCW = gp.MeasureString(strShowValue, fontShow);

            // The rectangle shrinks by 2 px on every side, so (10,20,100,30) becomes
            // (12,22,96,26).
            rect = new Rectangle(rect.X + 2, rect.Y + 2, rect.Width - 4, rect.Height - 4);

            int iAW = 6;//箭头的尺寸
            int iBY = 2;
            // iDisX is the length of each shaft, chosen so that two arrowheads, two shafts and the
            // text fill the width. Example: width 96 and text width 40 give (96 − 12 − 40) / 2 =
            // 22.
            int iDisX = (rect.Width - 2 * iAW - (int)szCW.Width) / 2;

            double dL;
            double dNX, dNY, dMX, dMY;

            PointF ptfStart;
            PointF ptfEnd;
            PointF[] pts;

            //右侧箭头
            ptfEnd = new PointF(rect.X + rect.Width - iAW, rect.Y + rect.Height / 2);
            ptfStart = new PointF(rect.X + rect.Width, rect.Y + rect.Height / 2);

            // dL is the distance from arrow tip to arrow base, which is iAW. The guard stops
            // before the division by dL if the two points coincide.
            dL = Math.Abs(Math.Sqrt((ptfEnd.X - ptfStart.X) * (ptfEnd.X - ptfStart.X) + (ptfEnd.Y - ptfStart.Y) * (ptfEnd.Y - ptfStart.Y)));
            if (dL == 0.0d) return;

            // The arrowhead corners are the base pushed sideways by half the direction vector (iBY
            // = 2). For the right arrow the vector is (−6, 0), which gives corners (tipX − 6, tipY
            // + 3) and (tipX − 6, tipY − 3), a triangle 6 px long and 6 px wide.
            dNX = ptfStart.X + iAW * (ptfEnd.X - ptfStart.X + (ptfEnd.Y - ptfStart.Y) / iBY) / dL;
            dNY = ptfStart.Y + iAW * (ptfEnd.Y - ptfStart.Y - (ptfEnd.X - ptfStart.X) / iBY) / dL;
            dMX = ptfStart.X + iAW * (ptfEnd.X - ptfStart.X - (ptfEnd.Y - ptfStart.Y) / iBY) / dL;
            dMY = ptfStart.Y + iAW * (ptfEnd.Y - ptfStart.Y + (ptfEnd.X - ptfStart.X) / iBY) / dL;

            pts = new PointF[] {
                        new PointF(ptfStart.X,ptfStart.Y),
                        new PointF((float)dNX,(float)dNY),
                        new PointF((float)dMX, (float)dMY)
                        };

            gp.DrawPolygon(Pens.Black, pts);
            gp.FillPolygon(new SolidBrush(Color.Black), pts);

            // The right shaft runs iDisX px leftward from the arrowhead base, and the next line
            // draws the full-height extension line at the right edge.
            gp.DrawLine(Pens.Black, new Point(rect.X + rect.Width - iAW - iDisX, rect.Y + rect.Height / 2), new Point(rect.X + rect.Width - iAW, rect.Y + rect.Height / 2));
            gp.DrawLine(Pens.Black, new Point(rect.X + rect.Width, rect.Y), new Point(rect.X + rect.Width, rect.Y + rect.Height));

            //左侧箭头
            ptfEnd = new PointF(rect.X + iAW, rect.Y + rect.Height / 2);
            ptfStart = new PointF(rect.X, rect.Y + rect.Height / 2);

            dL = Math.Abs(Math.Sqrt((ptfEnd.X - ptfStart.X) * (ptfEnd.X - ptfStart.X) + (ptfEnd.Y - ptfStart.Y) * (ptfEnd.Y - ptfStart.Y)));
            if (dL == 0.0d) return;

            dNX = ptfStart.X + iAW * (ptfEnd.X - ptfStart.X + (ptfEnd.Y - ptfStart.Y) / iBY) / dL;
            dNY = ptfStart.Y + iAW * (ptfEnd.Y - ptfStart.Y - (ptfEnd.X - ptfStart.X) / iBY) / dL;
            dMX = ptfStart.X + iAW * (ptfEnd.X - ptfStart.X - (ptfEnd.Y - ptfStart.Y) / iBY) / dL;
            dMY = ptfStart.Y + iAW * (ptfEnd.Y - ptfStart.Y + (ptfEnd.X - ptfStart.X) / iBY) / dL;

            pts = new PointF[] {
                        new PointF(ptfStart.X,ptfStart.Y),
                        new PointF((float)dNX,(float)dNY),
                        new PointF((float)dMX, (float)dMY)
                        };

            gp.DrawPolygon(Pens.Black, pts);
            gp.FillPolygon(new SolidBrush(Color.Black), pts);

            gp.DrawLine(Pens.Black, new Point(rect.X + iAW, rect.Y + rect.Height / 2), new Point(rect.X + iAW + iDisX, rect.Y + rect.Height / 2));
            gp.DrawLine(Pens.Black, new Point(rect.X, rect.Y), new Point(rect.X, rect.Y + rect.Height));

            // The text starts 5 px past the end of the left shaft and is centred vertically on the
            // mid-line of the rectangle.
            PointF ptfText = new PointF(rect.X + iAW + iDisX + 5, rect.Y + (rect.Height - szCW.Height) / 2f);
            gp.DrawString(strShowValue, fontShow, Brushes.Black, ptfText);
        }
        //纵向绘画标有LENName的图示
        public void DrawArrorNSPoint(string strSteelImageLenName, string strEditorType, Graphics gp, Rectangle rect)
        {
            string strShowValue;
            strShowValue = strSteelImageLenName;

            SizeF szCW;
            Font fontShow = new Font("宋体", 12);
            szCW = gp.MeasureString(strShowValue, fontShow);

            // Same 2 px inset as the horizontal version.
            rect = new Rectangle(rect.X + 2, rect.Y + 2, rect.Width - 4, rect.Height - 4);

            int ArrorW = 6;//箭头的尺寸
            // The vertical counterpart of iDisX. Example: height 60 and text height 16 give (60 −
            // 12 − 16) / 2 = 16 px per shaft.
            int iDisY = (rect.Height - 2 * ArrorW - (int)szCW.Height) / 2;

            PointF ptfBase;
            PointF ptfTip;
            PointF[] pts;

            //下方箭头
            ptfBase = new PointF(rect.X + rect.Width / 2, rect.Y + rect.Height - ArrorW);
            ptfTip = new PointF(rect.X + rect.Width / 2, rect.Y + rect.Height);

            if (Math.Abs(Math.Sqrt((ptfBase.X - ptfTip.X) * (ptfBase.X - ptfTip.X) + (ptfBase.Y - ptfTip.Y) * (ptfBase.Y - ptfTip.Y))) == 0.0d) return;

            // The tip sits on the bottom edge and the base corners lie 6 px above it, 3 px to each
            // side, because ArrorW / 2 is integer division.
            pts = new PointF[] {
                           new PointF(ptfTip.X,ptfTip.Y),
                           new PointF(ptfBase.X - ArrorW / 2, ptfBase.Y),
                           new PointF(ptfBase.X + ArrorW / 2, ptfBase.Y)
                           };
            gp.DrawPolygon(Pens.Black, pts);
            gp.FillPolygon(new SolidBrush(Color.Black), pts);

            // The top shaft runs down from the upper arrowhead base and the bottom shaft runs up
            // from the lower one, each iDisY long, which leaves the middle clear for the text.
            gp.DrawLine(Pens.Black, new Point(rect.X + rect.Width / 2, rect.Y + ArrorW), new Point(rect.X + rect.Width / 2, rect.Y + ArrorW + iDisY));
            gp.DrawLine(Pens.Black, new Point(rect.X + rect.Width / 2, rect.Y + rect.Height - ArrorW), new Point(rect.X + rect.Width / 2, rect.Y + rect.Height - ArrorW - iDisY));
            // Horizontal extension lines mark the top and bottom edges of the measured span.
            gp.DrawLine(Pens.Black, new Point(rect.X, rect.Y), new Point(rect.X + rect.Width, rect.Y));
            gp.DrawLine(Pens.Black, new Point(rect.X, rect.Y + rect.Height), new Point(rect.X + rect.Width, rect.Y + rect.Height));

            //上方箭头
            ptfBase = new PointF(rect.X + rect.Width / 2, rect.Y + ArrorW);
            ptfTip = new PointF(rect.X + rect.Width / 2, rect.Y);

            if (Math.Abs(Math.Sqrt((ptfBase.X - ptfTip.X) * (ptfBase.X - ptfTip.X) + (ptfBase.Y - ptfTip.Y) * (ptfBase.Y - ptfTip.Y))) == 0.0d) return;

            pts = new PointF[] {
                           new PointF(ptfTip.X,ptfTip.Y),
                           new PointF(ptfBase.X - ArrorW / 2, ptfBase.Y),
                           new PointF(ptfBase.X + ArrorW / 2, ptfBase.Y)
                           };
            gp.DrawPolygon(Pens.Black, pts);
            gp.FillPolygon(new SolidBrush(Color.Black), pts);

            // The text is centred both ways inside the inset rectangle.
            PointF ptfText = new PointF(rect.X + (rect.Width - szCW.Width) / 2f, rect.Y + (rect.Height - szCW.Height) / 2f);
            gp.DrawString(strShowValue, fontShow, Brushes.Black, ptfText);
        }
        #endregion Draw
        public void SaveSteelFormula()//操作钢架关系表
        {

        }

        public void InsertBOMDoorDetailImage() //新建钢架关系表；
        {


        }

        private void UpdatePermission()
        {
            
        }

        /// <summary>
        /// 更具ID删除对应的图示
        /// </summary>
        /// <param name="mlBOMDoorDetailImageID"></param>
        public void DeleteSteelImage(long mlBOMDoorDetailImageID)
        {
            // Wraps the single ID in a one-row table and passes it to the delete stored procedure,
            // with no check on the returned view or data set. The caller reloads the list
            // afterwards.
            DataTable dtSteelImageDefineDetail = new DataTable();
            dtSteelImageDefineDetail.Columns.Add("BOMDoorDetailImageID", typeof(long));
            DataRow drSteelImageDefineDetail = dtSteelImageDefineDetail.NewRow();
            drSteelImageDefineDetail["BOMDoorDetailImageID"] = mlBOMDoorDetailImageID;

            dtSteelImageDefineDetail.Rows.Add(drSteelImageDefineDetail);
            dtSteelImageDefineDetail.AcceptChanges();

            DataView dvTmp = null;
            DataSet dstmp = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(254102, dtSteelImageDefineDetail, ref dvTmp, ref dstmp);
        }

        #region LinkLabel
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The same editor instance is handed to a non-modal container window, so its state
                // carries over. blSIContainer_TSClosed puts the editor back into gbSteelConfig
                // when that window closes.
                BLSteelImageContainer blSIContainer = new BLSteelImageContainer(this._BLSteelImageSetting);
                blSIContainer.TSClosed += new EventHandler(blSIContainer_TSClosed);
                blSIContainer.Show();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void blSIContainer_TSClosed(object sender, EventArgs e)
        {
            try
            {
                // Adding the editor to gbSteelConfig.Controls re-parents it, because a WinForms
                // control has only one parent.
                this.gbSteelConfig.Controls.Add(this._BLSteelImageSetting);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion LinkLabel

        //设置界面改变
        public bool IsApproved
        {
            get { return _IsApproved; }
            set
            {
                // The null checks allow the setter to run even when the buttons do not exist. Both
                // buttons are disabled while approved, and the flag is always passed on to the
                // editor.
                this._IsApproved = value;

                if (this.btnDelete != null)
                {
                    this.btnDelete.Enabled = !_IsApproved;
                }

                if (this.btnAddSteel != null)
                {
                    this.btnAddSteel.Enabled = !this._IsApproved;
                }

                this._BLSteelImageSetting.IsApproved = _IsApproved;
            }
        }

        #endregion Events

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the list pane docked left at 200 px, a 3 px splitter and the configuration pane
        /// docked to fill. gbSteelConfig is added first because WinForms docks in reverse z-order,
        /// which lets the fill pane take the space left over. imageList1 holds 150×150 images at
        /// 8-bit colour depth, so each image added in PerformQuery is shown at that size.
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
            this.lblMaxSize.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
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
            this.btnDelete.Click += new System.EventHandler(this.tsiDelete_Click);
            // 
            // btnAddSteel
            // 
            this.btnAddSteel.Location = new System.Drawing.Point(3, 3);
            this.btnAddSteel.Name = "btnAddSteel";
            this.btnAddSteel.Size = new System.Drawing.Size(81, 23);
            this.btnAddSteel.TabIndex = 0;
            this.btnAddSteel.Text = "";
            this.btnAddSteel.UseVisualStyleBackColor = true;
            this.btnAddSteel.Click += new System.EventHandler(this.tsiAddSteel_Click);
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
    }
}
