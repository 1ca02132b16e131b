/*
 * Rewrites one coding segment of BDBillCodingRule, found by BillCodingRuleID. It applies the same
 * symbol checks and header-number defaulting as Insert, inside a single T-SQL batch, and reads
 * nothing back.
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
        /// 如图所示，修改，更新表BDBillCodingRule中数据。 
        /// 详细描述: 修改，更新表BDBillCodingRule中数据。 
        /// 输入：BillCodingRuleID， BDBillClassID， CodingLevel， ItemSourceID， CodingFormat， CodingLength， FillInSymbol， ReplaceSymbol， BillCodingRuleHeaderNo 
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
                /// <param name="BDBillClassID">对应T-SQL参数:@BDBillClassID</param>
                /// <param name="CodingLevel">对应T-SQL参数:@CodingLevel</param>
                /// <param name="ItemSourceID">对应T-SQL参数:@ItemSourceID</param>
                /// <param name="CodingFormat">对应T-SQL参数:@CodingFormat</param>
                /// <param name="CodingLength">对应T-SQL参数:@CodingLength</param>
                /// <param name="FillInSymbol">对应T-SQL参数:@FillInSymbol</param>
                /// <param name="ReplaceSymbol">对应T-SQL参数:@ReplaceSymbol</param>
                /// <param name="BillCodingRuleHeaderNo">对应T-SQL参数:@BillCodingRuleHeaderNo</param>
        /// <returns>无</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update
        (
            DALExecuteArgs args
            ,t_BigID BillCodingRuleID
            ,t_BigID BDBillClassID
            ,t_ID CodingLevel
            ,t_BigID ItemSourceID
            ,t_nDesc CodingFormat
            ,t_Qty CodingLength
            ,t_nDesc FillInSymbol
            ,t_nDesc ReplaceSymbol
            ,t_BigID BillCodingRuleHeaderNo
        )
        {
            TSDbParameterCollection Params = null;
                Params = new TSDbParameterCollection();
                
                // Every parameter here is input only. None is flagged true, so the call produces
                // no output values.
                Params.Add(new TSDbParameter(
                    "BillCodingRuleID"
                    ,BillCodingRuleID
                    )
                );
            
                Params.Add(new TSDbParameter(
                    "BDBillClassID"
                    ,BDBillClassID
                    )
                );

                Params.Add(new TSDbParameter(
                    "CodingLevel"
                    ,CodingLevel
                    )
                );

                Params.Add(new TSDbParameter(
                    "ItemSourceID"
                    ,ItemSourceID
                    )
                );

                Params.Add(new TSDbParameter(
                    "CodingFormat"
                    ,CodingFormat
                    )
                );

                Params.Add(new TSDbParameter(
                    "CodingLength"
                    ,CodingLength
                    )
                );

                Params.Add(new TSDbParameter(
                    "FillInSymbol"
                    ,FillInSymbol
                    )
                );

                Params.Add(new TSDbParameter(
                    "ReplaceSymbol"
                    ,ReplaceSymbol
                    )
                );

                Params.Add(new TSDbParameter(
                    "BillCodingRuleHeaderNo"
                    ,BillCodingRuleHeaderNo
                    )
                );

                // Null symbols become empty strings. A '#' in either symbol raises message 80001
                // at severity 11 (Insert uses 80000) and returns before the update, so the row is
                // left as it was; for example, ReplaceSymbol '#' with a null FillInSymbol is
                // rejected. A null BillCodingRuleHeaderNo is taken from the class's header row.
                // BDBillClassID is used only for that lookup and is not in the SET list, so this
                // method never moves a rule to another class.
                string Sql = @"
               set @FillInSymbol = isnull(@FillInSymbol,'')
                set @ReplaceSymbol = isnull(@ReplaceSymbol,'')

                if charindex('#',@FillInSymbol) > 0
                begin
	                --[{0}]不允许包含字符'#'！。
	                raiserror( 80001, 11, 1, 63318, '补位符' )
 	                return
                end

                if charindex('#',@ReplaceSymbol) > 0
                begin
	                --[{0}]不允许包含字符'#'！。
	                raiserror( 80001, 11, 1, 63318, '替位符' )
 	                return
                end

                if @BillCodingRuleHeaderNo is null
                begin
	                select @BillCodingRuleHeaderNo = BillCodingRuleHeaderNo
	                from dbo.BDBillCodingRuleHeader
	                where BDBillClassID = @BDBillClassID
                end

                update dbo.BDBillCodingRule
                set	CodingLevel = @CodingLevel,
	                ItemSourceID = @ItemSourceID,
	                CodingFormat = @CodingFormat,
	                CodingLength = @CodingLength,
	                FillInSymbol = @FillInSymbol,
	                ReplaceSymbol = @ReplaceSymbol,
	                BillCodingRuleHeaderNo = @BillCodingRuleHeaderNo
                where 	BillCodingRuleID = @BillCodingRuleID
";

                // Every column in the SET list is overwritten, so callers must pass current values
                // for fields they do not mean to change; a null CodingFormat, for instance, is
                // stored as null. An ID with no matching row updates nothing and raises no error.
                DBHelper.ExecuteNonQuery(args, CommandType.Text, Sql, Params, true);
        }
    }
}
