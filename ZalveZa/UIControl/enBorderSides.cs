// Sides of a control that draw a border.
namespace ZalveZa.UIControl
{
    [System.Flags]
    public enum enBorderSides
    {
        None = 0,
        All = 60,
        Bottom = 4,
        Left = 8,
        Right = 16,
        Top = 32
    }
}
