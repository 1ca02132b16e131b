/*
 * Exports and deletes system log records in batches, shown as a small WinForms dialog. Pressing
 * the confirm button asks for a folder and starts a worker thread. The worker fetches up to 20000
 * log rows and sends a delete request for that batch. It then writes the rows into an Excel
 * workbook through the Jet OLE DB provider, and repeats while full batches keep coming back. A UI
 * timer polls fields the worker writes (status text, phase value, completion flag) to animate the
 * label and progress bar, and the closing handler can abort the worker after confirmation.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using System.Threading;
using System.Data.OleDb;
using System.Collections.Generic;
using ZalveZa.Controls;

namespace ZalveZa.SBBase {
    public class frmSysLogDeleteProcess : Form {

        /// <summary>
        /// Grid whose visible columns and DataView decide which fields are exported, in what order
        /// and under which headers.
        /// </summary>
        private ZalveZa.UIControl.TSDataGridView original;
        private string processMessage;
        private string fileName;
        private string fileSavePath;
        /// <summary>
        /// Rows written to the current sheet; it drives sheet rollover and is not reset between
        /// runs of the dialog.
        /// </summary>
        private int currentSheetRecordCounter;
        /// <summary>
        /// Batch counter, incremented once per fetch and shown as the number in the status label.
        /// </summary>
        private int totalRows;
        /// <summary>
        /// Set by the worker in its finally block and polled by tm_OnTicked to end the progress
        /// display.
        /// </summary>
        private bool bWorkerComplete;
        /// <summary>
        /// Row count of the batch currently being processed; zero means nothing was left to fetch.
        /// </summary>
        private int deleteRows;
        private Thread thdWorker;
        /// <summary>
        /// Cycles 0..8 to animate the dots in the status label.
        /// </summary>
        private int currentTimerTicks;
        /// <summary>
        /// Phase value copied into the progress bar on each tick: 30 while fetching, 90 while
        /// exporting, 100 after a delete call or when no data exists.
        /// </summary>
        private int maxTimerTicks;
        private Exception exTrap;
        /// <summary>
        /// Set when the user confirms closing during work; the worker checks it between steps and
        /// returns early.
        /// </summary>
        private bool isProcessclosed;

        /// <summary>
        /// Starts with only the criteria panel visible; the process panel replaces it once the
        /// export begins.
        /// </summary>
        public frmSysLogDeleteProcess(TSDataGridViewExt dataGrid) {
            processMessage = "";
            fileName = "上机日志";
            fileSavePath = "";
            InitializeComponent();
            this.original = dataGrid;
            this.Height = 150;
            pnlCriteria.Dock = DockStyle.Fill;
            pnlProcess.Dock = DockStyle.None;
            pnlProcess.Visible = false;
            btnClose.Click += new EventHandler(btnClose_Click);
            btnSure.Click += new EventHandler(btnSure_Click);
            chkAll.CheckedChanged += new EventHandler(chkAll_CheckedChanged);
            this.Load += new System.EventHandler(frmDataTransferProcess_Load);
            timer.Tick += new System.EventHandler(tm_OnTicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmDataTransferProcess_Closing);
        }

        #region Event Handlers
        /// <summary>
        /// Closing while a worker exists needs confirmation; refusing cancels the close, and with
        /// no worker the form closes without asking.
        /// </summary>
        private void frmDataTransferProcess_Closing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
            try {
                if (thdWorker != null) {
                    if (System.Windows.Forms.DialogResult.No == ZalveZa.Helper.WinFunction.ShowConfirmMessage(processMessage + "确定要取消当前操作吗")) {
                        e.Cancel = true;
                    }
                    else {
                        // The flag is raised before Abort so that any check the worker reaches
                        // first makes it return.
                        isProcessclosed = true;
                        if (thdWorker != null) {
                            try {
                                thdWorker.Abort();
                            }
                            catch { }
                        }
                        thdWorker = null;
                        bWorkerComplete = false;
                        this.Close();
                    }
                }
            }
            catch (Exception ex) {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread, so worker state reaches the controls only through the shared
        /// fields read here.
        /// </summary>
        private void tm_OnTicked(object sender, System.EventArgs e) {
            try {
                if (exTrap != null) {
                    timer.Enabled = false;
                    this.Close();
                }

                this.progressBar1.Minimum = 0;
                this.progressBar1.Maximum = 100;
                this.progressBar1.Value = this.maxTimerTicks;
                currentTimerTicks++;
                // Dot animation example: at tick 3 the label shows 3 dots, the mark, then 5 dots,
                // keeping the total at 8.
                if (this.currentTimerTicks > 8) {
                    currentTimerTicks = 0;
                }
                lblProcessMsg.Text = "第" + this.totalRows.ToString() + "次：" + this.processMessage + "".PadLeft(this.currentTimerTicks, '．') + "。" + "".PadLeft(8 - this.currentTimerTicks, '．');
                // When the worker has finished, the label is cleared, polling stops and the
                // confirm button is re-enabled.
                if (bWorkerComplete) {
                    lblProcessMsg.Text = "";
                    this.timer.Enabled = false;
                    this.thdWorker = null;
                    this.progressBar1.Value = 100;
                    this.btnSure.Enabled = true;
                }
            }
            catch (Exception ex) {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private void frmDataTransferProcess_Load(object sender, System.EventArgs e) {
        }

        private void chkAll_CheckedChanged(object sender, System.EventArgs e) {
            try {
                if (chkAll.Checked) {
                    dtSelectTime.Enabled = false;
                }
                else {
                    dtSelectTime.Enabled = true;
                }
            }
            catch (Exception ex) {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Switches to the process panel and disables both buttons before asking for the target
        /// folder.
        /// </summary>
        private void btnSure_Click(object sender, System.EventArgs e) {
            try {
                pnlCriteria.Dock = DockStyle.None;
                pnlProcess.Dock = DockStyle.Fill;
                pnlCriteria.Visible = false;
                pnlProcess.Visible = true;
                btnClose.Enabled = false;
                btnSure.Enabled = false;
                FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
                folderBrowserDialog1.ShowDialog();

                string sSelectionPath = folderBrowserDialog1.SelectedPath;
                if ((sSelectionPath != "") && (!sSelectionPath.EndsWith("\\"))) {
                    sSelectionPath = sSelectionPath + "";
                }

                // An empty path results when the folder dialog is cancelled; the method returns
                // with the process panel still shown.
                if (sSelectionPath == "") {
                    ZalveZa.Helper.WinFunction.ShowNormalMessage("请选择导出Excel路径！");
                    return;
                }

                this.fileSavePath = sSelectionPath;
                this.timer.Enabled = true;
                // The worker runs apart from the UI thread, and the timer started just before it
                // reports progress.
                this.thdWorker = new Thread(new ThreadStart(this.onExcelExportRun));
                this.thdWorker.Start();
                return;
            }
            catch (Exception ex) {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
                return;
            }
            finally {
                // Close is re-enabled on every exit path, including after the worker starts, so
                // the user can reach the cancel confirmation.
                btnClose.Enabled = true;
            }
        }

        private void btnClose_Click(object sender, System.EventArgs e) {
            try {
                this.Close();
            }
            catch (Exception ex) {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Worker entry point; the out values from getColNameOfDGV are not used here.
        /// </summary>
        private void onExcelExportRun() {
            try {
                List<string> lstDGVColNameByOrder;
                string sColList, sCreateSBSQL;
                string sSheetName;
                int iSheetIndex;
                getColNameOfDGV(out lstDGVColNameByOrder, out sColList, out sCreateSBSQL, out sSheetName, out iSheetIndex);
                return;
            }
            catch (Exception ex) {
                this.exTrap = ex;
                this.bWorkerComplete = true;
                // Errors whose message starts with this prefix are not reported, so an abort from
                // the closing handler shows no error dialog.
                if (!ex.Message.ToString().TrimEnd(new char[] { }).StartsWith("正在中止线程")) {
                    ZalveZa.Helper.WinFunction.DealWithError(ex);
                }
                return;
            }
            finally {
                this.bWorkerComplete = true;
            }
        }

        /// <summary>
        /// Core routine: fetch a batch, send its delete, build the sheet columns from the grid,
        /// then write rows batch by batch until a short batch ends the run.
        /// </summary>
        private void getColNameOfDGV(out List<string> lstDGVColNameByOrder, out string sColList, out string sCreateSBSQL, out string sSheetName, out int iSheetIndex) {
            this.totalRows++;
            this.processMessage = "正在获取数据";
            DataTable dtData = this.QueryData();
            int iRow = 0;
            this.deleteRows = dtData.Rows.Count;
            sCreateSBSQL = "";
            sColList = "";
            List<string> lstHeaders = new List<string>();
            lstDGVColNameByOrder = new List<string>();
            iSheetIndex = 1;
            sSheetName = "";
            this.maxTimerTicks = 30;

            if (isProcessclosed) {
                return;
            }

            if (this.deleteRows == 0) {
                this.maxTimerTicks = 100;
                ZalveZa.Helper.WinFunction.ShowNormalMessage("没任何数据！");
                return;
            }

            // The last SysLogID of the batch, the largest since QueryData sorts ascending, goes to
            // the delete call before any row is written.
            this.DeleteSysLog(Convert.ToInt64(dtData.Rows[deleteRows - 1]["SysLogID"]));

            DataView dv = (DataView)original.DataSource;
            int iCol = -1;

            //创建Sheet的列标题栏
            DataGridViewColumn col = original.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
            // Walks only the grid's visible columns in display order and keeps those bound to a
            // column of the grid's table.
            while (col != null) {
                if (dv.Table.Columns.Contains(col.DataPropertyName)) {
                    ZalveZa.UIControl.TSDataGridViewTextBoxColumn txtCol = col as ZalveZa.UIControl.TSDataGridViewTextBoxColumn;
                    string sField = "";
                    iCol++;
                    if (txtCol != null) {
                        sField = (string.IsNullOrEmpty(txtCol.UpperHeaderText) ? "" : txtCol.UpperHeaderText + "_") + txtCol.HeaderText;
                    }
                    else {
                        sField = col.HeaderText;
                    }
                    if (string.IsNullOrEmpty(sField)) {
                        sField = col.DataPropertyName;
                    }
                    // These characters become full-width forms so the header fits inside the
                    // bracketed name of the create table statement.
                    sField = sField.Replace("/", "／").Replace("[", "［")
                        .Replace("]", "］").Replace("#", "＃").Replace(Environment.NewLine, "-");
                    // Duplicate headers get the bound field appended; a second column titled
                    // "Time" bound to LogTime becomes "Time(LogTime)".
                    if (lstHeaders.Contains(sField)) {
                        sField = sField + "(" + col.DataPropertyName + ")";
                    }
                    lstHeaders.Add(sField);
                    if (!lstDGVColNameByOrder.Contains(col.DataPropertyName)) {
                        lstDGVColNameByOrder.Add(col.DataPropertyName);
                    }
                    sCreateSBSQL = sCreateSBSQL + string.Format("{0}[{1}] {2}", (sCreateSBSQL == "" ? "" : ","), sField, " varchar null ");
                    // With HDR=NO the provider names sheet columns F1, F2, ..., so inserts address
                    // columns by position and not by header text.
                    sColList = sColList + (sColList == "" ? "" : ",") + "[F" + (iCol + 1).ToString() + "]";
                }
                col = original.Columns.GetNextColumn(col, DataGridViewElementStates.Visible, DataGridViewElementStates.None);
            }

            if (isProcessclosed) {
                return;
            }

            // The workbook file is the chosen folder path followed directly by fileName.
            using (OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fileSavePath + fileName + ";Extended Properties=\"Excel 8.0;HDR=NO\";")) {
                conn.Open();
                using (OleDbCommand cmd = new OleDbCommand()) {
                    cmd.Connection = conn;
                    cmd.CommandType = CommandType.Text;
                    // Sheet names join a two-digit index and the current time, so sheet 1 begins
                    // "01_".
                    sSheetName = iSheetIndex.ToString().PadLeft(2, '0') + "_" + DateTime.Now.ToString("yyMMdd_HHmm_sss");
                    cmd.CommandText = string.Format("create table [{0}]({1})", sSheetName, sCreateSBSQL);
                    cmd.ExecuteNonQuery();

                    // The bound matches the top 20000 limit in QueryData, so iRow stays within a
                    // single batch.
                    while (iRow < 20000) {
                        if (this.deleteRows == 0) {
                            break;
                        }

                        this.processMessage = "正在导出Excel";
                        this.maxTimerTicks = 90;
                        if (isProcessclosed) {
                            return;
                        }

                        DataRow row = dtData.Rows[iRow];
                        string sValues = "";
                        for (int i = 0; i < lstDGVColNameByOrder.Count; i++) {
                            string sValue = row[lstDGVColNameByOrder[i]].ToString().TrimEnd(new char[] { });
                            // A single quote is replaced so it cannot end the quoted SQL literal
                            // built just below.
                            sValue = sValue.Replace("'", "’");
                            sValue = sValue.Replace("&amp;", "");
                            sValues = sValues + (sValues == "" ? "" : ",") + "'" + sValue + "'";
                        }
                        // The provider addresses a worksheet as its name followed by '$'.
                        cmd.CommandText = string.Format("insert into [{0}$]({1}) values({2})", sSheetName, sColList, sValues);
                        cmd.ExecuteNonQuery();

                        currentSheetRecordCounter++;
                        // A new sheet starts when the counter plus one is divisible by 65000, that
                        // is after 64999 rows, staying under the Excel 8.0 row limit.
                        if (currentSheetRecordCounter > 0 && (currentSheetRecordCounter + 1) % 65000 == 0) {
                            iSheetIndex = iSheetIndex + 1;
                            currentSheetRecordCounter = 0;
                            sSheetName = iSheetIndex.ToString().PadLeft(2, '0') + "_" + DateTime.Now.ToString("yyMMdd_HHmm_sss");
                            cmd.CommandText = string.Format("create table [{0}]({1})", sSheetName, sCreateSBSQL);
                            cmd.ExecuteNonQuery();
                        }

                        // At the last row of a batch: a batch under 20000 rows ends the export; a
                        // full batch triggers a new fetch, a delete of its last ID, and a restart
                        // at row 0 on the same sheet.
                        if (iRow + 1 == this.deleteRows) {
                            if (this.deleteRows < 20000) {
                                this.processMessage = "正在删除数据";
                                break;
                            }
                            this.processMessage = "正在删除数据";
                            this.totalRows++;
                            iRow = 0;
                            this.processMessage = "正在获取数据";
                            this.maxTimerTicks = 30;
                            dtData = this.QueryData();
                            this.deleteRows = dtData.Rows.Count;
                            // An empty follow-up fetch leaves deleteRows at zero, and the check at
                            // the top of the loop then ends it.
                            if (this.deleteRows != 0) {
                                this.DeleteSysLog(Convert.ToInt64(dtData.Rows[deleteRows - 1]["SysLogID"]));
                            }
                        }
                        else {
                            iRow++;
                        }
                    }
                }
                conn.Close();
            }
        }

        /// <summary>
        /// Sends the current login name and the given SysLogID as a one-row table to service call
        /// 6004; ParseDBReturn handles the returned status.
        /// </summary>
        private void DeleteSysLog(long SysLogID) {
            this.maxTimerTicks = 100;
            int dtRet = 0;
            CYSAREX.Data.Contants.enDataProxyError Error = 0;
            string strDescription = "";
            int iRet = 0;

            DataTable dtIn = new DataTable("IN");
            dtIn.Columns.Add("LoginName", typeof(string));
            dtIn.Columns.Add("SysLogID", typeof(long));
            DataRow dir = dtIn.NewRow();
            dir["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
            dir["SysLogID"] = SysLogID;
            dtIn.Rows.Add(dir);
            dtIn.AcceptChanges();
            DataView dvInReturn = null;
            DataSet dsInReturnDs = null;

            ZalveZa.Data.WSSynCaller.Execute(6004, dtIn, "", ref dvInReturn, ref dsInReturnDs, ref dtRet, ref Error, ref strDescription, ref iRet);

            ZalveZa.Helper.WinFunction.ParseDBReturn(dtRet, Error, strDescription);
        }

        /// <summary>
        /// Returns up to 20000 rows in ascending SysLogID order, limited to the chosen day or
        /// earlier when the all checkbox is clear.
        /// </summary>
        private DataTable QueryData() {

            DataTable dtResult = new DataTable();
            int dtRet = 0;
            CYSAREX.Data.Contants.enDataProxyError Error = 0;
            string strDescription = "";
            int iRows = 0;

            string whereClause = "";
            if (!chkAll.Checked) {
                // Compares each LogTime with the day after the chosen date: a log on the chosen
                // day gives a difference of 1 and is kept, one on the next day gives 0 and is
                // dropped.
                whereClause = "  datediff( day, LogTime, dateAdd(day, 1, '" + this.dtSelectTime.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "') ) > 0 ";
            }

            string sql = " select top 20000 * from dbo.SBSysLog " + (whereClause == "" ? "" : " where ") + whereClause + " order by SysLogID asc ";
            DataView dvResult = ZalveZa.Data.WSSynCaller.DirectQuery(sql, "", ref dtRet, ref Error, ref strDescription, ref iRows);
            ZalveZa.Helper.WinFunction.ParseDBReturn(dtRet, Error, strDescription);

            // An empty or null result leaves a new empty table, so callers see Rows.Count of zero
            // instead of null.
            if (dvResult != null && dvResult.Count > 0) {
                dtResult = dvResult.Table;
            }

            return dtResult;
        }

        #endregion

        /// <summary>
        /// Disposes the designer's component container, which owns the timer.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout: toolbar with close and confirm buttons, the criteria group
        /// with checkbox and date picker, and the process group with label and progress bar.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSysLogDeleteProcess));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnSure = new System.Windows.Forms.ToolStripButton();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.dtSelectTime = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlCriteria = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlProcess = new System.Windows.Forms.GroupBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblProcessMsg = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.toolStrip.SuspendLayout();
            this.pnlCriteria.SuspendLayout();
            this.pnlProcess.SuspendLayout();
            this.SuspendLayout();
            //
            // toolStrip
            //
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnSure});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(352, 35);
            this.toolStrip.TabIndex = 0;
            this.toolStrip.Text = "";
            //
            // btnClose
            //
            this.btnClose.Image = (System.Drawing.Image)resources.GetObject("btnClose.Image");
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            //
            // btnSure
            //
            this.btnSure.Image = (System.Drawing.Image)resources.GetObject("btnSure.Image");
            this.btnSure.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(33, 32);
            this.btnSure.Text = "";
            this.btnSure.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            //
            // chkAll
            //
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(22, 22);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(48, 16);
            this.chkAll.TabIndex = 1;
            this.chkAll.Text = "";
            this.chkAll.UseVisualStyleBackColor = true;
            //
            // dtSelectTime
            //
            this.dtSelectTime.Location = new System.Drawing.Point(164, 20);
            this.dtSelectTime.Name = "dtSelectTime";
            this.dtSelectTime.Size = new System.Drawing.Size(129, 21);
            this.dtSelectTime.TabIndex = 2;
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(129, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "";
            //
            // pnlCriteria
            //
            this.pnlCriteria.Controls.Add(this.label2);
            this.pnlCriteria.Controls.Add(this.label1);
            this.pnlCriteria.Controls.Add(this.chkAll);
            this.pnlCriteria.Controls.Add(this.dtSelectTime);
            this.pnlCriteria.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCriteria.Location = new System.Drawing.Point(0, 35);
            this.pnlCriteria.Name = "pnlCriteria";
            this.pnlCriteria.Size = new System.Drawing.Size(352, 85);
            this.pnlCriteria.TabIndex = 4;
            this.pnlCriteria.TabStop = false;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(155, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "";
            //
            // pnlProcess
            //
            this.pnlProcess.Controls.Add(this.progressBar1);
            this.pnlProcess.Controls.Add(this.lblProcessMsg);
            this.pnlProcess.Location = new System.Drawing.Point(0, 119);
            this.pnlProcess.Name = "pnlProcess";
            this.pnlProcess.Size = new System.Drawing.Size(350, 85);
            this.pnlProcess.TabIndex = 5;
            this.pnlProcess.TabStop = false;
            //
            // progressBar1
            //
            this.progressBar1.Location = new System.Drawing.Point(12, 48);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(325, 23);
            this.progressBar1.TabIndex = 1;
            //
            // lblProcessMsg
            //
            this.lblProcessMsg.AutoSize = true;
            this.lblProcessMsg.Location = new System.Drawing.Point(15, 18);
            this.lblProcessMsg.Name = "lblProcessMsg";
            this.lblProcessMsg.Size = new System.Drawing.Size(125, 12);
            this.lblProcessMsg.TabIndex = 0;
            this.lblProcessMsg.Text = "";
            //
            // frmSysLogDeleteProcess
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(352, 229);
            this.ControlBox = false;
            this.Controls.Add(this.pnlProcess);
            this.Controls.Add(this.pnlCriteria);
            this.Controls.Add(this.toolStrip);
            this.MaximizeBox = false;
            this.Name = "frmSysLogDeleteProcess";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.pnlCriteria.ResumeLayout(false);
            this.pnlCriteria.PerformLayout();
            this.pnlProcess.ResumeLayout(false);
            this.pnlProcess.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Holds components such as the timer so Dispose can release them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripButton btnSure;
        private System.Windows.Forms.CheckBox chkAll;
        private System.Windows.Forms.DateTimePicker dtSelectTime;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox pnlCriteria;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox pnlProcess;
        private System.Windows.Forms.Label lblProcessMsg;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Timer timer;
    }
}
