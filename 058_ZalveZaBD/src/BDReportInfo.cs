/*
 * An edit page for one report definition: its name, report type, template type, a compressed
 * template file, an optional compressed image, and printer settings stored per machine. The
 * constructor binds every combo box first, from a view query, the installed printers and the
 * default printer's paper sizes and sources. It then attaches the handlers and calls
 * LoadFirstData, so loading stored values fires the handlers that enable the dependent panels. The
 * browse handlers and LoadFirstData keep the template and image bytes in fields. btnOK_Click
 * builds a one-row table from the fields and controls, runs the insert or update procedure, raises
 * TSBDReportInfoAfterControl with the resulting id and closes the page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.BizObj;
using ZalveZa.UIBase;
using ZalveZa.PageCommon;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using ZalveZa.BD.Args;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.BD
{
    /// <summary>
    /// The page holds one record at a time; lReportInfoID decides whether saving inserts or
    /// updates.
    /// </summary>
    public class BDReportInfo : UIPageBase
    {
        /// <summary>
        /// Raised only by a successful OK, after the procedure has run, with the saved id, the name
        /// and the image bytes; Cancel closes without raising it.
        /// </summary>
        public event TSBDReportInfoEventHandle TSBDReportInfoAfterControl;

        /// <summary>
        /// Compressed template file bytes. They are null until a file is browsed or a stored record
        /// is loaded, and btnOK_Click generates a template when they are still null.
        /// </summary>
        private byte[] byteTemplateData;
        /// <summary>
        /// Compressed image bytes. A single zero byte stands for "no image", both when saving and
        /// when IsExistImage tests a loaded record.
        /// </summary>
        private byte[] byteTemplateDataImage;
        /// <summary>
        /// Stays 0 unless LoadFirstData finds a stored record, so 0 means insert and any other
        /// value means update; after an insert it takes the id the procedure returns.
        /// </summary>
        private long lReportInfoID;
        /// <summary>
        /// Paper size table bound to cbPaperType; cbPaperType_SelectedValueChanged also reads it to
        /// fill the size boxes, in millimetres.
        /// </summary>
        private DataTable dtTemplate;

        private System.ComponentModel.IContainer components = null;
        private TextBox txtReportInfoName;
        private Label lblReportInfoName;
        private Button btnOK;
        private Button btnCancel;
        private Label lblReportType;
        private ComboBox cbReportType;
        private Label lblTemplateData;
        private Label lblReportTemplateTypeID;
        private Label lblTemplateDataImage;
        private ComboBox cbReportTemplateTypeID;
        private Button btnBrowseTemplateData;
        private TextBox txtTemplateData;
        private Label lblIsExistTemplateData;
        private Label lblPrinterName;
        private ComboBox cbPrinterName;
        private GroupBox gbPrinter;
        private RadioButton rbIsManualPaperType1;
        private Label lblPaperType;
        private ComboBox cbPaperType;
        private RadioButton rbIsManualPaperType2;
        private RadioButton rbIsManualPaperSize2;
        private RadioButton rbIsManualPaperSize1;
        private Label lblPaperSize;
        private TextBox txtPaperSizeWidth;
        private Label lblPaperSizeWidth;
        private TextBox txtPaperSizeHeight;
        private Label lblPaperSizeHeight;
        private Label lblPaperSourceKind;
        private RadioButton rbIsPrintDuplexVertical2;
        private RadioButton rbIsPrintDuplexVertical1;
        private CheckBox cboxIsPrintDuplex;
        private Label lblIsPrintDuplex;
        private RadioButton rbIsPaperTransverse2;
        private RadioButton rbIsPaperTransverse1;
        private Label lblIsPaperTransverse;
        private ComboBox cbPaperSourceKind;
        private Panel pnlPaperType;
        private Panel pnlPaperSize;
        private Panel pnlPrintDuplex;
        private Panel pnlPaperTransverse;
        private TextBox txtTemplateDataImage;
        private Button btnBrowseTemplateDataImage;
        private Label lblIsExistTemplateDataImage;

        /// <summary>
        /// Passing -1 for lReportInfoID opens an empty page for a new record; lReportTypeID
        /// preselects the report type in both cases.
        /// </summary>
        public BDReportInfo(long lReportInfoID, long lReportTypeID)
        {
            InitializeComponent();
            LoadReportType();
            LoadReportTemplateType();
            LoadPrinter();
            LoadPaperKind();
            LoadPaperSource();

            // The handlers are attached only after all lists are bound, so binding the data
            // sources does not run them; cbPaperType's handler also needs dtTemplate, which
            // LoadPaperKind has created by this point.
            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.btnCancel.Click += new EventHandler(btnCancel_Click);
            this.btnBrowseTemplateData.Click += new EventHandler(btnBrowseTemplateData_Click);
            this.btnBrowseTemplateDataImage.Click += new EventHandler(btnBrowseTemplateDataImage_Click);
            this.rbIsManualPaperType1.CheckedChanged += new EventHandler(rbIsManualPaperType1_CheckedChanged);
            this.rbIsManualPaperSize1.CheckedChanged += new EventHandler(rbIsManualPaperSize1_CheckedChanged);
            this.cbPrinterName.SelectedValueChanged += new EventHandler(cbPrinterName_SelectedValueChanged);
            this.cbPaperType.SelectedValueChanged += new EventHandler(cbPaperType_SelectedValueChanged);
            this.cboxIsPrintDuplex.CheckedChanged += new EventHandler(cboxIsPrintDuplex_CheckedChanged);

            // Runs last, because setting SelectedValue and Checked here fires the handlers above
            // and so enables the matching panels.
            LoadFirstData(lReportInfoID, lReportTypeID);
        }

        void btnBrowseTemplateDataImage_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog fileDialog = new OpenFileDialog();
                // The filter offers jpg/jpeg, gif and bmp files only.
                fileDialog.Filter = "jpeg Files (*.jpg)|*.jpg;*.jpeg|gif Files (*.gif)|*.gif|bitmap Files (*.bmp)|*.bmp";
                fileDialog.CheckFileExists = true;
                fileDialog.Multiselect = false;
                if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string strPath = fileDialog.FileName;
                    // The limit is checked on the file on disk, 512 × 1024 = 524288 bytes, before
                    // the image is loaded; a larger file leaves the current image bytes unchanged.
                    if (new System.IO.FileInfo(strPath).Length > 512 * 1024)
                    {
                        WinFunction.ShowErrorMessage("大小超出512k,请重新选择合适的图片");
                        return;
                    }

                    Image img = Image.FromFile(strPath);
                    // The image is stored compressed, and these bytes replace any image loaded
                    // from the record.
                    byteTemplateDataImage = CommonFuntion.GetZippedBytesFromImage(img);

                    txtTemplateDataImage.Text = strPath;

                    // The red marker shows that image bytes are now held for saving.
                    lblIsExistTemplateDataImage.Visible = true;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        void btnBrowseTemplateData_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog fileDialog = new OpenFileDialog();
                // An empty filter puts no restriction on file types; the dialog opens in the
                // report directory.
                fileDialog.Filter = "";
                fileDialog.CheckFileExists = true;
                fileDialog.Multiselect = false;
                fileDialog.InitialDirectory = ZalveZa.ReportExt.Helper.GetReportDirectory();
                if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string strPath = fileDialog.FileName;

                    // The chosen file is compressed into bytes at once, so a later change to the
                    // file on disk does not affect what is saved.
                    byteTemplateData = ZalveZa.ReportExt.Helper.Zip(strPath);

                    txtTemplateData.Text = strPath;

                    lblIsExistTemplateData.Visible = true;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes without saving and without raising TSBDReportInfoAfterControl.
                Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void cbPaperType_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // If the selected value's text is empty, the size panel is disabled; otherwise the
                // sizes of the chosen paper kind are looked up.
                if (cbPaperType.SelectedValue.ToString() != "")
                {
                    // The filter runs on a copy, because the combo box shows dtTemplate's
                    // DefaultView and filtering that view would shrink the drop-down list. For
                    // example, with kind 9 selected, "PaperKind=9" keeps that paper's row and its
                    // millimetre height and width go into the text boxes.
                    DataTable dt = dtTemplate.Copy();
                    DataView dataView = dt.DefaultView;
                    dataView.RowFilter = string.Concat("PaperKind=", cbPaperType.SelectedValue.ToString());
                    // If no row matches, the size boxes keep their previous text.
                    if (dataView.Count > 0)
                    {
                        txtPaperSizeHeight.Text = dataView[0]["PaperSizeHeight"].ToString();
                        txtPaperSizeWidth.Text = dataView[0]["PaperSizeWidth"].ToString();
                    }
                    pnlPaperSize.Enabled = true;
                }
                else
                {
                    pnlPaperSize.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Only the first button of the pair has a handler; both buttons sit in pnlPaperSize, so
        /// checking either one changes this button's state and runs this handler. The size boxes
        /// are editable only while "manual size" (button 2) is checked.
        /// </summary>
        void rbIsManualPaperSize1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                txtPaperSizeHeight.Enabled = rbIsManualPaperSize2.Checked;
                txtPaperSizeWidth.Enabled = rbIsManualPaperSize2.Checked;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// The paper combo and the size panel are enabled only for a manual paper type, so a manual
        /// size can be entered only with a manual type; btnOK_Click likewise stores sizes only when
        /// both are manual.
        /// </summary>
        void rbIsManualPaperType1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                cbPaperType.Enabled = rbIsManualPaperType2.Checked;
                pnlPaperSize.Enabled = rbIsManualPaperType2.Checked;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// The two duplex direction options are editable only while duplex printing is checked.
        /// </summary>
        void cboxIsPrintDuplex_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                rbIsPrintDuplexVertical1.Enabled = cboxIsPrintDuplex.Checked;
                rbIsPrintDuplexVertical2.Enabled = cboxIsPrintDuplex.Checked;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// The blank first row of the printer list has the value "", which disables the whole
        /// printer group; btnOK_Click also skips every printer column when the printer name is
        /// empty.
        /// </summary>
        void cbPrinterName_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbPrinterName.SelectedValue.ToString() != "")
                {
                    gbPrinter.Enabled = true;
                }
                else
                {
                    gbPrinter.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Fills the controls from a stored record. It returns early for -1, when the view returns
        /// no row, or when no printer configuration exists for this machine, leaving the rest of
        /// the controls at their designer defaults.
        /// </summary>
        private void LoadFirstData(long lReportInfoID, long lReportTypeID)
        {
            cbReportType.SelectedValue = lReportTypeID;
            this.PageTitle = "";
            if (lReportInfoID == -1)
            {
                return;
            }
            this.PageTitle = "";

            DataTable dtReportInfo = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1022802, string.Concat(" ReportInfoID=", lReportInfoID)).ToTable();
            if (dtReportInfo.Rows.Count == 0)
            {
                return;
            }

            string strReportInfoName = dtReportInfo.Rows[0]["ReportInfoName"].ToString();
            byte[] templateData = (byte[])dtReportInfo.Rows[0]["TemplateData"];
            long lReportTemplateTypeID = Convert.ToInt64(dtReportInfo.Rows[0]["ReportTemplateTypeID"]);
            // The field is set only here, once the record is found, so a missing record is saved
            // as a new one.
            this.lReportInfoID = lReportInfoID;
            byteTemplateData = templateData;
            byteTemplateDataImage = (byte[])dtReportInfo.Rows[0]["TemplateDataImage"];
            cbReportTemplateTypeID.SelectedValue = lReportTemplateTypeID;
            txtReportInfoName.Text = strReportInfoName;
            lblIsExistTemplateData.Visible = templateData != null;
            // A stored single zero byte, the placeholder written by btnOK_Click, leaves the image
            // marker hidden.
            lblIsExistTemplateDataImage.Visible = IsExistImage(byteTemplateDataImage);

            // Printer settings are looked up for this record and the current machine name, so each
            // machine keeps its own settings. Single quotes in the name are doubled so the name
            // stays inside the quoted SQL literal.
            DataView dvPrinterConfig = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1022803, string.Concat(new object[] { " ReportInfoID=", lReportInfoID, " and MachineName='", Environment.MachineName.Replace("'", "''"), "'" }));
            if (dvPrinterConfig.Count <= 0)
            {
                return;
            }

            DataRow dr = dvPrinterConfig.ToTable().Rows[0];
            // Choosing the printer fires cbPrinterName_SelectedValueChanged, which enables the
            // printer group when the name is not blank.
            cbPrinterName.SelectedValue = dr["PrinterName"].ToString();
            // Both paper type buttons share pnlPaperType, so checking button 2 unchecks button 1
            // and its handler enables the paper combo.
            rbIsManualPaperType2.Checked = Convert.ToBoolean(dr["IsManualPaperType"]);
            if (dr["PaperKind"] != DBNull.Value)
            {
                // Changing the paper kind can fire cbPaperType_SelectedValueChanged, which
                // overwrites the size boxes with the standard size, so the stored sizes below are
                // applied after it.
                cbPaperType.SelectedValue = dr["PaperKind"].ToString();
            }
            rbIsManualPaperSize2.Checked = Convert.ToBoolean(dr["IsManualPaperSize"]);
            if (dr["PaperSizeHeight"] != DBNull.Value)
            {
                txtPaperSizeHeight.Text = dr["PaperSizeHeight"].ToString();
            }
            if (dr["PaperSizeWidth"] != DBNull.Value)
            {
                txtPaperSizeWidth.Text = dr["PaperSizeWidth"].ToString();
            }
            rbIsPaperTransverse2.Checked = Convert.ToBoolean(dr["IsPaperTransverse"]);
            cboxIsPrintDuplex.Checked = Convert.ToBoolean(dr["IsPrintDuplex"]);
            rbIsPrintDuplexVertical2.Checked = Convert.ToBoolean(dr["IsPrintDuplexVertical"]);
            if (dr["PaperSourceKind"] != DBNull.Value)
            {
                cbPaperSourceKind.SelectedValue = dr["PaperSourceKind"].ToString();
            }
        }

        /// <summary>
        /// The list starts with an "automatic" entry whose raw kind is 0, followed by the sources
        /// of the default printer's settings. The combo value is the integer RawKind.
        /// </summary>
        private void LoadPaperSource()
        {
            DataTable dtPaperSource = new DataTable();
            dtPaperSource.Columns.Add("PaperSourceName", typeof(string));
            dtPaperSource.Columns.Add("PaperSourceKind", typeof(string));
            dtPaperSource.Columns.Add("PaperSourceRawKind", typeof(int));
            dtPaperSource.Rows.Clear();

            DataRow drDefault = dtPaperSource.NewRow();
            drDefault["PaperSourceName"] = "自动选择";
            drDefault["PaperSourceKind"] = "FormSource";
            drDefault["PaperSourceRawKind"] = 0;
            dtPaperSource.Rows.Add(drDefault);

            foreach (PaperSource paperSource in new PrinterSettings().PaperSources)
            {
                PaperSourceKind kind = paperSource.Kind;
                // FormSource entries are skipped because the first row already stands for that
                // kind.
                if (kind.ToString() == "FormSource")
                {
                    continue;
                }
                DataRow dr = dtPaperSource.NewRow();
                dr["PaperSourceName"] = paperSource.SourceName;
                dr["PaperSourceKind"] = paperSource.Kind.ToString();
                dr["PaperSourceRawKind"] = paperSource.RawKind;
                dtPaperSource.Rows.Add(dr);
            }

            cbPaperSourceKind.DataSource = dtPaperSource;
            cbPaperSourceKind.DisplayMember = "PaperSourceName";
            cbPaperSourceKind.ValueMember = "PaperSourceRawKind";
        }

        /// <summary>
        /// Builds dtTemplate from the default printer's paper sizes. Row 0 is blank, with kind 0
        /// and null sizes. Every other row stores the integer PaperKind and the height and width
        /// converted by ChangeUnit from hundredths of an inch to millimetres.
        /// </summary>
        private void LoadPaperKind()
        {
            dtTemplate = new DataTable();
            dtTemplate.Columns.Add("PaperType", typeof(string));
            dtTemplate.Columns.Add("PaperKind", typeof(int));
            dtTemplate.Columns.Add("PaperSizeHeight", typeof(int));
            dtTemplate.Columns.Add("PaperSizeWidth", typeof(int));

            DataRow drEmpty = dtTemplate.NewRow();
            drEmpty["PaperType"] = "";
            drEmpty["PaperKind"] = 0;
            dtTemplate.Rows.Add(drEmpty);

            foreach (PaperSize paperSize in new PrinterSettings().PaperSizes)
            {
                DataRow dr = dtTemplate.NewRow();
                dr["PaperType"] = paperSize.PaperName;
                dr["PaperKind"] = Convert.ToInt32(paperSize.Kind);
                dr["PaperSizeHeight"] = ChangeUnit(paperSize.Height);
                dr["PaperSizeWidth"] = ChangeUnit(paperSize.Width);
                dtTemplate.Rows.Add(dr);
            }

            cbPaperType.DataSource = dtTemplate;
            cbPaperType.DisplayMember = "PaperType";
            cbPaperType.ValueMember = "PaperKind";
        }

        /// <summary>
        /// The list always starts with a blank row that means "no printer", followed by each
        /// installed printer by name; the name is both the shown text and the value.
        /// </summary>
        private void LoadPrinter()
        {
            DataTable dtPrinter = new DataTable();
            dtPrinter.Columns.Add("PrinterName", typeof(string));

            DataRow drEmpty = dtPrinter.NewRow();
            drEmpty["PrinterName"] = "";
            dtPrinter.Rows.Add(drEmpty);

            PrinterSettings.StringCollection printers = null;
            // Any exception from reading the installed printers is swallowed, so the page still
            // opens with only the blank entry.
            try
            {
                printers = PrinterSettings.InstalledPrinters;
            }
            catch
            {
            }
            if (printers != null)
            {
                foreach (string printerName in printers)
                {
                    DataRow dr = dtPrinter.NewRow();
                    dr["PrinterName"] = printerName;
                    dtPrinter.Rows.Add(dr);
                }
            }

            cbPrinterName.DataSource = dtPrinter;
            cbPrinterName.DisplayMember = "PrinterName";
            cbPrinterName.ValueMember = "PrinterName";
        }

        private void LoadReportType()
        {
            // The empty filter passes no condition to view 1022800; the ReportTypeID column
            // becomes the combo value.
            DataTable dtReportType = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1022800, "").ToTable();
            cbReportType.DataSource = dtReportType;
            cbReportType.ValueMember = "ReportTypeID";
            cbReportType.DisplayMember = "ReportTypeName";
        }

        /// <summary>
        /// Row 0 ("default") has the value 0. The other rows come from whatever handlers fill
        /// templateTypeArgs.ReportTemplateTypes when the request event is raised; with no entries
        /// added, only the default row remains.
        /// </summary>
        private void LoadReportTemplateType()
        {
            DataTable dtTemplateType = new DataTable();
            dtTemplateType.Columns.Add("ConstValue", typeof(int));
            dtTemplateType.Columns.Add("ConstText", typeof(string));

            DataRow drDefault = dtTemplateType.NewRow();
            drDefault["ConstValue"] = 0;
            drDefault["ConstText"] = "默认";
            dtTemplateType.Rows.Add(drDefault);

            RequestReportTemplateTypeArgs templateTypeArgs = new RequestReportTemplateTypeArgs(ZalveZa.ReportExt.Helper.SysReportFlag, 99999, false);
            RequestReport.RaiseReportTemplateTypeEvent(templateTypeArgs);
            foreach (ReportTemplateType templateType in templateTypeArgs.ReportTemplateTypes)
            {
                DataRow dr = dtTemplateType.NewRow();
                dr["ConstValue"] = templateType.ReportTemplateTypeID;
                dr["ConstText"] = templateType.ReportTemplateTypeName;
                dtTemplateType.Rows.Add(dr);
            }

            cbReportTemplateTypeID.DataSource = dtTemplateType;
            cbReportTemplateTypeID.ValueMember = "ConstValue";
            cbReportTemplateTypeID.DisplayMember = "ConstText";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The column names and types give the table shape that ExecuteSP receives; the
                // columns that are never set in the row stay DBNull.
                DataTable dtReportInfo = new DataTable();
                dtReportInfo.Columns.Add("ReportInfoID", typeof(Int64));
                dtReportInfo.Columns.Add("ReportTypeID", typeof(Int64));
                dtReportInfo.Columns.Add("ReportInfoName", typeof(string));
                dtReportInfo.Columns.Add("TemplateData", typeof(Byte[]));
                dtReportInfo.Columns.Add("ReportTemplateTypeID", typeof(Int64));
                dtReportInfo.Columns.Add("TemplateDataImage", typeof(Byte[]));
                dtReportInfo.Columns.Add("PrinterConfigID", typeof(Int64));
                dtReportInfo.Columns.Add("PrinterName", typeof(string));
                dtReportInfo.Columns.Add("MachineName", typeof(string));
                dtReportInfo.Columns.Add("IsManualPaperType", typeof(bool));
                dtReportInfo.Columns.Add("PaperType", typeof(string));
                dtReportInfo.Columns.Add("IsManualPaperSize", typeof(bool));
                dtReportInfo.Columns.Add("PaperSizeHeight", typeof(int));
                dtReportInfo.Columns.Add("PaperSizeWidth", typeof(int));
                dtReportInfo.Columns.Add("IsPaperTransverse", typeof(bool));
                dtReportInfo.Columns.Add("IsPrintDuplex", typeof(bool));
                dtReportInfo.Columns.Add("IsPrintDuplexVertical", typeof(bool));
                dtReportInfo.Columns.Add("PaperSourceKind", typeof(int));
                dtReportInfo.Columns.Add("PaperKind", typeof(int));

                long lReportTypeID = Convert.ToInt64(cbReportType.SelectedValue);
                // Only trailing spaces are removed, so a name made only of spaces becomes "" and
                // fails the check below.
                string strReportInfoName = txtReportInfoName.Text.TrimEnd();

                #region 校验

                if (strReportInfoName == "")
                {
                    WinFunction.ShowNormalMessage("请填写报表名称");

                    return;
                }
                #endregion 校验

                long lReportTemplateTypeID = Convert.ToInt64(cbReportTemplateTypeID.SelectedValue);

                // Without template bytes a template is generated through the report request event.
                // The print-count data set is one empty table named "99999" built from view
                // 1000000 with the filter "1!=1", which never holds, so it has the view's columns
                // but no rows.
                if (byteTemplateData == null)
                {
                    string strCompanyName = null;
                    Settings.GetConfigValue("CompanyName", ref strCompanyName);

                    ERPBizObjBase reportInfoBiz = new ERPBizObjBase(99999);
                    DataTable dtBizCriteria = reportInfoBiz.GetConfigTable("_BizCriteria");

                    DataSet dsPrintCountCycle = new DataSet();
                    DataTable dtPrintCountCycle = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1000000, "1!=1").ToTable();
                    dtPrintCountCycle.TableName = "99999";
                    dsPrintCountCycle.Tables.Add(dtPrintCountCycle);

                    RequestReportArgs repArgs = new RequestReportArgs(enRequestReportActionType.GenReportTemplate, strCompanyName, -2, false,
                        strReportInfoName, null, dsPrintCountCycle, dtBizCriteria, new DataTable(), new DataSet(), null, null, (int)lReportInfoID, null, new Dictionary<string, string>());
                    RequestReport.RaiseGenReportTemplateEvent(repArgs);

                    // A null ReportPath means no handler produced a template; saving stops and the
                    // user is asked to choose a template file.
                    if (repArgs.ReportPath == null)
                    {
                        WinFunction.ShowNormalMessage("请选择模板文件");
                        return;
                    }

                    string strReportPath = repArgs.ReportPath;
                    byteTemplateData = ZalveZa.ReportExt.Helper.Zip(strReportPath);
                    txtTemplateData.Text = strReportPath;
                    lblIsExistTemplateData.Visible = true;
                }

                // With no image chosen, the single zero byte placeholder is saved; IsExistImage
                // reads it back as "no image".
                if (byteTemplateDataImage == null)
                {
                    byteTemplateDataImage = new byte[1];
                }

                DataRow dr = dtReportInfo.NewRow();
                // For a new record both id columns are DBNull and the procedure assigns the ids;
                // for an update PrinterConfigID is left unset, which in a new row is also DBNull.
                if (lReportInfoID != 0)
                {
                    dr["ReportInfoID"] = lReportInfoID;
                }
                else
                {
                    dr["ReportInfoID"] = System.DBNull.Value;
                    dr["PrinterConfigID"] = System.DBNull.Value;
                }
                dr["ReportTypeID"] = lReportTypeID;
                dr["ReportInfoName"] = strReportInfoName;
                dr["TemplateData"] = byteTemplateData;
                dr["ReportTemplateTypeID"] = lReportTemplateTypeID;
                dr["TemplateDataImage"] = byteTemplateDataImage;
                // The machine name goes in unescaped here because it is a column value, not text
                // built into SQL.
                dr["MachineName"] = System.Environment.MachineName;

                // The text of the combo box is used, so the blank row gives "" and the printer
                // columns below are skipped.
                string strPrinterName = cbPrinterName.Text.TrimEnd();
                dr["PrinterName"] = strPrinterName;

                if (strPrinterName != "")
                {
                    bool isManualPaperType = rbIsManualPaperType2.Checked;
                    string strPaperType = cbPaperType.Text;
                    bool isManualPaperSize = rbIsManualPaperSize2.Checked;
                    // An empty size box counts as 0; text that is not a number makes Convert
                    // throw, and the outer catch reports it without saving.
                    int iPaperSizeHeight = Convert.ToInt32(txtPaperSizeHeight.Text.TrimEnd() == "" ? "0" : txtPaperSizeHeight.Text.TrimEnd());
                    int iPaperSizeWidth = Convert.ToInt32(txtPaperSizeWidth.Text.TrimEnd() == "" ? "0" : txtPaperSizeWidth.Text.TrimEnd());
                    bool isPaperTransverse = rbIsPaperTransverse2.Checked;
                    bool isPrintDuplex = cboxIsPrintDuplex.Checked;
                    bool isPrintDuplexVertical = rbIsPrintDuplexVertical2.Checked;
                    int iPaperSourceKind = Convert.ToInt32(cbPaperSourceKind.SelectedValue);
                    // A blank paper type gives kind 0; otherwise the combo's selected kind is
                    // used.
                    int iPaperKind = Convert.ToInt32(cbPaperType.Text.TrimEnd() == "" ? "0" : cbPaperType.SelectedValue);

                    dr["IsManualPaperType"] = isManualPaperType;
                    // The paper type name is stored only for a manual paper type; otherwise the
                    // column is DBNull.
                    if (isManualPaperType)
                    {
                        if (strPaperType == "")
                        {
                            WinFunction.ShowErrorMessage("请手工指定纸张格式");
                            return;
                        }
                        dr["PaperType"] = strPaperType;
                    }
                    else
                    {
                        dr["PaperType"] = System.DBNull.Value;
                    }

                    dr["IsManualPaperSize"] = isManualPaperSize;
                    // Sizes are stored only when both the type and the size are manual, and then
                    // neither may be 0. For example, a manual type with height 297 and width 0
                    // stops with the width message.
                    if (isManualPaperSize && isManualPaperType)
                    {
                        if (iPaperSizeHeight == 0)
                        {
                            WinFunction.ShowErrorMessage("请手工指定纸张的高");
                            return;
                        }
                        if (iPaperSizeWidth == 0)
                        {
                            WinFunction.ShowErrorMessage("请手工指定纸张的宽");
                            return;
                        }
                        dr["PaperSizeHeight"] = iPaperSizeHeight;
                        dr["PaperSizeWidth"] = iPaperSizeWidth;
                    }
                    else
                    {
                        dr["PaperSizeHeight"] = System.DBNull.Value;
                        dr["PaperSizeWidth"] = System.DBNull.Value;
                    }

                    dr["IsPaperTransverse"] = isPaperTransverse;
                    dr["IsPrintDuplex"] = isPrintDuplex;
                    dr["IsPrintDuplexVertical"] = isPrintDuplexVertical;
                    dr["PaperSourceKind"] = iPaperSourceKind;
                    dr["PaperKind"] = iPaperKind;
                }
                dtReportInfo.Rows.Add(dr);

                // The procedure number is chosen by lReportInfoID: 1017703 when the value is 0,
                // 1017704 otherwise.
                int executeNo = 1017703;
                if (lReportInfoID != 0)
                {
                    executeNo = 1017704;
                }

                DataView dvResult = null;
                DataSet dsParameter = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(executeNo, dtReportInfo, ref dvResult, ref dsParameter);

                // After an insert, the new id is read from the @ReportInfoID output parameter in
                // the first table of dsParameter. If that value is DBNull, lReportInfoID stays 0.
                if (lReportInfoID == 0 && dsParameter.Tables[0].Rows[0]["@ReportInfoID"] != System.DBNull.Value)
                {
                    lReportInfoID = Convert.ToInt64(dsParameter.Tables[0].Rows[0]["@ReportInfoID"]);
                }

                // The event carries the final id, the trimmed name and the image bytes, which may
                // be the one-byte placeholder.
                TSBDReportInfoArgs args = new TSBDReportInfoArgs(lReportInfoID, strReportInfoName, byteTemplateDataImage);
                if (this.TSBDReportInfoAfterControl != null)
                {
                    this.TSBDReportInfoAfterControl(this, args);
                }

                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 百分之一英寸转换为毫米
        /// </summary>
        /// <param name="HundInch"></param>
        /// <returns></returns>
        private int ChangeUnit(int HundInch)
        {
            // The value is converted with decimal arithmetic and rounded half away from zero. For
            // example, 1169 × 254 / 1000 = 296.926, giving 297, and 750 gives 190.5, which rounds
            // to 191 rather than 190.
            decimal changeValue;
            changeValue = Convert.ToDecimal(HundInch);
            changeValue = decimal.Multiply(changeValue, 254);
            changeValue = decimal.Divide(changeValue, 1000);
            changeValue = Math.Round(changeValue, 0, MidpointRounding.AwayFromZero);
            return Convert.ToInt32(changeValue);
        }

        /// <summary>
        /// 是否存在图片
        /// </summary>
        /// <param name="imgBytes"></param>
        /// <returns></returns>
        private bool IsExistImage(byte[] imgBytes)
        {
            // True for any array other than exactly one zero byte, so an empty array also counts
            // as an image; the argument must not be null.
            return !DataEquals(imgBytes, new byte[1]);
        }

        /// <summary>
        /// Compares lengths first, then byte by byte, returning false at the first difference;
        /// neither argument may be null.
        /// </summary>
        private bool DataEquals(byte[] imageBytes1, byte[] imageBytes2)
        {
            if (imageBytes1.Length != imageBytes2.Length)
            {
                return false;
            }
            for (int i = 0; i < imageBytes1.Length; i++)
            {
                if (imageBytes1[i] != imageBytes2[i])
                {
                    return false;
                }
            }
            return true;
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            // Reports the page as ready once the base preparation has run; all data was already
            // loaded in the constructor.
            OnPageReady(new UIReadyEventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the controls are released by the base
            // class through its control collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls. The initial states agree with the handlers: the printer group,
        /// size panel, paper combo, size boxes and duplex options start disabled, and the first
        /// button of each radio pair starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtReportInfoName = new System.Windows.Forms.TextBox();
            this.lblReportInfoName = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblReportType = new System.Windows.Forms.Label();
            this.cbReportType = new System.Windows.Forms.ComboBox();
            this.lblTemplateData = new System.Windows.Forms.Label();
            this.lblReportTemplateTypeID = new System.Windows.Forms.Label();
            this.lblTemplateDataImage = new System.Windows.Forms.Label();
            this.cbReportTemplateTypeID = new System.Windows.Forms.ComboBox();
            this.btnBrowseTemplateData = new System.Windows.Forms.Button();
            this.txtTemplateData = new System.Windows.Forms.TextBox();
            this.lblIsExistTemplateData = new System.Windows.Forms.Label();
            this.lblPrinterName = new System.Windows.Forms.Label();
            this.cbPrinterName = new System.Windows.Forms.ComboBox();
            this.gbPrinter = new System.Windows.Forms.GroupBox();
            this.pnlPrintDuplex = new System.Windows.Forms.Panel();
            this.lblIsPrintDuplex = new System.Windows.Forms.Label();
            this.cboxIsPrintDuplex = new System.Windows.Forms.CheckBox();
            this.rbIsPrintDuplexVertical1 = new System.Windows.Forms.RadioButton();
            this.rbIsPrintDuplexVertical2 = new System.Windows.Forms.RadioButton();
            this.cbPaperSourceKind = new System.Windows.Forms.ComboBox();
            this.lblPaperSourceKind = new System.Windows.Forms.Label();
            this.pnlPaperTransverse = new System.Windows.Forms.Panel();
            this.rbIsPaperTransverse2 = new System.Windows.Forms.RadioButton();
            this.lblIsPaperTransverse = new System.Windows.Forms.Label();
            this.rbIsPaperTransverse1 = new System.Windows.Forms.RadioButton();
            this.pnlPaperSize = new System.Windows.Forms.Panel();
            this.lblPaperSize = new System.Windows.Forms.Label();
            this.rbIsManualPaperSize1 = new System.Windows.Forms.RadioButton();
            this.rbIsManualPaperSize2 = new System.Windows.Forms.RadioButton();
            this.lblPaperSizeHeight = new System.Windows.Forms.Label();
            this.txtPaperSizeHeight = new System.Windows.Forms.TextBox();
            this.lblPaperSizeWidth = new System.Windows.Forms.Label();
            this.txtPaperSizeWidth = new System.Windows.Forms.TextBox();
            this.pnlPaperType = new System.Windows.Forms.Panel();
            this.lblPaperType = new System.Windows.Forms.Label();
            this.rbIsManualPaperType1 = new System.Windows.Forms.RadioButton();
            this.rbIsManualPaperType2 = new System.Windows.Forms.RadioButton();
            this.cbPaperType = new System.Windows.Forms.ComboBox();
            this.txtTemplateDataImage = new System.Windows.Forms.TextBox();
            this.btnBrowseTemplateDataImage = new System.Windows.Forms.Button();
            this.lblIsExistTemplateDataImage = new System.Windows.Forms.Label();
            this.gbPrinter.SuspendLayout();
            this.pnlPrintDuplex.SuspendLayout();
            this.pnlPaperTransverse.SuspendLayout();
            this.pnlPaperSize.SuspendLayout();
            this.pnlPaperType.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtReportInfoName
            // 
            this.txtReportInfoName.Location = new System.Drawing.Point(299, 10);
            this.txtReportInfoName.Name = "txtReportInfoName";
            this.txtReportInfoName.Size = new System.Drawing.Size(126, 21);
            this.txtReportInfoName.TabIndex = 0;
            // 
            // lblReportInfoName
            // 
            this.lblReportInfoName.AutoSize = true;
            this.lblReportInfoName.Location = new System.Drawing.Point(240, 13);
            this.lblReportInfoName.Name = "lblReportInfoName";
            this.lblReportInfoName.Size = new System.Drawing.Size(53, 12);
            this.lblReportInfoName.TabIndex = 1;
            this.lblReportInfoName.Text = "";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(71, 269);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(269, 269);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblReportType
            // 
            this.lblReportType.AutoSize = true;
            this.lblReportType.Location = new System.Drawing.Point(12, 13);
            this.lblReportType.Name = "lblReportType";
            this.lblReportType.Size = new System.Drawing.Size(53, 12);
            this.lblReportType.TabIndex = 4;
            this.lblReportType.Text = "";
            // 
            // cbReportType
            // 
            this.cbReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbReportType.FormattingEnabled = true;
            this.cbReportType.Location = new System.Drawing.Point(102, 10);
            this.cbReportType.Name = "cbReportType";
            this.cbReportType.Size = new System.Drawing.Size(126, 20);
            this.cbReportType.TabIndex = 5;
            // 
            // lblTemplateData
            // 
            this.lblTemplateData.AutoSize = true;
            this.lblTemplateData.Location = new System.Drawing.Point(12, 63);
            this.lblTemplateData.Name = "lblTemplateData";
            this.lblTemplateData.Size = new System.Drawing.Size(53, 12);
            this.lblTemplateData.TabIndex = 6;
            this.lblTemplateData.Text = "";
            // 
            // lblReportTemplateTypeID
            // 
            this.lblReportTemplateTypeID.AutoSize = true;
            this.lblReportTemplateTypeID.Location = new System.Drawing.Point(12, 38);
            this.lblReportTemplateTypeID.Name = "lblReportTemplateTypeID";
            this.lblReportTemplateTypeID.Size = new System.Drawing.Size(53, 12);
            this.lblReportTemplateTypeID.TabIndex = 7;
            this.lblReportTemplateTypeID.Text = "";
            // 
            // lblTemplateDataImage
            // 
            this.lblTemplateDataImage.AutoSize = true;
            this.lblTemplateDataImage.Location = new System.Drawing.Point(12, 88);
            this.lblTemplateDataImage.Name = "lblTemplateDataImage";
            this.lblTemplateDataImage.Size = new System.Drawing.Size(53, 12);
            this.lblTemplateDataImage.TabIndex = 8;
            this.lblTemplateDataImage.Text = "";
            // 
            // cbReportTemplateTypeID
            // 
            this.cbReportTemplateTypeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbReportTemplateTypeID.FormattingEnabled = true;
            this.cbReportTemplateTypeID.Location = new System.Drawing.Point(102, 37);
            this.cbReportTemplateTypeID.Name = "cbReportTemplateTypeID";
            this.cbReportTemplateTypeID.Size = new System.Drawing.Size(324, 20);
            this.cbReportTemplateTypeID.TabIndex = 9;
            // 
            // btnBrowseTemplateData
            // 
            this.btnBrowseTemplateData.Location = new System.Drawing.Point(385, 59);
            this.btnBrowseTemplateData.Name = "btnBrowseTemplateData";
            this.btnBrowseTemplateData.Size = new System.Drawing.Size(41, 25);
            this.btnBrowseTemplateData.TabIndex = 10;
            this.btnBrowseTemplateData.Text = "";
            this.btnBrowseTemplateData.UseVisualStyleBackColor = true;
            // 
            // txtTemplateData
            // 
            this.txtTemplateData.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.txtTemplateData.Location = new System.Drawing.Point(102, 61);
            this.txtTemplateData.Name = "txtTemplateData";
            this.txtTemplateData.ReadOnly = true;
            this.txtTemplateData.Size = new System.Drawing.Size(261, 21);
            this.txtTemplateData.TabIndex = 11;
            // 
            // lblIsExistTemplateData
            // 
            this.lblIsExistTemplateData.AutoSize = true;
            this.lblIsExistTemplateData.ForeColor = System.Drawing.Color.Red;
            this.lblIsExistTemplateData.Location = new System.Drawing.Point(365, 68);
            this.lblIsExistTemplateData.Name = "lblIsExistTemplateData";
            this.lblIsExistTemplateData.Size = new System.Drawing.Size(17, 12);
            this.lblIsExistTemplateData.TabIndex = 12;
            this.lblIsExistTemplateData.Text = "";
            this.lblIsExistTemplateData.Visible = false;
            // 
            // lblPrinterName
            // 
            this.lblPrinterName.AutoSize = true;
            this.lblPrinterName.Location = new System.Drawing.Point(6, 113);
            this.lblPrinterName.Name = "lblPrinterName";
            this.lblPrinterName.Size = new System.Drawing.Size(65, 12);
            this.lblPrinterName.TabIndex = 13;
            this.lblPrinterName.Text = "";
            // 
            // cbPrinterName
            // 
            this.cbPrinterName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrinterName.FormattingEnabled = true;
            this.cbPrinterName.Location = new System.Drawing.Point(102, 110);
            this.cbPrinterName.Name = "cbPrinterName";
            this.cbPrinterName.Size = new System.Drawing.Size(324, 20);
            this.cbPrinterName.TabIndex = 14;
            // 
            // gbPrinter
            // 
            this.gbPrinter.Controls.Add(this.pnlPrintDuplex);
            this.gbPrinter.Controls.Add(this.pnlPaperTransverse);
            this.gbPrinter.Controls.Add(this.pnlPaperSize);
            this.gbPrinter.Controls.Add(this.pnlPaperType);
            this.gbPrinter.Enabled = false;
            this.gbPrinter.Location = new System.Drawing.Point(7, 136);
            this.gbPrinter.Name = "gbPrinter";
            this.gbPrinter.Size = new System.Drawing.Size(427, 127);
            this.gbPrinter.TabIndex = 15;
            this.gbPrinter.TabStop = false;
            this.gbPrinter.Text = "";
            // 
            // pnlPrintDuplex
            // 
            this.pnlPrintDuplex.Controls.Add(this.lblIsPrintDuplex);
            this.pnlPrintDuplex.Controls.Add(this.cboxIsPrintDuplex);
            this.pnlPrintDuplex.Controls.Add(this.rbIsPrintDuplexVertical1);
            this.pnlPrintDuplex.Controls.Add(this.rbIsPrintDuplexVertical2);
            this.pnlPrintDuplex.Controls.Add(this.cbPaperSourceKind);
            this.pnlPrintDuplex.Controls.Add(this.lblPaperSourceKind);
            this.pnlPrintDuplex.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPrintDuplex.Location = new System.Drawing.Point(3, 92);
            this.pnlPrintDuplex.Name = "pnlPrintDuplex";
            this.pnlPrintDuplex.Size = new System.Drawing.Size(421, 25);
            this.pnlPrintDuplex.TabIndex = 23;
            // 
            // lblIsPrintDuplex
            // 
            this.lblIsPrintDuplex.AutoSize = true;
            this.lblIsPrintDuplex.Location = new System.Drawing.Point(2, 6);
            this.lblIsPrintDuplex.Name = "lblIsPrintDuplex";
            this.lblIsPrintDuplex.Size = new System.Drawing.Size(53, 12);
            this.lblIsPrintDuplex.TabIndex = 14;
            this.lblIsPrintDuplex.Text = "";
            // 
            // cboxIsPrintDuplex
            // 
            this.cboxIsPrintDuplex.AutoSize = true;
            this.cboxIsPrintDuplex.Location = new System.Drawing.Point(55, 7);
            this.cboxIsPrintDuplex.Name = "cboxIsPrintDuplex";
            this.cboxIsPrintDuplex.Size = new System.Drawing.Size(15, 14);
            this.cboxIsPrintDuplex.TabIndex = 15;
            this.cboxIsPrintDuplex.UseVisualStyleBackColor = true;
            // 
            // rbIsPrintDuplexVertical1
            // 
            this.rbIsPrintDuplexVertical1.AutoSize = true;
            this.rbIsPrintDuplexVertical1.Checked = true;
            this.rbIsPrintDuplexVertical1.Enabled = false;
            this.rbIsPrintDuplexVertical1.Location = new System.Drawing.Point(81, 5);
            this.rbIsPrintDuplexVertical1.Name = "rbIsPrintDuplexVertical1";
            this.rbIsPrintDuplexVertical1.Size = new System.Drawing.Size(47, 16);
            this.rbIsPrintDuplexVertical1.TabIndex = 16;
            this.rbIsPrintDuplexVertical1.TabStop = true;
            this.rbIsPrintDuplexVertical1.Text = "";
            this.rbIsPrintDuplexVertical1.UseVisualStyleBackColor = true;
            // 
            // rbIsPrintDuplexVertical2
            // 
            this.rbIsPrintDuplexVertical2.AutoSize = true;
            this.rbIsPrintDuplexVertical2.Enabled = false;
            this.rbIsPrintDuplexVertical2.Location = new System.Drawing.Point(158, 5);
            this.rbIsPrintDuplexVertical2.Name = "rbIsPrintDuplexVertical2";
            this.rbIsPrintDuplexVertical2.Size = new System.Drawing.Size(47, 16);
            this.rbIsPrintDuplexVertical2.TabIndex = 17;
            this.rbIsPrintDuplexVertical2.Text = "";
            this.rbIsPrintDuplexVertical2.UseVisualStyleBackColor = true;
            // 
            // cbPaperSourceKind
            // 
            this.cbPaperSourceKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPaperSourceKind.FormattingEnabled = true;
            this.cbPaperSourceKind.Location = new System.Drawing.Point(288, 3);
            this.cbPaperSourceKind.Name = "cbPaperSourceKind";
            this.cbPaperSourceKind.Size = new System.Drawing.Size(126, 20);
            this.cbPaperSourceKind.TabIndex = 19;
            // 
            // lblPaperSourceKind
            // 
            this.lblPaperSourceKind.AutoSize = true;
            this.lblPaperSourceKind.Location = new System.Drawing.Point(229, 7);
            this.lblPaperSourceKind.Name = "lblPaperSourceKind";
            this.lblPaperSourceKind.Size = new System.Drawing.Size(53, 12);
            this.lblPaperSourceKind.TabIndex = 18;
            this.lblPaperSourceKind.Text = "";
            // 
            // pnlPaperTransverse
            // 
            this.pnlPaperTransverse.Controls.Add(this.rbIsPaperTransverse2);
            this.pnlPaperTransverse.Controls.Add(this.lblIsPaperTransverse);
            this.pnlPaperTransverse.Controls.Add(this.rbIsPaperTransverse1);
            this.pnlPaperTransverse.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPaperTransverse.Location = new System.Drawing.Point(3, 67);
            this.pnlPaperTransverse.Name = "pnlPaperTransverse";
            this.pnlPaperTransverse.Size = new System.Drawing.Size(421, 25);
            this.pnlPaperTransverse.TabIndex = 22;
            // 
            // rbIsPaperTransverse2
            // 
            this.rbIsPaperTransverse2.AutoSize = true;
            this.rbIsPaperTransverse2.Location = new System.Drawing.Point(158, 4);
            this.rbIsPaperTransverse2.Name = "rbIsPaperTransverse2";
            this.rbIsPaperTransverse2.Size = new System.Drawing.Size(47, 16);
            this.rbIsPaperTransverse2.TabIndex = 13;
            this.rbIsPaperTransverse2.Text = "";
            this.rbIsPaperTransverse2.UseVisualStyleBackColor = true;
            // 
            // lblIsPaperTransverse
            // 
            this.lblIsPaperTransverse.AutoSize = true;
            this.lblIsPaperTransverse.Location = new System.Drawing.Point(2, 6);
            this.lblIsPaperTransverse.Name = "lblIsPaperTransverse";
            this.lblIsPaperTransverse.Size = new System.Drawing.Size(53, 12);
            this.lblIsPaperTransverse.TabIndex = 11;
            this.lblIsPaperTransverse.Text = "";
            // 
            // rbIsPaperTransverse1
            // 
            this.rbIsPaperTransverse1.AutoSize = true;
            this.rbIsPaperTransverse1.Checked = true;
            this.rbIsPaperTransverse1.Location = new System.Drawing.Point(81, 4);
            this.rbIsPaperTransverse1.Name = "rbIsPaperTransverse1";
            this.rbIsPaperTransverse1.Size = new System.Drawing.Size(47, 16);
            this.rbIsPaperTransverse1.TabIndex = 12;
            this.rbIsPaperTransverse1.TabStop = true;
            this.rbIsPaperTransverse1.Text = "";
            this.rbIsPaperTransverse1.UseVisualStyleBackColor = true;
            // 
            // pnlPaperSize
            // 
            this.pnlPaperSize.Controls.Add(this.lblPaperSize);
            this.pnlPaperSize.Controls.Add(this.rbIsManualPaperSize1);
            this.pnlPaperSize.Controls.Add(this.rbIsManualPaperSize2);
            this.pnlPaperSize.Controls.Add(this.lblPaperSizeHeight);
            this.pnlPaperSize.Controls.Add(this.txtPaperSizeHeight);
            this.pnlPaperSize.Controls.Add(this.lblPaperSizeWidth);
            this.pnlPaperSize.Controls.Add(this.txtPaperSizeWidth);
            this.pnlPaperSize.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPaperSize.Enabled = false;
            this.pnlPaperSize.Location = new System.Drawing.Point(3, 42);
            this.pnlPaperSize.Name = "pnlPaperSize";
            this.pnlPaperSize.Size = new System.Drawing.Size(421, 25);
            this.pnlPaperSize.TabIndex = 21;
            // 
            // lblPaperSize
            // 
            this.lblPaperSize.AutoSize = true;
            this.lblPaperSize.Location = new System.Drawing.Point(3, 6);
            this.lblPaperSize.Name = "lblPaperSize";
            this.lblPaperSize.Size = new System.Drawing.Size(53, 12);
            this.lblPaperSize.TabIndex = 4;
            this.lblPaperSize.Text = "";
            // 
            // rbIsManualPaperSize1
            // 
            this.rbIsManualPaperSize1.AutoSize = true;
            this.rbIsManualPaperSize1.Checked = true;
            this.rbIsManualPaperSize1.Location = new System.Drawing.Point(81, 4);
            this.rbIsManualPaperSize1.Name = "rbIsManualPaperSize1";
            this.rbIsManualPaperSize1.Size = new System.Drawing.Size(71, 16);
            this.rbIsManualPaperSize1.TabIndex = 5;
            this.rbIsManualPaperSize1.TabStop = true;
            this.rbIsManualPaperSize1.Text = "";
            this.rbIsManualPaperSize1.UseVisualStyleBackColor = true;
            // 
            // rbIsManualPaperSize2
            // 
            this.rbIsManualPaperSize2.AutoSize = true;
            this.rbIsManualPaperSize2.Location = new System.Drawing.Point(158, 4);
            this.rbIsManualPaperSize2.Name = "rbIsManualPaperSize2";
            this.rbIsManualPaperSize2.Size = new System.Drawing.Size(71, 16);
            this.rbIsManualPaperSize2.TabIndex = 6;
            this.rbIsManualPaperSize2.Text = "";
            this.rbIsManualPaperSize2.UseVisualStyleBackColor = true;
            // 
            // lblPaperSizeHeight
            // 
            this.lblPaperSizeHeight.AutoSize = true;
            this.lblPaperSizeHeight.Location = new System.Drawing.Point(230, 6);
            this.lblPaperSizeHeight.Name = "lblPaperSizeHeight";
            this.lblPaperSizeHeight.Size = new System.Drawing.Size(41, 12);
            this.lblPaperSizeHeight.TabIndex = 7;
            this.lblPaperSizeHeight.Text = "";
            // 
            // txtPaperSizeHeight
            // 
            this.txtPaperSizeHeight.Enabled = false;
            this.txtPaperSizeHeight.Location = new System.Drawing.Point(272, 2);
            this.txtPaperSizeHeight.Name = "txtPaperSizeHeight";
            this.txtPaperSizeHeight.Size = new System.Drawing.Size(43, 21);
            this.txtPaperSizeHeight.TabIndex = 8;
            // 
            // lblPaperSizeWidth
            // 
            this.lblPaperSizeWidth.AutoSize = true;
            this.lblPaperSizeWidth.Location = new System.Drawing.Point(321, 6);
            this.lblPaperSizeWidth.Name = "lblPaperSizeWidth";
            this.lblPaperSizeWidth.Size = new System.Drawing.Size(41, 12);
            this.lblPaperSizeWidth.TabIndex = 9;
            this.lblPaperSizeWidth.Text = "";
            // 
            // txtPaperSizeWidth
            // 
            this.txtPaperSizeWidth.Enabled = false;
            this.txtPaperSizeWidth.Location = new System.Drawing.Point(366, 2);
            this.txtPaperSizeWidth.Name = "txtPaperSizeWidth";
            this.txtPaperSizeWidth.Size = new System.Drawing.Size(47, 21);
            this.txtPaperSizeWidth.TabIndex = 10;
            // 
            // pnlPaperType
            // 
            this.pnlPaperType.Controls.Add(this.lblPaperType);
            this.pnlPaperType.Controls.Add(this.rbIsManualPaperType1);
            this.pnlPaperType.Controls.Add(this.rbIsManualPaperType2);
            this.pnlPaperType.Controls.Add(this.cbPaperType);
            this.pnlPaperType.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPaperType.Location = new System.Drawing.Point(3, 17);
            this.pnlPaperType.Name = "pnlPaperType";
            this.pnlPaperType.Size = new System.Drawing.Size(421, 25);
            this.pnlPaperType.TabIndex = 20;
            // 
            // lblPaperType
            // 
            this.lblPaperType.AutoSize = true;
            this.lblPaperType.Location = new System.Drawing.Point(3, 7);
            this.lblPaperType.Name = "lblPaperType";
            this.lblPaperType.Size = new System.Drawing.Size(53, 12);
            this.lblPaperType.TabIndex = 0;
            this.lblPaperType.Text = "";
            // 
            // rbIsManualPaperType1
            // 
            this.rbIsManualPaperType1.AutoSize = true;
            this.rbIsManualPaperType1.Checked = true;
            this.rbIsManualPaperType1.Location = new System.Drawing.Point(82, 6);
            this.rbIsManualPaperType1.Name = "rbIsManualPaperType1";
            this.rbIsManualPaperType1.Size = new System.Drawing.Size(71, 16);
            this.rbIsManualPaperType1.TabIndex = 1;
            this.rbIsManualPaperType1.TabStop = true;
            this.rbIsManualPaperType1.Text = "";
            this.rbIsManualPaperType1.UseVisualStyleBackColor = true;
            // 
            // rbIsManualPaperType2
            // 
            this.rbIsManualPaperType2.AutoSize = true;
            this.rbIsManualPaperType2.Location = new System.Drawing.Point(159, 6);
            this.rbIsManualPaperType2.Name = "rbIsManualPaperType2";
            this.rbIsManualPaperType2.Size = new System.Drawing.Size(71, 16);
            this.rbIsManualPaperType2.TabIndex = 2;
            this.rbIsManualPaperType2.Text = "";
            this.rbIsManualPaperType2.UseVisualStyleBackColor = true;
            // 
            // cbPaperType
            // 
            this.cbPaperType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPaperType.Enabled = false;
            this.cbPaperType.FormattingEnabled = true;
            this.cbPaperType.Location = new System.Drawing.Point(233, 3);
            this.cbPaperType.Name = "cbPaperType";
            this.cbPaperType.Size = new System.Drawing.Size(181, 20);
            this.cbPaperType.TabIndex = 3;
            // 
            // txtTemplateDataImage
            // 
            this.txtTemplateDataImage.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.txtTemplateDataImage.Location = new System.Drawing.Point(102, 85);
            this.txtTemplateDataImage.Name = "txtTemplateDataImage";
            this.txtTemplateDataImage.ReadOnly = true;
            this.txtTemplateDataImage.Size = new System.Drawing.Size(261, 21);
            this.txtTemplateDataImage.TabIndex = 16;
            // 
            // btnBrowseTemplateDataImage
            // 
            this.btnBrowseTemplateDataImage.Location = new System.Drawing.Point(385, 85);
            this.btnBrowseTemplateDataImage.Name = "btnBrowseTemplateDataImage";
            this.btnBrowseTemplateDataImage.Size = new System.Drawing.Size(40, 23);
            this.btnBrowseTemplateDataImage.TabIndex = 17;
            this.btnBrowseTemplateDataImage.Text = "";
            this.btnBrowseTemplateDataImage.UseVisualStyleBackColor = true;
            // 
            // lblIsExistTemplateDataImage
            // 
            this.lblIsExistTemplateDataImage.AutoSize = true;
            this.lblIsExistTemplateDataImage.ForeColor = System.Drawing.Color.Red;
            this.lblIsExistTemplateDataImage.Location = new System.Drawing.Point(365, 90);
            this.lblIsExistTemplateDataImage.Name = "lblIsExistTemplateDataImage";
            this.lblIsExistTemplateDataImage.Size = new System.Drawing.Size(17, 12);
            this.lblIsExistTemplateDataImage.TabIndex = 18;
            this.lblIsExistTemplateDataImage.Text = "";
            this.lblIsExistTemplateDataImage.Visible = false;
            // 
            // BDReportInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblIsExistTemplateDataImage);
            this.Controls.Add(this.btnBrowseTemplateDataImage);
            this.Controls.Add(this.txtTemplateDataImage);
            this.Controls.Add(this.gbPrinter);
            this.Controls.Add(this.cbPrinterName);
            this.Controls.Add(this.lblPrinterName);
            this.Controls.Add(this.lblIsExistTemplateData);
            this.Controls.Add(this.txtTemplateData);
            this.Controls.Add(this.btnBrowseTemplateData);
            this.Controls.Add(this.cbReportTemplateTypeID);
            this.Controls.Add(this.lblTemplateDataImage);
            this.Controls.Add(this.lblReportTemplateTypeID);
            this.Controls.Add(this.lblTemplateData);
            this.Controls.Add(this.cbReportType);
            this.Controls.Add(this.lblReportType);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblReportInfoName);
            this.Controls.Add(this.txtReportInfoName);
            this.DialogSizeAuto = true;
            this.Name = "BDReportInfo";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(442, 303);
            this.gbPrinter.ResumeLayout(false);
            this.pnlPrintDuplex.ResumeLayout(false);
            this.pnlPrintDuplex.PerformLayout();
            this.pnlPaperTransverse.ResumeLayout(false);
            this.pnlPaperTransverse.PerformLayout();
            this.pnlPaperSize.ResumeLayout(false);
            this.pnlPaperSize.PerformLayout();
            this.pnlPaperType.ResumeLayout(false);
            this.pnlPaperType.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
