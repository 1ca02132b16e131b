/*
 * Stores and reads formula data in SQL Server by passing parameterized T-SQL batches and a
 * DALExecuteArgs object to DBHelper. A value computed for a BOM header and formula is written with
 * an update-then-insert batch. All values for one BOM header are cleared with a single delete. A
 * separate query turns a variable-type code plus a source ID into a display name. The methods
 * share no state, and each builds its own parameter collection and SQL text.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// File:ASCode/DAL/DALWPFormulaCal.cs
    /// 描述:公式计算值 DAL 
    /// </summary>
	public class DALWPFormulaCal:ZENROVIO.IDALWP.IDALWPFormulaCal
    {

		/// <summary>
        /// 插入修改 WPFormulaValue  
        /// </summary>
        /// <param name="args">DAL参数对象</param>
        /// <param name="BOMHeaderID">BOM头ID		参考MMBomDoorHeader.BOMHeaderID ,作为关联主键</param>
        /// <param name="FormulaID">公式ID		参考WPFormula公式主表FormulaID</param>
        /// <param name="FormulaValue">公式值		</param>
		public void WPFormulaValue_InsertUpdate( ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID BOMHeaderID, CYSAREX.DWPUB.BLL.t_BigID FormulaID, CYSAREX.DWPUB.BLL.t_Formula FormulaValue)
		{
		   TSDbParameterCollection dbParams = null;
		   string safeSql = ""; 
            
            // 创建
    		dbParams = new TSDbParameterCollection();
     		dbParams.Add( new TSDbParameter("BOMHeaderID",BOMHeaderID));
     		dbParams.Add( new TSDbParameter("FormulaID",FormulaID));
     		dbParams.Add( new TSDbParameter("FormulaValue",FormulaValue));
    		#region GenCode SafeCheck();
    		#endregion GenCode SafeCheck();
     		// The batch runs the update first and inserts only when @@rowcount shows that no row
     		// matched, so one call covers both cases. For example, the first call for BOMHeaderID
     		// 5 and FormulaID 7 inserts a row, and a repeat call overwrites that row's
     		// FormulaValue. If several rows already share that key pair, every one of them is
     		// updated.
     		safeSql = @"
update dbo.WPFormulaValue
set	FormulaValue = @FormulaValue
where	FormulaID = @FormulaID and BOMHeaderID = @BOMHeaderID
if @@rowcount = 0 
begin
	insert	dbo.WPFormulaValue
	(	BOMHeaderID, FormulaID, FormulaValue )
	values
	(	@BOMHeaderID, @FormulaID, @FormulaValue )
end
";
     		// 根据Flag判断是否选择从库执行
     		DBHelper.ExecuteNonQuery(args, CommandType.Text, safeSql, dbParams, true);
		}
        /// <summary>
        /// 清除指定BOM的公式值 WPFormulaValue
        /// </summary>
        /// <param name="args">DAL参数对象</param>
        /// <param name="BOMHeaderID">BOM头ID		参考MMBomDoorHeader.BOMHeaderID ,作为关联主键</param>
		public void WPFormulaValue_Clear( ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID BOMHeaderID)
		{
		   TSDbParameterCollection dbParams = null;
		   string safeSql = ""; 
            
     		// 创建
    		dbParams = new TSDbParameterCollection();
     		dbParams.Add( new TSDbParameter("BOMHeaderID",BOMHeaderID));
     		#region GenCode SafeCheck();
     		#endregion GenCode SafeCheck();
     		// Removes every stored value for the BOM header in one statement, whatever the
     		// formula; a header with no rows simply affects nothing.
     		safeSql = @"
delete dbo.WPFormulaValue
where	 BOMHeaderID = @BOMHeaderID
";
     		// 根据Flag判断是否选择从库执行
     		DBHelper.ExecuteNonQuery(args, CommandType.Text, safeSql, dbParams, true);
		}
        /// <summary>
        /// 获取公式变量类型对应的源值表名称
        /// </summary>
        /// <param name="args">DAL参数对象</param>
        /// <param name="FormulaParmTypeRefID">公式变量类型对应的源表ID		</param>
        /// <param name="FormulaParmType">公式变量类型		参考FormulaParmType</param>
		public  DataTable GetFormulaParmTypeRef( ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FormulaParmTypeRefID, CYSAREX.DWPUB.BLL.t_Status FormulaParmType)
		{
		   TSDbParameterCollection dbParams = null;
		   string safeSql = ""; 
            
     		// 创建
    		dbParams = new TSDbParameterCollection();
     		dbParams.Add( new TSDbParameter("FormulaParmTypeRefID",FormulaParmTypeRefID));
     		dbParams.Add( new TSDbParameter("FormulaParmType",FormulaParmType));
     		#region GenCode SafeCheck();
     		#endregion GenCode SafeCheck();
     		// FormulaParmType picks the source table. 0 joins the BOM door header to its item and
     		// returns the item name, 1 returns the program name, and 2 returns the custom unit
     		// program name. All three are aliased as FormulaParmTypeRefName, so callers read one
     		// column name. For any other type no SELECT runs at all, and an ID with no match
     		// returns no rows.
     		safeSql = @"
if @FormulaParmType = 0
begin
	select i.NCodeName as FormulaParmTypeRefName
	from	dbo.MMBOMDoorHeader h 
		inner join dbo.MMItemBase i on i.NCodeItemID = h.ItemNCodeID
	where	 h.BOMDoorHeaderID = @FormulaParmTypeRefID
end
else if @FormulaParmType = 1
begin
	select ProgramName as FormulaParmTypeRefName
from	dbo.WPProgram h 
where	 ProgramID = @FormulaParmTypeRefID
end
else if @FormulaParmType = 2
begin
	select UnitProgramCustomName as FormulaParmTypeRefName
	from	dbo.WPUnitProgramCustom h 
	where	 UnitProgramCustomID = @FormulaParmTypeRefID
end
";
     		// 根据Flag判断是否选择从库执行
     		return (DataTable)DBHelper.ExecuteQuery(args, safeSql, dbParams, DBHelper.enQueryTransType.Normal);
		}
		
		
		/// <summary>
        /// 构造
        /// </summary>
        public DALWPFormulaCal()
        {
        }
    }
}
