/*
 * Forwards media conversion, HEIC and image conversion, backup editing, iTunes API and local
 * service calls to a separate worker process over named pipes. Each public method builds a PipeMsg
 * whose Cmd is a command enum value and whose Data is either a plain string or a JSON-serialized
 * Tuple of the arguments, then sends it under a key naming one of the pipe pairs that Init
 * registers. The override of SendMsg at the end writes the UTF-8 JSON to a pipe and reads a JSON
 * reply back into a PipeMsg<T>. Init must succeed before any call, because it builds the pipe
 * table all calls share; Dispose tears that table down.
 */
using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Text;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.App;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Foundation.Helper;

namespace CYSAREX.Service.NamedPipes
{
    /// <summary>
    /// Process-wide singleton client that implements five service interfaces by relaying each call
    /// through the base class's pipe machinery instead of doing the work in this process.
    /// </summary>
    public class NamedPipeTSFoundationMedia : NamedPipeTSFoundationBase, IMediaConverter, IHeicConverter,
        IImageConvertManager, IiTunesApi, IBackupEditor
    {
        /// <summary>
        /// Single shared instance, created lazily by Instance under _objLock.
        /// </summary>
        private static NamedPipeTSFoundationMedia _instance;


        /// <summary>
        /// Process name used in the log messages written by Init.
        /// </summary>
        public override string ProcessName => "TSFoundationMediaService";
        /// <summary>
        /// Prefix of every pipe name built in Init, so that, with process id 1234, the
        /// IHeicConverter write pipe is named
        /// ts_foundation_media_service_IHeicConverter_receive_1234.
        /// </summary>
        public override string ServicePrefix => "ts_foundation_media_service";

        /// <summary>
        /// Lazily creates the singleton with double-checked locking: the outer null test skips the
        /// lock once the instance exists, and the inner test stops two threads that both passed the
        /// outer test from each creating an instance.
        /// </summary>
        public static NamedPipeTSFoundationMedia Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_objLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new NamedPipeTSFoundationMedia();
                        }
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Private so that Instance is the only way to get an object.
        /// </summary>
        private NamedPipeTSFoundationMedia()
        {
        }

        /// <summary>
        /// Sets up event subscription and the table of pipe pairs; returns false, after logging, if
        /// base initialization fails or any step throws.
        /// </summary>
        public override bool Init()
        {
            try
            {
                // Subscribes only on the first call, so calling Init again does not register this
                // object with the aggregator a second time.
                if (_eventAggregator == null)
                {
                    _eventAggregator = CYSAREX.Common.Helper.IoC.Get<ApplicationContext>().GetEventAggregator();
                    _eventAggregator.Subscribe(this);
                }

                // The pipe table is rebuilt only after base initialization has succeeded; on
                // failure the previous entries stay as they were.
                if (base.Init() == false)
                    return false;
                // One pipe pair per interface, plus one for local service commands and one for the
                // stop channel; these strings are the same keys the public methods pass to
                // SendMsg.
                var keys = new List<string>
                {
                    nameof(IMediaConverter), nameof(IHeicConverter), nameof(IImageConvertManager),
                    nameof(IBackupEditor), nameof(IiTunesApi), nameof(LocalServiceCmd), StopPipeName
                };
                // Disposes and removes any pairs from an earlier Init, so re-initializing replaces
                // the pipes rather than leaking them.
                foreach (var info in _pipeDic.Values)
                    info.Dispose();
                _pipeDic.Clear();
                foreach (var key in keys)
                {
                    // Names pair a direction with the key and the current process id: this side
                    // writes to the receive pipe and reads from the return pipe, and the pid keeps
                    // pipes of different client processes apart.
                    var pipeInfo = new PipeInfo
                    {
                        WritePipeName = $"{ServicePrefix}_{key}_receive_{Win32Helper.CurrentProcessPid}",
                        ReadPipeName = $"{ServicePrefix}_{key}_return_{Win32Helper.CurrentProcessPid}",
                        PipeKey = key
                    };
                    _pipeDic.TryAdd(key, pipeInfo);
                }

                LoggerHelper.Info($"init {ProcessName} success");
                return true;
            }
            catch (Exception ex)
            {
                // The failure is logged at info level and the method falls through to return
                // false.
                LoggerHelper.Info($"{ProcessName} init failed", ex);
            }

            return false;
        }

        /// <summary>
        /// HandleProcessCorruptedStateExceptions lets the catch below also catch corrupted-state
        /// exceptions on .NET Framework, so a broken pipe or native failure during teardown does
        /// not end the process.
        /// </summary>
        [SecurityCritical]
        [SuppressUnmanagedCodeSecurity]
        [HandleProcessCorruptedStateExceptions]
        public override void Dispose()
        {
            // Base cleanup runs first, then this class's own tables are cleared under the dispose
            // lock.
            base.Dispose();
            // The lock keeps two concurrent Dispose calls from disposing the same pipe entries at
            // the same time.
            lock (_disposeLock)
            {
                try
                {
                    // Every exception in this block is swallowed, so Dispose does not throw even
                    // if a pipe fails to close.
                    _deviceDic?.Clear();
                    foreach (var pipeInfo in _pipeDic.Values)
                        pipeInfo.Dispose();
                    _pipeDic.Clear();
                }
                catch
                {
                    // ignored
                }
            }
        }


        #region IMediaConverter

        public event ProgressEventHandler ProgressEvent;

        /// <summary>
        /// Sends the executable path as plain Data, not as a serialized tuple; the result is the
        /// reply's Code, or the integer value of StatusCode.Exception when no reply could be read.
        /// </summary>
        public int Init(string exePath)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
                {Cmd = (int) CommCmd.Init, Data = exePath});
            PipeMsg<string> info;
            SendMsg<string>(nameof(IMediaConverter), json, out info);
            // The same fallback pattern is used by every int-returning method here: a null reply,
            // from closed pipes or an empty read, becomes StatusCode.Exception.
            return info?.Code ?? (int) StatusCode.Exception;
        }

        /// <summary>
        /// Packs the source path, target path and length as a three-item tuple, which the receiving
        /// side must unpack in the same order.
        /// </summary>
        public int HEVC2H264(string utf8_video_path, string utf8_save_gifpath, double time_len)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) MediaCmd.HEVC2H264,
                Data = SerializableHelper.JsonSerialize(Tuple.Create(utf8_video_path, utf8_save_gifpath, time_len))
            });
            PipeMsg<string> info;
            SendMsg<string>(nameof(IMediaConverter), json, out info);
            return info?.Code ?? (int) StatusCode.Exception;
        }

        /// <summary>
        /// Sends the source and target paths as a two-item tuple on the IMediaConverter pipe.
        /// </summary>
        public int Audio2M4r(string utf8_audio_path, string utf8_save_path)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) MediaCmd.Audio2M4r,
                Data = SerializableHelper.JsonSerialize(Tuple.Create(utf8_audio_path, utf8_save_path))
            });
            PipeMsg<string> info;
            SendMsg<string>(nameof(IMediaConverter), json, out info);
            return info?.Code ?? (int) StatusCode.Exception;
        }

        /// <summary>
        /// Sent on the stop channel rather than the IMediaConverter pair.
        /// </summary>
        public int Stop()
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
                {Cmd = (int) StopCmd.Stop});
            PipeMsg<string> info;
            SendMsg<string>(StopPipeName, json, out info);
            return info?.Code ?? (int) StatusCode.Exception;
        }

        #endregion

        #region IHeicConverter

        /// <summary>
        /// Quality travels as the third tuple item alongside the two paths on the IHeicConverter
        /// pair.
        /// </summary>
        public int Heic2Jpg(string heicPath, string jjpgPath, int quality)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) ImageCmd.Heic2Jpg,
                Data = SerializableHelper.JsonSerialize(Tuple.Create(heicPath, jjpgPath, quality))
            });
            PipeMsg<string> info;
            SendMsg<string>(nameof(IHeicConverter), json, out info);
            return info?.Code ?? (int) StatusCode.Exception;
        }

        #endregion

        #region IImageConvertManager

        /// <summary>
        /// The path goes as plain Data and the format is the reply's Code, so a missing reply
        /// returns the StatusCode.Exception value in place of a format.
        /// </summary>
        public int GetImageFormat(string sourcePath)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
                {Cmd = (int) ImageCmd.GetImageFormat, Data = sourcePath});
            PipeMsg<string> info;
            SendMsg<string>(nameof(IImageConvertManager), json, out info);
            return info?.Code ?? (int) StatusCode.Exception;
        }

        /// <summary>
        /// All the path-path-quality conversions below share this shape and differ only in the
        /// ImageCmd value sent.
        /// </summary>
        public int JpgToHeic(string sourcePath, string targetPath, int quality)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) ImageCmd.JpgToHeic,
                Data = SerializableHelper.JsonSerialize(Tuple.Create(sourcePath, targetPath, quality))
            });
            PipeMsg<string> info;
            SendMsg<string>(nameof(IImageConvertManager), json, out info);
            return info?.Code ?? (int) StatusCode.Exception;
        }

        public int PngTojpeg(string sourcePath, string targetPath, int quality)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) ImageCmd.PngTojpeg,
                Data = SerializableHelper.JsonSerialize(Tuple.Create(sourcePath, targetPath, quality))
            });
            PipeMsg<string> info;
            SendMsg<string>(nameof(IImageConvertManager), json, out info);
            return info?.Code ?? (int) StatusCode.Exception;
        }

        public int BmpTojpeg(string sourcePath, string targetPath, int quality)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) ImageCmd.BmpTojpeg,
                Data = SerializableHelper.JsonSerialize(Tuple.Create(sourcePath, targetPath, quality))
            });
            PipeMsg<string> info;
            SendMsg<string>(nameof(IImageConvertManager), json, out info);
            return info?.Code ?? (int) StatusCode.Exception;
        }

        public int TiffTojpeg(string sourcePath, string targetPath, int quality)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) ImageCmd.TiffTojpeg,
                Data = SerializableHelper.JsonSerialize(Tuple.Create(sourcePath, targetPath, quality))
            });
            PipeMsg<string> info;
            SendMsg<string>(nameof(IImageConvertManager), json, out info);
            return info?.Code ?? (int) StatusCode.Exception;
        }

        public int JpegTojpeg(string sourcePath, string targetPath, int quality)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) ImageCmd.JpegTojpeg,
                Data = SerializableHelper.JsonSerialize(Tuple.Create(sourcePath, targetPath, quality))
            });
            PipeMsg<string> info;
            SendMsg<string>(nameof(IImageConvertManager), json, out info);
            return info?.Code ?? (int) StatusCode.Exception;
        }

        public int HeicTojpeg(string sourcePath, string targetPath, int quality)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) ImageCmd.HeicTojpeg,
                Data = SerializableHelper.JsonSerialize(Tuple.Create(sourcePath, targetPath, quality))
            });
            PipeMsg<string> info;
            SendMsg<string>(nameof(IImageConvertManager), json, out info);
            return info?.Code ?? (int) StatusCode.Exception;
        }

        public int ImageTojpeg(string sourcePath, string targetPath, int quality)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) ImageCmd.ImageTojpeg,
                Data = SerializableHelper.JsonSerialize(Tuple.Create(sourcePath, targetPath, quality))
            });
            PipeMsg<string> info;
            SendMsg<string>(nameof(IImageConvertManager), json, out info);
            return info?.Code ?? (int) StatusCode.Exception;
        }

        /// <summary>
        /// Unlike the other conversions, this one sends a four-item tuple with the format before
        /// the quality.
        /// </summary>
        public int ImageToPdf(string sourcePath, string targetPath, int format, int quality)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) ImageCmd.ImageToPdf,
                Data = SerializableHelper.JsonSerialize(Tuple.Create(sourcePath, targetPath, format, quality))
            });
            PipeMsg<string> info;
            SendMsg<string>(nameof(IImageConvertManager), json, out info);
            return info?.Code ?? (int) StatusCode.Exception;
        }

        #endregion

        #region IBackupEditor

        /// <summary>
        /// Sends CloseBackupDb over the stop channel, not the IBackupEditor pair, and ignores any
        /// reply.
        /// </summary>
        public void Close()
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
                {Cmd = (int) EditBackupCmd.CloseBackupDb});
            PipeMsg<string> info;
            SendMsg<string>(StopPipeName, json, out info);
        }

        /// <summary>
        /// Sends the backup path and the create flag as a two-item tuple on the IBackupEditor pair.
        /// </summary>
        public int Open(string backupPath, bool isCreatNewDB)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) EditBackupCmd.OpenBackupDb,
                Data = SerializableHelper.JsonSerialize(Tuple.Create(backupPath, isCreatNewDB))
            });
            PipeMsg<string> info;
            SendMsg<string>(nameof(IBackupEditor), json, out info);
            return info?.Code ?? (int) StatusCode.Exception;
        }

        /// <summary>
        /// Sends only a command, with no Data.
        /// </summary>
        public int StartEdit()
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
                {Cmd = (int) EditBackupCmd.StartEdit});
            PipeMsg<string> info;
            SendMsg<string>(nameof(IBackupEditor), json, out info);
            return info?.Code ?? (int) StatusCode.Exception;
        }

        /// <summary>
        /// The file type enum is serialized inside the tuple together with the three strings.
        /// </summary>
        public int UpdateFile(string fileDomain, string relativePath, string localPath, ForUpdateBackupFileType fileType)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) EditBackupCmd.UpdateFile,
                Data = SerializableHelper.JsonSerialize(
                    Tuple.Create(fileDomain, relativePath, localPath, fileType))
            });
            PipeMsg<string> info;
            SendMsg<string>(nameof(IBackupEditor), json, out info);
            return info?.Code ?? (int) StatusCode.Exception;
        }

        #endregion

        #region IiTunesApi

        /// <summary>
        /// A single-item tuple still wraps the timeout, so the receiver reads the same tuple JSON
        /// shape as for other commands; the default of -1 is forwarded unchanged.
        /// </summary>
        public iTunesApiResultStatus Authenticate(int timeOut = -1)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) iTunesApiCmd.Authenticate,
                Data = SerializableHelper.JsonSerialize(Tuple.Create(timeOut))
            });
            PipeMsg<iTunesApiResultStatus> info;
            SendMsg<iTunesApiResultStatus>(nameof(IiTunesApi), json, out info);
            // Here the reply Data carries the status itself; a missing reply or null Data becomes
            // Fail.
            return info?.Data ?? iTunesApiResultStatus.Fail;
        }

        /// <summary>
        /// Sends the file name and track id; the status comes back as the reply Data.
        /// </summary>
        public iTunesApiResultStatus CreateDescriptionFile(string ipaFullName, string trackId)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) iTunesApiCmd.CreateDescriptionFile,
                Data = SerializableHelper.JsonSerialize(Tuple.Create(ipaFullName, trackId))
            });
            PipeMsg<iTunesApiResultStatus> info;
            SendMsg<iTunesApiResultStatus>(nameof(IiTunesApi), json, out info);
            return info?.Data ?? iTunesApiResultStatus.Fail;
        }

        /// <summary>
        /// The current result and md5 values are sent with the request, and the reply is a tuple of
        /// status, result and md5.
        /// </summary>
        public iTunesApiResultStatus DownloadProduct(ref string result, ref string md5, string trackId, int timeOut = -1)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) iTunesApiCmd.DownloadProduct,
                Data = SerializableHelper.JsonSerialize(Tuple.Create(result, md5, trackId, timeOut))
            });
            PipeMsg<Tuple<iTunesApiResultStatus, string, string>> info;
            SendMsg<Tuple<iTunesApiResultStatus, string, string>>(nameof(IiTunesApi), json, out info);
            // The ref arguments are overwritten only when reply Data is present; otherwise they
            // keep the caller's values and Fail is returned.
            if (info?.Data != null)
            {
                result = info.Data.Item2;
                md5 = info.Data.Item3;
                return info.Data.Item1;
            }

            return iTunesApiResultStatus.Fail;
        }

        /// <summary>
        /// Sends the track id as plain Data and discards the reply.
        /// </summary>
        public void FreeDecriptionFile(string trackId)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
                {Cmd = (int) iTunesApiCmd.FreeDecriptionFile, Data = trackId});
            PipeMsg<string> info;
            SendMsg<string>(nameof(IiTunesApi), json, out info);
        }

        /// <summary>
        /// The incoming phoneNumber is sent, and replaced by the reply's second item when a reply
        /// arrives.
        /// </summary>
        public iTunesApiResultStatus GetPhoneNumbersInfoFromAppId(ref string phoneNumber, int timeOut = -1)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) iTunesApiCmd.GetPhoneNumbersInfoFromAppId,
                Data = SerializableHelper.JsonSerialize(Tuple.Create(phoneNumber, timeOut))
            });
            PipeMsg<Tuple<iTunesApiResultStatus, string>> info;
            SendMsg<Tuple<iTunesApiResultStatus, string>>(nameof(IiTunesApi), json, out info);
            if (info?.Data != null)
            {
                phoneNumber = info.Data.Item2;
                return info.Data.Item1;
            }

            return iTunesApiResultStatus.Fail;
        }

        /// <summary>
        /// Both ref strings are sent and replaced from items two and three of the reply; with no
        /// reply they stay unchanged.
        /// </summary>
        public iTunesApiResultStatus GetUserProfile(ref string countryCode, ref string countryName, int timeOut = -1)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) iTunesApiCmd.GetUserProfile,
                Data = SerializableHelper.JsonSerialize(Tuple.Create(countryCode, countryName, timeOut))
            });
            PipeMsg<Tuple<iTunesApiResultStatus, string, string>> info;
            SendMsg<Tuple<iTunesApiResultStatus, string, string>>(nameof(IiTunesApi), json, out info);
            if (info?.Data != null)
            {
                countryCode = info.Data.Item2;
                countryName = info.Data.Item3;
                return info.Data.Item1;
            }

            return iTunesApiResultStatus.Fail;
        }

        /// <summary>
        /// Returns true only when a reply exists and its Code equals StatusCode.Success.
        /// </summary>
        public bool Init(bool allowProxy, int port)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) iTunesApiCmd.Init,
                Data = SerializableHelper.JsonSerialize(Tuple.Create(allowProxy, port))
            });
            PipeMsg<string> info;
            SendMsg<string>(nameof(IiTunesApi), json, out info);
            return info != null && info.Code == (int) StatusCode.Success;
        }

        /// <summary>
        /// Sends the account and password in the JSON tuple on the IiTunesApi pair; the status is
        /// the reply Data, or Fail with no reply.
        /// </summary>
        public iTunesApiResultStatus Login(string appleId, string password, int timeOut = -1)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) iTunesApiCmd.Login,
                Data = SerializableHelper.JsonSerialize(Tuple.Create(appleId, password, timeOut))
            });
            PipeMsg<iTunesApiResultStatus> info;
            SendMsg<iTunesApiResultStatus>(nameof(IiTunesApi), json, out info);
            return info?.Data ?? iTunesApiResultStatus.Fail;
        }

        /// <summary>
        /// Sends only a command and returns the status from the reply Data.
        /// </summary>
        public iTunesApiResultStatus LogOut()
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
                {Cmd = (int) iTunesApiCmd.LogOut});
            PipeMsg<iTunesApiResultStatus> info;
            SendMsg<iTunesApiResultStatus>(nameof(IiTunesApi), json, out info);
            return info?.Data ?? iTunesApiResultStatus.Fail;
        }

        /// <summary>
        /// The lookup result string goes in as the first tuple item and is replaced by the reply's
        /// second item when Data is present.
        /// </summary>
        public iTunesApiResultStatus LookupAppByBundleId(ref string result, string bundleId, string country,
            string language, int timeOut = -1)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) iTunesApiCmd.LookupAppByBundleId,
                Data = SerializableHelper.JsonSerialize(
                    Tuple.Create(result, bundleId, country, language, timeOut))
            });
            PipeMsg<Tuple<iTunesApiResultStatus, string>> info;
            SendMsg<Tuple<iTunesApiResultStatus, string>>(nameof(IiTunesApi), json, out info);
            if (info?.Data != null)
            {
                result = info.Data.Item2;
                return info.Data.Item1;
            }

            return iTunesApiResultStatus.Fail;
        }
        

        /// <summary>
        /// Same request and reply handling as the bundle lookup, keyed by track id instead.
        /// </summary>
        public iTunesApiResultStatus LookupAppByTrackId(ref string result, string trackId, string country,
            string language, int timeOut = -1)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) iTunesApiCmd.LookupAppByTrackId,
                Data = SerializableHelper.JsonSerialize(
                    Tuple.Create(result, trackId, country, language, timeOut))
            });
            PipeMsg<Tuple<iTunesApiResultStatus, string>> info;
            SendMsg<Tuple<iTunesApiResultStatus, string>>(nameof(IiTunesApi), json, out info);
            if (info?.Data != null)
            {
                result = info.Data.Item2;
                return info.Data.Item1;
            }

            return iTunesApiResultStatus.Fail;
        }

        /// <summary>
        /// Omits country and language, sending only result, track id and timeout.
        /// </summary>
        public iTunesApiResultStatus LookupAppByTrackIdWithToken(ref string result, string trackId, int timeOut = -1)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) iTunesApiCmd.LookupAppByTrackIdWithToken,
                Data = SerializableHelper.JsonSerialize(Tuple.Create(result, trackId, timeOut))
            });
            PipeMsg<Tuple<iTunesApiResultStatus, string>> info;
            SendMsg<Tuple<iTunesApiResultStatus, string>>(nameof(IiTunesApi), json, out info);
            if (info?.Data != null)
            {
                result = info.Data.Item2;
                return info.Data.Item1;
            }

            return iTunesApiResultStatus.Fail;
        }

        /// <summary>
        /// Returns the status from the reply Data, or Fail when nothing is read.
        /// </summary>
        public iTunesApiResultStatus PurchaseApp(string trackId, string country, int timeOut = -1)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) iTunesApiCmd.PurchaseApp,
                Data = SerializableHelper.JsonSerialize(Tuple.Create(trackId, country, timeOut))
            });
            PipeMsg<iTunesApiResultStatus> info;
            SendMsg<iTunesApiResultStatus>(nameof(IiTunesApi), json, out info);
            return info?.Data ?? iTunesApiResultStatus.Fail;
        }

        /// <summary>
        /// The list comes back as the second item of the reply tuple and is written into result.
        /// </summary>
        public iTunesApiResultStatus PurchasedList(ref string result, int timeOut = -1)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) iTunesApiCmd.PurchasedList,
                Data = SerializableHelper.JsonSerialize(Tuple.Create(result, timeOut))
            });
            PipeMsg<Tuple<iTunesApiResultStatus, string>> info;
            SendMsg<Tuple<iTunesApiResultStatus, string>>(nameof(IiTunesApi), json, out info);
            if (info?.Data != null)
            {
                result = info.Data.Item2;
                return info.Data.Item1;
            }

            return iTunesApiResultStatus.Fail;
        }

        /// <summary>
        /// The timeout is again wrapped in a one-item tuple.
        /// </summary>
        public iTunesApiResultStatus ResendSecurityCode(int timeOut = -1)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) iTunesApiCmd.ResendSecurityCode,
                Data = SerializableHelper.JsonSerialize(Tuple.Create(timeOut))
            });
            PipeMsg<iTunesApiResultStatus> info;
            SendMsg<iTunesApiResultStatus>(nameof(IiTunesApi), json, out info);
            return info?.Data ?? iTunesApiResultStatus.Fail;
        }

        /// <summary>
        /// Sends the phone number id together with the timeout.
        /// </summary>
        public iTunesApiResultStatus ResendSecurityCodeToPhoneNumbers(int phoneNumberId, int timeOut = -1)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) iTunesApiCmd.ResendSecurityCodeToPhoneNumbers,
                Data = SerializableHelper.JsonSerialize(Tuple.Create(phoneNumberId, timeOut))
            });
            PipeMsg<iTunesApiResultStatus> info;
            SendMsg<iTunesApiResultStatus>(nameof(IiTunesApi), json, out info);
            return info?.Data ?? iTunesApiResultStatus.Fail;
        }

        /// <summary>
        /// The default country, language and limit of "us", "en_us" and 50 are forwarded as given,
        /// in the tuple order result, term, platform, country, language, limit, timeout.
        /// </summary>
        public iTunesApiResultStatus SearchAppStore(ref string result, string term, SoftWarePlatform softWarePlatform,
            string country = "us", string language = "en_us", uint limit = 50, int timeOut = -1)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) iTunesApiCmd.SearchAppStore,
                Data = SerializableHelper.JsonSerialize(
                    Tuple.Create(result, term, softWarePlatform, country, language, limit, timeOut))
            });
            PipeMsg<Tuple<iTunesApiResultStatus, string>> info;
            SendMsg<Tuple<iTunesApiResultStatus, string>>(nameof(IiTunesApi), json, out info);
            if (info?.Data != null)
            {
                result = info.Data.Item2;
                return info.Data.Item1;
            }

            return iTunesApiResultStatus.Fail;
        }

        /// <summary>
        /// Goes over the stop channel with the cancel type in a one-item tuple; the reply is
        /// discarded.
        /// </summary>
        public void Stop(iTunesApiCancelType cancelType)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) iTunesApiCmd.Stop,
                Data = SerializableHelper.JsonSerialize(Tuple.Create(cancelType))
            });
            PipeMsg<string> info;
            SendMsg<string>(StopPipeName, json, out info);
        }

        /// <summary>
        /// Uses the Validate command; the overload below uses ValidateWithId, so the two differ on
        /// the wire by command as well as by tuple size.
        /// </summary>
        public iTunesApiResultStatus Validate(string verificationCode, int timeOut = -1)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) iTunesApiCmd.Validate,
                Data = SerializableHelper.JsonSerialize(Tuple.Create(verificationCode, timeOut))
            });
            PipeMsg<iTunesApiResultStatus> info;
            SendMsg<iTunesApiResultStatus>(nameof(IiTunesApi), json, out info);
            return info?.Data ?? iTunesApiResultStatus.Fail;
        }

        /// <summary>
        /// Sends code, phone number id and timeout as a three-item tuple.
        /// </summary>
        public iTunesApiResultStatus Validate(string verificationCode, int phoneNumberId, int timeOut = -1)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) iTunesApiCmd.ValidateWithId,
                Data = SerializableHelper.JsonSerialize(Tuple.Create(verificationCode, phoneNumberId, timeOut))
            });
            PipeMsg<iTunesApiResultStatus> info;
            SendMsg<iTunesApiResultStatus>(nameof(IiTunesApi), json, out info);
            return info?.Data ?? iTunesApiResultStatus.Fail;
        }

        /// <summary>
        /// Both encoded strings are passed through as tuple items without being decoded here.
        /// </summary>
        public bool MakeItunesMetadata(string trackId, string b64Metadata, string b64Sinf)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
            {
                Cmd = (int) iTunesApiCmd.MakeItunesMetadata,
                Data = SerializableHelper.JsonSerialize(Tuple.Create(trackId, b64Metadata, b64Sinf))
            });
            PipeMsg<string> info;
            SendMsg<string>(nameof(IiTunesApi), json, out info);
            if (info == null)
                return false;
            // Success is a reply Code of exactly 0, compared directly rather than against
            // StatusCode.
            return info.Code == 0;
        }

        #endregion

        #region LocalServiceCmd

        /// <summary>
        /// Goes over the LocalServiceCmd pair and returns true only for a reply Code equal to
        /// StatusCode.Success.
        /// </summary>
        public bool LocalServiceStart(string serviceName)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
                {Cmd = (int) LocalServiceCmd.Start, Data = serviceName});
            PipeMsg<string> info;
            SendMsg<string>(nameof(LocalServiceCmd), json, out info);
            return info != null && info.Code == (int) StatusCode.Success;
        }

        /// <summary>
        /// Same as the start call but with the Stop command.
        /// </summary>
        public bool LocalServiceStop(string serviceName)
        {
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string>
                {Cmd = (int) LocalServiceCmd.Stop, Data = serviceName});
            PipeMsg<string> info;
            SendMsg<string>(nameof(LocalServiceCmd), json, out info);
            return info != null && info.Code == (int) StatusCode.Success;
        }

        #endregion


        /// <summary>
        /// Does one request and reply exchange on a given pair; returns null if either pipe is
        /// missing, if the reply is empty, or as the deserializer returns.
        /// </summary>
        protected override PipeMsg<T> SendMsg<T>(PipeInfo info, string json)
        {
            // Pipes that are not open yield null, which callers turn into StatusCode.Exception or
            // Fail.
            if (info.WritePipe == null || info.ReadPipe == null)
                return null;
            var bytes = Encoding.UTF8.GetBytes(json);
            info.WritePipe.Write(bytes, 0, bytes.Length);
            info.WritePipe.Flush();
            // Blocks until the other end has read every written byte, so the reply read below
            // follows a fully delivered request.
            info.WritePipe.WaitForPipeDrain();
            var receiveBytes = new List<byte>();
            // The reply is read in 1024-byte chunks and accumulated, since one message can be
            // longer than the buffer.
            bytes = new byte[1024];
            int readCount;
            // Reading stops when the message is complete or Read returns 0; for example a
            // 2500-byte reply is gathered as 1024, 1024 and 452 bytes, with IsMessageComplete true
            // after the third read.
            do
            {
                readCount = info.ReadPipe.Read(bytes, 0, bytes.Length);
                if (readCount > 0)
                {
                    receiveBytes.AddRange(bytes.Take(readCount));
                }
            } while (readCount > 0 && !info.ReadPipe.IsMessageComplete);

            // An empty reply gives null, which the next check returns at once instead of passing
            // an empty string to the deserializer.
            var receiveStr = receiveBytes.Count > 0
                ? Encoding.UTF8.GetString(receiveBytes.ToArray(), 0, receiveBytes.Count)
                : null;
            if (receiveStr == null)
                return null;
            // The reply is deserialized with the caller's T, so the Data type the sender put in
            // the reply must match the type each method asks for.
            return SerializableHelper.JsonDerialize<PipeMsg<T>>(receiveStr);
        }

        /// <summary>
        /// Guards singleton creation in Instance; static so all threads share the same lock.
        /// </summary>
        private static readonly object _objLock = new object();
    }
}
