/*
 * Declares checks and allocation for bill codings; Verify and Verify_New take BillCoding by ref,
 * so the implementation may replace the caller's value, and both return a BillMaxID.
 */
using System.Data;

using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.IBLLBD
{
    public interface IBLLBDBillCoding
    {
        void Verify(DALExecuteArgs args, t_BigID BDBillClassID, t_BigID BDBillNo, ref t_nDesc BillCoding, out t_ID BillMaxID); 
        void GetMaxIndex(DALExecuteArgs args, t_BigID BDBillClassID, out t_BigID BillCodingID, t_Bool IsAutoAdd, out t_ID BillMaxID, t_DTSmall BillDate);

        /// <summary>
        /// This variant receives the class rows as a t_Table and a BillDate instead of a BDBillNo.
        /// </summary>
        void Verify_New(DALExecuteArgs args, t_ID BDBillClassID, t_DTSmall BillDate, t_Table DTClass, ref t_nDesc BillCoding, out t_ID BillMaxID);


        DataTable GetBDBillClass(DALExecuteArgs args, t_ID BDBillClassID);
    }
}
