namespace ZalveZa.Constants
{
    /// <summary>
    /// 主子表单操作的按钮操作类型
    /// </summary>
    public class MTButtonAction
    {
        /// <summary>
        /// 进入编辑
        /// </summary>
        public const string EnterEdit = "EnterEdit";

        /// <summary>
        /// 复制到新增
        /// </summary>
        public const string Copy = "Copy";

        /// <summary>
        /// 编辑保存
        /// </summary>
        public const string EditSubmit = "EditSubmit";

        /// <summary>
        /// 重置
        /// </summary>
        public const string Reset = "Reset";

        /// <summary>
        /// 放弃
        /// </summary>
        public const string GiveUp = "GiveUp";

        /// <summary>
        /// 删除
        /// </summary>
        public const string Delete = "Delete";

        /// <summary>
        /// 新增提交
        /// </summary>
        public const string AddSubmit = "AddSubmit";
    }
}
