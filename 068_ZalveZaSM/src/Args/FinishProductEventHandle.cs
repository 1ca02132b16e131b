namespace ZalveZa.SM.Args
{
    /// <summary>
    /// 成品定义参数
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void FinishProductEventHandle(object sender, FinishProductArgs e);
}
