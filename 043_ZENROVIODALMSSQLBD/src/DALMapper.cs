// Obfuscator hooks the DAL classes of this part call in their constructors (static set-up calls and
// per-class hooks given the instance); their bodies are in no file, so they do nothing here.
namespace ZENROVIO.DALMSSQLBD
{
    internal static class DALMapper
    {
        internal static void SetDataFieldMapping(object instance) { }
    }
}
