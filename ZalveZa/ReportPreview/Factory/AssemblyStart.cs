// The report host's start class, created by the client's module loader with the modules' own: it answers
// RequestReport's GetReportEvent with the report page (ReportPage.GetReport).
using ZalveZa.BaseType;

namespace ZalveZa.ReportPreview.Factory
{
    public class AssemblyStart
    {
        public AssemblyStart()
        {
            RequestReport.BindGetReportEvent(new RequestReport.GetReportEventHandle(ReportPage.GetReport));
        }
    }
}
