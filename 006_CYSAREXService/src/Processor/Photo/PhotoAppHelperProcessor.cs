/*
 * Runs a polling loop that takes the active device's helper app through install, permission and
 * open states, and reports each state to the caller's progressor. Process checks the managers and
 * the device on every pass, then asks the photo manager whether the app is installed and opened,
 * and sends a state through OnStarted only when it differs from the last one sent. Installation
 * never starts by itself: while Process loops, another caller must set the request flag through
 * InstallAppHelper. Stop ends the loop by setting Interrupted and cancelling the photo manager's
 * check-app operation. Progress updates, failures and cancellation queries from the install
 * handler go to the same progressor.
 */
using System;
using System.Diagnostics;
using CYSAREX.Foundation;
using CYSAREX.Service.Core;
using CYSAREX.Service.Device;
using CYSAREX.Service.Data;
using CYSAREX.Service.MessageHandler;
using CYSAREX.Service.MessageHandler.Apps;

namespace CYSAREX.Service.Processor.Photo
{
    public class PhotoAppHelperProcessor : IProcessor, IProgressor
    {
        private ApplicationContext              _AppContext;
        private IPhotoManager                   _PhotoManager;
        private IDeviceMediaManager             _DeviceMediaManager;
        private IDeviceService                  _DeviceService;
        private IEventAggregator                _EventAggregator;
        private IAppManager                     _AppManager;

        #region Constructors
        /// <summary>
        /// Reads each collaborator from the context once. A null photo manager or device service is
        /// not an error here; Process and CheckAppHelper report them as -3 and -4.
        /// </summary>
        public PhotoAppHelperProcessor(ApplicationContext objAppContext)
        {
            _AppContext             = objAppContext;
            _PhotoManager           = objAppContext.GetPhotoManager();
            _AppManager             = objAppContext.GetAppManager();
            _DeviceMediaManager     = objAppContext.GetDeviceMediaManager();
            _DeviceService          = objAppContext.GetDeviceService();
            _EventAggregator        = objAppContext.GetEventAggregator();

            TypeOfProcessor         = ProcessorType.DevicePhotoImporter;
            Progressor              = null;
            Interrupted             = false;
            Installed               = false;

            State                   = AppHelperState.None;


            // Initializer does not touch Spaces or TotalSpace, so between runs only
            // TotalSpaceProcessed is cleared.
            Spaces                  = null;
            TotalSpace              = 0;
            TotalSpaceProcessed     = 0;
        }

        /// <summary>
        /// Also drops the progressor, so the previous run's caller gets no notifications until
        /// Process assigns the new one.
        /// </summary>
        private void Initializer()
        {
            Progressor              = null;
            Interrupted             = false;
            Installed               = false;
            State                   = AppHelperState.None;

            TotalSpaceProcessed     = 0;
        }
        #endregion

        #region Private Properties
        private ProcessorType TypeOfProcessor { get; set; }
        private IProgressor Progressor { get; set; }
        private bool Interrupted { get; set; }
        /// <summary>
        /// Install request flag, set by InstallAppHelper. Process reads it and clears it before
        /// making one install attempt.
        /// </summary>
        private bool Installed { get; set; }

        /// <summary>
        /// Last state sent to the progressor. Comparing against it means NeedInstallApp,
        /// NeedOpenPermit and NeedOpenApp are sent once per change, not on every 10 ms pass.
        /// </summary>
        private AppHelperState  State { get; set; }
        private ulong[]         Spaces { get; set; }
        private ulong           TotalSpace { get; set; }
        private ulong           TotalSpaceProcessed { get; set; }
        #endregion

        public ProcessorType Type()
        {
            return TypeOfProcessor;
        }

        public ulong Weight()
        {
            return 0;
        }

        /// <summary>
        /// Returns 1 if the app is not installed, 2 if it is opened (open result 0), and 3
        /// otherwise. The negative codes are returned as soon as a check fails.
        /// </summary>
        public int CheckAppHelper()
        {
            int iRetVal = 0;

            if ( _PhotoManager == null )
            {
                return -3;
            }

            if ( _DeviceService == null )
            {
                return -4;
            }

            if ( _DeviceService.ActiveDevice == null )
            {
                return -5;
            }

            var strDevice = _DeviceService.GetDeviceID(_DeviceService.ActiveDevice);
            if(string.IsNullOrEmpty(strDevice) == true)
            {
                return -6;
            }

            if(_PhotoManager.IsAppInstalled(strDevice) == false)
            {
                iRetVal                 = 1;
            }
            else
            {
                // Unlike Process, every nonzero open result maps to 3, including 5 and 6, so this
                // method cannot tell a missing permission from an app that is not open.
                int iOpened = _PhotoManager.IsAppOpened(strDevice);
                if(iOpened == 0)
                {
                    iRetVal             = 2;
                }
                else
                {
                    iRetVal             = 3; 
                }
            }

            return iRetVal;
        }

        public int Process(IProgressor progressor)
        {
            int iRetVal                     = 0;

            // Installed is cleared here, so an install request made before Process starts is
            // dropped. State is reset as well, so the current state is reported again on the next
            // run.
            Initializer();
            this.Progressor                 = progressor;

            // Each pass checks the managers and the device again, so a device that disappears
            // while waiting ends the run with -5. Otherwise the loop ends only on AllNormal, an
            // install failure or Stop.
            do
            {
                if ( _PhotoManager == null )
                {
                    iRetVal                 = -3;
                    break;
                }

                if ( _DeviceService == null )
                {
                    iRetVal                 = -4;
                    break;
                }

                if ( _DeviceService.ActiveDevice == null )
                {
                    iRetVal                 = -5;
                    break;
                }

                // A Stop seen here leaves iRetVal at 0, so a cancelled run returns 0 and no
                // failure state is sent.
                if(Interrupted == true)
                {
                    break;
                }

                string strDevice            = _DeviceService.GetDeviceID(_DeviceService.ActiveDevice);
                if(string.IsNullOrEmpty(strDevice) == true)
                {
                    iRetVal                 = -6;
                    break;
                }

                if(_PhotoManager.IsAppInstalled(strDevice) == false)
                {
                    {
                        // Sent on entering the not-installed state. Later passes stay quiet while
                        // they wait for an install request.
                        if(State != AppHelperState.NeedInstallApp)
                        {
                            State   = AppHelperState.NeedInstallApp;
                            OnStarted(State);
                        }
                    }

                    // The flag is cleared before installing, so one request gives one attempt. A
                    // request made during the install starts another attempt on a later pass.
                    if(this.Installed == true)
                    {
                        this.Installed = false;
                        //Action#1 iTunes Syncing
                        _DeviceMediaManager.iTunesSyncing(strDevice,"https://app-sync.example/sync");
                        //Action#2 Install App
                        AppInstallMsgHandler msgHandlerAppInstall = new AppInstallMsgHandler(_EventAggregator, this);
                        // The handler gets the event aggregator and this processor, and it is
                        // subscribed only for the duration of InstallApp.
                        msgHandlerAppInstall.Subscribe();

                        // A result of 0 means success. The package path is the base directory with
                        // a fixed file name appended directly, with no separator added.
                        int iInstalled = _AppManager.InstallApp(strDevice, AppDomain.CurrentDomain.BaseDirectory + "iCareFone-2.2.0.ipa");

                        msgHandlerAppInstall.Unsubscribe();
                        
                        // After a successful install the open check runs at once. Results 5 and 6
                        // set prompt states and polling continues. Any other nonzero result
                        // changes nothing and the loop polls again.
                        if(iInstalled == 0)
                        {
                            int iOpened = _PhotoManager.IsAppOpened(strDevice);
                            if(iOpened == 0)
                            {
                                OnStarted(AppHelperState.AllNormal);
                                break;
                            }
                            else if(5 == iOpened)
                            {
                                if(State != AppHelperState.NeedOpenPermit)
                                {
                                    State = AppHelperState.NeedOpenPermit;
                                    OnStarted(State);
                                }
                            }
                            else if(6 == iOpened)
                            {
                                if(State != AppHelperState.NeedOpenApp)
                                {
                                    State = AppHelperState.NeedOpenApp;
                                    OnStarted(State);
                                }
                            }
                        }
                        else
                        {
                            // State is not updated and iRetVal stays 0, so the failure reaches the
                            // caller only through the progressor.
                            OnStarted(AppHelperState.InstallAppFailed);
                            break;
                        }
                    }
                }
                else
                {
                    // Uses the same open-result mapping as after an install. 0 ends the run with
                    // AllNormal; 5 and 6 give the permission and open prompts.
                    int iOpened = _PhotoManager.IsAppOpened(strDevice);
                    if(iOpened == 0)
                    {
                        OnStarted(AppHelperState.AllNormal);
                        break;
                    }
                    else if(5 == iOpened)
                    {
                        if(State != AppHelperState.NeedOpenPermit)
                        {
                            State = AppHelperState.NeedOpenPermit;
                            OnStarted(State);
                        }
                    }
                    else if(6 == iOpened)
                    {
                        if(State != AppHelperState.NeedOpenApp)
                        {
                            State = AppHelperState.NeedOpenApp;
                            OnStarted(State);
                        }
                    }
                }
                // Limits polling to one device query round per pass, with about 10 ms between
                // rounds.
                System.Threading.Thread.Sleep(10);
            }while(Interrupted == false);

            // Only validation failures set a nonzero code. They are also sent as InstallAppFailed,
            // so the progressor sees the same state for a missing device and a failed install; the
            // return value tells them apart.
            if(iRetVal != 0)
            {
                OnStarted(AppHelperState.InstallAppFailed);
            }

            return iRetVal;
        }

        public void Stop()
        {
            // Process sees this at its next loop check, whether in the Interrupted test or the
            // while condition.
            Interrupted             = true;

            if ( _PhotoManager != null )
            {
                // Also asks the photo manager to cancel any operation of the check-app type.
                _PhotoManager.CancelOperation(Foundation.Data.Photo.PhotoOperationType.PhotoOperationTypeCheckApp);
            }
        }

        public void InstallAppHelper()
        {
            // Matters only while Process is running and the app is missing, because Process clears
            // the flag when it starts.
            Installed               = true;
        }

        #region Notify Processing
        private void OnStarted(AppHelperState state)
        {
            if(Progressor != null)
            {
                Progressor.OnProgressStarted(state);
            }
        }

        private void OnCompleted()
        {
            if(Progressor != null)
            {
                Progressor.OnProgressCompleted(null);
            }
        }

        /// <summary>
        /// Start, completion and success notices from the install are ignored; this processor
        /// reports its own states through OnStarted.
        /// </summary>
        public void OnProgressStarted(object obj)
        {
        }

        public void OnProgressCompleted(object obj)
        {
        }

        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            if(Progressor == null)
            {
                return;
            }
            Progressor.OnProgressUpdated(dblProgress, args);
        }

        public void OnProgressSucceed(object obj)
        {
        }

        /// <summary>
        /// iError is passed through, but the payload is replaced with this processor's type so the
        /// caller can tell which processor failed.
        /// </summary>
        public void OnProgressFailured(int iError, object obj)
        {
            if(this.Progressor != null)
            {
                this.Progressor.OnProgressFailured(iError, this.TypeOfProcessor);
            }
        }

        public bool OnProgressCancelled()
        {
            // This processor's own Stop takes precedence. Otherwise the caller's progressor
            // decides, so a cancel from either side counts.
            bool blRetVal = this.Interrupted;

            if(blRetVal == false && this.Progressor != null)
            {
                blRetVal = Progressor.OnProgressCancelled();
            }

            return blRetVal;
        }
        #endregion
    }
}
