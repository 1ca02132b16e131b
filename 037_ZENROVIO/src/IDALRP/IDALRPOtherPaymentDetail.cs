/*
 * Defines data access for the lines of an other-payment document: add a line and get its ID,
 * change or delete it by that ID, or delete every line under a document number.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

 
namespace ZENROVIO.IDALRP
{
   public interface IDALRPOtherPaymentDetail
    {
        void Insert(DALExecuteArgs args, out t_BigID OtherPaymentDetailID, t_BigID OtherPaymentNo, t_BigID NCodeItemID, t_nDesc UOM, t_Qty OtherPaymentQty, t_Price OtherPaymentPrice, t_Amount OtherPaymentAmount, t_nDesc Description, t_nDesc OtherPaymentName);
        /// <summary>
        /// Unlike the invoice detail Update, this one passes OtherPaymentNo again, along with all
        /// the other fields of the insert.
        /// </summary>
        void Update(DALExecuteArgs args, t_BigID OtherPaymentDetailID, t_BigID OtherPaymentNo, t_BigID NCodeItemID, t_nDesc UOM, t_Qty OtherPaymentQty, t_Price OtherPaymentPrice, t_Amount OtherPaymentAmount, t_nDesc Description, t_nDesc OtherPaymentName);
        void Delete(DALExecuteArgs args, t_BigID OtherPaymentDetailID);

       /// <summary>
       /// This removes the lines by their parent OtherPaymentNo instead of one line ID at a time.
       /// </summary>
       void DeleteByOtherPaymentNo(DALExecuteArgs args, t_BigID OtherPaymentNo);

 

    }
}
