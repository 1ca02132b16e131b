// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation.Data.File
{
    public enum EnumBackupFileType
    {
        ALBUMPART,
        ALBUMSALL,
        ALL,
        APPPASSWORD,
        APPPREFENCE,
        APPS,
        APPSINCLUDED,
        BOOKMARK,
        BOOKMARKS,
        CALENDAR,
        CALLBLACKS,
        CALLS,
        CONTACTS,
        DEVICESETTING,
        IBOOKS,
        NOTES,
        NOTIFICATIONSETTING,
        PHOTO,
        SMS,
        TODOLIST,
        WALLPAPERSETTING,
        WHATSAPP,
        WIFISETTING,
    }
    public class FileInfo
    {
        public int DirCount { get; set; }
        public string File { get; set; }
        public bool IsFolder { get; set; }
        public object ModifyTime { get; set; }
        public string Name { get; set; }
        public long Size { get; set; }
        public object Time { get; set; }
    }
    public class IOFilePath
    {
        public string DirPath { get; set; }
        public string FilePullPath { get; set; }
        public bool IsFodler { get; set; }
    }
    public interface IProfileManager
    {
    }
}
