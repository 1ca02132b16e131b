// The operations' rights list the rights page's operations (219) reads, written from its request (UserGroupID, UserID);
// the rights query (237/238), the rights list (220), a field's rights (224) and data rights (226), from their requests.
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALSBBase
{
    public interface IDALSBPermissionOperation
    {
        DataTable GetPermission(DALExecuteArgs args, t_ID UserID, t_ID UserGroupID);
        DataTable GetPermissionQuery(DALExecuteArgs args, t_ID UserID, t_ID UserGroupID, string CriteriaFilter);
        DataTable GetPermissionList(DALExecuteArgs args, t_ID BrowseMode, t_ID UserID, t_ID UserGroupID, t_Desc OperationGroupCode,
            t_BigDesc UserIDCollection, t_BigDesc UserGroupIDCollection, t_BigDesc OperationGroupCodeCollection);
        DataTable GetPermissionField(DALExecuteArgs args, t_Desc FieldName, t_Desc ParentOperationGroupCode, t_Desc OperationGroupCode, t_ID UserGroupID, t_ID UserID);
        DataTable GetPermissionData(DALExecuteArgs args, t_Desc FieldName, t_Desc ParentOperationGroupCode, t_Desc OperationGroupCode, t_ID UserGroupID, t_ID UserID);
    }
}
