// The rights page's (218) calls that no method of BLLSBPermission took in their form: its operations page (219)
// reads the rights by SP 1003702 with only UserGroupID and UserID (GetPermission's request form that also names
// OperationType and SoftFlag is the users' pages'), and its save sends SP 1301 one operation a row. The rights list
// (220) reads by SP 1401, the rights query (237/238) by 1601, a field's rights (224) by 3601, a field's data rights (226) by 3900, each with the values its
// presentation sends.
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLSBBase
{
    public partial class BLLSBPermission
    {
        /// <summary>Every operation with the group's rights (a group given) or the user's: 219's list.</summary>
        public void GetPermission(DALExecuteArgs args, t_ID UserID, t_ID UserGroupID)
        {
            args.SelectResult = ZENROVIO.DALFactorySBBase.DataOpeartion.CreateSBPermissionOperation().GetPermission(args, UserID, UserGroupID);
        }

        /// <summary>SP 1601: the same list under the rights query's criteria (237/238).</summary>
        public void GetPermissionQuery(DALExecuteArgs args, t_ID UserID, t_ID UserGroupID, string CriteriaFilter)
        {
            args.SelectResult = ZENROVIO.DALFactorySBBase.DataOpeartion.CreateSBPermissionOperation().GetPermissionQuery(args, UserID, UserGroupID, CriteriaFilter);
        }

        /// <summary>
        /// SP 1301: one operation's right of the user or group (the other one null) set as SetPermission sets each
        /// row, for the login of the request (the page leaves its LoginName empty).
        /// </summary>
        public void SetOperationPermission(DALExecuteArgs args, t_ID UserGroupID, t_ID UserID, t_Desc OperationCode,
            t_Bool PermissionType, t_ID OperationBizObjID, t_ID OperationType)
        {
            mSBPermission.SetPermission(args, new t_nUser(args.LoginName), UserGroupID, UserID, OperationCode, PermissionType, OperationBizObjID, OperationType);
        }

        public void GetPermissionList(DALExecuteArgs args, t_ID BrowseMode, t_ID UserID, t_ID UserGroupID, t_Desc OperationGroupCode,
            t_BigDesc UserIDCollection, t_BigDesc UserGroupIDCollection, t_BigDesc OperationGroupCodeCollection)
        {
            args.SelectResult = ZENROVIO.DALFactorySBBase.DataOpeartion.CreateSBPermissionOperation().GetPermissionList(args, BrowseMode, UserID, UserGroupID,
                OperationGroupCode, UserIDCollection, UserGroupIDCollection, OperationGroupCodeCollection);
        }

        public void GetPermissionField(DALExecuteArgs args, t_Desc FieldName, t_Desc ParentOperationGroupCode, t_Desc OperationGroupCode, t_ID UserGroupID, t_ID UserID)
        {
            args.SelectResult = ZENROVIO.DALFactorySBBase.DataOpeartion.CreateSBPermissionOperation().GetPermissionField(args, FieldName, ParentOperationGroupCode,
                OperationGroupCode, UserGroupID, UserID);
        }

        public void GetPermissionData(DALExecuteArgs args, t_Desc FieldName, t_Desc ParentOperationGroupCode, t_Desc OperationGroupCode, t_ID UserGroupID, t_ID UserID)
        {
            args.SelectResult = ZENROVIO.DALFactorySBBase.DataOpeartion.CreateSBPermissionOperation().GetPermissionData(args, FieldName, ParentOperationGroupCode,
                OperationGroupCode, UserGroupID, UserID);
        }
    }
}
