namespace ZalveZa.Controls
{
    /// <summary>
    /// 行更新Event实现
    /// </summary>
    public class RowCountChangedArgs
    {
        /// <summary>
        /// RowCount
        /// </summary>
        public int RowCount;

        /// <summary>
        /// Height
        /// </summary>
        public int Height;

        /// <summary>
        /// 行更改参数
        /// </summary>
        /// <param name="iRowCount">行数</param>
        /// <param name="iHeight">高度</param>
        public RowCountChangedArgs(int iRowCount, int iHeight)
        {
            RowCount = iRowCount;
            Height = iHeight;
        }
    }
}
