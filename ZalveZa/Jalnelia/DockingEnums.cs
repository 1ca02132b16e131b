// The docking library's enums that the docking pieces (072) and the pages hosting dockable forms (061, 066, 068)
// use: the sides a form may dock to (combined as flags: FlagHelpers.HasFlags tests them) and how a form docks.
// Written from their callers; only the members they name.
using System;

namespace ZalveZa.Jalnelia.Public.Docking.Enums
{
    [Flags]
    public enum zAllowedDock
    {
        None = 0,
        Left = 1,
        Right = 2,
        Top = 4,
        Bottom = 8,
        Fill = 16,
        All = Left | Right | Top | Bottom | Fill
    }

    public enum zDockMode
    {
        None,
        Inner,
        Outer,
        Panel,
        FloatOnly,
        AutoFloat,
        PassiveAutoHide,
        DockContainer
    }
}
