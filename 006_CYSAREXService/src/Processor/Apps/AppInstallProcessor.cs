/*
 * Installs a list of app package paths one at a time on the device the device service reports as
 * active, and passes install progress to an outer progressor. Process checks its dependencies and
 * the device ID. Then, for each path not listed in CancelPath, it subscribes a new
 * AppInstallMsgHandler built on this processor, calls InstallApp and unsubscribes the handler.
 * Stop and AddCancelPath can be called while Process runs: Stop ends the loop before the next
 * path, and AddCancelPath skips a path the loop has not yet reached. The progressor passed to
 * Process is kept for the whole run.
 */
using System;
using System.Collections.Generic;

namespace CYSAREX.Service.Processor.Apps
{
    public class AppInstallProcessor : Core.IProcessor, Core.IProgressor
    {
        private ApplicationContext                  objApplicationContext   = null;
        private Foundation.IAppManager              objAppManager           = null;
        private Device.IDeviceService               objDeviceService        = null;
        private Foundation.IEventAggregator         objEventAggregator      =   null;

        /// <summary>
        /// files must not be null, because Process reads its Count without a check. The list is
        /// kept by reference, so later changes by the caller are seen by Process.
        /// </summary>
        public AppInstallProcessor(ApplicationContext objApplicationContext , List<string> files )
        {
            this.objApplicationContext = objApplicationContext;
            this.objAppManager = objApplicationContext.GetAppManager();
            this.objDeviceService = objApplicationContext.GetDeviceService();
            this.objEventAggregator     =   objApplicationContext.GetEventAggregator();
            this.InsatllPath        =   files;
            this.TypeOfProcessor    =   Data.ProcessorType.DeviceAppInstall;   
            this.Progressor         =   null;
            this.Interrupted        =   false;
            this.InstallNumber      =   0;
            this.CancelPath         =   new List<string>();
            this.CancelPath.Clear();
        }

        private void            Initializer()
        {      
            this.Progressor         =   null;
            this.Interrupted        =   false;
        }

        private Data.ProcessorType                  TypeOfProcessor { get; set; }
        private Core.IProgressor                    Progressor      { get; set; }
        private bool                                Interrupted     { get; set; }
        private List<string>                        InsatllPath     { get; set; }
        private List<string>                        CancelPath      { get; set; }
        private int                                 InstallNumber   { get; set; }
        private List<Foundation.Data.App.AppInfoWrapper>   Apps         { get; set; }

        public Data.ProcessorType                   Type()
        {
            return this.TypeOfProcessor;
        }

        public ulong                                Weight()
        {
            return 0;
        }

        /// <summary>
        /// Returns 0 after the loop even when single installs fail; those failures reach the
        /// progressor only through OnProgressFailured. Negative codes mean a precondition failed:
        /// -1 empty path list, -2 no app manager, -3 no device service, -4 no active device, -5
        /// empty device ID.
        /// </summary>
        public int                                  Process( Core.IProgressor progressor )
        {
            int iResult         =   0;

            // Clears the progressor and the interrupt flag left by an earlier run, so a Stop
            // called before Process has no effect on this run.
            Initializer();

            this.Progressor     =   progressor;

            if( this.InsatllPath.Count <= 0 )
            {
                iResult         =   -1; goto end;
            }

            if( this.objAppManager == null )
            {
                iResult         =   -2; goto end;
            }


            if( this.objDeviceService == null )
            {
                iResult         =   -3; goto end;
            }

            Foundation.Data.Device.IDeviceContext device_context        =   this.objDeviceService.ActiveDevice;
            if( device_context == null  )
            {
                iResult         =   -4; goto end;
            }

            string deviceID     =   this.objDeviceService.GetDeviceID(device_context);
            if( string.IsNullOrEmpty(deviceID) )
            {
                iResult         =   -5; goto end;
            }

            // INSTALLATION APPS
            for( int iRecordInstall = 0 ; iRecordInstall < InsatllPath.Count && !this.Interrupted; ++iRecordInstall)
            {
                bool bIsCancel = false;
                // InstallNumber is the zero-based index of the current path, and the progress
                // callbacks copy it into Current; a skipped path still advances it. Example: paths
                // [a, b, c] with b cancelled installs a at index 0 and c at index 2.
                InstallNumber = iRecordInstall;
                
                //Check Cancel
                for ( int iCancelPath = 0 ;  iCancelPath < CancelPath.Count; ++iCancelPath )
                {
                    // Uses exact, case-sensitive string comparison, so a cancel entry must match
                    // the path exactly as it was passed in.
                    if(InsatllPath[iRecordInstall] == CancelPath[iCancelPath])
                    {
                        bIsCancel = true;
                        break;
                    }
                }
                if(bIsCancel)
                {
                    continue;
                }
                
                // Install Apps
                MessageHandler.Apps.AppInstallMsgHandler msgHandler = new MessageHandler.Apps.AppInstallMsgHandler(objEventAggregator, this);
                msgHandler.Subscribe();

                int iInstallResult = this.objAppManager.InstallApp(deviceID, InsatllPath[iRecordInstall]);

                msgHandler.Unsubscribe();
                // A failed install is reported with its own code, and the loop carries on with the
                // next path.
                if (iInstallResult != 0)
                {
                    OnProgressFailured(iInstallResult, null);
                }
                
            }

        end:
            if( iResult != 0 )
            {
                OnProgressFailured(iResult, null);
            }

            // Completion is sent in every case: success, a failed precondition or a stop.
            if( this.Progressor != null )
            {
                this.Progressor.OnProgressCompleted(null);
            }

            this.InstallNumber  =   0;
            // Cancellations apply to one run only; the list is emptied so the next Process starts
            // with none.
            this.CancelPath.Clear();

            return iResult;
        }

        /// <summary>
        /// Only sets the flag. An InstallApp call that is already running continues, and the loop
        /// stops before the next path.
        /// </summary>
        public void                                 Stop()
        {
            this.Interrupted        =   true;
        }

        /// <summary>
        /// Adding a path after the loop has passed it has no effect.
        /// </summary>
        public  void AddCancelPath(string path)
        {
            this.CancelPath.Add(path);
        }

        /// <summary>
        /// Start and completion reported to this processor are passed on as progress updates with
        /// the values -1 and -2, tagged with the current path index. The outer completion event is
        /// sent only once, by Process.
        /// </summary>
        public void                                 OnProgressStarted(object obj)
        {
            if (this.Progressor != null)
            {
                Core.ProgressMsgArgs args = new Core.ProgressMsgArgs();
                args.Current = InstallNumber;
                this.Progressor.OnProgressUpdated(-1, args);
            }
            
        }

        public void                                 OnProgressCompleted(object obj)
        {
            if (this.Progressor != null)
            {
                Core.ProgressMsgArgs args = new Core.ProgressMsgArgs();
                args.Current = InstallNumber;
                this.Progressor.OnProgressUpdated(-2, args);
            }
        }

        /// <summary>
        /// args must not be null, because its Current is overwritten with the index of the path
        /// being installed.
        /// </summary>
        public void OnProgressUpdated(double dblProgress, Core.ProgressMsgArgs args)
        {
            if( this.Progressor != null )
            {
                args.Current = InstallNumber;
                this.Progressor.OnProgressUpdated( dblProgress , args );
            }
        }

        public  void                                OnProgressSucceed(object obj)
        {
            return;
        }

        /// <summary>
        /// The obj argument is dropped, and the outer progressor receives the processor type
        /// instead.
        /// </summary>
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
    }
}
