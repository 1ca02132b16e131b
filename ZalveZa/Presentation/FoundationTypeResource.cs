// The message texts PresentationRefSourceQuery formats (a resource class no file holds), written from that caller.
namespace ZalveZa.Presentation
{
    internal static class FoundationTypeResource
    {
        /// <summary>The selected source rows differ in a field that must be the same for all of them ({0}: its caption).</summary>
        internal const string StrPSaltorCaptionErrorFormat = "所选数据的[{0}]不一致，不能一起引用。";
    }
}
