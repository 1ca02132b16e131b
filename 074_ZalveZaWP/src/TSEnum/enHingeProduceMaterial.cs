/*
 * Three hinge material kinds numbered 0 to 2; Fan is the default.
 */
using System;

namespace ZalveZa.WP.TSEnum
{
    public enum enHingeProduceMaterial
    {
        Fan,
        FrameStile,
        Converter
    }
}
