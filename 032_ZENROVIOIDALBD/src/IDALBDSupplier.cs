/*
 * Supplier records are handled as NCode items under an NCodeClassID: two parameterless queries,
 * insert and update over the full contact and bank column set, delete, and three boolean checks.
 * Insert and Update share one column list, except that Insert returns NCodeItemID through out.
 */
namespace ZENROVIO.IDALBD
{
    using System.Data;
    using System.Runtime.CompilerServices;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;

    public interface IDALBDSupplier
    {
        DataTable DALDBSupplierGetNCodeClass(DALExecuteArgs args);
        DataTable DALGetDBSupplier(DALExecuteArgs args);
        void Delete(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID);
        void Insert(DALExecuteArgs args, out t_BigID NCodeItemID, t_ID NCodeClassID, t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description, t_nDesc ShortName, t_nDesc Address, t_BigID RegionNCodeID, t_Desc ContactMan, t_Desc PhoneNumber, t_Desc FaxNumber, t_Desc Postalcode, t_nDesc PostalAddress, t_nDesc BankInfo, t_nDesc BankAccountInfo, t_nUser MobilePhoneNo, t_BigID SupplierTypeNCodeID, t_BigID SupplierRegionNCodeID, t_nDesc WebURL);
        void Update(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID, t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description, t_nDesc ShortName, t_nDesc Address, t_BigID RegionNCodeID, t_Desc ContactMan, t_Desc PhoneNumber, t_Desc FaxNumber, t_Desc Postalcode, t_nDesc PostalAddress, t_nDesc BankInfo, t_nDesc BankAccountInfo, t_nUser MobilePhoneNo, t_BigID SupplierTypeNCodeID, t_BigID SupplierRegionNCodeID, t_nDesc WebURL);
        /// <summary>
        /// The three VerifyIsUserBy members each take only the NCodeItemID and return a bool, one
        /// check per kind of record named in the member.
        /// </summary>
        bool VerifyIsUserByPurchase(DALExecuteArgs args, t_BigID NCodeItemID);
        bool VerifyIsUserByRPPaymentHeader(DALExecuteArgs args, t_BigID NCodeItemID);
        bool VerifyIsUserByStockBill(DALExecuteArgs args, t_BigID NCodeItemID);
    }
}
