/*
 * Stretch mode, stroke brush and stroke thickness that every geometry source takes as input.
 */
using System.Windows.Media;

namespace CYSAREX.ControlLibV2.Interfaces
{
    public interface IGeometrySourceParameters
    {
        Stretch Stretch { get; }
        Brush Stroke { get; }
        double StrokeThickness { get; }
    }
}
