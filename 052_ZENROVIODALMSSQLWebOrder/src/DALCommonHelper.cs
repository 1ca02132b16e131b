/*
 * Runs a caller-supplied SQL string through DBHelper.ExecuteQuery with no parameters. It returns
 * the resulting table, or on any exception returns null with the exception text in
 * ErrorDescription.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.IDALWebOrder;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWebOrder
{
	/// <summary>
	/// DALCommonHelper的数据访问层实现类
	/// </summary>
	public class DALCommonHelper:IDALCommonHelper 
	{
		/// <summary>
		/// 直接调用SQL
		/// </summary>
		/// <param name="args">执行参数</param>
		/// <param name="strSQL">直接调用的SQL</param>
		/// <param name="ErrorDescription">如果查询中出现错误，该参数保存出错的描述信息</param>
		/// <returns>调用的记录集</returns>
		public DataTable DirectCall( DALExecuteArgs args, t_nText strSQL,ref t_nText ErrorDescription )
		{
			// Cleared first, so an empty description after the call means the query ran.
			ErrorDescription.Value = "";
			try
			{
				TSDbParameterCollection spc = new TSDbParameterCollection();
				return DBHelper.ExecuteQuery( args, strSQL.Value,spc ); 
			}
			catch(Exception e)
			{
				// Holds the full exception text, stack included; the null return tells callers to
				// read it.
				ErrorDescription.Value = e.ToString();
				return null;
			}
		}
	}
}
