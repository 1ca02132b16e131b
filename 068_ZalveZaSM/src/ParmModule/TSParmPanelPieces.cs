namespace ZalveZa.SM.ParmModule
{
    /// <summary>
    /// The page-state key and its query (read-only) value that TSParmPanel writes into its page
    /// parameters for a bill past editing (in no file; declared from that use).
    /// </summary>
    public static class eDefineEntity
    {
        public static readonly PageStateKey PageState = new PageStateKey();

        public class PageStateKey
        {
            public readonly string PageState = "PageState";
        }
    }

    public static class eItemStatus
    {
        public const string Query = "Query";
    }
}
