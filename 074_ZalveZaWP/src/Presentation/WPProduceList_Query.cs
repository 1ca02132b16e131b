using ZalveZa.Presentation;

namespace ZalveZa.WP.Presentation
{
    /// <summary>
    /// Query class with no members of its own.
    /// </summary>
    internal partial class WPProduceList_Query : PresentationQuery
    {
    }
}
