/*
 * Copies a list of device books into a local folder and gives numbered file names to books whose
 * sanitized titles collide. Weight sums the book sizes once and caches the total in TotalSize.
 * Process sanitizes the destination path, calls Weight if needed, then walks the list from the
 * end. Each step exports either a single book or a whole same-titled group, and exported groups
 * are removed from the list. Before each export the output name goes into BookNames and
 * BooksProcessed is raised, and a BookOperateMsgHandler is created with this processor, so
 * OnProgressUpdated can turn incoming progress into figures for the whole job.
 */
#region

using System.Collections.Generic;
using System.IO;
using System.Linq;
using CYSAREX.Foundation.Data.Book;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.Device;
using CYSAREX.Service.MessageHandler.Book;
using CYSAREX.Foundation;

#endregion

namespace CYSAREX.Service.Processor.Book
{
    public class BookExportProcessor : IProcessor, IProgressor
    {
        private readonly ApplicationContext _ApplicationContext;
        private readonly IBookManager _bookManager;
        private readonly IDeviceService _deviceService;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Initializer cleans this in place, so every Process run uses the cleaned path.
        /// </summary>
        private string _localDestPath;

        /// <summary>
        /// The list is kept by reference and Process removes exported same-titled groups from it,
        /// so the caller's list is shorter afterwards when such groups existed.
        /// </summary>
        public BookExportProcessor(ApplicationContext applicationContext, List<BookInfoWrapper> bookList,
            string localDestPath)
        {
            _ApplicationContext = applicationContext;
            _deviceService = applicationContext.GetDeviceService();
            _bookManager = applicationContext.GetSystemContext().GetBookManager();
            _eventAggregator = applicationContext.GetEventAggregator();
            _localDestPath = localDestPath;
            Progressor = null;
            Interrupted = false;
            BooksToExport = bookList;
        }

        // Members
        private IProgressor Progressor { get; set; }
        private bool Interrupted { get; set; }
        /// <summary>
        /// Sum of the book sizes, cached by Weight; once it is positive it is never recomputed.
        /// </summary>
        private long TotalSize { get; set; }
        private long ProcessedSize { get; set; }
        /// <summary>
        /// Counts books handed to ExportBook and also serves as a one-based index into BookNames.
        /// </summary>
        private int BooksProcessed { get; set; }
        private double ProcessedProgress { get; set; }
        private List<BookInfoWrapper> BooksToExport { get; set; }
        /// <summary>
        /// Output file names in export order; only Weight creates this list.
        /// </summary>
        private List<string> BookNames { get; set; }
        private int BooksTotal { get; set; }

        /// <summary>
        /// Replaces every character that is invalid in a file name with '_', e.g. "a/b" becomes
        /// "a_b"; used to group titles and to read each group member's extension.
        /// </summary>
        private static string SanitizeFileName(string name)
        {
            foreach (var invalidChar in Path.GetInvalidFileNameChars())
                name = name.Replace(invalidChar.ToString(), "_");
            return name;
        }

        private void Initializer()
        {
            // Uses the invalid path characters rather than the file-name set, so directory
            // separators in the destination are kept.
            var invalidChars = new string(Path.GetInvalidPathChars());
            for (var i = 0; i < invalidChars.Length; i++)
            {
                var invalidChar = invalidChars[i];
                _localDestPath = _localDestPath.Replace(invalidChar.ToString(), "_");
            }

            Progressor = null;
            Interrupted = false;
        }

        // Implements IProcessor
        public ulong Weight()
        {
            // A positive cached total is returned at once, so books added to the list afterwards
            // are not counted.
            if (TotalSize > 0) return (ulong) TotalSize;
            if (BooksToExport == null || BooksToExport.Count <= 0) return 0;

            ulong weight = 0;
            // BookNames is created only here, which is why Process calls Weight before the loop
            // whenever TotalSize is not yet set.
            BookNames = new List<string>();
            foreach (var book in BooksToExport)
            {
                weight += (ulong) book.Size;
            }

            // Converting through a string stores the ulong sum as a long; a sum above
            // long.MaxValue makes long.Parse throw.
            TotalSize = long.Parse(weight.ToString());

            return weight;
        }

        public int Process(IProgressor progressor)
        {
            var ret = 0;

            Initializer();
            Progressor = progressor;

            _ApplicationContext.WriteLog(
                string.Format("{0} : Exporting Book Start.", "BookExportProcessor"));

            OnStarted();

            // Codes -1 to -4 follow the order of the checks; OnCompleted still fires for each of
            // them.
            if (_bookManager == null)
            {
                ret = -1;
            }
            else if (_deviceService == null)
            {
                ret = -2;
            }
            else if (_deviceService.ActiveDevice == null)
            {
                ret = -3;
            }
            else
            {
                if (TotalSize <= 0) Weight();

                var strDeviceID = _deviceService.GetDeviceID(_deviceService.ActiveDevice);
                if (string.IsNullOrEmpty(strDeviceID))
                {
                    ret = -4;
                }
                else
                {
                    BooksTotal = BooksToExport.Count;
                    // Runs from the end of the list: any other entry with the same title must lie
                    // below the current index, because one further up would already have exported
                    // and removed the group.
                    for (var i = BooksToExport.Count; i > 0; i--)
                    {
                        if (OnProgressCancelled()) break;

                        var book = BooksToExport[i-1];
                        var fileName = BooksToExport[i-1].Name;
                        var path = BooksToExport[i-1].Path;
                        var convertName = fileName;
                        var invalidChars = new string(Path.GetInvalidFileNameChars());
                        for (var j = 0; j < invalidChars.Length; j++)
                        {
                            var invalidChar = invalidChars[j];
                            convertName = convertName.Replace(invalidChar.ToString(), "_");
                            // The path is cleaned the same way, so ext is read from the cleaned
                            // name.
                            path = path.Replace(invalidChar.ToString(), "_");
                        }
                        var ext = Path.GetExtension(path);
                        var baseName = convertName;

                        // Matches on the title after '_' replacement, so titles that differ only
                        // in invalid characters fall into the same group.
                        var booksWithSameName = BooksToExport.FindAll(p =>  SanitizeFileName(p.Name) == baseName);
                        if (booksWithSameName.Count > 1)
                        {
                            // Members are numbered from the end of the group: three entries titled
                            // "A" with .epub files become "A(2).epub", "A(1).epub" and "A.epub",
                            // the plain name going to the earliest entry in the list.
                            for (var j = booksWithSameName.Count; j > 0; j--)
                            {
                                BooksProcessed++;
                                // Each member keeps the extension of its own path, so one group
                                // can mix formats.
                                var memberExt = Path.GetExtension(SanitizeFileName(booksWithSameName[j-1].Path));
                                if (j == 1)
                                    convertName = baseName + memberExt;
                                else
                                    convertName = baseName + "(" + (j-1) + ")" + memberExt;
                                BookNames.Add(convertName);
                                var bookOperateHandler = new BookOperateMsgHandler(_eventAggregator, this);
                                bookOperateHandler.Subscribe();
                                var sameNameBook = booksWithSameName[j-1];
                                var retExport = _bookManager.ExportBook(strDeviceID, ref sameNameBook,
                                    Path.Combine(_localDestPath + "\\" + convertName));

                                if (retExport != 0)
                                    OnProgressFailured(retExport, booksWithSameName[j-1]);

                                // ProcessedSize grows only after ExportBook returns, so during an
                                // export it holds the bytes of the earlier books.
                                ProcessedSize += booksWithSameName[j-1].Size;
                            }
                            // Removes every member of the group, including entries below the
                            // current index that have just been exported, so they are not visited
                            // again.
                            BooksToExport.RemoveAll(p => SanitizeFileName(p.Name) == baseName);
                            // Example: list [A, B, A] and i = 3; the group holds indices 2 and 0,
                            // removal leaves [B], i becomes 3 - 2 + 1 = 2 and the loop's decrement
                            // makes it 1, so B at index 0 comes next.
                            i = i - booksWithSameName.Count + 1;
                        }
                        else
                        {
                            BooksProcessed++;
                            BookNames.Add(convertName);
                            var bookOperateHandler = new BookOperateMsgHandler(_eventAggregator, this);
                            bookOperateHandler.Subscribe();
                            var retExport = _bookManager.ExportBook(strDeviceID, ref book,
                                Path.Combine(_localDestPath + "\\" + convertName + ext));

                            // A failed export is reported but does not stop the loop; ret stays 0
                            // and its size still counts as processed.
                            if (retExport != 0)
                                OnProgressFailured(retExport, BooksToExport[i-1]);

                            ProcessedSize += BooksToExport[i-1].Size;
                        }
                    }
                }
            }

            OnCompleted();

            _ApplicationContext.WriteLog(
                string.Format("{0} : Exporting Book Finish.", "BookExportProcessor"));

            return ret;
        }

        public void Stop()
        {
            Interrupted = true;
        }

        private void OnStarted()
        {
            if (Progressor != null) Progressor.OnProgressStarted(null);
        }

        private void OnCompleted()
        {
            if (Progressor != null) Progressor.OnProgressCompleted(null);
        }

        public void OnProgressStarted(object obj)
        {
        }

        public void OnProgressCompleted(object obj)
        {
        }

        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            // Cancellation is also checked inside the progress callback and passed to the book
            // manager through CancelOperation, not only between books.
            if (OnProgressCancelled()) _bookManager.CancelOperation();
            if (Progressor != null)
            {
                // Total is the number of books in the list before any same-titled group was
                // removed from it.
                args.Total = BooksTotal;
                args.Current = BooksProcessed;
                args.TotalSpace = (ulong) TotalSize;
                // Bytes of books already finished are added to the incoming value: with books of
                // 100 and 300 bytes and 150 reported during the second, the result is 250 of 400,
                // a fraction of 0.625.
                args.TotalProcessed += (ulong) ProcessedSize;
                // BooksProcessed was raised before ExportBook, so index BooksProcessed-1 is the
                // output name of the book being exported.
                args.Obj = BookNames[BooksProcessed-1];
                // The incoming dblProgress is not used; the fraction is recomputed from the
                // rewritten args.
                Progressor.OnProgressUpdated(args.TotalProcessed/(double) args.TotalSpace, args);
            }
                
        }

        public void OnProgressSucceed(object obj)
        {
        }

        public void OnProgressFailured(int iError, object obj)
        {
            if (Progressor != null) Progressor.OnProgressFailured(iError, obj);
        }

        public bool OnProgressCancelled()
        {
            var ret = Interrupted;

            if (!ret && Progressor != null) ret = Progressor.OnProgressCancelled();

            return ret;
        }

        public ProcessorType Type()
        {
            return ProcessorType.DeviceBookExporter;
        }
    }
}
