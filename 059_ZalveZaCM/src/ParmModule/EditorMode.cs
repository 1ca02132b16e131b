namespace ZalveZa.CM.ParmModule
{
    /// <summary>
    /// 报价页模式
    /// </summary>
    public enum EditorMode
    { 
        /// <summary>
        /// 普通模式
        /// </summary>
        Common = 0,
        /// <summary>
        /// 编辑模式
        /// </summary>
        Edit = 1,
        /// <summary>
        /// 只读模式 (TSParmEditor.ChangeEditorMode)
        /// </summary>
        ReadOnly = 2
    }
}
