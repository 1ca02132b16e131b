/*
 * Reads the list of books on the active device and collects the book records that arrive as
 * progress updates. Process resets the collection, checks the services and device ID, then
 * subscribes a BookQueryMsgHandler bound to this processor around a single GetBookInfo call. Each
 * OnProgressUpdated during that call adds args.Obj to Books before passing the update on. GetBooks
 * returns the list built by the last run, and any nonzero result is reported to the outer
 * progressor with the processor type as the object.
 */
#region

using System;
using System.Collections.Generic;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Book;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.Device;
using CYSAREX.Service.MessageHandler.Book;

#endregion

namespace CYSAREX.Service.Processor.Book
{
    public class BookQueryProcessor : IProcessor, IProgressor
    {
        private readonly ApplicationContext _ApplicationContext;
        private readonly IBookManager _bookManager;
        private readonly IDeviceService _deviceService;
        private readonly IEventAggregator _eventAggregator;

        public BookQueryProcessor(ApplicationContext applicationContext)
        {
            _ApplicationContext = applicationContext;
            _deviceService = applicationContext.GetDeviceService();
            _bookManager = applicationContext.GetSystemContext().GetBookManager();
            _eventAggregator = applicationContext.GetEventAggregator();
            // Set once here; both Type and OnProgressFailured report it.
            TypeOfProcessor = ProcessorType.DeviceBookQuerier;
            Progressor = null;
            Interrupted = false;
            Books = new List<BookInfoWrapper>();
        }

        private ProcessorType TypeOfProcessor { get; set; }

        // Members
        private IProgressor Progressor { get; set; }
        private bool Interrupted { get; set; }
        /// <summary>
        /// Replaced rather than cleared on each run, so a list obtained earlier from GetBooks keeps
        /// its contents.
        /// </summary>
        private List<BookInfoWrapper> Books { get; set; }

        private void Initializer()
        {
            Progressor = null;
            Interrupted = false;
            Books = new List<BookInfoWrapper>();
        }

        // Implements IProcessor
        public ProcessorType Type()
        {
            return TypeOfProcessor;
        }

        public ulong Weight()
        {
            // A query has no size, so the weight is 0.
            return 0;
        }

        /// <summary>
        /// Returns 0 on success; -1 to -4 mark a missing book manager, device service, active
        /// device or device ID, in that order; -5 marks an exception from GetBookInfo. Any other
        /// value comes from GetBookInfo.
        /// </summary>
        public int Process(IProgressor progressor)
        {
            var ret = 0;

            Initializer();
            Progressor = progressor;

            _ApplicationContext.WriteLog(
                string.Format("{0} : Querying Book Started.", "BookQueryProcessor"));

            OnStarted();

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
                var strDeviceID = _deviceService.GetDeviceID(_deviceService.ActiveDevice);
                if (string.IsNullOrEmpty(strDeviceID))
                {
                    ret = -4;
                }
                else
                {
                    // Because exceptions from GetBookInfo are caught, the Unsubscribe below is
                    // reached whether the call returns or throws.
                    var bookQueryMsgHandler = new BookQueryMsgHandler(_eventAggregator, this);
                    bookQueryMsgHandler.Subscribe();
                    try
                    {
                        // If GetBookInfo throws, ret is set to -5, so the failure is logged and
                        // reported through OnProgressFailured.
                        ret = _bookManager.GetBookInfo(strDeviceID);
                    }
                    catch (Exception)
                    {
                        ret = -5;
                        _ApplicationContext.WriteLog(
                            string.Format("BookQueryProcessor.Process Failed! (GetBookInfo Failed)"));
                    }
                    bookQueryMsgHandler.Unsubscribe();
                }
            }

            // Setup failures -1 to -4 and errors from GetBookInfo are all forwarded here, once per
            // run.
            if (ret != 0) OnProgressFailured(ret, null);

            OnCompleted();

            _ApplicationContext.WriteLog(
                string.Format("{0} : Querying Book Finish.", "BookQueryProcessor"));

            return ret;
        }

        public void Stop()
        {
            // Process itself never reads Interrupted; it takes effect only through
            // OnProgressCancelled.
            Interrupted = true;
        }

        // Method
        public List<BookInfoWrapper> GetBooks()
        {
            // Returns the live list, so a caller holding it during a run sees entries as they are
            // added.
            return Books;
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
            if (Progressor != null)
            {
                // Books are recorded only when an outer progressor is set; an Obj that is not a
                // BookInfoWrapper is added as null.
                if (args != null)
                    Books.Add(args.Obj as BookInfoWrapper);
                Progressor.OnProgressUpdated(dblProgress, args);
            }

        }

        public void OnProgressSucceed(object obj)
        {
        }

        public void OnProgressFailured(int iError, object obj)
        {
            // The incoming obj is ignored and the processor type is sent in its place.
            if (Progressor != null) Progressor.OnProgressFailured(iError, TypeOfProcessor);
        }

        public bool OnProgressCancelled()
        {
            var ret = Interrupted;

            // The outer progressor is asked only when Stop has not been called; either source can
            // cancel.
            if (!ret && Progressor != null) ret = Progressor.OnProgressCancelled();

            return ret;
        }
    }
}
