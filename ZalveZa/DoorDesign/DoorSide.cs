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

        /// <summary>Sweep of the inner arc, in degrees.</summary>
        public float ArcAngleInner { get; set; }

        /// <summary>Start angle of the inner arc, in degrees.</summary>
        public float ArcStartAngleInner { get; set; }

        /// <summary>Depth of the bar the side is drawn for.</summary>
        public float Thickness { get; set; }

        /// <summary>The items met at the side's start and end (the neighbouring bars).</summary>
        public DoorItem StartLinkItem { get; set; }
        public DoorItem EndLinkItem { get; set; }

        /// <summary>The side of the outline that the inner edge lies on.</summary>
        public enItemLocation InnerLocation { get; set; }

        /// <summary>The outer edge as a line.</summary>
        public DoorLine OutsideLine => new DoorLine(StartPoint, EndPoint);

        public double Length => DoorHelper.GetTwoPointsLength(StartPoint, EndPoint);

        public PointF MiddlePointInner => new PointF((StartPointInner.X + EndPointInner.X) / 2, (StartPointInner.Y + EndPointInner.Y) / 2);

        /// <summary>Inner start of the side before any end cut: the outer start moved across the side by its width.</summary>
        public PointF StartBasePointInner
        {
            get
            {
                PointF n = InwardNormal();
                return new PointF(StartPoint.X + n.X * Width, StartPoint.Y + n.Y * Width);
            }
        }

        /// <summary>Extra cuts at the side's ends (abnormal shapes); null when the end is only mitred.</summary>
        public DoorSideCut StartCut { get; set; }
        public DoorSideCut EndCut { get; set; }

        /// <summary>
        /// What a bar along this side is built from: its length (outer start to outer end), the origin (outer start),
        /// a point across the bar (the origin moved inwards by the width), the start cut line (outer start, inner
        /// start), the far end along the bar (outer end) and the inner end of the end cut line.
        /// </summary>
        public void Get3DInfo(out float length, out PointF origin, out PointF xDirPoint, out PointF startCutA, out PointF startCutB, out PointF zDirPoint, out PointF endCutB)
        {
            length = DoorHelper.GetTwoPointsLength(StartPoint, EndPoint);
            origin = StartPoint;
            xDirPoint = StartBasePointInner;
            startCutA = StartPoint;
            startCutB = StartPointInner;
            zDirPoint = EndPoint;
            endCutB = EndPointInner;
        }

        /// <summary>Unit vector across the side, towards its inner edge.</summary>
        private PointF InwardNormal()
        {
            float len = DoorHelper.GetTwoPointsLength(StartPoint, EndPoint);
            if (len == 0) return PointF.Empty;
            float nx = -(EndPoint.Y - StartPoint.Y) / len, ny = (EndPoint.X - StartPoint.X) / len;
            PointF mid = MiddlePointInner, outer = MiddlePoint;
            if ((mid.X - outer.X) * nx + (mid.Y - outer.Y) * ny < 0) { nx = -nx; ny = -ny; }
            return new PointF(nx, ny);
        }

        /// <summary>Makes the side an arc of the given circle.</summary>
        public void SetArc(PointF center, float radius)
        {
            IsArc = true;
            ArcCircleCenter = center;
            Radius = radius;
        }
    }
}
