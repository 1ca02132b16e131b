/*
 * Restores podcast items onto the active device in two batches, audio podcasts first and then
 * video podcasts, through the device media manager. An item with a title is imported from a
 * temporary copy named after that title, and only copies made during the run are deleted at the
 * end. Progress callbacks are forwarded to the IProgressor given to Process. OnProgressUpdated
 * also publishes a RestoreProgressSnapshot once ConfigureRestoreProgress has set both ids and a
 * listener is subscribed. Stop sets the interrupt flag read by OnProgressCancelled and cancels the
 * media manager's current operation.
 */
using System;
using System.Collections.Generic;
using CYSAREX.Common.Helper;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data;
using CYSAREX.Foundation.Data.Media;
using CYSAREX.Foundation.Enums;
using CYSAREX.Foundation.Helper;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.Device;
using CYSAREX.Service.Helpers;
using CYSAREX.Service.MessageHandler.Media;
using CYSAREX.Service.Processor.Restore.Progress;

namespace CYSAREX.Service.Processor.Restore
{
    public class PodcastRestoreProcessor : IProcessor, IProgressor, IRestoreProgressSource, IRestoreProgressContextSource
    {
        /// <summary>
        /// TotalCount counts every item in the list, including items whose MediaType is neither
        /// Podcast nor PodcastVideo; Process skips those, so they never add to PodcastProcessed.
        /// </summary>
        public PodcastRestoreProcessor(ApplicationContext applicationContext, List<DeviceMediaItem> podcast)
        {
            _applicationContext = applicationContext;
            _podcasts = podcast;
            if (_podcasts != null)
            {
                TotalCount = _podcasts.Count;
            }
            // The media manager, device service and event aggregator are fetched once here;
            // Process checks the first two for null rather than fetching again.
            _mediaManager = applicationContext.GetDeviceMediaManager();

            _deviceService = applicationContext.GetDeviceService();
            _eventAggregator = _applicationContext.GetEventAggregator();
        }

        public int PodcastProcessed { get; private set; }

        public long ProcessedSize { get; private set; }

        public int SucceedCount { get; private set; }

        public int TotalCount { get; private set; }

        /// <summary>
        /// Reports cancelled if Stop has run; the outer progressor is asked only when Stop has not
        /// been called.
        /// </summary>
        public bool OnProgressCancelled()
        {
            var isCancely = _interrupted;
            if (!isCancely && _progressor != null)
            {
                isCancely = _progressor.OnProgressCancelled();
            }
            return isCancely;
        }

        public void OnProgressCompleted(object obj)
        {
            _progressor?.OnProgressCompleted(obj);
        }

        public void OnProgressFailured(int iError, object obj)
        {
            _progressor?.OnProgressFailured(iError, obj);
        }

        public void OnProgressFailuring(int iError, ref object obj)
        {
            _progressor?.OnProgressFailuring(iError, ref obj);
        }

        public void OnProgressStarted(object obj)
        {
            _progressor?.OnProgressStarted(obj);
        }

        public void OnProgressSucceed(object obj)
        {

            _progressor?.OnProgressSucceed(obj);
        }

        /// <summary>
        /// The snapshot is published before the call is forwarded, and any exception a snapshot
        /// listener throws is swallowed inside PublishRestoreProgress.
        /// </summary>
        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            PublishRestoreProgress(args);
            _progressor?.OnProgressUpdated(dblProgress, args);
        }

        /// <summary>
        /// OnProgressStarted fires before the checks, so the early returns -1, -2, -3 and -5 follow
        /// a start notification with no failure or success callback. 0 means every processed item
        /// succeeded; -6 means at least one batch failed.
        /// </summary>
        public int Process(IProgressor progressor)
        {
            _progressor = progressor;
            OnProgressStarted(this);
            if (_deviceService == null)
            {
                return -1;
            }

            if (_deviceService.ActiveDevice == null)
            {
                return -2;
            }
            var currentDeviceID = _deviceService.GetDeviceID(_deviceService.ActiveDevice);
            if (string.IsNullOrEmpty(currentDeviceID))
            {
                return -3;
            }
            // A null list yields empty lists so the log line below can still read their counts.
            var audioPodcasts = _podcasts == null ? new List<DeviceMediaItem>() : _podcasts.FindAll(p => p.MediaType == DeviceMediaType.Podcast);
            var videoPodcasts = _podcasts == null ? new List<DeviceMediaItem>() : _podcasts.FindAll(p => p.MediaType == DeviceMediaType.PodcastVideo);

            LoggerHelper.Info("PodcastRestoreProcessor Start DeviceId={0} TotalCount={1} AudioPodcastCount={2} VideoPodcastCount={3}", currentDeviceID, TotalCount, audioPodcasts.Count, videoPodcasts.Count);
            // With a null or empty list nothing is imported; both counters stay 0, so the check at
            // the end returns 0 and raises success.
            if (_podcasts != null && _podcasts.Count > 0)
            {
                if (_mediaManager == null)
                {
                    return -5;
                }

                // Holds the copies made in this run, compared case-insensitively; both batches
                // share it, and it is the only list deleted at the end.
                var renamedPodcastList = new List<string>();

                var AudioPodcastFilePath = new string[audioPodcasts.Count];
                for (int i = 0; i < audioPodcasts.Count; i++)
                {
                    // Counted before the import, so PodcastProcessed is the number of items
                    // attempted, not the number that succeeded.
                    PodcastProcessed++;
                    var filepath = audioPodcasts[i].FilePath;
                    if (!string.IsNullOrWhiteSpace(audioPodcasts[i].Title))
                    {
                        // The copy takes the item's title as its file name, so the device sees the
                        // title as the file name.
                        filepath = FileHelper.ChangeFileName(audioPodcasts[i].FilePath, audioPodcasts[i].Title);
                        // A copy already made for an earlier item is not reused; the item's own
                        // file is imported instead. Any other existing file with the target name
                        // is reused as it is and is not put on the delete list, so a file this
                        // processor did not create is never removed.
                        if (renamedPodcastList.Exists(p => string.Equals(p, filepath, StringComparison.OrdinalIgnoreCase)))
                        {
                            filepath = audioPodcasts[i].FilePath;
                        }
                        else if (!System.IO.File.Exists(filepath))
                        {
                            System.IO.File.Copy(audioPodcasts[i].FilePath, filepath, true);
                            renamedPodcastList.Add(filepath);
                        }
                    }
                    AudioPodcastFilePath[i] = filepath;
                }

                LoggerHelper.Info("PodcastRestoreProcessor AudioPodcastImportStart DeviceId={0} InputCount={1} Ids={2} Titles={3} Paths={4}", currentDeviceID, AudioPodcastFilePath.Length, string.Join("|", audioPodcasts.ConvertAll(item => item.Id.ToString()).ToArray()), string.Join("|", audioPodcasts.ConvertAll(item => item.Title ?? string.Empty).ToArray()), string.Join("|", AudioPodcastFilePath));
                // Created just before the audio import and unsubscribed right after it, so import
                // messages reach this processor only during the audio batch; the video import
                // below runs without a handler.
                var importHandler = new MediaImportMsgHandler(_eventAggregator, this);
                // One call imports the whole audio batch, even an empty one, and its single return
                // code decides the whole batch: with 3 audio items, 0 adds 3 to SucceedCount and
                // any other value adds none.
                var ret = _mediaManager.AddMediaItem(currentDeviceID, (int)DeviceMediaType.Podcast, 0, AudioPodcastFilePath);
                importHandler.Unsubscribe();
                if (ret != 0)
                {
                    // A failed audio batch is reported, but processing goes on to the video batch.
                    OnProgressFailured(ret, this);
                }
                else
                {
                    SucceedCount += audioPodcasts.Count;
                }

                LoggerHelper.Info("PodcastRestoreProcessor AudioPodcastImportEnd DeviceId={0} InputCount={1} ReturnCode={2} SucceedCount={3}", currentDeviceID, AudioPodcastFilePath.Length, ret, SucceedCount);

                // Same renaming as the audio loop; because renamedPodcastList is shared, a video
                // whose target name matches a copy made for an audio item is imported from its own
                // path.
                var VideoPodcastFilePath = new string[videoPodcasts.Count];
                for (int i = 0; i < videoPodcasts.Count; i++)
                {
                    PodcastProcessed++;
                    var filepath = videoPodcasts[i].FilePath;
                    if (!string.IsNullOrWhiteSpace(videoPodcasts[i].Title))
                    {
                        filepath = FileHelper.ChangeFileName(videoPodcasts[i].FilePath, videoPodcasts[i].Title);
                        if (renamedPodcastList.Exists(p => string.Equals(p, filepath, StringComparison.OrdinalIgnoreCase)))
                        {
                            filepath = videoPodcasts[i].FilePath;
                        }
                        else if (!System.IO.File.Exists(filepath))
                        {
                            System.IO.File.Copy(videoPodcasts[i].FilePath, filepath, true);
                            renamedPodcastList.Add(filepath);
                        }
                    }

                    VideoPodcastFilePath[i] = filepath;
                }

                LoggerHelper.Info("PodcastRestoreProcessor VideoPodcastImportStart DeviceId={0} InputCount={1} Ids={2} Titles={3} Paths={4}", currentDeviceID, VideoPodcastFilePath.Length, string.Join("|", videoPodcasts.ConvertAll(item => item.Id.ToString()).ToArray()), string.Join("|", videoPodcasts.ConvertAll(item => item.Title ?? string.Empty).ToArray()), string.Join("|", VideoPodcastFilePath));

                ret = _mediaManager.AddMediaItem(currentDeviceID, (int)DeviceMediaType.PodcastVideo, 0, VideoPodcastFilePath);
                // This is the only progress update in Process and comes after both imports. With 2
                // audio and 3 video items out of 5, it reports 5 / 5 = 1.0. TotalCount is above 0
                // here because the list is non-empty.
                OnProgressUpdated(Convert.ToDouble(PodcastProcessed) / Convert.ToDouble(TotalCount), new ProgressMsgArgs { Obj = this });
                if (ret != 0)
                {
                    OnProgressFailured(ret, this);
                }
                else
                {
                    SucceedCount += videoPodcasts.Count;
                }

                LoggerHelper.Info("PodcastRestoreProcessor VideoPodcastImportEnd DeviceId={0} InputCount={1} ReturnCode={2} SucceedCount={3}", currentDeviceID, VideoPodcastFilePath.Length, ret, SucceedCount);

                // Runs only after both imports, so every copy still exists while the media manager
                // reads it.
                foreach (var path in renamedPodcastList)
                {
                    DiskHelper.DeleteFile(path);
                }
            }

            // Example: 2 audio items succeed and the 3-item video batch fails, so SucceedCount 2
            // is less than PodcastProcessed 5 and Process returns -6 without raising success.
            if (SucceedCount == PodcastProcessed)
            {
                OnProgressSucceed(this);
                return 0;
            }
            return -6;
        }

        /// <summary>
        /// The flag set here is what OnProgressCancelled reports; the media manager is cancelled
        /// only if one was obtained at construction.
        /// </summary>
        public void Stop()
        {
            _interrupted = true;
            if (_mediaManager != null)
            {
                _mediaManager.CancelOperation();
            }
        }

        public ProcessorType Type()
        {
            return ProcessorType.LocalPodcastRestorer;
        }

        /// <summary>
        /// Sums FileSize over every item in the list, including items Process skips; a null list
        /// weighs 0.
        /// </summary>
        public UInt64 Weight()
        {
            UInt64 TotalWeight = 0;
            if (_podcasts != null)
            {
                foreach (var aPodcast in _podcasts)
                {
                    TotalWeight += (UInt64)(aPodcast.FileSize);
                }
            }
            return TotalWeight;
        }

        private ApplicationContext _applicationContext;
        private readonly List<DeviceMediaItem> _podcasts;

        private IDeviceMediaManager _mediaManager;
        private IProgressor _progressor;
        private bool _interrupted;
        private IDeviceService _deviceService;
        private IEventAggregator _eventAggregator;

        /// <summary>
        /// Set only by ConfigureRestoreProgress; no snapshot is published while this id or the
        /// stage id is null or empty.
        /// </summary>
        private string RestoreProgressOperationId
        {
            get;
            set;
        }

        private string RestoreProgressStageId
        {
            get;
            set;
        }

        public event Action<RestoreProgressSnapshot> RestoreProgressUpdated;

        public void ConfigureRestoreProgress(string operationId, string stageId)
        {
            RestoreProgressOperationId = operationId;
            RestoreProgressStageId = stageId;
        }

        /// <summary>
        /// Publishes nothing without a listener, without both ids, or when TotalCount is 0, which
        /// also keeps the division below from dividing by 0. RawValue is PodcastProcessed /
        /// TotalCount, so 5 of 5 gives 1.0 with IsStepCompleted true.
        /// </summary>
        private void PublishRestoreProgress(ProgressMsgArgs args)
        {
            if (RestoreProgressUpdated == null
                || string.IsNullOrEmpty(RestoreProgressOperationId)
                || string.IsNullOrEmpty(RestoreProgressStageId)
                || TotalCount <= 0)
            {
                return;
            }

            try
            {
                RestoreProgressUpdated(new RestoreProgressSnapshot(
                    RestoreProgressOperationId,
                    RestoreProgressStageId,
                    Type(),
                    RestoreProgressStep.Import,
                    RestoreProgressMode.Real,
                    RestoreProgressRawUnit.Count,
                    (double)PodcastProcessed / TotalCount,
                    PodcastProcessed,
                    TotalCount,
                    (ulong)Math.Max(0, ProcessedSize),
                    0,
                    PodcastProcessed >= TotalCount,
                    null));
            }
            catch
            {
                // Visual progress must not interrupt restore.
            }
        }
    }

    /// <summary>
    /// Plain holder for one settable object array; it has no behavior of its own.
    /// </summary>
    public class SMS_JsonFileContent
    {
        public System.Object[] SMS_content
        {
            get; set;
        }
    }
}
