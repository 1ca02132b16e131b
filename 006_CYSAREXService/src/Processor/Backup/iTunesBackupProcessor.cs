/*
 * Runs a device backup into a local folder through the device manager, and reports its progress,
 * its result and the final backup folder. Process resolves the device ID and stores it in Handle
 * so that Stop can call StopBackup for it. It subscribes a BackupMsgHandler built on this
 * processor for the duration of DeviceBackup, and on success replaces Folder with the folder that
 * handler reports. The two Process overloads differ only in where the device comes from: the
 * device service's active device or an explicit context. Start and completion go to the outer
 * progressor with the processor type, with success or failure reported in between.
 */
using System;

namespace CYSAREX.Service.Processor.Backup
{
    public class iTunesBackupProcessor: Core.IProcessor, Core.IProgressor
    {
        private ApplicationContext                  objApplicationContext   =   null;
        private Foundation.IDeviceManager           objDeviceManager        =   null;
        private Device.IDeviceService               objDeviceService        =   null;
        private Foundation.IEventAggregator         objEventAggregator      =   null;

        /// <summary>
        /// iFilter is passed unchanged to DeviceBackup; a ulWeight of 0 makes Weight fall back to a
        /// fixed default.
        /// </summary>
        public iTunesBackupProcessor( ApplicationContext objApplicationContext , int iFilter , string localPath , ulong ulWeight = 0 )
        {
            this.objApplicationContext  =   objApplicationContext;
            this.objDeviceManager       =   objApplicationContext.GetDeviceManager();
            this.objDeviceService       =   objApplicationContext.GetDeviceService();
            this.objEventAggregator     =   objApplicationContext.GetEventAggregator();
            this.Filter                 =   iFilter;
            this.Folder                 =   localPath;
            this.WeightExpected         =   ulWeight; 
            this.TypeOfProcessor        =   Data.ProcessorType.iTunesBackuper;   
            this.Progressor             =   null;
            this.Interrupted            =   false;
            this.Handle                 =   null;
        }

        private void                                Initializer()
        {      
            this.Progressor             =   null;
            this.Interrupted            =   false;
            this.Handle                 =   null;
        }

        public Data.ProcessorType                   TypeOfProcessor     { get; private set; }
        private Core.IProgressor                    Progressor          { get; set; }
        private bool                                Interrupted         { get; set; }
        private int                                 Filter              { get; set; }
        /// <summary>
        /// Holds the target folder until a Process call succeeds, and then the folder the backup
        /// handler reported; callers read the result here.
        /// </summary>
        public string                               Folder              { get; private set; }
        private ulong                               WeightExpected      { get; set; }
        /// <summary>
        /// Device ID of the current backup. It is set once the ID is known and cleared at the start
        /// of every Process; Stop uses it to reach the running backup.
        /// </summary>
        private string                              Handle              { get; set; }

        public Data.ProcessorType                   Type()
        {
            return this.TypeOfProcessor;
        }

        /// <summary>
        /// A ulong cannot be negative, so this check only catches 0, which is replaced by the
        /// constant below; any other expected weight is returned as given.
        /// </summary>
        public ulong                                Weight()
        {
            ulong ul        =   this.WeightExpected;
            if( ul <= 0 )
            {
                ul = 53687091200;
            }
            return ul;
        }

        /// <summary>
        /// Return codes are 0 for success, -1 for an empty folder, -2 for no device manager, -3 for
        /// no device service, -4 for no active device and -5 for an empty device ID; any other
        /// value is DeviceBackup's own result.
        /// </summary>
        public int                                  Process( Core.IProgressor progressor )
        {
            int iResult     =   0;

            // Clears Handle, so a Stop made before the device ID is known only sets the flag and
            // does not call StopBackup.
            Initializer();

            this.Progressor                         =   progressor;
            
            OnStarted();


            this.objApplicationContext.WriteLog("iTunesBackupProcessor : iTunes Backup Started.");
            if( string.IsNullOrEmpty(this.Folder) )
            {
                iResult                             =   -1; goto end;
            }

            if( this.objDeviceManager == null )
            {
                iResult                             =   -2; goto end;
            }

            if( this.objDeviceService == null )
            {
                iResult                             =   -3; goto end;
            }

            Foundation.Data.Device.IDeviceContext device_context         =    this.objDeviceService.ActiveDevice;
            if( device_context == null  )
            {
                iResult                             =   -4; goto end;
            }

            string deviceID                         =   this.objDeviceService.GetDeviceID(device_context);
            if( string.IsNullOrEmpty(deviceID) )
            {
                iResult                             =   -5; goto end;
            }
            // Set before DeviceBackup starts, so a Stop made while DeviceBackup runs can pass this
            // ID to StopBackup.
            this.Handle                          =   deviceID;

            MessageHandler.Backup.BackupMsgHandler msgHandler   =    new MessageHandler.Backup.BackupMsgHandler( objEventAggregator , this );
            msgHandler.Subscribe();

            // Its result becomes the Process return code unchanged.
            iResult                             =   this.objDeviceManager.DeviceBackup(deviceID, this.Folder, Filter, 0);

            msgHandler.Unsubscribe();

            log4net.LogManager.GetLogger("iTunesBackupProcessor").Info(string.Format("iTunesBackupProcessor : iTunes Backup Result:{0}", iResult));

            if( iResult == 0 )
            {
                // Folder changes only on success; the next Process call then backs up into this
                // reported folder. On failure it keeps the earlier path.
                this.Folder                         =   msgHandler.Folder;
            }

        end:
            if( iResult != 0 )
            {
                // A failure is written to the application log with its code and then reported to
                // the progressor; success goes to OnProgressSucceed. Completion follows in either
                // case.
                this.objApplicationContext.WriteLog("iTunesBackupProcessor : iTunes Backup Failed. Error Code : {0:D}", iResult);
                OnProgressFailured(iResult, null);
            }
            else
            {
                OnProgressSucceed(null);
            }

            OnCompleted();
            this.objApplicationContext.WriteLog("iTunesBackupProcessor : iTunes Backup Ended.");
            return iResult;
        }

        /// <summary>
        /// Follows the same steps as the other overload, except that the device is the given
        /// context instead of the active device, and the result is not written to the log4net
        /// logger. A null context returns -4.
        /// </summary>
        public int  Process(Core.IProgressor progressor, Foundation.Data.Device.IDeviceContext _objDeviceContext)
        {
            int iResult = 0;

            Initializer();

            this.Progressor = progressor;

            OnStarted();

            this.objApplicationContext.WriteLog("iTunesBackupProcessor : iTunes Backup Started.");
            if (string.IsNullOrEmpty(this.Folder))
            {
                iResult = -1; goto end;
            }

            if (this.objDeviceManager == null)
            {
                iResult = -2; goto end;
            }

            if (this.objDeviceService == null)
            {
                iResult = -3; goto end;
            }

            Foundation.Data.Device.IDeviceContext device_context = _objDeviceContext;
            if (device_context == null)
            {
                iResult = -4; goto end;
            }

            string deviceID = this.objDeviceService.GetDeviceID(device_context);
            if (string.IsNullOrEmpty(deviceID))
            {
                iResult = -5; goto end;
            }
            this.Handle = deviceID;

            MessageHandler.Backup.BackupMsgHandler msgHandler = new MessageHandler.Backup.BackupMsgHandler(objEventAggregator, this);
            msgHandler.Subscribe();

            iResult = this.objDeviceManager.DeviceBackup(deviceID, this.Folder, Filter, 0);

            msgHandler.Unsubscribe();

            if (iResult == 0)
            {
                this.Folder = msgHandler.Folder;
            }

        end:
            if (iResult != 0)
            {
                this.objApplicationContext.WriteLog("iTunesBackupProcessor : iTunes Backup Failed. Error Code : {0:D}", iResult);
                OnProgressFailured(iResult, null);
            }
            else
            {
                OnProgressSucceed(null);
            }

            OnCompleted();
            this.objApplicationContext.WriteLog("iTunesBackupProcessor : iTunes Backup Ended.");
            return iResult;
        }

        /// <summary>
        /// Sets the flag and, once a device ID is stored, also asks the device manager to stop that
        /// backup. Handle is not cleared when Process ends, so a Stop after a run still calls
        /// StopBackup with the last device ID until the next Process clears it. Process never reads
        /// Interrupted; only OnProgressCancelled does.
        /// </summary>
        public void                                 Stop()
        {
            this.Interrupted        =   true;

            if ((this.objDeviceManager != null) && (string.IsNullOrEmpty(this.Handle) == false))
            {
                this.objApplicationContext.WriteLog("iTunesBackupProcessor : Backup Stopping ...");
                this.objDeviceManager.StopBackup(this.Handle);
                this.objApplicationContext.WriteLog("iTunesBackupProcessor : Backup Stopped.");
            }
        }

        /// <summary>
        /// OnStarted and OnCompleted send start and completion with the processor type. The
        /// OnProgressStarted and OnProgressCompleted methods below do nothing, so those events
        /// arriving at this processor are not passed on.
        /// </summary>
        public void                                 OnStarted()
        {
            if( this.Progressor != null )
            {
                this.Progressor.OnProgressStarted( this.TypeOfProcessor );
            }
        }

        public void                                 OnCompleted()
        {
            if( this.Progressor != null )
            {
                this.Progressor.OnProgressCompleted( this.TypeOfProcessor );
            }
        }

        public void                                 OnProgressStarted(object obj)
        {
            return;
        }

        public void                                 OnProgressCompleted(object obj)
        {
            return;
        }

        /// <summary>
        /// Updates are forwarded unchanged, including args.
        /// </summary>
        public void                                 OnProgressUpdated(double dblProgress, Core.ProgressMsgArgs args)
        {
            if( this.Progressor != null )
            {
                this.Progressor.OnProgressUpdated( dblProgress , args );
            }
        }

        public  void                                OnProgressSucceed(object obj)
        {
            if( this.Progressor != null )
            {
                this.Progressor.OnProgressSucceed( this.TypeOfProcessor );
            }
        }

        public  void                                OnProgressFailured(int iError, object obj)
        {
            if( this.Progressor != null )
            {
                this.Progressor.OnProgressFailured( iError , this.TypeOfProcessor );
            }
        }

        /// <summary>
        /// A local Stop counts as cancelled without asking the outer progressor. Otherwise the
        /// outer progressor's answer is returned, and with no progressor the result is false.
        /// </summary>
        public  bool                                OnProgressCancelled()
        {
            bool t      =   this.Interrupted;
            if( t == false )
            {
                if( this.Progressor != null )
                {
                    t   =   this.Progressor.OnProgressCancelled();
                }
            }
            return t;
        }


        /// <summary>
        /// Turns a bit set of options into backup filter bits in iFilter, and counts how many of
        /// the chosen options belong to the iTunes group and how many to the manager group. Bits
        /// are only ORed in and counters only incremented, so the caller must set iFilter and both
        /// counts to the starting values it wants added to. Option bits not tested below are
        /// ignored.
        /// </summary>
        private void CheckOptions(uint options, ref uint iTunesOptionCount, ref uint managerOptionCount, ref Int32 iFilter)
        {
            // Options 0x1, 0x40, 0x100, 0x200 and 0x400 count as manager options, and every other
            // tested bit counts as an iTunes option. Example: options 0x41 add 2 to
            // managerOptionCount and set filter bits 0x20 and 0x400000.
            if( (options & 0x00000001) != 0)
            {
                ++managerOptionCount;
                iFilter =  iFilter | 0x00000020;
            }
            if (( options & 0x00000002) != 0)
            {
                ++iTunesOptionCount;
                iFilter = iFilter | 0x00000008;
            }
            if( (options & 0x00000004) != 0)
            {
                ++iTunesOptionCount;
                iFilter = iFilter | 0x00000080;
            }
            if ((options & 0x00000008) != 0)
            {
                ++iTunesOptionCount;
                iFilter = iFilter | 0x00000100;
            }

            if ((options & 0x00000010) != 0)
            {
                ++iTunesOptionCount;
                iFilter = iFilter | 0x00000200;
            }

            // Options 0x10 and 0x20 both map to filter bit 0x200, so choosing both adds 2 to
            // iTunesOptionCount but sets the bit only once.
            if ((options & 0x00000020) != 0)
            {
                ++iTunesOptionCount;
                iFilter = iFilter | 0x00000200;
            }

            if ((options & 0x00000040) != 0)
            {
                ++managerOptionCount;
                iFilter = iFilter | 0x00400000;
            }

            if ((options & 0x00000080) != 0)
            {
                ++iTunesOptionCount;
                iFilter = iFilter | 0x00000040;
            }

            if ((options & 0x00000100) != 0)
            {
                ++managerOptionCount;
                iFilter = iFilter | 0x00080000;
            }

            if ((options & 0x00000200) != 0)
            {
                ++managerOptionCount;
                iFilter = iFilter | 0x00200000;
            }

            if ((options & 0x00000400) != 0)
            {
                ++managerOptionCount;
                iFilter = iFilter | 0x00100000;
            }

            if ((options & 0x00000800) != 0)
            {
                ++iTunesOptionCount;
                iFilter = iFilter | 0x00001000;
            }

            if ((options & 0x00001000) != 0)
            {
                ++iTunesOptionCount;
                iFilter = iFilter | 0x00000002;
            }

            if ((options & 0x00002000) != 0)
            {
                ++iTunesOptionCount;
                iFilter = iFilter | 0x00000004;
            }

            if ((options & 0x00004000) != 0)
            {
                ++iTunesOptionCount;
                iFilter = iFilter | 0x00000800;
            }

            if ((options & 0x00008000) != 0)
            {
                ++iTunesOptionCount;
                iFilter = iFilter | 0x00002000;
            }

            // This option sets the filter bit of the same value, 0x10000.
            if ((options & 0x00010000) != 0)
            {
                ++iTunesOptionCount;
                iFilter = iFilter | 0x00010000;
                iFilter = iFilter | 0x00010000;
            }

            if ((options & 0x00020000) != 0)
            {
                ++iTunesOptionCount;
                iFilter = iFilter | 0x00008000;
            }

            if ((options & 0x00040000) != 0)
            {
                ++iTunesOptionCount;
                iFilter = iFilter | 0x00004000;
            }
        }
    }
}
