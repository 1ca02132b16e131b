using System.Drawing;

namespace Audiobooks
{
    /// <summary>The contract of a site parser (LrtsParser is one). Nothing in the files calls through it.</summary>
    public interface IParsing
    {
    }

    /// <summary>An album as read from its page by a parser.</summary>
    public class AlbumFnformation
    {
        public int Count;
        public Color ProgressColor;
        public string AlbumName;
        public string Broadcast;
        public string classification;
        public string Source;
    }

    /// <summary>One chapter of an album's catalog.</summary>
    public struct Catalog_Struct
    {
        public string title;
        public string urlTxt;
        public string mp3_32;
        public string Album;
    }
}
