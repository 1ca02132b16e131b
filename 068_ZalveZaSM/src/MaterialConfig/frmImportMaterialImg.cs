/*
 * Lets the user choose a folder of .jpg, .bmp, .gif and .png images and attach each one as a
 * material picture to the material record whose name or code matches the file name without its
 * extension. Choosing a folder fills the shared fileInfo array and sets the progress range. Import
 * then starts a background thread that reads that array and fetches all candidate records in one
 * query filtered by item type. It filters the result in memory for each file and marshals progress
 * and the final message back to the UI thread with Invoke.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.SM.MaterialConfig
{
    public class frmImportMaterialImg : UIPageBase
    {
        /// <summary>
        /// Written by the folder handler on the UI thread and read by the import thread; import
        /// refuses to start while it is null or empty.
        /// </summary>
        private FileInfo[] fileInfo;
        /// <summary>
        /// Item type used in the query filter: tab 0, 1 and 2 map to 1, 2 and 3, and any other tab
        /// index leaves it at the default 0.
        /// </summary>
        private int iItemType;
        public frmImportMaterialImg(int iItemTypeTab)
        {
            InitializeComponent();
            DialogSizeAuto = true;

            PageTitle = "批量导入原材料图片";
            // Read-only, so the path can only come from the folder dialog, keeping the box in step
            // with fileInfo.
            txtFilePath.ReadOnly = true;
            btnSelectFile.Focus();
            switch (iItemTypeTab)
            { 
                case 0://板件
                    iItemType = 1;
                    break;
                case 1://配件
                    iItemType = 2;
                    break;
                case 2://五金
                    iItemType = 3;
                    break;
            }
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs arg = new UIReadyEventArgs();
            OnPageReady(arg);
        }
        #region Event


        /// <summary>
        /// 导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImport_Click(object sender, EventArgs e)
        {
            // Covers both the case where no folder was chosen and a folder whose files all failed
            // the extension filter.
            if (fileInfo == null || fileInfo.Length == 0)
            {
                lblProgress.ForeColor = Color.Red;
                lblProgress.Text = "请选择需要导入的文件！";
                label2.Visible = false;
                lblMaximum.Visible = false;
                lblMinimum.Visible = false;
                return;
            }
            ResetProgressInfo();
            // ImportImage(int) cannot bind to either thread delegate, so this picks the
            // parameterless overload through ThreadStart.
            Thread T = new Thread(ImportImage);
            T.IsBackground = true;//设置线程为后台线程,这样当窗口关闭的时候,相应的线程也跟着关闭了
            T.Start();
     
        }
        /// <summary>
        /// 选择文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            // Clears any red message left by an earlier attempt before the dialog opens; on Cancel
            // the previous fileInfo and path stay as they were.
            ResetProgressInfo();
            FolderBrowserDialog folder = new FolderBrowserDialog();
            if (folder.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string selectedPath = folder.SelectedPath;
                    txtFilePath.Text = selectedPath;
                    DirectoryInfo DirInfo = new DirectoryInfo(selectedPath);
                    fileInfo = DirInfo.GetFiles();

                    if (fileInfo.Count()!=0)
                    {
                        // The extension comparison ignores case, so files such as PHOTO.JPG
                        // are kept. The progress maximum is set from the filtered count, which
                        // may be zero even though the folder had files.
                        fileInfo = fileInfo.Where(e1 => ((e1.Extension.ToLowerInvariant() == ".jpg") || (e1.Extension.ToLowerInvariant() == ".bmp") || (e1.Extension.ToLowerInvariant() == ".gif") || (e1.Extension.ToLowerInvariant() == ".png"))).ToArray();
                        pbExecute.Minimum = 0;
                        pbExecute.Maximum = fileInfo.Length;
                        lblMaximum.Text = fileInfo.Length.ToString();
                    }
                    else
                    {
                        lblProgress.ForeColor = Color.Red;
                        lblProgress.Text = "该文件夹中没有文件！";
                        label2.Visible = false;
                        lblMaximum.Visible = false;
                        lblMinimum.Visible = false;
                    }
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        #endregion

        #region Method


        /// <summary>
        /// Restores the normal progress display that the empty-folder, no-file and finished states
        /// hide or turn red.
        /// </summary>
        private void ResetProgressInfo()
        {
            lblProgress.ForeColor = Color.Black;
            lblProgress.Text = "当前进度：";
            label2.Visible = true;
            lblMaximum.Visible = true;
            lblMinimum.Visible = true;
        }

        /// <summary>
        /// Runs on the UI thread through Invoke; the clamp keeps Value within Maximum, since
        /// ProgressBar.Value throws when set above its Maximum.
        /// </summary>
        private void ImportImageUpdateUIOver(int iIndex)
        {
            this.pbExecute.Value = Math.Min(iIndex, this.pbExecute.Maximum);
        }

        /// <summary>
        /// Shares its name with the thread entry but only shows the count of files processed so
        /// far.
        /// </summary>
        private void ImportImage(int iIndex)
        {
            this.lblMinimum.Text = iIndex.ToString();
        }

        private void ImportImage()
        {
            try
            {
                //获取物料信息

                DataView dataView = new DataView();
                int iIndex = 0;
                StringBuilder sb = new StringBuilder();
                bool bByNCode = radbtn4NCode.Checked;

                FileInfo[] fileInfolist = fileInfo;
                foreach (FileInfo item in fileInfolist)
                {
                    // Builds a quoted, comma-separated list for the IN clause, doubling single
                    // quotes, so A1.jpg and B'2.png give 'A1','B''2', before TrimEnd drops the
                    // last comma.
                    sb.AppendFormat("'{0}',", item.Name.Replace(item.Extension, "").Replace("'", "''"));
                }

                // Name matching is the designer default; code matching applies only when that
                // radio button is checked, and the same choice drives the per-file filter below.
                if (!bByNCode)
                {
                    dataView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30800, "NCodeItemID,NCodeName,NCode", string.Format("NCodeName in ({0}) and ItemType = {1}", sb.ToString().TrimEnd(','), iItemType));
                }
                else
                {
                    dataView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30800, "NCodeItemID,NCodeName,NCode", string.Format("NCode in ({0}) and ItemType = {1}", sb.ToString().TrimEnd(','), iItemType));
                }

                // iIndex counts files started rather than files matched, so the bar and counter
                // reach the maximum even when some files have no record.
                for (int i = 0; i < fileInfolist.Length; i++)
                {
                    FileInfo item = fileInfolist[i];
                    iIndex++;
                    // Invoke blocks until the UI thread applies the update, so progress never runs
                    // ahead of the loop.
                    this.pbExecute.Invoke(new Action<int>(ImportImageUpdateUIOver), new object[] { iIndex });
                    this.lblMinimum.Invoke(new Action<int>(ImportImage), new object[] { iIndex });
                    if (!bByNCode)
                    {
                        // Filters the already fetched view instead of querying again; a file with
                        // no matching row is skipped silently, and when several rows match only
                        // the first is used.
                        dataView.RowFilter = string.Format("NCodeName = '{0}'", item.Name.Replace(item.Extension, "").Replace("'", "''"));
                        if (dataView.Count > 0)
                        {
                            Int64 NCodeItemID = Convert.ToInt64((dataView[0].Row)["NCodeItemID"]);
                            // Disposing the Image releases the lock that Image.FromFile holds on
                            // the file once the picture has been saved.
                            using (Image img = Image.FromFile(item.FullName))
                            {
                                ZalveZa.PageCommon.CommonHelper.SaveFileAccessory(NCodeItemID, ZalveZa.PageCommon.eAccessoryBillType.MaterialPic, "", img);
                            }
                        }
                    }
                    else
                    {
                        dataView.RowFilter = string.Format("NCode = '{0}'", item.Name.Replace(item.Extension, "").Replace("'", "''"));
                        if (dataView.Count > 0)
                        {
                            Int64 NCodeItemID = Convert.ToInt64((dataView[0].Row)["NCodeItemID"]);
                            using (Image img = Image.FromFile(item.FullName))
                            {
                                ZalveZa.PageCommon.CommonHelper.SaveFileAccessory(NCodeItemID, ZalveZa.PageCommon.eAccessoryBillType.MaterialPic, "", img);
                            }
                        }
                    }
                    // Compares against the local copy, not the field, so the finish message
                    // appears only when the loop reaches the last file of the list being imported.
                    if (iIndex == fileInfolist.Length)
                    {
                        this.Invoke(new Action<int>(UpdateUIOverFinally), new object[] { iIndex });
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop at the current file; pictures saved for earlier
                // files remain, and the finish message is not shown.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Marks the end of the import in red and hides the counter labels until the next
        /// ResetProgressInfo.
        /// </summary>
        private void UpdateUIOverFinally(int i)
        {
            this.lblProgress.ForeColor = Color.Red;
            this.lblProgress.Text = "导入完成！";
            label2.Visible = false;
            lblMaximum.Visible = false;
            lblMinimum.Visible = false;
        }
        #endregion

        /// <summary>
        /// Disposes the designer container, which owns timer1, before the base class releases the
        /// rest of the page.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtFilePath = new ZalveZa.Controls.TSEditor();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radbtn4NCode = new System.Windows.Forms.RadioButton();
            this.radbtn4Name = new System.Windows.Forms.RadioButton();
            this.btnSelectFile = new ZalveZa.UIControl.TSImageButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblMaximum = new System.Windows.Forms.Label();
            this.lblMinimum = new System.Windows.Forms.Label();
            this.lblProgress = new System.Windows.Forms.Label();
            this.pbExecute = new System.Windows.Forms.ProgressBar();
            this.btnImport = new ZalveZa.UIControl.TSImageButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtFilePath
            // 
            this.txtFilePath.AlwaysPromptItemModel = false;
            this.txtFilePath.Caption = "文件路径：";
            this.txtFilePath.IncludeNCodeForbidden = false;
            this.txtFilePath.Location = new System.Drawing.Point(3, 3);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.NCodeClassID = 0;
            this.txtFilePath.PromptBizObjID = 0;
            this.txtFilePath.ResetInputPromptDataNextTime = false;
            this.txtFilePath.SelectionStart = 0;
            this.txtFilePath.ShowImageBox = false;
            this.txtFilePath.Size = new System.Drawing.Size(426, 25);
            this.txtFilePath.TabIndex = 21;
            this.txtFilePath.Text = "";
            this.txtFilePath.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Value;
            this.txtFilePath.WordWrap = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radbtn4NCode);
            this.panel1.Controls.Add(this.radbtn4Name);
            this.panel1.Controls.Add(this.btnImport);
            this.panel1.Controls.Add(this.btnSelectFile);
            this.panel1.Controls.Add(this.txtFilePath);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(583, 54);
            this.panel1.TabIndex = 22;
            // 
            // radbtn4NCode
            // 
            this.radbtn4NCode.AutoSize = true;
            this.radbtn4NCode.Location = new System.Drawing.Point(106, 34);
            this.radbtn4NCode.Name = "radbtn4NCode";
            this.radbtn4NCode.Size = new System.Drawing.Size(83, 16);
            this.radbtn4NCode.TabIndex = 24;
            this.radbtn4NCode.Text = "按编码匹配";
            this.radbtn4NCode.UseVisualStyleBackColor = true;
            // 
            // radbtn4Name
            // 
            this.radbtn4Name.AutoSize = true;
            this.radbtn4Name.Checked = true;
            this.radbtn4Name.Location = new System.Drawing.Point(4, 35);
            this.radbtn4Name.Name = "radbtn4Name";
            this.radbtn4Name.Size = new System.Drawing.Size(83, 16);
            this.radbtn4Name.TabIndex = 23;
            this.radbtn4Name.TabStop = true;
            this.radbtn4Name.Text = "按名称匹配";
            this.radbtn4Name.UseVisualStyleBackColor = true;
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
            this.btnSelectFile.Text = "选择文件";
            this.btnSelectFile.UseVisualStyleBackColor = true;
            this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 54);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(583, 96);
            this.panel2.TabIndex = 23;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lblMaximum);
            this.groupBox1.Controls.Add(this.lblMinimum);
            this.groupBox1.Controls.Add(this.lblProgress);
            this.groupBox1.Controls.Add(this.pbExecute);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(583, 96);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "反馈信息";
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
            this.lblProgress.Text = "当前进度：";
            // 
            // pbExecute
            // 
            this.pbExecute.Location = new System.Drawing.Point(16, 47);
            this.pbExecute.Name = "pbExecute";
            this.pbExecute.Size = new System.Drawing.Size(550, 32);
            this.pbExecute.TabIndex = 9;
            // 
            // btnImport
            // 
            this.btnImport.BorderColor = System.Drawing.Color.Black;
            this.btnImport.ClickImage = null;
            this.btnImport.DefaultImage = null;
            this.btnImport.FlatAppearance.BorderSize = 0;
            this.btnImport.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnImport.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnImport.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnImport.HoverImage = null;
            this.btnImport.Location = new System.Drawing.Point(195, 29);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(67, 23);
            this.btnImport.TabIndex = 22;
            this.btnImport.Text = "导入";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.label1_Click);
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
            // frmImportMaterialImg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "frmImportMaterialImg";
            this.Size = new System.Drawing.Size(583, 150);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private ZalveZa.Controls.TSEditor txtFilePath;
        private System.Windows.Forms.Panel panel1;
        private ZalveZa.UIControl.TSImageButton btnSelectFile;
        private System.Windows.Forms.RadioButton radbtn4Name;
        private System.Windows.Forms.RadioButton radbtn4NCode;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ProgressBar pbExecute;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.Label lblMaximum;
        private System.Windows.Forms.Label lblMinimum;
        private ZalveZa.UIControl.TSImageButton btnImport;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label2;

    }
}
