/*
 * Deletes a list of device media items one at a time through the device media manager. It reports
 * start, per-item progress, failures, success and completion to an outer progress listener. The
 * constructor fixes the processor type from the media type, and Process maps that type back to the
 * media-type code it sends with each removal. Weight sums the item file sizes once and caches the
 * total in TotalSpace, which Process then uses as the divisor of each progress fraction. Stop only
 * sets a flag that Process checks before each item, so an item already being removed finishes
 * first.
 */
using System;
using System.Collections.Generic;

using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Foundation.Data.Media;

using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.Device;

namespace CYSAREX.Service.Processor.Media
{
    public class MediaDeleteProcessor : IProcessor, IProgressor
    {
        private ApplicationContext objApplicationContext;

        private IDeviceMediaManager objMediaManager;
        private IDeviceService objDeviceService;

        public MediaDeleteProcessor(ApplicationContext objApplicationContext, List<DeviceMediaItem> medias, MediaType type)
        {
            this.objApplicationContext = objApplicationContext;

            objMediaManager = objApplicationContext.GetDeviceMediaManager();
            objDeviceService = objApplicationContext.GetDeviceService();

            Medias = medias;
            // The ANY and ALL variants of music select the music deleter, and those of video
            // select the video deleter. Any other media type falls to the generic media deleter.
            switch (type)
            {
                case MediaType.MUSIC_ANY:
                case MediaType.MUSIC_ALL:
                    TypeOfProcessor = ProcessorType.DeviceMsuicDeleter;
                    break;
                case MediaType.VIDEO_ANY:
                case MediaType.VIDEO_ALL:
                    TypeOfProcessor = ProcessorType.DeviceVideoDeleter;
                    break;
                default:
                    TypeOfProcessor = ProcessorType.DeviceMediaDeleter;
                    break;
            }

            Progressor = null;
            Interrupted = false;
            TotalSpace = 0;
        }

        /// <summary>
        /// Resets per-run state at the start of each Process call. TotalSpace is left as it is, so
        /// a weight computed earlier is reused.
        /// </summary>
        private void Initializer()
        {
            Progressor = null;
            Interrupted = false;
        }

        private ProcessorType TypeOfProcessor
        {
            get;
            set;
        }

        private IProgressor Progressor
        {
            get;
            set;
        }

        private bool Interrupted
        {
            get;
            set;
        }

        private List<DeviceMediaItem> Medias
        {
            get;
            set;
        }

        private UInt64 TotalSpace
        {
            get;
            set;
        }

        public ProcessorType Type()
        {
            return TypeOfProcessor;
        }

        /// <summary>
        /// Returns the cached total once it is nonzero; otherwise sums FileSize over every item and
        /// caches it, so sizes of 200 and 600 bytes give 800. A null or empty list returns 0
        /// without caching, so the sum is tried again on the next call.
        /// </summary>
        public UInt64 Weight()
        {
            if (TotalSpace > 0)
                return TotalSpace;

            if (Medias == null || Medias.Count <= 0)
                return 0;

            UInt64 nWeight = 0;
            foreach (DeviceMediaItem objDeviceMedia in Medias)
            {
                nWeight += (UInt64)objDeviceMedia.FileSize;
            }

            TotalSpace = nWeight;
            return nWeight;
        }

        /// <summary>
        /// Returns 0 on success, or a negative code when a check fails before the loop: -1 null
        /// list, -2 empty list, -3 no media manager, -4 no active device, -5 empty device ID.
        /// Returns -7 when cancelled. Failed removals are reported one by one but leave the result
        /// at 0, and in that case neither a success report nor an overall failure is sent.
        /// </summary>
        public int Process(IProgressor progressor)
        {
            int iResult = 0;

            Initializer();
            Progressor = progressor;

            objApplicationContext.WriteLog("MediaDeleteProcessor : Delete {0} Started.", Enum.GetName(typeof(ProcessorType), TypeOfProcessor));
            OnStarted();

            if (Medias == null)
            {
                iResult = -1;
                goto PROC_END;
            }

            if (Medias.Count <= 0)
            {
                iResult = -2;
                goto PROC_END;
            }

            if (objMediaManager == null)
            {
                iResult = -3;
                goto PROC_END;
            }

            IDeviceContext objPhoneContext = objDeviceService.ActiveDevice;
            if (objPhoneContext == null)
            {
                iResult = -4;
                goto PROC_END;
            }

            string strPhoneID = objDeviceService.GetDeviceID(objPhoneContext);
            if (string.IsNullOrEmpty(strPhoneID))
            {
                iResult = -5;
                goto PROC_END;
            }
            
            // Computes the weight here if it was not asked for earlier, so the progress fractions
            // below have a total to divide by.
            if (TotalSpace <= 0)
                Weight();

            UInt64 nProcessedSize = 0;
            // The generic deleter sends music and video together; the music and video deleters
            // narrow the code to their ANY value.
            int iTypeMedia = (int)(MediaType.MUSIC_ALL | MediaType.VIDEO_ALL);
            switch (TypeOfProcessor)
            {
                case ProcessorType.DeviceMsuicDeleter:
                    iTypeMedia = (int)MediaType.MUSIC_ANY;
                    break;
                case ProcessorType.DeviceVideoDeleter:
                    iTypeMedia = (int)MediaType.VIDEO_ANY;
                    break;
            }

            int iFailureCount = 0;
            for (int i = 0; i < Medias.Count; ++i)
            {
                // Cancellation is checked before each item, so items already removed stay removed.
                // The -7 code is reported once more at PROC_END.
                if (OnProgressCancelled())
                {
                    iFailureCount++;
                    iResult = -7;   //  canceled
                    break;
                }

                // The running size includes the current item before it is removed. With items of
                // 200 and 600 bytes, the first update reports 0.25 and the second 1.0, each sent
                // ahead of its removal.
                nProcessedSize += (UInt64)Medias[i].FileSize;

                ProgressMsgArgs args = new ProgressMsgArgs();
                args.Total = Medias.Count;
                args.Current = i + 1;
                args.TotalSpace = TotalSpace;
                args.TotalProcessed = nProcessedSize;
                args.Obj = Medias[i];
                OnProgressUpdated((double)args.TotalProcessed / args.TotalSpace, args);

                // Each item is removed in its own call with a one-ID list, so one failure does not
                // stop the remaining items.
                List<Int64> mediaIDs = new List<Int64>();
                mediaIDs.Add(Medias[i].Id);
                int iResult2 = objMediaManager.RemoveMediaItem(strPhoneID, iTypeMedia, mediaIDs);
                if (iResult2 != 0)
                {
                    ++iFailureCount;
                    objApplicationContext.WriteLog("MediaDeleteProcessor : Delete Failed. Error Code : {0:D}", iResult2);
                    OnProgressFailured(iResult2, TypeOfProcessor);
                    continue;
                }
            }

            // Success is sent only when every item was removed; a cancelled run counts as a
            // failure here.
            if (iFailureCount <= 0)
                OnProgressSucceed(TypeOfProcessor);

        // Failed checks jump here, skipping the loop and the success report. OnCompleted is sent
        // on every path.
        PROC_END:
            if (iResult != 0)
            {
                objApplicationContext.WriteLog("MediaDeleteProcessor : Delete {0} Failed. Error Code : {1:D}", Enum.GetName(typeof(ProcessorType), TypeOfProcessor), iResult);
                OnProgressFailured(iResult, TypeOfProcessor);
            }

            OnCompleted();
            objApplicationContext.WriteLog("MediaDeleteProcessor : Delete {0} Ended.", Enum.GetName(typeof(ProcessorType), TypeOfProcessor));
            return iResult;
        }

        public void Stop()
        {
            Interrupted = true;
        }


        private void OnStarted()
        {
            if (Progressor != null)
                Progressor.OnProgressStarted(TypeOfProcessor);
        }

        private void OnCompleted()
        {
            if (Progressor != null)
                Progressor.OnProgressCompleted(TypeOfProcessor);
        }

        public void OnProgressStarted(object obj)
        {
        }

        public void OnProgressCompleted(object obj)
        {
        }

        /// <summary>
        /// Passes the fraction on unchanged, so this processor reports progress on a 0 to 1 scale.
        /// </summary>
        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            if (Progressor != null)
                Progressor.OnProgressUpdated(dblProgress, args);
        }

        public void OnProgressSucceed(object obj)
        {
            if (Progressor != null)
                Progressor.OnProgressSucceed(TypeOfProcessor);
        }

        public void OnProgressFailured(int iError, object obj)
        {
            if (Progressor != null)
                Progressor.OnProgressFailured(iError, TypeOfProcessor);
        }

        /// <summary>
        /// The local Stop flag is checked first, and the outer progressor is asked only if Stop has
        /// not been called.
        /// </summary>
        public bool OnProgressCancelled()
        {
            bool bCancelled = Interrupted;
            if (!bCancelled && Progressor != null)
                bCancelled = Progressor.OnProgressCancelled();
            return bCancelled;
        }
    }
}
