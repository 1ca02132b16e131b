// Obfuscator hooks the DAL classes of this part call in their constructors (static set-up calls and
// per-class hooks given the instance); their bodies are in no file, so they do nothing here.
namespace ZENROVIO.DALMSSQLWP
{
    internal static class WorkpieceInit
    {
        internal static void Init() { }
    }

    internal static class AssemblyFlag
    {
        internal static void _Flag() { }
    }

    internal static class DALWPFittingTypeItemCtorChecker
    {
        internal static void CtorCheck(object instance, bool flag) { }
    }

    internal static class DALWPFittingUnitProgramPutModeCtorChecker
    {
        internal static void CtorCheck(object instance, bool flag) { }
    }

    internal static class DBWorkInit
    {
        internal static void Init() { }
    }

    internal static class DBWorkLoader
    {
        internal static void LoadAfter(object instance) { }
    }

    internal static class DALWPItemWindowHeaderExt
    {
        internal static void New(object instance) { }
    }

    internal static class WorkProfile
    {
        internal static void InsertAssambly(string assemblyName) { }
        internal static void InsertClass(string className, object instance) { }
    }

    public partial class DALWPFactoryProductSetting
    {
        private static void OnDALWPFactoryProductSettingLoaded(DALWPFactoryProductSetting instance) { }
    }

    public partial class DALWPFactoryProduceType
    {
        private static void OnDALWPFactoryProduceTypeLoaded(DALWPFactoryProduceType instance) { }
    }
}
