/*
 * A progress dialog that exports the visible columns of a TSDataGridView to an Excel workbook
 * through NPOI, in two phases on background threads. Load starts a thread that raises the grid's
 * SelectionChanged, and tmrRead polls it, filling the first half of the progress bar. Once that
 * thread stops without error, the tick starts the writer thread and tmrExport, which fills the
 * second half from the row count the writer stores in _tempCount. The threads and timers share
 * _tempCount, _currentError and _canceled, and FormClosing reads them to decide whether the user
 * may close or cancel the dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace ZalveZa.UIControl
{
    /// <summary>
    /// 导出进度框
    /// </summary>
    public class frmExportInfo : Form
    {
        /// <summary>
        /// 要导出的网格
        /// </summary>
        private TSDataGridView _dataGrid = null;
        /// <summary>
        /// 当前操作行数
        /// </summary>
        private int _tempCount = 0;
        /// <summary>
        /// 记录总行数
        /// </summary>
        private int _totalCount = -1;
        /// <summary>
        /// 读取数据线程
        /// </summary>
        private Thread _thrExportExcel;
        /// <summary>
        /// 写入 Excel 线程
        /// </summary>
        private Thread _thrExportExcelAll;
        // 文件名
        private string _fileName = "";
        /// <summary>
        /// Set only in FormClosing after the user confirms cancelling; the writer thread checks it
        /// between steps and returns, and tmrExport checks it so it does not close the form a
        /// second time.
        /// </summary>
        private bool _canceled = false;
        /// <summary>
        /// Filled by the catch block of either worker thread; the timers report it on the UI thread
        /// once that thread has stopped, and FormClosing lets the form close without asking while
        /// it is set.
        /// </summary>
        private Exception _currentError;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lblDoing;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.Timer tmrRead;
        private System.Windows.Forms.Timer tmrExport;
        private System.Windows.Forms.ToolTip toolTip1;

        public frmExportInfo(TSDataGridView datagrid, string fileName)
        {
            InitializeComponent();
            this._dataGrid = datagrid;
            // The grid's row count at construction is the length of each half of the progress bar.
            this._totalCount = this._dataGrid.RowCount;
            this._fileName = fileName;
        }

        private void frmExportInfo_Load(object sender, EventArgs e)
        {
            try
            {
                progressBar1.Minimum = 0;

                // 进度条前半段表示读取进度，后半段表示写入 Excel 的进度
                progressBar1.Maximum = this._totalCount * 2;

                // 启动读取线程
                this._thrExportExcel = new Thread(new ThreadStart(ExportExcelAll));
                // The reading thread starts before tmrRead, so the first tick always finds a
                // thread to poll.
                this._thrExportExcel.Start();

                // The timer fires every 100 ms, so during reading _tempCount counts ticks, not
                // rows.
                this.tmrRead.Interval = 100;
                this.tmrRead.Enabled = true;
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }

        /// <summary>
        /// 在后台线程中通知网格读取数据
        /// </summary>
        private void ExportExcelAll()
        {
            try
            {
                // The reading phase lasts exactly as long as this call and the grid's
                // SelectionChanged handlers run on this background thread.
                this._dataGrid.RaiseSelectionChanged(EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // The error is only stored here; tmrRead shows it and closes the dialog with
                // Cancel.
                this._currentError = ex;
            }
        }

        /// <summary>
        /// 显示读取计数及当前记录数
        /// </summary>
        private void tmrRead_Tick(object sender, EventArgs e)
        {
            try
            {
                // One count per tick; the writer thread later overwrites this field with the
                // number of rows written.
                this._tempCount = this._tempCount + 1;

                if (this._thrExportExcel.ThreadState == ThreadState.Stopped)
                {
                    // 关闭读取计数器
                    tmrRead.Enabled = false;

                    if (this._currentError != null)
                    {
                        CommonFuntion.ShowError(this, this._currentError);
                        this.DialogResult = DialogResult.Cancel;
                        this.Close();
                    }
                    else
                    {
                        // Moves the bar halfway to the end of the reading half: with 500 rows and
                        // a value of 300, 300 + (500 - 300) / 2 gives 400.
                        this.progressBar1.Value = this.progressBar1.Value + (this._totalCount - this.progressBar1.Value) / 2;
                        this.lblCount.Text = string.Format("{0}/{1}", this.progressBar1.Value, this._totalCount);
                        // DoEvents repaints the bar and label before Sleep holds the UI thread for
                        // 200 ms, so the two steps are visible.
                        Application.DoEvents();
                        Thread.Sleep(200);

                        // The bar now sits exactly at the midpoint, where the writing phase
                        // begins.
                        this.progressBar1.Value = this._totalCount;
                        this.lblCount.Text = string.Format("{0}/{1}", this._totalCount, this._totalCount);
                        Application.DoEvents();
                        Thread.Sleep(200);

                        this.lblDoing.Text = "";

                        // 读取完成后启动导出 Excel 线程
                        this._thrExportExcelAll = new Thread(new ThreadStart(ExportExcelAllThread));
                        // The writer starts only after reading has finished without error, and
                        // tmrExport is enabled only after the thread exists, so tmrExport_Tick
                        // never sees a null thread.
                        this._thrExportExcelAll.Start();

                        this.tmrExport.Enabled = true;
                    }
                }
                else if (_tempCount < _totalCount * 0.9)
                {
                    progressBar1.Value = _tempCount;
                    lblCount.Text = string.Format("{0}/{1}", _tempCount, _totalCount);
                }
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }

        /// <summary>
        /// 显示导出进度，导出完成后关闭窗体
        /// </summary>
        private void tmrExport_Tick(object sender, EventArgs e)
        {
            try
            {
                if (this._thrExportExcelAll.ThreadState == ThreadState.Stopped)
                {
                    this.tmrExport.Stop();

                    if (this._currentError != null)
                    {
                        CommonFuntion.ShowError(this, this._currentError);
                        this.DialogResult = DialogResult.Cancel;
                        // When the user has cancelled, FormClosing has already closed the form, so
                        // only the error is shown.
                        if (!this._canceled)
                        {
                            this.Close();
                        }
                    }
                    else if (!this._canceled)
                    {
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
                else
                {
                    // The writing phase is drawn after the first half: with 500 rows and 120
                    // written, the value is 620 of 1000; the range check keeps ProgressBar.Value
                    // from throwing when the sum falls outside its bounds.
                    int value = this._totalCount + this._tempCount;
                    if (value <= progressBar1.Maximum && value >= progressBar1.Minimum)
                    {
                        progressBar1.Value = value;
                    }
                    lblCount.Text = string.Format("{0}/{1}", _tempCount, _totalCount);
                }
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }

        /// <summary>
        /// Runs on the writer thread and records failures in _currentError instead of throwing, so
        /// tmrExport can report them.
        /// </summary>
        private void ExportExcelAllThread()
        {
            try
            {
                if (this._canceled) return;

                List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
                // 获取列名
                DataGridViewColumn curCol = this._dataGrid.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                while (curCol != null)
                {
                    columns.Add(curCol);
                    curCol = this._dataGrid.Columns.GetNextColumn(curCol, DataGridViewElementStates.Visible, DataGridViewElementStates.None);
                }

                if (this._canceled) return;

                // 写入数据
                IWorkbook workbook;
                // An existing file is opened read-only and its workbook is kept, so the new sheets
                // are added after the sheets already there; otherwise a new xlsx workbook is
                // created.
                if (File.Exists(this._fileName))
                {
                    using (FileStream stream = File.Open(_fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        workbook = WorkbookFactory.Create(stream);
                    }
                }
                else
                {
                    // 创建新的 Excel 文件进行保存当前操作
                    workbook = new XSSFWorkbook();
                }

                int theRowIndex = 0;
                int sheetNo = 1;
                // Each sheet name is the two-digit sheet number, such as 01, followed by a
                // timestamp from the current time.
                string sheetName = sheetNo.ToString().PadLeft(2, '0') + "_" + DateTime.Now.ToString("yyMMdd_HHmm_sss");
                ISheet sheet = workbook.CreateSheet(sheetName);
                // True while the current sheet still needs its header row, and set again each time
                // a new sheet is started.
                bool isCreatedColums = true;

                // The index is turned into a count; a result of 0 or less, meaning no such row was
                // found, falls back to every grid row.
                int lastRowNumber = this._dataGrid.GetLastNotEmptyRowIndex() + 1;
                if (lastRowNumber <= 0) 
                {
                    lastRowNumber = this._dataGrid.RowCount;
                }

                // 加载数据
                for (int r = 0; r < lastRowNumber; r++)
                {
                    if (this._canceled) return;

                    // Rows written so far, read by tmrExport to draw the second half of the bar.
                    this._tempCount = r + 1;

                    if (isCreatedColums)
                    {
                        // Every sheet's header goes in row 0 and its data starts in row 1.
                        theRowIndex = 0;
                        IRow headerRow = sheet.CreateRow(theRowIndex);
                        for (int c = 0, len = columns.Count; c < len; c++)
                        {
                            string upperHeaderText = "";
                            curCol = columns[c];

                            TSDataGridViewTextBoxColumn cdgc = curCol as TSDataGridViewTextBoxColumn;
                            if (cdgc != null)
                            {
                                // The upper header and the header are joined with an underscore,
                                // such as "Price" and "Unit" giving "Price_Unit"; an empty upper
                                // header leaves only the header text.
                                upperHeaderText = string.IsNullOrEmpty(cdgc.UpperHeaderText) ? "" : cdgc.UpperHeaderText + "_";
                                upperHeaderText = upperHeaderText + cdgc.HeaderText;
                            }
                            else
                            {
                                upperHeaderText = curCol.HeaderText;
                            }

                            headerRow.CreateCell(c).SetCellValue(upperHeaderText);
                        }
                        isCreatedColums = false;
                    }

                    theRowIndex++;
                    IRow dataRow = sheet.CreateRow(theRowIndex);
                    DataGridViewRow dgvRow = this._dataGrid.Rows[r];

                    for (int c = 0, len = columns.Count; c < len; c++)
                    {
                        ICell excelCell = dataRow.CreateCell(c);
                        // The grid indexer takes the column's own Index, not its position in the
                        // list of visible columns.
                        var gridCell = this._dataGrid[columns[c].Index, r];
                        var gridCellValue = gridCell.Value;
                        Type type = columns[c].ValueType;

                        // Integer, decimal and single columns are written as numeric doubles; null
                        // and DBNull leave the cell blank.
                        if (type == typeof(Int64) ||
                            type == typeof(Int32) ||
                            type == typeof(Decimal) ||
                            type == typeof(Single)
                          )
                        {
                            if (gridCellValue != DBNull.Value && gridCellValue != null)
                            {
                                excelCell.SetCellValue(Convert.ToDouble(gridCellValue));
                            }
                        }
                        else if (type == typeof(Byte))
                        {
                            TSDataGridViewTextBoxColumn tsGridCell = columns[c] as TSDataGridViewTextBoxColumn;

                            // For check-box byte columns, text that parses to a nonzero integer
                            // becomes "√"; zero or text that does not parse becomes an empty
                            // string.
                            if (tsGridCell != null && tsGridCell.UseCheckBox)
                            {
                                if (gridCellValue != DBNull.Value && gridCellValue != null)
                                {
                                    bool isTrue = false;
                                    int tmpVal;
                                    if (Int32.TryParse(gridCellValue.ToString().Trim(), out tmpVal))
                                    {
                                        if (Convert.ToBoolean(tmpVal)) isTrue = true;
                                    }

                                    if (isTrue)
                                    {
                                        excelCell.SetCellValue("√");
                                    }
                                    else
                                    {
                                        excelCell.SetCellValue("");
                                    }
                                }
                            }
                            else
                            {
                                // 取得当前 DataGridView 网格中的值显示的内容
                                // 这么做的原因，是因为 TSGridView 等特殊的列，它们在显示文本的时候，是至少 2 个字段在同一时候进行显示
                                // 那么，ExportExcel 的原理 还是使用的 GridView 的数据绑定来源来进行读取的，此时 SQL 表达式中对应的显示值值 ，肯定不是 用于显示的值
                                // 即：两个字段 只是读取了一个字段的值，虽然单纯使用 Grid 的数据绑定， 的时候 ，只会显示一个字段
                                // 但是，导出到 Excel 的时候，有个 “当前显示内容”，所以，这里需要直接将 DataGridView 的对应 单元格上显示内容写到 Excel 单元格中
                                object value = gridCell.GetEditedFormattedValue(r, DataGridViewDataErrorContexts.Commit);
                                if (value != null)
                                {
                                    // An empty character array makes TrimEnd remove trailing white
                                    // space.
                                    string text = value.ToString().TrimEnd(new char[0]);
                                    excelCell.SetCellValue(text);
                                }
                            }
                        }
                        else if (type == typeof(DateTime))
                        {
                            ICellStyle dateStyle = workbook.CreateCellStyle();
                            IDataFormat format = workbook.CreateDataFormat();
                            // In this Excel format, "mm" after "yyyy" means month, so dates show
                            // as year-month-day.
                            dateStyle.DataFormat = format.GetFormat("yyyy-mm-dd");

                            DateTime dateTime;
                            if (gridCellValue != null && gridCellValue != DBNull.Value)
                            {
                                // The value goes through its string form; text that does not parse
                                // leaves the cell empty but still date-styled.
                                if (DateTime.TryParse(gridCellValue.ToString(), out dateTime))
                                {
                                    excelCell.SetCellValue(dateTime);
                                }
                            }

                            excelCell.CellStyle = dateStyle;
                        }
                        else
                        {
                            // Any other type is written as its string with trailing white space
                            // trimmed; DBNull becomes an empty text cell.
                            if (gridCellValue != null)
                            {
                                string text = gridCellValue.ToString().TrimEnd(new char[0]);
                                excelCell.SetCellValue(text);
                            }
                        }
                    }

                    // 每 65000 行换一个 Sheet
                    if (r > 0 && (r + 1) % 65000 == 0)
                    {
                        // With r = 64999, (r + 1) % 65000 is 0, so after 65000 data rows a sheet
                        // numbered 02 is started, and the next row writes its header first.
                        sheetNo = sheetNo + 1;
                        sheetName = sheetNo.ToString().PadLeft(2, '0') + "_" + DateTime.Now.ToString("yyMMdd_HHmm_sss");
                        sheet = workbook.CreateSheet(sheetName);

                        isCreatedColums = true;
                    }
                }

                // The workbook is saved only after the loop finishes; a cancelled export returns
                // earlier and writes nothing to the file.
                using (FileStream exclstream = new FileStream(this._fileName, FileMode.OpenOrCreate))
                {
                    workbook.Write(exclstream);
                    exclstream.Close();
                }
            }
            catch (Exception ex)
            {
                // tmrExport picks this up once the thread has stopped.
                this._currentError = ex;
            }
        }

        /// <summary>
        /// 关闭窗体时将线程释放掉
        /// </summary>
        private void frmExportInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Lets the Close call made at the end of this handler, after cancelling, pass
                // straight through.
                if (this._canceled) return;

                // After an error the timers close the form themselves, so no confirmation is
                // asked.
                if (this._currentError != null) return;

                // While the reading thread runs, closing is refused and a tooltip is shown for 600
                // ms.
                if (this._thrExportExcel != null && this._thrExportExcel.ThreadState != ThreadState.Stopped)
                {
                    // 读取数据期间不允许关闭
                    toolTip1.Show("正在读取数据，请稍候", this, this.Width - 150, 20);
                    e.Cancel = true;
                    Application.DoEvents();
                    Thread.Sleep(600);
                    toolTip1.Hide(this);
                    Application.DoEvents();
                    return;
                }

                // A finished export closes without any prompt.
                if (this._thrExportExcelAll != null && this._thrExportExcelAll.ThreadState == ThreadState.Stopped)
                {
                    return;
                }

                // In any other case the user is asked; No, which is the default button, keeps the
                // dialog open.
                if (DialogResult.No == MessageBox.Show("导出 Excel 未完成，确实要取消操作吗？", "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2))
                {
                    e.Cancel = true;
                    return;
                }

                // Stopping the timer and setting the flag first means the writer returns at its
                // next check and the Close below passes the first test of this handler.
                this.tmrExport.Enabled = false;
                this._canceled = true;

                if (this._thrExportExcelAll != null)
                {
                    // Thread.Abort stops the writer where it is, so no file is written.
                    this._thrExportExcelAll.Abort();
                }

                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }

        /// <summary>
        /// The timers and the tooltip belong to components, so disposing it releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                    this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportInfo));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblDoing = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.tmrRead = new System.Windows.Forms.Timer(this.components);
            this.tmrExport = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 55);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(360, 31);
            this.progressBar1.TabIndex = 0;
            // 
            // lblDoing
            // 
            this.lblDoing.AutoSize = true;
            this.lblDoing.Location = new System.Drawing.Point(12, 23);
            this.lblDoing.Name = "lblDoing";
            this.lblDoing.Size = new System.Drawing.Size(83, 12);
            this.lblDoing.TabIndex = 1;
            this.lblDoing.Text = "lblDoing";
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(109, 24);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(0, 12);
            this.lblCount.TabIndex = 2;
            // 
            // tmrRead
            // 
            this.tmrRead.Tick += new System.EventHandler(this.tmrRead_Tick);
            // 
            // tmrExport
            // 
            this.tmrExport.Tick += new System.EventHandler(this.tmrExport_Tick);
            // 
            // frmExportInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 110);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.lblDoing);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExportInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.Load += new System.EventHandler(this.frmExportInfo_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmExportInfo_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
