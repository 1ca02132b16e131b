/*
 * Writes a bill's final code into BDBill.BillCoding for the row with the given BDBillNo.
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
        /// 如图所示，更新单据编码。 
        /// 详细描述: 更新单据编码。 
        /// 输入：BDBillNo， BillCoding 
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
        /// <returns>无</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateBillCoding
        (
            DALExecuteArgs args
            ,t_BigID BDBillNo
            ,t_Desc BillCoding
        )
        {
            TSDbParameterCollection Params = null;
            string Sql = string.Empty;
                Params = new TSDbParameterCollection();
                // Trailing spaces are removed before storing, which matches how
                // VerifyBillCodingExists compares against rtrim(@BillCoding). A null coding stores
                // null, and a BDBillNo with no row updates nothing.
                Sql = @"
update dbo.BDBill
		set BillCoding = rtrim(@BillCoding)
		where BDBillNo = @BDBillNo
";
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

                     DBHelper.ExecuteNonQuery(args, CommandType.Text, Sql, Params,true);
        }
    }
}
