/*
 * Declares the data-access contract for outer collect-in bill headers. It covers create, edit and
 * delete, plus state calls that each take only a header number: approve, unapprove, cancel,
 * complete and uncomplete. Insert passes back the new header number through an out parameter.
 * Insert also sets BDBillClassID and IsRedBill, which Update cannot change later. A group of
 * stock-linked members takes no SessionID. These members link stock bills to the header, read them
 * back, and record generated in-stock quantities on detail rows.
 */
using System.Data;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALPT
{
    public interface IDALPTOuterCollectInHeader
    {
        /// <summary>
        /// BDBillClassID and IsRedBill are accepted only here, so they are fixed once the header
        /// exists.
        /// </summary>
        void Insert(DALExecuteArgs args, t_BigID SessionID, out t_BigID OuterCollectInHeaderNo, t_BigID SupplierNCodeID, t_Desc Description, t_DTSmall BillDate, t_Desc OuterCollectInCoding, t_BigID BDBillClassID, t_Bool IsRedBill);

        void Update(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInHeaderNo, t_BigID SupplierNCodeID, t_Desc Description, t_DTSmall BillDate, t_Desc OuterCollectInCoding);

        void Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInHeaderNo);

        DataTable GetPTOuterCollectInHeaderInfo(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInHeaderNo);

        void PTOuterCollectInHeader_Approve(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInHeaderNo);

        void PTOuterCollectInHeader_UnApprove(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInHeaderNo);

        void PTOuterCollectInHeader_Cancel(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInHeaderNo);

        void PTOuterCollectInHeader_Complete(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInHeaderNo);

        void PTOuterCollectInHeader_UnComplete(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInHeaderNo);

        DataTable GetInStockDetailInfo(DALExecuteArgs args, t_BigID SessionID, t_BigID SupplierNCodeID, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6);

        /// <summary>
        /// Like the members after it up to GetIMStockBillDetail, it takes no SessionID, only
        /// identifying numbers and quantities.
        /// </summary>
        void UpdateStock_OuterCollectInHeaderNo(DALExecuteArgs args, t_BigID StockBillNo, t_BigID OuterCollectInHeaderNo);

        DataTable Select_StockBillNo(DALExecuteArgs args, t_BigID OuterCollectInHeaderNo);

        /// <summary>
        /// Takes GenedSndInStockQty before GenedInStockQty, while
        /// RefWriteBack_PTOuterCollectInDetail takes them in the opposite order. Both are t_Qty, so
        /// swapped arguments still compile.
        /// </summary>
        void Update_PTOuterCollectInDetail(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterCollectInDetailID, t_Qty GenedSndInStockQty, t_Qty GenedInStockQty);

        void Update_TicketHeaderID(DALExecuteArgs args, t_BigID StockBillNo);

        void RefWriteBack_PTOuterCollectInDetail(DALExecuteArgs args, t_BigID OuterCollectInDetailID, t_Qty GenedInStockQty, t_Qty GenedSndInStockQty);

        DataTable GetIMStockBillDetail(DALExecuteArgs args, t_BigID OuterCollectInHeaderNo);
    }
}
