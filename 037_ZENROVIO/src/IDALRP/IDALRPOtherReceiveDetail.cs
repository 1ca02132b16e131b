/*
 * Defines data access for the lines of an other-receipt document, matching the other-payment
 * detail contract. It adds item attributes, length, weight and a second quantity with its own
 * unit. Lines can be added with their ID returned, changed or deleted by ID, or deleted all at
 * once by document number.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

 
namespace ZENROVIO.IDALRP
{
   public interface IDALRPOtherReceiveDetail
    {
        /// <summary>
        /// ItemAttrib1 to ItemAttrib3 are quantities and ItemAttrib4 to ItemAttrib6 are text.
        /// OtherReceiveSndQty goes with SndUOM, as OtherReceiveQty goes with UOM.
        /// </summary>
        void Insert(DALExecuteArgs args, out t_BigID OtherReceiveDetailID, t_BigID OtherReceiveNo, t_BigID NCodeItemID, t_nDesc UOM, t_Qty OtherReceiveQty, t_Price OtherReceivePrice, t_Amount OtherReceiveAmount, t_nDesc Description, t_Qty ItemAttrib1, t_Qty ItemAttrib2,t_Qty ItemAttrib3,t_nDesc ItemAttrib4,t_nDesc ItemAttrib5,t_nDesc ItemAttrib6,t_Qty MeterLong,t_Qty Weight, t_Qty OtherReceiveSndQty, t_nDesc SndUOM, t_nDesc OtherReceiveName);
        void Update(DALExecuteArgs args, t_BigID OtherReceiveDetailID, t_BigID OtherReceiveNo, t_BigID NCodeItemID, t_nDesc UOM, t_Qty OtherReceiveQty, t_Price OtherReceivePrice, t_Amount OtherReceiveAmount, t_nDesc Description, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_Qty MeterLong, t_Qty Weight, t_Qty OtherReceiveSndQty, t_nDesc SndUOM, t_nDesc OtherReceiveName);
        void Delete(DALExecuteArgs args, t_BigID OtherReceiveDetailID);

       /// <summary>
       /// This removes every line under the given OtherReceiveNo in one call.
       /// </summary>
       void DeleteByOtherReceiveNo(DALExecuteArgs args, t_BigID OtherReceiveNo);
 

    }
}
