/*
 * Adds one coding segment to BDBillCodingRule and returns its new identity through
 * BillCodingRuleID. A single T-SQL batch first normalizes and checks the fill and replace symbols.
 * It then takes the rule-header number from the class's header when none is given, inserts the
 * row, and reads scope_identity() into the read-back parameter.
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
        /// 如图所示，增加，在表BDBillCodingRule中插入数据。 
        /// 详细描述: 增加，在表BDBillCodingRule中插入数据。 
        /// 输入：BDBillClassID ，BillCodingRuleID， BDBillClassID， CodingLevel， ItemSourceID， CodingFormat， CodingLength， FillInSymbol， ReplaceSymbol， BillCodingRuleHeaderNo 
        /// 输出：BillCodingRuleID 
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
        /// <returns>无是否成功执行数据库操作</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert
        (
            DALExecuteArgs args
            ,out t_BigID BillCodingRuleID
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
            // The out wrapper is created first because this same object is bound as the read-back
            // parameter and later receives the new identity.
            BillCodingRuleID = new t_BigID();
            TSDbParameterCollection Params = null;
            Params = new TSDbParameterCollection();
            Params.Add(new TSDbParameter(
                "BillCodingRuleID"
                ,BillCodingRuleID
                ,true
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
            // Null symbols are stored as empty strings. A '#' in either symbol, such as
            // FillInSymbol '0#', raises message 80000 at severity 11 with that field's label and
            // returns before the insert, so nothing is written. Severity 11 is reported to the
            // client as an error. A null BillCodingRuleHeaderNo is looked up by class and stays
            // null when the class has no header. scope_identity() returns only the identity
            // generated by this insert in this scope, not identities from triggers or other
            // sessions.
            string Sql = @"
                set @FillInSymbol = isnull(@FillInSymbol,'')
                set @ReplaceSymbol = isnull(@ReplaceSymbol,'')

                if charindex('#',@FillInSymbol) > 0
                begin
	                --[{0}]不允许包含字符'#'！。
	                raiserror( 80000, 11, 1, 63318, '补位符' )
 	                return
                end

                if charindex('#',@ReplaceSymbol) > 0
                begin
	                --[{0}]不允许包含字符'#'！。
	                raiserror( 80000, 11, 1, 63318, '替位符' )
 	                return
                end

                if @BillCodingRuleHeaderNo is null
                begin
	                select @BillCodingRuleHeaderNo = BillCodingRuleHeaderNo
	                from dbo.BDBillCodingRuleHeader
	                where BDBillClassID = @BDBillClassID
                end

                insert into dbo.BDBillCodingRule(BDBillClassID, CodingLevel, ItemSourceID, CodingFormat, CodingLength, FillInSymbol, ReplaceSymbol, BillCodingRuleHeaderNo )
                values(@BDBillClassID, @CodingLevel, @ItemSourceID, @CodingFormat, @CodingLength, @FillInSymbol, @ReplaceSymbol, @BillCodingRuleHeaderNo)

                select	@BillCodingRuleID = scope_identity()
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, Sql, Params, true);
            // The identity read back from the parameter is written into the wrapper that the out
            // argument already refers to.
            BillCodingRuleID.SetValueWithObject(Params["BillCodingRuleID"].Value);
        }
    }
}
