/*
 * Declares one permission check of a login name against a business object, an operation type and a
 * button code. The check returns a flag, an operation name and PKey through out parameters.
 */
namespace ZENROVIO.IBLLSBBase
{
    public interface IBLLSBPermission
    {
        void PermissionVerify(DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_nUser LoginName, CYSAREX.DWPUB.BLL.t_ID OperationBizObjID, CYSAREX.DWPUB.BLL.t_Status OperationType, CYSAREX.DWPUB.BLL.t_nDesc ButtonOperationCode, out CYSAREX.DWPUB.BLL.t_Bool HasPermission, out CYSAREX.DWPUB.BLL.t_nDesc OperationName, out CYSAREX.DWPUB.BLL.t_nDesc PKey, CYSAREX.DWPUB.BLL.t_Bool PKeyQuoted);
    }
}
