// Visual style of an editor.
namespace ZalveZa.Enums
{
    public enum EditorStyle
    {
        CaculateCanEdit,
        DefaultStyle,
        ParmTypeError,
        Normal,
        TypeIn,
        XP_Style
    }
}
