/*
 * Event data naming the item type whose backup analysis is starting.
 */
using System;
using CYSAREX.Foundation.Data.Restore;

namespace CYSAREX.Service.Backup.Message
{
    public class BackupTypeEventArgs : EventArgs
    {
        public RestoreOptionType Type { get; set; }
    }
}
