/*
 * Declares customer-data permission checks for a user ID or login name against a customer or
 * region code. Only VerifyUserDataPermission hands back a flag, a name and a message through out
 * parameters. The two Direct methods return nothing, and VerifyAutoAddCustomerRight returns a bool
 * plus a customer ID.
 */
namespace ZENROVIO.IBLLSBBase
{
    public interface IBLLSBPermissionCustomerData
    {
        void VerifyUserDataPermission(DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_ID UserID, CYSAREX.DWPUB.BLL.t_BigID CustomerNCodeID, CYSAREX.DWPUB.BLL.t_Status PermissionType, out CYSAREX.DWPUB.BLL.t_Bool HasPermission, out CYSAREX.DWPUB.BLL.t_nDesc CustomerNCodeName, out CYSAREX.DWPUB.BLL.t_nDesc ErrorMessage);
        void VerifyPermissionDirect(DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_nUser LoginName, CYSAREX.DWPUB.BLL.t_BigID CustomerNCodeID, CYSAREX.DWPUB.BLL.t_Status PermissionType);
        void VerifyAddCustomerPermDirect(DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_nUser LoginName, CYSAREX.DWPUB.BLL.t_BigID RegionNCodeID);
        bool VerifyAutoAddCustomerRight(DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_ID UserID, out CYSAREX.DWPUB.BLL.t_BigID PermissionCustomerID);
    }
}
