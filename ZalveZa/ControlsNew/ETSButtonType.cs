// Size kind of a TS tool button.
namespace ZalveZa.ControlsNew
{
    public enum ETSButtonType
    {
        None,
        Medium,
        Small
    }
}
