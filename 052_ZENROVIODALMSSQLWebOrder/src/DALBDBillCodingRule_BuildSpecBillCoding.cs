/*
 * Runs a caller-supplied SQL statement that builds a special bill code and returns that code.
 * Every entry of the bill-info dictionary is bound as a named parameter, and the result is read
 * back from the parameter named BillCoding. Apart from trimming trailing whitespace, the statement
 * text is used as given, so it has to refer to its inputs by the dictionary's key names.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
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
        /// 如图所示，获取，表头部信息。 
        /// 详细描述: 获取，表头部信息。 
        /// 输入：OBJBillInfo， SpecRuleSQL 
        /// 输出：BillCoding 
        /// 返回值：无 
        /// 算法：暂无 
        /// 条件：暂无 
        /// 前缀：暂无 
        /// 备注:暂无 
        /// 创建日志： 2016-12-21 18:57:55
        /// </summary>
        /// <param name="args">包含连接数据库的字符串及Sql外部输入参数"@SQLParams"</param>
                /// <param name="SpecRuleSQL">对应T-SQL参数:@SpecRuleSQL</param>
                /// <param name="BillCoding">对应T-SQL参数:@BillCoding</param>
        /// <returns>无</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BuildSpecBillCoding
        (
            DALExecuteArgs args
            ,t_Object OBJBillInfo
            ,t_nText SpecRuleSQL
            ,out t_Desc BillCoding
        )
        {
            TSDbParameterCollection Params = null;
            string Sql = string.Empty;
            
            // The as cast yields null when Value is not a Dictionary<string, ITSDbType>, and the
            // foreach below then throws NullReferenceException.
            Dictionary<string, ITSDbType> BillInfo = OBJBillInfo.Value as Dictionary<string, ITSDbType>;
            BillCoding = new t_Desc();
            Params = new TSDbParameterCollection();
            foreach (KeyValuePair<string, ITSDbType> item in BillInfo)
            {
                // Only a key spelled exactly BillCoding, compared case-sensitively and ordinally,
                // gets the extra true flag. That flag marks the one parameter whose value is read
                // back after execution.
                if(item.Key.Equals("BillCoding"))
                    Params.Add(new TSDbParameter(item.Key, item.Value,true));
                else
                    Params.Add(new TSDbParameter(item.Key, item.Value));
                  
            }

            Sql = SpecRuleSQL.Value.TrimEnd();
            DBHelper.ExecuteNonQuery(args, CommandType.Text, Sql, Params, true);
            BillCoding.Value = Params["BillCoding"].Value.ToString();
        }
    }
}
