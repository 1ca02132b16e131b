/*
 * Reads the full rows of a table chosen at run time, filtered on a key column that is also chosen
 * at run time. Table and column names cannot be SQL parameters, so they are bracket-quoted by
 * QuoteIdentifier and formatted into the text. The key value itself stays a bound parameter.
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
    public partial class DALBDBillCodingRule : IDALWebOrder.IDALBDBillCodingRule
    {
        /// <summary>
        /// 如图所示，获取，从单据的据头表中获取出相应编码。 
        /// 详细描述: 获取，从单据的据头表中获取出相应编码。 
        /// 输入：PKey， PKeyValue， SelectTarget 
        /// 输出：无 
        /// 返回值：系统数据表 
        /// 算法：暂无 
        /// 条件：暂无 
        /// 前缀：暂无 
        /// 备注:暂无 
        /// 创建日志： 2016-12-21 18:57:55
        /// </summary>
        /// <param name="args">包含连接数据库的字符串及Sql外部输入参数"@SQLParams"</param>
                /// <param name="PKey">对应T-SQL参数:@PKey</param>
                /// <param name="PKeyValue">对应T-SQL参数:@PKeyValue</param>
                /// <param name="SelectTarget">对应T-SQL参数:@SelectTarget</param>
        /// <returns>系统数据表</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Data.DataTable GetValueFromSelectTarget
        (
            DALExecuteArgs args
            ,t_Desc PKey
            ,t_BigID PKeyValue
            ,t_Desc SelectTarget
        )
        {
            TSDbParameterCollection Params = new TSDbParameterCollection();
            Params.Add(new TSDbParameter(
                "PKeyValue"
                ,PKeyValue
                )
            );
            string Sql = @"
select *
from {0}
where {1} = @PKeyValue
";
            Sql = string.Format(Sql, QuoteIdentifier(SelectTarget.Value), QuoteIdentifier(PKey.Value));
            return DBHelper.ExecuteQuery(args, Sql, Params);
        }

        /// <summary>
        /// Turns a possibly schema-qualified name into a bracket-quoted one, part by part. For
        /// example, 'dbo.SMInvoice' becomes '[dbo].[SMInvoice]', and '[A]]B]' is first unescaped to
        /// 'A]B' and then quoted back to '[A]]B]'. Null or empty input gives '[]'. Every dot splits
        /// parts, even a dot inside brackets. VerifyBillCodingExists_New uses the same helper.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            string[] parts = (name ?? string.Empty).Trim().Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i].Trim();
                if (part.Length >= 2 && part[0] == '[' && part[part.Length - 1] == ']')
                    part = part.Substring(1, part.Length - 2).Replace("]]", "]");
                parts[i] = "[" + part.Replace("]", "]]") + "]";
            }
            return string.Join(".", parts);
        }
    }
}
