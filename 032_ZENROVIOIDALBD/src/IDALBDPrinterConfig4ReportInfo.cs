/*
 * Declares data-access operations for printer settings per report info and machine name, with an
 * existence check and a DataTable read by report info ID.
 */
using CYSAREX.DWPUB.Contants;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALBD
{
    public interface IDALBDPrinterConfig4ReportInfo
    {
        /// <summary>
        /// PrinterConfigID is out, but Update and Delete key on ReportInfoID instead.
        /// </summary>
        void Insert(DALExecuteArgs args, out t_BigID PrinterConfigID, t_BigID ReportInfoID, t_nDesc PrinterName, t_nDesc MachineName, t_Bool IsManualPaperType, t_Desc PaperType, t_Bool IsManualPaperSize, t_ID PaperSizeHeight, t_ID PaperSizeWidth, t_Bool IsPaperTransverse, t_Bool IsPrintDuplex, t_Bool IsPrintDuplexVertical, t_ID PaperSourceKind, t_ID PaperKind);
        void Update(DALExecuteArgs args, t_BigID ReportInfoID, t_nDesc PrinterName, t_nDesc MachineName, t_Bool IsManualPaperType, t_Desc PaperType, t_Bool IsManualPaperSize, t_ID PaperSizeHeight, t_ID PaperSizeWidth, t_Bool IsPaperTransverse, t_Bool IsPrintDuplex, t_Bool IsPrintDuplexVertical, t_ID PaperSourceKind, t_ID PaperKind);
        /// <summary>
        /// One overload narrows the delete to one machine name; the other takes only ReportInfoID.
        /// </summary>
        void Delete(DALExecuteArgs args, t_BigID ReportInfoID, t_nDesc MachineName);
        void Delete(DALExecuteArgs args, t_BigID ReportInfoID);
        /// <summary>
        /// Checks by report info ID and machine name, the same pair the narrow Delete uses.
        /// </summary>
        bool IsExistConfig(DALExecuteArgs args, t_BigID ReportInfoID, t_nDesc MachineName);
        DataTable GetPrinterConfigByInfoID(DALExecuteArgs args, t_BigID ReportInfoID);
    }
}
