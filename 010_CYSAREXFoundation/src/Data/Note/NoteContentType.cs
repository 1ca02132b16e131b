/*
 * Note content kinds 0 to 7, with Audio, Mixed, Pdf after Other.
 */
namespace CYSAREX.Foundation.Data.Note
{
    public enum NoteContentType
    {
        Text = 0,
        Image,
        Video,
        Form,
        Other
        , Audio, Mixed, Pdf
    }
}
