/*
 * Declares data-access operations for printer settings keyed by ReportTemplateID, covering paper,
 * orientation and duplex options.
 */
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALBD
{
    public interface IDALBDPrinterConfig
    {
        /// <summary>
        /// Takes a report info ID, a machine name and a template ID, but no printer settings.
        /// </summary>
        void InsertFromInfo(DALExecuteArgs args, t_BigID ReportInfoID, t_nDesc MachineName,t_BigID ReportTemplateID);
        /// <summary>
        /// Update takes the full settings set, keyed by template ID and machine name.
        /// </summary>
        void Update(DALExecuteArgs args, t_BigID ReportTemplateID, t_nDesc PrinterName, t_nDesc MachineName, t_Bool IsManualPaperType, t_Desc PaperType, t_Bool IsManualPaperSize, t_ID PaperSizeHeight, t_ID PaperSizeWidth, t_Bool IsPaperTransverse, t_Bool IsPrintDuplex, t_Bool IsPrintDuplexVertical, t_ID PaperSourceKind, t_ID PaperKind);
        void Delete(DALExecuteArgs args, t_BigID ReportTemplateID);
    }
}
