/*
 * Supplier item records are looked up through three BDSupplierItem_Get overloads, while insert,
 * update and delete each work on a single row keyed by SupplierItemID.
 */
namespace ZENROVIO.IDALBD
{
    using System.Data;
    using System.Runtime.CompilerServices;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;

    public interface IDALBDSupplierItem
    {
        DataTable BDSupplierItem_Get(DALExecuteArgs args, t_BigID SupplierNCodeID, t_BigID ItemNCodeID, t_nDesc SupplierItemName, t_nDesc SupplierItemNCode);
        DataTable BDSupplierItem_Get(DALExecuteArgs args, t_BigID SupplierNCodeID);
        /// <summary>
        /// Takes the item filter as one t_nDesc text value named MuitItemNCodeID, unlike the first
        /// overload's single t_BigID ItemNCodeID.
        /// </summary>
        DataTable BDSupplierItem_Get(DALExecuteArgs args, t_BigID SupplierNCodeID, t_nDesc MuitItemNCodeID);
        void Delete(DALExecuteArgs args, t_BigID SupplierItemID);
        void Insert(DALExecuteArgs args, out t_BigID SupplierItemID, t_BigID SupplierNCodeID, t_BigID ItemNCodeID, t_nDesc SupplierItemName, t_nDesc SupplierItemNCode, t_nDesc Description);
        void Update(DALExecuteArgs args, t_BigID SupplierItemID, t_BigID SupplierNCodeID, t_BigID ItemNCodeID, t_nDesc SupplierItemName, t_nDesc SupplierItemNCode, t_nDesc Description);
    }
}
