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
        XP_Style,
        Office2007,
        Prompt,
        Aggregate,
        DropDownList,
        List,
        Mix,
        Vertical,
        draw,
        Both,
        ByID,
        Default3,
        None,
        Default = DefaultStyle,
        ejFind = None + 1,
        Code = None + 2
    }
}
