namespace CYSAREX.Foundation.Enums
{
    /// <summary>
    /// None is the default and means the device state cannot be judged yet; code must not treat it
    /// as any of the install or permission states.
    /// </summary>
    public enum EnumiCareFoneAppMode
    {
        /// <summary>
        /// 初始状态，这这种模式下，无法判断设备状态
        /// </summary>
        None = default,
        /// <summary>
        /// 未安装
        /// </summary>
        NeedInstall,
        /// <summary>
        /// 安装失败
        /// </summary>
        InstallFailed,
        /// <summary>
        /// 未打开权限
        /// </summary>
        NeedOpenPermit,
        /// <summary>
        /// 未打开
        /// </summary>
        NeedOpen,
        /// <summary>
        /// 正常
        /// </summary>
        Normal,
        /// <summary>
        /// 只安装了iCareFone --快速导出照片
        /// </summary>
        ICareFoneInstalled,
        /// <summary>
        /// 快速导出照片
        /// </summary>
        FastImportPhotos,
    }
}
