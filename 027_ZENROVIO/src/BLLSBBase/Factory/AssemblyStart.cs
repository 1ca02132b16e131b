/*
 * Supplies business-logic objects on request. The constructors subscribe GetBLLObjectFromBLLSB to
 * BLLHelper.GetBLLObjectEvent, and that handler turns the numeric SPType in the event arguments
 * into a new instance of the matching BLL class. The parameterless constructor also listens to
 * ServerStatus.ServerStatusChanged. Each time the server reports it is not running, a fresh 100 ms
 * timer starts, and its Elapsed handler switches it off again. Exceptions from that handler go to
 * the Windows event log through WriteEventLog, while failures in the status handler and in logging
 * itself are discarded.
 */
using System;
using CYSAREX.RMT.Base;
using ZENROVIO.BLLCommon;
using ZENROVIO.BLLSBBase;
using ZENROVIO.BLLSBBase.Session;

namespace ZENROVIO.BLLSBBase.Factory
{
    public partial class AssemblyStart
    {
        
        /// <summary>
        /// This timer is recreated on every not-running status change, and the previous instance is
        /// detached and disposed first.
        /// </summary>
        private System.Timers.Timer playSpeechTimer;

        /// <summary>
        /// InvokeID is shared by all instances and set to 1 by the static constructor before the
        /// type is first used.
        /// </summary>
        public static int InvokeID;

        #region AssemblyStart ¥

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static AssemblyStart()
        {
            InvokeID = 1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AssemblyStart()
        {
            InitializeInstance(this);
            // Every instance adds its own handler to this static event, so with several instances
            // the lookup runs more than once, and the early return on a filled BLLObject keeps the
            // first answer.
            BLLHelper.GetBLLObjectEvent += new GetBLLObjectEventHandler(this.GetBLLObjectFromBLLSB);
            ServerStatus.ServerStatusChanged += new ServerStatusEventHandler(this.ServerStatus_ServerStatusChanged);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AssemblyStart(bool isWebOrder)
        {
            InitializeInstance(this);
            BLLHelper.GetBLLObjectEvent += new GetBLLObjectEventHandler(this.GetBLLObjectFromBLLSB);
        }

        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GetBLLObjectFromBLLSB(GetBLLObjectEventArgs e)
        {
      
                int bllType = e.SPType;
                // Zero means no type was requested, and a non-null BLLObject means another handler
                // already answered, so an existing result is never overwritten.
                if (bllType == 0 || e.BLLObject != null)
                {
                    return;
                }
                // Each case block lists the SPType codes served by one class and creates a new
                // instance per request. Most blocks are runs of consecutive codes, but some add
                // small codes: 118 or 4100 give BLLSBConfig, and 1301 or 3900 give
                // BLLSBPermission. Gaps matter: 1009803 maps to BLLSBConfig, 1009804 matches
                // nothing, and 2009203 goes to BLLSBOperationGroup rather than BLLSBOperation.
                switch (bllType)
                {
                    case 1010000: case 1010001: case 1010002: case 1010003: case 1010004: case 1010005:
                        e.BLLObject = new ZENROVIO.BLLSBBase.BLLAlarm();
                        return;
                    case 8000000: case 8000001: case 8000002: case 8000003: case 8000004: case 8000005: case 8000006:
                        e.BLLObject = new ZENROVIO.BLLSBBase.BLLAutoUpdate();
                        return;
                    case 8001000: case 8001001: case 8001002: case 8001003: case 8001004:
                    case 8001005: case 8001006: case 8001007: case 8001008: case 8001009:
                    case 8001010: case 8001011: case 8001012: case 8001013: case 8001014:
                        e.BLLObject = new ZENROVIO.BLLSBBase.BLLSLAutoUpdate();
                        return;
                    case 1010050: case 1010051:
                        e.BLLObject = new ZENROVIO.BLLSBBase.BLLAutoFlesh();
                        return;
                    case 1006400:
                        e.BLLObject = new ZENROVIO.BLLSBBase.BLLSBLocker();
                        return;
                    case 1009800: case 1009801: case 1009802: case 1009803: case 1009811: case 1009812: case 108: case 4100: case 118:
                        e.BLLObject = new ZENROVIO.BLLSBBase.BLLSBConfig();
                        return;
                    case 1029100: case 1029101: case 1029102: case 1029103:
                        e.BLLObject = new ZENROVIO.BLLSBBase.BLLWEBOrderUser();
                        return;

                    case 6000: case 6004:
                        e.BLLObject = new ZENROVIO.BLLSBBase.BLLSBSysLog();
                        return;
                    case 245400:
                        e.BLLObject = new ZENROVIO.BLLSBBase.BLLSBPutMeterialConfig();
                        return;
                    case 18700: case 18701: case 18702: case 18703:
                        e.BLLObject = new ZENROVIO.BLLSBBase.BLLERPConstConfig();
                        return;
                    case 1003600: case 1003601: case 1003602: case 1003603: case 1003604:
                        e.BLLObject = new ZENROVIO.BLLSBBase.BLLSBUser();
                        return;
                    case 1003700: case 1003701: case 1003702: case 1003703: case 1301: case 1401: case 1601: case 3601: case 3900:
                        e.BLLObject = new ZENROVIO.BLLSBBase.BLLSBPermission();
                        return;
                    case 1010700: case 1010701: case 1010702: case 1010703: case 1010704:
                    case 1010705: case 1010706: case 1010707: case 1010708: case 1010709:
                        e.BLLObject = new ZENROVIO.BLLSBBase.BLLSBPermissionCustomerData();
                        return;
                    case 1021700: case 1021701: case 1021702: case 1021703: case 1021704:
                        e.BLLObject = new ZENROVIO.BLLSBBase.BLLSBPermissionDepartmentData();
                        return;
                    case 1028700: case 1028701: case 1028702: case 1028703: case 1028704:
                        e.BLLObject = new ZENROVIO.BLLSBBase.BLLSBPermissionEmployeeData();
                        return;
                    case 1028900: case 1028901: case 1028902: case 1028903: case 1028904:
                        e.BLLObject = new ZENROVIO.BLLSBBase.BLLSBPermissionRegionData();
                        return;
                    case 19100: case 19101: case 19102:
                        e.BLLObject = new ZENROVIO.BLLSBBase.BLLERPSPType();
                        return;
                    case 1010900:
                        e.BLLObject = new ZENROVIO.BLLSBBase.BLLSBApplicationShop();
                        return;
                    case 6700:
                        e.BLLObject = new ZENROVIO.BLLSBBase.BLLSBLongSetting();
                        return;
                    case 8001050:
                        e.BLLObject = new ZENROVIO.BLLSBBase.BLLMTSStatistics();
                        return;
                    case 19600: case 19601: case 19602:
                        e.BLLObject = new ZENROVIO.BLLSBBase.BLLERPBizResult();
                        return;
                    case 2009200: case 2009201: case 2009202:
                        e.BLLObject = new ZENROVIO.BLLSBBase.BLLSBOperation();
                        return;
                    case 2009203: case 2009204: case 2009205:
                        e.BLLObject = new ZENROVIO.BLLSBBase.BLLSBOperationGroup();
                        return;
                    case 1005000: case 1005001: case 1005002:
                        e.BLLObject = new ZENROVIO.BLLSBBase.BLLSBUserGroup();
                        return;
                    case 1011500:
                        e.BLLObject = new BLLSBMessageBoxUser();
                        return;
                    case 1006500:
                        e.BLLObject = new BLLSBSession();
                        return;
                    case 1025000: case 1025001: case 1025002: case 1025003:
                        e.BLLObject = new BLLSBSystemValue();
                        return;
                    // An unlisted code leaves BLLObject null, so the caller gets no object from
                    // this handler.
                    default:
                        return;
                }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ServerStatus_ServerStatusChanged(object sender, ServerStatusEventArgs e)
        {
            // Any exception from stopping or creating the timer is caught and dropped, so it never
            // reaches the code that raised the status event.
            try
            {
                // Only a stopped server starts the timer, and a running status does nothing.
                if (!e.Running)
                {
                    //initialize and start PlaySpeechTimer

                        if (playSpeechTimer != null)
                        {
                            // The handler is removed before disposal so the replaced timer no
                            // longer has playSpeechTimer_Elapsed attached.
                            playSpeechTimer.Elapsed -= new System.Timers.ElapsedEventHandler(playSpeechTimer_Elapsed);
                            playSpeechTimer.Dispose();
                        }
                        playSpeechTimer = new System.Timers.Timer();
                        // The interval is in milliseconds. AutoReset keeps its default, but the
                        // Elapsed handler disables the timer, so it stops after its first firing.
                        playSpeechTimer.Interval = 100; //100ms
                        playSpeechTimer.Elapsed += new System.Timers.ElapsedEventHandler(playSpeechTimer_Elapsed);
                        // Setting Enabled to true starts the countdown, and Elapsed then runs on a
                        // thread-pool thread, not on the thread that raised the status event.
                        playSpeechTimer.Enabled = true;
             
                }
            }
            catch (Exception)
            {
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void playSpeechTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
                try
                {
                    // This reads the field rather than sender, so if a newer timer has replaced it
                    // by now, the newer one is the one disabled.
                    playSpeechTimer.Enabled = false;
                }
                catch (Exception err)
                {
                    // Failures are recorded in the Windows event log rather than rethrown.
                    WriteEventLog(err);
                }

        }

        /// <summary>
        /// Writes the exception message, a marker line and the stack trace as one entry. If
        /// creating the log or writing the entry fails, the error is ignored, so logging never
        /// throws to its caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteEventLog(System.Exception e)
        {
            try
            {
                // The using block disposes the EventLog once the entry is written.
                using (System.Diagnostics.EventLog EventLog = new System.Diagnostics.EventLog())
                {
                    EventLog.Source = "AlteFen Fax";
                    EventLog.WriteEntry(string.Concat(new string[] { e.Message, System.Environment.NewLine, "-- More Info --", System.Environment.NewLine, e.StackTrace }));
                }
            }
            catch
            {
            }
        }

        #endregion
    }
}
