/*
 * Reads and writes the IsRefSNCustomer flag of BDSNNameConfig rows, keyed by FieldName, through
 * DBHelper with named parameters.
 */
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    public class DALWPProgramCodeType : IDALWPProgramCodeType
    {
        public void Update(DALExecuteArgs args,t_Desc FieldName, t_Bool IsRefSNCustomer)
        {
            // Only rows whose FieldName matches are changed; a name with no row changes nothing
            // and adds no row.
            string sqlCommand = @"update BDSNNameConfig set IsRefSNCustomer = @IsRefSNCustomer where FieldName = @FieldName";

            TSDbParameterCollection param = new TSDbParameterCollection();
            param.Add(new TSDbParameter("FieldName", FieldName));
            param.Add(new TSDbParameter("IsRefSNCustomer", IsRefSNCustomer));

            DBHelper.ExecuteNonQuery(args,CommandType.Text, sqlCommand, param, true);
        }

        /// <summary>
        /// 获取序列号映射客户设置
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public DataTable IDALWPProgramCodeType_Get(DALExecuteArgs args)
        {
            TSDbParameterCollection param = new TSDbParameterCollection();
            // Rows with a null IsRefSNCustomer are left out, so only fields with a set flag come
            // back; the query takes no parameters, hence the empty collection.
            var sqlCommand = @"select FieldName,IsRefSNCustomer from BDSNNameConfig where IsRefSNCustomer is not null";

            return DBHelper.ExecuteQueryUnCommitted(args, sqlCommand, param) as DataTable;
        }
    }
}
