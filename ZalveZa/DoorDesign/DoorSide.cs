// One side of a door or panel outline (ZalveZa.DoorDesign), written from its callers in parts 070 and 074:
// the side's width (the frame profile seen from the front), its outer ends and the inner ends that
// DoorHelper.GetDoorSidePoints computes, and for an arched side its circle (outer and inner, the inner one
// smaller by the side's width). Coordinates are the 2-D drawing's (PointF).
using System.Drawing;

namespace ZalveZa.DoorDesign
{
    public enum enItemLocation { Top, Bottom, Left, Right }

    public enum enExpandType { Out, In }

    /// <summary>Type of a door parameter as the database keeps it (the server checks 1 boolean, 2 whole number, 3 decimal).</summary>
    public enum enDoorParmDBType { String = 0, Boolean = 1, Long = 2, Decimal = 3 }

    public enum enAbnormalType { None, Abnormal, Arc, ArcFrame, Circular, ExArc, Window }

    public class DoorSide
    {
        public DoorSide(float width)
        {
            Width = width;
        }

        /// <summary>Width of the side, measured inwards from the outline.</summary>
        public float Width { get; set; }

        public PointF StartPoint { get; set; }
        public PointF EndPoint { get; set; }
        public PointF StartPointInner { get; set; }
        public PointF EndPointInner { get; set; }
        public PointF MiddlePoint => new PointF((StartPoint.X + EndPoint.X) / 2, (StartPoint.Y + EndPoint.Y) / 2);

        public enAbnormalType AbnormalType { get; set; }

        public bool IsArc { get; private set; }
        public PointF ArcCircleCenter { get; private set; }

        /// <summary>Ends of the outer arc: the side's own outer ends.</summary>
        public PointF ArcStartPoint => StartPoint;
        public PointF ArcEndPoint => EndPoint;
        public float Radius { get; private set; }

        /// <summary>Radius of the inner arc: the outer radius less the side's width.</summary>
        public float RadiusInner => Radius - Width;

        /// <summary>Bounds of the inner circle.</summary>
        public RectangleF ArcRectangleInner
            => new RectangleF(ArcCircleCenter.X - RadiusInner, ArcCircleCenter.Y - RadiusInner, RadiusInner * 2, RadiusInner * 2);

        public RectangleF ArcRectangle
            => new RectangleF(ArcCircleCenter.X - Radius, ArcCircleCenter.Y - Radius, Radius * 2, Radius * 2);

        /// <summary>Sweep of the inner arc, in degrees.</summary>
        public float ArcAngleInner { get; set; }

        /// <summary>Start angle of the inner arc, in degrees.</summary>
        public float ArcStartAngleInner { get; set; }

        /// <summary>Makes the side an arc of the given circle.</summary>
        public void SetArc(PointF center, float radius)
        {
            IsArc = true;
            ArcCircleCenter = center;
            Radius = radius;
        }
    }
}
