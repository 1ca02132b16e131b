/*
 * A Windows Forms page that bulk-imports images from a chosen folder and attaches each one to a
 * code item of one class. btnSelectFile_Click fills mFileInfoArray with the folder's .jpg, .png,
 * .gif and .bmp files and sizes the progress bar. btnImport_Click then starts Save4Name on a
 * background thread. Save4Name looks up each file's base name against NCodeName in dbo.BDNCode,
 * reports progress through Invoke, and then saves each matched image. A folder must be selected
 * before importing, because the import only reads mFileInfoArray.
 */
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;
namespace ZalveZa.BD
{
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
    using ZalveZa.Controls;
    using ZalveZa.UIBase;
    using ZalveZa.Helper;
    using ZalveZa.PageCommon;
    using ZalveZa.UIControl;

    public class frmImportImg : UIPageBase
    {
        private FileInfo[] mFileInfoArray;
        private string mNCodeClassName = string.Empty;
        public new StringDict mPageParms;
        private long mParentNCodeItemID;
        private long mNCodeClassID;
        private Panel panel1;
        private RadioButton radBtn4Note;
        private RadioButton radBtn4Name;
        private TSImageButton btnImport;
        private TSImageButton btnSelectFile;
        private TSEditor txtFilePath;
        private GroupBox groupBox1;
        private Label label2;
        private Label lblMaximum;
        private Label lblMinimum;
        private Label lblProgress;
        private ProgressBar pbExecute;
        private IContainer components = null;

        /// <summary>
        /// Each page parameter is optional. A missing key leaves the name empty and the IDs at 0,
        /// and Convert.ToInt64 throws on a non-numeric value. InitializeComponent must run before
        /// the later lines touch txtFilePath or btnSelectFile.
        /// </summary>
        public frmImportImg(StringDict pageParms)
        {
            if (pageParms.Keys.Contains<string>("strNCodeClassName"))
            {
                this.mNCodeClassName = pageParms["strNCodeClassName"];
            }
            if (pageParms.Keys.Contains<string>("lngNCodeClassID"))
            {
                this.mNCodeClassID = Convert.ToInt64(pageParms["lngNCodeClassID"]);
            }
            if (pageParms.Keys.Contains<string>("lParentNCodeItemID"))
            {
                this.mParentNCodeItemID = Convert.ToInt64(pageParms["lParentNCodeItemID"]);
            }
            InitializeComponent();
            this.DialogSizeAuto = true;
            PageTitle = string.Format("批量导入{0}图片", this.mNCodeClassName);
            this.txtFilePath.ReadOnly = true;
            this.btnSelectFile.Focus();
        }

        /// <summary>
        /// Raises the page-ready event with fresh arguments once the base preparation is done.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            base.OnPageReady(e);
        }

        /// <summary>
        /// Opening the dialog first resets the status labels. Cancelling returns early and keeps
        /// any earlier file list and path.
        /// </summary>
        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            string selectedPath;
            this.ShowProgress();
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                selectedPath = dialog.SelectedPath;
                this.txtFilePath.Text = selectedPath;
                DirectoryInfo info = new DirectoryInfo(selectedPath);
                this.mFileInfoArray = info.GetFiles();
                // This emptiness check runs before the extension filter. A folder holding only
                // non-image files passes here with a bar maximum of 0, and btnImport_Click then
                // reports it as empty.
                if (this.mFileInfoArray.Count<FileInfo>() == 0)
                {
                    this.lblProgress.ForeColor = Color.Red;
                    this.lblProgress.Text = "未找到任何图片";
                    this.label2.Visible = false;
                    this.lblMaximum.Visible = false;
                    this.lblMinimum.Visible = false;
                    return;
                }
                // The extension comparison ignores case, so "A.JPG" is kept, while ".jpeg" and
                // ".tif" files are dropped.
                this.mFileInfoArray = (from a in this.mFileInfoArray
                                       where (a.Extension.ToLowerInvariant() == ".jpg") || (a.Extension.ToLowerInvariant() == ".png") || (a.Extension.ToLowerInvariant() == ".gif") || (a.Extension.ToLowerInvariant() == ".bmp")
                                       select a).ToArray<FileInfo>();
                this.pbExecute.Minimum = 0;
                // The bar's range equals the number of image files, because Save4Name advances it
                // by one per file.
                this.pbExecute.Maximum = this.mFileInfoArray.Length;
                this.lblMaximum.Text = this.mFileInfoArray.Length.ToString();
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        /// <summary>
        /// mFileInfoArray is null until a folder has been selected, so both cases show the
        /// not-found message.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            if ((this.mFileInfoArray == null) || (this.mFileInfoArray.Length == 0))
            {
                this.lblProgress.ForeColor = Color.Red;
                this.lblProgress.Text = "未找到任何图片";
                this.label2.Visible = false;
                this.lblMaximum.Visible = false;
                this.lblMinimum.Visible = false;
                return;
            }
            this.ShowProgress();
            // The import runs off the UI thread so the form stays responsive. IsBackground lets
            // the process exit without waiting for it.
            new Thread(() => this.Save4Name()) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Restores the normal black status text and shows the "current / total" counters.
        /// </summary>
        private void ShowProgress()
        {
            this.lblProgress.ForeColor = Color.Black;
            this.lblProgress.Text = "";
            this.label2.Visible = true;
            this.lblMaximum.Visible = true;
            this.lblMinimum.Visible = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.radBtn4Note = new RadioButton();
            this.radBtn4Name = new RadioButton();
            this.txtFilePath = new TSEditor();
            this.btnImport = new TSImageButton();
            this.btnSelectFile = new TSImageButton();
            this.groupBox1 = new GroupBox();
            this.pbExecute = new ProgressBar();
            this.label2 = new Label();
            this.lblMaximum = new Label();
            this.lblMinimum = new Label();
            this.lblProgress = new Label();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.panel1.Controls.Add(this.radBtn4Note);
            this.panel1.Controls.Add(this.radBtn4Name);
            this.panel1.Controls.Add(this.btnImport);
            this.panel1.Controls.Add(this.btnSelectFile);
            this.panel1.Controls.Add(this.txtFilePath);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x21b, 0x36);
            this.panel1.TabIndex = 0x17;
            this.radBtn4Note.AutoSize = true;
            this.radBtn4Note.Location = new Point(0xd5, 0x22);
            this.radBtn4Note.Name = "radbtn4NCode";
            this.radBtn4Note.Size = new Size(0x83, 0x10);
            this.radBtn4Note.TabIndex = 0x18;
            this.radBtn4Note.Text = "按图片备注标识";
            this.radBtn4Note.UseVisualStyleBackColor = true;
            this.radBtn4Name.AutoSize = true;
            this.radBtn4Name.Checked = true;
            this.radBtn4Name.Location = new Point(4, 0x23);
            this.radBtn4Name.Name = "radbtn4Name";
            this.radBtn4Name.Size = new Size(0xcb, 0x10);
            this.radBtn4Name.TabIndex = 0x17;
            this.radBtn4Name.TabStop = true;
            this.radBtn4Name.Text = "按图片所在文件名称标识";
            this.radBtn4Name.UseVisualStyleBackColor = true;
            this.txtFilePath.AlwaysPromptItemModel = false;
            this.txtFilePath.Caption = "";
            this.txtFilePath.IncludeNCodeForbidden = false;
            this.txtFilePath.Location = new Point(3, 3);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.NCodeClassID = 0;
            this.txtFilePath.PromptBizObjID = 0;
            this.txtFilePath.ResetInputPromptDataNextTime = false;
            this.txtFilePath.SelectionStart = 0;
            this.txtFilePath.ShowImageBox = false;
            this.txtFilePath.Size = new Size(0x1aa, 0x19);
            this.txtFilePath.TabIndex = 0x15;
            this.txtFilePath.Text = "";
            this.txtFilePath.ValueMember = enTSTextBoxMemberType.Text;
            this.txtFilePath.WordWrap = true;
            this.btnImport.BorderColor = Color.Black;
            this.btnImport.ClickImage = null;
            this.btnImport.DefaultImage = null;
            this.btnImport.FlatAppearance.BorderSize = 0;
            this.btnImport.FlatAppearance.MouseDownBackColor = SystemColors.Control;
            this.btnImport.FlatAppearance.MouseOverBackColor = SystemColors.Control;
            this.btnImport.FlatStyle = FlatStyle.Popup;
            this.btnImport.HoverImage = null;
            this.btnImport.Location = new Point(0x15b, 0x1d);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new Size(0x43, 0x17);
            this.btnImport.TabIndex = 0x16;
            this.btnImport.Text = "导入";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new EventHandler(this.btnImport_Click);
            this.btnSelectFile.BorderColor = Color.Black;
            this.btnSelectFile.ClickImage = null;
            this.btnSelectFile.DefaultImage = null;
            this.btnSelectFile.FlatAppearance.BorderSize = 0;
            this.btnSelectFile.FlatAppearance.MouseDownBackColor = SystemColors.Control;
            this.btnSelectFile.FlatAppearance.MouseOverBackColor = SystemColors.Control;
            this.btnSelectFile.FlatStyle = FlatStyle.Popup;
            this.btnSelectFile.HoverImage = null;
            this.btnSelectFile.Location = new Point(0x1b3, 5);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Size = new Size(0x43, 0x17);
            this.btnSelectFile.TabIndex = 0x16;
            this.btnSelectFile.Text = "选择";
            this.btnSelectFile.UseVisualStyleBackColor = true;
            this.btnSelectFile.Click += new EventHandler(this.btnSelectFile_Click);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lblMaximum);
            this.groupBox1.Controls.Add(this.lblMinimum);
            this.groupBox1.Controls.Add(this.lblProgress);
            this.groupBox1.Controls.Add(this.pbExecute);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(0, 0x36);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x21b, 0x60);
            this.groupBox1.TabIndex = 0x18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            this.pbExecute.Location = new Point(0x10, 0x2f);
            this.pbExecute.Name = "pbExecute";
            this.pbExecute.Size = new Size(550, 0x20);
            this.pbExecute.TabIndex = 9;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("宋体", 10f);
            this.label2.Location = new Point(0x72, 0x16);
            this.label2.Name = "label2";
            this.label2.Size = new Size(14, 14);
            this.label2.TabIndex = 13;
            this.label2.Text = "/";
            this.lblMaximum.AutoSize = true;
            this.lblMaximum.Font = new Font("宋体", 11f);
            this.lblMaximum.Location = new Point(0x86, 0x15);
            this.lblMaximum.Name = "lblMaximum";
            this.lblMaximum.Size = new Size(15, 15);
            this.lblMaximum.TabIndex = 12;
            this.lblMaximum.Text = "";
            this.lblMinimum.AutoSize = true;
            this.lblMinimum.Font = new Font("宋体", 11f);
            this.lblMinimum.Location = new Point(0x5d, 0x15);
            this.lblMinimum.Name = "lblMinimum";
            this.lblMinimum.Size = new Size(15, 15);
            this.lblMinimum.TabIndex = 11;
            this.lblMinimum.Text = "";
            this.lblProgress.AutoSize = true;
            this.lblProgress.Font = new Font("宋体", 11f);
            this.lblProgress.Location = new Point(0x10, 0x15);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new Size(0x52, 15);
            this.lblProgress.TabIndex = 10;
            this.lblProgress.Text = "已导入进度：";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.panel1);
            base.Name = "frmImportImg1";
            base.Size = new Size(0x21b, 150);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Clamps the value because ProgressBar throws ArgumentOutOfRangeException when Value
        /// exceeds Maximum.
        /// </summary>
        private void pbExecute_ValueChanged(int Value)
        {
            this.pbExecute.Value = Math.Min(Value, this.pbExecute.Maximum);
        }

        /// <summary>
        /// Shows the running count of processed files next to the "/" label.
        /// </summary>
        private void sExecute_NCodeCount(int Value)
        {
            this.lblMinimum.Text = Value.ToString();
        }

        /// <summary>
        /// The count argument is unused. This only clears the status text and hides the counters
        /// once the loop has finished.
        /// </summary>
        private void sExecute_NCodeRunCount(int Value)
        {
            this.lblProgress.ForeColor = Color.Red;
            this.lblProgress.Text = "";
            this.label2.Visible = false;
            this.lblMaximum.Visible = false;
            this.lblMinimum.Visible = false;
        }

        /// <summary>
        /// Checking radBtn4Note makes missing names get a new code row. Otherwise, files whose
        /// names have no existing row are skipped.
        /// </summary>
        private void Save4Name()
        {
            int count = 0;
            int nCodeItemID = 0;
            StringBuilder builder = new StringBuilder();
            bool createNCode = this.radBtn4Note.Checked;
            // nCodeTable carries at most one row at a time, as the parameter table for creating a
            // single code item.
            DataTable nCodeTable = new DataTable();
            DataColumnCollection columns = nCodeTable.Columns;
            columns.Add("NCodeItemID", typeof(long));
            columns.Add("NCodeClassID", typeof(long));
            columns.Add("NCode", typeof(string));
            columns.Add("NCodeName", typeof(string));
            columns.Add("Description", typeof(string));
            columns.Add("ParentNCodeItemID", typeof(long));
            columns.Add("NCodeIsLeaf", typeof(int));
            columns.Add("IsFromDirect", typeof(int));
            // imageTable and its single reusable imageRow carry one item ID and its image flag to
            // the second stored procedure.
            DataTable imageTable = new DataTable();
            imageTable.Columns.Add("NCodeItemID", typeof(long));
            imageTable.Columns.Add("IsHasNCodeImage", typeof(bool));
            DataRow imageRow = imageTable.NewRow();
            bool hasImage = false;
            FileInfo[] fileInfoArray = this.mFileInfoArray;
            foreach (FileInfo fileInfo in fileInfoArray)
            {
                // Builds a quoted IN list of base names, doubling single quotes. For example,
                // "a.jpg" and "O'b.png" give "'a','O''b',".
                builder.Append(string.Format("'{0}',", fileInfo.Name.Replace(fileInfo.Extension, "").Replace("'", "''")));
            }
            // TrimEnd drops the trailing comma so the list is valid inside "in (...)".
            string text = builder.ToString().TrimEnd(new char[] { ',' });
            // One query fetches every matching row of this class up front. The loop then filters
            // this view instead of querying once per file.
            DataView view = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteDirectQuery("select NCodeItemID,NCodeName,NCode from dbo.BDNCode \r\nwhere NCodeName in (" + text + ") and NCodeClassID = " + this.mNCodeClassID);
            try
            {
                DataView resultView = null;
                DataSet result = null;
                foreach (FileInfo fileInfo in fileInfoArray)
                {
                    string newValue = fileInfo.Name.Replace(fileInfo.Extension, "");
                    count++;
                    // Progress advances before any skip or image load, so skipped files still
                    // count toward the total.
                    this.pbExecute.Invoke(new Action<int>(this.pbExecute_ValueChanged), new object[] { count });
                    this.lblMinimum.Invoke(new Action<int>(this.sExecute_NCodeCount), new object[] { count });
                    string image;
                    // Disposing the Image releases the file handle as soon as its database value
                    // has been produced.
                    using (Image img = Image.FromFile(fileInfo.FullName))
                        image = CommonFuntion.GetValue4DBFromImage(img);
                    if (createNCode)
                    {
                        DataRow row = nCodeTable.NewRow();
                        // RowFilter uses DataView expression syntax, which also needs doubled
                        // single quotes.
                        view.RowFilter = string.Format("NCodeName = '{0}'", newValue.Replace("'", "''"));
                        if (view.Count != 0)
                        {
                            nCodeItemID = (view[0].Row["NCodeItemID"] == DBNull.Value) ? 0 : Convert.ToInt32(view[0].Row["NCodeItemID"]);
                        }
                        else
                        {
                            // Clearing first ensures the procedure receives only this one new row.
                            // NCode is left unset.
                            nCodeTable.Clear();
                            row["NCodeItemID"] = DBNull.Value;
                            row["NCodeClassID"] = this.mNCodeClassID;
                            row["NCodeName"] = newValue;
                            row["Description"] = "";
                            // A parent ID of 0 means none, so ParentNCodeItemID stays null.
                            if (this.mParentNCodeItemID != 0L)
                            {
                                row["ParentNCodeItemID"] = this.mParentNCodeItemID;
                            }
                            row["NCodeIsLeaf"] = 1;
                            row["IsFromDirect"] = 0;
                            nCodeTable.Rows.Add(row);
                            PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001700, nCodeTable, ref resultView, ref result);
                            if ((result != null) && (result.Tables[0].Rows.Count > 0))
                            {
                                // The new item's ID is read from the "@NCodeItemID" column of the
                                // first result table.
                                nCodeItemID = (result.Tables[0].Rows[0]["@NCodeItemID"] == DBNull.Value) ? 0 : Convert.ToInt32(result.Tables[0].Rows[0]["@NCodeItemID"]);
                            }
                        }
                    }
                    else
                    {
                        // Without a name-matched row there is no item to attach the image to, so
                        // the file is skipped.
                        if ((view == null) || (view.Table.Rows.Count <= 0))
                        {
                            continue;
                        }
                        view.RowFilter = string.Format("NCodeName = '{0}'", newValue.Replace("'", "''"));
                        if (view.Count == 0)
                        {
                            continue;
                        }
                        nCodeItemID = (view[0].Row["NCodeItemID"] == DBNull.Value) ? 0 : Convert.ToInt32(view[0].Row["NCodeItemID"]);
                    }
                    CommonHelper.SaveImageByNCodeID(nCodeItemID, image, "1", true);
                    hasImage = true;
                    // The same detached row object is re-added after Clear. AcceptChanges then
                    // marks it unchanged before it is sent.
                    imageTable.Clear();
                    imageRow["NCodeItemID"] = nCodeItemID;
                    imageRow["IsHasNCodeImage"] = hasImage;
                    imageTable.Rows.Add(imageRow);
                    imageTable.AcceptChanges();
                    // Both out-parameters are reset so this call's results are not mixed with the
                    // earlier procedure call.
                    resultView = null;
                    result = null;
                    PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001713, imageTable, ref resultView, ref result);
                }
                // Because count increments before any continue, this holds whenever the loop
                // completes. An exception instead skips straight to the message below.
                if (count == fileInfoArray.Length)
                {
                    base.Invoke(new Action<int>(this.sExecute_NCodeRunCount), new object[] { count });
                }
            }
            catch (Exception exception)
            {
                // An exception, for example from Image.FromFile on an unreadable file, stops the
                // remaining files and shows the full exception text.
                WinFunction.ShowNormalMessage(exception.ToString());
            }
        }
    }
}
