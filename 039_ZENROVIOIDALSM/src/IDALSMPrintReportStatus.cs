/*
 * Insert returns a PrintReportStatusID as out for a detail, template, printer and print type; the
 * three SetInvoiceStatus4 calls each take only an InvoiceNO.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALSM
{
    public interface IDALSMPrintReportStatus
    {
        void Insert(DALExecuteArgs args, out t_BigID PrintReportStatusID, t_BigID InvoiceDetailID, t_BigID ReportTemplateID, t_nUser PrintBy, t_BigID InvoiceNO, t_Status PrintType);
        void DALSMPrintReportStatus_SetInvoiceStatus4Edit(DALExecuteArgs args, t_BigID InvoiceNO);
        void DALSMPrintReportStatus_SetInvoiceStatus4VersionDone(DALExecuteArgs args, t_BigID InvoiceNO);
        void DALSMPrintReportStatus_SetInvoiceStatus4Approve(DALExecuteArgs args, t_BigID InvoiceNO);
    }
}
