/*
 * Declares insert, update, delete and read for a record keyed by a t_ID SPType.
 */
using System.Data.SqlClient;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.IDALSBBase
{
    public interface IDALERPSPType
    {
        /// <summary>
        /// SPType is passed by value, unlike the ref keys of the Insert methods above, so the
        /// caller chooses the key. Update takes the same ten values.
        /// </summary>
        void Insert(DALExecuteArgs args, t_ID SPType, t_Desc SPName, t_Desc PKey, t_Desc ParentPKey, t_Code DBCode, t_nDesc OptName_manual, t_Desc OptInGroupCode, t_ID OptSubToBizObjID, t_Status OptSPKind, t_Status SPProgramType);
        void Update(DALExecuteArgs args, t_ID SPType, t_Desc SPName, t_Desc PKey, t_Desc ParentPKey, t_Code DBCode, t_nDesc OptName_manual, t_Desc OptInGroupCode, t_ID OptSubToBizObjID, t_Status OptSPKind, t_Status SPProgramType);
        void Delete(DALExecuteArgs args, t_ID SPType);
        DataTable GetBySPType(DALExecuteArgs args, t_ID SPType);
    }
}
