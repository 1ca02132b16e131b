/*
 * Removes one coding-rule row from BDBillCodingRule, matched by its BillCodingRuleID, which is
 * sent as a bound parameter rather than formatted into the text.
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
        /// 如图所示，在表BDBillCodingRule中删除数据。 
        /// 详细描述: 在表BDBillCodingRule中删除数据。 
        /// 输入：BillCodingRuleID 
        /// 输出：无 
        /// 返回值：无 
        /// 算法：暂无 
        /// 条件：暂无 
        /// 前缀：暂无 
        /// 备注:暂无 
        /// 创建日志： 2016-12-21 18:57:54
        /// </summary>
        /// <param name="args">包含连接数据库的字符串及Sql外部输入参数"@SQLParams"</param>
                /// <param name="BillCodingRuleID">对应T-SQL参数:@BillCodingRuleID</param>
        /// <returns>无</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete
        (
            DALExecuteArgs args
            ,t_BigID BillCodingRuleID
        )
        {
            TSDbParameterCollection Params = null;
            string Sql = string.Empty;
              Params = new TSDbParameterCollection();
                Params.Add(new TSDbParameter(
                    "BillCodingRuleID"
                    ,BillCodingRuleID
                    )
                );
                    // An ID with no matching row makes this statement delete nothing, and the
                    // statement itself raises no error in that case, so callers cannot tell from
                    // here whether a row existed.
                    Sql = @"delete dbo.BDBillCodingRule  where 	BillCodingRuleID = @BillCodingRuleID";

                DBHelper.ExecuteNonQuery(args, CommandType.Text, Sql, Params, true);
        }
    }
}
