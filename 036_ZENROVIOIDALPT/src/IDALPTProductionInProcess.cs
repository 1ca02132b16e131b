/*
 * Declares the data-access contract for in-process stock status per invoice detail. It has one
 * read and one combined write.
 */
using System.Data;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALPT
{
    public interface IDALPTProductionInProcess
    {
        DataTable GetPTProductionInProcessByDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID);

        /// <summary>
        /// One call covers both the create and change cases. It takes four t_ID status values, each
        /// paired with its own t_DTSmall time.
        /// </summary>
        void InsertAndUpdate(DALExecuteArgs args, t_BigID InvoiceDetailID, t_ID FrameInStock, t_ID FanInStock, t_ID GlassInStock, t_ID FittingInStock,
            t_DTSmall FrameInStockTime, t_DTSmall FanInStockTime, t_DTSmall GlassInStockTime, t_DTSmall FittingInStockTime);
    }
}
