/*
 * Declares monthly statistics queries and a write of the last month.
 */
using System.Data.SqlClient;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.IDALSBBase
{
    public interface IDALMTSStatistics
    {
        DataTable GetLastMonth(DALExecuteArgs args);
        DataTable GetMonthOrder(DALExecuteArgs args, t_DTSmall LastMonth);
        DataTable GetMonthInvoiceQty(DALExecuteArgs args, t_DTSmall LastMonth);
        /// <summary>
        /// Takes LastMonth as t_Code, whereas the two month queries take it as t_DTSmall.
        /// </summary>
        void InsertUpdateLastMonth(DALExecuteArgs args, t_Code LastMonth);
    }
}
