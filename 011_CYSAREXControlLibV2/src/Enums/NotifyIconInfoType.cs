namespace CYSAREX.ControlLibV2.Enums
{
    public enum NotifyIconInfoType
    {
        /// <summary>
        /// None is 0, so an unset value means no notification kind.
        /// </summary>
        None,

        /// <summary>
        /// 信息通知
        /// </summary>
        Info,

        /// <summary>
        /// 警告通知
        /// </summary>
        Warning,

        /// <summary>
        /// 错误通知
        /// </summary>
        Error

    }
}
