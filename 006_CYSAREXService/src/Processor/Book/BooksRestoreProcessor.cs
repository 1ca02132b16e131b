/*
 * Restores e-books and audiobooks from local backup files onto the active device. E-books are
 * imported one at a time through the book manager after preparation. A folder source is zipped
 * with the bundled 7z, and a file source is copied under its stored name into a "tmp" folder
 * beside it. Audiobooks are copied to title-based names, sent in one AddMediaItem call, and then
 * the temporary copies are deleted. Each progress step goes to the parent progressor and, once
 * ConfigureRestoreProgress has been called, is published as a RestoreProgressSnapshot. Process
 * returns 0 only when every counted item succeeded.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using CYSAREX.Common.Helper;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Book;
using CYSAREX.Foundation.Data.Message.Apple;
using CYSAREX.Foundation.Data.Media;
using CYSAREX.Foundation.Helper;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.Device;
using CYSAREX.Service.Helpers;
using CYSAREX.Service.Processor.Restore.Progress;

namespace CYSAREX.Service.Processor.Book
{
    public class BooksRestoreProcessor : IProcessor, IProgressor, Restore.Progress.IRestoreProgressSource, Restore.Progress.IRestoreProgressContextSource
    {
        private string RestoreProgressOperationId { get; set; }
        private string RestoreProgressStageId { get; set; }

        public event Action<RestoreProgressSnapshot> RestoreProgressUpdated;

        /// <summary>
        /// BooksProcessed counts items visited, including a cancelled e-book, while ProcessedSize
        /// sums only e-book sizes.
        /// </summary>
        public int BooksProcessed { get; private set; }
        public long ProcessedSize { get; private set; }
        public int SucceedCount { get; private set; }
        public int TotalCount { get; private set; }

        private ApplicationContext _applicationContext;
        private readonly List<BookInfoWrapper> _ebooks;
        private readonly List<DeviceMediaItem> _audioBooks;
        private IBookManager _bookManager;
        private IDeviceMediaManager _mediaManager;
        private IProgressor _progressor;
        private bool _interrupted;
        private IDeviceService _deviceService;

        public BooksRestoreProcessor(ApplicationContext applicationContext, List<BookInfoWrapper> ebooks,
            List<DeviceMediaItem> audioBooks)
        {
            _applicationContext = applicationContext;
            _ebooks = ebooks;
            _audioBooks = audioBooks;

            // TotalCount is fixed here from the two input lists; for example 3 e-books and 2
            // audiobooks give 5.
            if (_ebooks != null)
            {
                TotalCount += _ebooks.Count;
            }

            if (_audioBooks != null)
            {
                TotalCount += _audioBooks.Count;
            }

            _bookManager = applicationContext.GetBookManager();
            _mediaManager = applicationContext.GetDeviceMediaManager();
            _deviceService = applicationContext.GetDeviceService();


        }

        public bool OnProgressCancelled()
        {
            // Stop sets the local flag, which takes precedence; otherwise the parent progressor is
            // asked.
            var cancelled = _interrupted;
            if (!cancelled && _progressor != null)
            {
                cancelled = _progressor.OnProgressCancelled();
            }

            return cancelled;
        }

        public void OnProgressCompleted(object obj)
        {
            _progressor?.OnProgressCompleted(obj);
        }

        public void OnProgressFailured(int iError, object obj)
        {
            _progressor?.OnProgressFailured(iError, obj);
        }

        public void OnProgressFailuring(int iError, ref object obj)
        {
            _progressor?.OnProgressFailuring(iError, ref obj);
        }

        public void OnProgressStarted(object obj)
        {
            _progressor?.OnProgressStarted(obj);
        }

        public void OnProgressSucceed(object obj)
        {
            _progressor?.OnProgressSucceed(obj);
        }

        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            // The snapshot is published before the parent is told, so both see the same counters.
            PublishRestoreProgress(args);
            _progressor?.OnProgressUpdated(dblProgress, args);
        }

        public int Process(IProgressor progressor)
        {
            _progressor = progressor;
            // Reported before the precondition checks, so the parent sees a start even when
            // Process returns -1 to -3.
            OnProgressStarted(this);

            if (_deviceService == null)
            {
                return -1;
            }

            if (_deviceService.ActiveDevice == null)
            {
                return -2;
            }

            var deviceId = _deviceService.GetDeviceID(_deviceService.ActiveDevice);
            if (string.IsNullOrEmpty(deviceId))
            {
                return -3;
            }
            LoggerHelper.Info("BooksRestoreProcessor Start DeviceId={0} EBookCount={1} AudioBookCount={2} TotalCount={3}",
                deviceId,
                _ebooks == null ? 0 : _ebooks.Count,
                _audioBooks == null ? 0 : _audioBooks.Count,
                TotalCount);

            if (_ebooks != null && _ebooks.Count > 0)
            {
                // Checked only when there are e-books, so a missing book manager does not block an
                // audiobook-only restore.
                if (_bookManager == null)
                {
                    return -4;
                }

                foreach (var ebook in _ebooks)
                {
                    ProcessedSize += ebook.Size;
                    BooksProcessed++;
                    // Cancellation is checked between e-books and once more before the audiobook
                    // batch. Once that batch starts, it cannot be interrupted here.
                    if (OnProgressCancelled())
                        break;

                    // zipped first
                    var ebookFile = ebook.File;
                    try
                    {
                        if (!string.IsNullOrWhiteSpace(ebook.File))
                        {
                            // The working folder sits beside the source, for example C:\bk\a.epub
                            // gives C:\bk\tmp.
                            var tempDirectory = Path.Combine(Path.GetDirectoryName(ebook.File), @"tmp");
                            if (Directory.Exists(ebook.File))
                            {
                                // book dir is source, zip first
                                var ext = Path.GetExtension(ebook.File);
                                // A folder source without an extension is not zipped, so ebookFile
                                // stays a directory and the File.Exists check below skips it.
                                if (!string.IsNullOrWhiteSpace(ext))
                                {
                                    var zippedName = ebook.Name + ext;
                                    if (!FileHelper.IsValidFileName(zippedName))
                                        zippedName = Path.GetFileName(ebook.File);
                                    var zippedEpubFile = Path.Combine(tempDirectory, zippedName);
                                    // An archive left by an earlier run is reused rather than
                                    // rebuilt.
                                    if (!File.Exists(zippedEpubFile))
                                    {
                                        if (!Directory.Exists(tempDirectory))
                                            Directory.CreateDirectory(tempDirectory);
                                        ZipFile(ebook.File, zippedEpubFile);
                                    }

                                    // Set even if 7z produced nothing; the File.Exists check below
                                    // then skips the book.
                                    ebookFile = zippedEpubFile;
                                }
                            }
                            else if (!string.IsNullOrWhiteSpace(ebook.Name) && File.Exists(ebook.File))
                            {
                                // 采用备份里面存放的书名
                                string tempName = ebook.Name;
                                if (!FileHelper.IsValidFileName(tempName))
                                {
                                    tempName = FileHelper.SanitizeFileName(tempName);
                                }
                                var copyFile = Path.Combine(tempDirectory, tempName + Path.GetExtension(ebook.File));
                                // The tmp folder is not created on this path; if the copy throws,
                                // the catch logs and ebookFile still points at the source, which
                                // is then imported.
                                File.Copy(ebook.File, copyFile, true);
                                ebookFile = copyFile;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        LoggerHelper.Info("BooksRestoreProcessor PrepareEBookFailed SourceFile={0}", ebook.File);
                    }

                    // Skipped books are not added to SucceedCount, so the run ends with -6.
                    if (File.Exists(ebookFile))
                    {
                        LoggerHelper.Info("BooksRestoreProcessor EBookImportStart Name={0} SourceFile={1} ImportFile={2} ProcessedIndex={3} TotalCount={4}",
                            ebook.Name,
                            ebook.File,
                            ebookFile,
                            BooksProcessed,
                            TotalCount);
                        var result = _bookManager.ImportBook(deviceId, ebookFile);
                        LoggerHelper.Info("BooksRestoreProcessor EBookImportEnd Name={0} ImportFile={1} ReturnCode={2}",
                            ebook.Name,
                            ebookFile,
                            result);
                        if (result != 0)
                        {
                            // A failed import is reported but the loop goes on to the next book.
                            OnProgressFailured(result, ebook);
                        }
                        else
                        {
                            SucceedCount++;
                        }
                    }
                    else
                    {
                        LoggerHelper.Info("BooksRestoreProcessor EBookImportSkipped Name={0} SourceFile={1} ImportFile={2}",
                            ebook.Name,
                            ebook.File,
                            ebookFile);
                    }

                    // Fraction over all items; the second of 5 gives 0.4.
                    OnProgressUpdated(Convert.ToDouble(BooksProcessed) / Convert.ToDouble(TotalCount), new ProgressMsgArgs { Obj = this });
                }

                // Runs after the loop even when it stopped on cancellation.
                LogEBookCountAfterImport(deviceId);
            }

            if (_audioBooks != null && _audioBooks.Count > 0 && !OnProgressCancelled())
            {
                if (_mediaManager == null)
                {
                    return -5;
                }

                // audioFiles keeps the same index as _audioBooks, so each entry is that item's
                // path or its renamed copy.
                var audioFiles = new string[_audioBooks.Count];
                IList<string> renamedFiles = new List<string>();
                for (var i = 0; i < _audioBooks.Count; i++)
                {
                    BooksProcessed++;
                    var file = _audioBooks[i].FilePath;
                    if (!string.IsNullOrWhiteSpace(_audioBooks[i].Title))
                    {
                        // The copy is made only when the title-named file is absent; an existing
                        // file is used as-is and is not added to renamedFiles, so it is not
                        // deleted later.
                        file = FileHelper.ChangeFileName(_audioBooks[i].FilePath, _audioBooks[i].Title);
                        if (!File.Exists(file))
                        {
                            File.Copy(_audioBooks[i].FilePath, file, true);
                            renamedFiles.Add(file);
                        }
                    }
                    audioFiles[i] = file;
                }
                LoggerHelper.Info("BooksRestoreProcessor AudioBookImportStart DeviceId={0} InputCount={1} Ids={2} Titles={3} Paths={4}",
                    deviceId,
                    audioFiles.Length,
                    string.Join("|", _audioBooks.ConvertAll(item => item.Id.ToString())),
                    string.Join("|", _audioBooks.ConvertAll(item => item.Title)),
                    string.Join("|", audioFiles));

                // One call for the whole batch, so success adds the full audiobook count and
                // failure adds none.
                var result = _mediaManager.AddMediaItem(deviceId, (int)AudioType.Audiobooks, 0, audioFiles);
                OnProgressUpdated(Convert.ToDouble(BooksProcessed) / Convert.ToDouble(TotalCount), new ProgressMsgArgs { Obj = this });
                if (result != 0)
                {
                    OnProgressFailured(result, this);
                }
                else
                {
                    SucceedCount += _audioBooks.Count;
                }

                LoggerHelper.Info("BooksRestoreProcessor AudioBookImportEnd DeviceId={0} InputCount={1} ReturnCode={2} SucceedCount={3}",
                    deviceId,
                    audioFiles.Length,
                    result,
                    SucceedCount);

                // Only copies created above are removed, whatever the import result.
                foreach (var file in renamedFiles)
                {
                    DiskHelper.DeleteFile(file);
                }
            }

            // This compares against TotalCount. After a cancel, the counted but skipped e-book and
            // the audiobooks that were not sent make the two unequal.
            if (SucceedCount == TotalCount)
            {
                OnProgressSucceed(this);
                return 0;
            }

            // Any shortfall, from failures, skipped files or cancellation, gives -6 rather than a
            // specific error.
            return -6;
        }

        /// <summary>
        /// Runs a device book query with no progressor and logs the count it returns; any exception
        /// is logged and does not reach Process.
        /// </summary>
        private void LogEBookCountAfterImport(string deviceId)
        {
            try
            {
                var checkProcessor = new BookQueryProcessor(_applicationContext);
                var checkResult = checkProcessor.Process(null);
                LoggerHelper.Info("RestoreAudit.EBookDeviceQueryAfterImport DeviceId={0} Count={1} ReturnCode={2}",
                    deviceId,
                    checkProcessor.GetBooks() == null ? 0 : checkProcessor.GetBooks().Count,
                    checkResult);
            }
            catch (Exception ex)
            {
                LoggerHelper.Error("RestoreAudit.EBookDeviceQueryAfterImport failed. DeviceId=" + deviceId, ex);
            }
        }

        public void Stop()
        {
            // Only sets the flag; work already passed to the book or media manager is not
            // interrupted.
            _interrupted = true;
        }

        public ProcessorType Type()
        {
            return ProcessorType.LocalBooksRestorer;
        }

        public ulong Weight()
        {
            // Sums e-book Size and audiobook FileSize as the processor's weight; null lists add
            // nothing.
            ulong sum = 0;
            if (_ebooks != null)
            {
                foreach (BookInfoWrapper ebook in _ebooks)
                {
                    sum += (ulong)ebook.Size;
                }
            }
            if (_audioBooks != null)
            {
                foreach (DeviceMediaItem audioBook in _audioBooks)
                {
                    sum += (ulong)audioBook.FileSize;
                }
            }
            return sum;
        }

        /// <summary>
        /// Both ids must be non-empty before PublishRestoreProgress sends anything.
        /// </summary>
        public void ConfigureRestoreProgress(string operationId, string stageId)
        {
            RestoreProgressOperationId = operationId;
            RestoreProgressStageId = stageId;

        }
        private void PublishRestoreProgress(ProgressMsgArgs args)
        {
            // Publishing also stops when TotalCount is 0, which avoids dividing by zero in the
            // fraction.
            if (RestoreProgressUpdated == null ||
                string.IsNullOrEmpty(RestoreProgressOperationId) ||
                string.IsNullOrEmpty(RestoreProgressStageId) ||
                TotalCount <= 0)
            {
                return;
            }

            try
            {
                // Fraction BooksProcessed/TotalCount, for example 2/5 = 0.4; the last argument is
                // true once every counted item has been visited.
                RestoreProgressUpdated(new RestoreProgressSnapshot(
                    RestoreProgressOperationId,
                    RestoreProgressStageId,
                    Type(),
                    RestoreProgressStep.Import,
                    RestoreProgressMode.Real,
                    RestoreProgressRawUnit.Count,
                    (double)BooksProcessed / TotalCount,
                    BooksProcessed,
                    TotalCount,
                    (ulong)Math.Max(0, ProcessedSize),
                    0,
                    BooksProcessed >= TotalCount));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs 7z.exe from the "7z" folder under the application base directory with "a -tzip
        /// target source\*", which puts the folder's contents at the archive root.
        /// </summary>
        private void ZipFile(string source, string targetFile)
        {
            var zipProcess = new System.Diagnostics.Process();
            zipProcess.StartInfo.Arguments = $@" a -tzip ""{targetFile}"" ""{source}\*""";
            zipProcess.StartInfo.CreateNoWindow = true;
            zipProcess.StartInfo.FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"7z", "7z.exe");
            zipProcess.StartInfo.UseShellExecute = false;
            zipProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            zipProcess.StartInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // If the process cannot start, no archive is made and the caller notices only through
            // the missing file; the exit code is not read.
            if (!zipProcess.Start())
                return;
            zipProcess.WaitForExit();
        }
    }
}
