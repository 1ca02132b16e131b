// Namespaces that 069 files import with `using` without taking any type from them; no file declares them.
// They are declared empty here so that those usings stand as written.
namespace ZalveZa.PageCommon.FastReportTool.FRHelper { }
namespace ZalveZa.Report.ReportCommonTool { }
namespace ZalveZa.ReportExt.ReportViewer { }
namespace ZalveZa.ModelView { }
