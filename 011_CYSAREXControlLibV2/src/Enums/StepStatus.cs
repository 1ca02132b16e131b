namespace CYSAREX.ControlLibV2.Enums
{
    /// <summary>
    /// 步骤条三个状态
    /// </summary>
    public enum StepStatus
    {
        /// <summary>
        /// 等待状态
        /// </summary>
        Waiting,

        /// <summary>
        /// 进行状态
        /// </summary>
        UnderWay,

        /// <summary>
        /// 成功
        /// </summary>
        Success,

        /// <summary>
        /// 失败
        /// </summary>
        Fail
    }
}
