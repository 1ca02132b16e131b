/*
 * Stores a named configuration value in WPLatticeParmConfigValue as an upsert keyed by
 * LatticeParmConfigName.
 */
using System.Data;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// 用于数据访问层的具体Microsoft SQLServer的类
    /// <remarks>
    /// 本类由代码生成器根据表WPLatticeParmConfigValue自动生成
    /// </remarks>
    /// </summary>
    public class DALWPLatticeParmConfigValue : IDALWPLatticeParmConfigValue
    {
        /// <summary>
        /// The name selects the row: saving ("A", "1") and then ("A", "2") leaves one row for "A"
        /// holding "2".
        /// </summary>
        public void DALWPLatticeParmConfigValue_Save(DALExecuteArgs args,t_nDesc LatticeParmConfigName,t_nDesc LatticeParmConfigValue)
        {
            TSDbParameterCollection parms = null;
            string sqlCommand = null;
            if (true)
            {
                // The exists check chooses the branch within one batch. An existing name gets only
                // its value overwritten, and a new name gets a new row.
                sqlCommand = @"
if exists (select 1 from dbo.WPLatticeParmConfigValue where LatticeParmConfigName = @LatticeParmConfigName)
begin
    update dbo.WPLatticeParmConfigValue
    set LatticeParmConfigValue = @LatticeParmConfigValue
    where LatticeParmConfigName = @LatticeParmConfigName
end
else
begin
    insert dbo.WPLatticeParmConfigValue
        ( LatticeParmConfigName, LatticeParmConfigValue )
    values
        ( @LatticeParmConfigName, @LatticeParmConfigValue )
end
";
            }
            
            
            parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("LatticeParmConfigName",LatticeParmConfigName));
            parms.Add(new TSDbParameter("LatticeParmConfigValue",LatticeParmConfigValue));

            // Unlike the other writers here, this call passes false as the last ExecuteNonQuery
            // argument.
            DBHelper.ExecuteNonQuery(args,CommandType.Text,sqlCommand,parms,false);
            return;
		
        }
           
        
    }

}
