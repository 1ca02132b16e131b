using System.Windows.Forms;
using CYSAREX.DWPUB.ExceptionHandle;

namespace ZalveZa.CM.ModifyBill
{
    /// <summary>
    /// 单据修改状态
    /// </summary>
    public enum ModifyStatus
    {
        /// <summary>
        /// 未处于修改状态
        /// </summary>
        None,
        /// <summary>
        /// 开始修改
        /// </summary>
        BeginModify,
        /// <summary>
        /// 处于修改状态
        /// </summary>
        UnderModify,
        /// <summary>
        /// 申请修改
        /// </summary>
        ApplyModify,
        /// <summary>
        /// 完成修改
        /// </summary>
        FinishModify
    }
}
