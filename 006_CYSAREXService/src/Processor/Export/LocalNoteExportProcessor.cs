/*
 * Writes a list of notes to a spreadsheet named Notes.xls in a local folder. It also copies each
 * note's image, audio, video and PDF items into an Attachments subfolder beside that sheet.
 * Process resets state, stores the caller's progressor, checks the input and the folder, then
 * hands off to ExportToExcel. Every path ends with OnProgressCompleted, preceded by
 * OnProgressFailured when the result is not PROCESSOR_SUCCEED. Progress and cancellation pass
 * through this class's own IProgressor methods, which rescale values by the current WorkStep
 * before forwarding them to the stored progressor. Stop only sets a flag, which the export loops
 * poll between content items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Resources;
using System.Windows.Controls;
using System.IO;
using System.Xml.XPath;
using System.Windows.Threading;
using System.Security;
using System.Security.Cryptography;
using System.Windows.Media.Animation;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Net.Sockets; 
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data;
using CYSAREX.Foundation.Data.Restore;
using CYSAREX.Foundation.Data.Note;
using CYSAREX.Common.Helper;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;

namespace CYSAREX.Service.Processor.Export
{
    /// <summary>
    /// Implements IProcessor for its caller and IProgressor as well, so the export loop can report
    /// through this class's scaling methods before values reach the outer progressor.
    /// </summary>
    public class LocalNoteExportProcessor : CYSAREX.Service.Core.IProcessor, CYSAREX.Service.Core.IProgressor
    {
        /// <summary>
        /// Share of overall progress given to building the sheet. ValueProcessed is 0 while
        /// formatting, so reported progress runs from 0 up to 0.85.
        /// </summary>
        private const double FORMAT_WEIGHT = 0.85;
        /// <summary>
        /// Share given to the Export step. It is added on top of the 0.85 that ValueProcessed holds
        /// once formatting finishes, so the overall range tops out at 0.95.
        /// </summary>
        private const double EXPORT_WEIGHT = 0.1;

        /// <summary>
        /// Selects which weight OnProgressUpdated applies to a step-local fraction.
        /// </summary>
        private enum WorkStep
        {
            Format,
            Export,
        }
        /// <summary>
        /// Used only to write log lines when folder creation, attachment copying or the export
        /// fails.
        /// </summary>
        ApplicationContext _AppContext;

        /// <summary>
        /// Stores the notes and target folder without checking them. Null, empty or missing values
        /// are rejected later by Process with codes -1 to -3.
        /// </summary>
        public LocalNoteExportProcessor(ApplicationContext objAppContext, List<NoteInfoWrapper> notes, string localPath)
        {
            _AppContext = objAppContext;

            Notes = notes;
            ExportPath = localPath;

            TypeOfProcessor = ProcessorType.LocalNoteExporter;

            Progressor = null;
            Interrupted = false;
            ValueProcessed = 0;
            Step = WorkStep.Format;
        }

        /// <summary>
        /// Run at the start of each Process call, so a reused instance starts with no progressor,
        /// no pending stop, zero carried progress and the Format step. Notes and ExportPath are
        /// kept.
        /// </summary>
        private void Initializer()
        {
            Progressor = null;
            Interrupted = false;
            ValueProcessed = 0;
            Step = WorkStep.Format;
        }

        #region Private definitions

        private ProcessorType TypeOfProcessor { get; set; }

        private CYSAREX.Service.Core.IProgressor Progressor { get; set; }

        private bool Interrupted { get; set; }

        private WorkStep Step { get; set; }

        /// <summary>
        /// Progress already completed by finished steps, as a fraction of the whole.
        /// OnProgressUpdated adds the current step's scaled value to it.
        /// </summary>
        private double ValueProcessed { get; set; }

        private List<NoteInfoWrapper> Notes { get; set; }

        private string ExportPath { get; set; }

        #endregion

        #region IProcessor methods implementation

        /// <summary>
        /// Get processor type.
        /// </summary>
        public ProcessorType Type()
        {
            return TypeOfProcessor;
        }

        /// <summary>
        /// The method to get loading weight value.
        /// </summary>
        /// <returns>The weight value of processor, if failed that will be return 0.</returns>
        public ulong Weight()
        {
            // A fixed 1024 units per note, whatever the note's content count or size. For example,
            // 5 notes give 5120, and a null or empty list gives 0.
            ulong SpaceWeight = 0;

            if (Notes != null && Notes.Count > 0)
            {
                SpaceWeight = (uint)Notes.Count * 1024UL;
            }

            return SpaceWeight;
        }

        /// <summary>
        /// The main process function.
        /// </summary>
        /// <param name="progressor">The progressor interface.</param>
        /// <returns>If succeed returns ProcessorReturn.PROCESSOR_SUCCEED, else returns no-zero value.</returns>
        public int Process(CYSAREX.Service.Core.IProgressor progressor)
        {
            // Returns PROCESSOR_SUCCEED or one of these codes: -1 for null notes, -2 for an empty
            // list, -3 for a missing path, -4 when the folder cannot be made. Otherwise it returns
            // whatever ExportToExcel gives, which is -5 on an exception.
            int iRetVal = CYSAREX.Service.Data.ProcessorReturn.PROCESSOR_SUCCEED;

            // Reset comes before storing the new progressor, because Initializer sets Progressor
            // to null.
            Initializer();

            Progressor = progressor;
            // The start event is sent before validation, so callers see a start even for input
            // that is then rejected.
            OnProgressStarted(null);

            if (Notes == null)
            {
                iRetVal = -1;
            }
            else if (Notes.Count <= 0)
            {
                iRetVal = -2;
            }
            else if (string.IsNullOrEmpty(ExportPath))
            {
                iRetVal = -3;
            }
            else
            {
                // A creation error is only logged. The second Exists check below is what decides
                // whether the export can go on.
                if (!Directory.Exists(ExportPath))
                {
                    try
                    {
                        Directory.CreateDirectory(ExportPath);
                    }
                    catch (Exception ex)
                    {
                        _AppContext.WriteLog("Local Note Export Processor : Directory Create Failed. {0}", ex.Message);
                    }
                    if (!Directory.Exists(ExportPath))
                    {
                        iRetVal = -4;
                    }
                }

                if (iRetVal == CYSAREX.Service.Data.ProcessorReturn.PROCESSOR_SUCCEED)
                {
                    iRetVal = ExportToExcel(Notes, ExportPath);
                }
            }

            // Failure is reported before completion, and completion is reported on every path.
            if (iRetVal != ProcessorReturn.PROCESSOR_SUCCEED)
            {
                OnProgressFailured(iRetVal, null);
            }

            OnProgressCompleted(null);

            return iRetVal;
        }

        /// <summary>
        /// Interrupt process
        /// This operation may be used for suspended or interrupted.
        /// </summary>
        public void Stop()
        {
            // Only sets the flag. The running export notices it at its next OnProgressCancelled
            // poll, which happens between content items.
            Interrupted = true;
        }

        #endregion

        #region IProgressor methods implementation

        /// <summary>
        /// This operation may be used for started.
        /// This operation may send progress started message to main task.
        /// </summary>
        /// <param name="obj">Argument definitions, If not null.</param>
        public void OnProgressStarted(object obj)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressStarted(TypeOfProcessor);
            }
        }

        /// <summary>
        /// This operation may be used for complected.
        /// This operation may send progress completed message to main task. 
        /// </summary>
        /// <param name="obj">Argument definitions, If not null.</param>
        public void OnProgressCompleted(object obj)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressCompleted(TypeOfProcessor);
            }
        }

        /// <summary>
        /// This operation may be used for processing in progress.
        /// This operation may send progress updated messageto main task. 
        /// </summary>
        /// <param name="dblProgress">Argument definitions, The progress value.</param>
        /// <param name="args">Argument definitions, If not null.</param>
        public void OnProgressUpdated(double dblProgress, Core.ProgressMsgArgs args)
        {
            if (Progressor == null)
                return;

            // Maps a step-local fraction into the overall range and caps it at the step's weight.
            // In Format, 3 of 4 items (0.75) becomes 0.6375. In Export, 0.5 becomes 0.05, which is
            // added to the 0.85 already carried.
            switch (Step)
            {
                case WorkStep.Format:
                    dblProgress = FORMAT_WEIGHT * dblProgress;
                    if (dblProgress > FORMAT_WEIGHT)
                        dblProgress = FORMAT_WEIGHT;
                    break;
                case WorkStep.Export:
                    dblProgress = EXPORT_WEIGHT * dblProgress;
                    if (dblProgress > EXPORT_WEIGHT)
                        dblProgress = EXPORT_WEIGHT;
                    break;
            }

            Progressor.OnProgressUpdated(ValueProcessed + dblProgress, args);
        }

        public void OnProgressSucceed(object obj)
        {
        }

        /// <summary>
        /// This operation may be used for failured.
        /// This operation may send progress failured message to main task. 
        /// </summary>
        /// <param name="iError">Argument definitions, The operation return value.</param>
        /// <param name="obj">Argument definitions, If not null.</param>
        public void OnProgressFailured(int iError, object obj)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressFailured(iError, TypeOfProcessor);
            }
        }

        /// <summary>
        /// This response cancel event.
        /// This operation maywill invoked by main task controoler.
        /// </summary>
        /// <returns>If succeed returns true, else returns false.</returns>
        public bool OnProgressCancelled()
        {
            // A local Stop decides on its own. The outer progressor is asked only when Stop has
            // not been called.
            bool bInterrupted = Interrupted;

            // no user interrupted, checking main task control interrupted
            if (!bInterrupted)
            {
                if (Progressor != null)
                {
                    bInterrupted = Progressor.OnProgressCancelled();
                }
            }

            return bInterrupted;
        }

        #endregion

        #region Private functions

        private int ExportToExcel(List<NoteInfoWrapper> notes, string localPath)
        {
            // The thread culture is switched to the application's current language, which sets how
            // DateCreated.ToString formats dates below. The change stays on the calling thread
            // after this method returns.
            System.Threading.Thread.CurrentThread.CurrentCulture = IoC.Get<ILanguageService>().GetCurrentLanguageInfo().Info;
            int iRetVal = CYSAREX.Service.Data.ProcessorReturn.PROCESSOR_SUCCEED;
            FileStream file = null;
            IWorkbook book = null;
            ISheet sheet = null;
            ICellStyle style = null;
            IFont font = null;
            IRow row = null;
            ICell cell = null;
            int iRowIndex = 0;
            int iCellIndex = 0;
            int iAllCount = 0;
            int iCurrCount = 0;

            // Counts every content item across all notes, including items with empty Content.
            // Progress therefore covers every item, even though empty ones add no row.
            foreach (NoteInfoWrapper note in notes)
            {
                if (note.Contents != null)
                {
                    iAllCount += note.Contents.Count;
                }
            }

            Step = WorkStep.Format;
            try
            {
                // Header row with the columns Title, Date and Content, in 16-point Tahoma.
                book = new HSSFWorkbook();
                sheet = book.CreateSheet("Notes");
                sheet.DefaultColumnWidth = 30;
                font = book.CreateFont();
                font.FontHeightInPoints = 16;
                font.FontName = "Tahoma";
                style = book.CreateCellStyle();
                style.SetFont(font);
                style.IsHidden = false;
                row = sheet.CreateRow(iRowIndex++);
                row.RowStyle = style;
                cell = row.CreateCell(iCellIndex++);
                cell.CellStyle = row.RowStyle;
                cell.SetCellValue("Title");
                cell = row.CreateCell(iCellIndex++);
                cell.CellStyle = row.RowStyle;
                cell.SetCellValue("Date");
                cell = row.CreateCell(iCellIndex++);
                cell.CellStyle = row.RowStyle;
                cell.SetCellValue("Content");
                // A second, 12-point style is built for data rows. The variable is pointed at a
                // new style, so the header row keeps its own.
                font = book.CreateFont();
                font.FontHeightInPoints = 12;
                font.FontName = "Tahoma";
                style = book.CreateCellStyle();
                style.SetFont(font);
                style.IsHidden = false;
                foreach (NoteInfoWrapper note in notes)
                {
                    // Both the local Stop flag and cancelling through the progressor stop the
                    // sheet.
                    Interrupted = OnProgressCancelled();
                    if (Interrupted)
                    {
                        break;
                    }

                    if (note.Contents != null && note.Contents.Count > 0)
                    {
                        // TotalProcessed is the share of TotalSpace matching the content items
                        // handled so far across all notes.
                        ulong allSpaces = Weight();
                        ulong processedSpaces = 0;
                        foreach (NoteContentInfo content in note.Contents)
                        {
                            Interrupted = OnProgressCancelled();
                            if (Interrupted)
                            {
                                // This break leaves only the inner loop. On the next note,
                                // OnProgressCancelled returns the now-true Interrupted flag at
                                // once, and the outer loop breaks too.
                                break;
                            }
                            iCurrCount++;
                            // Multiplying before dividing keeps integer precision. With 5120 total
                            // units and 3 of 8 items done, 5120 * 3 / 8 = 1920.
                            processedSpaces = allSpaces * (ulong)iCurrCount / (ulong)iAllCount;

                            CYSAREX.Service.Core.ProgressMsgArgs args = new CYSAREX.Service.Core.ProgressMsgArgs();
                            args.Total = iAllCount;
                            args.Current = iCurrCount;
                            args.TotalSpace = allSpaces;
                            args.TotalProcessed = processedSpaces;
                            args.Obj = TypeOfProcessor;
                            // Progress is reported before the row is written, so the last item
                            // reports the full Format share of 0.85 before its own row exists.
                            OnProgressUpdated((double)((double)(iCurrCount) / (double)iAllCount), args);
                            // Items with empty Content are counted in progress but add no row.
                            if (!string.IsNullOrEmpty(content.Content))
                            {
                                row = sheet.CreateRow(iRowIndex++);
                                row.RowStyle = style;
                                // Each data row restarts at column 0, reusing the counter the
                                // header advanced.
                                iCellIndex = 0;
                                cell = row.CreateCell(iCellIndex++);
                                cell.CellStyle = row.RowStyle;
                                cell.SetCellValue(note.Title);
                                cell = row.CreateCell(iCellIndex++);
                                cell.CellStyle = row.RowStyle;
                                cell.SetCellValue(note.DateCreated.ToLocalTime().ToString());
                                cell = row.CreateCell(iCellIndex++);
                                cell.CellStyle = row.RowStyle;
                                string strValue = null;
                                // Any content type not listed leaves strValue null, so the Content
                                // cell is created but stays empty.
                                switch (content.Type)
                                {
                                    case NoteContentType.Text:
                                        strValue = content.Content;
                                        break;
                                    case NoteContentType.Image:
                                    case NoteContentType.Audio:
                                    case NoteContentType.Video:
                                    case NoteContentType.Pdf:
                                        // Media items are copied into an Attachments subfolder,
                                        // created on first need, with overwrite on. A later item
                                        // with the same file name replaces an earlier one.
                                        try
                                        {
                                            // The name is the item title after its last separator,
                                            // or the source file's own name when that is empty.
                                            string filename = FileNamePart(content.Title);
                                            if (string.IsNullOrEmpty(filename))
                                            {
                                                filename = Path.GetFileName(content.Content);
                                            }
                                            strValue = Path.Combine(localPath, "Attachments");
                                            if (!Directory.Exists(strValue))
                                            {
                                                Directory.CreateDirectory(strValue);
                                            }
                                            strValue = Path.Combine(strValue, filename);
                                            File.Copy(content.Content, strValue, true);
                                        }
                                        catch (Exception ex)
                                        {
                                            _AppContext.WriteLog("Local Note Export Processor : File Copy Failed. {0}", ex.Message);
                                        }
                                        // The cell reads [Attachment] whether or not the copy
                                        // succeeded; a failed copy is only logged.
                                        strValue = "[Attachment]";
                                        break;
                                }
                                if (!string.IsNullOrEmpty(strValue))
                                {
                                    cell.SetCellValue(strValue);
                                }
                            }
                        }
                    }
                }

                // After a cancel, Notes.xls is not written, yet the method still returns
                // PROCESSOR_SUCCEED.
                if (!Interrupted)
                {
                    // The Format share is banked and the step switched before writing, so any
                    // progress reported from here lands between 0.85 and 0.95.
                    ValueProcessed += FORMAT_WEIGHT;
                    Step = WorkStep.Export;
                    // FileMode.Create replaces an existing Notes.xls. FileShare.None keeps other
                    // handles off it while writing.
                    file = new FileStream(Path.Combine(localPath, "Notes.xls"), FileMode.Create, FileAccess.Write, FileShare.None);
                    book.Write(file);
                }
            }
            catch (Exception ex)
            {
                // Any exception while building or writing the sheet, including failure to open the
                // file, maps to -5 and is logged.
                iRetVal = -5;
                _AppContext.WriteLog("Local Note Export Processor : Export Failed. {0}", ex.Message);
            }
            finally
            {
                // The workbook and the stream are released whether the export finished, was
                // cancelled or failed.
                if (book != null)
                {
                    book.Close();
                }
                if (file != null)
                {
                    file.Dispose();
                }
            }

            return iRetVal;
        }

        /// <summary>
        /// Keeps the text after the last backslash, slash or colon: "a/b:c.jpg" gives "c.jpg", and
        /// "dir/" gives an empty string, so callers then fall back to the source path's name. Null
        /// or empty input comes back unchanged.
        /// </summary>
        private static string FileNamePart(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }
            int index = name.LastIndexOfAny(new[] { '\\', '/', ':' });
            return index >= 0 ? name.Substring(index + 1) : name;
        }

        #endregion
    }
}
