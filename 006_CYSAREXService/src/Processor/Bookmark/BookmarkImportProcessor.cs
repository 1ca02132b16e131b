using System;
using System.Collections.Generic;
using System.Linq;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Foundation;

namespace CYSAREX.Service.Processor.Bookmark
{
    public class BookmarkImportProcessor : IProcessor, IProgressor
    {
        private ApplicationContext objApplicationContext;
        private IBookmarkManager objBookmarkManager;
        private CYSAREX.Service.Device.IDeviceService objDeviceService;
        /// <summary>
        /// Must be set by the caller before Process. It is called with the device id, the bookmarks
        /// and this processor, and its int result becomes the return code, with 0 meaning success.
        /// </summary>
        public Func<string, List<CYSAREX.Foundation.Data.Bookmark.BookmarkInfoWrapper>, BookmarkImportProcessor, int> FuncProcess;
        /// <summary>
        /// Keeps the caller's list by reference and takes the bookmark manager and device service
        /// from the context. Process turns a null service into code -3 or -4.
        /// </summary>
        public BookmarkImportProcessor(ApplicationContext objApplicationContext, List<CYSAREX.Foundation.Data.Bookmark.BookmarkInfoWrapper> bookmarks)
        {
            this.objApplicationContext = objApplicationContext;
            this.objBookmarkManager = objApplicationContext.GetBookmarkManager();
            this.objDeviceService = objApplicationContext.GetDeviceService();
            this.Bookmarks = bookmarks;
            this.TypeOfProcessor = CYSAREX.Service.Data.ProcessorType.DeviceBookmarkImporter;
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
        public ProcessorType Type()
        {
            return this.TypeOfProcessor;
        }
        /// <summary>
        /// Counts 1024 per bookmark, so 20 bookmarks give 20480. A null or empty list weighs 0.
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
        /// Started is sent first and completion last, whatever the path. Success is sent only when
        /// FuncProcess returns 0, and failure for any nonzero code.
        /// </summary>
        public int Process(IProgressor progressor)
        {
            int iReturn = 0;

            this.Initializer();
            this.Progressor = progressor;

            this.objApplicationContext.WriteLog("BookmarkImportProcessor : Bookmark Import Started.");
            this.OnProgressStarted(this.TypeOfProcessor);
            try
            {
                // -1 null list, -2 empty list, -3 no bookmark manager, -4 no device service, -5 no
                // active device, -6 no device id, -7 exception; any other code comes from FuncProcess.
                if (this.Bookmarks == null)
                {
                    iReturn = -1;
                }
                else if (this.Bookmarks.Count <= 0)
                {
                    iReturn = -2;
                }
                else if (this.objBookmarkManager == null)
                {
                    iReturn = -3;
                }
                else if (this.objDeviceService == null)
                {
                    iReturn = -4;
                }
                else
                {
                    CYSAREX.Foundation.Data.Device.IDeviceContext objDeviceContext = this.objDeviceService.ActiveDevice;
                    if (objDeviceContext == null)
                    {
                        iReturn = -5;
                    }
                    else
                    {
                        string strDeviceId = this.objDeviceService.GetDeviceID(objDeviceContext);
                        if (string.IsNullOrEmpty(strDeviceId))
                        {
                            iReturn = -6;
                        }
                        else
                        {
                            // When FuncProcess is null, iResult has no value and .Value throws.
                            // That exception is caught below and reported as a failure.
                            int? iResult = this.FuncProcess?.Invoke(strDeviceId, this.Bookmarks, this);
                            iReturn = iResult.Value;
                            if (iReturn == 0)
                            {
                                this.OnProgressSucceed(this.TypeOfProcessor);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions go to log4net and not to WriteLog; iReturn is set to -7.
                log4net.LogManager.GetLogger("BookmarkImportProcessor").Error(string.Format("BookmarkImportProcessor Bookmark Import exception:{0}", ex));
                iReturn = -7;
            }
            

            // Validation codes, delegate codes and the -7 from the catch are all reported here,
            // tagged with the processor type.
            if (iReturn != 0)
            {
                this.objApplicationContext.WriteLog("BookmarkImportProcessor : Bookmark Import Failed. Error Code : {0:D}", iReturn);
                this.OnProgressFailured(iReturn, this.TypeOfProcessor);
            }

            this.OnProgressCompleted(this.TypeOfProcessor);
            this.objApplicationContext.WriteLog("BookmarkImportProcessor : Bookmark Import Ended.");
            return iReturn;
        }
        /// <summary>
        /// Only sets the flag. It changes the run only if FuncProcess checks OnProgressCancelled,
        /// because Process itself never does.
        /// </summary>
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
        /// <summary>
        /// The obj argument is ignored; the outer progressor always receives the processor type.
        /// </summary>
        public void OnProgressFailured(int iError, object obj)
        {
            if (this.Progressor != null)
            {
                this.Progressor.OnProgressFailured(iError, this.TypeOfProcessor);
            }
        }
        /// <summary>
        /// Serves FuncProcess and any other holder of this object as an IProgressor. Stop's flag
        /// takes precedence, and the outer progressor is asked only when the flag is clear.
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
