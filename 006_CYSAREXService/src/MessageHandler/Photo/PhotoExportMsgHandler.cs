/*
 * Reports photo-export progress and, after each exported file, applies a creation time taken from
 * a lookup supplied at construction. Begin and finish become start and completion on the
 * progressor. Exporting messages report the index and byte counts, and failed messages report the
 * index and file name. Success messages increment Succeed, apply the recorded time and report
 * success. A null lookup skips the time step.
 */
using System;
using System.Collections.Generic;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Message.Photo;
using CYSAREX.Service.Core;

namespace CYSAREX.Service.MessageHandler.Photo
{
    public class PhotoExportMsgHandler : IMessageHandler
        , IHandle<PhotoExportBeginMessage>
        , IHandle<PhotoExportFinishMessage>
        , IHandle<PhotoExportingMessage>
        , IHandle<PhotoExportSuccessMessage>
        , IHandle<PhotoExportFailedMessage>
    {
        /// <summary>
        /// Keyed by the file name carried on the success message. Each value holds the path to
        /// change and the time to put on it.
        /// </summary>
        private Dictionary<string, PhotoDateInfo> _dicPhotoDate;
        private IEventAggregator objEventAggregator;
        private IProgressor objProgressor;
        /// <summary>
        /// Counts success messages, whether or not the time update worked. It starts at the default
        /// 0.
        /// </summary>
        public int Succeed { get; private set; }

        public PhotoExportMsgHandler(IEventAggregator objEventAggregator, IProgressor objProgressor,
            Dictionary<string, PhotoDateInfo> dic)
        {
            this.objEventAggregator = objEventAggregator;
            this.objProgressor = objProgressor;
            _dicPhotoDate = dic;
        }

        public void Handle(PhotoExportBeginMessage message)
        {
            if (objProgressor != null)
            {
                objProgressor.OnProgressStarted(null);
            }
        }

        public void Handle(PhotoExportFinishMessage message)
        {
            if (objProgressor != null)
            {
                objProgressor.OnProgressCompleted(null);
            }
        }

        public void Handle(PhotoExportingMessage message)
        {
            if (objProgressor != null)
            {
                ProgressMsgArgs objArgs = new ProgressMsgArgs();
                objArgs.Current = message.CurrentIndex;
                // Byte figures pass straight through: TotalProcessed holds the size done so far
                // and TotalSpace the overall size, while the fraction argument stays 0.
                objArgs.TotalProcessed = message.CurrentSize;
                objArgs.TotalSpace = message.CurrentTotalSize;
                objProgressor.OnProgressUpdated(0, objArgs);
            }
        }

        public void Handle(PhotoExportFailedMessage message)
        {
            if (objProgressor != null)
            {
                ProgressMsgArgs objArgs = new ProgressMsgArgs();
                objArgs.Current = message.CurrentIndex;
                objArgs.Obj = message.FileName;
                // The failure code is always 0 here; the failed file's name travels in Obj.
                objProgressor.OnProgressFailured(0, objArgs);
            }
        }

        public void Handle(PhotoExportSuccessMessage message)
        {
            Succeed++;
            {
                var path = message.FileName;
                if (_dicPhotoDate != null)
                {
                    try
                    {
                        // Only files with a recorded entry get a new time; all other files are
                        // still reported as successes.
                        if (_dicPhotoDate.ContainsKey(path))
                        {
                            var info = _dicPhotoDate[path];
                            // Any exception from this lookup or the time update is caught and
                            // ignored, so the success report below still goes out.
                            info.Path.UpdateCreateTime(info.CreateTime);
                        }
                    }
                    catch
                    {
                    }
                }

                if (objProgressor != null)
                {
                    ProgressMsgArgs objArgs = new ProgressMsgArgs();
                    objArgs.Current = message.CurrentIndex;
                    objArgs.Obj = path;
                    objProgressor.OnProgressSucceed(objArgs);
                }
            }
        }

        public void Subscribe()
        {
            if (objEventAggregator != null)
            {
                objEventAggregator.Subscribe(this);
            }
        }

        public void Unsubscribe()
        {
            if (objEventAggregator != null)
            {
                objEventAggregator.Unsubscribe(this);
            }
        }
    }

    /// <summary>
    /// Pairs a path with the creation time that the export handler applies to it once that file's
    /// export succeeds.
    /// </summary>
    public class PhotoDateInfo
    {
        public string Path { get; set; }
        public DateTime CreateTime { get; set; }
    }
}
