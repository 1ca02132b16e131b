/*
 * Checks for a duplicate bill code in a header table chosen at run time, optionally only among
 * bills of the same type. The table, key column and type column names are bracket-quoted with
 * QuoteIdentifier and formatted into the SQL. The code, class ID and bill number stay bound
 * parameters.
 */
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
        /// 如图所示，查看，BDBill表中column1是否存在有相同数据。 
        /// 详细描述: 查看，BDBill表中column1是否存在有相同数据。 
        /// 输入：BDBillNo， BillCoding， TableName， TableKeyName， BillHeaderTypeFieldName， BDBillClassID 
        /// 输出：无 
        /// 返回值：无 
        /// 算法：暂无 
        /// 条件：暂无 
        /// 前缀：暂无 
        /// 备注:暂无 
        /// 创建日志： 2016-12-21 18:57:55
        /// </summary>
        /// <param name="args">包含连接数据库的字符串及Sql外部输入参数"@SQLParams"</param>
                /// <param name="BDBillNo">对应T-SQL参数:@BDBillNo</param>
                /// <param name="BillCoding">对应T-SQL参数:@BillCoding</param>
                /// <param name="TableName">对应T-SQL参数:{0}</param>
                /// <param name="TableKeyName">对应T-SQL参数:{1}</param>
                /// <param name="BillHeaderTypeFieldName">对应T-SQL参数:{0}</param>
                /// <param name="BDBillClassID">对应T-SQL参数:@BDBillClassID</param>
        /// <returns>无</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool VerifyBillCodingExists_New
        (
            DALExecuteArgs args
            ,t_BigID BDBillNo
            ,t_nDesc BillCoding
            ,t_nDesc TableName
            ,t_Desc TableKeyName
            ,t_Desc BillHeaderTypeFieldName
            ,t_ID BDBillClassID
        )
        {
            TSDbParameterCollection Params = null;
            string Sql = string.Empty;
                    Params = new TSDbParameterCollection();
                    Params.Add(new TSDbParameter(
                        "BDBillClassID"
                        ,BDBillClassID
                        )
                    );
                    // With a type column, the batch first reads this bill's own type and then
                    // counts only other bills whose type matches, with null counted as 0 on both
                    // sides. If bill 5 has no row, its type is null and is compared as 0. A blank
                    // or all-whitespace type-column name skips this filter.
                    if(!string.IsNullOrWhiteSpace(BillHeaderTypeFieldName.Value))
                    {
                        Sql = @"
declare @BillHeaderType t_Status
select  @BillHeaderType = {0}
from    dbo.{1}
where   {2} = @BDBillNo

select  1
from	dbo.{1}
where	BillCoding = @BillCoding and BDBillClassID = @BDBillClassID and
        {2} <> @BDBillNo and isnull({0}, 0) = isnull(@BillHeaderType, 0) and rtrim(@BillCoding) <> ''
";
                        // The template already puts dbo. before the table, so TableName must be a
                        // bare table name; 'dbo.X' would become dbo.[dbo].[X].
                        Sql = string.Format(Sql, QuoteIdentifier(BillHeaderTypeFieldName.Value), QuoteIdentifier(TableName.Value), QuoteIdentifier(TableKeyName.Value));
                    }
                    else
                    {
                        // In both forms, rtrim(@BillCoding) <> '' ensures an empty or all-space
                        // code never counts as a duplicate.
                        Sql = @"
select  1
from	dbo.{0}
where	BillCoding = @BillCoding and BDBillClassID = @BDBillClassID and
        {1} <> @BDBillNo and rtrim(@BillCoding) <> ''
";
                        Sql = string.Format(Sql, QuoteIdentifier(TableName.Value), QuoteIdentifier(TableKeyName.Value));
                    }

            Params.Add(new TSDbParameter(
                "BillCoding"
                ,BillCoding
                )
            );
                    Params.Add(new TSDbParameter(
                        "BDBillNo"
                        ,BDBillNo
                        )
                    );

                    if (DBHelper.ExecuteQuery(args, Sql, Params).Rows.Count > 0)
            {
                return true;
            }

            return false;
        }
    }
}
