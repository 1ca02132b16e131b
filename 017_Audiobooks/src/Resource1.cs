namespace Audiobooks
{
    /// <summary>
    /// Written in place of the part's lost Resource1.resx: the user agent the parser sends and the
    /// three catalog patterns, from how LrtsParser reads their groups. String7 and String8 read a
    /// playlist page (title + 32k mp3 link; chapter number), String6 the book listing JSON
    /// (book id, payType, chapter number, chapter name).
    /// </summary>
    internal static class Resource1
    {
        internal static string PC115 => "Mozilla/5.0 (Windows NT 10.0; Win64; x64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/86.0.4240.75 Safari/537.36";

        internal static string String6 => @"""bookId"":(\d+),""payType"":(\d+),""section"":(\d+),""resName"":""(.+?)""";

        internal static string String7 => @"<span class=""title"">(.+?)</span>\s*<input[^>]*?value=""(.*?)""";

        internal static string String8 => @"<li[^>]*?data-section=""([0-9]+?)""";
    }
}
