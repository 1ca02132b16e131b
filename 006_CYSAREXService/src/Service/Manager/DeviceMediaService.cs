/*
 * Connects device media operations to UI listeners by forwarding each event-aggregator message it
 * handles to a matching public event. The constructor subscribes this instance to the aggregator
 * and takes the file and device media managers from the application context. Query item messages
 * are forwarded only when their QueryType equals the media type recorded by the last QueryMedia
 * call. GetFiles copies one or more device files into a local folder. During a multi-file copy,
 * shared counters let the progress handler turn per-file progress into progress for the whole
 * batch, and each success message adds its size to those counters. AddMedias keeps the items being
 * imported so that success messages can write the device-assigned IDs back onto them.
 */
using System;
using System.IO;
using CYSAREX.Common.Helper;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Media;
using CYSAREX.Foundation.Diagnostics;
using CYSAREX.Foundation.Message.Files;
using CYSAREX.Foundation.Message.Media;
using System.Collections.Generic;
using System.Linq;

namespace CYSAREX.Service.Service.Manager
{
    public class DeviceMediaService : IDeviceMediaService,
        IHandle<QueryDeviceItemStartedMessage>,
        IHandle<QueryDeviceItemNextMessage>,
        IHandle<QueryDeviceItemCompletedMessage>,
        IHandle<QueryDeviceItemFailureMessage>,
        IHandle<AddDeviceItemStartedMessage>,
        IHandle<AddDeviceItemSuccessMessage>,
        IHandle<AddDeviceItemFailureMessage>,
        IHandle<AddDeviceItemCompletedMessage>,
        IHandle<AddDeviceMediaItemProgressMessage>,
        IHandle<QueryDevicePlaylistStartedMessage>,
        IHandle<QueryDevicePlaylistNextMessage>,
        IHandle<QueryDevicePlaylistCompletedMessage>,
        IHandle<QueryDevicePlaylistFailureMessage>,
        IHandle<LoadFileFailedMessage>,
        IHandle<LoadFileProgressMessage>,
        IHandle<LoadFileStartMessage>,
        IHandle<LoadFileSuccessMessage>,
        IDisposable
    {
        private ApplicationContext appContext;
        private IFileManager fileManager;
        private IDeviceMediaManager deviceMediaManager;

        /// <summary>
        /// True only while GetFiles is looping over more than one file. The LoadFileProgressMessage
        /// handler checks it to decide whether to rewrite progress as batch totals.
        /// </summary>
        private bool isMultipleFile;
        /// <summary>
        /// Set to files.Length at the start of a batch and reset to 0 on each GetFiles call.
        /// </summary>
        private long multipleFileCount;
        /// <summary>
        /// Sum of FileSize over the batch; it is the denominator of the batch percentage.
        /// </summary>
        private long multipleFileSize;
        /// <summary>
        /// 1-based position of the file being copied, reported as the progress message's Number.
        /// </summary>
        private int currentFileIndex;
        /// <summary>
        /// Bytes of files whose LoadFileSuccessMessage has already arrived; added to the current
        /// file's uploaded size to give batch progress.
        /// </summary>
        private long processedFileSize;
        /// <summary>
        /// Set by StopGetFile and checked before each batch iteration, so the remaining files are
        /// skipped.
        /// </summary>
        private bool isMultipleFileStop;

        /// <summary>
        /// 本次导入的媒体文件
        /// </summary>
        private DeviceMediaItem[] filesToImport;

        public event QueryDeviceItemStartEventHandler QueryDeviceMediaItemStartEvent;
        public event QueryDeviceItemNextEventHandler QueryDeviceMediaItemNextEvent;
        public event QueryDeviceItemCompleteEventHandler QueryDeviceMediaItemCompleteEvent;
        public event QueryDeviceItemFailureEventHandler QueryDeviceMediaItemFailureEvent;
        public event AddDeviceItemStartEventHandler AddDeviceMediaItemStartEvent;
        public event AddDeviceItemSuccessEventHandler AddDeviceMediaItemSuccessEvent;
        public event AddDeviceItemFailureEventHandler AddDeviceMediaItemFailureEvent;
        public event AddDeviceItemCompleteEventHandler AddDeviceMediaItemCompleteEvent;
        public event AddDeviceMediaItemProgressEventHandler AddDeviceMediaItemProgressEvent;
        public event QueryDevicePlaylistStartEventHandler QueryDeviceMediaPlaylistStartEvent;
        public event QueryDevicePlaylistNextEventHandler QueryDeviceMediaPlaylistNextEvent;
        public event QueryDevicePlaylistCompleteEventHandler QueryDeviceMediaPlaylistCompleteEvent;
        public event QueryDevicePlaylistFailureEventHandler QueryDeviceMediaPlaylistFailureEvent;
        public event LoadFileEndEventHandler LoadDeviceMediaFileEndEvent;
        public event LoadFileFailedEventHandler LoadDeviceMediaFileFailedEvent;
        public event LoadFileProgressEventHandler LoadDeviceMediaFileProgressEvent;
        public event LoadFileStartEventHandler LoadDeviceMediaFileStartEvent;
        public event LoadFileSuccessEventHandler LoadDeviceMediaFileSuccessEvent;

        /// <summary>
        /// Set by QueryMedia and used to filter query item messages. Before the first query it
        /// holds the enum's default value.
        /// </summary>
        public MediaType _MediaType { get; private set; }

        /// <summary>
        /// 默认构造方法
        /// 将this订阅到应用程序的事件聚合器
        /// </summary>
        public DeviceMediaService()
        {
            multipleFileCount = 0;
            multipleFileSize = 0;
            currentFileIndex = 0;
            processedFileSize = 0;
            // When no context is resolved, nothing is subscribed and both managers stay null.
            // QueryMedia, QueryPlaylist and StopGetFile check for this case.
            appContext = IoC.Get<ApplicationContext>();
            if (appContext != null)
            {
                // Without this subscription none of the Handle methods receive messages; Dispose
                // reverses it.
                appContext.GetEventAggregator().Subscribe(this);
                fileManager = appContext.GetFileManager();
                deviceMediaManager = appContext.GetDeviceMediaManager();
            }
        }

        /// <summary>
        /// Keeps the array so the AddDeviceItemSuccessMessage handler can find items by FilePath
        /// and set their Id. Only the file paths are sent, with the media type cast to int, and the
        /// manager's return code is passed back unchanged.
        /// </summary>
        public int AddMedias(string deviceId, MediaType mediaType, DeviceMediaItem[] files)
        {
            filesToImport = files;
            IEnumerable<string> source = files.Select(p => p.FilePath);

            return deviceMediaManager.AddMediaItem(deviceId, (int)mediaType, (long)0, source.ToArray());
        }
        /// <summary>
        /// Unsubscribes so the aggregator stops delivering messages to this instance and stops
        /// raising its events.
        /// </summary>
        public void Dispose()
        {
            if (appContext != null)
            {
                appContext.GetEventAggregator().Unsubscribe(this);
            }
        }

        /// <summary>
        /// Builds Title plus extension, replaces illegal characters, then asks GenerateLoadFileName
        /// for a path not already on disk. For example, Title "a/b" with FileExtend "mp3" becomes
        /// "a_b.mp3", or "a_b (1).mp3" if that file exists. outFilePath is set before the download,
        /// so it is filled even when fileManager.GetFile returns a failure code.
        /// </summary>
        public int GetFile(string deviceId, DeviceMediaItem file, string saveFolder, out string outFilePath)
        {
            string fileName = file.Title;
            string fileExtend = file.FileExtend;
            // A dot is added only when the extension is non-empty and has no dot anywhere. "mp3"
            // becomes ".mp3", while ".mp3" and an empty extension are left as they are.
            if (!(string.IsNullOrEmpty(fileExtend) || fileExtend.Contains(".")))
            {
                fileExtend = string.Format(".{0}", fileExtend);
            }
            fileName = file.Title + fileExtend;
            // Both file-name and path invalid characters are replaced, so separators in a title
            // become "_" instead of creating subfolders.
            string invalidChars = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
            for (int i = 0; i < invalidChars.Length; i++)
            {
                char c = invalidChars[i];
                fileName = fileName.Replace(c.ToString(), "_");
            }
            // Index 0 means the plain name is tried first.
            outFilePath = GenerateLoadFileName(Path.Combine(saveFolder, fileName), 0);
            return fileManager.GetFile(deviceId, file.FilePath, outFilePath, null);
        }

        /// <summary>
        /// Uses the same naming as GetFile but takes saveFolder plus name directly, with no check
        /// for an existing file. A clash is left to fileManager.GetFile.
        /// </summary>
        public int GetFileNotModify(string deviceId, DeviceMediaItem file, string saveFolder, out string outFilePath)
        {
            string fileName = file.Title;
            string fileExtend = file.FileExtend;
            if (!(string.IsNullOrEmpty(fileExtend) || fileExtend.Contains(".")))
            {
                fileExtend = string.Format(".{0}", fileExtend);
            }
            fileName = file.Title + fileExtend;
            string invalidChars = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
            for (int i = 0; i < invalidChars.Length; i++)
            {
                char c = invalidChars[i];
                fileName = fileName.Replace(c.ToString(), "_");
            }
            outFilePath = Path.Combine(saveFolder, fileName);
            return fileManager.GetFile(deviceId, file.FilePath, outFilePath, null);
        }

        /// <summary>
        /// Resets the batch counters, then takes the batch path for more than one file or the
        /// single path for one. An empty array returns an empty dictionary and raises no end event.
        /// </summary>
        public void GetFiles(string deviceId, DeviceMediaItem[] files, string saveFolder, bool isModify, out Dictionary<string, DeviceMediaItem> outFileDic)
        {
            multipleFileCount = 0;
            multipleFileSize = 0;
            currentFileIndex = 0;
            processedFileSize = 0;
            outFileDic = new Dictionary<string, DeviceMediaItem>();
            if (files.Length > 1)
            {
                isMultipleFile = true;
                isMultipleFileStop = false;
                multipleFileCount = files.Length;
                for (int j = 0; j < files.Length; j++)
                {
                    // Example: sizes 10, 20 and 30 give a total of 60.
                    multipleFileSize += files[j].FileSize;
                }
                // If StopGetFile sets the stop flag, the loop ends early, but the end event below
                // is still raised.
                for (int i = 0; i < files.Length && !isMultipleFileStop; i++)
                {
                    currentFileIndex = i + 1;
                    string localFilePath = string.Empty;
                    if (isModify)
                    {
                        // The return code is ignored, so each attempted file is added to the
                        // dictionary whatever the outcome.
                        GetFile(deviceId, files[i], saveFolder, out localFilePath);
                    }
                    else
                    {
                        GetFileNotModify(deviceId, files[i], saveFolder, out localFilePath);
                    }
                    // Two items can map to the same local path, most likely without modification.
                    // The first item for that path is kept.
                    if (!outFileDic.ContainsKey(localFilePath))
                    {
                        outFileDic.Add(localFilePath, files[i]);
                    }
                }
                // Cleared before the end event so later progress messages are forwarded without
                // scaling.
                isMultipleFile = false;
                if (LoadDeviceMediaFileEndEvent != null)
                {
                    LoadDeviceMediaFileEndEvent(this, null);
                }
            }
            else if (files.Length == 1)
            {
                // A single file's progress messages are forwarded as they arrive, without batch
                // scaling.
                isMultipleFile = false;
                string localFilePath = string.Empty;
                if (isModify)
                {
                    GetFile(deviceId, files[0], saveFolder, out localFilePath);
                }
                else
                {
                    GetFileNotModify(deviceId, files[0], saveFolder, out localFilePath);
                }
                outFileDic.Add(localFilePath, files[0]);
                if (LoadDeviceMediaFileEndEvent != null)
                {
                    LoadDeviceMediaFileEndEvent(this, null);
                }
            }
        }
        /// <summary>
        /// 供事件聚合器回调，将事件抛出
        /// </summary>
        /// <param name="message"></param>
        public void Handle(QueryDeviceItemStartedMessage message)
        {
            // Drops query messages for any media type other than the one last passed to
            // QueryMedia.
            if (message.QueryType == _MediaType && QueryDeviceMediaItemStartEvent != null)
            {
                QueryDeviceMediaItemStartEvent(this, message);
            }
        }
        /// <summary>
        /// 供事件聚合器回调，将事件抛出
        /// </summary>
        /// <param name="message"></param>
        public void Handle(QueryDeviceItemNextMessage message)
        {
            if (message.QueryType == _MediaType && QueryDeviceMediaItemNextEvent != null)
            {
                QueryDeviceMediaItemNextEvent(this, message);
            }
        }
        /// <summary>
        /// 供事件聚合器回调，将事件抛出
        /// </summary>
        /// <param name="message"></param>
        public void Handle(QueryDeviceItemCompletedMessage message)
        {
            if (message.QueryType == _MediaType && QueryDeviceMediaItemCompleteEvent != null)
            {
                QueryDeviceMediaItemCompleteEvent(this, message);
            }
        }

        /// <summary>
        /// 供事件聚合器回调，将事件抛出
        /// </summary>
        /// <param name="message"></param>
        public void Handle(QueryDeviceItemFailureMessage message)
        {
            if (message.QueryType == _MediaType && QueryDeviceMediaItemFailureEvent != null)
            {
                QueryDeviceMediaItemFailureEvent(this, message);
            }
        }
        /// <summary>
        /// 供事件聚合器回调，将事件抛出
        /// </summary>
        /// <param name="message"></param>
        public void Handle(AddDeviceItemStartedMessage message)
        {
            if (AddDeviceMediaItemStartEvent != null)
            {
                AddDeviceMediaItemStartEvent(this, message);
            }
        }
        /// <summary>
        /// 供事件聚合器回调，将事件抛出
        /// </summary>
        /// <param name="message"></param>
        public void Handle(AddDeviceItemSuccessMessage message)
        {
            if (filesToImport != null)
            {
                // Only the first item with a matching FilePath gets the device ID; later items
                // with the same path keep their old Id.
                DeviceMediaItem deviceMediaItem = filesToImport.FirstOrDefault(p => p.FilePath == message.MediaFile);
                if (deviceMediaItem != null)
                {
                    deviceMediaItem.Id = message.MediaID;
                }
            }
            if (AddDeviceMediaItemSuccessEvent != null)
            {
                AddDeviceMediaItemSuccessEvent(this, message);
            }
        }
        /// <summary>
        /// 供事件聚合器回调，将事件抛出
        /// </summary>
        /// <param name="message"></param>
        public void Handle(AddDeviceItemFailureMessage message)
        {
            if (AddDeviceMediaItemFailureEvent != null)
            {
                AddDeviceMediaItemFailureEvent(this, message);
            }
        }
        /// <summary>
        /// 供事件聚合器回调，将事件抛出
        /// </summary>
        /// <param name="message"></param>
        public void Handle(AddDeviceItemCompletedMessage message)
        {
            if (AddDeviceMediaItemCompleteEvent != null)
            {
                AddDeviceMediaItemCompleteEvent(this, message);
            }
        }

        /// <summary>
        /// 供事件聚合器回调，将事件抛出
        /// </summary>
        /// <param name="message"></param>
        public void Handle(AddDeviceMediaItemProgressMessage message)
        {
            if (AddDeviceMediaItemProgressEvent != null)
            {
                AddDeviceMediaItemProgressEvent(this, message);
            }
        }

        /// <summary>
        /// 供事件聚合器回调，将事件抛出
        /// </summary>
        /// <param name="message"></param>
        public void Handle(QueryDevicePlaylistStartedMessage message)
        {
            if (QueryDeviceMediaPlaylistStartEvent != null)
            {
                QueryDeviceMediaPlaylistStartEvent(this, message);
            }
        }

        /// <summary>
        /// 供事件聚合器回调，将事件抛出
        /// </summary>
        /// <param name="message"></param>
        public void Handle(QueryDevicePlaylistNextMessage message)
        {
            if (QueryDeviceMediaPlaylistNextEvent != null)
            {
                QueryDeviceMediaPlaylistNextEvent(this, message);
            }
        }

        /// <summary>
        /// 供事件聚合器回调，将事件抛出
        /// </summary>
        /// <param name="message"></param>
        public void Handle(QueryDevicePlaylistCompletedMessage message)
        {
            if (QueryDeviceMediaPlaylistCompleteEvent != null)
            {
                QueryDeviceMediaPlaylistCompleteEvent(this, message);
            }
        }

        /// <summary>
        /// 供事件聚合器回调，将事件抛出
        /// </summary>
        /// <param name="message"></param>
        public void Handle(QueryDevicePlaylistFailureMessage message)
        {
            if (QueryDeviceMediaPlaylistFailureEvent != null)
            {
                QueryDeviceMediaPlaylistFailureEvent(this, message);
            }
        }

        /// <summary>
        /// 供事件聚合器回调，将事件抛出
        /// </summary>
        /// <param name="message"></param>
        public void Handle(LoadFileFailedMessage message)
        {
            if (LoadDeviceMediaFileFailedEvent != null)
            {
                LoadDeviceMediaFileFailedEvent(this, message);
            }
        }

        /// <summary>
        /// 供事件聚合器回调，将事件抛出
        /// </summary>
        /// <param name="message"></param>
        public void Handle(LoadFileProgressMessage message)
        {
            // The message is rewritten in place before forwarding. Example with sizes 10, 20 and
            // 30: after the first file succeeds, processedFileSize is 10. A progress report of 5
            // bytes on file 2 becomes UploadSize 15, Process 15/60*100 = 25, TotalSize 60 and
            // Number 2. If every size is 0, the double division yields NaN or infinity rather than
            // throwing.
            if (isMultipleFile)
            {
                message.UploadSize += processedFileSize;
                message.Process = Convert.ToDouble(message.UploadSize) / Convert.ToDouble(multipleFileSize) * 100;
                message.TotalSize = multipleFileSize;
                message.Number = currentFileIndex;
            }
            if (LoadDeviceMediaFileProgressEvent != null)
            {
                LoadDeviceMediaFileProgressEvent(this, message);
            }
        }

        /// <summary>
        /// 供事件聚合器回调，将事件抛出
        /// </summary>
        /// <param name="message"></param>
        public void Handle(LoadFileStartMessage message)
        {
            if (LoadDeviceMediaFileStartEvent != null)
            {
                LoadDeviceMediaFileStartEvent(this, message);
            }
        }

        /// <summary>
        /// 供事件聚合器回调，将事件抛出
        /// </summary>
        /// <param name="message"></param>
        public void Handle(LoadFileSuccessMessage message)
        {
            // Adds the message's TotalSize whether or not a batch is running. GetFiles resets the
            // sum to 0 at the start of each call.
            processedFileSize += message.TotalSize;
            if (LoadDeviceMediaFileSuccessEvent != null)
            {
                LoadDeviceMediaFileSuccessEvent(this, message);
            }
        }

        /// <summary>
        /// 查询媒体
        /// </summary>
        /// <param name="deviceId">手机ID</param>
        /// <param name="mediaType">媒体类型</param>
        public void QueryMedia(string deviceId, MediaType mediaType)
        {
            if (deviceMediaManager != null)
            {
                // The type is recorded before the query starts, so messages arriving during the
                // query are filtered against it.
                _MediaType = mediaType;
                deviceMediaManager.QueryMediaItem(deviceId, (int)mediaType);
            }
        }

        /// <summary>
        /// 查询媒体播放列表
        /// </summary>
        /// <param name="deviceId">手机ID</param>
        /// <param name="playlistType">播放列表类型</param>
        public void QueryPlaylist(string deviceId, MediaType playlistType)
        {
            if (deviceMediaManager != null)
            {
                // Playlist messages are forwarded without any media type filter.
                deviceMediaManager.QueryMediaPlaylist(deviceId, (int)playlistType);
            }
        }

        /// <summary>
        /// Cancels the file manager's current operation, ends the batch loop and turns off batch
        /// scaling for later progress messages. It does nothing when there is no file manager.
        /// </summary>
        public void StopGetFile()
        {
            if (fileManager != null)
            {
                fileManager.CancelOperation();
                isMultipleFileStop = true;
                isMultipleFile = false;
            }
        }

        /// <summary>
        /// Recursive. Index 0 tries the name as given. Index n above 0 inserts " (n)" before the
        /// extension, so "C:\m\song.mp3" with index 1 becomes "C:\m\song (1).mp3". It moves on to
        /// index+1 while that file exists. Any exception is logged, and the name reached so far is
        /// returned.
        /// </summary>
        private string GenerateLoadFileName(string fileName, int index)
        {
            string name = fileName;
            if (index > 0)
            {
                name = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName)) + " (" + index + ")" + Path.GetExtension(fileName);
            }
            try
            {
                // Paths of 260 or more characters are cut to their first 200 characters, counted
                // across the whole path including the folder. The index suffix and the original
                // extension are then appended.
                if (name.Length >= 260)
                {
                    name = name.Substring(0, 200) + (index > 0 ? " (" + index + ")" : string.Empty) + Path.GetExtension(fileName);
                    appContext.WriteLog("The file name is too long, and the substring is intercepted. name = {0}", name);
                }
                if (File.Exists(name))
                {
                    // Each retry is given the original fileName, so suffixes replace each other
                    // instead of stacking into "song (1) (2)".
                    name = GenerateLoadFileName(fileName, ++index);
                }
            }
            catch (Exception ex)
            {
                appContext.WriteLog(ex);
            }
            return name;
        }
    }
}
