/*
 * Fetches the full BDBillClass row for one class ID as a DataTable, so callers receive every
 * column of the class definition.
 */
using System.Data;
using System.Data.Common;
using System.Runtime.CompilerServices;

using ZENROVIO.IDALWebOrder;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;


namespace ZENROVIO.DALMSSQLWebOrder
{
    ///<summary>
    ///数据访问层(Data Access Layer)。
    ///作用：主要是针对BDBillCodingRule表完成增删改查数据的数据库访问。
    ///版本：1.0.0.0
    ///生成时间:2016-12-21 18:57:54
    ///</summary>
    public partial class DALBDBillCodingRule : IDALBDBillCodingRule
    {
        /// <summary>
        /// 如图所示，获取，单据类型表中键值数据。 
        /// 详细描述: 获取，单据类型表中键值数据。 
        /// 输入：BDBillClassID 
        /// 输出：无 
        /// 返回值：系统数据表 
        /// 算法：暂无 
        /// 条件：暂无 
        /// 前缀：暂无 
        /// 备注:暂无 
        /// 创建日志： 2016-12-21 18:57:54
        /// </summary>
        /// <param name="args">包含连接数据库的字符串及Sql外部输入参数"@SQLParams"</param>
                /// <param name="BDBillClassID">对应T-SQL参数:@BDBillClassID</param>
        /// <returns>系统数据表</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Data.DataTable GetBDBillClassID
        (
            DALExecuteArgs args
            ,t_BigID BDBillClassID
        )
        {
            TSDbParameterCollection Params = null;
            string Sql = string.Empty;
                Params = new TSDbParameterCollection();
                    // An unknown ID yields a table with no rows. The parameter is bound by name,
                    // so adding it after the SQL text is assigned makes no difference.
                    Sql = @"
select *
from dbo.BDBillClass
where BDBillClassID = @BDBillClassID";
                    Params.Add(new TSDbParameter(
                        "BDBillClassID"
                        ,BDBillClassID
                        )
                    );

            return DBHelper.ExecuteQuery(args, Sql, Params);
        }
    }
}
