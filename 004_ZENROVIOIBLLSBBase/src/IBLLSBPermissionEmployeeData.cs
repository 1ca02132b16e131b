/*
 * Declares one check that returns a bool and an employee ID for a user's auto-add right.
 */
namespace ZENROVIO.IBLLSBBase
{
    public interface IBLLSBPermissionEmployeeData
    {
        bool VerifyAutoAddEmployeeRight(DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_ID UserID, out CYSAREX.DWPUB.BLL.t_BigID PermissionEmployeeID);
    }
}
