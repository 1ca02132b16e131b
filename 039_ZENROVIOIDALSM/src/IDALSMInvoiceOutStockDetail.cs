/*
 * Declares data access for out-stock detail rows, each linking an OutStockHeaderNo to an
 * InvoiceDetailID with a description and seven t_ID OutStcok values. Insert hands back the new
 * OutStockDetailID through an out parameter; the other calls take that key or an InvoiceDetailID,
 * and reads return DataTables.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;

namespace ZENROVIO.IDALSM
{
    public interface IDALSMInvoiceOutStockDetail
    {
        void Insert(DALExecuteArgs args, out t_BigID OutStockDetailID, t_BigID OutStockHeaderNo, t_BigID InvoiceDetailID, t_nDesc Description, t_ID OutStcokFrame, t_ID OutStcokFan, t_ID OutStcokGlass, t_ID OutStcokWaist, t_ID OutStcokBoard, t_ID OutStcokFitting, t_ID OutStcokOther);
        /// <summary>
        /// Unlike Insert it also takes SessionID, and it takes both parent keys along with the
        /// seven OutStcok values.
        /// </summary>
        void Update(DALExecuteArgs args, t_BigID SessionID, t_BigID OutStockDetailID, t_BigID OutStockHeaderNo, t_BigID InvoiceDetailID, t_nDesc Description, t_ID OutStcokFrame, t_ID OutStcokFan, t_ID OutStcokGlass, t_ID OutStcokWaist, t_ID OutStcokBoard, t_ID OutStcokFitting, t_ID OutStcokOther);
        void DALSMInvoiceOutStockDetail_Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID OutStockDetailID);
        void DALSMInvoiceOutStockDetail_DeleteByHeaderNo(DALExecuteArgs args, t_BigID SessionID, t_BigID OutStockDetailID);
        DataTable DALSMInvoiceOutStockDetail_GetByDetailID(DALExecuteArgs args, t_BigID SessionID, t_BigID OutStockDetailID);
        void DALSMInvoiceOutStockDetail_UpdateOtherTransportDescription(DALExecuteArgs args, t_BigID OutStockDetailID, t_nLongDesc OtherTransportDescription);
        DataTable DALSMinvoiceOutStockDetail_GetByInvoiceDetailID(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceDetailID);
    }
}
