/*
 * Contract for an object that builds a Geometry from shape parameters and layout bounds, reports
 * invalidation and update results as flags, and exposes its layout and logical bounds.
 */
using System.Windows.Media;
using System.Windows;
using CYSAREX.ControlLibV2.Enums;

namespace CYSAREX.ControlLibV2.Interfaces
{
    public interface IGeometrySource
    {
        bool InvalidateGeometry(InvalidateGeometryReasons reasons);

        // 根据输入的参数和Page布局边界来产生一个坐标源
        bool UpdateGeometry(IGeometrySourceParameters parameters, Rect layoutBounds);

        Geometry Geometry { get; }

        Rect LayoutBounds { get; }

        Rect LogicalBounds { get; }
    }

}
