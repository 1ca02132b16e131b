// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation.Data.App
{
    public class AppInfoFromStore
    {
    }
    public class AppInfoWrapper
    {
        public string BundleIdentifier { get; set; }
        public byte[] Icon { get; set; }
    }
    public class AppProcessorInfo : AppProcessorInfoBase
    {
        public string Identifier { get; set; }
        public string TargetPath { get; set; }
    }
    public class AppProcessorInfoBase
    {
        public long TrackId { get; set; }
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
    /// <summary>Progress of a media conversion; nothing in the files raises or takes it yet.</summary>
    public delegate void ProgressEventHandler(object sender, EventArgs args);
    public class RootAppInfoFromStore
    {
        public List<AppInfoFromStore> results { get; set; }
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
