/*
 * Historic prices per item and customer are read through several DataTable queries and deleted by
 * HistoryPriceID. Inserts and updates take a DataTable of parameter values.
 */
namespace ZENROVIO.IDALBD
{
    using System.Data;
    using System.Runtime.CompilerServices;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;

    public interface IDALInvoiceHistoryPrice
    {
        void Delete(DALExecuteArgs args, t_BigID HistoryPriceID);
        DataTable GetConcernParm(DALExecuteArgs args);
        DataTable GetHistoryDivParmValue(DALExecuteArgs args, t_BigID HistoryPriceID);
        DataTable GetInvoiceDetailInfo(DALExecuteArgs args, t_BigID InvoiceDetailID);
        DataTable GetInvoiceParmValue(DALExecuteArgs args, t_BigID BOMHeaderID);
        DataTable GetSMInvoiceHistoryPrice(DALExecuteArgs args, t_BigID ItemNCodeID, t_BigID CustomerNCodeID);
        /// <summary>
        /// Neither insert member returns a new key.
        /// </summary>
        void Insert(DALExecuteArgs args, t_Price BasePrice, t_BigID ItemNCodeID, t_BigID CustomerNCodeID, DataTable dtParmValue);
        void InsertHistoryPrice(DALExecuteArgs args, t_Price HistoryPrice, t_nDesc CustomBrand, t_BigID ItemNCodeID, t_BigID CustomerNCodeID, DataTable dtParmValue);
        /// <summary>
        /// Changes only the price and CustomBrand, whereas Update also rewrites item, customer and
        /// the parameter value table.
        /// </summary>
        void ModifyHistoryPrice(DALExecuteArgs args, t_BigID HistoryPriceID, t_Price HistoryPrice, t_nDesc CustomBrand);
        void Update(DALExecuteArgs args, t_BigID HistoryPriceID, t_Price BasePrice, t_BigID ItemNCodeID, t_BigID CustomerNCodeID, DataTable dtParmValue);
    }
}
