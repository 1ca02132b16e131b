using CYSAREX.Foundation;
using CYSAREX.Common;

namespace CYSAREX.Service.Processor.Photo
{
    /// <summary>
    /// Members take implicit values 0, 1 and 2, so inserting or reordering one changes their
    /// numbers.
    /// </summary>
    public enum DeleteType
    {
        /// <summary>
        /// 条件1：卸载应用时删除
        /// </summary>
        Condition1,
        /// <summary>
        /// 条件2：原图不在缩略图目录中
        /// </summary>
        Condition2,
        /// <summary>
        /// 条件3：原图不在图库中
        /// </summary>
        Condition3,
    }
}
