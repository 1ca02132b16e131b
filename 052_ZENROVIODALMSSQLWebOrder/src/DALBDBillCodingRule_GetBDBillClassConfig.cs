/*
 * Reads five settings of one bill class from BDBillClass in a single statement and returns them
 * through the ref arguments: header table, primary-key column, type column, select target and
 * coding font. Each ref argument is bound as a read-back parameter, and the statement assigns it.
 * After execution, each caller-held wrapper is refreshed in place from its parameter's value.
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
        /// 如图所示，获取，BDBillClass中数据。 
        /// 详细描述: 获取，BDBillClass中数据。 
        /// 输入：BDBillClassID ，PKey， SelectTarget， BillHeaderTypeFieldName， BillCodingFont， BillHeaderTable， BDBillClassID ，PKey ，SelectTarget ，BillHeaderTypeFieldName ，BillCodingFont ，BillHeaderTable 
        /// 输出：无 
        /// 返回值：无 
        /// 算法：暂无 
        /// 条件：暂无 
        /// 前缀：暂无 
        /// 备注:暂无 
        /// 创建日志： 2016-12-21 18:57:55
        /// </summary>
        /// <param name="args">包含连接数据库的字符串及Sql外部输入参数"@SQLParams"</param>
                /// <param name="BDBillClassID">对应T-SQL参数:@BDBillClassID</param>
                /// <param name="PKey">对应T-SQL参数:@PKey</param>
                /// <param name="SelectTarget">对应T-SQL参数:@SelectTarget</param>
                /// <param name="BillHeaderTypeFieldName">对应T-SQL参数:@BillHeaderTypeFieldName</param>
                /// <param name="BillCodingFont">对应T-SQL参数:@BillCodingFont</param>
                /// <param name="BillHeaderTable">对应T-SQL参数:@BillHeaderTable</param>
        /// <returns>无</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetBDBillClassConfig
        (
            DALExecuteArgs args
            ,t_ID BDBillClassID
            ,ref t_nDesc PKey
            ,ref t_nDesc SelectTarget
            ,ref t_Desc BillHeaderTypeFieldName
            ,ref t_nDesc BillCodingFont
            ,ref t_nDesc BillHeaderTable
        )
        {
            TSDbParameterCollection Params = null;
            string Sql = string.Empty;

            // Every parameter flagged true here is one the statement assigns and one that is read
            // back at the end. The order in which they are added has no effect, because the SQL
            // refers to them by name.
            Params = new TSDbParameterCollection();
            Params.Add(new TSDbParameter(
                "PKey"
                ,PKey
                ,true
                )
            );
            
            Params.Add(new TSDbParameter(
                "SelectTarget"
                ,SelectTarget
                ,true
                )
            );
            
            Params.Add(new TSDbParameter(
                "BillHeaderTypeFieldName"
                ,BillHeaderTypeFieldName
                ,true
                )
            );
            
            Params.Add(new TSDbParameter(
                "BillCodingFont"
                ,BillCodingFont
                ,true
                )
            );
            
            Params.Add(new TSDbParameter(
                "BillHeaderTable"
                ,BillHeaderTable
                ,true
                )
            );
            // BillCodingFont is the only value normalized: a null column becomes an empty string
            // and trailing spaces are removed. If no class matches the ID, the select assigns
            // nothing, so each parameter ends with whatever value it held when the statement
            // started.
            Sql = @"
select  @PKey = BillHeaderPKeyFieldName, @SelectTarget = SelectTarget, 
        @BillHeaderTypeFieldName = BillHeaderTypeFieldName, @BillCodingFont = rtrim(isnull(BillCodingFont,'')),
        @BillHeaderTable = BillHeaderTable
from    dbo.BDBillClass
where   BDBillClassID = @BDBillClassID";
            Params.Add(new TSDbParameter(
                "BDBillClassID"
                ,BDBillClassID
                )
            );
            DBHelper.ExecuteNonQuery(args, CommandType.Text, Sql, Params, false); 
        // The wrappers are updated through SetValueWithObject rather than reassigned. This is how
        // the five results reach the objects the caller passed in.
        PKey.SetValueWithObject(Params["PKey"].Value); 
        SelectTarget.SetValueWithObject(Params["SelectTarget"].Value); 
        BillHeaderTypeFieldName.SetValueWithObject(Params["BillHeaderTypeFieldName"].Value); 
        BillCodingFont.SetValueWithObject(Params["BillCodingFont"].Value); 
        BillHeaderTable.SetValueWithObject(Params["BillHeaderTable"].Value); 
        }
    }
}
