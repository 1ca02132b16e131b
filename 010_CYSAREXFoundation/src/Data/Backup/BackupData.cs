// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation.Data.Backup
{
    public class BackupFileInfo
    {
        public string Date { get; set; }
        public bool IsEncrypted { get; set; }
        public string Model { get; set; }
        public string Name { get; set; }
        public uint Options { get; set; }
        public string Owner { get; set; }
        public string Path { get; set; }
        public ulong Size { get; set; }
    }
    public interface IBackupDBAccessor
    {
    }
}
