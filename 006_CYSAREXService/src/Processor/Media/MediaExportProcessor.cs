/*
 * Copies a list of device media items to a local folder, one file per item, through the file
 * manager. It passes progress, failures, success and completion on to an outer progress listener.
 * Process checks its inputs and makes sure the target folder exists. For each item it then builds
 * a file name from the title and source extension and calls GetFile, while a FileExportMsgHandler
 * built with this processor is subscribed to the event aggregator. When OnProgressUpdated gets a
 * LoadFileProgressMessage, it adds the bytes in it to SpaceProcessed, the bytes of finished files,
 * and reports a percentage of TotalSpace. CurrentProcessed ties each update to the item being
 * exported, so updates only make sense while the loop runs.
 */
using System;
using System.Collections.Generic;
using System.IO;

using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Foundation.Data.Media;
using CYSAREX.Foundation.Message.Files;

using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.Device;
using CYSAREX.Service.MessageHandler.File;

namespace CYSAREX.Service.Processor.Media
{
    public class MediaExportProcessor : IProcessor, IProgressor
    {
        private ApplicationContext objApplicationContext;
        private IFileManager objFileManager;
        private IDeviceService objDeviceService;
        private IEventAggregator objEventAggregator;

        public MediaExportProcessor(ApplicationContext context, List<DeviceMediaItem> medias, MediaType type, string localPath)
        {
            objApplicationContext = context;

            objFileManager = context.GetFileManager();
            objDeviceService = context.GetDeviceService();
            objEventAggregator = context.GetEventAggregator();

            Medias = medias;
            Path = localPath;

            // Music and video ANY or ALL types choose their own exporter type; every other type
            // uses the generic media exporter.
            switch(type)
            {
                case MediaType.MUSIC_ANY:
                case MediaType.MUSIC_ALL:
                    TypeOfProcessor = ProcessorType.DeviceMusicExporter;
                    break;
                case MediaType.VIDEO_ANY:
                case MediaType.VIDEO_ALL:
                    TypeOfProcessor = ProcessorType.DeviceVideoExporter;
                    break;
                default:
                    TypeOfProcessor = ProcessorType.DeviceMediaExporter;
                    break;
            }

            Progressor = null;
            Interrupted = false;
            TotalSpace = 0;
            SpaceProcessed = 0;
            CurrentProcessed = 0;
            ValueProcessed = 0;
            ValueProportion = 0;
        }

        /// <summary>
        /// Clears the per-run counters before each Process call but keeps TotalSpace, so a cached
        /// weight carries over between runs.
        /// </summary>
        protected void Initializer()
        {
            Progressor = null;
            Interrupted = false;
            SpaceProcessed = 0;
            CurrentProcessed = 0;
            ValueProcessed = 0;
            ValueProportion = 0;
        }

        public ProcessorType TypeOfProcessor
        {
            get;
            set;
        }

        public IProgressor Progressor
        {
            get;
            set;
        }

        public bool Interrupted
        {
            get;
            set;
        }

        public List<DeviceMediaItem> Medias
        {
            get;
            set;
        }

        public String Path
        {
            get;
            set;
        }

        public UInt64 TotalSpace
        {
            get;
            set;
        }

        public UInt64 SpaceProcessed
        {
            get;
            set;
        }

        public int CurrentProcessed
        {
            get;
            set;
        }

        public double ValueProcessed
        {
            get;
            set;
        }

        public double ValueProportion
        {
            get;
            set;
        }


        public ProcessorType Type()
        {
            return TypeOfProcessor;
        }

        /// <summary>
        /// Caches the sum of item file sizes in TotalSpace on first use, so items of 100 and 300
        /// bytes give 400. A null or empty list returns 0 and leaves the cache unset.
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
                nWeight += (UInt64) objDeviceMedia.FileSize;
            }

            TotalSpace = nWeight;
            return nWeight;
        }

        /// <summary>
        /// Returns 0 on success. A failed check returns a negative code: -1 null list, -2 empty
        /// list, -3 empty path, -4 folder missing and not creatable, -5 no file manager, -6 no
        /// device service, -7 no active device, -8 empty device ID. Cancellation returns -9. Failed
        /// copies are reported one by one but leave the result at 0, and then no success report
        /// follows.
        /// </summary>
        public virtual int Process(IProgressor progressor)
        {
            int result = 0;

            Initializer();
            this.Progressor = progressor;

            objApplicationContext.WriteLog("MediaExportProcessor : Export {0} Started.", Enum.GetName(typeof(ProcessorType), TypeOfProcessor));
            OnStarted();

            if (Medias == null)
            {
                result = -1;
                goto PROC_END;
            }
                
            if (Medias.Count <= 0)
            {
                result = -2;
                goto PROC_END;
            }

            if (string.IsNullOrEmpty(Path))
            {
                result = -3;
                goto PROC_END;
            }

            // A creation error is only logged; the second existence check decides whether the run
            // stops with -4.
            if (!Directory.Exists(Path))
            {
                try
                {
                    Directory.CreateDirectory(Path);
                }
                catch(Exception e)
                {
                    objApplicationContext.WriteLog("Device Media Export Processor : Directory Create Failed. {0}", e.Message);
                }

                if(!Directory.Exists(Path))
                {
                    result = -4;
                    goto PROC_END;
                }
            }

            if (objFileManager == null)
            {
                result = -5;
                goto PROC_END;
            }

            if (objDeviceService == null)
            {
                result = -6;
                goto PROC_END;
            }

            IDeviceContext objDeviceContext = objDeviceService.ActiveDevice;
            if (objDeviceContext == null)
            {
                result = -7;
                goto PROC_END;
            }

            string strDeviceID = objDeviceService.GetDeviceID(objDeviceContext);
            if (string.IsNullOrEmpty(strDeviceID))
            {
                result = -8;
                goto PROC_END;
            }
            
            // Makes sure TotalSpace is set before it serves as the divisor for each item's share
            // and for the reported percentage.
            if (TotalSpace <= 0)
                Weight();

            int iFailureCount = 0;
            char[] invalidChars = System.IO.Path.GetInvalidFileNameChars();
            for (int i = 0; i < Medias.Count; ++i)
            {
                if (OnProgressCancelled())
                {
                    iFailureCount++;
                    result = -9;    
                    break;
                }

                // Raised before the copy starts, so during the copy CurrentProcessed - 1 is the
                // index of the item in flight.
                CurrentProcessed++;

                // This is the item's share of the total, so 100 of 400 bytes gives 0.25. The share
                // is added to ValueProcessed once the item is done.
                ValueProportion = (double)Medias[i].FileSize / TotalSpace;

                // The local name is the item's title plus the extension of its device path. Two
                // items with the same title and extension therefore map to the same destination
                // path.
                string sourceName = Medias[i].Title;
                sourceName += System.IO.Path.GetExtension(Medias[i].FilePath);

                foreach (char c in invalidChars)
                {   // 사용금지문자 치환
                    sourceName = sourceName.Replace(c, '_');
                }
                // A new handler is subscribed for each file and unsubscribed after the copy,
                // whether the copy succeeded, failed or threw.
                FileExportMsgHandler FileMsgHandler = new FileExportMsgHandler(objEventAggregator, this);
                FileMsgHandler.Subscribe();

                try
                {
                    string destPath = Extentions.Combined(Path, sourceName);
                    int iExportResult = objFileManager.GetFile(strDeviceID, Medias[i].FilePath, destPath, null );
                    if (iExportResult != 0)
                    {
                        ++iFailureCount;                        
                        objApplicationContext.WriteLog("MediaExportProcessor : Export Failed. Error Code : {0:D}", iExportResult);
                        OnProgressFailured(iExportResult, TypeOfProcessor);
                    }
                }
                catch (Exception e)
                {
                    // An exception counts as a failure and is reported with error code 0, and the
                    // loop then moves on to the next item.
                    ++iFailureCount;
                    objApplicationContext.WriteLog("MediaExportProcessor : Export Failed. Exception : {0}", e.Message);
                    OnProgressFailured(0, TypeOfProcessor);
                }
                FileMsgHandler.Unsubscribe();

                // The finished file's full size is added even when the copy failed, so later
                // percentages start from the end of this item.
                SpaceProcessed += (UInt64)Medias[i].FileSize;
                ValueProcessed += ValueProportion;
            }

            if (iFailureCount <= 0)
                OnProgressSucceed(TypeOfProcessor);

        // Failed checks land here, skipping the loop. Failure is reported for any nonzero result,
        // and OnCompleted is sent on every path.
        PROC_END:
            if (result != 0)
            {
                objApplicationContext.WriteLog("MediaExportProcessor : Export {0} Failed. Error Code : {1:D}", Enum.GetName(typeof(ProcessorType), TypeOfProcessor), result);
                OnProgressFailured(result, TypeOfProcessor);
            }

            OnCompleted();
            objApplicationContext.WriteLog("MediaExportProcessor : Export {0} Ended.", Enum.GetName(typeof(ProcessorType), TypeOfProcessor));
            return result;
        }

        public void Stop()
        {
            Interrupted = true;
        }

        protected void OnStarted()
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
        /// Rewrites the incoming args with this run's counts and the current item. For a
        /// LoadFileProgressMessage, TotalProcessed becomes the finished bytes plus the bytes
        /// reported for the current file. With files of 100 and 300 bytes and 150 bytes of the
        /// second done, that is 250, so 62.5 is sent, on a 0 to 100 scale.
        /// </summary>
        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            if (Progressor == null)
                return;

            args.Total = Medias.Count;
            args.Current = CurrentProcessed;
            args.TotalSpace = TotalSpace;
            if (args.Obj is LoadFileProgressMessage)
            {
                LoadFileProgressMessage fileProgressMessage = args.Obj as LoadFileProgressMessage;
                if (fileProgressMessage != null) args.TotalProcessed = SpaceProcessed + Convert.ToUInt64(((LoadFileProgressInfo) fileProgressMessage).UploadSize);
            }
            // Replaces the message object with the item in flight, which requires CurrentProcessed
            // to be at least 1.
            args.Obj = Medias[CurrentProcessed - 1];

            dblProgress *= ValueProportion;
            Progressor.OnProgressUpdated(Convert.ToDouble(args.TotalProcessed) / Convert.ToDouble(TotalSpace) * 100, args);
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
        /// Stop's flag comes first; otherwise the outer progressor decides.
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
