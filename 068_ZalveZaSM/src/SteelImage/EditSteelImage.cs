/*
 * Attaches an image to a BOM door header record through a WinForms page. The constructor stores
 * the header and detail IDs and, for a positive detail ID, loads the existing description through
 * view query 254100. Picking a file fills the path and description fields from the file name and
 * draws a stretched preview. Saving checks both fields; only when the detail ID is 0 does it
 * reload the file, shrink it to width 500 if it is wider, and insert it through stored procedure
 * 254100, which returns the new ID.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Data;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.UIBase;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.UIControl;

namespace ZalveZa.SM.SteelImage
{
    public class EditSteelImage : UIPageBase
    {
        /// <summary>
        /// Zero means no detail record exists yet; CreateNew replaces it with the ID the insert
        /// returns.
        /// </summary>
        private long BOMDoorDetailImageID;
        private long BOMDoorHeaderID;
        private long SteelImageID;

        private System.ComponentModel.IContainer components = null;
        private TSEditor txtChildItemDesce;
        private System.Windows.Forms.GroupBox gbView;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private ERPToolButtonPerm btnClose;
        private ERPToolButtonPerm btnSave;
        private TSEditor txtPath;
        private System.Windows.Forms.Button btnSelectPic;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.PictureBox pbView;

        public EditSteelImage(long lBOMDoorHeaderID, long lBOMDoorDetailImageID)
        {
            this.BOMDoorDetailImageID = lBOMDoorDetailImageID;
            this.BOMDoorHeaderID = lBOMDoorHeaderID;

            InitializeComponent();

            this.DialogSizeAuto = true;

            // A negative ID skips loading here, and btnSave_Click then closes without inserting,
            // because it inserts only when the ID is exactly 0.
            if (lBOMDoorDetailImageID > 0)
            {
                InitData(lBOMDoorDetailImageID);
            }
        }


        public override void PreShowPage()
        {
            // Base preparation runs first, then the page ready event is raised with empty
            // arguments.
            base.PreShowPage();
            UIReadyEventArgs ev = new UIReadyEventArgs();
            OnPageReady(ev);
        }


        #region Initialize
        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="lBOMDoorDetailImageID"></param>
        void InitData(long lBOMDoorDetailImageID)
        {
            // The filter is built from the numeric ID, and only the first matching row's
            // ChildItemDesc is used; with no rows the description field is left unchanged.
            DataView dv = ClientExcuteSQL.ExecuteViewQuery(254100, "BOMDoorDetailImageID=" + lBOMDoorDetailImageID);
            if (dv.Count > 0)
            {
                this.txtChildItemDesce.Value4DB = dv[0]["ChildItemDesc"].ToString();
            }
        }
        #endregion
        void btnClose_Click(object e, System.EventArgs o)
        {
            try
            {
                this.Close();
            }
            catch (System.Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }


        #region 选择文件图片后预览

        private void btnSelectPic_Click(object sender, System.EventArgs o)
        {
            Image m_sourceImage = default(Image);
            try
            {
                // Clears the designer default name "openFileDialog1" so the dialog does not open
                // with it prefilled.
                openFileDialog1.FileName = "";
                openFileDialog1.Filter = "jpg图片文件(*.jpg)|*.jpg|bmp图片文件(*.bmp)|*.bmp|png图片文件(*.png)|*.png";
                openFileDialog1.Multiselect = false;
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // Multiselect is off, so FileNames holds the single chosen file.
                    this.txtPath.Value4DB = openFileDialog1.FileNames[0];

                    FileInfo fi = new FileInfo(this.txtPath.Value4DB.ToString());

                    long SteelImageSize = fi.Length;

                    // Replace removes every occurrence of the extension text, so "frame.jpg" with
                    // Extension ".jpg" becomes "frame".
                    this.txtChildItemDesce.Value4DB = openFileDialog1.SafeFileName.Replace(fi.Extension, "");//截取文件名

                    m_sourceImage = Image.FromFile(this.txtPath.Value4DB.ToString());//选择文件

                    // The preview is drawn at the picture box size, so a 1000x500 source is
                    // stretched to 356x234 and its aspect ratio is not kept.
                    Bitmap backBitmap = new Bitmap(this.pbView.Width, this.pbView.Height);             //背景画布对象

                    Graphics g = Graphics.FromImage(backBitmap);

                    g.DrawImage(m_sourceImage, 0, 0, this.pbView.Width, this.pbView.Height);
                    // Only the Graphics is disposed here; the bitmap stays alive as the picture
                    // box image.
                    g.Dispose();

                    this.pbView.Image = backBitmap; //预览图片
                }
            }
            catch (System.Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        #endregion


        void btnSave_Click(object e, System.EventArgs o)
        {
            Image m_sourceImage = default(Image);
            try
            {
                // The path is checked first, so the description message appears only once a path
                // has been chosen.
                if (this.txtPath.Value4DB.ToString() == "")
                {
                    WinFunction.ShowNormalMessage("[图片路径]不能为空，请选择门窗图片！");
                    return;
                }
                else if (this.txtChildItemDesce.Value4DB.ToString() == "")
                {
                    WinFunction.ShowNormalMessage("[图示描述]不能为空！");
                    return;
                }

                // Only a new record (ID 0) is inserted; for a loaded record this handler just
                // closes the page.
                if (this.BOMDoorDetailImageID == 0)
                {
                    m_sourceImage = Image.FromFile(this.txtPath.Value4DB.ToString());//选择文件

                    // For example, a 1200 pixel wide image is replaced by a version DealWithImage
                    // compresses to width 500, read again from the same path; images 500 or
                    // narrower are sent unchanged.
                    if (m_sourceImage.Width > 500)
                    {
                        m_sourceImage = DealWithImage.GetCompressedImageWithWidth(this.txtPath.Value4DB.ToString(), 500);
                    }

                    CreateNew(m_sourceImage);
                }
                // Runs after both branches, so the page also closes when nothing was inserted.
                this.Close();
            }
            catch (System.Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        #region SQL动作

        void SaveModify()
        {
            DataTable dtBOMDoorDetailImage = new DataTable();
            DataRow drBOMDoorDetailImage;

            DataView dv = null;
            DataSet ds = null;

            dtBOMDoorDetailImage.Columns.Add("BOMDoorDetailImageID", typeof(long));
            dtBOMDoorDetailImage.Columns.Add("BOMDoorHeaderID", typeof(long));
            dtBOMDoorDetailImage.Columns.Add("SteelImageID", typeof(long));
            dtBOMDoorDetailImage.Columns.Add("ChildItemDesc", typeof(string));


            drBOMDoorDetailImage = dtBOMDoorDetailImage.NewRow();
            drBOMDoorDetailImage["BOMDoorDetailImageID"] = this.BOMDoorDetailImageID;
            drBOMDoorDetailImage["BOMDoorHeaderID"] = this.BOMDoorHeaderID;
            drBOMDoorDetailImage["ChildItemDesc"] = this.txtChildItemDesce.Value4DB;

            dtBOMDoorDetailImage.Rows.Add(drBOMDoorDetailImage);
            dtBOMDoorDetailImage.AcceptChanges();

            ClientExcuteSQL.ExecuteSP(254101, dtBOMDoorDetailImage, ref dv, ref ds);
        }

        /// <summary>
        /// 新增时取
        /// </summary>
        void CreateNew(Image image)
        {
            DataTable dtBOMDoorDetailImage = new DataTable();
            DataRow drBOMDoorDetailImage;

            DataView dv = null;
            DataSet ds = null;

            // BOMDoorDetailImageID is declared but left unset in the row.
            dtBOMDoorDetailImage.Columns.Add("BOMDoorDetailImageID", typeof(long));
            dtBOMDoorDetailImage.Columns.Add("BOMDoorHeaderID", typeof(long));
            dtBOMDoorDetailImage.Columns.Add("SteelImageContent", typeof(string));
            dtBOMDoorDetailImage.Columns.Add("ChildItemDesc", typeof(string));
            drBOMDoorDetailImage = dtBOMDoorDetailImage.NewRow();
            drBOMDoorDetailImage["BOMDoorHeaderID"] = this.BOMDoorHeaderID;
            drBOMDoorDetailImage["ChildItemDesc"] = this.txtChildItemDesce.Value4DB;
            // CommonFuntion.GetValue4DBFromImage converts the image into the string column the
            // procedure receives.
            drBOMDoorDetailImage["SteelImageContent"] = CommonFuntion.GetValue4DBFromImage(image);


            dtBOMDoorDetailImage.Rows.Add(drBOMDoorDetailImage);
            dtBOMDoorDetailImage.AcceptChanges();

            ClientExcuteSQL.ExecuteSP(254100, dtBOMDoorDetailImage, ref dv, ref ds);

            // The new ID comes from the "@BOMDoorDetailImageID" column of the first returned row;
            // if no table or row comes back, the ID stays 0.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                BOMDoorDetailImageID = System.Convert.ToInt64(ds.Tables[0].Rows[0]["@BOMDoorDetailImageID"]);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only during explicit disposal, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the layout and wires the Click handlers of btnClose, btnSave and btnSelectPic;
        /// txtPath is read-only, so its value is set only by the file picker.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditSteelImage));
            this.txtChildItemDesce = new TSEditor();
            this.gbView = new System.Windows.Forms.GroupBox();
            this.pbView = new System.Windows.Forms.PictureBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new ERPToolButtonPerm();
            this.btnSave = new ERPToolButtonPerm();
            this.txtPath = new TSEditor();
            this.btnSelectPic = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.gbView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbView)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtChildItemDesce
            // 
            this.txtChildItemDesce.Caption = "";
            this.txtChildItemDesce.GetFocusMember = enTSTextBoxMemberType.Value;
            this.txtChildItemDesce.IncludeNCodeForbidden = false;
            this.txtChildItemDesce.ListColumns.Add("SteelImageCode");
            this.txtChildItemDesce.ListColumns.Add("SteelImageName");
            this.txtChildItemDesce.Location = new System.Drawing.Point(12, 71);
            this.txtChildItemDesce.Name = "txtChildItemDesce";
            this.txtChildItemDesce.NCodeClassID = 0;
            this.txtChildItemDesce.PromptBizObjID = 362;
            this.txtChildItemDesce.ResetInputPromptDataNextTime = false;
            this.txtChildItemDesce.SelectionStart = 0;
            this.txtChildItemDesce.Size = new System.Drawing.Size(362, 25);
            this.txtChildItemDesce.TabIndex = 6;
            this.txtChildItemDesce.Text = "";
            this.txtChildItemDesce.TSValueType = enTSTextBoxValueType.String;
            // 
            // gbView
            // 
            this.gbView.Controls.Add(this.pbView);
            this.gbView.Location = new System.Drawing.Point(12, 102);
            this.gbView.Name = "gbView";
            this.gbView.Size = new System.Drawing.Size(362, 254);
            this.gbView.TabIndex = 7;
            this.gbView.TabStop = false;
            this.gbView.Text = "";
            // 
            // pbView
            // 
            this.pbView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbView.Location = new System.Drawing.Point(3, 17);
            this.pbView.Name = "pbView";
            this.pbView.Size = new System.Drawing.Size(356, 234);
            this.pbView.TabIndex = 0;
            this.pbView.TabStop = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnSave});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(387, 35);
            this.toolStrip1.TabIndex = 8;
            this.toolStrip1.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.ButtonOperationCode = null;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.ButtonOperationCode = null;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(33, 32);
            this.btnSave.Text = "";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtPath
            // 
            this.txtPath.Caption = "";
            this.txtPath.CaptionForeColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.txtPath.GetFocusMember = enTSTextBoxMemberType.Value;
            this.txtPath.IncludeNCodeForbidden = false;
            this.txtPath.ListColumns.Add("SteelImageCode");
            this.txtPath.ListColumns.Add("SteelImageName");
            this.txtPath.Location = new System.Drawing.Point(12, 40);
            this.txtPath.Name = "txtPath";
            this.txtPath.NCodeClassID = 0;
            this.txtPath.PromptBizObjID = 362;
            this.txtPath.ReadOnly = true;
            this.txtPath.ResetInputPromptDataNextTime = false;
            this.txtPath.SelectionStart = 0;
            this.txtPath.Size = new System.Drawing.Size(265, 25);
            this.txtPath.TabIndex = 9;
            this.txtPath.Text = "";
            this.txtPath.TSValueType = enTSTextBoxValueType.String;
            // 
            // btnSelectPic
            // 
            this.btnSelectPic.Location = new System.Drawing.Point(283, 40);
            this.btnSelectPic.Name = "btnSelectPic";
            this.btnSelectPic.Size = new System.Drawing.Size(91, 23);
            this.btnSelectPic.TabIndex = 10;
            this.btnSelectPic.Text = "";
            this.btnSelectPic.UseVisualStyleBackColor = true;
            this.btnSelectPic.Click += new System.EventHandler(this.btnSelectPic_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // EditSteelImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnSelectPic);
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.gbView);
            this.Controls.Add(this.txtChildItemDesce);
            this.Name = "EditSteelImage";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(387, 369);
            this.gbView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbView)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
