namespace CYSAREX.ControlLibV2.Enums
{
    /// <summary>
    /// zhcn is 0, so an unset LanguageType means simplified Chinese.
    /// </summary>
    public enum LanguageType
    {
        /// <summary>
        /// 简体中文
        /// </summary>
        zhcn,

        /// <summary>
        /// 繁体中文
        /// </summary>
        zhtw,

        /// <summary>
        /// 英文
        /// </summary>
        en
    }
}
