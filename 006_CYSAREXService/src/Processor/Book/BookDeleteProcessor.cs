/*
 * Deletes a list of books from the device that is active when Process runs, and reports each step
 * to an outer IProgressor. The constructor takes the book manager, device service and event
 * aggregator from the application context. Process resets its state, stores the caller's
 * progressor and checks those services and the device ID. It then walks the list in order,
 * reporting progress and checking for cancellation before each deletion. Stop only raises a flag
 * that OnProgressCancelled reads, so a running loop stops before the next book, and delete
 * failures are forwarded per book without changing the return value.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.Device;
using CYSAREX.Foundation.Data.Book;
using CYSAREX.Foundation;

#endregion

namespace CYSAREX.Service.Processor.Book
{
	public class BookDeleteProcessor : IProcessor, IProgressor
    {
        private readonly ApplicationContext _ApplicationContext;
        private readonly IBookManager _bookManager;
        private readonly IDeviceService _deviceService;
        private readonly IEventAggregator _eventAggregator;
        private List<BookInfoWrapper> booksToDelete;

        /// <summary>
        /// The list is kept by reference, so any change the caller makes to it before Process runs
        /// is seen by the loop.
        /// </summary>
        public BookDeleteProcessor(ApplicationContext applicationContext, List<BookInfoWrapper> bookList)
        {
            _ApplicationContext = applicationContext;
            _deviceService = applicationContext.GetDeviceService();
            _bookManager = applicationContext.GetSystemContext().GetBookManager();
            _eventAggregator = applicationContext.GetEventAggregator();
            Progressor = null;
            Interrupted = false;
            BooksToDelete = bookList;
        }

        // Members
        private IProgressor Progressor { get; set; }
        private bool Interrupted { get; set; }
        public List<BookInfoWrapper> BooksToDelete { 
            get {return this.booksToDelete;}
            set {
                if (this.booksToDelete != value)
                {
                    this.booksToDelete = value;
                }
            }

            }

        /// <summary>
        /// Runs at the start of every Process call, so a Stop issued before Process is cleared and
        /// does not cancel the run.
        /// </summary>
        private void Initializer()
        {
            Progressor = null;
            Interrupted = false;
        }

        // Implements IProcessor
        public ulong Weight()
        {
            // No size-based weight is given; progress here is counted per book instead.
            return 0;
        }

        public int Process(IProgressor progressor)
        {
            var ret = 0;

            Initializer();
            Progressor = progressor;

            _ApplicationContext.WriteLog(
                string.Format("{0} : Deleting Book Start.", "BookDeleteProcessor"));

            OnStarted();

            // The first missing piece decides the code, in this order: -1 no book manager, -2 no
            // device service, -3 no active device, -4 empty device ID; OnCompleted still fires in
            // each of these cases.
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
                    // Each book counts as 1024 units of progress: for 4 books the fraction passed
                    // is 0, 0.25, 0.5, 0.75 while TotalProcessed goes 1024, 2048, 3072, 4096, so
                    // each report is sent before its book is deleted and the fraction never
                    // reaches 1.0.
                    for (var i = 0; i < BooksToDelete.Count; i++)
                    {
                        ProgressMsgArgs progressMsg = new ProgressMsgArgs();
                        progressMsg.Total = (Int32)BooksToDelete.Count;
                        progressMsg.Current = i + 1;
                        progressMsg.TotalSpace = (ulong)(progressMsg.Total) * (UInt32)1024;
                        progressMsg.TotalProcessed = (ulong)(progressMsg.Current) * (UInt32)(1024);
                        progressMsg.Obj = BooksToDelete[i];
                        OnProgressUpdated((Double)i / (Double)BooksToDelete.Count, progressMsg);

                        // The check comes after the report and before the delete, so on
                        // cancellation the book just announced is not deleted.
                        if (OnProgressCancelled()) break;

                        var book = BooksToDelete[i];
                        // DeleteBook takes the wrapper by ref, so the object handed to
                        // OnProgressFailured is whatever the call left in book, which may differ
                        // from the list entry.
                        var retDelete = _bookManager.DeleteBook(strDeviceID, ref book);

                        // A failure is forwarded, but the loop goes on with the next book and ret
                        // stays 0.
                        if (retDelete != 0)
                            OnProgressFailured(retDelete, book);
                    }
                }
            }

            OnCompleted();

            _ApplicationContext.WriteLog(
                string.Format("{0} : Deleting Book Finish.", "BookDeleteProcessor"));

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

        /// <summary>
        /// The start, complete and succeed callbacks do nothing; only updates, failures and
        /// cancellation queries are passed on to the outer progressor.
        /// </summary>
        public void OnProgressStarted(object obj)
        {
        }

        public void OnProgressCompleted(object obj)
        {
        }

        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            if (Progressor != null) Progressor.OnProgressUpdated(dblProgress, args);
        }

        public void OnProgressSucceed(object obj)
        {
        }

        public void OnProgressFailured(int iError, object obj)
        {
            if (Progressor != null) Progressor.OnProgressFailured(iError, obj);
        }

        /// <summary>
        /// The outer progressor is asked only when Stop has not been called; either source can
        /// cancel.
        /// </summary>
        public bool OnProgressCancelled()
        {
            var ret = Interrupted;

            if (!ret && Progressor != null) ret = Progressor.OnProgressCancelled();

            return ret;
        }

        public ProcessorType Type()
        {
            return ProcessorType.DeviceBookDeleter;
        }
    }
}
