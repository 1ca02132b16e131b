namespace ZalveZa.PageCommon
{
    /// <summary>
    /// 页面参数：当前操作模式（SMBatchCalculate 以业务算料模式打开 SMBOMDoorDetailCustomer）
    /// </summary>
    public static class PageCommonPublic
    {
        public const string CurrentOperateMode = "CurrentOperateMode";
        public const string BusinessCulculateMode = "BusinessCulculateMode";
    }
}
