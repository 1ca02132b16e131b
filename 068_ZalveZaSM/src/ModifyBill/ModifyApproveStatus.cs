namespace ZalveZa.SM.ModifyBill
{
    /// <summary>
    /// Pass and fail are separate values, 2 and 3, and UnApprove comes last at 4.
    /// </summary>
    public enum ModifyApproveStatus
    {
        UnApplyBill = 0,
        ApplyBill = 1,
        ApproveAndPass = 2,
        ApproveAndUnPass = 3,
        UnApprove = 4
    }
}
