/*
 * Backs up the bookmarks of the active device to an XML file under a Bookmarks subfolder of a
 * given folder. Process checks its dependencies one after another and creates the folder. It then
 * queries the device through the bookmark manager, with a query message handler subscribed that
 * has this object as its progressor, and serializes the result. Start, progress, success, failure
 * and completion go to the progressor passed to Process. Stop only sets a flag that
 * OnProgressCancelled reads.
 */
using System;
using System.Collections.Generic;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Foundation;
using CYSAREX.Service.MessageHandler.Bookmark;

namespace CYSAREX.Service.Processor.Bookmark
{
    public class BookmarkBackupProcessor : IProcessor, IProgressor
    {
        /// <summary>
        /// Progress value reported just before the query starts, so the query alone counts as 85
        /// percent of the run. The bar is set to 1.0 once the query returns and the run was not
        /// cancelled.
        /// </summary>
        private const double QUERY_WEIGHT = 0.85;
        private const double EXPORT_WEIGHT = 0.15;

        private ApplicationContext objApplicationContext;
        /// <summary>
        /// The bookmark manager and device service are taken from the context once, here and in the
        /// constructor. When either is null, Process returns an error code instead of calling it.
        /// </summary>
        private IBookmarkManager objBookmarkManager;
        private CYSAREX.Service.Device.IDeviceService objDeviceService;
        private IEventAggregator objEventAggregator;
        /// <summary>
        /// Only stores the target folder. Nothing is created or checked until Process runs, so an
        /// empty path shows up only as code -1 there.
        /// </summary>
        public BookmarkBackupProcessor(ApplicationContext objApplicationContext, string localPath)
        {
            this.objApplicationContext = objApplicationContext;
            this.objBookmarkManager = objApplicationContext.GetBookmarkManager();
            this.objDeviceService = objApplicationContext.GetDeviceService();
            this.objEventAggregator = objApplicationContext.GetEventAggregator();
            this.Folder = localPath;
            this.TypeOfProcessor = CYSAREX.Service.Data.ProcessorType.DeviceBookmarkBackuper;
            this.Progressor = null;
            this.Interrupted = false;
        }
        /// <summary>
        /// Runs at the start of every Process. A Stop made before Process is therefore cleared and
        /// has no effect, and a progressor from an earlier run is never reused.
        /// </summary>
        private void Initializer()
        {
            this.Progressor = null;
            this.Interrupted = false;
        }
        private ProcessorType TypeOfProcessor { get; set; }
        private IProgressor Progressor { get; set; }
        private bool Interrupted { get; set; }
        private string Folder { get; set; }
        public ProcessorType Type()
        {
            return this.TypeOfProcessor;
        }
        /// <summary>
        /// Fixed weight, equal to 1000 items at the 1024 per item that the delete, export and
        /// import processors count.
        /// </summary>
        public UInt64 Weight()
        {
            return 1024000;
        }
        /// <summary>
        /// Codes: -1 empty folder, -2 no bookmark manager, -3 no device service, -4 no active
        /// device, -5 no device id, -6 backup folder missing after the create attempt, -7 XML write
        /// failed. Any other nonzero code is what QueryBookmarks returned. Started is sent first
        /// and completed last on every path.
        /// </summary>
        public int Process(IProgressor progressor)
        {
            int iReturn = 0;

            this.Initializer();
            this.Progressor = progressor;

            this.objApplicationContext.WriteLog("BookmarkBackupProcessor : Bookmark Backup Started.");
            this.OnStarted();

            if (string.IsNullOrEmpty(this.Folder))
            {
                iReturn = -1;
            }
            else if (this.objBookmarkManager == null)
            {
                iReturn = -2;
            }
            else if (this.objDeviceService == null)
            {
                iReturn = -3;
            }
            else
            {
                CYSAREX.Foundation.Data.Device.IDeviceContext objDeviceContext = this.objDeviceService.ActiveDevice;
                if (objDeviceContext == null)
                {
                    iReturn = -4;
                }
                else
                {
                    string strDeviceId = this.objDeviceService.GetDeviceID(objDeviceContext);
                    if (string.IsNullOrEmpty(strDeviceId))
                    {
                        iReturn = -5;
                    }
                    else
                    {
                        // The output path is Folder, then Bookmarks, then Bookmarks.xml. For a
                        // Folder of "out" the file becomes out\Bookmarks\Bookmarks.xml on Windows.
                        string strPath = System.IO.Path.Combine(this.Folder, "Bookmarks");
                        try
                        {
                            // CreateDirectory does nothing when the folder already exists. An
                            // exception is only logged, and the Exists check below decides whether
                            // the run fails with -6.
                            System.IO.Directory.CreateDirectory(strPath);
                        }
                        catch (Exception ex)
                        {
                            this.objApplicationContext.WriteLog("BookmarkBackupProcessor : Directory Create Failed. Exception : {0}", ex.Message);
                        }
                        if (System.IO.Directory.Exists(strPath) == false)
                        {
                            iReturn = -6;
                        }
                        else
                        {
                            this.OnProgressUpdated(QUERY_WEIGHT, null);

                            // The handler gets this object as its progressor, so anything it
                            // reports comes back through this class's IProgressor methods. It is
                            // subscribed only for the span of the query.
                            BookmarkQueryMsgHandler objBookmarkQueryMsgHandler = new BookmarkQueryMsgHandler(objEventAggregator, this);
                            List<CYSAREX.Foundation.Data.Bookmark.BookmarkInfoWrapper> objBookmarks = null;
                            objBookmarkQueryMsgHandler.Subscribe();
                            iReturn = this.objBookmarkManager.QueryBookmarks(strDeviceId, ref objBookmarks);
                            objBookmarkQueryMsgHandler.Unsubscribe();
                            // Cancellation is checked once, after the query. When it is set,
                            // nothing is written and no success is sent, but a nonzero query code
                            // is still reported as a failure below.
                            if (this.OnProgressCancelled())
                            {
                                this.objApplicationContext.WriteLog("BookmarkBackupProcessor : Bookmark Backup Interrupted.");
                            }
                            else
                            {
                                this.OnProgressUpdated(1.0, null);
                                // A successful query that yields a null or empty list writes no
                                // file and still counts as success.
                                if (iReturn == 0 && objBookmarks != null && objBookmarks.Count > 0)
                                {
                                    strPath = System.IO.Path.Combine(strPath, "Bookmarks.xml");
                                    iReturn = this.ExportToXml(objBookmarks, strPath);
                                }

                                if (iReturn == 0)
                                {
                                    this.OnProgressSucceed(this.TypeOfProcessor);
                                }
                            }
                        }
                    }
                }
            }
            // Reached from every branch, including the early checks, so a single failure report
            // carries the final code.
            if (iReturn != 0)
            {
                this.objApplicationContext.WriteLog("BookmarkBackupProcessor : Bookmark Backup Failed. Error Code : {0:D}", iReturn);
                this.OnProgressFailured(iReturn, this.TypeOfProcessor);
            }

            this.OnCompleted();
            this.objApplicationContext.WriteLog("BookmarkBackupProcessor : Bookmark Backup Ended.");
            return iReturn;
        }
        public void Stop()
        {
            this.Interrupted = true;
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
        /// Left empty: calls made on this object through IProgressor stop here. The start the outer
        /// progressor sees comes from OnStarted instead.
        /// </summary>
        public void OnProgressStarted(object obj)
        {
            
        }
        /// <summary>
        /// Empty for the same reason; the outer completion is sent once, by OnCompleted at the end
        /// of Process.
        /// </summary>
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
        /// <summary>
        /// The argument is ignored; the outer progressor always receives this processor's type.
        /// </summary>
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
        /// The local Stop flag wins. The outer progressor is asked only when the flag is clear, so
        /// with no progressor and no Stop the run is never cancelled.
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
        /// Serializes the whole list to the path with ObjSerializer.SaveXml. Any exception is
        /// logged and becomes -7 instead of leaving Process.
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
                iReturn = -7;
                this.objApplicationContext.WriteLog("Device Bookmark Backup Processor : Serialize Failed. {0}", ex.Message);
            }

            return iReturn;
        }
    }
}
