/*
 * Imports local files onto the active device one at a time and reports progress in bytes. Weight
 * sums the file lengths and caches the total. Process resets the counters, computes the weight if
 * needed and checks the services and device ID. For each file it subscribes a
 * BookOperateMsgHandler bound to this processor around the ImportBook call. BooksProcessed and
 * ProcessedSize are updated on either side of each import, so OnProgressUpdated can turn progress
 * reported during one import into figures for the whole job.
 */
#region

using System.Collections.Generic;
using System.IO;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.Device;
using CYSAREX.Service.MessageHandler.Book;
using CYSAREX.Foundation.Data.Book;
using CYSAREX.Foundation;

#endregion

namespace CYSAREX.Service.Processor.Book
{
    public class BookImportProcessor : IProcessor, IProgressor
    {
        private readonly ApplicationContext _ApplicationContext;
        private readonly IBookManager _bookManager;
        private readonly IDeviceService _deviceService;
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// The list is kept by reference and read by index both in Process and in
        /// OnProgressUpdated.
        /// </summary>
        public BookImportProcessor(ApplicationContext applicationContext, List<FileInfo> localPathList)
        {
            _ApplicationContext = applicationContext;
            _deviceService = applicationContext.GetDeviceService();
            _bookManager = applicationContext.GetSystemContext().GetBookManager();
            _eventAggregator = applicationContext.GetEventAggregator();
            Progressor = null;
            Interrupted = false;
            _localPathList = localPathList;
        }

        // Members
        private IProgressor Progressor { get; set; }
        private bool Interrupted { get; set; }
        private long TotalSize { get; set; }
        private long ProcessedSize { get; set; }
        private int BooksProcessed { get; set; }
        private double ProcessedProgress { get; set; }
        private List<FileInfo> _localPathList { get; set; }

        /// <summary>
        /// TotalSize is kept from Weight, while ProcessedSize and BooksProcessed are reset
        /// here, so each run starts counting from zero.
        /// </summary>
        private void Initializer()
        {
            Progressor = null;
            Interrupted = false;
            ProcessedSize = 0;
            BooksProcessed = 0;
        }

        // Implements IProcessor
        public ulong Weight()
        {
            // Once TotalSize is positive it is returned without reading the file lengths again.
            if (TotalSize > 0) return (ulong) TotalSize;
            if (_localPathList == null || _localPathList.Count <= 0) return 0;

            ulong weight = 0;
            foreach (var localPath in _localPathList)
            {
                // FileInfo.Length throws FileNotFoundException when the file does not exist.
                weight += (ulong) localPath.Length;
            }

            TotalSize = long.Parse(weight.ToString());

            return weight;
        }

        public int Process(IProgressor progressor)
        {
            var ret = 0;

            Initializer();
            Progressor = progressor;

            _ApplicationContext.WriteLog(
                string.Format("{0} : Importing Book Start.", "BookImportProcessor"));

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
                    for (var i = 0; i < _localPathList.Count; i++)
                    {
                        // Raised before the cancellation check, so during the import it is the
                        // one-based index of the current file; after a cancel it also counts the
                        // file that was not imported.
                        BooksProcessed++;
                        if (OnProgressCancelled()) break;

                        var bookOperateHandler = new BookOperateMsgHandler(_eventAggregator, this);
                        bookOperateHandler.Subscribe();
                        int retImport;
                        // The finally block unsubscribes the handler even when ImportBook throws.
                        try
                        {
                            retImport = _bookManager.ImportBook(strDeviceID, _localPathList[i].FullName);
                        }
                        finally
                        {
                            bookOperateHandler.Unsubscribe();
                        }

                        // A failure is reported and the loop goes on; ret stays 0.
                        if (retImport != 0)
                            OnProgressFailured(retImport, _localPathList[i].Name);

                        // A file's length is added only after its import returns, whether it
                        // succeeded or not.
                        ProcessedSize += _localPathList[i].Length;
                    }
                }
            }

            OnCompleted();

            _ApplicationContext.WriteLog(
                string.Format("{0} : Importing Book Finish.", "BookImportProcessor"));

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
            // manager through CancelOperation, not only between files.
            if (OnProgressCancelled()) _bookManager.CancelOperation();
            if (Progressor != null)
            {
                args.Total = _localPathList.Count;
                args.Current = BooksProcessed;
                args.TotalSpace = (ulong) TotalSize;
                // Bytes of files already finished are added to the incoming value: with files of
                // 200 and 800 bytes and 400 reported during the second, the result is 600 of 1000,
                // a fraction of 0.6.
                args.TotalProcessed += (ulong) ProcessedSize;
                // Obj becomes the FileInfo of the file being imported, since BooksProcessed was
                // raised before the import.
                args.Obj = _localPathList[BooksProcessed-1];
                Progressor.OnProgressUpdated(args.TotalProcessed/(double) args.TotalSpace, args);
            }
                
        }

        public void OnProgressSucceed(object obj)
        {
        }

        public void OnProgressFailured(int iError, object obj)
        {
            // The obj argument is dropped, so the outer progressor receives null instead of the
            // file name.
            if (Progressor != null) Progressor.OnProgressFailured(iError, null);
        }

        public bool OnProgressCancelled()
        {
            var ret = Interrupted;

            if (!ret && Progressor != null) ret = Progressor.OnProgressCancelled();

            return ret;
        }

        public ProcessorType Type()
        {
            // Reports ProcessorType.Unknown.
            return ProcessorType.Unknown;
        }
    }
}
