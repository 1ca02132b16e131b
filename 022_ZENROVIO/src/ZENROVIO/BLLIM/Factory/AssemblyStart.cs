/*
 * Hooks this assembly into a shared business-object lookup and into server status notifications
 * when it is constructed. A lookup request that carries a non-zero code gets a new business object
 * chosen by that code, unless another handler has already supplied one. When the server reports
 * that it is not running, a one-shot 100 ms timer stops the database monitor worker. The
 * constructor starts that worker, and the timer stops it, only while App_DisplayMC is set.
 * Failures during the stop are written to the Windows event log.
 */
using System;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLIM.Factory
{
    public class AssemblyStart
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AssemblyStart()
        {
            //注册事件
            BLLCommon.BLLHelper.GetBLLObjectEvent += new BLLCommon.GetBLLObjectEventHandler(BLLHelper_GetBLLObjectEvent);
            // Stop notifications from this event drive the timer-based shutdown path below.
            CYSAREX.RMT.Base.ServerStatus.ServerStatusChanged += new CYSAREX.RMT.Base.ServerStatusEventHandler(ServerStatus_ServerStatusChanged);
            // The same flag guards StopWorker in timer_Elapsed, so the worker is only stopped on
            // the path where it was started.
            if (BLLCommon.PermissionControl.App_DisplayMC)
            {
                App.DatabaseMonitoring.DatabaseMonitor.StartWorker();
            }    
        }

        public static int InvokeID = 1;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private  void BLLHelper_GetBLLObjectEvent(BLLCommon.GetBLLObjectEventArgs o)
        {
            // A code of zero means nothing was requested, and a non-null BLLObject means an
            // earlier subscriber already answered, so this handler leaves the request untouched.
            if (o.SPType == 0 || o.BLLObject != null)
            {
                return;
            }
            // Each listed code maps to one class, and every request gets a new instance; for
            // example, SPType 30501 yields a new BLLIMLocation. Unlisted codes reach default and
            // leave BLLObject null.
            switch(o.SPType)
            {
                case 30400: case 30401:
                case 30402:
                    o.BLLObject = new BLLIMWarehouse();
                    break;
                case 30500: case 30501: case 30502:
                    o.BLLObject = new BLLIMLocation();
                    break;
                case 42300:
                    o.BLLObject = new BLLItemInOutDailyReport();
                    break;//统计

                case 32101:
                case 32110: case 32111: case 32113:
                    o.BLLObject = new BLLFDFiscalPeriod();
                    break;
                case 32104: case 32105:
                    o.BLLObject = new BLLFDFiscalPeriodClose();
                    break;
                case 1107000: case 1107001:
                    o.BLLObject = new BLLIMSafeStockQtyGen();
                    break;
                case 41001:
                case 1014500: case 1014501: case 1014502:
                case 1014503: case 1014504: case 1014505:
                case 1014506:
                    o.BLLObject = new BLLBalWarehouse();
                    break;
                case 1020800:
                    o.BLLObject = new BLLPurchaseMeterialControl();
                    break;
                case 1014300: case 1014301: case 1014302:
                case 1014303: case 1014304: case 1014305:
                case 1014306: case 1014307: case 1014308:
                case 1014309: case 1014310: case 1014311:
                case 1014312: case 1014313: case 1014314:
                case 1014315: case 1014316:
                    o.BLLObject = new BLLStockBillHeader();
                    break;
                case 1014401: case 1014400: case 1014403:
                case 1014402: case 1014900: case 1014901:
                    o.BLLObject = new BLLStockBillDetail();
                    break;
                case 42400: case 42401:
                case 42403: case 42404: case 42405:
                case 42406:
                case 1113502: case 1113600:
                case 2000210:
                    o.BLLObject = new BLLStockCheckHeader();
                    break; 
                case 42500: case 42501: case 42502:
                case 42503: case 42512: case 42513:
                case 1113601: case 1113602: case 1113603:
                    o.BLLObject = new BLLStockCheckDetail();
                    break;
                default:
                    break;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ServerStatus_ServerStatusChanged(object o, CYSAREX.RMT.Base.ServerStatusEventArgs e)
        {
            try
            {
                // Only a stop notification acts, and start notifications are ignored. The stop
                // work runs later on the timer, so this handler returns without waiting for it.
                if (!e.Running)
                {
                    timer = new System.Timers.Timer();
                    // The delay is 100 ms, and the elapsed handler disables the timer on its first
                    // tick, so it fires once.
                    timer.Interval = 100;
                    timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
                    timer.Enabled = true;
                }
            }
            catch (Exception)
            {
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Disabling the timer first keeps it from firing again every 100 ms, whether
            // StopWorker succeeds or throws.
            try
            {
                ((System.Timers.Timer)sender).Enabled = false;
                if (BLLCommon.PermissionControl.App_DisplayMC)
                {
                    App.DatabaseMonitoring.DatabaseMonitor.StopWorker();
                }
            }
            catch (Exception ex)
            {
                // Exceptions go to the event log instead of escaping on the timer thread.
                WriteEvent(ex);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteEvent(Exception ex)
        {
            try
            {
                // Any failure while writing the entry is swallowed, so logging an error never
                // throws.
                using (System.Diagnostics.EventLog mEvent = new System.Diagnostics.EventLog())
                {
                    mEvent.Source = "Northbeam Fax";
                    mEvent.WriteEntry(ex.Message + Environment.NewLine + "-- More Info --" + Environment.NewLine
                        + ex.StackTrace);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Holds the latest timer so that it stays referenced after the status handler returns;
        /// each stop notification replaces it.
        /// </summary>
        System.Timers.Timer timer;
    }
}
