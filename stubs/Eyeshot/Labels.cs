// A stand-in for devDept.Eyeshot.Labels (part of the Eyeshot CAD library): the screen labels that parts 070
// and 074 attach to the viewport; they hold their anchor and text only.
using System.Drawing;
using devDept.Geometry;

namespace devDept.Eyeshot.Labels
{
    public abstract class Label
    {
        public Point3D AnchorPoint { get; set; }
        public bool Visible { get; set; } = true;
        public int LayerIndex { get; set; }
        public object EntityData { get; set; }
    }

    public class LeaderAndText : Label
    {
        public string Text { get; set; }
        public Font Font { get; set; }
        public Color Color { get; set; }
        public Vector2D Offset { get; set; }
        public Color FillColor { get; set; }
        public LeaderAndText(Point3D anchor, string text, Font font, Color color, Vector2D offset)
        { AnchorPoint = anchor; Text = text; Font = font; Color = color; Offset = offset; }
    }
}
