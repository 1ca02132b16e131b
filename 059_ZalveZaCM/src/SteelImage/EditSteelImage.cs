/*
 * Lets the user pick an image file, preview it and give it a description, then stores a new image
 * row for a door header. The constructor records the header and detail ids and, for an existing
 * detail id, loads its description through view query 254100. The select button fills the
 * read-only path box, proposes the file name as the description and draws a preview. Save checks
 * both fields and, only while the detail id is 0, loads the image, shrinks wide images, sends the
 * row through procedure 254100, takes the returned id, and then closes the page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;

using ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.Helper;

namespace ZalveZa.CM.SteelImage
{
    public class EditSteelImage : UIBase.UIPageBase
    {
        private long _BOMDoorHeaderID;  //表头
        /// <summary>
        /// Zero means no stored record yet; SetTempContent replaces it with the id returned after
        /// the first save.
        /// </summary>
        private long _BOMDoorDetailImageID; //表身
        private long _SteelImageID;     //钢制类图片

        System.ComponentModel.IContainer components = null;
        
        private TSEditor txtPath;
        private System.Windows.Forms.GroupBox gbView;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private ERPToolButtonPerm btnSave;
        private ERPToolButtonPerm btnClose;
        private ZalveZa.Controls.TSEditor txtChildItemDesce;
        private System.Windows.Forms.Button btnSelectPic;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.PictureBox pbView;

        public EditSteelImage(long lBOMDoorHeaderID,long lBOMDoorDetailImageID)
        {
            InitializeComponent();
            DialogSizeAuto = true;
            _BOMDoorHeaderID = lBOMDoorHeaderID;
            _BOMDoorDetailImageID = lBOMDoorDetailImageID;
            // Runs after InitializeComponent because GetContent writes into txtChildItemDesce,
            // which must already exist.
            if (lBOMDoorDetailImageID > 0)
            {
                GetContent(lBOMDoorDetailImageID);
            }
        }

        public override void PreShowPage()
        {
            // The base preparation runs first; then the page-ready event is raised with fresh
            // arguments.
            base.PreShowPage();
            ZalveZa.BaseType.UIReadyEventArgs e =  new ZalveZa.BaseType.UIReadyEventArgs();
            OnPageReady(e);
        }

        private void btnClose_OnToolClick(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnSave_OnToolClick(object sender, EventArgs e)
        {
            try
            {
                // Value4DB is compared through its string form, so an unset path and an empty path
                // are both rejected here.
                if (txtPath.Value4DB.ToString() == "")
                {
                    WinFunction.ShowNormalMessage("[图片路径]不能为空，请选择门窗图片！");
                    return;
                }
                if (txtChildItemDesce.Value4DB.ToString() == "")
                {
                    WinFunction.ShowNormalMessage("[图示描述]不能为空！");
                    return;
                }
                // Only a new record is written; with a detail id already set, Save just closes the
                // page.
                if (_BOMDoorDetailImageID == 0)//增加
                {
                    System.Drawing.Image image = System.Drawing.Image.FromFile(txtPath.Value4DB.ToString());
                    // Images wider than 500 pixels are recompressed from the file to width 500,
                    // for example 1200 to 500; an image 400 wide is stored as loaded.
                    if (image.Width > 500)
                    {
                        image = ZalveZa.PageCommon.PageCommonHelper.DealWithImage.GetCompressedImageWithWidth(txtPath.Value4DB.ToString(), 500);
                    }
                    SetTempContent(image);
                }
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnSelectPic_OnToolClick(object sender, EventArgs e)
        {
            try
            {
                // Clearing FileName stops the previous choice from showing again; an empty Filter
                // places no file-type restriction.
                openFileDialog1.FileName = "";
                openFileDialog1.Filter = "";
                openFileDialog1.Multiselect = false;
                openFileDialog1.ShowDialog();

                // A cancelled dialog leaves FileNames empty, so the earlier path, description and
                // preview stay as they were.
                if (openFileDialog1.FileNames.Length == 0)
                {
                    return;
                }

                txtPath.Value4DB = openFileDialog1.FileNames[0];

                System.IO.FileInfo file = new System.IO.FileInfo(txtPath.Value4DB.ToString());
                long filesize = file.Length;//文件大小，这里是b为单位

                // The description defaults to the file name without its extension, for example
                // door.png gives door; a name with no extension is used whole.
                txtChildItemDesce.Value4DB = file.Extension == ""
                    ? openFileDialog1.SafeFileName
                    : openFileDialog1.SafeFileName.Replace(file.Extension, "");

                System.Drawing.Image img;
                img = Image.FromFile(txtPath.Value4DB.ToString());

                // The picture is stretched to the PictureBox's current size, so the aspect ratio
                // is not kept; a 1000 by 500 image drawn into 356 by 234 is squeezed across.
                System.Drawing.Bitmap newImage = new Bitmap(pbView.Width, pbView.Height);
                using (System.Drawing.Graphics gc = Graphics.FromImage(newImage))
                {
                    gc.DrawImage(img, 0, 0, pbView.Width, pbView.Height);
                }

                pbView.Image = newImage;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void GetContent(long e)
        {
            // Builds a filter text such as BOMDoorDetailImageID=7 for view query 254100.
            string s = "BOMDoorDetailImageID=" + e;
            DataView dv = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.
                ExecuteViewQuery(254100,
                s
                ) as DataView;

            // With no matching row, the description box keeps the value it already had.
            if (dv.Count <= 0)
            {
                return;
            }

            txtChildItemDesce.Value4DB = dv[0]["ChildItemDesc"].ToString();
        }

        /// <summary>
        /// 保存临时存储
        /// </summary>
        /// <param name="e"></param>
        private void SetTempContent(System.Drawing.Image e)
        {
            // Builds a one-row table whose columns match the parameters of procedure 254100;
            // BOMDoorDetailImageID gets no value because the record is new.
            DataTable dt = new DataTable();
            dt.Columns.Add("BOMDoorDetailImageID", typeof(long));
            dt.Columns.Add("BOMDoorHeaderID", typeof(long));
            dt.Columns.Add("SteelImageContent", typeof(string));
            dt.Columns.Add("ChildItemDesc", typeof(string));

            DataRow dr = dt.NewRow();

            dr["BOMDoorHeaderID"] = this._BOMDoorHeaderID;
            dr["ChildItemDesc"] = txtChildItemDesce.Value4DB;
            // The image is turned into a string by GetValue4DBFromImage so it fits the string
            // column SteelImageContent.
            dr["SteelImageContent"] = ZalveZa.UIControl.CommonFuntion.GetValue4DBFromImage(e);

            dt.Rows.Add(dr);
            // AcceptChanges marks the new row as unchanged before the table is passed on.
            dt.AcceptChanges();

            DataView dv = null;
            DataSet ds = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.
                ExecuteSP(254100,
                dt, ref dv, ref ds);

            // The new id is read from column @BOMDoorDetailImageID of the first result row; if
            // nothing comes back, the id stays 0.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                _BOMDoorDetailImageID = Convert.ToInt64(ds.Tables[0].Rows[0]["@BOMDoorDetailImageID"]);
            }
        }

        private void InsertSteelImage()
        {
            // Sends both ids and the description through procedure 254101; the SteelImageID column
            // is added, but no value is assigned to it.
            DataTable dt = new DataTable();
            dt.Columns.Add("BOMDoorDetailImageID", typeof(long));
            dt.Columns.Add("BOMDoorHeaderID", typeof(long));
            dt.Columns.Add("SteelImageID", typeof(long));
            dt.Columns.Add("ChildItemDesc", typeof(string));
            DataRow dr = dt.NewRow();

            dr["BOMDoorDetailImageID"] = this._BOMDoorDetailImageID;
            dr["BOMDoorHeaderID"] = this._BOMDoorHeaderID;
            dr["ChildItemDesc"] = txtChildItemDesce.Value4DB;

            dt.Rows.Add(dr);
            dt.AcceptChanges();

            DataView dv = null;
            DataSet ds = null;

            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.
                ExecuteSP(254101,
                dt, ref dv, ref ds);
        }

        protected override void Dispose(bool disposing)
        {
            // Frees the designer component container only on an explicit dispose, then leaves the
            // rest to the base page.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 控件初始化

        /// <summary>
        /// Sets up the controls: the path box is read-only, so only the select button can fill it,
        /// and pbView fills gbView, which sets the preview size used when drawing.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditSteelImage));
            this.txtChildItemDesce = new ZalveZa.Controls.TSEditor();
            this.gbView = new System.Windows.Forms.GroupBox();
            this.pbView = new System.Windows.Forms.PictureBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnSave = new ZalveZa.Controls.ERPToolButtonPerm();
            this.txtPath = new ZalveZa.Controls.TSEditor();
            this.btnSelectPic = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.gbView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbView)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtPath
            // 
            this.txtPath.CaptionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.txtPath.Caption = "";
            this.txtPath.GetFocusMember = ZalveZa.UIControl.enTSTextBoxMemberType.True;
            this.txtPath.IncludeNCodeForbidden = false;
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
            this.txtPath.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.String;
            this.txtPath.ListColumns.Add("SteelImageCode");
            this.txtPath.ListColumns.Add("SteelImageName");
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
            this.btnSave.Click += new System.EventHandler(this.btnSave_OnToolClick);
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
            this.btnClose.Click += new System.EventHandler(this.btnClose_OnToolClick);
            // 
            // txtChildItemDesce
            // 
            this.txtChildItemDesce.Caption = "";
            this.txtChildItemDesce.GetFocusMember = ZalveZa.UIControl.enTSTextBoxMemberType.True;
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
            this.txtChildItemDesce.Text = "txtChildItemDesce";
            this.txtChildItemDesce.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.String;
            // 
            // btnSelectPic
            // 
            this.btnSelectPic.Location = new System.Drawing.Point(283, 40);
            this.btnSelectPic.Name = "btnSelectPic";
            this.btnSelectPic.Size = new System.Drawing.Size(91, 23);
            this.btnSelectPic.TabIndex = 10;
            this.btnSelectPic.Text = "btnSelectPic";
            this.btnSelectPic.UseVisualStyleBackColor = true;
            this.btnSelectPic.Click += new System.EventHandler(this.btnSelectPic_OnToolClick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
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
