/*
 * Declares data-access operations for export records, keyed by BDExportID, plus a DataTable lookup
 * by Description.
 */
using System.Data;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALBD
{
    public interface IDALBDExportFile
    {
        void Insert(DALExecuteArgs args, out t_BigID BDExportID, t_nText BDExportData, t_nDesc Description);
        void Update(DALExecuteArgs args, t_BigID BDExportID, t_nText BDExportData, t_nDesc Description);
        void Delete(DALExecuteArgs args, t_BigID BDExportID);
        /// <summary>
        /// The lookup key is the description text rather than the ID returned by Insert.
        /// </summary>
        DataTable GetBDExportFileByDescription(DALExecuteArgs args, t_nDesc Description);
    }
}
