// The edge a designer panel is being dragged by (073 EditorDesignPanel): none, the whole panel, or a side/corner.
namespace EditorDesign
{
    public enum ResizeEdge
    {
        None,
        Move,
        Left,
        Top,
        Right,
        Bottom,
        BottomRight
    }
}
