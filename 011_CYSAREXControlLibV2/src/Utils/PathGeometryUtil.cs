/*
 * Geometry helpers that turn any geometry into a PathGeometry and read a segment's stroke flag.
 */
using System.Windows.Media;

namespace CYSAREX.ControlLibV2.Utils
{
    internal static class PathGeometryUtil
    {
        public static bool IsStroked(this PathSegment pathSegment)
        {
            return pathSegment.IsStroked;
        }

        public static PathGeometry AsPathGeometry(this Geometry original)
        {
            if (original == null)
            {
                return null;
            }

            var pathGeometry = original as PathGeometry;
            // An existing PathGeometry comes back as the same instance. Other geometries are
            // converted into a new PathGeometry.
            return pathGeometry ?? PathGeometry.CreateFromGeometry(original);
        }
        internal static Geometry FixPathGeometryBoundary(Geometry geometry)
        {
            // Returns the input unchanged.
            return geometry;
        }
    }
}
