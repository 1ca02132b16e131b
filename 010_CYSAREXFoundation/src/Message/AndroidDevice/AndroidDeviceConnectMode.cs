namespace CYSAREX.Foundation.Message.AndroidDevice
{
    /// <summary>
    ///     表示手机连接的模式
    /// </summary>
    public enum AndroidDeviceConnectMode
    {
        /// <summary>
        ///     未知
        /// </summary>
        Unknown,

        /// <summary>
        ///     表示未连接任何手机
        /// </summary>
        NotConnect,

        /// <summary>
        ///     表示通过Mtp(无论ADB是否开启)连接
        /// </summary>
        MtpConnect,

        /// <summary>
        ///     表示通过连接(即非Mtp，即AndroidStage)
        /// </summary>
        AdbConnect,

        /// <summary>
        ///     非授权连接，即不是Mtp连接，且无法访问手机
        /// </summary>
        UnauthoredConnect,

        /// <summary>
        ///     离线连接，即非Mtp连接，且手机处于离线状态
        /// </summary>
        OfflineConnect,

        /// <summary>
        ///     授权连接(非Mtp)，可以正常访问手机
        /// </summary>
        AuthoredConnect
        , // The names 006's Android device service reads for the same modes, then those only it names.
        ModeUnauthorizedConnect = UnauthoredConnect, AuthorizedConnect = AuthoredConnect,
        ModeOpenDebug, ModeCloseDebug, OfflineDisConnect, Online
    }
}
