/*
 * Declares session-scoped configuration read, save and list operations.
 */
using System.Data.SqlClient;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.IDALSBBase
{
    public interface IDALSBConfig
    {
        /// <summary>
        /// Hands back value and sort order through out parameters, matching what Save takes in.
        /// </summary>
        void Get(DALExecuteArgs args, t_BigID SessionID, t_Desc ConfigKey, out t_nDesc ConfigValue, out t_SmallID ConfigSort);
        void Save(DALExecuteArgs args, t_BigID SessionID, t_Desc ConfigKey, t_nDesc ConfigValue, t_SmallID ConfigSort);
        DataTable GetList(DALExecuteArgs args, t_BigID SessionID, t_ID ConfigCategoryID, t_BigDesc ConfigKeys);
    }
}
