/*
 * Declares a single lookup that returns a business object's named SQL text as a string.
 */
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.IDALSBBase
{
    public interface IDALERPBizObjSQL
    {
        string GetBizObjSQL(DALExecuteArgs args, t_ID BizObjID, t_nDesc BizObjSQLName);
    }
}
