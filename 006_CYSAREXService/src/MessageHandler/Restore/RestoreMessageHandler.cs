/*
 * Maps device-restore messages onto one 0-to-1 progress scale split into three weighted stages:
 * preparation 0.05, ready-complete 0.05 and restore 0.9. The begin message starts the reporter and
 * launches a background task that raises the value through the first stage until a ready,
 * ready-complete, finish or fail message sets Prepared. The ready messages then fix the value at
 * 0.05 and 0.10. Each progress message maps the device's fraction into the remaining 0.9, and
 * finish or fail ends the run.
 */
using System.Threading.Tasks;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Message.Device;
using CYSAREX.Service.Core;

namespace CYSAREX.Service.MessageHandler.Restore
{
    public class RestoreMessageHandler : IMessageHandler
         , IHandle<DeviceRestoreBeginMessage>
         , IHandle<DeviceRestoreFinishMessage>
         , IHandle<DeviceRestoreFailMessage>
         , IHandle<DeviceRestoreReadyMessage>
         , IHandle<DeviceRestoreReadyCompleteMessage>
         , IHandle<DeviceRestoreProgressMessage>
    {
        private IEventAggregator objEventAggregator;
        private IProgressor objProgressor;
        /// <summary>
        /// The three weights add up to 1.0, so a restore fraction of 1 maps exactly to full.
        /// </summary>
        private readonly double TOREADY_WEIGHT = 0.05;
        private readonly double TOREADY_COMPLETE_WEIGHT = 0.05;
        private readonly double RESTORE_WEIGHT = 0.9;
        /// <summary>
        /// At 100 ms per tick over 1000 ticks, the background increase runs for about 100 seconds
        /// at most.
        /// </summary>
        private readonly int TIMER_INTERVAL = 100;
        private readonly int TICK_TOTAL = 1000;
        public string Folder { get; set; }
        private double ValueProcessed { get; set; }
        /// <summary>
        /// Shared between the message handlers and the background loop. Once it is true, the loop
        /// stops at its next check.
        /// </summary>
        private bool Prepared
        {
            get;
            set;
        }
        public RestoreMessageHandler(IEventAggregator objEventAggregator, IProgressor objProgressor)
        {
            this.objEventAggregator = objEventAggregator;
            this.objProgressor = objProgressor;
            Prepared = false;
        }
        public void Subscribe()
        {
            if (objEventAggregator != null)
            {
                objEventAggregator.Subscribe(this);
            }
        }

        public void Unsubscribe()
        {
            if (objEventAggregator != null)
            {
                objEventAggregator.Unsubscribe(this);
            }
        }

        public void Handle(DeviceRestoreBeginMessage message)
        {
            if (objProgressor != null)
            {
                objProgressor.OnProgressStarted(null);
            }
            // The loop runs as a task so Handle returns at once. It ends when Prepared turns true
            // or after TICK_TOTAL ticks, whichever comes first.
            Task.Factory.StartNew(new System.Action(() =>
            {
                for (int i = 0; i < TICK_TOTAL; i++)
                {
                    if (Prepared)
                    {
                        break;
                    }
                    // Climbs linearly from 0.00005 up to 0.05, TOREADY_WEIGHT.
                    if (objProgressor != null)
                    {
                        objProgressor.OnProgressUpdated((TOREADY_WEIGHT * (i + 1) / TICK_TOTAL), null);
                    }
                    System.Threading.Thread.Sleep(TIMER_INTERVAL);
                }
                return;
            }));
        }

        public void Handle(DeviceRestoreFinishMessage message)
        {
            // Stops the background increase if the restore ends before any ready message arrives.
            if (!Prepared)
            {
                Prepared = true;
            }
            if (objProgressor != null)
            {
                objProgressor.OnProgressCompleted(null);
            }
        }

        public void Handle(DeviceRestoreFailMessage message)
        {
            // Also stops the background loop on failure, so it does not keep reporting after the
            // error.
            if (!Prepared)
            {
                Prepared = true;
            }
            if (objProgressor != null && message != null)
            {
                // The error code is cast to int for the reporter.
                objProgressor.OnProgressFailured((int)message.ErrorCode, null);
            }
        }

        public void Handle(DeviceRestoreReadyMessage message)
        {
            Prepared = true;
            // Jumps to the end of the first stage, 0.05, whatever value the background loop had
            // reached.
            ValueProcessed = TOREADY_WEIGHT;
            if (objProgressor != null)
            {
                objProgressor.OnProgressUpdated(ValueProcessed, null);
            }
        }

        public void Handle(DeviceRestoreReadyCompleteMessage message)
        {
            Prepared = true;
            // 0.05 + 0.05 = 0.10, the point where the restore stage begins.
            ValueProcessed = (TOREADY_WEIGHT + TOREADY_COMPLETE_WEIGHT);
            if (objProgressor != null)
            {
                objProgressor.OnProgressUpdated(ValueProcessed, null);
            }
        }

        public void Handle(DeviceRestoreProgressMessage message)
        {
            // Zero or negative device fractions are dropped rather than reported.
            if (objProgressor == null || message == null || message.ProgressValue <= 0)
            {
                return;
            }
            // For example, a device fraction of 0.5 gives 0.05 + 0.05 + 0.9 × 0.5 = 0.55, and a
            // fraction of 1.0 gives exactly 1.0.
            double value = TOREADY_WEIGHT + TOREADY_COMPLETE_WEIGHT + RESTORE_WEIGHT * message.ProgressValue;
            // A device fraction above 1 would pass full; for example, 1.2 maps to 1.18 and is sent
            // as 1.0.
            if (value > 1.0)
            {
                value = 1.0;
            }
            objProgressor.OnProgressUpdated(value, null);
        }
    }
}
