/*
 * Holds three state names as shared static fields, assigned once by the static constructor.
 */
namespace CM.Win
{
    internal partial class StateNames
    {
        /// <summary>
        /// Each field holds a string equal to its own name, typed as object.
        /// </summary>
        public static object BillState;
        public static object EditState;
        public static object DefineState;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StateNames()
        {
            // Initialize runs here on every instance and also in the static constructor.
            Initialize();
            fnu(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static StateNames()
        {
            // Runs before the assignments below, so the fields are still null during it.
            Initialize();
            BillState = "BillState";
            EditState = "EditState";
            DefineState = "DefineState";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            n.aj.qyr();
        }
    }
}
