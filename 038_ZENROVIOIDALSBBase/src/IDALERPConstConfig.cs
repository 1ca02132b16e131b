/*
 * Declares insert, update and delete for a constant-value record.
 */
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.IDALSBBase
{
    public interface IDALERPConstConfig
    {
        /// <summary>
        /// Deletes by FieldName and VariableName, not by the ConstConfigID that Insert hands back
        /// through ref.
        /// </summary>
        void Delete(DALExecuteArgs args, t_Desc FieldName, t_Desc VariableName);
        void Insert(
            DALExecuteArgs args,
            ref t_ID ConstConfigID, t_Desc FieldName, t_Desc VariableName, t_Desc ConstValue, t_nDesc ConstText);
        void Update(
            DALExecuteArgs args,
            t_ID ConstConfigID, t_Desc FieldName, t_Desc VariableName, t_Desc ConstValue, t_nDesc ConstText);
    }
}
