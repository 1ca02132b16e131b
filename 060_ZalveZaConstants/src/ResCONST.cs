namespace ZalveZa.Constants
{
    /// <summary>
    /// 资源的常数
    /// </summary>
    public class ResCONST
    {
        /// <summary>
        /// 日期时间格式化
        /// </summary>
        public static string DateFormString = "yyyy-MM-dd";
    }
}
