using System;
using System.Collections.Generic;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Foundation;
using CYSAREX.Service.MessageHandler.Bookmark;
using System.Threading;
using System.Threading.Tasks;

namespace CYSAREX.Service.Processor.Bookmark
{
    public class BookmarkQueryProcessor : IProcessor, IProgressor
    {
        /// <summary>
        /// Settings for the background progress task: one update every 100 ms, at most 50 ticks,
        /// about 5 seconds in all. Progress runs from 0 to 0.98 in steps of 0.02.
        /// </summary>
        private const int TIMER_INTERVAL = 100;
        private const int TICK_TOTAL = 50;

        private ApplicationContext objApplicationContext;
        private IBookmarkManager objBookmarkManager;
        private CYSAREX.Service.Device.IDeviceService objDeviceService;
        private IEventAggregator objEventAggregator;
        public BookmarkQueryProcessor(ApplicationContext objApplicationContext)
        {
            this.objApplicationContext = objApplicationContext;
            this.objBookmarkManager = objApplicationContext.GetBookmarkManager();
            this.objDeviceService = objApplicationContext.GetDeviceService();
            this.objEventAggregator = objApplicationContext.GetEventAggregator();
            this.TypeOfProcessor = CYSAREX.Service.Data.ProcessorType.DeviceBookmarkQuerier;
            this.Progressor = null;
            this.Interrupted = false;
            this.Bookmarks = null;
        }
        /// <summary>
        /// Also clears Bookmarks, so after a failed run GetBookmarks returns null rather than a
        /// list from an earlier run.
        /// </summary>
        private void Initializer()
        {
            this.Progressor = null;
            this.Interrupted = false;
            this.Bookmarks = null;
        }
        private ProcessorType TypeOfProcessor { get; set; }
        private IProgressor Progressor { get; set; }
        private bool Interrupted { get; set; }
        private List<CYSAREX.Foundation.Data.Bookmark.BookmarkInfoWrapper> Bookmarks { get; set; }
        public ProcessorType Type()
        {
            return this.TypeOfProcessor;
        }
        /// <summary>
        /// Fixed weight, equal to 1000 items at 1024 each.
        /// </summary>
        public UInt64 Weight()
        {
            return 1024000;
        }
        /// <summary>
        /// Codes: -1 no bookmark manager, -2 no device service, -3 no active device, -4 no device
        /// id. Any other nonzero code is QueryBookmarks' own.
        /// </summary>
        public int Process(IProgressor progressor)
        {
            int iReturn = 0;

            this.Initializer();
            this.Progressor = progressor;
            this.objApplicationContext.WriteLog("BookmarkQueryProcessor : Bookmark Query Started.");
            this.OnStarted();
            if (this.objBookmarkManager == null)
            {
                iReturn = -1;
            }
            else if (this.objDeviceService == null)
            {
                iReturn = -2;
            }
            else
            {
                CYSAREX.Foundation.Data.Device.IDeviceContext objDeviceContext = this.objDeviceService.ActiveDevice;
                if (objDeviceContext == null)
                {
                    iReturn = -3;
                }
                else
                {
                    string strDeviceId = this.objDeviceService.GetDeviceID(objDeviceContext);
                    if (string.IsNullOrEmpty(strDeviceId))
                    {
                        iReturn = -4;
                    }
                    else
                    {
                        // Shared with the background task through the lambda's closure, and
                        // setting it ends the loop at the next check. A query that runs longer
                        // than 5 seconds finds the task already stopped at 0.98.
                        bool bIsFinished = false;
                        // Not awaited: the task runs alongside the query, and Process continues
                        // without waiting for it to end.
                        Task.Factory.StartNew(() =>
                        {
                            for (int i = 0; i < TICK_TOTAL && !bIsFinished; i++)
                            {
                                OnProgressUpdated(i * 1.0 / TICK_TOTAL, null);
                                Thread.Sleep(TIMER_INTERVAL);
                            }
                        });

                        BookmarkQueryMsgHandler objBookmarkQueryMsgHandler = new BookmarkQueryMsgHandler(this.objEventAggregator, this);
                        // Passed by ref, starting as an empty list. Whatever the query leaves in
                        // it is stored when the query succeeds.
                        List<CYSAREX.Foundation.Data.Bookmark.BookmarkInfoWrapper> objBookmarks = new List<CYSAREX.Foundation.Data.Bookmark.BookmarkInfoWrapper>();
                        objBookmarkQueryMsgHandler.Subscribe();
                        iReturn = this.objBookmarkManager.QueryBookmarks(strDeviceId, ref objBookmarks);
                        objBookmarkQueryMsgHandler.Unsubscribe();
                        if (iReturn == 0)
                        {
                            this.Bookmarks = objBookmarks;
                        }
                        // Set after the result is handled, on success and failure alike, so the
                        // progress task stops.
                        bIsFinished = true;
                    }
                }
            }

            if (iReturn != 0)
            {
                this.objApplicationContext.WriteLog("BookmarkQueryProcessor : Bookmark Query Failed. Error Code : {0:D}", iReturn);
                this.OnProgressFailured(iReturn, this.TypeOfProcessor);
            }
            else
            {
                this.OnProgressSucceed(this.TypeOfProcessor);
            }

            this.OnCompleted();
            this.objApplicationContext.WriteLog("BookmarkQueryProcessor : Bookmark Query Ended.");
            return iReturn;
        }
        public void Stop()
        {
            this.Interrupted = true;
        }

        /// <summary>
        /// Returns null before any run and after a failed run. It hands back the stored list object
        /// itself, not a copy.
        /// </summary>
        public List<CYSAREX.Foundation.Data.Bookmark.BookmarkInfoWrapper> GetBookmarks()
        {
            return this.Bookmarks;
        }

        private void OnStarted()
        {
            if (this.Progressor != null)
            {
                this.Progressor.OnProgressStarted(this.TypeOfProcessor);
            }

        }

        private void OnCompleted()
        {
            if (this.Progressor != null)
            {
                this.Progressor.OnProgressCompleted(this.TypeOfProcessor);
            }
        }

        /// <summary>
        /// Left empty, so calls arriving on this object through IProgressor do not reach the outer
        /// progressor. OnStarted sends the start instead.
        /// </summary>
        public void OnProgressStarted(object obj)
        {
            
        }
        public void OnProgressCompleted(object obj)
        {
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
        /// Process never calls this itself; it serves callers holding this object as an
        /// IProgressor, such as the handler it is given to. Stop's flag takes precedence over the
        /// outer progressor's answer.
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
    }
}
