/*
 * Looks up a special coding rule by name in BDBillCodingSpecRule and returns every matching row,
 * with all columns, as a DataTable.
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
    ///生成时间:2016-12-21 18:57:55
    ///</summary>
    public partial class DALBDBillCodingRule : IDALBDBillCodingRule
    {
        /// <summary>
        /// 如图所示，查询，特殊单据编码登记表。 
        /// 详细描述: 查询，特殊单据编码登记表。 
        /// 输入：SpecRuleName 
        /// 输出：无 
        /// 返回值：系统数据表 
        /// 算法：暂无 
        /// 条件：暂无 
        /// 前缀：暂无 
        /// 备注:暂无 
        /// 创建日志： 2016-12-21 18:57:55
        /// </summary>
        /// <param name="args">包含连接数据库的字符串及Sql外部输入参数"@SQLParams"</param>
                /// <param name="SpecRuleName">对应T-SQL参数:@SpecRuleName</param>
        /// <returns>系统数据表</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Data.DataTable GetSpecBillCoding
        (
            DALExecuteArgs args
            ,t_Desc SpecRuleName
        )
        {
            TSDbParameterCollection Params = null;
            string Sql = string.Empty;

                Params = new TSDbParameterCollection();
                // The name must match exactly under the column's collation. Nothing here trims it
                // or limits the result to one row, and an unknown name gives an empty table.
                Sql = @"
select *
from dbo.BDBillCodingSpecRule
where SpecRuleName = @SpecRuleName";
                Params.Add(new TSDbParameter(
                    "SpecRuleName"
                    ,SpecRuleName
                    )
                );
                return DBHelper.ExecuteQuery(args, Sql, Params);
        }
    }
}
