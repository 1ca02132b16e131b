using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.Data;
using ZalveZa.UIBase;
using ZalveZa.Controls;
using ZalveZa.Helper;

namespace ZalveZa.BD
{
    public class frmExportImg : ZalveZa.UIBase.UIPageBase
    {
        private long lNCodeClassID = 0;
        private long lngParentNCodeItemID = 0;
        private string strClassName = string.Empty;
        public StringDict mPageParms;
        private System.ComponentModel.IContainer components = null;

        public frmExportImg(StringDict pageParms)
        {
            InitializeComponent();

            this.DialogSizeAuto = true;

            this.mPageParms = pageParms;

            if (pageParms.Keys.Contains("lngNCodeClassID"))
            {
                this.lNCodeClassID = Convert.ToInt64(pageParms["lngNCodeClassID"]);
            }

            strClassName = string.Empty;

            if (pageParms.Keys.Contains("strNCodeClassName"))
            {
                this.strClassName = pageParms["strNCodeClassName"];
            }

            this.PageTitle = string.Format("", strClassName);

            if (pageParms.Keys.Contains("lParentNCodeItemID"))
            {
                this.lngParentNCodeItemID = Convert.ToInt64(pageParms["lParentNCodeItemID"]);
            }

            this.txtFilePath.ReadOnly = true;
            this.btnSelectFile.Focus();

            this.btnExport.Click += (s, e) =>
            {
                try
                {
                    if(txtFilePath.Text== "")
                    {
                        WinFunction.ShowNormalMessage("请先选择目标文件夹。");
                        return;
                    }

                    string folderPath = txtFilePath.Text;
                    DataTable dtb = GetAccessorys();
                    if (dtb.Rows.Count <= 0)
                    {
                        WinFunction.ShowNormalMessage("所选编码项目类型没有设置图片，无法导出，操作中断。");
                        this.Close();
                        return;
                    }

                    int total = dtb.Rows.Count;
                    this.pbExecute.Maximum = total;
                    this.pbExecute.Value = 0;
                    this.lblMaximum.Text = total.ToString();
                    foreach (DataRow row in dtb.Rows)
                    {
                        SaveImage(row, folderPath);

                        this.pbExecute.Value = this.pbExecute.Value + 1;

                        this.lblMinimum.Text = this.pbExecute.Value.ToString();
                    }

                    if (WinFunction.ShowConfirmMessage("导出成功，是否打开文件夹") == DialogResult.Yes)
                    {
                        System.Diagnostics.Process.Start("Explorer", folderPath);
                    }
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };
            
            this.btnSelectFile.Click += (s, e) =>
            {
                try
                {
                    FolderBrowserDialog folderDialog = new FolderBrowserDialog();
                    folderDialog.ShowDialog();
                    if (!string.IsNullOrEmpty(folderDialog.SelectedPath))
                    {
                        txtFilePath.Text = folderDialog.SelectedPath;
                    }
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };

            this.btnCancel.Click += (s, e) =>
            {
                try
                {
                    this.Close();
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };
        }

        public override void PreShowPage()
        {
            base.PreShowPage();

            UIReadyEventArgs e = new UIReadyEventArgs();
            this.OnPageReady(e);
            return;
        }

        #region 私有方法

        //1 获取编码数据表中的图片
        private DataTable GetAccessorys()
        {
            string strSqlEx = string.Format(@"
select nc.NCodeName, a.AccessoryContent
from BDAccessory a
inner join BDNCode nc on
	nc.NCodeItemID = a.AccessoryBillID
where a.AccessoryBillType = 0 and a.AccessoryFileName = 1 and
	a.AccessoryIsPicture = 1 and isnull(a.AccessoryContent,'') not like '' and
    ( {0} = 0 or nc.ParentNCodeItemID = {0} ) and
	nc.NCodeClassID = {1}", lngParentNCodeItemID, lNCodeClassID);

            int iRecordCount = 0;
            enDataProxyError enDataProxyError = enDataProxyError.None;
            string strDBError = "";
            int iSqlExID = 0;

            System.Data.DataView dv = WSSynCaller.DirectQuery(strSqlEx, "", out iRecordCount, out enDataProxyError, out strDBError, out iSqlExID);

            WinFunction.ParseDBReturn(iRecordCount, enDataProxyError, strDBError);
            return dv.Table;
        }

        //将数据转换为图片并保存
        private void SaveImage(DataRow row, string strFolderPath)
        {
            string strName = (row["NCodeName"].ToString()).Trim(); //取"编码"列的数据
            Image image = CommonFuntion.GetImageFromValue4DB(row["AccessoryContent"].ToString().Trim());
            string extend = ".png";

            if (image.RawFormat.Equals(ImageFormat.Bmp))
            {
                extend = ".bmp";
            }
            else if (image.RawFormat.Equals(ImageFormat.Jpeg))
            {
                extend = ".jpg";
            }
            else if (image.RawFormat.Equals(ImageFormat.Gif))
            {
                extend = ".gif";
            }
            else if (image.RawFormat.Equals(ImageFormat.Png))
            {
                extend = ".png";
            }
            else if (image.RawFormat.Equals(ImageFormat.Tiff))
            {
                extend = ".tif";
            }

            string strFilePath = strFolderPath + "\\" + strName + extend;
            image.Save(strFilePath, image.RawFormat);
            
        }

        #endregion

        #region 资源释放

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnExport = new ZalveZa.UIControl.TSImageButton();
            this.btnSelectFile = new ZalveZa.UIControl.TSImageButton();
            this.txtFilePath = new ZalveZa.Controls.TSEditor();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblMaximum = new System.Windows.Forms.Label();
            this.lblMinimum = new System.Windows.Forms.Label();
            this.lblProgress = new System.Windows.Forms.Label();
            this.pbExecute = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new ZalveZa.UIControl.TSImageButton();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSelectFile);
            this.panel1.Controls.Add(this.txtFilePath);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(511, 38);
            this.panel1.TabIndex = 24;
            // 
            // btnExport
            // 
            this.btnExport.BorderColor = System.Drawing.Color.Black;
            this.btnExport.ClickImage = null;
            this.btnExport.DefaultImage = null;
            this.btnExport.FlatAppearance.BorderSize = 0;
            this.btnExport.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnExport.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnExport.HoverImage = null;
            this.btnExport.Location = new System.Drawing.Point(96, 90);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(67, 23);
            this.btnExport.TabIndex = 22;
            this.btnExport.Text = "";
            this.btnExport.UseVisualStyleBackColor = true;
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.BorderColor = System.Drawing.Color.Black;
            this.btnSelectFile.ClickImage = null;
            this.btnSelectFile.DefaultImage = null;
            this.btnSelectFile.FlatAppearance.BorderSize = 0;
            this.btnSelectFile.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnSelectFile.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnSelectFile.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSelectFile.HoverImage = null;
            this.btnSelectFile.Location = new System.Drawing.Point(435, 5);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Size = new System.Drawing.Size(67, 23);
            this.btnSelectFile.TabIndex = 22;
            this.btnSelectFile.Text = "";
            this.btnSelectFile.UseVisualStyleBackColor = true;
            // 
            // txtFilePath
            // 
            this.txtFilePath.AlwaysPromptItemModel = false;
            this.txtFilePath.Caption = "";
            this.txtFilePath.IncludeNCodeForbidden = false; //不显示找编码支持的禁用功能
            this.txtFilePath.Location = new System.Drawing.Point(3, 3);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.NCodeClassID = 0;
            this.txtFilePath.PromptBizObjID = 0;
            this.txtFilePath.ResetInputPromptDataNextTime = false;
            this.txtFilePath.SelectionStart = 0;
            this.txtFilePath.ShowImageBox = false;            //不显示图片选择按钮
            this.txtFilePath.Size = new System.Drawing.Size(426, 25);
            this.txtFilePath.TabIndex = 21;
            this.txtFilePath.Text = "";

            this.txtFilePath.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Name;
            this.txtFilePath.WordWrap = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lblMaximum);
            this.groupBox1.Controls.Add(this.btnExport);
            this.groupBox1.Controls.Add(this.lblMinimum);
            this.groupBox1.Controls.Add(this.lblProgress);
            this.groupBox1.Controls.Add(this.pbExecute);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 38);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(511, 119);
            this.groupBox1.TabIndex = 25;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 10F);
            this.label2.Location = new System.Drawing.Point(114, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(14, 14);
            this.label2.TabIndex = 13;
            this.label2.Text = "/";
            // 
            // lblMaximum
            // 
            this.lblMaximum.AutoSize = true;
            this.lblMaximum.Font = new System.Drawing.Font("宋体", 11F);
            this.lblMaximum.Location = new System.Drawing.Point(134, 21);
            this.lblMaximum.Name = "lblMaximum";
            this.lblMaximum.Size = new System.Drawing.Size(15, 15);
            this.lblMaximum.TabIndex = 12;
            this.lblMaximum.Text = "0";
            // 
            // lblMinimum
            // 
            this.lblMinimum.AutoSize = true;
            this.lblMinimum.Font = new System.Drawing.Font("宋体", 11F);
            this.lblMinimum.Location = new System.Drawing.Point(93, 21);
            this.lblMinimum.Name = "lblMinimum";
            this.lblMinimum.Size = new System.Drawing.Size(15, 15);
            this.lblMinimum.TabIndex = 11;
            this.lblMinimum.Text = "0";
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Font = new System.Drawing.Font("宋体", 11F);
            this.lblProgress.Location = new System.Drawing.Point(16, 21);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(82, 15);
            this.lblProgress.TabIndex = 10;
            this.lblProgress.Text = "导出进度：";
            // 
            // pbExecute
            // 
            this.pbExecute.Location = new System.Drawing.Point(16, 47);
            this.pbExecute.Name = "pbExecute";
            this.pbExecute.Size = new System.Drawing.Size(486, 32);
            this.pbExecute.TabIndex = 9;
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Black;
            this.btnCancel.ClickImage = null;
            this.btnCancel.DefaultImage = null;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.HoverImage = null;
            this.btnCancel.Location = new System.Drawing.Point(293, 90);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(67, 23);
            this.btnCancel.TabIndex = 23;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmExportImg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Name = "frmExportImg";
            this.Size = new System.Drawing.Size(511, 157);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private ZalveZa.UIControl.TSImageButton btnExport;
        private ZalveZa.UIControl.TSImageButton btnSelectFile;
        private ZalveZa.Controls.TSEditor txtFilePath;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblMaximum;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblMinimum;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.ProgressBar pbExecute;
        private ZalveZa.UIControl.TSImageButton btnCancel;
    }
}
