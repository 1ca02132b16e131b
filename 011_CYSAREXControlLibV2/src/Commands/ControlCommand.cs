/*
 * Defines a shared set of named routed commands that controls and templates can reference by one
 * static instance each.
 */
using System.Windows.Input;

namespace CYSAREX.ControlLibV2.Commands
{
    /// <summary>
    /// Each RoutedCommand carries only a name and this owner type and has no logic of its own:
    /// executing it routes through the element tree until a CommandBinding for that same instance
    /// handles it, and with no binding on the route it does nothing and CanExecute is false.
    /// </summary>
    public static class ControlCommand
    {
        /// <summary>
        /// Get-only auto properties are initialized once when the class is first used, so every
        /// reference compares equal to the one a CommandBinding registered.
        /// </summary>
        public static RoutedCommand Cancel { get; } = new RoutedCommand("Cancel", typeof(ControlCommand));
        public static RoutedCommand Confirm { get; } = new RoutedCommand("Confirm", typeof(ControlCommand));
        public static RoutedCommand Yes { get; } = new RoutedCommand("Yes", typeof(ControlCommand));
        public static RoutedCommand No { get; } = new RoutedCommand("No", typeof(ControlCommand));
        public static RoutedCommand Save { get; } = new RoutedCommand("Save", typeof(ControlCommand));
        public static RoutedCommand Open { get; } = new RoutedCommand("Open", typeof(ControlCommand));
        public static RoutedCommand Restore { get; } = new RoutedCommand("Restore", typeof(ControlCommand));
        public static RoutedCommand Reduce { get; } = new RoutedCommand("Reduce", typeof(ControlCommand));
        public static RoutedCommand Enlarge { get; } = new RoutedCommand("Enlarge", typeof(ControlCommand));
        public static RoutedCommand RotateRight { get; } = new RoutedCommand("RotateRight", typeof(ControlCommand));
        public static RoutedCommand RotateLeft { get; } = new RoutedCommand("RotateLeft", typeof(ControlCommand));
        public static RoutedCommand Close { get; } = new RoutedCommand("Close", typeof(ControlCommand));
        public static RoutedCommand Prev { get; } = new RoutedCommand("Prev", typeof(ControlCommand));
        public static RoutedCommand Next { get; } = new RoutedCommand("Next", typeof(ControlCommand));
        public static RoutedCommand Jump { get; } = new RoutedCommand("Jump", typeof(ControlCommand));
        public static RoutedCommand Clear { get; } = new RoutedCommand("Clear", typeof(ControlCommand));
    }
}
