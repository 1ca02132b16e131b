namespace ZalveZa.Constants
{
    /// <summary>
    /// PageLayout表中的TabPageName字段的名称定义
    /// </summary>
    public class TabPageName
    {
        /// <summary>
        /// PageLayOut表里有个TabPageName字段，指定query按钮或PromptButton所产生DataTable显示在哪个TabPage编号，没有设置的都认为是Result
        /// </summary>
        public const string ResultTabPage = "Result"; 
    }
}
