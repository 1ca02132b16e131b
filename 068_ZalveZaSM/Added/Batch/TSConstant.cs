namespace TS.Data.Contants
{
    /// <summary>
    /// 页面参数的键和值（SMBOMDoorDetailCustomer：参数面板按系统或按框架取值）
    /// </summary>
    public static class TSConstant
    {
        public const string CONST_FrameOrSystem = "FrameOrSystem";
        public const string CONST_System = "System";
        public const string CONST_Frame = "Frame";
    }
}
