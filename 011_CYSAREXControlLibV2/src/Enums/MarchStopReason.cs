using System.Security.Policy;

namespace CYSAREX.ControlLibV2.Enums
{
    /// <summary>
    /// CompleteStep is 0, so an unset MarchStopReason reads as CompleteStep.
    /// </summary>
    internal enum MarchStopReason
    {

        /// Completed melting a single dash segment.
        CompleteStep,

        /// Completed melting the polyline.
        CompletePolyline,

        /// Melt is stopping at a corner point.  The client
        /// should receive a melted contour of zero length
        /// continue on the polyline input.
        CornerPoint,
    }
}
