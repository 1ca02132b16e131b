namespace CYSAREX.Foundation.Data.iTunes
{
    public enum iTunesStatus
    {
        /// <summary>
        /// -1 means no iTunes, so the real states start at 0.
        /// </summary>
        NONE = -1,                  //没有装iTunes
        OFFICIAL = 0,               //官网版本
        MICROSOFT,                  //微软版本
        UNERECTED,                  //未特指
        /// <summary>
        /// COUNT is 3, which is the number of states from OFFICIAL to UNERECTED because NONE sits
        /// below 0. New states must go before COUNT.
        /// </summary>
        COUNT,                      //总共几种状态
    }

    public enum iTunesVersion
    {
        /// <summary>
        /// The values rise from None (0) to Highest (4), so ordering comparisons between levels are
        /// meaningful.
        /// </summary>
        None = 0,
        Lowest,
        Middle,
        Enough,
        Highest,
    }

    public enum iTunesPackageType
    {
        /// <summary>
        /// Implicit values 0 to 6, in declared order.
        /// </summary>
        NORMAL = 0,                 //正常
        NOT_EXIST,                  //不存在
        DRIVER_NOT_EXIST,           //驱动不存在
        SUPPORT_NOT_EXIST,          //AMDS，CoreFoundate等组件不存在
        INSTALL_FROM_APPSTORE,      //桌面版本iTunes是应用商店下载的
        VERSION_OUTDATED,           //桌面版前功能模块版本过老
        VERSION_DEFECTIVE,          //版本有缺陷
    }

    public enum AppleServiceStatus
    {
        /// <summary>
        /// The values 1 to 7 match the Windows service current-state codes, from SERVICE_STOPPED
        /// (1) to SERVICE_PAUSED (7), with 0 as no state.
        /// </summary>
        NONE,               // No valid state yet.
        STOPPED,            // Service is not running.
        START_PENDING,      // Service is starting.
        STOP_PENDING,       // Service is stopping.
        RUNNING,            // Service is running.
        CONTINUE_PENDING,   // Service continue is pending.
        PAUSE_PENDING,      // Service pause is pending.
        PAUSED,             // Service is paused.
    };
}
