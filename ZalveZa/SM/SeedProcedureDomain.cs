// The obfuscator runtime's seed call that SM's parameter-list queries make (EM.ECM.SeedProcedureDomain.azil, in their
// _SeedProcedureVariableAutomatically), as SM's other runtime start-up calls (ZalveZa/SM/SMStartupHooks.cs). The
// runtime is not part of the project: the call does nothing here.
namespace EM
{
    internal static class ECM
    {
        internal static class SeedProcedureDomain
        {
            internal static void azil() { }
        }
    }
}
