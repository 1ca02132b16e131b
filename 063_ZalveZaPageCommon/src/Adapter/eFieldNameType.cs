namespace ZalveZa.PageCommon.Adapter
{
    /// <summary>
    /// FieldName 类型
    /// </summary>
    public enum eFieldNameType
    {
        /// <summary>
        /// 客户或系统自定义
        /// </summary>
        UserDifined,
        /// <summary>
        /// 编码格式化配置表中的编码格式
        /// </summary>
        NCodeFormat,
        /// <summary>
        /// 多个日期字段
        /// </summary>
        DateFormat,
        /// <summary>
        /// 对上WebView传入的数据追加区内的FieldName进行顺序编号
        /// </summary>
        CodingSeq,
    }
}
