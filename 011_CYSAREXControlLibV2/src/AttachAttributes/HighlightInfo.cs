/*
 * Holds one piece of split text and whether that piece is a highlighted match.
 */
namespace CYSAREX.ControlLibV2.AttachAttributes
{
    public class HighlightInfo
    {
        public string Text
        {
            get;
            set;
        }

        public bool IsHighlight
        {
            get;
            set;
        }
    }
}
