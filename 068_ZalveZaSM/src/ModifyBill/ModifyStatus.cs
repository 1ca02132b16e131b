namespace ZalveZa.SM.ModifyBill
{
    /// <summary>
    /// The values follow the modify flow: None 0, ModifyMode 1, BeginModify 2, ApplyModify 3,
    /// UnderModify 4, FinishModify 5.
    /// </summary>
    public enum ModifyStatus
    {
        None = 0,
        ModifyMode = 1,//修改开始
        BeginModify = 2,//批准开始修改
        ApplyModify = 3,//申请修改
        UnderModify = 4,//正在修改
        FinishModify = 5,//修改完成
    }
}
