namespace ZalveZa.SM.Controls
{
    /// <summary>
    /// 字段属性对象
    /// </summary>
    public class FieldObject
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Caption;
        /// <summary>
        /// 字段值
        /// </summary>
        public string FieldValue;
        /// <summary>
        /// 行索引
        /// </summary>
        public int RowIndex;
        /// <summary>
        /// 列索引
        /// </summary>
        public int ColumnIndex;
        /// <summary>
        /// 合并的列关系数根据实际需要，默认横向合并一列
        /// </summary>
        public int SpanColumn;

        /// <summary>
        /// 无参构造函数
        /// </summary>
        public FieldObject()
        {
            Caption = "";
            this.FieldValue = "";
            // A span of 1 means one column. Both strings start empty, so a field with only indexes
            // set still draws "：".
            this.SpanColumn = 1;
        }
    }
}
