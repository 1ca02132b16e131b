/*
 * Reads the installed apps of one device, fetches their icons and keeps the apps that have a
 * usable icon, which callers read through GetApps after Process returns. The device is the context
 * given to the constructor, or the device service's active device when none was given. An
 * AppQueryMsgHandler built on this processor is subscribed only while GetApplications runs.
 * Process sends OnStarted to the outer progressor at the start and OnCompleted at the end, and
 * reports success or the failure code in between.
 */
using System;
using System.Collections.Generic;

namespace CYSAREX.Service.Processor.Apps
{
    public class AppQueryProcessor: Core.IProcessor, Core.IProgressor
    {
        private ApplicationContext                          objApplicationContext   = null;
        private Foundation.IAppManager                      objAppManager           = null;
        private Device.IDeviceService                       objDeviceService        = null;
        private Foundation.IEventAggregator                 objEventAggregator      =   null;

        /// <summary>
        /// deviceContext is optional; leaving it null makes each Process use whichever device is
        /// active at that moment.
        /// </summary>
        public AppQueryProcessor( ApplicationContext objApplicationContext , Foundation.Data.Device.IDeviceContext deviceContext = null )
        {
            this.objApplicationContext  =   objApplicationContext;
            this.objAppManager          =   objApplicationContext.GetAppManager();
            this.objDeviceService       =   objApplicationContext.GetDeviceService();
            this.objEventAggregator     =   objApplicationContext.GetEventAggregator();
            this.DeviceContext          =   deviceContext;
            this.Progressor             =   null;
            this.Interrupted            =   false;
            this.Apps                   =   null;
        }

        private void            Initializer()
        {      
            this.Progressor         =   null;
            this.Interrupted        =   false;
            this.Apps               =   null;
        }

        private Foundation.Data.Device.IDeviceContext   DeviceContext { get; set; }
        private Data.ProcessorType                      TypeOfProcessor { get; set; }
        private Core.IProgressor                        Progressor      { get; set; }
        private bool                                    Interrupted     { get; set; }
        private List<Foundation.Data.App.AppInfoWrapper>     Apps            { get; set; }

        public Data.ProcessorType                       Type()
        {
            return this.TypeOfProcessor;
        }

        public ulong                                    Weight()
        {
            return 0;
        }

        /// <summary>
        /// Return codes are 0 for success, -1 for no app manager, -2 for no device service, -3 for
        /// no device and -4 for an empty device ID. Process does not check Stop; Stop only changes
        /// what OnProgressCancelled answers.
        /// </summary>
        public int                                      Process( Core.IProgressor progressor )
        {
            int iResult         =   0;

            // Resets Apps to null, so after a failed run GetApps returns null rather than the
            // previous run's list.
            Initializer();

            this.Progressor     =   progressor;

            this.objApplicationContext.WriteLog( "AppQueryProcessor : App Query Started.");
            OnStarted();

            if( objAppManager == null )
            {
                iResult         =   -1; goto end;
            }

            if( this.objDeviceService == null )
            {
                iResult         =   -2; goto end;
            }
            
            Foundation.Data.Device.IDeviceContext device_context        =   this.DeviceContext ?? this.objDeviceService.ActiveDevice;
            if( device_context == null  )
            {
                iResult         =   -3; goto end;
            }

            string deviceID     =   this.objDeviceService.GetDeviceID(device_context);
            if( string.IsNullOrEmpty(deviceID) )
            {
                iResult         =   -4; goto end;
            }

            MessageHandler.Apps.AppQueryMsgHandler msgHandler   =   new MessageHandler.Apps.AppQueryMsgHandler( objEventAggregator , this );

            msgHandler.Subscribe();
            List<Foundation.Data.App.AppInfoWrapper> apps = new List<Foundation.Data.App.AppInfoWrapper>();
            // The list is passed by ref, so GetApplications may replace it; the null check below
            // also covers the case where it is replaced with null.
            this.objAppManager.GetApplications(deviceID, ref apps);
            msgHandler.Unsubscribe();

            // Application.GetApplicationsIcon
            if( apps != null && apps.Count > 0  )
            {
                // Icons are filled into the same list once the app list is known. An empty result
                // skips this step and leaves Apps null.
                this.objAppManager.GetApplicationsIcon(deviceID, ref apps );

                // Apps is created only when at least one app came back. GetApps therefore returns
                // null when there are no apps, but an empty list when every app was filtered out.
                this.Apps           =   new List<Foundation.Data.App.AppInfoWrapper>();
                for( int i = 0 ; i < apps.Count; ++i )
                {
                    Foundation.Data.App.AppInfoWrapper app_info     =   apps[i];
                    // Apps with a null or empty icon are dropped. Example: three apps with no
                    // icon, a 6936-byte icon and a 5000-byte icon leave only the third app in
                    // Apps.
                    if( app_info.Icon != null && app_info.Icon.Length > 0 )
                    {
                        // SKIP ICON IDENTIFIER
                        if( app_info.Icon.Length == 6936 || app_info.Icon.Length == 11423 )
                        {
                            // Icons of exactly those two byte lengths are left out, and the app's
                            // bundle identifier is written to the console rather than to the
                            // application log.
                            Console.WriteLine("SKIPPING ICON : "+app_info.BundleIdentifier);
                            continue;
                        }
                        this.Apps.Add( app_info );
                    }
                }
            }

        end:
            if( iResult != 0 )
            {
                // On every path out of Process, exactly one of failure or success reaches the
                // progressor, followed by completion.
                OnProgressFailured(iResult, null);
            }
            else
            {
                OnProgressSucceed(null);
            }

            OnCompleted();
            this.objApplicationContext.WriteLog("AppQueryProcessor : App Query Ended.");
            return iResult;
        }

        public void                                 Stop()
        {
            this.Interrupted        =   true;
        }

        /// <summary>
        /// Meaningful only after Process returns. A read during a run can see null or a list that
        /// is still being filled.
        /// </summary>
        public List<Foundation.Data.App.AppInfoWrapper>     GetApps()
        {
            return this.Apps;
        }

        /// <summary>
        /// OnStarted and OnCompleted send the processor type to the outer progressor. The public
        /// OnProgressStarted and OnProgressCompleted below do nothing, so start and completion
        /// events sent to this processor are not passed on.
        /// </summary>
        private void                                OnStarted()
        {
            if( this.Progressor != null )   
            {
                this.Progressor.OnProgressStarted( this.TypeOfProcessor );
            }
        }

        private void                                OnCompleted()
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
        public void                                 OnProgressUpdated(double dblProgress , Core.ProgressMsgArgs args)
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
        /// Stop makes this true without asking the outer progressor. Otherwise the outer progressor
        /// decides, and with no progressor the result is false.
        /// </summary>
        public  bool                                OnProgressCancelled()
        {   
            bool t          =   this.Interrupted;
            if( t == false )
            {
                if( this.Progressor != null )   
                {
                    t       =   this.Progressor.OnProgressCancelled();
                }
            }
            return t;
        }
    }
}
