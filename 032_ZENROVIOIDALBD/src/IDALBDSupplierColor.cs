/*
 * Supplier colour records are read, written and removed here, keyed by SupplierColorID.
 */
namespace ZENROVIO.IDALBD
{
    using System.Data;
    using System.Runtime.CompilerServices;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;

    public interface IDALBDSupplierColor
    {
        DataTable BDSupplierColor_Get(DALExecuteArgs args, t_BigID SupplierNCodeID, t_nDesc SupplierColor);
        void Delete(DALExecuteArgs args, t_BigID SupplierColorID);
        void Insert(DALExecuteArgs args, out t_BigID SupplierColorID, t_BigID SupplierNCodeID, t_nDesc SupplierColor, t_BigID SourceColorNCodeID, t_nDesc Description);
        /// <summary>
        /// Update takes no SourceColorNCodeID, so this contract sets that value only through
        /// Insert.
        /// </summary>
        void Update(DALExecuteArgs args, t_BigID SupplierColorID, t_BigID SupplierNCodeID, t_nDesc SupplierColor, t_nDesc Description);
    }
}
