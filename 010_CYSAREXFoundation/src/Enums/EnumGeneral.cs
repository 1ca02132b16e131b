/*
 * Three enums of codes: backup progress kinds 0 to 2, device switch kinds 0 to 4, and error codes
 * that mix fixed negative and small positive values with a run counted upward.
 */
namespace CYSAREX.Foundation.Enums
{
    public enum EnumBackupProgressType
    {
        PHOTO_TYPE,
        MUSIC_VIDEOS_TYPE,
        ITUNES_TYPE
    };

    public enum EnumAppleDevSwitchType
    {
        Touch,
        Voice,
        Wifi,
        Zoom,
        Invert,
    }

    public enum EnumErrorType
    {
        None = 0,
        NotLogonApp = -7,
        BackNoData = -100,
        FailedAndRetry = 12,
        Cancelled = 19,
        DeviceDisconnect = 20,
        DeviceNoSpace = 23,
        DiskNoSpace = 33,
        Default = 100000,
        /// <summary>
        /// Members after Default count up from 100000, so NoDevice is 100001 and SendCaptchaFail
        /// 100042; they cannot collide with the fixed codes above, which all lie between -100 and
        /// 33.
        /// </summary>
        NoDevice,
        NoIntrust,
        NoUnlock,
        NoInstall,
        NotRegister,
        ITunesOFFICIALVersionTooLow,
        ITunesMICROSOFTVersionTooLow,
        GetInfoError,
        NullReference,
        FileNotExist,
        UnkownException,
        GetRestoredFilesError,
        UpdateOpenFileError,
        UpdateEditFileError,
        UpdateFileError,
        OpenFailed,
        CreateFileFailed,
        CreateFolderFailed,
        NotEqual,
        NotEnableStart,
        AllFailed,
        IsRunningNow,
        NetworkError,
        Incorrect,
        VertifyCodeError,
        VertifyFailed,
        Missing,
        Too_Recent,
        AgentError,
        Forbidden,
        TwoVertify,
        PartSuccess,
        StatusError,
        NotLegal,
        BlackList,
        Cracked,
        AuthorizationFailed,
        GetCaptchaSuccessful,
        SendCaptchaSuccessful,
        GraphicCodeNecessary,
        GetCaptchaFail,
        SendCaptchaFail,
    }
}
