// The print document of a report rendered to EMF pages (an RDLC report's ReportFormDocument), and the list of
// them that a continuous preview prints one after another. Written from their callers (057, 071).
using System.Collections.Generic;
using System.Drawing.Printing;

namespace ZalveZa.ReportPreview
{
    public class EMFPrintDocument : PrintDocument
    {
    }

    public class EMFPrintDocumentCollection : List<EMFPrintDocument>
    {
    }
}
