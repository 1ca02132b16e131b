/*
 * Runs a device backup as a list of weighted processors and passes their progress to a
 * caller-supplied progressor. Backup validates the path and the active device and returns a
 * distinct negative code for each failed check. It then creates the target folder, and
 * CheckOptions translates the requested option bits into a separate bitmask for an
 * iTunesBackupProcessor placed at the front of Processors. Each processor receives this object as
 * its IProgressor, so its updates are scaled into its weight's share of overall progress. Stop
 * sets Interrupted and stops every processor. Results for iTunesBackuper are also reported as
 * contact and bookmark results when those were requested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using CYSAREX.Foundation.Data.Device;

using CYSAREX.Foundation;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.Processor.Backup;

namespace CYSAREX.Service.Backup
{
    public class BackupImpl : CYSAREX.Service.Core.IProgressor, IBackupService
    {
        #region private Memembers
        private ApplicationContext objApplicationContext;

        private CYSAREX.Foundation.IDeviceManager objDeviceManager;

        private CYSAREX.Service.Device.IDeviceService objDeviceService;

        private CYSAREX.Foundation.IEventAggregator objEventAggregator;

        /// <summary>
        /// Say whether contacts and bookmarks are reported through the iTunesBackuper result;
        /// Init() resets them to false and CheckOptions sets them from the requested options.
        /// </summary>
        private bool iTunesContacts;

        private bool iTunesBookmarks;
        #endregion

        #region constructor
        public BackupImpl(ApplicationContext objApplicationContext)
        {
            this.objApplicationContext = objApplicationContext;

            objDeviceManager = objApplicationContext.GetDeviceManager();
            objDeviceService = objApplicationContext.GetDeviceService();
            objEventAggregator = objApplicationContext.GetEventAggregator();

            // The list is created once; Init clears it at the start of every run, so processors
            // from a previous run are dropped.
            this.Processors = new System.Collections.Generic.List<IProcessor>();
        }
        #endregion

        #region private members
        /// <summary>
        /// Resets all per-run state. Backup calls it first, before storing the new progressor.
        /// </summary>
        private void Init()
        {
            this.Processors.Clear();
            this.Processed = 0;
            this.Proportion = 0;
            this.Interrupted = false;

            this.iTunesContacts = false;
            this.iTunesBookmarks = false;
        }
        #endregion

        #region private properties
        private System.Collections.Generic.List<IProcessor> Processors { get; set; }

        private IProgressor Progressor { get; set; }

        /// <summary>
        /// Sum of the Proportion values of processors already run, whether they succeeded or
        /// failed.
        /// </summary>
        private double Processed { get; set; }

        /// <summary>
        /// Share of overall progress given to the processor currently running.
        /// </summary>
        private double Proportion { get; set; }

        private bool Interrupted { get; set; }
        #endregion

        #region public properties
        /// <summary>
        /// Set only when the processing loop runs; Init does not reset it, so after a failed
        /// validation it keeps the previous run's value.
        /// </summary>
        public string Folder { get; private set; }
        #endregion

        #region public interface
        /// <summary>
        /// Backup reads the device stored here through objDeviceService.ActiveDevice.
        /// </summary>
        public void SetCurrentDevice(CYSAREX.Foundation.Data.Device.IDeviceContext obj){
            if(objDeviceService != null){
                objDeviceService.ActiveDevice = obj;
            }
        }

        /// <summary>
        /// Returns 0 on success. Validation failures return -1 to -7 in the order checked, -8 for
        /// no processors, -9 if CheckOptions throws, and -10 on cancel. A failing iTunes
        /// processor's own code is returned instead.
        /// </summary>
        public Int32 Backup(CYSAREX.Service.Core.IProgressor objProgressor, UInt32 options, string localPath, DeviceDiskInfo ddi)
        {
            Int32 iResult = 0;

            try
            {
                this.Init();

                this.Progressor = objProgressor;
                // Started is reported before any validation, so even an early failure produces
                // Started, then Failured and Completed.
                this.OnProgressStarted(null);

                if (string.IsNullOrEmpty(localPath))
                {
                    iResult = -1;
                }
                else if (objApplicationContext == null)
                {
                    iResult = -2;
                }
                else if (objDeviceManager == null)
                {
                    iResult = -3;
                }
                else if (objDeviceService == null)
                {
                    iResult = -4;
                }
                else if (objDeviceService.ActiveDevice == null || objDeviceService.ActiveDevice.Property == null)
                {
                    iResult = -5;
                }
                else
                {
                    // Both the service's device ID and the property UDID must be non-empty; either
                    // missing gives -6.
                    string deviceId = objDeviceService.GetDeviceID(objDeviceService.ActiveDevice);
                    string udid = objDeviceService.ActiveDevice.Property.UniqueDeviceID;
                    if (string.IsNullOrEmpty(deviceId) || string.IsNullOrEmpty(udid))
                    {
                        iResult = -6;
                    }
                    else
                    {
                        if (!System.IO.Directory.Exists(localPath))
                        {
                            try
                            {
                                // Creation exceptions are swallowed; the existence check that
                                // follows decides whether the run fails with -7.
                                System.IO.Directory.CreateDirectory(localPath);
                            }
                            catch { }

                            if (!System.IO.Directory.Exists(localPath))
                            {
                                iResult = -7;
                            }
                        }

                        if (iResult == 0)
                        {
                            try
                            {
                                // Any exception from CheckOptions, including one raised while
                                // constructing the processor, is mapped to -9.
                                this.CheckOptions(options, localPath, udid, deviceId, ddi);
                                if (this.Processors.Count <= 0)
                                {
                                    iResult = -8;
                                }
                            }
                            catch
                            {
                                iResult = -9;
                            }
                        }

                        if (iResult == 0)
                        {
                            ulong all = 0;

                            foreach (IProcessor pro in this.Processors)
                            {
                                all += pro.Weight();
                            }


                            // The order of Processors is the run order; CheckOptions puts the
                            // iTunes processor at index 0.
                            foreach (IProcessor pro in this.Processors)
                            {
                                // Cancellation is checked only between processors. Stop sets
                                // Interrupted, and the progressor can also cancel, but a running
                                // processor is not interrupted by this check.
                                if (this.Interrupted || this.OnProgressCancelled())
                                {
                                    iResult = -10;
                                    break;
                                }

                                // Example: weights 30 and 70 give proportions 0.3 and 0.7, so the
                                // second processor reports within the range 0.3 to 1.0.
                                this.Proportion = (double)pro.Weight() / (double)all;

                                int ret = -1;
                                try
                                {
                                    // An exception from Process leaves ret at -1, so it counts as
                                    // a failure.
                                    ret = pro.Process(this);
                                }
                                catch { }

                                // The share is added whether or not the processor succeeded, so
                                // later progress keeps advancing.
                                this.Processed += this.Proportion;
                                if (ret != 0)
                                {
                                    this.OnProgressFailured(ret, pro.Type());

                                    // Only a failure of the iTunes processor ends the run;
                                    // failures of other processors are reported and the loop
                                    // continues.
                                    if (pro is iTunesBackupProcessor)
                                    {
                                        iResult = ret;
                                        break;
                                    }
                                }
                            }
                            // Example: localPath "D:\bk" and udid "abc" give Folder "D:\bk\abc".
                            this.Folder = Path.Combine(localPath,udid);
                        }
                        

                    }
                }

                // An iTunes processor failure is reported twice: once with its processor type
                // inside the loop, and again here with a null object.
                if (iResult != 0)
                {
                    this.OnProgressFailured(iResult, null);
                }
                // Completed is sent on every run that reaches this point, including failed ones.
                this.OnProgressCompleted(null);
            }
            catch (Exception){
			}

            // If the outer catch swallowed an exception, this returns whatever code had been
            // reached, which may still be 0.
            return iResult;
        }

        /// <summary>
        /// Processors are stopped immediately, and the Interrupted flag keeps the loop from
        /// starting the next one.
        /// </summary>
        public void Stop()
        {
            this.Interrupted = true;

            if (this.Processors != null && this.Processors.Count > 0)
            {
                foreach (IProcessor processor in this.Processors)
                {
                    processor.Stop();
                }
            }
        }
        #endregion

        #region override IProgressor delegates
        public void OnProgressStarted(object obj)
        {
            if (this.Progressor != null)
            {
                this.Progressor.OnProgressStarted(obj);
            }
        }
        public void OnProgressCompleted(object obj)
        {
            if (this.Progressor != null)
            {
                this.Progressor.OnProgressCompleted(obj);
            }
        }
        /// <summary>
        /// Maps a processor's own progress into the overall range. Example: with Processed 0.3,
        /// Proportion 0.7 and dblProgress 0.5, the caller sees 0.3 + 0.35 = 0.65.
        /// </summary>
        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            if (this.Progressor != null)
            {
                this.Progressor.OnProgressUpdated(this.Processed + this.Proportion * dblProgress, args);
            }
        }
        public void OnProgressSucceed(object obj)
        {
            if (this.Progressor != null)
            {
                // The iTunes backup also covers contacts and bookmarks when requested, so its
                // result is first reported under those processor types.
                if (obj is ProcessorType && ProcessorType.iTunesBackuper == (ProcessorType)obj)
                {
                    if (this.iTunesContacts)
                    {
                        this.Progressor.OnProgressSucceed(ProcessorType.DeviceContactBackuper);
                    }

                    if (this.iTunesBookmarks)
                    {
                        this.Progressor.OnProgressSucceed(ProcessorType.DeviceBookmarkBackuper);
                    }
                }

                // The original object is always forwarded after any extra results.
                Progressor.OnProgressSucceed(obj);
            }
        }
        public void OnProgressFailured(int iError, object obj)
        {
            if (this.Progressor != null)
            {
                // Applies the same fan-out as OnProgressSucceed, using the same error code for
                // each extra type.
                if (obj is ProcessorType && ProcessorType.iTunesBackuper == (ProcessorType)obj)
                {
                    if (this.iTunesContacts)
                    {
                        this.Progressor.OnProgressFailured(iError, ProcessorType.DeviceContactBackuper);
                    }

                    if (this.iTunesBookmarks)
                    {
                        this.Progressor.OnProgressFailured(iError, ProcessorType.DeviceBookmarkBackuper);
                    }
                }

                Progressor.OnProgressFailured(iError, obj);
            }
        }
        /// <summary>
        /// Returns false when there is no progressor.
        /// </summary>
        public bool OnProgressCancelled()
        {
            bool cancel = false;

            if (this.Progressor != null)
            {
                cancel = Progressor.OnProgressCancelled();
            }

            return cancel;
        }
        #endregion

        #region private members
        /// <summary>
        /// Several requested bits can map to the same target bit: 16 and 32 both set 512, 64 and
        /// 0x2000000 both set 1024, and 32 comes with Contacts, Calendar, Reminder and Voice Mail.
        /// Unrecognized bits are ignored.
        /// </summary>
        private void CheckOptions(UInt32 options, string localPath, string udid, string deviceId, DeviceDiskInfo ddi)
        {
            Int32 iTunesOptions = 0;

            #region Contacts
            // Example: options 2 | 8 = 10 give iTunesOptions 8 | 32 | 256 = 296 and set both
            // iTunesContacts and iTunesBookmarks.
            if ((2 & options) != 0)
            {
                this.iTunesContacts = true;
                iTunesOptions |= 8;
                iTunesOptions |= 32;
            }
            #endregion

            #region Calendar
            if ((4 & options) != 0)
            {
                iTunesOptions |= 128;
                iTunesOptions |= 32;
            }
            #endregion

            #region Reminder
            if ((0x80000 & options) != 0)
            {
                iTunesOptions |= 0x2000000;
                iTunesOptions |= 32;
            }
            #endregion

            #region Bookmarks
            if ((8 & options) != 0)
            {
                this.iTunesBookmarks = true;
                iTunesOptions |= 256;
            }
            #endregion

            #region Album
            if ((16 & options) != 0)
            {
                iTunesOptions |= 512;
            }
            #endregion

            #region Camera Roll
            if ((32 & options) != 0)
            {
                iTunesOptions |= 512;
            }
            #endregion

            #region Voice Mail
            if ((128 & options) != 0)
            {
                iTunesOptions |= 64;
                iTunesOptions |= 32;
            }
            #endregion

            #region System Call
            if ((0x800 & options) != 0)
            {
                iTunesOptions |= 0x1000;
            }
            #endregion

            #region Messages
            if ((4096 & options) != 0)
            {
                iTunesOptions |= 2;
            }
            #endregion

            #region WhatsApp
            if ((0x2000 & options) != 0)
            {
                iTunesOptions |= 4;
            }
            #endregion

            #region WeChat
            if ((0x200000 & options) != 0)
            {
                iTunesOptions |= 0x40000;
            }
            #endregion

            #region Line
            if ((0x4000 & options) != 0)
            {
                iTunesOptions |= 2048;
            }
            #endregion

            #region Viber
            if ((0x8000 & options) != 0)
            {
                iTunesOptions |= 8192;
            }
            #endregion

            #region Call of Duty
            if ((0x20000 & options) != 0)
            {
                iTunesOptions |= 0x8000;
            }
            #endregion

            #region Kik
            if ((0x800000 & options) != 0)
            {
                iTunesOptions |= 0x1000000;
            }
            #endregion

            #region Snapchat
            if ((0x1000000 & options) != 0)
            {
                iTunesOptions |= 0x20000;
            }
            #endregion

            #region Tinder
            if ((0x400000 & options) != 0)
            {
                iTunesOptions |= 0x800000;
            }
            #endregion

            #region Provision Profile
            if ((64 & options) != 0)
            {
                iTunesOptions |= 1024;
            }
            #endregion

            #region App
            if ((0x2000000 & options) != 0)
            {
                iTunesOptions |= 1024;
            }
            #endregion

            #region Apple Music
            // Adds 32 only if it is not already set; because OR is idempotent, the result is the
            // same either way.
            if ((0x1 & options) != 0 && (32 & iTunesOptions) == 0)
            {
                iTunesOptions |= 32;
            }
            #endregion

            #region UCBrowser
            if ((0x4000000 & options) != 0)
            {
                iTunesOptions |= 0x20000000;
            }
            #endregion

            #region Crash Report
            if ((0x10000000 & options) != 0)
            {
                iTunesOptions |= 0x10000000;
            }
            #endregion

            #region Device Info
            if ((0x8000000 & options) != 0)
            {
                iTunesOptions |= 0x40000000;
            }
            #endregion

            #region All
            // When every bit is requested, the whole mask is replaced with 0. iTunesContacts and
            // iTunesBookmarks stay true because bits 2 and 8 are set.
            if (UInt32.MaxValue == options)
            {
                iTunesOptions = 0;
            }
            #endregion

            // Inserted at index 0 so it runs first. The last argument is the used disk space:
            // total capacity minus available space, converted to ulong.
            this.Processors.Insert(0, new iTunesBackupProcessor(this.objApplicationContext, iTunesOptions, localPath, (ulong)(ddi.TotalDiskCapacity - ddi.TotalDataAvailable)));
        }
        #endregion
    }
}
