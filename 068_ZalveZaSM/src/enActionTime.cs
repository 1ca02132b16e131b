using System;

namespace ZalveZa.SM
{
    /// <summary>
    /// The values follow the order of the phases: start, then action, then end.
    /// </summary>
    public enum enActionTime
    {
        Start = 0,
        Action = 1,
        End = 2
    }
}
