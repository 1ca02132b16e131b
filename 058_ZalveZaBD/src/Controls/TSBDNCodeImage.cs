/*
 * A WinForms user control that shows, and saves back, one picture for the item in a selected grid
 * row. LoadNCodeImage reads the row's NCodeName and NCodeItemID cells, then ShowImageFromItem
 * fetches the stored picture content by that ID and loads it into the picture control. When the
 * picture changes, the change handler calls SaveNCodeImage. That method passes the ID and image
 * name to CommonHelper, stores a zipped thumbnail of at most 120 pixels, runs a stored procedure
 * with a one-row has-image flag and copies that flag into the selected row. The change handler is
 * detached while code sets the picture, so loading never triggers a save.
 */
using System;
using System.Windows.Forms;
using ZalveZa.PageCommon;
using System.Drawing;
using System.Drawing.Imaging;

using ZalveZa.Helper;
using CYSAREX.Data.Contants;
using System.Data;
using ZalveZa.Data;

namespace ZalveZa.BD.Controls
{
    /// <summary>
    /// NCode图片
    /// </summary>
    public class TSBDNCodeImage : UserControl
    {
        /// <summary>
        /// Row from the last LoadNCodeImage call; SaveNCodeImage writes the has-image flag into its
        /// IsHasNCodeImage cell, so it must stay the row whose ID is in lNCodeItemID.
        /// </summary>
        private DataGridViewRow dgvrCurSelect; // 当前选中的行
        /// <summary>
        /// ID of the shown item; 0 means no item, and then the picture and both buttons are
        /// disabled.
        /// </summary>
        private long lNCodeItemID; // 物料ID

        public TSBDNCodeImage()
        {
            InitializeComponent();

            // Subscribed once here; every method that removes it later adds it back in a finally
            // block, so it is never left attached twice or not at all.
            this.tsPicItem.ImageChanged += new EventHandler(tsPicItem_ImageChanged);
            
        }

        /// <summary>
        /// 图片更改，保存
        /// </summary>
        void tsPicItem_ImageChanged(object sender, EventArgs e)
        {
            // Detached so that clearing the picture in the catch below does not re-enter this
            // handler and save a second time.
            this.tsPicItem.ImageChanged -= new EventHandler(tsPicItem_ImageChanged);
            try
            {
                string strImgName = "";
                try
                {
                    // If this throws for an oversized image, the picture is cleared and the save
                    // below still runs with an empty name, so the item is flagged as having no
                    // image.
                    strImgName = (string)this.tsPicItem.Value4DBGet();
                }
                catch (Exception ex)
                {
                    WinFunction.ShowNormalMessage("图片太大或者分辨率太大无法上传！"+ex.Message);
                    this.tsPicItem.Value4DBSet("");
                }

                // 保存到服务器上
                SaveNCodeImage(this.lNCodeItemID, strImgName, (System.Drawing.Image)this.tsPicItem.Image, "1");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                this.tsPicItem.ImageChanged += new EventHandler(tsPicItem_ImageChanged);
            }

        }

        /// <summary>
        /// 加载物品的图片
        /// </summary>
        /// <param name="dgvr"></param>
        public void LoadNCodeImage(DataGridViewRow dgvr)
        {
            // 切换等图片保存完成后再收到选行时间，否则有可能会丢失图片
            this.tsPicItem.ImageChanged -= new EventHandler(tsPicItem_ImageChanged);
            try
            {
                // Stored before the null check, so a null row also clears the row that later saves
                // write to.
                this.dgvrCurSelect = dgvr;

                string strNCodeName = "";

                long lNCodeID = 0;
                if (dgvr != null)
                {
                    this.tsPicItem.Enabled = true;
                    this.btnReflesh.Enabled = true;
                    this.btnUp.Enabled = true;

                    // TrimEnd with an empty char array trims trailing white space.
                    strNCodeName = dgvr.Cells["NCodeName"].Value.ToString().TrimEnd(new char[] {});

                    // A DBNull ID becomes 0, which sends the row into the clearing branch below.
                    this.lNCodeItemID = dgvr.Cells["NCodeItemID"].Value == DBNull.Value ? 0 : Convert.ToInt64(dgvr.Cells["NCodeItemID"].Value);

                    lNCodeID = this.lNCodeItemID;
                }

                // A missing row and a row without an ID are handled the same way; the early return
                // still runs the finally block, which reattaches the handler.
                if (dgvr == null || lNCodeID == 0)
                {
                    this.tsPicItem.Value4DBSet("");   // 清除原有图片

                    this.lNCodeItemID = 0;

                    this.lblNCodeName.Text = "";

                    this.btnReflesh.Enabled = false;
                    this.btnUp.Enabled = false;
                    this.tsPicItem.Enabled = false;

                    return;
                }

                this.lblNCodeName.Text = strNCodeName;

                // 根据ID取得图片
                this.ShowImageFromItem(lNCodeID);
            }
            finally
            {
                this.tsPicItem.ImageChanged += new EventHandler(tsPicItem_ImageChanged);
            }
        }       

        /// <summary>
        /// 保存物品图片
        /// </summary>
        /// <param name="lngNCodeItemID">物品ID</param>
        /// <param name="strImgName">图片名</param>
        /// <param name="image">图片</param>
        /// <param name="strIsBigPhase">是否高清标志【1-是，0-不是】</param>
        private void SaveNCodeImage(long lngNCodeItemID, string strImgName, Image image, string strIsBigPhase)
        {
            Byte[] byiNCodeImage = null;

            // The order is the full image name first, then the thumbnail, then the has-image flag
            // for the stored procedure.
            CommonHelper.SaveImageByNCodeID(lngNCodeItemID, strImgName, strIsBigPhase, true);

            // 处理图片
            if (image != null)
            {
                // 缩小图片
                Image imageScale = ScaleImage(image, 120, 120);

                if (imageScale != null)
                {
                    // The scaled bitmap is converted to zipped bytes, and only these bytes go to
                    // the mini-image store.
                    byiNCodeImage = ZalveZa.UIControl.CommonFuntion.GetZippedBytesFromImage(imageScale);

                    // 保存图片到数据库
                    CommonHelper.SaveMiniImageByNCodeID(lngNCodeItemID, byiNCodeImage);
                }
            }

            bool haveImage = false;
            // The flag depends only on a non-empty name, not on whether image is null.
            if (strImgName != "")
            {
                haveImage = true;
            }

            // A one-row table with the ID and the flag is the input to stored procedure 1001713;
            // the dv and ds it fills are not read afterwards.
            DataTable dt = new DataTable();
            dt.Columns.Add("NCodeItemID", typeof(long));
            dt.Columns.Add("IsHasNCodeImage", typeof(bool));
            DataRow row = dt.NewRow();
            row["NCodeItemID"] = lngNCodeItemID;
            row["IsHasNCodeImage"] = haveImage;
            dt.Rows.Add(row);

            dt.AcceptChanges();

            DataView dv = null;
            DataSet ds = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001713, dt, ref dv, ref ds);

            // Updates the grid row directly, so its IsHasNCodeImage cell matches the saved state
            // without reloading the grid.
            if (this.dgvrCurSelect != null)
            {
                this.dgvrCurSelect.Cells["IsHasNCodeImage"].Value = haveImage;
            }
        }

        /// <summary>
        /// 显示图片
        /// </summary>
        /// <param name="lItemNCodeID">物品NCodeID</param>
        private void ShowImageFromItem(long lItemNCodeID)
        {
            string strFileName = "";
            if (lItemNCodeID == 0)
            {
                // 不需要显示图片
                // 不显示图片
                this.tsPicItem.Value4DBSet("");
                
            }
            else
            {
                // Returns null when no matching record exists, and that null is passed on to
                // Value4DBSet.
                strFileName = this.GetAccessoryDataFromID(lItemNCodeID);                   

                // If the content cannot be loaded, the picture is emptied instead of raising an
                // error.
                try
                {
                    this.tsPicItem.Value4DBSet(strFileName);
                    this.tsPicItem.ZoomFit();
                }
                catch (Exception)
                {
                    tsPicItem.Image = null;
                }
            }
        }

        /// <summary>
        /// Builds a filter for accessory records with bill ID equal to the item ID, bill type 0 and
        /// file name "1", then queries page 49802. ParseDBReturn handles any error code, and the
        /// method returns the first row's AccessoryContent or null. For ID 42 the filter is
        /// "AccessoryBillID= 42 and AccessoryBillType =0 and AccessoryFileName = '1'".
        /// </summary>
        public string GetAccessoryDataFromID(long lItemNCodeID)
        {
            int iReturnCode = 0;
            enDataProxyError enError = default(enDataProxyError);
            string strErrorMsg = "";
            string strFilter = "";

            long lSearchBillNCodeID = lItemNCodeID;
            string strSearchFilePathName = "1";
            strFilter = "AccessoryBillID= " + lSearchBillNCodeID + " and AccessoryBillType =" + (byte)0 + " and AccessoryFileName = '" + strSearchFilePathName + "'";

            DataView dw = ZalveZa.Data.WSSynCaller.GetOnePage(false, 49802, strFilter, ref iReturnCode, ref enError, ref strErrorMsg);
            WinFunction.ParseDBReturn(iReturnCode, enError, strErrorMsg);

            if (dw.Count == 0)
            {
                return null;
            }
            return dw[0]["AccessoryContent"].ToString();
        }

        /// <summary>
        /// 缩放图片,规则是宽高中最大的缩放到固定长度（保持原有比例）
        /// </summary>
        /// <param name="image">图片</param>
        /// <param name="height">竖图时的固定高度</param>
        /// <param name="width">横图时的固定宽度</param>
        /// <returns>返回Image</returns>
        private Image ScaleImage(Image image, int height, int width)
        {
            // The longer side is set to the fixed length and the other side keeps the ratio. With
            // 120,120, a 400x300 image gives height (int)(120/400*300)=90, so 120x90; a 300x600
            // image gives width 60, so 60x120; a square image takes the else branch. The decimal
            // cast keeps 120/400 from truncating to 0.
            int iWidth = image.Width;
            int iHeight = image.Height;
            if (iWidth < iHeight)
            {
                //计算比例
                width = (int)(height / (decimal)iHeight * iWidth);
            }
            else
            {
                //计算比例
                height = (int)(width / (decimal)iWidth * iHeight);
            }

            //进行缩
            Bitmap bitmap = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(bitmap);
            // Bicubic interpolation with high-quality smoothing gives a smoother result when
            // shrinking.
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.Clear(Color.Transparent);
            g.DrawImage(
                image,
                new Rectangle(0, 0, width, height),
                new Rectangle(0, 0, image.Width, image.Height),
                GraphicsUnit.Pixel);

            return bitmap;
        }

        private void btnReflesh_Click(object sender, EventArgs e)
        {
            try
            {
                // Reloads the stored picture for the current ID; with ID 0 the picture is just
                // cleared.
                ShowImageFromItem(this.lNCodeItemID);
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            try
            {
                // Saves whatever the picture holds now through the same path as the change
                // handler; both buttons are created hidden in InitializeComponent.
                this.SaveNCodeImage(this.lNCodeItemID, (string)this.tsPicItem.Value4DBGet(), this.tsPicItem.Image, "1");
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: the name label is docked at the top, and the panel fills the rest, holding the
        /// picture docked at its top with the two hidden buttons below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tsPicItem = new ZalveZa.UIControl.TSPicture();
            this.lblNCodeName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnReflesh = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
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
            this.lblNCodeName.Text = "";
            this.lblNCodeName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Location = new System.Drawing.Point(5, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(266, 20);
            this.label3.TabIndex = 11;
            this.label3.Text = "";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnReflesh);
            this.panel1.Controls.Add(this.btnUp);
            this.panel1.Controls.Add(this.tsPicItem);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(5, 43);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(278, 318);
            this.panel1.TabIndex = 12;
            // 
            // btnReflesh
            // 
            this.btnReflesh.Location = new System.Drawing.Point(92, 269);
            this.btnReflesh.Name = "btnReflesh";
            this.btnReflesh.Size = new System.Drawing.Size(75, 23);
            this.btnReflesh.TabIndex = 13;
            this.btnReflesh.Text = "";
            this.btnReflesh.UseVisualStyleBackColor = true;
            this.btnReflesh.Visible = false;
            this.btnReflesh.Click += new System.EventHandler(this.btnReflesh_Click);
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(182, 269);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(75, 23);
            this.btnUp.TabIndex = 12;
            this.btnUp.Text = "";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Visible = false;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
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

        private ZalveZa.UIControl.TSPicture tsPicItem;
        private System.Windows.Forms.Label lblNCodeName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnReflesh;
    }
}
