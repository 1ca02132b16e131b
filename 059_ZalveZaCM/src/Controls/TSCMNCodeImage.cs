/*
 * Shows, edits and saves the description picture of the item whose ID comes from a grid row.
 * LoadNCodeImage reads that row, then either blanks and disables the controls or fetches the
 * stored Base64 picture through a paged data query. When the user changes the picture, the change
 * handler shrinks it to width 500, writes it back, and calls SaveImageData. SaveImageData stores
 * the full picture and a thumbnail bounded to 120x120, sends a has-image flag to a stored
 * procedure, and updates the row's IsHasNCodeImage cell. The change handler is detached around the
 * control's own picture writes, so loading or clearing a picture does not run the save path.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using ZalveZa.PageCommon;
using ZalveZa.Data;
using ZalveZa.UIControl;
using ZalveZa.Helper;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.CM.Controls
{
    /// <summary>
    /// 配件描述图片控件，处理配件描述图片
    /// </summary>
    public class TSCMNCodeImage :  UserControl 
    {
        public TSCMNCodeImage()
        {
            InitializeComponent();
            // Subscribed once here. The other methods remove and re-add this same handler, which
            // works because delegates compare by target and method, not by instance.
            this.tsPicItem.ImageChanged += new EventHandler(tsPicItem_ImageChanged);
        }

        void tsPicItem_ImageChanged(object sender, EventArgs e)
        {
            // Detached before Value4DBSet below replaces the picture; the finally block
            // re-attaches it even when the save throws.
            this.tsPicItem.ImageChanged -= new EventHandler(tsPicItem_ImageChanged);

            try
            {
                string strImageBase64 = "";
                // Failures while reading, decoding or compressing are swallowed, and the save
                // still runs with whatever the string holds by then. If Value4DBGet throws it
                // stays empty; if a later step throws it keeps the uncompressed Base64.
                try
                {
                    strImageBase64 = (string)this.tsPicItem.Value4DBGet();//获取图片Base64编码的字符串
                    // An empty string means the picture was cleared, so nothing is compressed and
                    // the save records no image.
                    if (strImageBase64 != "")
                    {
                        Image imageOrigin = (Image)CommonFuntion.GetImageFromValue4DB(strImageBase64);//原始图片
                        Image imageCompressed = PageCommonHelper.DealWithImage.GetCompressedImageWithWidth(imageOrigin, 500);//压缩
                        strImageBase64 = (string)CommonFuntion.GetValue4DBFromImage(imageCompressed);//获取图片Base64编码的字符串
                        this.tsPicItem.Value4DBSet(strImageBase64);//设置Value4DB属性值
                    }
                }
                catch (Exception)
                {
                }
                // Saves the Base64 string together with the picture box's current Image, which is
                // the source for the thumbnail, using the same "1" bill type as btnSave_Click.
                SaveImageData(this.lNCodeItemID, strImageBase64, (Image)this.tsPicItem.Image, "1");
            }
            catch (Exception ex)
            {
                ex.DealWithError();
            }
            finally
            {
                this.tsPicItem.ImageChanged += new EventHandler(tsPicItem_ImageChanged);
            }
        }

        /// <summary>
        /// Row last passed to LoadNCodeImage; SaveImageData writes IsHasNCodeImage back into it. It
        /// is null when no row is loaded.
        /// </summary>
        DataGridViewRow dgvrCurrent;

        /// <summary>
        /// Item ID of the loaded row, or 0 when none is loaded; refresh, save and the change
        /// handler all act on this value.
        /// </summary>
        long lNCodeItemID;

        /// <summary>
        /// 加载单据配件
        /// </summary>
        /// <param name="dgvr"></param>
        public void LoadNCodeImage(DataGridViewRow dgvr)
        {
            // Detached so that clearing or loading the picture below is not treated as a user
            // change and saved.
            this.tsPicItem.ImageChanged -= new EventHandler(tsPicItem_ImageChanged);

            try
            {
                this.dgvrCurrent = dgvr;

                string strNCodeName = "";
                long lNCodeID = 0;

                if (this.dgvrCurrent != null)
                {
                    this.tsPicItem.Enabled = true;
                    this.btnReflesh.Enabled = true;
                    this.btnSave.Enabled = true;

                    strNCodeName = dgvr.Cells["NCodeName"].Value == DBNull.Value ? "" : dgvr.Cells["NCodeName"].Value.ToString().TrimEnd();
                    // Assigns both the local and the field in one step; a DBNull cell gives 0,
                    // which is handled like a missing row.
                    lNCodeID = this.lNCodeItemID = dgvr.Cells["NCodeItemID"].Value == DBNull.Value ? 0 : Convert.ToInt64(dgvr.Cells["NCodeItemID"].Value);
                }

                // A null row and an ID of 0 both end in the same blank, disabled state, with the
                // field reset to 0.
                if (this.dgvrCurrent == null || lNCodeID == 0)
                {
                    this.tsPicItem.Value4DBSet("");
                    this.lNCodeItemID = 0;
                    this.lblNCodeName.Text = "";
                    this.btnReflesh.Enabled = false;
                    this.btnSave.Enabled = false;
                    this.tsPicItem.Enabled = false;

                    return;
                }

                this.lblNCodeName.Text = "(" + strNCodeName;

                GetImageFromNCodeID(lNCodeID);
            }
            finally
            {
                this.tsPicItem.ImageChanged += new EventHandler(tsPicItem_ImageChanged);
            }
        }

        /// <summary>
        /// 保存配件大小图
        /// </summary>
        /// <param name="lNCodeItemID"></param>
        /// <param name="strDescriptionImageBase64"></param>
        /// <param name="imageOrigin"></param>
        /// <param name="strAccessoryBillType"></param>
        private void SaveImageData(long lNCodeItemID, string strDescriptionImageBase64, Image imageOrigin, string strAccessoryBillType)
        {
            // The full Base64 string is stored first; the thumbnail and the flag follow as
            // separate calls.
            CommonHelper.SaveImageByNCodeID(lNCodeItemID, strDescriptionImageBase64, strAccessoryBillType, true);

            Byte[] bOriginImage = null;
            bool bIsHasNCodeImage = false;
            // The thumbnail is built only when the picture box holds an Image; it is scaled by
            // FixedSize, zipped to bytes and saved on its own.
            if (imageOrigin != null)
            {
                Image image = FixedSize(imageOrigin, 120, 120);
                if (image != null)
                {
                    bOriginImage = (Byte[])CommonFuntion.GetZippedBytesFromImage(image);//压缩byte[]
                    CommonHelper.SaveMiniImageByNCodeID(lNCodeItemID, bOriginImage);
                }
            }

            // The flag depends only on the string, not on the Image. A null string is not equal to
            // "" and so also sets it.
            if (strDescriptionImageBase64 != "")
            {
                bIsHasNCodeImage = true;
            }

            // Builds a one-row table holding the ID and flag as the stored procedure's input.
            // AcceptChanges leaves that row in the Unchanged state.
            DataTable dt = new DataTable();
            dt.Columns.Add("NCodeItemID", typeof(Int64));
            dt.Columns.Add("IsHasNCodeImage", typeof(bool));

            DataRow dr = dt.NewRow();
            dr["NCodeItemID"] = lNCodeItemID;
            dr["IsHasNCodeImage"] = bIsHasNCodeImage;
            dt.Rows.Add(dr);

            dt.AcceptChanges();

            DataView dvResult = null;
            DataSet dsResult = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001713, dt, ref dvResult, ref dsResult);

            //将当前图片的IsHasNCodeImage的值改为IsHasNCodeImage
            if (this.dgvrCurrent != null)
            {
                // Updates the grid cell directly so it matches the saved flag without reloading
                // the grid.
                this.dgvrCurrent.Cells["IsHasNCodeImage"].Value = bIsHasNCodeImage;
            }
        }

        /// <summary>
        /// 加载配件图片
        /// </summary>
        /// <param name="lNCodeItemID"></param>
        private void GetImageFromNCodeID(long lNCodeItemID)
        {
            // An ID of 0 clears the picture without querying the server.
            if (lNCodeItemID == 0)
            {
                this.tsPicItem.Value4DBSet("");
                return;
            }

            string strValue4DB = GetAccessoryDataFromID(lNCodeItemID);

            // A stored value that the picture box cannot show is caught, and the picture is
            // emptied instead.
            try
            {
                this.tsPicItem.Value4DBSet(strValue4DB);
                this.tsPicItem.ZoomFit();
            }
            catch (Exception)
            {
                this.tsPicItem.Image = null;
            }
        }

        /// <summary>
        /// 从远程数据服务器中获取配件图片
        /// </summary>
        /// <param name="lItemNCodeID"></param>
        /// <returns></returns>
        public string GetAccessoryDataFromID(long lItemNCodeID)
        {
            // The item ID is used directly as the accessory bill ID. Bill type 0 and file name "1"
            // pick which stored record is read.
            long lAccessoryBillID = lItemNCodeID;

            byte btAccessoryBillType = 0;
            string strAccessoryFileName = "1";

            int iReturnCount = 0;
            CYSAREX.Data.Contants.enDataProxyError err = default(CYSAREX.Data.Contants.enDataProxyError);
            string strErr = "";
            // The filter is built by concatenation. The ID is a long, so it is formatted as plain
            // digits, and only the file name is quoted.
            DataView dvAccessoryInfo = ZalveZa.Data.WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= "
                                                            + lAccessoryBillID + " and AccessoryBillType ="
                                                            + btAccessoryBillType
                                                            + " and AccessoryFileName = '" + strAccessoryFileName + "'",
                                                            ref iReturnCount, ref err, ref strErr);

            // The call's count and error outputs go to ParseDBReturn before the returned view is
            // read.
            ZalveZa.Helper.WinFunction.ParseDBReturn(iReturnCount, err, strErr);
            // Only the first matching row's AccessoryContent is used; null is returned when there
            // are no rows.
            if (dvAccessoryInfo.Count != 0)
            {
                return dvAccessoryInfo[0]["AccessoryContent"].ToString();
            }

            return null;
        }

        private void btnReflesh_Click(object sender, EventArgs e)
        {
            try
            {
                // Reloads the stored picture for the current ID, replacing whatever the picture
                // box shows.
                GetImageFromNCodeID(this.lNCodeItemID);
            }
            catch (Exception ex)
            {
                ex.DealWithError();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Saves the current value as it is, without the width-500 compression done in the
                // change handler.
                SaveImageData(this.lNCodeItemID, (string)this.tsPicItem.Value4DBGet(), (Image)this.tsPicItem.Image, "1");
            }
            catch (Exception ex)
            {
                ex.DealWithError();
            }
        }

        /// <summary>
        /// 图片进行压缩
        /// </summary>
        /// <param name="imgToResize"></param>
        /// <param name="destHeight"></param>
        /// <param name="destWidth"></param>
        /// <returns></returns>
        private Image FixedSize(Image imgToResize, int destHeight, int destWidth)
        {
            // Scales the picture to fit within the box while keeping its aspect ratio, using the
            // longer side. For example, with a 120x120 box, a 400x200 source takes the else
            // branch: 120/400*200 = 60, giving 120x60. A 200x400 source gives 60x120. The decimal
            // math avoids integer division, and the int cast truncates the result.
            int sourceWidth = imgToResize.Width;
            int sourceHeight = imgToResize.Height;

            if (sourceWidth < sourceHeight)
            {
                destWidth = (int)(((decimal)destHeight) / ((decimal)sourceHeight) * ((decimal)sourceWidth));
            }
            else
            {
                destHeight = (int)(((decimal)destWidth) / ((decimal)sourceWidth) * ((decimal)sourceHeight));
            }

            System.Drawing.Bitmap bmPhoto = new System.Drawing.Bitmap(destWidth, destHeight);
            System.Drawing.Graphics grPhoto = System.Drawing.Graphics.FromImage(bmPhoto);
            grPhoto.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            grPhoto.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            // Bitmap's default pixel format has an alpha channel, so clearing to Transparent keeps
            // transparent areas of the source transparent after drawing.
            grPhoto.Clear(System.Drawing.Color.Transparent);
            grPhoto.DrawImage(imgToResize,
                new Rectangle(0, 0, destWidth, destHeight),
                new Rectangle(0, 0, imgToResize.Width, imgToResize.Height),
                GraphicsUnit.Pixel);

            return bmPhoto;
        }

        /// <summary>
        /// Disposes the designer's component container along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tsPicItem = new ZalveZa.UIControl.TSPicture();
            this.lblNCodeName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnReflesh = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.tsPicItem)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsPicItem
            // 
            this.tsPicItem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tsPicItem.DeleteButtonVisible = true;
            this.tsPicItem.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsPicItem.DoubleClickViewPicture = false;
            this.tsPicItem.Image = null;
            this.tsPicItem.ImageName = "";
            this.tsPicItem.LeftButton4Select = false;
            this.tsPicItem.LoadButtonVisible = true;
            this.tsPicItem.LoadFilePromptSize = 0;
            this.tsPicItem.Location = new System.Drawing.Point(5, 25);
            this.tsPicItem.Name = "tsPicItem";
            this.tsPicItem.SaveButtonVisible = true;
            this.tsPicItem.SaveFileDefaultName = "";
            this.tsPicItem.Size = new System.Drawing.Size(266, 238);
            this.tsPicItem.TabIndex = 9;
            this.tsPicItem.TabStop = false;
            this.tsPicItem.ZoomPercent = 100;
            // 
            // lblNCodeName
            // 
            this.lblNCodeName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNCodeName.Location = new System.Drawing.Point(5, 5);
            this.lblNCodeName.Name = "lblNCodeName";
            this.lblNCodeName.Size = new System.Drawing.Size(278, 38);
            this.lblNCodeName.TabIndex = 10;
            this.lblNCodeName.Text = "label1";
            this.lblNCodeName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Location = new System.Drawing.Point(5, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(266, 20);
            this.label3.TabIndex = 11;
            this.label3.Text = "label3";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnReflesh);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.tsPicItem);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(5, 43);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(278, 318);
            this.panel1.TabIndex = 12;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(182, 269);
            this.btnSave.Name = "btnUp";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "保 存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnReflesh
            // 
            this.btnReflesh.Location = new System.Drawing.Point(92, 269);
            this.btnReflesh.Name = "btnReflesh";
            this.btnReflesh.Size = new System.Drawing.Size(75, 23);
            this.btnReflesh.TabIndex = 13;
            this.btnReflesh.Text = "刷 新";
            this.btnReflesh.UseVisualStyleBackColor = true;
            this.btnReflesh.Visible = false;
            this.btnReflesh.Click += new System.EventHandler(this.btnReflesh_Click);
            // 
            // TSBDNCodeImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblNCodeName);
            this.Name = "TSBDNCodeImage";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(288, 366);
            ((System.ComponentModel.ISupportInitialize)(this.tsPicItem)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Picture box whose Value4DBGet/Value4DBSet carry the picture as a Base64 string; all
        /// loading and saving goes through it.
        /// </summary>
        private TSPicture tsPicItem;
        private global::System.ComponentModel.IContainer components;
        private Label lblNCodeName;
        private Label label3;
        private Panel panel1;
        private Button btnSave;
        private Button btnReflesh;
    }
}
