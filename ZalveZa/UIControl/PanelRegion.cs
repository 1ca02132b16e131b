// Region of a movable panel under the mouse.
namespace ZalveZa.UIControl
{
    public enum PanelRegion
    {
        None,
        Bottom,
        BottomLeft,
        BottomRight,
        Caption,
        CloseButton,
        Left,
        Right,
        Top,
        TopLeft,
        TopRight
    }
}
