/*
 * Turns the device backup message stream into one progress bar for an optional progressor. The
 * first 5% of the bar is reserved for preparation and the remaining 95% for the backup itself. A
 * begin message records the folder and starts progress, and the ready message moves the bar to
 * 0.05. Backup progress percentages are mapped into the range 0.05 to 1.0, and the finish message
 * sets 1.0 before completing. Only these four message types change anything.
 */
using CYSAREX.Service.Core;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Message.Device;
using CYSAREX.Foundation.Message;
using System;

namespace CYSAREX.Service.MessageHandler.Backup
{
    public class BackupMsgHandler : IMessageHandler,
                                     IHandle<DeviceBackupBeginMessage>,
                                     IHandle<DeviceBackupFinishMessage>,
                                     IHandle<DeviceBackupStopMessage>,
                                     IHandle<DeviceBackupFailMessage>,
                                     IHandle<DeviceBackupReadyMessage>,
                                     IHandle<DeviceBackupReadyCompleteMessage>,
                                     IHandle<DeviceBackingUpProgressMessage>,
                                     IHandle<DeviceBackupMoveFilesBeginMessage>,
                                     IHandle<DeviceBackupMoveFilesFinishMessage>,
                                     IHandle<DeviceBackupMoveFilesProgressMessage>,
                                     IHandle<DeviceBackupRemoveFilesBeginMessage>,
                                     IHandle<DeviceBackupRemoveFilesFinishMessage>,
                                     IHandle<DeviceBackupRemoveFilesProgressMessage>
    {
        private IEventAggregator objEventAggregator;
        private IProgressor objProgressor;
        /// <summary>
        /// The two weights sum to 1.0, which is both the full-bar value sent on finish and the
        /// ceiling for backup progress. Changing one without the other shifts where the bar ends.
        /// </summary>
        private readonly double PREPARE_WEIGHT = 0.05, BACKUP_WEIGHT = 0.95;

        /// <summary>
        /// Holds the folder from the latest begin message and is overwritten by each new backup. It
        /// is set even when no progressor is present.
        /// </summary>
        public string Folder { get; set; }

        public BackupMsgHandler(IEventAggregator objEventAggregator, IProgressor objProgressor)
        {
            this.objEventAggregator = objEventAggregator;
            this.objProgressor = objProgressor;
        }

        #region IHandle implement

        public void Handle(DeviceBackupBeginMessage message)
        {
            Folder = message.Folder;
            if (objProgressor != null)
            {
                objProgressor.OnProgressStarted(null);
            }
        }

        public void Handle(DeviceBackupFinishMessage message)
        {
            if (objProgressor != null)
            {
                // Sends exactly 1.0 before completing, so the bar is full even if the last backup
                // progress message reported less.
                objProgressor.OnProgressUpdated(PREPARE_WEIGHT + BACKUP_WEIGHT, null);
                objProgressor.OnProgressCompleted(null);
            }

        }
        public void Handle(DeviceBackupReadyMessage message)
        {
            if (objProgressor != null)
            {
                // Marks the end of preparation at 0.05, the floor from which backup progress
                // continues.
                objProgressor.OnProgressUpdated(PREPARE_WEIGHT, null);
            }
        }

        public void Handle(DeviceBackupStopMessage message)
        {
        }

        public void Handle(DeviceBackupFailMessage message)
        {
        }

        public void Handle(DeviceBackupReadyCompleteMessage message)
        {
        }

        public void Handle(DeviceBackingUpProgressMessage message)
        {
            if (objProgressor == null || message == null)
            {
                return;
            }
            // message.Progress is read as a percentage. For example, 50 gives 0.05 + 0.95 × 50 /
            // 100 = 0.525, and 100 gives exactly 1.0.
            double progress = PREPARE_WEIGHT + BACKUP_WEIGHT * message.Progress / 100;
            // A percentage above 100 would push the value past 1.0. Such updates are dropped
            // rather than clamped, so the bar stays where it was.
            if (progress > PREPARE_WEIGHT + BACKUP_WEIGHT)
            {
                return;
            }
            objProgressor.OnProgressUpdated(progress, null);
        }

        public void Handle(DeviceBackupMoveFilesBeginMessage message)
        {
        }

        public void Handle(DeviceBackupMoveFilesFinishMessage message)
        {
        }

        public void Handle(DeviceBackupMoveFilesProgressMessage message)
        {
        }

        public void Handle(DeviceBackupRemoveFilesBeginMessage message)
        {
        }

        public void Handle(DeviceBackupRemoveFilesFinishMessage message)
        {
        }

        public void Handle(DeviceBackupRemoveFilesProgressMessage message)
        {
        }
        #endregion

        #region IMessageHandler member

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

        #endregion


    }

}
