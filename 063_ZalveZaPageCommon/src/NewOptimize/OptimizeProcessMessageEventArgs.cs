namespace ZalveZa.PageCommon.NewOptimize
{
    /// <summary>
    /// 优化过程中信息
    /// </summary>
    public delegate void OptimizeProcessMessageHandler(object sender, OptimizeProcessMessageArgs e);
}
