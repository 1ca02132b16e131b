using System;
using System.Collections.Generic;
using System.Linq;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Foundation;

namespace CYSAREX.Service.Processor.Bookmark
{
    public class BookmarkDeleteProcessor : IProcessor, IProgressor
    {
        private ApplicationContext objApplicationContext;
        private IBookmarkManager objBookmarkManager;
        private CYSAREX.Service.Device.IDeviceService objDeviceService;
        /// <summary>
        /// Keeps the caller's list reference; the keys are read only when Process runs.
        /// </summary>
        public BookmarkDeleteProcessor(ApplicationContext objApplicationContext, List<string> keys)
        {
            this.objApplicationContext = objApplicationContext;
            this.objBookmarkManager = objApplicationContext.GetBookmarkManager();
            this.objDeviceService = objApplicationContext.GetDeviceService();
            this.Keys = keys;
            this.TypeOfProcessor = CYSAREX.Service.Data.ProcessorType.DeviceBookmarkDeleter;
            this.Progressor = null;
            this.Interrupted = false;
        }
        /// <summary>
        /// Runs at the start of every Process, so a Stop issued before Process is cleared and the
        /// previous run's progressor is dropped.
        /// </summary>
        private void Initializer()
        {
            this.Progressor = null;
            this.Interrupted = false;
        }
        private ProcessorType TypeOfProcessor { get; set; }
        private IProgressor Progressor { get; set; }
        private bool Interrupted { get; set; }
        private List<string> Keys { get; set; }
        public ProcessorType Type()
        {
            return this.TypeOfProcessor;
        }
        /// <summary>
        /// Counts 1024 per key, so 5 keys give 5120. A null or empty list weighs 0.
        /// </summary>
        public UInt64 Weight()
        {
            UInt64 Weight = 0;
            if (this.Keys != null && this.Keys.Count > 0)
            {
                Weight = (UInt32)this.Keys.Count * 1024;
            }

            return Weight;
        }
        /// <summary>
        /// Codes: -1 null list, -2 empty list, -3 no bookmark manager, -4 no device service, -5 no
        /// active device, -6 no device id, -7 cancelled. A key that fails to delete leaves the
        /// return value unchanged, so 0 can come back while some keys remain; in that case only the
        /// success report is withheld.
        /// </summary>
        public int Process(IProgressor progressor)
        {
            int iReturn = 0;

            this.Initializer();
            this.Progressor = progressor;

            this.objApplicationContext.WriteLog("BookmarkDeleteProcessor : Bookmark Delete Started.");
            this.OnProgressStarted(this.TypeOfProcessor);

            if (this.Keys == null)
            {
                iReturn = -1;
            }
            else if (this.Keys.Count <= 0)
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
                        // Counts failed keys plus a cancellation; success is sent only when this
                        // stays 0.
                        int iFailuredCount = 0;
                        for (int i = 0; i < this.Keys.Count; i++)
                        {
                            // Checked before each key, so a Stop takes effect at the next key.
                            // Keys deleted before that stay deleted.
                            if (this.OnProgressCancelled())
                            {
                                iFailuredCount++;
                                iReturn = -7;
                                break;
                            }

                            // For 4 keys and i = 1: Current 2, Total 4, TotalSpace 4096,
                            // TotalProcessed 2048. The fraction sent is 0.25, because it counts
                            // only the keys before this one.
                            ProgressMsgArgs args = new ProgressMsgArgs();
                            args.Total = this.Keys.Count;
                            args.Current = i + 1;
                            args.TotalSpace = (UInt32)args.Total * 1024;
                            args.TotalProcessed = (UInt32)args.Current * 1024;
                            args.Obj = this.Keys[i];
                            // For 4 keys the values are 0, 0.25, 0.5 and 0.75; this loop never
                            // sends 1.0.
                            this.OnProgressUpdated(i * 1.0 / this.Keys.Count, args);

                            int iRes = this.objBookmarkManager.DeleteBookmark(strDeviceId, this.Keys[i]);
                            if (iRes != 0)
                            {
                                iFailuredCount++;
                                this.objApplicationContext.WriteLog("BookmarkDeleteProcessor : Delete Failed. Error Code : {0:D}", iRes);
                                // Passes the failing key as the object, which OnProgressFailured
                                // forwards as given. The final report below passes the processor
                                // type instead.
                                this.OnProgressFailured(iRes, this.Keys[i]);
                            }
                        }
                        if (iFailuredCount <= 0)
                        {
                            this.OnProgressSucceed(this.TypeOfProcessor);
                        }
                    }
                }
            }
            // Setup errors and cancellation are reported here once more, tagged with the processor
            // type.
            if (iReturn != 0)
            {
                this.objApplicationContext.WriteLog("BookmarkDeleteProcessor : Bookmark Delete Failed. Error Code : {0:D}", iReturn);
                this.OnProgressFailured(iReturn, this.TypeOfProcessor);
            }

            this.OnProgressCompleted(this.TypeOfProcessor);
            this.objApplicationContext.WriteLog("BookmarkDeleteProcessor : Bookmark Delete Ended.");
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
                this.Progressor.OnProgressFailured(iError, obj);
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
    }
}
