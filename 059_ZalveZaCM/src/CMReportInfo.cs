/*
 * Edits one report definition in a dialog page: its report type, name, template type, template
 * file, image, and this machine's printer and paper settings. The constructor fills every lookup
 * combo box from a report-type view, report-template-type event handlers, the installed printers,
 * and the default printer's paper sizes and sources. It then attaches change handlers and calls
 * LoadData, which fills the controls for an existing record. The template bytes, image bytes and
 * report ID are fields shared by the browse handlers, LoadData and btnOK_Click. Saving builds a
 * one-row DataTable, sends it to a stored procedure, raises TSCMReportInfoAfterControl with the
 * resulting ID and closes the page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

using ZalveZa.BaseType;
using ZalveZa.BizObj;
using ZalveZa.CM.Args;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.ReportExt;
using ZalveZa.UIBase;

using ClientExcuteSQL = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL;

namespace ZalveZa.CM
{
    public partial class CMReportInfo : UIPageBase
    {
        #region 事件
        /// <summary>
        /// 打开报表界面事件
        /// </summary>
        public event TSCMReportInfoEventHandle TSCMReportInfoAfterControl;
        #endregion

        #region 成员变量
        /// <summary>
        /// Zero means the page is creating a new record. LoadData sets it when an existing record
        /// is found, and btnOK_Click replaces zero with the ID returned by the insert so the
        /// after-save event carries it.
        /// </summary>
        private long _ReportInfoID = 0;
        /// <summary>
        /// Holds the bytes returned by Helper.Zip for the template file. It stays null until
        /// LoadData, the browse button or btnOK_Click's template generation supplies them, and
        /// btnOK_Click treats null as a request to generate a template.
        /// </summary>
        private byte[] _TemplateData;
        /// <summary>
        /// Holds the image bytes saved with the record. btnOK_Click substitutes a single zero byte
        /// when none was chosen, and HasTemplateData reads that one-byte value as no image.
        /// </summary>
        private byte[] _TemplateDataImage;
        /// <summary>
        /// Paper list built by LoadPaperKind. It is both the data source of cbPaperType and the
        /// lookup table that cbPaperType_SelectedValueChanged filters for millimetre sizes.
        /// </summary>
        private DataTable _PaperKindTable;
        #endregion

        public CMReportInfo(long lReportInfoID,long lReportTypeID)
            : base()
        {
            // InitializeComponent must run before the Load methods, because they bind data to the
            // controls it creates.
            InitBaseSetting();

            InitializeComponent();

            LoadReportType();
            LoadReportTemplateType();
            LoadPrinterName();
            LoadPaperKind();
            LoadPaperSourceKind();

            // Handlers are attached after the combo boxes are bound, so the selection changes
            // raised while binding do not run them. They are attached before LoadData, so the
            // values LoadData assigns do enable and disable the dependent controls.
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            btnBrowseTemplateData.Click += new EventHandler(btnBrowseTemplateData_Click);
            btnBrowseTemplateDataImage.Click += new EventHandler(btnBrowseTemplateDataImage_Click);

            // Only the first radio button of each pair is hooked. Both buttons share a panel, so
            // checking either one changes the first one's Checked state and raises this event.
            rbIsManualPaperType1.CheckedChanged += new EventHandler(rbIsManualPaperType_CheckedChanged);
            rbIsManualPaperSize1.CheckedChanged += new EventHandler(rbIsManualPaperSize_CheckedChanged);

            cbPrinterName.SelectedValueChanged += new EventHandler(cbPrinterName_SelectedValueChanged);
            cbPaperType.SelectedValueChanged += new EventHandler(cbPaperType_SelectedValueChanged);

            cboxIsPrintDuplex.CheckedChanged += new EventHandler(cboxIsPrintDuplex_CheckedChanged);

            // Runs last, after every combo box has its data source, so the SelectedValue
            // assignments inside LoadData can match list items.
            LoadData(lReportInfoID, lReportTypeID);
        }

        #region  控件事件处理


        /// <summary>
        /// 浏览按钮的单击方法，弹出文件路径选择对话框
        /// </summary>
        private void btnBrowseTemplateDataImage_Click(object sender, EventArgs e)
        {
            // Reads a chosen image into _TemplateDataImage. Any exception, including one from a
            // file that is not a readable image, goes to WinFunction.DealWithError and leaves the
            // field as it was.
            try
            {
                OpenFileDialog openFD = new OpenFileDialog();

                openFD.Filter = "";
                openFD.CheckFileExists = true;
                openFD.Multiselect = false;

                if (openFD.ShowDialog() == DialogResult.OK)
                {
                    string sReturnPath;

                    sReturnPath = openFD.FileName;
                    // 524288 bytes is 512 × 1024, the 512 KB limit named in the message; a larger
                    // file leaves the current image unchanged.
                    if (new FileInfo(sReturnPath).Length > 524288)
                    {
                        WinFunction.ShowErrorMessage("大小超出512k,请重新选择合适的图片");
                        return;
                    }
                    MemoryStream ms = new MemoryStream();
                    byte[] imgbytes;
                    // The image is decoded and saved back in its own RawFormat, so the stored
                    // bytes are the re-encoded image rather than the file's bytes as read from
                    // disk.
                    Image img = Image.FromFile(sReturnPath);
                    img.Save(ms, img.RawFormat);
                    imgbytes = ms.ToArray();
                    _TemplateDataImage = imgbytes;

                    txtTemplateDataImage.Text = sReturnPath;
                    lblIsExistTemplateDataImage.Visible = true;
                }


            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 浏览按钮的单击方法，弹出文件路径选择对话框
        /// </summary>
        private void btnBrowseTemplateData_Click(object sender, EventArgs e)
        {
            // Loads the chosen template file into _TemplateData. The dialog opens in the directory
            // given by Helper.GetReportDirectory.
            try
            {
                OpenFileDialog openFD = new OpenFileDialog();

                openFD.Filter = "";
                openFD.CheckFileExists = true;

                openFD.Multiselect = false;

                openFD.InitialDirectory = ZalveZa.ReportExt.Helper.GetReportDirectory();


                if (openFD.ShowDialog() == DialogResult.OK)
                {
                    string sReturnPath;

                    sReturnPath = openFD.FileName;
                    // Only the bytes returned by Helper.Zip are kept; the path shown in
                    // txtTemplateData is for display and is not saved.
                    byte[] DataBuffer = ZalveZa.ReportExt.Helper.Zip(sReturnPath);
                    _TemplateData = DataBuffer;

                    txtTemplateData.Text = sReturnPath;
                    lblIsExistTemplateData.Visible = true;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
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

        /// <summary>
        /// Validates the form, builds one row with the columns the stored procedure reads, and
        /// saves it. Only after a successful call does it raise the event and close. Any return
        /// before that leaves the page open, and any exception goes to WinFunction.DealWithError.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {

                long lReportTypeID;
                string sReportInfoName;
                long lReportTemplateTypeID;
                int iPaperKind;
                int iPaperSizeWidth;
                int iPaperSizeHeight;
                int iPaperSourceKind;
                string sPrinterName;
                string sPaperType;
                bool bIsManualPaperType;
                bool bIsManualPaperSize;
                bool bIsPrintDuplex;
                bool bIsPrintDuplexVertical;
                bool bIsPaperTransverse;

                DataView dv = null;
                DataSet ds = null;

                // Columns that are never assigned for a given row stay DBNull, so all the printer
                // columns are null when no printer is chosen.
                DataTable dt = new DataTable();
                dt.Columns.Add("ReportInfoID", typeof(long));
                dt.Columns.Add("ReportTypeID", typeof(long));
                dt.Columns.Add("ReportInfoName", typeof(string));
                dt.Columns.Add("TemplateData", typeof(byte[]));
                dt.Columns.Add("ReportTemplateTypeID", typeof(long));
                dt.Columns.Add("TemplateDataImage", typeof(byte[]));
                dt.Columns.Add("PrinterConfigID", typeof(long));
                dt.Columns.Add("PrinterName", typeof(string));
                dt.Columns.Add("MachineName", typeof(string));
                dt.Columns.Add("IsManualPaperType", typeof(bool));
                dt.Columns.Add("PaperType", typeof(string));
                dt.Columns.Add("IsManualPaperSize", typeof(bool));
                dt.Columns.Add("PaperSizeHeight", typeof(int));
                dt.Columns.Add("PaperSizeWidth", typeof(int));
                dt.Columns.Add("IsPaperTransverse", typeof(bool));
                dt.Columns.Add("IsPrintDuplex", typeof(bool));
                dt.Columns.Add("IsPrintDuplexVertical", typeof(bool));
                dt.Columns.Add("PaperSourceKind", typeof(int));
                dt.Columns.Add("PaperKind", typeof(int));

                #region 参数
                lReportTypeID = Convert.ToInt64(cbReportType.SelectedValue);
                // Only trailing whitespace is trimmed. A name that is blank after trimming stops
                // the save before anything else is done.
                sReportInfoName = txtReportInfoName.Text.TrimEnd();

                if (sReportInfoName == "")
                {
                    WinFunction.ShowNormalMessage("请填写报表名称");
                    return;
                }

                lReportTemplateTypeID = Convert.ToInt64(cbReportTemplateTypeID.SelectedValue);
                #endregion

                //没有模板文件时生成模板
                if (_TemplateData == null)
                {
                    // With no template loaded, a template is requested through
                    // RequestReport.RaiseGenReportTemplateEvent. The handler is expected to set
                    // ReportPath; a null path stops the save and asks the user to choose a file.
                    string sCompanyName = null;
                    ZalveZa.AppConfig.Settings.GetConfigValue("CompanyName", ref sCompanyName);

                    DataTable dtCriteria = (DataTable)new ERPBizObjBase(99999).GetConfigTable("_BizCriteria");

                    DataSet dsReport = new DataSet();
                    // The filter 1!=1 is always false, so the view query returns its column layout
                    // with no rows. That empty table is the data set handed to the template
                    // generator.
                    DataTable dtReport = ClientExcuteSQL.ExecuteViewQuery(1000000, "1!=1").ToTable();
                    dtReport.TableName = "99999";
                    dsReport.Tables.Add(dtReport);

                    RequestReportArgs ret = new RequestReportArgs(default(enRequestReportActionType), sCompanyName, -2, false, sReportInfoName, null, dsReport, dtCriteria, new DataTable(), new DataSet(), null, null, (int)_ReportInfoID, null, new Dictionary<string, string>());
                    RequestReport.RaiseGenReportTemplateEvent(ret);

                    if (ret.ReportPath == null)
                    {
                        WinFunction.ShowNormalMessage("请选择模板文件");
                        return;
                    }

                    string sReportPath = ret.ReportPath;
                    // The generated file is stored the same way as a browsed one, and the display
                    // text and marker label are updated to match.
                    _TemplateData = ZalveZa.ReportExt.Helper.Zip(sReportPath);
                    txtTemplateData.Text = sReportPath;
                    lblIsExistTemplateData.Visible = true;
                }

                // The template and this placeholder are written to the fields before the printer
                // checks below. A save that stops at those checks keeps them, and the next click
                // reuses them instead of generating again.
                if (_TemplateDataImage == null)
                {
                    _TemplateDataImage = new byte[1] { 0 };
                }

                DataRow dr = dt.NewRow();

                // A null ReportInfoID marks the row as new; for an edit, the existing ID is sent.
                if (_ReportInfoID != 0)     //不是新增操作
                {
                    dr["ReportInfoID"] = _ReportInfoID;
                }
                else
                {
                    dr["ReportInfoID"] = DBNull.Value;
                    dr["PrinterConfigID"] = DBNull.Value;
                }

                dr["ReportTypeID"] = lReportTypeID;
                dr["ReportInfoName"] = sReportInfoName;
                dr["TemplateData"] = _TemplateData;
                dr["ReportTemplateTypeID"] = lReportTemplateTypeID;
                dr["TemplateDataImage"] = _TemplateDataImage;
                // The machine name keys the printer settings, so each computer keeps its own
                // printer configuration for the same report. LoadData reads them back using the
                // same name.
                dr["MachineName"] = System.Environment.MachineName;

                sPrinterName = cbPrinterName.Text.TrimEnd();
                dr["PrinterName"] = sPrinterName;

                //指定了打印机时保存打印设置
                if (sPrinterName != "")
                {
                    // In each pair, the second radio button is the manual or yes choice, and its
                    // Checked value is what gets stored.
                    bIsManualPaperType = rbIsManualPaperType2.Checked;
                    sPaperType = cbPaperType.Text;
                    bIsManualPaperSize = rbIsManualPaperSize2.Checked;

                    // Blank size boxes count as 0. Text that is not a whole number makes
                    // Convert.ToInt32 throw, and the save ends in the catch block.
                    string sPaperSizeHeight = txtPaperSizeHeight.Text.TrimEnd() == "" ? "0" : txtPaperSizeHeight.Text.TrimEnd();
                    iPaperSizeHeight = Convert.ToInt32(sPaperSizeHeight);
                    string sPaperSizeWidth = txtPaperSizeWidth.Text.TrimEnd() == "" ? "0" : txtPaperSizeWidth.Text.TrimEnd();
                    iPaperSizeWidth = Convert.ToInt32(sPaperSizeWidth);

                    bIsPaperTransverse = rbIsPaperTransverse2.Checked;
                    bIsPrintDuplex = cboxIsPrintDuplex.Checked;
                    bIsPrintDuplexVertical = rbIsPrintDuplexVertical2.Checked;
                    iPaperSourceKind = Convert.ToInt32(cbPaperSourceKind.SelectedValue);

                    // A blank paper-type text maps to kind 0. Otherwise the combo's value is
                    // stored, which is the integer Kind of the chosen PaperSize as set by
                    // LoadPaperKind.
                    object oPaperKind = cbPaperType.Text.TrimEnd() == "" ? "0" : cbPaperType.SelectedValue;
                    iPaperKind = Convert.ToInt32(oPaperKind);

                    dr["IsManualPaperType"] = bIsManualPaperType;

                    //如果是手工指定纸张类型
                    if (bIsManualPaperType)
                    {
                        // A manual paper type needs a non-blank selection; the blank first entry
                        // of the list fails this check.
                        if (sPaperType == "")
                        {
                            WinFunction.ShowErrorMessage("请手工指定纸张格式");
                            return;
                        }
                        dr["PaperType"] = sPaperType;
                    }
                    else
                    {
                        dr["PaperType"] = DBNull.Value;
                    }

                    dr["IsManualPaperSize"] = bIsManualPaperSize;

                    // Sizes are stored only when both the paper type and the size are manual; in
                    // every other case both size columns are null, even if the boxes hold numbers.
                    // For example, a manual type with an automatic size saves DBNull for height
                    // and width.
                    if (bIsManualPaperSize & bIsManualPaperType)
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
                        dr["PaperSizeHeight"] = DBNull.Value;
                        dr["PaperSizeWidth"] = DBNull.Value;
                    }

                    dr["IsPaperTransverse"] = bIsPaperTransverse;
                    dr["IsPrintDuplex"] = bIsPrintDuplex;
                    dr["IsPrintDuplexVertical"] = bIsPrintDuplexVertical;
                    dr["PaperSourceKind"] = iPaperSourceKind;
                    dr["PaperKind"] = iPaperKind;
                }

                dt.Rows.Add(dr);

                //报表文件数据库保存操作
                int iSPID = _ReportInfoID == 0 ? 1017703 : 1017704;
                // The stored procedure ID depends on whether the record is new (ID 0) or existing;
                // dv and ds receive the call's results.
                ClientExcuteSQL.ExecuteSP(iSPID, dt, ref dv, ref ds);

                if (_ReportInfoID == 0)     //新增操作
                {
                    // After an insert, the new key is read from the "@ReportInfoID" column of the
                    // first row of the first returned table. If that value is DBNull,
                    // _ReportInfoID stays 0 and the event reports 0.
                    if (ds.Tables[0].Rows[0]["@ReportInfoID"] != DBNull.Value)
                    {
                        _ReportInfoID = Convert.ToInt64(ds.Tables[0].Rows[0]["@ReportInfoID"]);
                    }
                }

                // Listeners are told the saved ID before the page closes.
                if (this.TSCMReportInfoAfterControl != null)
                {
                    TSCMReportInfoAfterControl(this, e, new TSCMReportInfoArgs(_ReportInfoID));
                }

                Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }



        /// <summary>
        /// Height and width can be typed only when the manual size option is chosen.
        /// </summary>
        private void rbIsManualPaperSize_CheckedChanged(object sender, EventArgs e)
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
        /// A manual paper type enables the paper list and the size panel. An automatic type
        /// disables both, which also disables the size boxes inside the panel, whatever the size
        /// option.
        /// </summary>
        private void rbIsManualPaperType_CheckedChanged(object sender, EventArgs e)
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
        /// The duplex direction options can be used only while duplex printing is ticked; their
        /// checked state is saved either way.
        /// </summary>
        private void cboxIsPrintDuplex_CheckedChanged(object sender, EventArgs e)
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

        private void cbPaperType_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // When the selected value has text, the size boxes are filled from the matching
                // paper row and the size panel is enabled; otherwise the panel is disabled.
                if (cbPaperType.SelectedValue.ToString() != "")
                {
                    // The filter is applied to a copy. cbPaperType is bound to _PaperKindTable, so
                    // filtering that table's own DefaultView would shrink the drop-down list to
                    // the matching row.
                    DataView dv = _PaperKindTable.Copy().DefaultView;

                    // Several paper sizes can share one kind, such as custom sizes; only the first
                    // matching row's sizes are used.
                    dv.RowFilter = "PaperKind=" + cbPaperType.SelectedValue.ToString();

                    if (dv.Count > 0)
                    {
                        txtPaperSizeHeight.Text = dv[0]["PaperSizeHeight"].ToString();
                        txtPaperSizeWidth.Text = dv[0]["PaperSizeWidth"].ToString();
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

        private void cbPrinterName_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // A blank printer name, the first list entry, disables the whole printer settings
                // group; btnOK_Click likewise saves no printer settings for it.
                if (this.cbPrinterName.SelectedValue.ToString() != "")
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

        #endregion  控件事件处理




        #region  数据加载

        /// <summary>
        /// 主从表加载数据
        /// </summary>
        /// <param name="lReportInfoID">报表ID</param>
        private void LoadData(long lReportInfoID, long lReportTypeID)
        {
            // Fills the controls for an existing record. Filling stops early on an ID of -1, an ID
            // with no record, or a machine with no saved printer settings, and the remaining
            // controls keep their defaults.
            DataTable dtInfo;
            DataView dv;

            // The report type is applied before any early return, so a new record starts with the
            // caller's report type selected.
            this.cbReportType.SelectedValue = lReportTypeID;

            PageTitle = "报表设定";

            if (lReportInfoID == -1)
            {
                return;
            }

            PageTitle = "报表设定";

            // The record is read by ID. When nothing is found, _ReportInfoID stays 0 and a later
            // save creates a new record.
            dtInfo = ClientExcuteSQL.ExecuteViewQuery(1022802, " ReportInfoID=" + lReportInfoID).ToTable();

            if (dtInfo.Rows.Count == 0)
            {
                return;
            }

            string sReportInfoName = dtInfo.Rows[0]["ReportInfoName"].ToString();
            byte[] templateData = (byte[])dtInfo.Rows[0]["TemplateData"];
            long lReportTemplateTypeID = Convert.ToInt64(dtInfo.Rows[0]["ReportTemplateTypeID"]);

            // _ReportInfoID is set only after the record is found, so the page switches to edit
            // mode only for a real record.
            _ReportInfoID = lReportInfoID;
            _TemplateData = templateData;
            _TemplateDataImage = (byte[])dtInfo.Rows[0]["TemplateDataImage"];

            this.cbReportTemplateTypeID.SelectedValue = lReportTemplateTypeID;
            txtReportInfoName.Text = sReportInfoName;

            lblIsExistTemplateData.Visible = templateData != null;
            // An image saved as the single-zero-byte placeholder keeps the image marker hidden.
            lblIsExistTemplateDataImage.Visible = HasTemplateData(_TemplateDataImage);

            //本机的打印设置
            dv = ClientExcuteSQL.ExecuteViewQuery(1022803, " ReportInfoID=" + lReportInfoID + " and MachineName='" + Environment.MachineName.Replace("'", "''") + "'");

            // The printer query above doubles single quotes in the machine name inside its filter
            // text. When this machine has no saved row, the printer controls keep their designer
            // defaults.
            if (dv.Count <= 0)
            {
                return;
            }

            DataRow dr = dv.ToTable().Rows[0];

            // Assigning the printer raises cbPrinterName_SelectedValueChanged, which enables the
            // printer group; checking the manual paper type likewise raises its radio handler.
            cbPrinterName.SelectedValue = dr["PrinterName"].ToString();
            rbIsManualPaperType2.Checked = Convert.ToBoolean(dr["IsManualPaperType"]);

            // The paper kind is set before the stored sizes, because selecting a kind fills the
            // size boxes from the paper list and the stored values below must overwrite those.
            if (dr["PaperKind"] != System.DBNull.Value)
            {
                cbPaperType.SelectedValue = dr["PaperKind"].ToString();
            }

            rbIsManualPaperSize2.Checked = Convert.ToBoolean(dr["IsManualPaperSize"]);

            if (dr["PaperSizeHeight"] != System.DBNull.Value)
            {
                txtPaperSizeHeight.Text = dr["PaperSizeHeight"].ToString();
            }
            if (dr["PaperSizeWidth"] != System.DBNull.Value)
            {
                txtPaperSizeWidth.Text = dr["PaperSizeWidth"].ToString();
            }

            rbIsPaperTransverse2.Checked = Convert.ToBoolean(dr["IsPaperTransverse"]);
            cboxIsPrintDuplex.Checked = Convert.ToBoolean(dr["IsPrintDuplex"]);
            rbIsPrintDuplexVertical2.Checked = Convert.ToBoolean(dr["IsPrintDuplexVertical"]);

            if (dr["PaperSourceKind"] != System.DBNull.Value)
            {
                cbPaperSourceKind.SelectedValue = dr["PaperSourceKind"].ToString();
            }
        }

        /// <summary>
        /// 加载纸张规格
        /// </summary>
        private void LoadPaperKind()
        {
            // Sizes come from the paper list of the default printer, read through a new
            // PrinterSettings, and are shown in millimetres.
            _PaperKindTable = new DataTable();
            _PaperKindTable.Columns.Add("PaperType", System.Type.GetType("System.String"));
            _PaperKindTable.Columns.Add("PaperKind", System.Type.GetType("System.Int32"));
            _PaperKindTable.Columns.Add("PaperSizeHeight", System.Type.GetType("System.Int32"));
            _PaperKindTable.Columns.Add("PaperSizeWidth", System.Type.GetType("System.Int32"));

            // The first entry is blank, with kind 0 and null sizes, and stands for no manual paper
            // type.
            DataRow drEmpty = _PaperKindTable.NewRow();
            drEmpty["PaperType"] = "";
            drEmpty["PaperKind"] = 0;
            _PaperKindTable.Rows.Add(drEmpty);

            PrinterSettings settings = new PrinterSettings();

            //得到纸张列表
            foreach (PaperSize size in settings.PaperSizes)
            {
                DataRow dr = _PaperKindTable.NewRow();
                dr["PaperType"] = size.PaperName;
                dr["PaperKind"] = (int)size.Kind;
                // PaperSize reports hundredths of an inch; for example, a height of 1100 becomes
                // 279 mm.
                dr["PaperSizeHeight"] = ConvertHundredthInchToMillimeter(size.Height);
                dr["PaperSizeWidth"] = ConvertHundredthInchToMillimeter(size.Width);
                _PaperKindTable.Rows.Add(dr);
            }


            this.cbPaperType.DataSource = _PaperKindTable;
            this.cbPaperType.DisplayMember = "PaperType";
            this.cbPaperType.ValueMember = "PaperKind";
        }
        /// <summary>
        /// 加载纸张供应
        /// </summary>
        private void LoadPaperSourceKind()
        {
            // The first row, value 0, is the automatic choice; the default printer's own sources
            // follow it.
            DataTable dtPaperS = new DataTable();
            DataRow drSource;

            dtPaperS.Columns.Add("PaperSourceName", System.Type.GetType("System.String"));
            dtPaperS.Columns.Add("PaperSourceKind", System.Type.GetType("System.String"));
            dtPaperS.Columns.Add("PaperSourceRawKind", System.Type.GetType("System.Int32"));
            dtPaperS.Rows.Clear();

            drSource = dtPaperS.NewRow();
            drSource["PaperSourceName"] = "自动选择";
            drSource["PaperSourceKind"] = "FormSource";
            drSource["PaperSourceRawKind"] = 0;
            dtPaperS.Rows.Add(drSource);

            PrinterSettings settings = new PrinterSettings();

            //得到纸张来源列表
            foreach (System.Drawing.Printing.PaperSource itemSource in settings.PaperSources)
            {
                PaperSourceKind sKind = itemSource.Kind;
                // Sources of the FormSource kind are skipped because the automatic row above
                // already stands for that choice.
                if (sKind.ToString() == "FormSource")
                {
                    continue;
                }
                drSource = dtPaperS.NewRow();
                drSource["PaperSourceName"] = itemSource.SourceName.ToString();
                drSource["PaperSourceKind"] = itemSource.Kind.ToString();
                drSource["PaperSourceRawKind"] = itemSource.RawKind.ToString();
                dtPaperS.Rows.Add(drSource);
            }

            this.cbPaperSourceKind.DataSource = dtPaperS;
            this.cbPaperSourceKind.DisplayMember = "PaperSourceName";
            // The combo value is the raw source number, which btnOK_Click saves as
            // PaperSourceKind.
            this.cbPaperSourceKind.ValueMember = "PaperSourceRawKind";
        }
        /// <summary>
        /// 加载打印机列表
        /// </summary>
        private void LoadPrinterName()
        {
            // The list always starts with a blank entry meaning no printer, so a machine without
            // printers still gets a usable list.
            DataTable dtPrinterName = new DataTable();
            DataRow drPrinter;
            dtPrinterName.Columns.Add("PrinterName", System.Type.GetType("System.String"));
            PrinterSettings.StringCollection coll = null;

            drPrinter = dtPrinterName.NewRow();
            drPrinter["PrinterName"] = "";
            dtPrinterName.Rows.Add(drPrinter);

            //得到打印机列表
            try
            {
                // Any error while listing installed printers is swallowed, leaving only the blank
                // entry.
                coll = PrinterSettings.InstalledPrinters;
            }
            catch
            {
            }

            if (coll != null)
            {
                foreach (String item in coll)
                {
                    drPrinter = dtPrinterName.NewRow();
                    drPrinter["PrinterName"] = item;

                    dtPrinterName.Rows.Add(drPrinter);
                }
            }

            cbPrinterName.DataSource = dtPrinterName;
            cbPrinterName.DisplayMember = "PrinterName";
            cbPrinterName.ValueMember = "PrinterName";
        }

        /// <summary>
        /// 加载报表类型列表
        /// </summary>
        private void LoadReportType()
        {
            // Report types come from a view query with a fixed ReportType condition. The combo
            // value is ReportTypeID, which btnOK_Click saves.
            cbReportType.DataSource = ClientExcuteSQL.ExecuteViewQuery(1022800, "ReportType=3").ToTable();
            cbReportType.ValueMember = "ReportTypeID";
            cbReportType.DisplayMember = "ReportTypeName";
        }


        /// <summary>
        /// Builds the template type list: value 0 for the default type comes first, then each type
        /// returned by the handlers of RequestReport.RaiseReportTemplateTypeEvent, in the order
        /// they give.
        /// </summary>
        private void LoadReportTemplateType()
        {
            DataTable y = new DataTable();
            y.Columns.Add("ConstValue", typeof(int));
            y.Columns.Add("ConstText", typeof(string));
            DataRow row;

            row = y.NewRow();
            row["ConstValue"] = 0;
            row["ConstText"] = "默认";
            y.Rows.Add(row);

            //得到报表模板类型列表
            RequestReportTemplateTypeArgs args = new RequestReportTemplateTypeArgs(ZalveZa.ReportExt.Helper.SysReportFlag, 99999, false);
            RequestReport.RaiseReportTemplateTypeEvent(args);
            foreach (ReportTemplateType item in args.ReportTemplateTypes)
            {
                row = y.NewRow();
                row["ConstValue"] = item.ReportTemplateTypeID;
                row["ConstText"] = item.ReportTemplateTypeName;
                y.Rows.Add(row);
            }

            cbReportTemplateTypeID.DataSource = y;
            cbReportTemplateTypeID.ValueMember = "ConstValue";
            cbReportTemplateTypeID.DisplayMember = "ConstText";
        }
        #endregion

        #region  其它

        /// <summary>
        /// 百分之一英寸换算为毫米
        /// </summary>
        private int ConvertHundredthInchToMillimeter(int iHundredthInch)
        {
            // Multiplies by 0.254 mm per hundredth of an inch in decimal arithmetic and rounds to
            // the nearest whole millimetre, with halves rounded away from zero. For example, 850 ×
            // 254 / 1000 = 215.9, which gives 216.
            return (int)Math.Round((decimal)iHundredthInch * 254m / 1000m, 0, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 是否存在有效的模板数据（单字节0表示无数据）
        /// </summary>
        private bool HasTemplateData(byte[] data)
        {
            // Only an array of exactly one zero byte counts as no data: {0} gives false, while
            // {0,0} or {7} give true.
            return !IsSameBytes(data, new byte[1]);
        }

        /// <summary>
        /// Compares lengths first, then byte by byte, returning at the first difference. Arrays of
        /// equal length and content, including two empty ones, are equal.
        /// </summary>
        private bool IsSameBytes(byte[] bytes1, byte[] bytes2)
        {
            if (bytes1.Length != bytes2.Length)
            {
                return false;
            }
            for (int i = 0; i < bytes1.Length; i++)
            {
                if (bytes1[i] != bytes2[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// After the base preparation, the page announces it is ready with a new UIReadyEventArgs.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            OnPageReady(new UIReadyEventArgs());
        }

        /// <summary>
        /// Disposes the designer's component container when disposing is true, then lets the base
        /// class release the rest.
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
        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// Holds designer components for disposal; it stays null when the designer adds none.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Creates and lays out the controls. The initial states matter to the handlers: the
        /// printer group, size panel, paper list, size boxes and duplex direction buttons start
        /// disabled, and the first radio button of each pair starts checked.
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
            // CMReportInfo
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
            this.PageTitle = "报表设定";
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

        private System.Windows.Forms.TextBox txtReportInfoName;
        private System.Windows.Forms.Label lblReportInfoName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblReportType;
        private System.Windows.Forms.ComboBox cbReportType;
        private System.Windows.Forms.Label lblTemplateData;
        private System.Windows.Forms.Label lblReportTemplateTypeID;
        private System.Windows.Forms.Label lblTemplateDataImage;
        private System.Windows.Forms.ComboBox cbReportTemplateTypeID;
        private System.Windows.Forms.Button btnBrowseTemplateData;
        private System.Windows.Forms.TextBox txtTemplateData;
        private System.Windows.Forms.Label lblIsExistTemplateData;
        private System.Windows.Forms.Label lblPrinterName;
        private System.Windows.Forms.ComboBox cbPrinterName;
        /// <summary>
        /// Enabled only while a printer is selected; it contains every paper type, size,
        /// orientation, duplex and source control.
        /// </summary>
        private System.Windows.Forms.GroupBox gbPrinter;
        private System.Windows.Forms.RadioButton rbIsManualPaperType1;
        private System.Windows.Forms.Label lblPaperType;
        private System.Windows.Forms.ComboBox cbPaperType;
        private System.Windows.Forms.RadioButton rbIsManualPaperType2;
        private System.Windows.Forms.RadioButton rbIsManualPaperSize2;
        private System.Windows.Forms.RadioButton rbIsManualPaperSize1;
        private System.Windows.Forms.Label lblPaperSize;
        private System.Windows.Forms.TextBox txtPaperSizeWidth;
        private System.Windows.Forms.Label lblPaperSizeWidth;
        private System.Windows.Forms.TextBox txtPaperSizeHeight;
        private System.Windows.Forms.Label lblPaperSizeHeight;
        private System.Windows.Forms.Label lblPaperSourceKind;
        private System.Windows.Forms.RadioButton rbIsPrintDuplexVertical2;
        private System.Windows.Forms.RadioButton rbIsPrintDuplexVertical1;
        private System.Windows.Forms.CheckBox cboxIsPrintDuplex;
        private System.Windows.Forms.Label lblIsPrintDuplex;
        private System.Windows.Forms.RadioButton rbIsPaperTransverse2;
        private System.Windows.Forms.RadioButton rbIsPaperTransverse1;
        private System.Windows.Forms.Label lblIsPaperTransverse;
        private System.Windows.Forms.ComboBox cbPaperSourceKind;
        private System.Windows.Forms.Panel pnlPaperType;
        /// <summary>
        /// Both the paper-type radio handler and the paper-list handler set its Enabled state, so
        /// whichever ran last decides it.
        /// </summary>
        private System.Windows.Forms.Panel pnlPaperSize;
        private System.Windows.Forms.Panel pnlPrintDuplex;
        private System.Windows.Forms.Panel pnlPaperTransverse;
        private System.Windows.Forms.TextBox txtTemplateDataImage;
        private System.Windows.Forms.Button btnBrowseTemplateDataImage;
        private System.Windows.Forms.Label lblIsExistTemplateDataImage;

        #endregion
    }
}
