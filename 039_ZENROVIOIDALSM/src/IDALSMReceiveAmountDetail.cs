/*
 * Declares data access for receive-amount detail rows, each tying a ReceiveNo to an InvoiceNo and
 * an OtherReceiveNo with real, received and discount amounts. Insert returns ReceiveDetailID as
 * out; Update takes the same fields with that key as input, and Delete and GetDetailInfo need only
 * the key.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;

namespace ZENROVIO.IDALSM
{
    public interface IDALSMReceiveAmountDetail
    {
        void Insert(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, out t_BigID ReceiveDetailID, t_BigID ReceiveNo, t_BigID InvoiceNo, t_Status ReceiveDetailType, t_Amount OriginalRealReceiveAmount, t_Amount OriginalDetailReceivedAmount, t_nDesc Description, t_Amount OriginalDiscountAmount, t_BigID OtherReceiveNo);
        void Update(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID ReceiveDetailID, t_BigID ReceiveNo, t_BigID InvoiceNo, t_Status ReceiveDetailType, t_Amount OriginalRealReceiveAmount, t_Amount OriginalDetailReceivedAmount, t_nDesc Description, t_Amount OriginalDiscountAmount, t_BigID OtherReceiveNo);
        void Delete(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID ReceiveDetailID);
        DataTable GetDetailInfo(DALExecuteArgs args, t_BigID ReceiveDetailID);
    }
}
