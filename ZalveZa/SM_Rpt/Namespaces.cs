// Namespaces that 069 files import with `using` without taking any type from them; no file declares them.
// They are declared empty here so that those usings stand as written.
namespace ZalveZa.PageCommon.FastReportTool.FRHelper { }
namespace ZalveZa.Report.ReportCommonTool { }
namespace ZalveZa.ReportExt.ReportViewer { }
namespace ZalveZa.ModelView { }

namespace ZalveZa.SM_Rpt.Controls
{
    public partial class frmOptimizeConfig
    {
        // PreparePage(this) is the obfuscator runtime's start-up call (not part of the project: it does nothing here).
        private static void PreparePage(frmOptimizeConfig target) { }
    }
}
