/*
 * Keeps a VoidCallback in an object field exposed through Host getter and setter methods, and
 * initializes the engine and registers itself on construction.
 */
using System.Runtime.CompilerServices;
namespace Hosting
{
    using Bootstrap;
    using Callbacks;

    internal partial class HostBinding
    {
        private object callback;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HostBinding()
        {
            // Initialization runs before Register, so the engine is set up first.
            InitializeEngine();
            Register(this);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public VoidCallback Host()
        {
            return (VoidCallback)this.callback;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public void Host(VoidCallback value)
        {
            this.callback = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeEngine()
        {
            Bootstrapper.Initialize();
        }
    }
}
