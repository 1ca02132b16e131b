/*
 * Gives DelegateLoader a type to initialise: calling the empty Initialize triggers this type's
 * static constructor. The instance constructor passes itself to aw.
 */
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using CYSAREX.DWPUB;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALFactoryWP.Runtime
{
    internal partial class LoaderStartup
    {
        private static bool initialized;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LoaderStartup() { aw(this); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static LoaderStartup() { }
    }
}
