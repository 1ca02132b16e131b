/*
 * Defines data access for other-payment document headers: create a header and get its number, edit
 * or delete it, read it and its detail lines, and move it through submit and approve and back. The
 * four status methods take only the document number.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALRP
{
    public interface IDALRPOtherPaymentHeader
    {
        /// <summary>
        /// IsRedBill and BillCoding are given only when the header is created, because Update takes
        /// neither.
        /// </summary>
        void Insert(DALExecuteArgs args, out t_BigID OtherPaymentNo, t_BigID SupplierNCodeID, t_BigID DepartmentNCodeID, t_BigID MarkUserNCodeID, t_BigID MakeOutManNCodeID, t_DTSmall PaymentDeadline, t_nDesc Description, t_Status IsRedBill, t_DTSmall BillDate, t_ID BDBillClassID, t_nDesc BillCoding, t_BigID CustomerNCodeID);
        void Update(DALExecuteArgs args, t_BigID OtherPaymentNo, t_BigID SupplierNCodeID, t_BigID DepartmentNCodeID, t_BigID MarkUserNCodeID, t_BigID MakeOutManNCodeID, t_DTSmall PaymentDeadline, t_nDesc Description, t_DTSmall BillDate, t_ID BDBillClassID, t_BigID CustomerNCodeID);
        void Delete(DALExecuteArgs args, t_BigID OtherPaymentNo);
        /// <summary>
        /// Although declared on the header contract, this returns the detail rows for a document
        /// number.
        /// </summary>
        DataTable GetRPPaymentDetailByOtherPaymentNo(DALExecuteArgs args, t_BigID OtherPaymentNo);

        
        DataTable GetRPOtherPaymentHeaderByOtherPaymentNo(DALExecuteArgs args, t_BigID OtherPaymentNo);

 
        /// <summary>
        /// Submit and UnSubmit form a pair, as do Approve and UnApprove, and each is keyed only by
        /// OtherPaymentNo.
        /// </summary>
        void RPOtherPaymentHeader_Submit(DALExecuteArgs args, t_BigID OtherPaymentNo);

 
        void RPOtherPaymentHeader_Approve(DALExecuteArgs args, t_BigID OtherPaymentNo);

 
        void RPOtherPaymentHeader_UnSubmit(DALExecuteArgs args, t_BigID OtherPaymentNo);

       
        void RPOtherPaymentHeader_UnApprove(DALExecuteArgs args, t_BigID OtherPaymentNo);
    }
}
