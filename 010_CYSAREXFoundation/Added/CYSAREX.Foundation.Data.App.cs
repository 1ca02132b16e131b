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

namespace CYSAREX.Foundation.Data.App
{
    public class AppInfoFromStore
    {
    }
    public class AppInfoWrapper
    {
        public object BundleIdentifier { get; set; }
        public object Icon { get; set; }
    }
    public class AppProcessorInfo
    {
        public object Identifier { get; set; }
        public object TargetPath { get; set; }
        public long TrackId { get; set; }
    }
    public class AppProcessorInfoBase
    {
        public object TrackId { get; set; }
    }
    public enum CommCmd
    {
        Init,
    }
    public enum EditBackupCmd
    {
        CloseBackupDb,
        OpenBackupDb,
        StartEdit,
        UpdateFile,
    }
    public interface IAppManagerService
    {
    }
    public interface IImageConvertManager
    {
    }
    public class IiTunesApi
    {
        public global::CYSAREX.Foundation.Data.App.iTunesApiResultStatus SearchAppStore(ref string strAppdetailStore, string term, global::CYSAREX.Foundation.Data.App.SoftWarePlatform softwarePlatform, string country, string language, uint limit, int arg6) { throw new System.NotImplementedException(); }
    }
    public enum ImageCmd
    {
        BmpTojpeg,
        GetImageFormat,
        Heic2Jpg,
        HeicTojpeg,
        ImageTojpeg,
        ImageToPdf,
        JpegTojpeg,
        JpgToHeic,
        PngTojpeg,
        TiffTojpeg,
    }
    public class iTunesApiCancelType
    {
    }
    public enum iTunesApiCmd
    {
        Authenticate,
        CreateDescriptionFile,
        DownloadProduct,
        FreeDecriptionFile,
        GetPhoneNumbersInfoFromAppId,
        GetUserProfile,
        Init,
        Login,
        LogOut,
        LookupAppByBundleId,
        LookupAppByTrackId,
        LookupAppByTrackIdWithToken,
        MakeItunesMetadata,
        PurchaseApp,
        PurchasedList,
        ResendSecurityCode,
        ResendSecurityCodeToPhoneNumbers,
        SearchAppStore,
        Stop,
        Validate,
        ValidateWithId,
    }
    public enum iTunesApiResultStatus
    {
        Fail,
        Failed,
        Success,
    }
    public enum LocalServiceCmd
    {
        Start,
        Stop,
    }
    public enum MediaCmd
    {
        Audio2M4r,
        HEVC2H264,
    }
    public class ProgressEventHandler
    {
    }
    public class RootAppInfoFromStore
    {
    }
    public class SoftWarePlatform
    {
    }
    public enum StatusCode
    {
        Exception,
        Success,
    }
    public enum StopCmd
    {
        Stop,
    }
}
