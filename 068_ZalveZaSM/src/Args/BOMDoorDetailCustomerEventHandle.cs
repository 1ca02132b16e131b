namespace ZalveZa.SM.Args
{
    /// <summary>
    /// 选择客户参数
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void BOMDoorDetailCustomerEventHandle(object sender, MMBOMDoorDetailCustomerArgs e);
}
