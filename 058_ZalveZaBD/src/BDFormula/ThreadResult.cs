namespace ZalveZa.BD.BDFormula
{
    /// <summary>
    /// 线程结果
    /// </summary>
    public class ThreadResult
    {
        /// <summary>
        /// 结果内容
        /// </summary>
        public string strContent;

        /// <summary>
        /// 结果表名
        /// </summary>
        public string strTableName;

        /// <summary>
        /// 进度索引
        /// </summary>
        public int iProgressIndex;

        public ThreadResult()
        { 
            // Start with empty strings, not null, so readers of an unfilled result can use the
            // text fields without a null check.
            strContent = string.Empty;

            strTableName = string.Empty;

            // Zero marks the first progress step.
            iProgressIndex = 0;
        }
    }
}
