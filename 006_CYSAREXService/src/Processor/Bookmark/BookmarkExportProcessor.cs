using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using System.Xml.Serialization;
using System.IO;

namespace CYSAREX.Service.Processor.Bookmark
{
    public class BookmarkExportProcessor : IProcessor, IProgressor
    {
        private ApplicationContext objApplicationContext;
        /// <summary>
        /// Takes the list and folder as given. The list is held by reference, and nothing is
        /// checked until Process runs.
        /// </summary>
        public BookmarkExportProcessor(ApplicationContext objApplicationContext, List<CYSAREX.Foundation.Data.Bookmark.BookmarkInfoWrapper> bookmarks, string localPath)
        {
            this.objApplicationContext = objApplicationContext;
            this.Bookmarks = bookmarks;
            this.Path = localPath;
            this.TypeOfProcessor = CYSAREX.Service.Data.ProcessorType.DeviceBookmarkExporter;
            this.Progressor = null;
            this.Interrupted = false;
        }
        /// <summary>
        /// Runs at the start of every Process, clearing any earlier Stop and progressor.
        /// </summary>
        private void Initializer()
        {
            this.Progressor = null;
            this.Interrupted = false;
        }
        private ProcessorType TypeOfProcessor { get; set; }
        private IProgressor Progressor { get; set; }
        private bool Interrupted { get; set; }
        private List<CYSAREX.Foundation.Data.Bookmark.BookmarkInfoWrapper> Bookmarks { get; set; }
        /// <summary>
        /// Because this property is named Path, code in this class has to spell the file-system
        /// helper as System.IO.Path, as Process does.
        /// </summary>
        private string Path { get; set; }
        public ProcessorType Type()
        {
            return this.TypeOfProcessor;
        }
        /// <summary>
        /// Counts 1024 per bookmark, so 10 bookmarks give 10240. A null or empty list weighs 0.
        /// </summary>
        public UInt64 Weight()
        {
            UInt64 Weight = 0;
            if (this.Bookmarks != null && this.Bookmarks.Count > 0)
            {
                Weight = (UInt32)this.Bookmarks.Count * 1024;
            }
            return Weight;
        }
        /// <summary>
        /// Codes: -1 null list, -2 empty list, -3 empty path, -4 folder still missing after the
        /// create attempt, -5 XML write failed. Process never checks for cancellation, so every 0
        /// result is reported as success.
        /// </summary>
        public int Process(IProgressor progressor)
        {
            int iReturn = 0;

            this.Initializer();
            this.Progressor = progressor;

            this.objApplicationContext.WriteLog("BookmarkExportProcessor : Bookmark Export Started.");
            this.OnProgressStarted(this.TypeOfProcessor);
            if (this.Bookmarks == null)
            {
                iReturn = -1;
            }
            else if (this.Bookmarks.Count <= 0)
            {
                iReturn = -2;
            }
            else if (string.IsNullOrEmpty(this.Path))
            {
                iReturn = -3;
            }
            else
            {
                // Creation is tried only when the folder is missing. A failure is just logged, and
                // the second Exists check turns it into -4.
                if (System.IO.Directory.Exists(this.Path) == false)
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(this.Path);
                    }
                    catch (Exception ex)
                    {
                        this.objApplicationContext.WriteLog("BookmarkExportProcessor : Directory Create Failed. Exceptioin : {0}", ex.Message);
                    }
                }

                if (System.IO.Directory.Exists(this.Path) == false)
                {
                    iReturn = -4;
                }
                else
                {
                    // The file goes directly into Path under the fixed name Bookmarks.xml, with no
                    // Bookmarks subfolder like the backup processor uses.
                    string strPath = System.IO.Path.Combine(this.Path, "Bookmarks.xml");
                    iReturn = this.ExportToXml(this.Bookmarks, strPath);
                }
            }

            if (iReturn != 0)
            {
                this.objApplicationContext.WriteLog("BookmarkExportProcessor : Bookmark Export Failed. Error Code : {0:D}", iReturn);
                // Exactly one of failure or success is sent here, then completion follows.
                this.OnProgressFailured(iReturn, this.TypeOfProcessor);
            }
            else
            {
                this.OnProgressSucceed(this.TypeOfProcessor);
            }

            this.OnProgressCompleted(this.TypeOfProcessor);
            this.objApplicationContext.WriteLog("BookmarkExportProcessor : Bookmark Export Ended.");
            return iReturn;
        }
        public void Stop()
        {
            this.Interrupted = true;
        }

        public void OnProgressStarted(object obj)
        {
            if (this.Progressor != null)
            {
                this.Progressor.OnProgressStarted(this.TypeOfProcessor);
            }
        }
        public void OnProgressCompleted(object obj)
        {
            if (this.Progressor != null)
            {
                this.Progressor.OnProgressCompleted(this.TypeOfProcessor);
            }
        }
        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            if (this.Progressor != null)
            {
                this.Progressor.OnProgressUpdated(dblProgress, args);
            }
        }
        public void OnProgressSucceed(object obj)
        {
            if (this.Progressor != null)
            {
                this.Progressor.OnProgressSucceed(this.TypeOfProcessor);
            }
        }
        public void OnProgressFailured(int iError, object obj)
        {
            if (this.Progressor != null)
            {
                this.Progressor.OnProgressFailured(iError, this.TypeOfProcessor);
            }
        }
        /// <summary>
        /// Stop's flag is checked first, and the outer progressor is asked only when it is clear.
        /// </summary>
        public bool OnProgressCancelled()
        {
            bool bIsCancelled = this.Interrupted;
            if (bIsCancelled == false && this.Progressor != null)
            {
                bIsCancelled = this.Progressor.OnProgressCancelled();
            }

            return bIsCancelled;
        }

        /// <summary>
        /// Copies the items into a new list, turns it into bytes with ObjSerializer.Object2Binary
        /// and writes them in a single call. FileMode.Create replaces an existing file, and
        /// FileShare.None keeps other openers out while it is written.
        /// </summary>
        private int ExportToCustom(List<CYSAREX.Foundation.Data.Bookmark.BookmarkInfoWrapper> bookmarks, string path)
        {
            int iReturn = 0;
            List<CYSAREX.Foundation.Data.Bookmark.BookmarkInfoWrapper> objBookmarks = new List<CYSAREX.Foundation.Data.Bookmark.BookmarkInfoWrapper>();
            foreach (CYSAREX.Foundation.Data.Bookmark.BookmarkInfoWrapper objBookmark in bookmarks)
            {
                objBookmarks.Add(objBookmark);
            }

            FileStream objFileStream = null;
            try
            {
                byte[] bytData = CYSAREX.Common.Helper.ObjSerializer.Object2Binary(objBookmarks);
                objFileStream = new FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
                objFileStream.Write(bytData, 0, bytData.Length);
            }
            catch (Exception ex)
            {
                iReturn = -5;
                this.objApplicationContext.WriteLog("BookmarkExportProcessor : Custom Serialize Failed. {0}", ex.Message);
            }
            // Disposed after the catch, so the stream is closed whether or not the write threw. It
            // is still null when serialization failed before the file was opened.
            if (objFileStream != null)
            {
                objFileStream.Dispose();
            }

            return iReturn;
        }

        /// <summary>
        /// Builds an HSSF workbook, which is the binary .xls format, with one sheet named
        /// Bookmarks. The first row holds six column names in 16 point Tahoma, then each bookmark
        /// gets a row in 12 point Tahoma. Row 0 is the header, so 3 bookmarks fill rows 1 to 3. Any
        /// exception, whether from building the sheet or writing the file, is logged and returns
        /// -5.
        /// </summary>
        private int ExportToExcel(List<CYSAREX.Foundation.Data.Bookmark.BookmarkInfoWrapper> bookmarks, string path)
        {
            int iReturn = 0;
            FileStream objFileStream = null;
            NPOI.SS.UserModel.IWorkbook objWorkbook = null;
            NPOI.SS.UserModel.ISheet objSheet = null;
            NPOI.SS.UserModel.ICellStyle objCellStyle = null;
            NPOI.SS.UserModel.IFont objFont = null;
            NPOI.SS.UserModel.IRow objRow = null;
            int iRowIndex = 0;
            int iCellCount = 0;
            try
            {
                #region SheetHeader Format and Fill
                objWorkbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
                objSheet = objWorkbook.CreateSheet("Bookmarks");
                // Width in characters for columns that have no width of their own.
                objSheet.DefaultColumnWidth = 30;

                objFont = objWorkbook.CreateFont();
                objFont.FontHeightInPoints = 16;
                objFont.FontName = "Tahoma";

                objCellStyle = objWorkbook.CreateCellStyle();
                objCellStyle.SetFont(objFont);
                objCellStyle.IsHidden = false;

                // Post-increment makes the header row 0 and leaves iRowIndex at 1 for the first
                // bookmark.
                objRow = objSheet.CreateRow(iRowIndex++);
                objRow.RowStyle = objCellStyle;

                NPOI.SS.UserModel.ICell objCell = objRow.CreateCell(iCellCount++);
                objCell.CellStyle = objRow.RowStyle;
                objCell.SetCellValue("Key");

                objCell = objRow.CreateCell(iCellCount++);
                objCell.CellStyle = objRow.RowStyle;
                objCell.SetCellValue("Name");

                objCell = objRow.CreateCell(iCellCount++);
                objCell.CellStyle = objRow.RowStyle;
                objCell.SetCellValue("Url");

                objCell = objRow.CreateCell(iCellCount++);
                objCell.CellStyle = objRow.RowStyle;
                objCell.SetCellValue("Parent");

                objCell = objRow.CreateCell(iCellCount++);
                objCell.CellStyle = objRow.RowStyle;
                objCell.SetCellValue("Position");

                objCell = objRow.CreateCell(iCellCount++);
                objCell.CellStyle = objRow.RowStyle;
                objCell.SetCellValue("IsFolder");
                #endregion

                #region SheetRows Format and Fill
                // A new font and style for the data rows, so the 16 point header style stays
                // unchanged on row 0.
                objFont = objWorkbook.CreateFont();
                objFont.FontHeightInPoints = 12;
                objFont.FontName = "Tahoma";

                objCellStyle = objWorkbook.CreateCellStyle();
                objCellStyle.SetFont(objFont);
                objCellStyle.IsHidden = false;

                foreach (CYSAREX.Foundation.Data.Bookmark.BookmarkInfoWrapper objBookmark in bookmarks)
                {
                    objRow = objSheet.CreateRow(iRowIndex++);
                    objRow.RowStyle = objCellStyle;

                    // Reset for each row, so every bookmark starts at column 0 under the Key
                    // header.
                    iCellCount = 0;
                    objCell = objRow.CreateCell(iCellCount++);
                    objCell.CellStyle = objRow.RowStyle;
                    objCell.SetCellValue(objBookmark.Key);

                    objCell = objRow.CreateCell(iCellCount++);
                    objCell.CellStyle = objRow.RowStyle;
                    objCell.SetCellValue(objBookmark.Name);

                    objCell = objRow.CreateCell(iCellCount++);
                    objCell.CellStyle = objRow.RowStyle;
                    objCell.SetCellValue(objBookmark.Url);

                    objCell = objRow.CreateCell(iCellCount++);
                    objCell.CellStyle = objRow.RowStyle;
                    objCell.SetCellValue(objBookmark.Parent);

                    objCell = objRow.CreateCell(iCellCount++);
                    objCell.CellStyle = objRow.RowStyle;
                    // Six cells are filled per row, matching the six header columns.
                    objCell.SetCellValue(objBookmark.Position);

                    objCell = objRow.CreateCell(iCellCount++);
                    objCell.CellStyle = objRow.RowStyle;
                    objCell.SetCellValue(objBookmark.IsFolder);
                }
                #endregion

                // The file is opened only after all rows are built, so an exception while filling
                // the sheet leaves no file created.
                objFileStream = new FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
                objWorkbook.Write(objFileStream);
                objWorkbook.Close();
                objFileStream.Dispose();
            }
            catch (Exception ex)
            {
                iReturn = -5;
                this.objApplicationContext.WriteLog("BookmarkExportProcessor : Excel Serialize Failed. {0}", ex.Message);
            }
            if (objFileStream != null)
            {
                objFileStream.Dispose();
            }

            return iReturn;
        }

        /// <summary>
        /// Writes one block per bookmark, with each label followed directly by its value and no
        /// separator between them. Name, Url and Parent are left out when null or empty; Position
        /// and IsFolder are always written. A record with Name "A", Url "u" and no Parent starts
        /// with the lines NameA and Urlu, then the Position and IsFolder lines. Two further line
        /// breaks then leave two blank lines before the next record.
        /// </summary>
        private int ExportToText(List<CYSAREX.Foundation.Data.Bookmark.BookmarkInfoWrapper> bookmarks, string path)
        {
            int iReturn = 0;
            StringBuilder objStringBuilder = new StringBuilder();

            foreach (CYSAREX.Foundation.Data.Bookmark.BookmarkInfoWrapper objBookmark in bookmarks)
            {
                if (!string.IsNullOrEmpty(objBookmark.Name))
                {
                    objStringBuilder.Append("Name");
                    objStringBuilder.Append(objBookmark.Name);
                    objStringBuilder.Append("\r\n");
                }

                if (!string.IsNullOrEmpty(objBookmark.Url))
                {
                    objStringBuilder.Append("Url");
                    objStringBuilder.Append(objBookmark.Url);
                    objStringBuilder.Append("\r\n");
                }

                if (!string.IsNullOrEmpty(objBookmark.Parent))
                {
                    objStringBuilder.Append("Parent");
                    objStringBuilder.Append(objBookmark.Parent);
                    objStringBuilder.Append("\r\n");
                }

                objStringBuilder.Append("Position");
                objStringBuilder.Append(objBookmark.Position);
                objStringBuilder.Append("\r\n");

                objStringBuilder.Append("IsFolder");
                objStringBuilder.Append(objBookmark.IsFolder);
                objStringBuilder.Append("\r\n");

                objStringBuilder.Append("\r\n\r\n");
            }

            FileStream objFileStream = null;
            try
            {
                // The whole text is built before the file is opened. Encoding.Default means the
                // bytes follow the platform's default text encoding, not a fixed one.
                byte[] bytData = Encoding.Default.GetBytes(objStringBuilder.ToString());
                objFileStream = new FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
                objFileStream.Write(bytData, 0, bytData.Length);
            }
            catch (Exception ex)
            {
                iReturn = -5;
                this.objApplicationContext.WriteLog("BookmarkExportProcessor : Txt Serialize Failed. {0}", ex.Message);
            }
            if (objFileStream != null)
            {
                objFileStream.Dispose();
            }

            return iReturn;
        }

        /// <summary>
        /// Hands the list and path to ObjSerializer.SaveXml. An exception is logged and becomes -5,
        /// which Process returns as is.
        /// </summary>
        private int ExportToXml(List<CYSAREX.Foundation.Data.Bookmark.BookmarkInfoWrapper> bookmarks, string path)
        {
            int iReturn = 0;

            try
            {
                CYSAREX.Common.Helper.ObjSerializer.SaveXml(path, bookmarks);
            }
            catch (Exception ex)
            {
                iReturn = -5;
                this.objApplicationContext.WriteLog("BookmarkExportProcessor : Xml Serialize Failed. {0}", ex.Message);
            }

            return iReturn;
        }
    }
}
