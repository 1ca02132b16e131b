/*
 * Read-only record of one 2-D curve segment: its start and end points, a center point, and a flag
 * that says whether the segment is an arc. All values are fixed in the constructor.
 */
using System.Drawing;

namespace ZalveZa.TD
{
    /// <summary>
    /// 曲线信息类
    /// </summary>
    public class TSCurve
    {
        private PointF startPoint;
        private PointF endPoint;
        private PointF centerPoint;
        private bool isArc;

        public PointF StartPoint
        {
            get { return startPoint; }
        }

        public PointF EndPoint
        {
            get { return endPoint; }
        }

        public PointF CenterPoint
        {
            get { return centerPoint; }
        }

        public bool IsArc
        {
            get { return isArc; }
        }

        /// <summary>
        /// The center point is stored even when bolIsArc is false, and nothing here checks it
        /// against the flag.
        /// </summary>
        public TSCurve(PointF pStart, PointF pEnd, PointF pCenter, bool bolIsArc)
        {
            this.startPoint = pStart;
            this.endPoint = pEnd;
            this.centerPoint = pCenter;
            this.isArc = bolIsArc;
        }

    }
}
