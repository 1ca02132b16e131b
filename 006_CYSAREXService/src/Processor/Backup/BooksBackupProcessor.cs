/*
 * Backs up the books on the active device by scanning two device folders and exporting every entry
 * found to a local folder. Process opens "/Books" and "/iTunes_Control" through the shared
 * DeviceFileManageService. The CheckRemotePathEvent handler collects each newly reported path into
 * Books, using _remoteFiles to drop repeats. Process then exports that list in one call. Load
 * progress from the service is turned into a fraction and forwarded to the caller's progressor.
 * Success or failure of the export is reported once at the end.
 */
using System;
using System.Collections.Generic;
using CYSAREX.Common.Helper;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.File;
using CYSAREX.Foundation.Helper;
using CYSAREX.Foundation.Message.Files;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.Device;
using CYSAREX.Service.Service.Manager;

namespace CYSAREX.Service.Processor.Backup
{
    /// <summary>
    /// Acts as a processor for the caller and as a progressor receiving callbacks, forwarding
    /// updates, success and failure to the progressor handed to Process.
    /// </summary>
    public class BooksBackupProcessor : IProcessor, IProgressor
    {
        private ApplicationContext objApplicationContext;
        private readonly string _localPath;
        private IDeviceManager objDeviceManager;
        private IDeviceService objDeviceService;
        private IEventAggregator objEventAggregator;
        private IBookManager _bookManager;
        private IFileManager _fileManager;
        private IDeviceFileManageService _deviceFileManageService;

        /// <summary>
        /// Filled by the scan handler while the Open calls run; Process reads whatever it holds
        /// once both Open calls have returned.
        /// </summary>
        private List<FileInfo> Books { get; set; }

        private IProgressor Progressor { get; set; }

        public ProcessorType TypeOfProcessor { get; set; }

        private bool Interrupted { get; set; }

        /// <summary>
        /// Paths already added to Books in the current run, so a path reported more than once
        /// yields one FileInfo.
        /// </summary>
        private readonly HashSet<string> _remoteFiles = new HashSet<string>();
        public BooksBackupProcessor(ApplicationContext objApplicationContext, string localPath)
        {
            this.objApplicationContext = objApplicationContext;
            _localPath = localPath;
            objDeviceManager = objApplicationContext.GetDeviceManager();
            objDeviceService = objApplicationContext.GetDeviceService();
            objEventAggregator = objApplicationContext.GetEventAggregator();
            _bookManager = objApplicationContext.GetBookManager();
            _fileManager = objApplicationContext.GetFileManager();
            _deviceFileManageService = DeviceFileManageService.GetInstance();
            // The service is a shared instance, so removing before adding keeps this instance's
            // handler attached at most once.
            _deviceFileManageService.LoadFilesProgressEvent -= OnLoadFilesProgressEvent;
            _deviceFileManageService.LoadFilesProgressEvent += OnLoadFilesProgressEvent;
            _deviceFileManageService.CheckRemotePathEvent -= _deviceFileManageService_CheckRemotePathEvent;
            _deviceFileManageService.CheckRemotePathEvent += _deviceFileManageService_CheckRemotePathEvent;
        }

        private void OnLoadFilesProgressEvent(object sender, LoadFilesProgressInfo args)
        {
            // Skips reports with a zero total, which would otherwise divide to NaN or Infinity;
            // for example 3 of 12 documents gives 0.25.
            if (args.nCountDocNum > 0)
            {
                OnProgressUpdated(Convert.ToDouble(args.nSucDocNum) / Convert.ToDouble(args.nCountDocNum), new ProgressMsgArgs() { Obj = args });
            }
        }

        private void _deviceFileManageService_CheckRemotePathEvent(object sender, object args)
        {
            if (args is ScanFileMessage msg)
            {
                // HashSet.Add returns without adding for a path it already holds, so a grown count
                // means the path is new.
                int before = _remoteFiles.Count;
                _remoteFiles.Add(msg.File);
                if (_remoteFiles.Count > before)
                {
                    Books.Add(new FileInfo
                    {
                        DirCount = msg.DirCount,
                        File = msg.File,
                        IsFolder = msg.IsFolder,
                        Size = msg.Size,
                        Time = msg.Time,
                        ModifyTime = msg.ModifyTime,
                        Name = msg.Name
                    });
                }
            }
        }
        public bool OnProgressCancelled()
        {
            // A local Stop wins; otherwise the parent progressor decides whether the user
            // cancelled.
            var cancelled = Interrupted;
            if (!cancelled && Progressor != null)
            {
                cancelled = Progressor.OnProgressCancelled();
            }
            return cancelled;
        }

        public void OnProgressCompleted(object obj)
        {
        }

        public void OnProgressFailured(int iError, object obj)
        {
            if (Progressor != null)
            {
                // Passes TypeOfProcessor as the failure object, not the obj received.
                Progressor.OnProgressFailured(iError, TypeOfProcessor);
            }
        }

        public void OnProgressFailuring(int iError, ref object obj)
        {
        }

        public void OnProgressStarted(object obj)
        {
        }

        public void OnProgressSucceed(object obj)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressSucceed(TypeOfProcessor);
            }
        }

        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressUpdated(dblProgress, args);
            }
        }

        public int Process(IProgressor progressor)
        {
            CYSAREX.Foundation.Helper.LoggerHelper.Info("BooksBackupProcessor start");
            // Reset on every run so entries from an earlier Process call are not exported again.
            Books = new List<FileInfo>();
            _remoteFiles.Clear();
            Progressor = progressor;
            // Negative codes -1 to -4 identify which precondition failed before any device I/O
            // starts.
            if (_bookManager == null)
            {
                return -1;
            }

            if (objDeviceService == null)
            {
                return -2;
            }
            if (objDeviceService.ActiveDevice == null)
            {
                return -3;
            }
            string sDeviceID = objDeviceService.GetDeviceID(objDeviceService.ActiveDevice);
            if (string.IsNullOrEmpty(sDeviceID))
            {
                return -4;
            }
            int nRetCode = _deviceFileManageService.Open(sDeviceID, "/Books", true, null);
            // Both scans feed the same Books list through the scan handler; only the second Open's
            // code is kept in nRetCode.
            nRetCode = _deviceFileManageService.Open(sDeviceID, "/iTunes_Control", true, null);

            List<IOFilePath> lstIOFiles = new List<IOFilePath>();
            foreach (var item in Books)
            {
                IOFilePath objIOFilePath = new IOFilePath();
                objIOFilePath.IsFodler = item.IsFolder;
                objIOFilePath.DirPath = "/Books";
                objIOFilePath.FilePullPath = item.File;
                lstIOFiles.Add(objIOFilePath);
            }
            // Any nonzero code from the single export call fails the whole backup; zero reports
            // success.
            nRetCode = _deviceFileManageService.Export(sDeviceID, lstIOFiles, _localPath, (string)null);
            if (nRetCode != 0)
            {
                LoggerHelper.Info("BooksBackupProcessor : Books Backup Failed. Error Code : {0:D}", nRetCode);
                OnProgressFailured(nRetCode, null);
            }
            else
            {
                OnProgressSucceed(null);
            }

            LoggerHelper.Info("BooksBackupProcessor : Books Backup Ended.");
            return nRetCode;
        }

        public void Stop()
        {
            // Sets the flag read by OnProgressCancelled before asking the service to halt
            // transfers for the active device.
            Interrupted = true;
            if (objDeviceService != null)
            {
                string sDeviceID = objDeviceService.GetDeviceID(objDeviceService.ActiveDevice);
                LoggerHelper.Info("iTunesBackupProcessor : Backup Stopping ...");
                _deviceFileManageService.StopIOFile(sDeviceID);
                LoggerHelper.Info("iTunesBackupProcessor : Backup Stopped.");
            }
        }

        public ProcessorType Type()
        {
            return ProcessorType.DeviceBookExporter;
        }

        public ulong Weight()
        {
            // Fixed weight of 50 GiB, that is 53,687,091,200 bytes, independent of the actual
            // data.
            return 50L * 1024 * 1024 * 1024;
        }
    }
}
