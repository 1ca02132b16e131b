namespace ZalveZa.Constants
{
    /// <summary>
    /// 对话框的常数
    /// </summary>
    public class PromptCONST
    {
        /// <summary>
        /// 来自LabeledField生成的TextBox的识别特殊标志，表明字段不可设置
        /// </summary>
        public static string PromptFieldReadOnly = "_readonly";
    }
}
