// The operations' rights list the rights page's operations (219) reads, written from its request (UserGroupID, UserID).
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALSBBase
{
    public interface IDALSBPermissionOperation
    {
        DataTable GetPermission(DALExecuteArgs args, t_ID UserID, t_ID UserGroupID);
    }
}
