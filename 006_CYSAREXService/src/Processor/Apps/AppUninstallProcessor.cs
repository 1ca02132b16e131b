/*
 * Uninstalls a list of app identifiers, one at a time, from the device the device service reports
 * as active, and reports each step to an outer progressor. Before each uninstall, Process sends a
 * progress update naming the app and its position, then asks OnProgressCancelled whether to stop.
 * Start and completion are sent to the outer progressor, with null, at the beginning and end of
 * the whole run.
 */
using System;
using System.Collections.Generic;

namespace CYSAREX.Service.Processor.Apps
{
    public class AppUninstallProcessor : Core.IProcessor, Core.IProgressor
    {
        private ApplicationContext                  objApplicationContext   = null;
        private Foundation.IAppManager              objAppManager           = null;
        private Device.IDeviceService               objDeviceService        = null;

        /// <summary>
        /// appid must not be null, because Process reads its Count without a check.
        /// </summary>
        public AppUninstallProcessor(ApplicationContext objApplicationContext , List<string> appid )
        {
            this.objApplicationContext = objApplicationContext;
            this.objAppManager = objApplicationContext.GetAppManager();
            this.objDeviceService = objApplicationContext.GetDeviceService();
            this.Appid      =   appid;
            this.TypeOfProcessor    =   Data.ProcessorType.DeviceAppInstall;   
            this.Progressor         =   null;
            this.Interrupted        =   false;
        }

        private void            Initializer()
        {      
            this.Progressor         =   null;
            this.Interrupted        =   false;
        }

        private Data.ProcessorType      TypeOfProcessor { get; set; }
        private Core.IProgressor        Progressor      { get; set; }
        private bool                    Interrupted     { get; set; }
        private List<string>            Appid           { get; set; }
        private List<Foundation.Data.App.AppInfoWrapper>   Apps            { get; set; }

        public Data.ProcessorType       Type()
        {
            return this.TypeOfProcessor;
        }

        public ulong                    Weight()
        {
            return 0;
        }

        /// <summary>
        /// Returns 0 after the loop, including after a cancel or when some uninstalls failed.
        /// Otherwise it returns -2 for an empty list, -3 for no app manager, -4 for no device
        /// service, -5 for no active device or -6 for an empty device ID. Precondition failures are
        /// only returned and are never passed to OnProgressFailured.
        /// </summary>
        public int                      Process( Core.IProgressor progressor )
        {
            int iResult         =   0;

            Initializer();

            this.Progressor     =   progressor;

            OnProgressStarted(null);

            if( this.Appid.Count <= 0 )
            {
                iResult         =   -2; goto end;
            }

            if( this.objAppManager == null )
            {
                iResult         =   -3; goto end;
            }


            if( this.objDeviceService == null )
            {
                iResult         =   -4; goto end;
            }

            if( this.objDeviceService.ActiveDevice == null  )
            {
                iResult         =   -5; goto end;
            }

            string deviceID     =   this.objDeviceService.GetDeviceID( this.objDeviceService.ActiveDevice );
            if( string.IsNullOrEmpty(deviceID) )
            {
                iResult         =   -6; goto end;
            }

            for( int i = 0 ; i < Appid.Count; ++i)
            {
                Core.ProgressMsgArgs args   =   new Core.ProgressMsgArgs();

                args.Total      =   Appid.Count;
                args.Current    =   i + 1;
                args.Obj        =   Appid[i];
                // The fraction counts finished apps, so it runs from 0 up to (n-1)/n and never
                // reaches 1 here; Current is one-based. Example: with 4 ids, i = 2 gives a
                // fraction of 0.5 and a Current of 3.
                OnProgressUpdated( ((double)i) / ((double)Appid.Count) ,args);

                // Checked after the update and before the uninstall, so a cancelled app is still
                // announced but not removed. Breaking out leaves the result at 0.
                if( OnProgressCancelled() == true )
                    break;

                int r           =   objAppManager.UninstallApp(deviceID, Appid[i]);
                if( r != 0 )
                {
                    // A failed uninstall passes the app identifier as obj, so the outer progressor
                    // learns which app failed; the loop then goes on.
                    OnProgressFailured(r , Appid[i] );
                }
            }

        // Completion is sent on every exit, including precondition failures.
        end:
            OnProgressCompleted(null);

            return iResult;
        }

        /// <summary>
        /// Takes effect at the next cancel check in the loop, not during an uninstall that is
        /// already running.
        /// </summary>
        public void                     Stop()
        {
            this.Interrupted        =   true;
        }

        public void                     OnProgressStarted(object obj)
        {
            if( this.Progressor != null )
            {
                this.Progressor.OnProgressStarted(null);
            }
        }

        public void                     OnProgressCompleted(object obj)
        {
            if( this.Progressor != null )
            {
                this.Progressor.OnProgressCompleted(null);
            }
        }

        public void                     OnProgressUpdated( double dblProgress , Core.ProgressMsgArgs args)
        {
            if( this.Progressor != null )
            {
                this.Progressor.OnProgressUpdated( dblProgress , args );
            }
        }

        public  void                    OnProgressFailured(int iError, object obj)
        {
            if( this.Progressor != null )
            {
                this.Progressor.OnProgressFailured( iError , obj );
            }
        }

        public  void                    OnProgressSucceed(object obj)
        {
            return;
        }

        /// <summary>
        /// A local Stop counts as cancelled without asking the outer progressor. Otherwise the
        /// outer progressor's answer is returned, and with no progressor the result is false.
        /// </summary>
        public  bool                    OnProgressCancelled()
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
