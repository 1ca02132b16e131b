/*
 * Lists the coding segments of one bill class in CodingLevel order. Each row gives the segment's
 * length, fill and replace symbols, source field name and type, format and constant text, so a
 * caller can assemble a code piece by piece.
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
        /// 如图所示，获取，表BDCodingItemSource中数据。 
        /// 详细描述: 获取，表BDCodingItemSource中数据。 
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
        public System.Data.DataTable GetBDCodingItemSource
        (
            DALExecuteArgs args
            ,t_BigID BDBillClassID
        )
        {
            TSDbParameterCollection Params = null;
            string Sql = string.Empty;
                Params = new TSDbParameterCollection();
                // Null CodingLength and FieldNameType come back as 0, and the text columns lose
                // trailing spaces (rtrim of null stays null). The inner join drops classes that
                // have no header. A header without rules still gives one row whose segment columns
                // are null or 0, and ascending order places that null CodingLevel first.
                Sql = @"
select isnull(CodingLength,0) as CodingLength, 
        rtrim(FillInSymbol) as FillInSymbol, 
        rtrim(ReplaceSymbol) as ReplaceSymbol, rtrim(bi.FieldName) as FieldName, 
        rtrim(CodingFormat) as CodingFormat, isnull(FieldNameType,0) as FieldNameType, rtrim(ConstText) as ConstText
	from dbo.BDBillCodingRuleHeader bh
		inner join dbo.BDBillClass bb on
			bb.BDBillClassID = bh.BDBillClassID
		left outer join  dbo.BDBillCodingRule bc on
			bc.BillCodingRuleHeaderNo =  bh.BillCodingRuleHeaderNo
		left outer join dbo.BDCodingItemSource bi on
			bi.ItemSourceID = bc.ItemSourceID
		left outer join dbo.ERP_ConstConfig cf on
			cf.ConstValue = bc.CodingFormat	and
			cf.FieldName = 'CodingFormat'
	where bb.BDBillClassID = @BDBillClassID
	order by CodingLevel asc";
                    Params.Add(new TSDbParameter(
                        "BDBillClassID"
                        ,BDBillClassID
                        )
                    );

            return DBHelper.ExecuteQuery(args, Sql, Params);
        }
    }
}
