/*
 * Writes a list of reminders to a single-sheet Excel workbook named Reminders.xls in a local
 * folder and reports progress and failure to a progressor supplied by the caller. Process checks
 * its inputs, makes sure the folder exists, then calls ExportToExcel, which builds a header row,
 * adds one data row per reminder and writes the file. Progress sent to the caller is scaled by the
 * current WorkStep and offset by ValueProcessed. Stop only raises the Interrupted flag, which the
 * row loop checks before each reminder. Initializer clears this state at the start of every
 * Process call, so the same instance can be run again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;

using CYSAREX.Common.Helper;

using CYSAREX.Service.Core;
using CYSAREX.Service.Data;

using CYSAREX.Foundation.Data.Reminder;

namespace CYSAREX.Service.Processor.Export
{
    public class LocalReminderExportProcessor : IProcessor, IProgressor
    {
        /// <summary>
        /// Selects which weight OnProgressUpdated applies to an incoming fraction.
        /// </summary>
        private enum WorkStep : int { Format, Export };

        /// <summary>
        /// Share of the reported progress range given to each step. Row formatting maps to 0
        /// through 0.85, and after formatting ValueProcessed becomes 0.85 as the offset for the
        /// export step.
        /// </summary>
        private const double FORMAT_WEIGHT = 0.85;
        private const double EXPORT_WEIGHT = 0.10;

        public LocalReminderExportProcessor(ApplicationContext objAppContext, List<ReminderInfoWrapper> reminders, string localPath)
        {
            _AppContext = objAppContext;

            Reminders = reminders;
            ExportPath = localPath;

            TypeOfProcessor = ProcessorType.LocalReminderExporter;

            Progressor = null;

            Interrupted = false;
            ValueProcessed = 0;

            Step = WorkStep.Format;
        }

        /// <summary>
        /// Resets per-run state at the start of Process, so a Stop call made before Process is
        /// cleared and progress starts again from zero.
        /// </summary>
        private void Initializer()
        {
            Progressor = null;

            Interrupted = false;
            ValueProcessed = 0;

            Step = WorkStep.Format;            
        }

        private ApplicationContext _AppContext;

        private ProcessorType TypeOfProcessor
        {
            get;
            set;
        }

        private IProgressor Progressor
        {
            get;
            set;
        }

        private bool Interrupted
        {
            get;
            set;
        }

        private List<ReminderInfoWrapper> Reminders
        {
            get;
            set;
        }

        private WorkStep Step
        {
            get;
            set;
        }

        private double ValueProcessed
        {
            get;
            set;
        }

        private string ExportPath
        {
            get;
            set;
        }

        #region IProcessor Member 
        public ProcessorType Type()
        {
            return TypeOfProcessor;
        }

        /// <summary>
        /// Estimates 1 KB per reminder and returns 0 for a null or empty list. For example, 5
        /// reminders give 5 × 1024 = 5120. The 1024UL operand makes the multiplication run in 64
        /// bits.
        /// </summary>
        public ulong Weight()
        {
            // KBytes Size
            UInt64 weight = 0;

            if (Reminders != null && Reminders.Count > 0)
            {
                weight = ((UInt32)Reminders.Count) * 1024UL;
            }

            return weight;
        }

        /// <summary>
        /// Reminder Export Processing Concrete Code
        /// </summary>
        /// <param name="progressor"></param>
        /// <returns></returns>
        public int Process(IProgressor progressor)
        {
            int iErrorCode = 0; // S_OK

            Initializer();

            Progressor = progressor;

            OnProgressStarted(null);

            // Error codes: -1 null list, -2 empty list, -3 no path, -4 folder still missing after
            // the create attempt, and -5 (from ExportToExcel) for any exception during building or
            // writing.
            if (Reminders == null)
            {
                iErrorCode = -1;
            }
            else if (Reminders.Count <= 0)
            {
                iErrorCode = -2;
            }
            else if (String.IsNullOrEmpty(ExportPath))
            {
                iErrorCode = -3;
            }
            else
            {
                // Check the Directory to be exist
                if (Directory.Exists(ExportPath) == false)
                {
                    // A failed create is only logged here. The Exists check that follows turns it
                    // into error -4.
                    try
                    {
                        Directory.CreateDirectory(ExportPath);
                    }
                    catch (Exception ex)
                    {
                        _AppContext.WriteLog("Local Reminder Export Processor : Directory Create Failed. {0}", ex.Message);
                    }
                }

                if (Directory.Exists(ExportPath) == false)
                {
                    iErrorCode = -4;
                }
                else
                {
                    iErrorCode = ExportToExcel(Reminders, ExportPath);
                }
            }

            // OnProgressCompleted below is called on failure as well, so the progressor receives
            // the failure first and then the completion.
            if (iErrorCode != 0)
            {
                OnProgressFailured(iErrorCode, null);
            }

            OnProgressCompleted(null);

            return iErrorCode;
        }

        /// <summary>
        /// Takes effect at the next reminder in the row loop. An interrupted export writes no file,
        /// yet ExportToExcel and Process still return 0.
        /// </summary>
        public void Stop()
        {
            Interrupted = true;
        }
        #endregion
        #region IProgressor Member
        public void OnProgressStarted(object obj)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressStarted(TypeOfProcessor);
            }
        }

        public void OnProgressCompleted(object obj)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressCompleted(TypeOfProcessor);
            }
        }

        /// <summary>
        /// During Format, a fraction of 0.5 becomes 0.5 × 0.85 = 0.425, capped at 0.85. It is then
        /// added to ValueProcessed, which is 0 during formatting and 0.85 once the Export step
        /// begins.
        /// </summary>
        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            if (Progressor == null)
            {
                return;
            }

            switch (Step)
            {
                case WorkStep.Format:
                    dblProgress = (dblProgress * FORMAT_WEIGHT);
                    if (dblProgress > FORMAT_WEIGHT)
                    {
                        dblProgress = FORMAT_WEIGHT;
                    }
                    break;
                case WorkStep.Export:
                    dblProgress = (dblProgress * EXPORT_WEIGHT);
                    if (dblProgress > EXPORT_WEIGHT)
                    {
                        dblProgress = EXPORT_WEIGHT;
                    }
                    break;
                default:
                    break;
            }

            Progressor.OnProgressUpdated(ValueProcessed + dblProgress, args);
        }

        public void OnProgressSucceed(object obj)
        {
        }

        public void OnProgressFailured(int iError, object obj)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressFailured(iError, TypeOfProcessor);
            }
        }

        /// <summary>
        /// The local Stop flag is checked first. The outer progressor is asked only when this
        /// instance has not been stopped.
        /// </summary>
        public bool OnProgressCancelled()
        {
            bool bNeedCancelled = Interrupted;

            if (bNeedCancelled == false && Progressor != null)
            {
                bNeedCancelled = Progressor.OnProgressCancelled();
            }

            return bNeedCancelled;
        }

        #endregion

        /// <summary>
        /// Sets the thread culture from the language service so that the date strings below use the
        /// current language's format. The setting stays on the thread after this method returns.
        /// </summary>
        private int ExportToExcel(List<ReminderInfoWrapper> reminders, string localPath)
        {
            // -- Current Culture Setting 
            Thread.CurrentThread.CurrentCulture = IoC.Get<ILanguageService>().GetCurrentLanguageInfo().Info;
            // --

            int iErrorCode = 0; // S_OK

            FileStream fs = null;

            IWorkbook workbook = null;
            ISheet sheet = null;

            ICellStyle cellStyle = null;
            IFont font = null;

            IRow row = null;
            ICell cell = null;

            int iRow = 0;
            int iCell = 0;

            // Always at least 1, because Process rejects empty lists, so the progress ratio in the
            // loop never divides by zero.
            int totalRow = reminders.Count;
            int processedRow = 0;

            Step = WorkStep.Format;

            try
            {
                workbook = new HSSFWorkbook();

                sheet = workbook.CreateSheet("Reminders");
                // Applies to every column, because no column sets its own width.
                sheet.DefaultColumnWidth = 30;

                // Create Style for Header
                font = workbook.CreateFont();
                font.FontHeightInPoints = 16;
                font.FontName = "Tahoma";

                cellStyle = workbook.CreateCellStyle();
                cellStyle.SetFont(font);
                cellStyle.IsHidden = false;

                // Header
                row = sheet.CreateRow(iRow++);
                row.RowStyle = cellStyle;

                cell = row.CreateCell(iCell++);
                cell.CellStyle = row.RowStyle;
                cell.SetCellValue("Title");

                cell = row.CreateCell(iCell++);
                cell.CellStyle = row.RowStyle;
                cell.SetCellValue("List");

                cell = row.CreateCell(iCell++);
                cell.CellStyle = row.RowStyle;
                cell.SetCellValue("State");

                cell = row.CreateCell(iCell++);
                cell.CellStyle = row.RowStyle;
                cell.SetCellValue("Date");

                // Create Style for Data
                font = workbook.CreateFont();
                font.FontHeightInPoints = 12;
                font.FontName = "Tahoma";

                cellStyle = workbook.CreateCellStyle();
                cellStyle.SetFont(font);
                cellStyle.IsHidden = false;

                // Body
                UInt64 totalWeight = Weight();
                UInt64 currentWeight = 0;

                foreach (ReminderInfoWrapper reminder in reminders)
                {
                    if (Interrupted == true)
                    {
                        break;
                    }

                    // For Progress bar
                    processedRow++;
                    // Grows in the same 1024 steps as Weight, so TotalProcessed equals TotalSpace
                    // on the last row.
                    currentWeight += 1024UL;

                    // Processed But Still Working
                    ProgressMsgArgs args = new ProgressMsgArgs();
                    args.Total = totalRow;
                    args.Current = processedRow;
                    args.TotalSpace = totalWeight;
                    args.TotalProcessed = currentWeight;
                    args.Obj = TypeOfProcessor;

                    // Progress is reported before the row is built. With 4 reminders, the first
                    // report is 1/4 = 0.25, which scales to 0.2125.
                    OnProgressUpdated(((double)processedRow / (double)totalRow), args);

                    row = sheet.CreateRow(iRow++);
                    row.RowStyle = cellStyle;

                    // Restarts at column 0 so each data row lines up under the four header
                    // columns.
                    iCell = 0;

                    cell = row.CreateCell(iCell++);
                    cell.CellStyle = row.RowStyle;
                    cell.SetCellValue(reminder.Title);

                    cell = row.CreateCell(iCell++);
                    cell.CellStyle = row.RowStyle;
                    cell.SetCellValue(reminder.List);

                    cell = row.CreateCell(iCell++);
                    cell.CellStyle = row.RowStyle;
                    cell.SetCellValue(reminder.Completed ? "Completed" : "Not Completed");

                    cell = row.CreateCell(iCell++);
                    cell.CellStyle = row.RowStyle;
                    // A Ticks value of 0 (the default DateTime) is written as an empty cell
                    // instead of a minimum-date string. Other dates are converted to local time
                    // and formatted in the culture set above.
                    if (reminder.Date.Ticks == 0)
                    {
                        cell.SetCellValue("");
                    }
                    else
                    {
                        cell.SetCellValue(reminder.Date.ToLocalTime().ToString());
                    }
                }

                // When interrupted, no file is written, and ValueProcessed and Step keep their
                // formatting values.
                if (Interrupted == false)
                {
                    ValueProcessed += FORMAT_WEIGHT;
                    Step = WorkStep.Export;

                    // FileMode.Create replaces any existing Reminders.xls in the folder.
                    fs = new FileStream(Path.Combine(localPath, @"Reminders.xls"), FileMode.Create, FileAccess.Write, FileShare.None); 
                    workbook.Write(fs);
                }
            }
            catch (Exception ex)
            {
                // Covers any exception from building the sheet, opening the file or writing to it.
                iErrorCode = -5;
                _AppContext.WriteLog("Local Reminder Export Processor : Export Failed. {0}", ex.Message);
            }

            // Runs on success, interruption and failure alike. The workbook is closed before the
            // stream is disposed. fs stays null if the run was interrupted or failed before the
            // file was opened.
            if (workbook != null)
            { 
                workbook.Close();
            }
            
            if (fs != null)
            {
                fs.Dispose();
            }

            return iErrorCode;
        }
    }
}
