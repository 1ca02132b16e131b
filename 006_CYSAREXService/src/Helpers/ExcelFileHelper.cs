/*
 * Writes message and note records to legacy .xls workbooks through NPOI and copies attachment
 * files into an Attachments folder next to the output. A caller makes one instance per output file
 * and calls AddHeaderRow to start a sheet. It then calls AddDataRow with increasing row numbers,
 * and finally calls SaveExcelFile, which closes the workbook. The instance fields carry the
 * current sheet, row, cell and the shared styles between these calls, so data rows always go to
 * the sheet most recently created by AddHeaderRow. ExportMessageToExcel runs this sequence for a
 * list of conversations and writes one file each.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CYSAREX.Foundation.Data.Message;
using CYSAREX.Foundation.Data.Note;
using CYSAREX.Foundation.Helper;

namespace CYSAREX.Service.Helpers
{
    public class ExcelFileHelper
    {
        /// <summary>
        /// Opened only inside SaveExcelFile and disposed there.
        /// </summary>
        FileStream fs;

        IWorkbook objWorkbook;

        /// <summary>
        /// Set by AddHeaderRow and read by both AddDataRow overloads. If AddDataRow runs before any
        /// header, this is null; the resulting exception is caught and the call returns false.
        /// </summary>
        ISheet curObjSheet;

        /// <summary>
        /// The fonts and styles are created on the first AddHeaderRow call and reused by every
        /// later sheet in the same workbook.
        /// </summary>
        ICellStyle objHeaderStyle;

        IFont objHeaderFont;

        ICellStyle objDataStyle;

        IFont objDataFont;

        /// <summary>
        /// Scratch row and cell, overwritten by each write.
        /// </summary>
        IRow objRow;

        ICell objCell;

        string _folderPath = string.Empty;

        /// <summary>
        /// Throws on an empty folder path. The folder is the target both for the saved file and for
        /// the Attachments subfolder.
        /// </summary>
        public ExcelFileHelper(string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath))
            {
                throw new Exception("folder Path is empty.");
            }
            _folderPath = folderPath;
            objWorkbook = new HSSFWorkbook();
        }

        /// <summary>
        /// Adds a new sheet named sheetName and writes the header names into row 0, so data rows
        /// start at row 1. Returns false for a null or empty header list. Any exception is logged
        /// and also gives false.
        /// </summary>
        public bool AddHeaderRow(string sheetName, List<string> lstHearderName)
        {
            bool bRes = false;

            try
            {
                if (null != lstHearderName && lstHearderName.Count >= 1 && null != objWorkbook)
                {
                    curObjSheet = objWorkbook.CreateSheet(sheetName);
                    if (null != curObjSheet)
                    {
                        curObjSheet.DefaultColumnWidth = 30;

                        // The null checks let repeated calls reuse one set of font and style
                        // objects instead of adding new ones to the workbook for each sheet.
                        if (null == objHeaderFont)
                        {
                            objHeaderFont = objWorkbook.CreateFont();
                        }

                        if (null != objHeaderFont)
                        {
                            objHeaderFont.FontHeightInPoints = 16;
                            objHeaderFont.FontName = "Tahoma";

                            if (null == objDataFont)
                            {
                                objDataFont = objWorkbook.CreateFont();
                            }

                            if (null != objDataFont)
                            {
                                objDataFont.FontHeightInPoints = 12;
                                objDataFont.FontName = "Tahoma";

                                if (null == objHeaderStyle)
                                {
                                    objHeaderStyle = objWorkbook.CreateCellStyle();
                                }

                                if (null != objHeaderStyle)
                                {
                                    objHeaderStyle.SetFont(objHeaderFont);
                                    objHeaderStyle.IsHidden = false;

                                    if (null == objDataStyle)
                                    {
                                        objDataStyle = objWorkbook.CreateCellStyle();
                                    }

                                    if (null != objDataStyle)
                                    {
                                        objDataStyle.SetFont(objDataFont);
                                        objDataStyle.IsHidden = false;

                                        objRow = curObjSheet.CreateRow(0);
                                        if (null != objRow)
                                        {
                                            objRow.RowStyle = objHeaderStyle;
                                            for (int i = 0; i < lstHearderName.Count(); i++)
                                            {
                                                objCell = objRow.CreateCell(i);
                                                if (null != objCell)
                                                {
                                                    objCell.CellStyle = objRow.RowStyle;
                                                    objCell.SetCellValue(lstHearderName.ElementAt(i));
                                                }
                                            }

                                            bRes = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                bRes = false;
                LoggerHelper.Error("ExcelFileHelper.AddHeaderRow:", ex);
            }

            return bRes;
        }

        /// <summary>
        /// Writes one message content as a row. The columns are Name, Phone, Email, Time, Content
        /// and State, in the same order as the header list in ExportMessageToExcel.
        /// </summary>
        public bool AddDataRow(MessageInfoWrapper msgInfo, int nIndex, int rowNum)
        {
            bool boRes = false;

            try
            {
                if (null != msgInfo && null != msgInfo.Contents && msgInfo.Contents.Count >= nIndex)
                {
                    // rowNum must be above the last used row. Right after a header, LastRowNum is
                    // 0, so row 1 is accepted and row 0 throws, is caught, and gives false.
                    if (rowNum <= curObjSheet.LastRowNum)
                    {
                        throw new Exception("row num error.");
                    }

                    MessageContentWrapper curMsgContent = msgInfo.Contents[nIndex];
                    if (null != curMsgContent)
                    {
                        objRow = curObjSheet.CreateRow(rowNum);
                        objRow.RowStyle = objDataStyle;

                        int nColumnNum = 0;

                        objCell = objRow.CreateCell(nColumnNum++);
                        objCell.CellStyle = objRow.RowStyle;
                        objCell.SetCellValue(msgInfo.Name);

                        objCell = objRow.CreateCell(nColumnNum++);
                        objCell.CellStyle = objRow.RowStyle;
                        objCell.SetCellValue(msgInfo.Phone);

                        objCell = objRow.CreateCell(nColumnNum++);
                        objCell.CellStyle = objRow.RowStyle;
                        objCell.SetCellValue(msgInfo.Email);

                        objCell = objRow.CreateCell(nColumnNum++);
                        objCell.CellStyle = objRow.RowStyle;
                        // Stored as text in local time using the default date format, not as a
                        // spreadsheet date value.
                        objCell.SetCellValue(curMsgContent.Date.ToLocalTime().ToString());

                        string contentStr = string.Empty;

                        switch (curMsgContent.ContentTypeFlag)
                        {
                            case MessageContentType.Text:
                                contentStr = curMsgContent.Content;
                                break;

                            case MessageContentType.Image:
                            case MessageContentType.Video:
                            case MessageContentType.Audio:
                            case MessageContentType.Mixed:
                                try
                                {
                                    // The attachment name comes from Title, falling back to the
                                    // file name in Content. Content itself holds the source path
                                    // that is copied.
                                    string fileName = Path.GetFileName(curMsgContent.Title);
                                    if (string.IsNullOrEmpty(fileName))
                                    {
                                        fileName = Path.GetFileName(curMsgContent.Content);
                                    }

                                    contentStr = Path.Combine(_folderPath, "Attachments");
                                    if (!Directory.Exists(contentStr))
                                    {
                                        Directory.CreateDirectory(contentStr);
                                    }

                                    contentStr = Path.Combine(contentStr, fileName);
                                    // Overwrites any same-named file already in Attachments, so
                                    // two attachments with equal names leave only the later copy.
                                    File.Copy(curMsgContent.Content, contentStr, true);
                                }
                                catch (Exception ex)
                                {
                                    LoggerHelper.Info("Local Message Export Processor : File Copy Failed. {0}", ex.Message);
                                }
                                // The cell reads [Attachment] whether or not the copy succeeded;
                                // copy failures are only logged.
                                contentStr = "[Attachment]";
                                break;

                            default:
                                break;
                        }
                        objCell = objRow.CreateCell(nColumnNum++);
                        objCell.CellStyle = objRow.RowStyle;
                        if (!string.IsNullOrEmpty(contentStr))
                        {
                            try
                            {
                                objCell.SetCellValue(contentStr);
                            }
                            catch (Exception ex)
                            {
                                LoggerHelper.Error("ExcelFileHelper.AddDataRow Call SetCellValue:", ex);
                                // Text too long for one cell: the first part stays in Content and the
                                // rest goes into cells after the State column.
                                var maxLen = 32766;
                                // Example: 70000 characters give 32766 here, 32766 in column 6 and
                                // 4468 in column 7, since the loop starts at the column after
                                // State.
                                objCell.SetCellValue(contentStr.Substring(0, Math.Min(maxLen, contentStr.Length)));
                                var extraColumn = nColumnNum + 1;
                                for (var offset = maxLen; offset < contentStr.Length; offset += maxLen)
                                {
                                    ICell extraCell = objRow.CreateCell(extraColumn++);
                                    extraCell.CellStyle = objRow.RowStyle;
                                    extraCell.SetCellValue(contentStr.Substring(offset, Math.Min(maxLen, contentStr.Length - offset)));
                                }
                            }
                        }

                        contentStr = string.Empty;

                        // Translates Type into the State text. Values not listed leave the State
                        // cell blank.
                        switch (curMsgContent.Type)
                        {
                            case MessageType.Unknow:
                                contentStr = "Received";
                                break;

                            case MessageType.Incoming:
                                contentStr = "Receive Failed";
                                break;

                            case MessageType.Outgoing:
                                contentStr = "Sended";
                                break;

                            case MessageType.Failed:
                                contentStr = "Send Failed";
                                break;

                            case MessageType.Draft:
                                contentStr = "Draft";
                                break;

                            default:
                                break;
                        }

                        objCell = objRow.CreateCell(nColumnNum++);
                        objCell.CellStyle = objRow.RowStyle;
                        if (!string.IsNullOrEmpty(contentStr))
                        {
                            objCell.SetCellValue(contentStr);
                        }

                        boRes = true;
                    }

                }
            }
            catch (Exception ex)
            {
                boRes = false;
                LoggerHelper.Error("ExcelFileHelper.AddDataRow, Add MessageInfoWrapper:", ex);
            }

            return boRes;
        }

        /// <summary>
        /// Writes one note content as a row with three columns: the note's title, its creation time
        /// and the content. The same rule applies as for messages: rowNum must be above LastRowNum.
        /// </summary>
        public bool AddDataRow(NoteInfoWrapper noteInfo, int nIndex, int rowNum)
        {
            bool boRes = false;

            try
            {
                if (null != noteInfo && null != noteInfo.Contents && noteInfo.Contents.Count >= nIndex)
                {
                    if (rowNum <= curObjSheet.LastRowNum)
                    {
                        throw new Exception("row num error.");
                    }

                    NoteContentInfo curNoteContent = noteInfo.Contents[nIndex];
                    if (null != curNoteContent)
                    {
                        objRow = curObjSheet.CreateRow(rowNum);
                        objRow.RowStyle = objDataStyle;

                        int nColumnNum = 0;

                        objCell = objRow.CreateCell(nColumnNum++);
                        objCell.CellStyle = objRow.RowStyle;
                        objCell.SetCellValue(noteInfo.Title);

                        objCell = objRow.CreateCell(nColumnNum++);
                        objCell.CellStyle = objRow.RowStyle;
                        objCell.SetCellValue(noteInfo.DateCreated.ToLocalTime().ToString());

                        string contentStr = string.Empty;

                        switch (curNoteContent.Type)
                        {
                            case NoteContentType.Text:
                                contentStr = curNoteContent.Content;
                                break;

                            case NoteContentType.Image:
                            case NoteContentType.Video:
                            case NoteContentType.Audio:
                            case NoteContentType.Mixed:
                                try
                                {
                                    string fileName = Path.GetFileName(curNoteContent.Title);
                                    if (string.IsNullOrEmpty(fileName))
                                    {
                                        fileName = Path.GetFileName(curNoteContent.Content);
                                    }

                                    contentStr = Path.Combine(_folderPath, "Attachments");
                                    if (!Directory.Exists(contentStr))
                                    {
                                        Directory.CreateDirectory(contentStr);
                                    }

                                    contentStr = Path.Combine(contentStr, fileName);
                                    File.Copy(curNoteContent.Content, contentStr, true);
                                }
                                catch (Exception ex)
                                {
                                }
                                // Copy failures are dropped without logging, and the cell still
                                // reads [Attachment].
                                contentStr = "[Attachment]";
                                break;

                            default:
                                break;
                        }
                        objCell = objRow.CreateCell(nColumnNum++);
                        objCell.CellStyle = objRow.RowStyle;

                        if (!string.IsNullOrEmpty(contentStr))
                        {
                            try
                            {
                                objCell.SetCellValue(contentStr);
                            }
                            catch (Exception ex)
                            {
                                var maxLen = 32766;
                                var length = contentStr.Length;
                                // Unlike the message overload, overflow chunks go into the columns
                                // directly after Content. Example: 70000 characters give count 3,
                                // and chunks of 32766, 32766 and 4468 land in columns 2, 3 and 4;
                                // a new cell is created only while chunks remain.
                                var count = length / maxLen + (length % maxLen > 0 ? 1 : 0);
                                var offset = 0;
                                while (0 < count--)
                                {
                                    objCell.SetCellValue(contentStr.Substring(offset, Math.Min(maxLen, length - offset)));
                                    offset += maxLen;
                                    if (0 < count)
                                    {
                                        objCell = objRow.CreateCell(nColumnNum++);
                                        objCell.CellStyle = objRow.RowStyle;
                                    }
                                }
                            }
                        }

                        boRes = true;
                    }

                }
            }
            catch (Exception ex)
            {
                boRes = false;
                LoggerHelper.Error("ExcelFileHelper.AddDataRow, Add NoteInfoWrapper:", ex);
            }

            return boRes;
        }

        /// <summary>
        /// Throws, outside the try, when fileName is empty. FileMode.Create replaces any existing
        /// file of that name in the folder.
        /// </summary>
        public bool SaveExcelFile(string fileName)
        {
            bool boRes = false;

            if (string.IsNullOrEmpty(fileName))
            {
                throw new Exception("file name is empty.");
            }

            string fullPath = Path.Combine(_folderPath, fileName);

            try
            {
                fs = new FileStream(fullPath, FileMode.Create, FileAccess.Write, FileShare.None);

                if (null != objWorkbook)
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // The workbook is serialised into memory first and then copied to the file
                        // stream in one step.
                        objWorkbook.Write(ms);
                        ms.WriteTo(fs);
                    }
                }
            }
            catch (Exception ex)
            {
                boRes = false;
                LoggerHelper.Error("ExcelFileHelper.SaveExcelFile:", ex);
            }
            finally
            {
                // The workbook is closed whether or not writing succeeded, so saving is the last
                // call made on an instance.
                if (null != objWorkbook)
                {
                    objWorkbook.Close();
                }

                if (null != fs)
                {
                    fs.Dispose();
                }
            }

            return boRes;
        }

        /// <summary>
        /// Makes a separate workbook file for each conversation, named after it, with one header
        /// row and one row per content item.
        /// </summary>
        public static bool ExportMessageToExcel(List<MessageInfoWrapper> messages, string localPath)
        {
            bool boRes = false;

            if (null != messages && messages.Count > 0 && !string.IsNullOrEmpty(localPath))
            {
                List<string> hearderName = new List<string>();
                hearderName.Add("Name");
                hearderName.Add("Phone");
                hearderName.Add("Email");
                hearderName.Add("Time");
                hearderName.Add("Content");
                hearderName.Add("State");

                int msgNum = 1;
                int fileCount = 0;
                foreach (MessageInfoWrapper messageInfo in messages)
                {
                    msgNum = 1;
                    fileCount = 0;
                    ExcelFileHelper excelFile = new ExcelFileHelper(localPath);
                    // A failed header stops the whole loop, so the remaining conversations are not
                    // exported.
                    if (!excelFile.AddHeaderRow(messageInfo.Name, hearderName))
                    {
                        break;
                    }

                    for (int k = 0; k < messageInfo.Contents.Count; k++)
                    {
                        excelFile.AddDataRow(messageInfo, k, msgNum++);

                        // An .xls sheet holds at most 65536 rows. After row 65534 is written,
                        // msgNum reaches 65535, a new sheet "Name(1)" is started, and numbering
                        // restarts at row 1 on that sheet.
                        if (msgNum >= 65535) // out of excel sheet max Num 65535
                        {
                            msgNum = 1;
                            fileCount++;

                            excelFile.AddHeaderRow(messageInfo.Name + "(" + fileCount + ")", hearderName);
                        }
                    }
                    
                    string fileName = messageInfo.Name + ".xls";
                    int nfileCount = 0;
                    // Never overwrites an existing export. If "Name.xls" exists, the names tried
                    // next are "Name(0).xls", "Name(1).xls" and so on until one is free.
                    while (File.Exists(Path.Combine(localPath, fileName)))
                    {
                        fileName = messageInfo.Name + "(" + nfileCount++ + ")" + ".xls";
                    }
                    excelFile.SaveExcelFile(fileName);
                }
            }

            return boRes;
        }
    }
}
