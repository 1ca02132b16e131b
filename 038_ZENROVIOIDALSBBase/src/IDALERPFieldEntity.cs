/*
 * Declares two schema lookups, both returning a DataTable: one from a field string, one from a
 * table name.
 */
using System.Data.SqlClient;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.IDALSBBase
{
    public interface IDALERPFieldEntity
    {
        DataTable GetFieldDbType(DALExecuteArgs args, string strFields);
        DataTable GetTableFields(DALExecuteArgs args, string strTableName);
    }
}
