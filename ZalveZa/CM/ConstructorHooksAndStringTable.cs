// Constructor hooks that 059 classes call with the new instance (the obfuscator's per-class init calls, some
// renamed), for the classes that are built; their bodies are in no file, so they do nothing here.
namespace n
{
    internal static class aj
    {
        internal static void qyr() { }
    }
}

namespace CM.Win
{
    partial class StateNames
    {
        private static void fnu(StateNames target) { }
    }
}

namespace ZalveZa.CM.CommonFunction
{
    partial class MakeSQLConfig
    {
        private static void pjw(MakeSQLConfig target) { }
    }
}

namespace ZalveZa.CM.ParmModule
{
    partial class RegionRectangle
    {
        private static void jcu(RegionRectangle target) { }
    }
    partial class MyRectangle
    {
        private static void jcq(MyRectangle target) { }
    }
}

namespace g
{
    partial class x
    {
        private static void jcm(x target) { }
    }
}

namespace ZalveZa.CM.Controls
{
    partial class TSAddNCodeClassName_d
    {
        private static void lmk(TSAddNCodeClassName_d target) { }
    }
}

namespace ZalveZa.CM.Controls
{
    partial class TSPanelParm
    {
        private static void InitializePanel(TSPanelParm target) { }
    }
}

namespace b
{
    /// <summary>
    /// Strings of the obfuscator's hidden string table that CM reads as b.t.x (a page-parameter key and its
    /// values); the table is not decoded, so they hold nothing.
    /// </summary>
    internal static class t
    {
        internal static readonly object fnq;
        internal static readonly object fnr;
    }
}

namespace ZalveZa.CM
{
    partial class CMProgramSetting_b
    {
        private static void InitializePage(CMProgramSetting_b target) { }
    }
}

namespace ZalveZa.CM
{
    partial class CMReportInfo
    {
        // Called first in its constructor, before the designer's layout; no file holds its body.
        private void InitBaseSetting() { }
    }
}
