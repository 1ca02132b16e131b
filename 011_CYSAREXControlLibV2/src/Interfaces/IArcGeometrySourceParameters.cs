/*
 * Extends the geometry parameters with arc start and end angles, and an arc thickness with its
 * unit.
 */
using CYSAREX.ControlLibV2.Enums;

namespace CYSAREX.ControlLibV2.Interfaces
{
    public interface IArcGeometrySourceParameters : IGeometrySourceParameters
    {
        double ArcThickness { get; }

        UnitType ArcThicknessUnit { get; }

        double EndAngle { get; }

        double StartAngle { get; }
    }
}
