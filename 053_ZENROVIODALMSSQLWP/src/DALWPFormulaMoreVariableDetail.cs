/*
 * Maintains the detail rows of a multi-variable formula in SQL Server. The delete method clears
 * every detail row under one header. In the same batch it writes the else-formula and the
 * condition column count onto the WPFormula rows named by a comma-separated ID list, which is
 * first reduced to integer tokens and then placed into the SQL text. The insert method adds one
 * detail row with ten horizontal conditions and five variables, returns the new identity through
 * an out parameter, and updates the header's condition column count. Deleting before inserting
 * rebuilds a header's details from scratch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// File:ASCode/DAL/DALWPFormulaMoreVariableDetail.cs
    /// 描述:多变量公式明细 DAL 
    /// </summary>
	public class DALWPFormulaMoreVariableDetail:ZENROVIO.IDALWP.IDALWPFormulaMoreVariableDetail
    {
		
		
		/// <summary>
        /// 删除指定Header的多条件详情以及设条件公式 WPFormulaMoreVariableDetail
        /// </summary>
        /// <param name="args">DAL参数对象</param>
        /// <param name="FormulaMoreVariableHeaderID">多变量条件和公式的Header表ID		</param>
        /// <param name="FormulaIDs">添加所有的ID，以逗号分割		</param>
        /// <param name="MoreConditionColumnCount">多条件列数		</param>
        /// <param name="ElseValueFormula">设置不满足任何条件下的公式		</param>
		public void WPFormulaMoreVariableDetail_Delete( ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FormulaMoreVariableHeaderID, CYSAREX.DWPUB.BLL.t_nDesc FormulaIDs, CYSAREX.DWPUB.BLL.t_ID MoreConditionColumnCount, CYSAREX.DWPUB.BLL.t_Formula ElseValueFormula)
		{
		   TSDbParameterCollection dbParams = null;
		   string safeSql = ""; 
            
     		// 创建
    		dbParams = new TSDbParameterCollection();
     		dbParams.Add( new TSDbParameter("FormulaMoreVariableHeaderID",FormulaMoreVariableHeaderID));
     		dbParams.Add( new TSDbParameter("FormulaIDs",FormulaIDs));
    		#region GenCode SafeCheck();
    		#endregion GenCode SafeCheck();
     		dbParams.Add( new TSDbParameter("ElseValueFormula",ElseValueFormula));
     		dbParams.Add( new TSDbParameter("MoreConditionColumnCount",MoreConditionColumnCount));
     		FormulaIDs.IsNullToEmpty();
     		// A null or blank ID list is replaced with "0", so the token loop below always has
     		// something to parse.
     		if (string.IsNullOrWhiteSpace(FormulaIDs.Value))
     		{
     			FormulaIDs.SetValueWithObject("0");
     		}
     		// 只保留数字ID
     		List<string> safeIDs = new List<string>();
     		// Each comma-separated token is trimmed and kept only if it parses as a 64-bit
     		// integer, and it is written back from the parsed number. For example, "12, abc, 007"
     		// becomes "12,7". RemoveEmptyEntries drops the empty pieces that doubled or trailing
     		// commas produce.
     		foreach (string idPart in (FormulaIDs.Value ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
     		{
     			long id;
     			if (long.TryParse(idPart.Trim(), out id))
     			{
     				safeIDs.Add(id.ToString());
     			}
     		}
     		// If no token parses, the list falls back to "0", so the statement reads IN (0) rather
     		// than an empty IN (), which T-SQL rejects as a syntax error.
     		string safeFormulaIDs = safeIDs.Count > 0 ? string.Join(",", safeIDs) : "0";
     		// The ID list is spliced into the text with string.Format because T-SQL cannot bind a
     		// list to a single parameter. Only the number strings built above are inserted this
     		// way, and every other value stays a bound parameter. The detail delete is keyed only
     		// by header ID, while the WPFormula update applies to each listed ID, and both
     		// statements run as one batch.
     		safeSql = string.Format(@"
delete	dbo.WPFormulaMoreVariableDetail
where	FormulaMoreVariableHeaderID = @FormulaMoreVariableHeaderID

update dbo.WPFormula
set ElseValueFormula =@ElseValueFormula,
    MoreConditionColumnCount= @MoreConditionColumnCount
where   FormulaID in ({0})
",safeFormulaIDs);
    		// 执行语句
    		DBHelper.ExecuteNonQuery(args, CommandType.Text, safeSql, dbParams, false);
		}
        /// <summary>
        /// 插入 WPFormulaMoreVariableDetail  
        /// </summary>
        /// <param name="args">DAL参数对象</param>
        /// <param name="FormulaMoreVariableHeaderID">多变量条件和公式的Header表ID		</param>
        /// <param name="HorCondition1">横条件1		</param>
        /// <param name="HorCondition2">横条件2		</param>
        /// <param name="HorCondition3">横条件3		</param>
        /// <param name="HorCondition4">横条件4		</param>
        /// <param name="HorCondition5">横条件5		</param>
        /// <param name="HorCondition6">横条件6		</param>
        /// <param name="HorCondition7">横条件7		</param>
        /// <param name="HorCondition8">横条件8		</param>
        /// <param name="HorCondition9">横条件9		</param>
        /// <param name="HorCondition10">横条件10		</param>
        /// <param name="Variable1">变量1		</param>
        /// <param name="Variable2">变量2		</param>
        /// <param name="Variable3">变量3		</param>
        /// <param name="Variable4">变量4		</param>
        /// <param name="Variable5">变量5		</param>
        /// <param name="ConditionColumnCount">条件列数		</param>
        /// <param name="DetailIndex">变量详情的下标，在公式中标记为:[横%i],[变%i]		</param>
        /// <param name="FormulaMoreVariableDetailID"	></param>
		public void WPFormulaMoreVariableDetail_Insert( ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FormulaMoreVariableHeaderID, CYSAREX.DWPUB.BLL.t_Formula HorCondition1, CYSAREX.DWPUB.BLL.t_Formula HorCondition2, CYSAREX.DWPUB.BLL.t_Formula HorCondition3, CYSAREX.DWPUB.BLL.t_Formula HorCondition4, CYSAREX.DWPUB.BLL.t_Formula HorCondition5, CYSAREX.DWPUB.BLL.t_Formula HorCondition6, CYSAREX.DWPUB.BLL.t_Formula HorCondition7, CYSAREX.DWPUB.BLL.t_Formula HorCondition8, CYSAREX.DWPUB.BLL.t_Formula HorCondition9, CYSAREX.DWPUB.BLL.t_Formula HorCondition10, CYSAREX.DWPUB.BLL.t_Formula Variable1, CYSAREX.DWPUB.BLL.t_Formula Variable2, CYSAREX.DWPUB.BLL.t_Formula Variable3, CYSAREX.DWPUB.BLL.t_Formula Variable4, CYSAREX.DWPUB.BLL.t_Formula Variable5, CYSAREX.DWPUB.BLL.t_ID ConditionColumnCount, CYSAREX.DWPUB.BLL.t_ID DetailIndex, out CYSAREX.DWPUB.BLL.t_BigID FormulaMoreVariableDetailID)
		{
		   TSDbParameterCollection dbParams = null;
		   string safeSql = ""; 
            
     		// DetailIndex and the fifteen formula fields go through IsNullToZero or IsNullToEmpty
     		// before binding, while the header ID and ConditionColumnCount are bound as passed.
     		DetailIndex.IsNullToZero();
     		HorCondition1.IsNullToEmpty();
     		HorCondition2.IsNullToEmpty();
     		HorCondition3.IsNullToEmpty();
     		HorCondition4.IsNullToEmpty();
     		HorCondition5.IsNullToEmpty();
     		HorCondition6.IsNullToEmpty();
     		HorCondition7.IsNullToEmpty();
     		HorCondition8.IsNullToEmpty();
     		HorCondition9.IsNullToEmpty();
     		HorCondition10.IsNullToEmpty();
     		Variable1.IsNullToEmpty();
     		Variable2.IsNullToEmpty();
     		Variable3.IsNullToEmpty();
     		Variable4.IsNullToEmpty();
     		Variable5.IsNullToEmpty();
     		// An out parameter must be assigned on every path, so it starts at the type default,
     		// which is also the initial value given to the matching parameter below.
     		FormulaMoreVariableDetailID = default(CYSAREX.DWPUB.BLL.t_BigID);
     		// 创建
    		dbParams = new TSDbParameterCollection();
     		dbParams.Add( new TSDbParameter("FormulaMoreVariableHeaderID",FormulaMoreVariableHeaderID));
     		dbParams.Add( new TSDbParameter("HorCondition1",HorCondition1));
     		dbParams.Add( new TSDbParameter("HorCondition2",HorCondition2));
     		dbParams.Add( new TSDbParameter("HorCondition3",HorCondition3));
     		dbParams.Add( new TSDbParameter("HorCondition4",HorCondition4));
     		dbParams.Add( new TSDbParameter("HorCondition5",HorCondition5));
     		dbParams.Add( new TSDbParameter("HorCondition6",HorCondition6));
     		dbParams.Add( new TSDbParameter("HorCondition7",HorCondition7));
     		dbParams.Add( new TSDbParameter("HorCondition8",HorCondition8));
     		dbParams.Add( new TSDbParameter("HorCondition9",HorCondition9));
     		dbParams.Add( new TSDbParameter("HorCondition10",HorCondition10));
     		dbParams.Add( new TSDbParameter("Variable1",Variable1));
     		dbParams.Add( new TSDbParameter("Variable2",Variable2));
     		dbParams.Add( new TSDbParameter("Variable3",Variable3));
     		dbParams.Add( new TSDbParameter("Variable4",Variable4));
     		dbParams.Add( new TSDbParameter("Variable5",Variable5));
     		dbParams.Add( new TSDbParameter("DetailIndex",DetailIndex));
     		dbParams.Add( new TSDbParameter("ConditionColumnCount",ConditionColumnCount));
     		// This is the only parameter built with a third argument, and it is the one read back
     		// after execution, carrying the value the batch assigns from scope_identity().
     		dbParams.Add( new TSDbParameter("FormulaMoreVariableDetailID",FormulaMoreVariableDetailID,true));
     		#region GenCode SafeCheck();
     		#endregion GenCode SafeCheck();
     		// scope_identity() returns the identity created by this insert within the batch's
     		// scope, so identities generated by triggers on other tables do not leak into the
     		// result. Each insert then overwrites the header's ConditionColumnCount, so after
     		// several inserts the header holds the count from the last call.
     		safeSql = @"
insert	dbo.WPFormulaMoreVariableDetail
( FormulaMoreVariableHeaderID, 
HorCondition1, HorCondition2, HorCondition3, HorCondition4, HorCondition5, 
HorCondition6, HorCondition7, HorCondition8, HorCondition9, HorCondition10, 
Variable1, Variable2, Variable3, Variable4, Variable5, 
DetailIndex --, Description
)
values
( @FormulaMoreVariableHeaderID, 
@HorCondition1, @HorCondition2, @HorCondition3, @HorCondition4, @HorCondition5, 
@HorCondition6, @HorCondition7, @HorCondition8, @HorCondition9, @HorCondition10, 
@Variable1, @Variable2, @Variable3, @Variable4, @Variable5,
@DetailIndex --, @Description
)
set @FormulaMoreVariableDetailID= scope_identity()

update dbo.WPFormulaMoreVariableHeader
set ConditionColumnCount =@ConditionColumnCount
where   FormulaMoreVariableHeaderID= @FormulaMoreVariableHeaderID
";
     		// 执行语句
     		DBHelper.ExecuteNonQuery(args, CommandType.Text, safeSql, dbParams, false);
     		// The new detail ID is copied out of the parameter collection only after
     		// ExecuteNonQuery returns, so if execution throws, the out value stays at its default.
     		FormulaMoreVariableDetailID.SetValueWithObject(dbParams["FormulaMoreVariableDetailID"].Value);
		}
		
		
		/// <summary>
        /// 构造
        /// </summary>
        public DALWPFormulaMoreVariableDetail()
        {
        }
    }
}
