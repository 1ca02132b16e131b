/*
 * Checks the active device's helper app once and installs it if it is missing, then reports the
 * resulting mode to the caller's progressor. Process validates the managers and the device, gets a
 * mode from the check method, and on NeedInstall runs the media manager's sync and the app
 * manager's install, then checks again. Unless an exception escapes, it always sends start, then
 * success or failure tagged with this processor's type, then completion carrying the mode. The
 * check method can also be called on its own.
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
    public class PhotoAppProcessor : IProcessor, IProgressor
    {
        private ApplicationContext              _AppContext;
        private IEventAggregator                _EventAggregator;
        private IPhotoManager                   _PhotoManager;
        private IDeviceMediaManager             _DeviceMediaManager;
        private IAppManager                     _AppManager;
        private IDeviceService                  _DeviceService;

        #region Constructors
        public PhotoAppProcessor(ApplicationContext objAppContext)
        {
            _AppContext             = objAppContext;
            _EventAggregator        = objAppContext.GetEventAggregator();
            _PhotoManager           = objAppContext.GetPhotoManager();
            _AppManager             = objAppContext.GetAppManager();
            _DeviceMediaManager     = objAppContext.GetDeviceMediaManager();
            _DeviceService          = objAppContext.GetDeviceService();

            TypeOfProcessor         = ProcessorType.iCareFoneAppInstaller;
            Progressor              = null;
            Interrupted             = false;
        }

        /// <summary>
        /// There is no install request flag here; whether to install is decided inside a single
        /// Process call.
        /// </summary>
        private void Initializer()
        {
            Progressor              = null;
            Interrupted             = false;
        }
        #endregion

        #region Private Properties
        private ProcessorType TypeOfProcessor { get; set; }
        private IProgressor Progressor { get; set; }
        private bool Interrupted { get; set; }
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
        /// Returns None when a manager, the device or its ID is missing, so None means the check
        /// could not run. Open result 0 gives Normal, 5 gives NeedOpenPermit and any other value
        /// gives NeedOpen.
        /// </summary>
        public iCareFoneAppMode iCareFoneAppCheck()
        {
            iCareFoneAppMode    mode = iCareFoneAppMode.None;

            if(_PhotoManager != null && _DeviceService != null)
            {
                // The cast means an active device that is not an IDeviceContext also yields None.
                var device = _DeviceService.ActiveDevice as Foundation.Data.Device.IDeviceContext;
                if(device != null)
                {
                    var strDevice = _DeviceService.GetDeviceID(device);
                    if(string.IsNullOrEmpty(strDevice) == false)
                    {
                        if(_PhotoManager.IsAppInstalled(strDevice) == false)
                        {
                            mode = iCareFoneAppMode.NeedInstall;
                        }
                        else
                        {
                            int iOpened = _PhotoManager.IsAppOpened(strDevice);
                            if(iOpened == 0)
                            {
                                mode = iCareFoneAppMode.Normal;
                            }
                            else if(5 == iOpened)
                            {
                                mode = iCareFoneAppMode.NeedOpenPermit;
                            }
                            else
                            {
                                mode = iCareFoneAppMode.NeedOpen;
                            }
                        }
                    }
                }
            }

            return mode;
        }

        public int Process(IProgressor progressor)
        {
            int iRetVal                     = 0;
            this.Initializer();

            this.Progressor                 = progressor;
            this.OnStarted();

            iCareFoneAppMode mode           = iCareFoneAppMode.None;

            // A single pass: every break jumps to the shared reporting below. Codes -1 to -5 here
            // differ from the helper processor's -3 to -6 for the same checks.
            do 
            {
                if ( _PhotoManager == null )
                {
                    iRetVal                 = -1;
                    break;
                }

                if ( _DeviceMediaManager == null )
                {
                    iRetVal                 = -2;
                    break;
                }

                if ( _DeviceService == null )
                {
                    iRetVal                 = -3;
                    break;
                }

                var device = _DeviceService.ActiveDevice;
                if ( device == null )
                {
                    iRetVal                 = -4;
                    break;
                }

                var strDevice               = _DeviceService.GetDeviceID(device);
                if(string.IsNullOrEmpty(strDevice) == true)
                {
                    iRetVal                 = -5;
                    break;
                }

                // Only NeedInstall triggers work; every other mode goes to completion unchanged.
                mode = iCareFoneAppCheck();
                if(iCareFoneAppMode.NeedInstall == mode)
                {
                    //Action#1 iTunes Syncing
                    _DeviceMediaManager.iTunesSyncing(strDevice,"https://app-sync.example/sync");
                    //Action#2 Install App
                    AppInstallMsgHandler msgHandlerAppInstall = new AppInstallMsgHandler(_EventAggregator, this);
                    msgHandlerAppInstall.Subscribe();

                    // The install result becomes the return code, so a nonzero result is also the
                    // error passed to OnProgressFailured.
                    iRetVal                 = _AppManager.InstallApp(strDevice, AppDomain.CurrentDomain.BaseDirectory + "iCareFone-2.2.0.ipa");

                    msgHandlerAppInstall.Unsubscribe();

                    if(iRetVal == 0)
                    {
                        // The app may still need permission or opening; that is reported as
                        // success, and the mode goes out with completion.
                        mode                = this.iCareFoneAppCheck();
                    }
                    else
                    {
                        // Completion then carries this failure mode along with the failure code.
                        mode                = iCareFoneAppMode.iCareFoneAppCheckFailed;
                    }
                }
            } while(false);

            // A validation failure leaves the mode at None. For example, with no active device
            // Process sends -4 as a failure and then completes with None.
            if(iRetVal == 0)
            {
                OnProgressSucceed(null);
            }
            else
            {
                OnProgressFailured(iRetVal, null);
            }

            OnCompleted(mode);

            return iRetVal;
        }

        public void Stop()
        {
            // OnProgressCancelled returns this flag, so anything that queries cancellation during
            // the install sees the stop.
            Interrupted = true;
        }

        #region Notify Processing
        private void OnStarted()
        {
            if(Progressor != null)
            {
                Progressor.OnProgressStarted(null);
            }
        }

        private void OnCompleted(iCareFoneAppMode mode)
        {
            if(Progressor != null)
            {
                Progressor.OnProgressCompleted(mode);
            }
        }

        /// <summary>
        /// Start and completion from the install are ignored; Process sends its own.
        /// </summary>
        public void OnProgressStarted(object obj)
        {
        }

        public void OnProgressCompleted(object obj)
        {
        }

        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            if(this.Progressor != null)
            {
                this.Progressor.OnProgressUpdated(dblProgress, args);
            }
        }

        /// <summary>
        /// Success, like failure, replaces the payload with this processor's type.
        /// </summary>
        public void OnProgressSucceed(object obj)
        {
            if(this.Progressor != null)
            {
                this.Progressor.OnProgressSucceed(this.TypeOfProcessor);
            }
        }

        public void OnProgressFailured(int iError, object obj)
        {
            if(this.Progressor != null)
            {
                this.Progressor.OnProgressFailured(iError, this.TypeOfProcessor);
            }
        }

        public bool OnProgressCancelled()
        {
            // This processor's own Stop takes precedence; otherwise the caller's progressor
            // decides.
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
