// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Airplay;
using CYSAREX.Foundation.Data.AndroidBackup;
using CYSAREX.Foundation.Data.AndroidDevice;
using CYSAREX.Foundation.Data.App;
using CYSAREX.Foundation.Data.AppFile;
using CYSAREX.Foundation.Data.Attachment;
using CYSAREX.Foundation.Data.Backup;
using CYSAREX.Foundation.Data.BaseDataService;
using CYSAREX.Foundation.Data.Book;
using CYSAREX.Foundation.Data.Bookmark;
using CYSAREX.Foundation.Data.Calendar;
using CYSAREX.Foundation.Data.Contact;
using CYSAREX.Foundation.Data.Contract;
using CYSAREX.Foundation.Data.DataTransfer;
using CYSAREX.Foundation.Data.DecreaseSqlite;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Foundation.Data.File;
using CYSAREX.Foundation.Data.Media;
using CYSAREX.Foundation.Data.Message;
using CYSAREX.Foundation.Data.Message.Apple;
using CYSAREX.Foundation.Data.Note;
using CYSAREX.Foundation.Data.Photo;
using CYSAREX.Foundation.Data.ProfilesTrust;
using CYSAREX.Foundation.Data.RawDB;
using CYSAREX.Foundation.Data.Reminder;
using CYSAREX.Foundation.Data.Restore;
using CYSAREX.Foundation.Data.Voice;
using CYSAREX.Foundation.Diagnostics;
using CYSAREX.Foundation.Enums;
using CYSAREX.Foundation.Helper;
using CYSAREX.Foundation.Message.AndroidDevice;
using CYSAREX.Foundation.Message.App;
using CYSAREX.Foundation.Message.Book;
using CYSAREX.Foundation.Message.Bookmark;
using CYSAREX.Foundation.Message.Contact;
using CYSAREX.Foundation.Message.Device;
using CYSAREX.Foundation.Message.Photo;
using CYSAREX.Foundation.Utility;
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation.Data.Reminder
{
    public class ReminderInfoWrapper
    {
        public object Completed { get; set; }
        public object Date { get; set; }
        public object List { get; set; }
        public object Title { get; set; }
    }
}
