/*
 * Declares the data-access contract for item-company records, each keyed by a t_BigID
 * ItemCompanyID and described by an item code ID, six attributes, storage levels, a rate, a charge
 * amount, a safety factor, a cargo position and a purchase price. Every method takes a
 * DALExecuteArgs first. Insert hands back the new record's ID through an out parameter, and Update
 * and Delete take that ID as their key. GetMMItemCompany and bGetMMItemCompany take the same seven
 * lookup values, with the first returning a DataTable and the second a bool.
 */
using System.Data;
namespace ZENROVIO.IDALMM
{
	public interface IDALMMItemCompany
	{
        /// <summary>
        /// ItemCompanyID is an out parameter, so the caller supplies no key and every
        /// implementation must assign it before returning.
        /// </summary>
        void Insert(ZENROVIO.DALProfile.DALExecuteArgs args,out CYSAREX.DWPUB.BLL.t_BigID ItemCompanyID, 
			CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID,
			CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1,
			CYSAREX.DWPUB.BLL.t_Qty ItemAttrib2,
			CYSAREX.DWPUB.BLL.t_Qty ItemAttrib3, 
			CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4, 
			CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib5, 
			CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib6, 
			CYSAREX.DWPUB.BLL.t_Qty LowStorage, 
			CYSAREX.DWPUB.BLL.t_Qty HightStorage, 
			CYSAREX.DWPUB.BLL.t_Qty SaftyStorage, 
			CYSAREX.DWPUB.BLL.t_Float SndUOMRate, 
			CYSAREX.DWPUB.BLL.t_Bool IsLockRate, 
			CYSAREX.DWPUB.BLL.t_Qty SndLowStorage, 
			CYSAREX.DWPUB.BLL.t_Qty SndHightStorage, 
			CYSAREX.DWPUB.BLL.t_Qty SndSaftyStorage,
			CYSAREX.DWPUB.BLL.t_Amount ColorChargeAmount,
			CYSAREX.DWPUB.BLL.t_Qty SafetyFactor,
            CYSAREX.DWPUB.BLL.t_Desc CargoPosition,
            CYSAREX.DWPUB.BLL.t_Price PurchasePrice);

        /// <summary>
        /// Takes ItemCompanyID as input, then the same nineteen values in the same order as Insert,
        /// so the two signatures have to change together.
        /// </summary>
        void Update(ZENROVIO.DALProfile.DALExecuteArgs args, 
			CYSAREX.DWPUB.BLL.t_BigID ItemCompanyID,
			CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, 
			CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1, 
			CYSAREX.DWPUB.BLL.t_Qty ItemAttrib2, 
			CYSAREX.DWPUB.BLL.t_Qty ItemAttrib3, 
			CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4, 
			CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib5, 
			CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib6, 
			CYSAREX.DWPUB.BLL.t_Qty LowStorage, 
			CYSAREX.DWPUB.BLL.t_Qty HightStorage, 
			CYSAREX.DWPUB.BLL.t_Qty SaftyStorage, 
			CYSAREX.DWPUB.BLL.t_Float SndUOMRate, 
			CYSAREX.DWPUB.BLL.t_Bool IsLockRate, 
			CYSAREX.DWPUB.BLL.t_Qty SndLowStorage, 
			CYSAREX.DWPUB.BLL.t_Qty SndHightStorage, 
			CYSAREX.DWPUB.BLL.t_Qty SndSaftyStorage,
			CYSAREX.DWPUB.BLL.t_Amount ColorChargeAmount, 
			CYSAREX.DWPUB.BLL.t_Qty SafetyFactor,
            CYSAREX.DWPUB.BLL.t_Desc CargoPosition,
            CYSAREX.DWPUB.BLL.t_Price PurchasePrice);

        void Delete(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ItemCompanyID);
        /// <summary>
        /// The lookup uses ItemNCodeID plus the six attributes, split like Insert: attributes 1–3
        /// are t_Qty and 4–6 are t_nDesc.
        /// </summary>
        DataTable GetMMItemCompany(ZENROVIO.DALProfile.DALExecuteArgs args, 
			CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, 
			CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1, 
			CYSAREX.DWPUB.BLL.t_Qty ItemAttrib2, 
			CYSAREX.DWPUB.BLL.t_Qty ItemAttrib3,
			CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4, 
			CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib5, 
			CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib6);
        /// <summary>
        /// Takes the same seven values as GetMMItemCompany but answers with a bool instead of rows.
        /// </summary>
        bool bGetMMItemCompany(ZENROVIO.DALProfile.DALExecuteArgs args,
			CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID,
			CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1,
			CYSAREX.DWPUB.BLL.t_Qty ItemAttrib2,
			CYSAREX.DWPUB.BLL.t_Qty ItemAttrib3, 
			CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4, 
			CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib5, 
			CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib6);
	}
}
