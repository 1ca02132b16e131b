/*
 * Runs the SQL Server reads, updates and deletes for items, material codes, condition formulas,
 * factory series and door BOMs. Each public method builds one T-SQL batch, either parameterized or
 * assembled as text, and hands it to DBHelper. Reads go through ExecuteQueryUnCommitted, and the
 * method turns the returned table into an out flag, a bool, the first DataRow or a fallback
 * number. Writes go through ExecuteNonQuery with CommandType.Text. The class has no fields, so
 * calls do not depend on each other and all context arrives in the DALExecuteArgs passed to each
 * call. Several delete batches remove child rows before their parents, so the statement order
 * inside those strings matters.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

using ZENROVIO.IDALBD;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.DALMSSQLBD
{
	/// <summary>
	/// Implementation of IDALBDUpdateFormulaFromServer with no instance state; each method only
	/// prepares SQL and parameters and leaves execution to DBHelper with the caller's args.
	/// </summary>
	public class DALBDUpdateFormulaFromServer : IDALBDUpdateFormulaFromServer
	{
        /// <summary>
        /// 校验指定名称是否存在
        /// </summary>
        /// <param name="args">SQL查询参数</param>
        /// <param name="NCodeItemID">NCodeItemID</param>
        /// <param name="NCodeName">NCodeName</param>
        /// <param name="ExistName">ExistName</param>
        public void VerifyItemExists(DALExecuteArgs args, t_BigID NCodeItemID, t_nDesc NCodeName, out t_Bool ExistName)
        {
            TSDbParameterCollection dbParameters = null;
            string sql;

            // The out flag starts at 0, so it is always assigned and stays 0 when the query finds
            // no clashing row.
            ExistName = new t_Bool((byte)0);
            // The name is upper-cased before it is bound, so the lookup compares
            // MMItemBase.NCodeName against the upper-case form of the input.
            NCodeName.Value = NCodeName.Value.ToUpper(); // 校验的时候转成大写校验
            // When @NCodeItemID is NULL, any row with the name counts as a clash; otherwise the
            // item's own row is excluded. Example: item 7 stored as ABC and re-checked as ABC
            // matches only row 7, which is filtered out, so ExistName stays 0, while item 8
            // checked as ABC finds row 7 and gets 1.
            sql = @"
if @NCodeItemID is null
begin
	select 1
	from dbo.MMItemBase
	where	NCodeName = @NCodeName 
end
else
begin
	select 1
	from dbo.MMItemBase
	where	NCodeName = @NCodeName and	NCodeItemID<>@NCodeItemID
end
";
            
            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
            dbParameters.Add(new TSDbParameter("NCodeName", NCodeName));
            
            // Only the row count matters; any returned row sets the flag to 1, whatever the
            // selected value is.
            if (DBHelper.ExecuteQueryUnCommitted(args, sql, dbParameters).Rows.Count > 0)
            {
                ExistName.SetValueWithObject(1);
            }
        }

        /// <summary>
        /// 更新购料单上的物料编码信息
        /// </summary>
        /// <param name="args">SQL查询参数</param>
        /// <param name="NCodeItemID">NCodeItemID</param>
        public void UpdateMMItemBase(DALExecuteArgs args, t_BigID NCodeItemID)
        {
            TSDbParameterCollection dbParameters = null;
            string sql;
            
            // Copies NCode, NCodeName and NCodeNameFull from BDNCode into every MMItemBase row
            // with the same NCodeItemID. Because of the inner join, nothing changes when BDNCode
            // has no row for that ID.
            sql = @"
update m
set m.NCode = nc.NCode,
    m.NCodeName = nc.NCodeName,
    m.NCodeNameFull = nc.NCodeNameFull
from dbo.MMItemBase m
	inner join dbo.BDNCode nc on nc.NCodeItemID = m.NCodeItemID
where m.NCodeItemID = @NCodeItemID
";
            
            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
            
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbParameters, true);
        }
        
        /// <summary>
		/// 保存时删除单一条件公式表中的单一条件
		/// </summary>
		/// <param name="args">SQL查询参数</param>
		/// <param name="FormulaID">单一条件公式主表主键ID</param>
		public void WPFormulaSingleCondition_DeleteOnly(DALExecuteArgs args, t_BigID FormulaID)
		{
			TSDbParameterCollection dbParameters = null;
			string sql;

			// Removes every single-condition row of the formula in one statement; a FormulaID with
			// no rows simply affects nothing.
			sql = @"
delete	dbo.WPFormulaSingleCondition
where	FormulaID = @FormulaID
";
			
			dbParameters = new TSDbParameterCollection();
			dbParameters.Add(new TSDbParameter("FormulaID", FormulaID));

			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sql, dbParameters, true);
		}

        /// <summary>
        /// 删除复杂条件公式表
        /// </summary>
        /// <param name="args">SQL查询参数</param>
        /// <param name="FormulaID">复杂条件公式表主键ID</param>
        public void WPFormulaMoreCondition_DeleteOnly(DALExecuteArgs args, t_BigID FormulaID)
        {
            TSDbParameterCollection dbParameters = null;
            string sql;

            // Same pattern as the single-condition delete, applied to the complex-condition table;
            // every row with the FormulaID is removed.
            sql = @"
delete	dbo.WPFormulaMoreCondition
where	FormulaID = @FormulaID
";
            
            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("FormulaID", FormulaID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbParameters, true);
        }

        /// <summary>
        /// 删除复杂条件公式表子表中所有的数据
        /// </summary>
        /// <param name="args">SQL查询参数</param>
        /// <param name="FormulaMoreVariableHeaderID">复杂计算公式表头ID</param>
        public void WPFormulaMoreVariableDetail_Detele(DALExecuteArgs args, t_BigID FormulaMoreVariableHeaderID)
        {
            TSDbParameterCollection dbParameters = null;
            string sql;

            {
                dbParameters = new TSDbParameterCollection();
            }

            // Clears all detail rows under one complex-formula header; the header row itself is
            // not touched here.
            sql = @"
delete	dbo.WPFormulaMoreVariableDetail
where	FormulaMoreVariableHeaderID = @FormulaMoreVariableHeaderID
";
            
            dbParameters.Add(new TSDbParameter("FormulaMoreVariableHeaderID", FormulaMoreVariableHeaderID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbParameters, true);
        }

        /// <summary>
        /// 删除“特殊项配置公式设置”配置表
        /// </summary>
        /// <param name="args">SQL查询参数</param>
        /// <param name="FormulaID">单一条件、复杂条件公式表主键ID</param>
        public void WPFormulaParmConditon_Delete(DALExecuteArgs args, t_BigID FormulaID)
        {
            TSDbParameterCollection dbParameters = null;
            string sql;

            {
                dbParameters = new TSDbParameterCollection();
            }

            // Removes all special-item configuration rows tied to the formula ID, whether that ID
            // belongs to a single-condition or a complex-condition formula.
            sql = @"
delete	dbo.WPFormulaParmConditon
where	FormulaID = @FormulaID
";
            
            dbParameters.Add(new TSDbParameter("FormulaID", FormulaID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbParameters, true);
        }

        /// <summary>
        /// 删除系列特性子表数据
        /// </summary>
        /// <param name="args">SQL查询参数</param>
        /// <param name="FactorySeriesID">WPFactorySeries1主键</param>
        public void WPFactorySeries_DeleteDetail(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            TSDbParameterCollection dbParameters = null;
            string sql;

            {
                dbParameters = new TSDbParameterCollection();
            }
            
            // Clears every child table of one factory series but leaves the WPFactorySeries row
            // itself, whose delete is commented out inside the batch. Struct detail rows go before
            // struct rows, and struct rows and material parameter values go before
            // WPFactorySeriesMaterial, because they are reached only through the material's
            // FactorySeriesID. Deleting the materials first would leave those joins nothing to
            // match. The left joins behave like inner joins because the where clause filters on
            // m.FactorySeriesID.
            sql = @"
--WPFactorySeriesSpecialUnit
delete  dbo.WPFactorySeriesSpecialUnit
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesForbidCustomUnit
delete  dbo.WPFactorySeriesForbidCustomUnit
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesForbidUnit
delete  dbo.WPFactorySeriesForbidUnit
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesHingeFitting
delete  dbo.WPFactorySeriesHingeFitting
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesGemelFitting
delete  dbo.WPFactorySeriesGemelFitting
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesBindDetail
delete  dbo.WPFactorySeriesBindDetail
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesFitting
delete  dbo.WPFactorySeriesFitting
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesParmValue
delete  dbo.WPFactorySeriesParmValue
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesPushImage 暂时没用

--WPFactorySeriesDefaultStruct
delete  dbo.WPFactorySeriesDefaultStruct
where   FactorySeriesID = @FactorySeriesID

--WPFactoryGlassFormula
delete  dbo.WPFactoryGlassFormula
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesStructDetail
delete  d
from    dbo.WPFactorySeriesStructDetail d
left join dbo.WPFactorySeriesStruct s on
    s.FactorySeriesStructID = d.FactorySeriesStructID
left join dbo.WPFactorySeriesMaterial m on
    m.FactorySeriesMaterialID = s.FactorySeriesMaterialID
where   m.FactorySeriesID = @FactorySeriesID

--WPFactorySeriesStruct
delete  s
from    dbo.WPFactorySeriesStruct s
left join dbo.WPFactorySeriesMaterial m on
    m.FactorySeriesMaterialID = s.FactorySeriesMaterialID
where   m.FactorySeriesID = @FactorySeriesID

--WPFactoryMaterialParmValue
delete  v
from    dbo.WPFactoryMaterialParmValue v
left join dbo.WPFactorySeriesMaterial m on
    m.FactorySeriesMaterialID = v.FactorySeriesMaterialID
where   m.FactorySeriesID = @FactorySeriesID

--WPFactorySeriesMaterial
delete  dbo.WPFactorySeriesMaterial
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesUnitConfig
delete  dbo.WPFactorySeriesUnitConfig
where   FactorySeriesID = @FactorySeriesID

/*delete  dbo.WPFactorySeries
where   FactorySeriesID = @FactorySeriesID*/
";
            
            dbParameters.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbParameters, true);
        }

        /// <summary>
        /// 校验指定系列名称是否存在
        /// </summary>
        /// <param name="args">SQL查询参数</param>
        /// <param name="FactorySeriesID">系列主键ID</param>
        /// <param name="FactorySeriesName">系列名称</param>
        public bool VerifyExistsFactorySeriesName(DALExecuteArgs args, t_BigID FactorySeriesID, t_nDesc FactorySeriesName)
        {
            TSDbParameterCollection dbParameters = null;
            string sql;

            {
                dbParameters = new TSDbParameterCollection();
            }
            // Excludes the series' own row, so a series keeping its current name does not report
            // itself. The input is right-trimmed before the comparison, so 'Alpha  ' is checked as
            // 'Alpha'.
            sql = @"
select 1
from dbo.WPFactorySeries
where FactorySeriesID<>@FactorySeriesID and    FactorySeriesName = rtrim(@FactorySeriesName)
";
            
            dbParameters.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            dbParameters.Add(new TSDbParameter("FactorySeriesName", FactorySeriesName));

            // True means a different series already uses this name.
            if (DBHelper.ExecuteQueryUnCommitted(args, sql, dbParameters).Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 校验指定系列名称是否存在
        /// </summary>
        /// <param name="args">SQL查询参数</param>
        /// <param name="FactorySeriesName">系列名称</param>
        public bool VerifyExistsFactorySeriesName(DALExecuteArgs args, t_nDesc FactorySeriesName)
        {
            TSDbParameterCollection dbParameters = null;
            string sql;

            {
                dbParameters = new TSDbParameterCollection();
            }
            // This overload has no ID to exclude, so any series row with the trimmed name,
            // including the one the caller may be editing, makes it return true.
            sql = @"
select 1
from dbo.WPFactorySeries
where FactorySeriesName = rtrim(@FactorySeriesName)
";
            
            dbParameters.Add(new TSDbParameter("FactorySeriesName", FactorySeriesName));

            if (DBHelper.ExecuteQueryUnCommitted(args, sql, dbParameters).Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 校验指定等级是否存在
        /// </summary>
        /// <param name="args">SQL查询参数</param>
        /// <param name="FactorySeriesLevelName">(出厂)系列等级名称</param>
        /// <param name="DoorStructSeriesID">门结构系列主键ID</param>
        public bool VerifyExistsFactorySeriesLevel(DALExecuteArgs args, t_nDesc FactorySeriesLevelName, t_BigID DoorStructSeriesID)
        {
            TSDbParameterCollection dbParameters = null;
            string sql;

            {
                dbParameters = new TSDbParameterCollection();
            }
            // The check is scoped to one door structure series: the same level name under a
            // different DoorStructSeriesID is not a match.
            sql = @"
select 1
from dbo.WPFactorySeriesLevel
where   FactorySeriesLevelName = rtrim(@FactorySeriesLevelName) and
        DoorStructSeriesID=@DoorStructSeriesID
    
";
            
            dbParameters.Add(new TSDbParameter("FactorySeriesLevelName", FactorySeriesLevelName));
            dbParameters.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));

            if (DBHelper.ExecuteQueryUnCommitted(args, sql, dbParameters).Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 删除物料清单子表数据
        /// </summary>
        /// <param name="args">SQL查询参数</param>
        /// <param name="ItemNCodeID">产品主键</param>
        public void MMBOMDoorHeader_DeleteDetail(DALExecuteArgs args, t_BigID ItemNCodeID)
        {
            TSDbParameterCollection dbParameters = null;
            string sql;

            // The product ID is bound before the text is set; the batch resolves it to a single
            // header ID.
            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));

            // The header is found once and stored in @BOMDoorHeaderID. Grandchild rows (detail
            // formulas, image formulas) are deleted through subqueries on their parents while
            // those parents still exist, and the header is deleted last. If several headers share
            // the ItemNCodeID, the assignment keeps only the one from the last row read. If none
            // exists, the variable stays NULL and every delete matches no rows.
            sql = @"
declare @BOMDoorHeaderID    bigint

select @BOMDoorHeaderID = BOMDoorHeaderID
from MMBOMDoorHeader
where ItemNCodeID = @ItemNCodeID

delete dbo.MMBOMDoorParmValue
where BOMDoorHeaderID = @BOMDoorHeaderID

delete MMBOMDoorDetailFormu
where BomDetailID in (select BomDetailID from MMBOMDoorDetail where BOMDoorHeaderID = @BOMDoorHeaderID)

delete MMBOMDoorDetail
where BOMDoorHeaderID = @BOMDoorHeaderID

delete MMBOMDoorHeaderParm
where BOMDoorHeaderID = @BOMDoorHeaderID

delete MMBOMDoorSNFormula
where BOMDoorHeaderID = @BOMDoorHeaderID

delete MMBOMDoorParmValueLimit
where BOMDoorHeaderID = @BOMDoorHeaderID

delete MMBOMDoorDetailImageFormula
where BOMDoorDetailImageID in (select BOMDoorDetailImageID from dbo.MMBOMDoorDetailImage where BOMDoorHeaderID = @BOMDoorHeaderID)

delete MMBOMDoorDetailImage
where BOMDoorHeaderID = @BOMDoorHeaderID

delete MMBOMDoorHeader
where BOMDoorHeaderID = @BOMDoorHeaderID
";
            
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sql, dbParameters, true);
        }

        /// <summary>
        /// 获取数据库表结构列
        /// </summary>
        /// <param name="args">SQL查询参数</param>
        /// <param name="TableName">表名</param>
        /// <returns>DataTable</returns>
        public DataTable GetSysobjects(DALExecuteArgs args, t_nDesc TableName)
        {
            TSDbParameterCollection dbParameters = null;
            String sql;

            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("TableName", TableName));

            // Lists the column names and colstat of the user table (xtype 'U') with the given
            // name, read from the sysobjects and syscolumns catalog views. An unknown name gives
            // an empty table. The schema is not part of the match, so same-named tables in
            // different schemas would both contribute columns.
            sql = @"
select syscolumns.name  as ColumnName,colstat
from sysobjects 
    inner join syscolumns on 
        sysobjects.id = syscolumns.id 
where sysobjects.name=@TableName and sysobjects.xtype='U'";

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, dbParameters);
        }

        /// <summary>
        /// 表的公共插入操作
        /// </summary>
        /// <param name="args">SQL查询参数</param>
        /// <param name="SQLString">string</param>
        /// <param name="KeyID">KeyID</param>
        public void TableCommonInsert(DALExecuteArgs args, t_BigDesc SQLString, out t_BigID KeyID)
        {
            // 增加返回返回主键ID,防止新增明细时影响主表数据
            String strSql = String.Empty;
            DataTable dt = null;
            Int64 KeyIDValue;

            // The caller supplies the complete insert text, which is run as written.
            strSql = SQLString.Value;
            // KeyID stays null unless the batch returns at least one row.
            KeyID = null;

            // Appending select scope_identity() makes the same batch return the identity generated
            // in this scope, which triggers firing on the insert cannot change.
            strSql = strSql + @"  select scope_identity() as KeyID";
            TSDbParameterCollection dbParameters;
            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("KeyID", KeyID, true));

            dt = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSql);
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    // If the value does not parse as Int64, TryParse leaves KeyIDValue at 0 and
                    // KeyID is still created holding 0. For example, scope_identity() is NULL when
                    // nothing was inserted into an identity table, and its DBNull value converts
                    // to an empty string.
                    Int64.TryParse(dt.Rows[0]["KeyID"].ToString(), out KeyIDValue);
                    KeyID = new t_BigID();
                    KeyID.SetValueWithObject(KeyIDValue);
                }
            }
        }

        /// <summary>
        /// ExistsData
        /// </summary>
        /// <param name="args">SQL查询参数</param>
        /// <param name="TableName">string</param>
        /// <param name="Filter">string</param>
        public DataRow ExistsData(DALExecuteArgs args, t_nDesc TableName, t_nDesc Filter)
        {
            string SQLString = String.Empty; ;
            // The statement is built as plain text. The where clause is added only when Filter is
            // non-empty: TableName BDNCode with Filter "NCodeClassID = 5" gives "select * from
            // BDNCode where NCodeClassID = 5", and an empty Filter returns all rows.
            SQLString = "select * from " + TableName.Value + (Filter.Value != "" ? " where " + Filter.Value.ToString() : ""); ;

            // 防止发生异外报错
            DataTable dt = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, SQLString);
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    // Only the first row is returned; further matches are ignored, and null means
                    // no row was found.
                    return dt.Rows[0];
                }
            }
            return null;
        }

        /// <summary>
        /// 获取最大的物料组的分类编码
        /// </summary>
        /// <param name="args">SQL查询参数</param>
        /// <returns>int</returns>
        public int GetMaxBDNCodeClassID(DALExecuteArgs args)
        {
            int MaxNCodeClassID;
            string sql;

            // 10000 is the fallback when no user-defined class exists. Otherwise the largest
            // NCodeClassID among rows with ClassIsUserDefine = 1 is returned; classes 10003 and
            // 10007 give 10007.
            MaxNCodeClassID = 10000;
            sql = "select top 1 NCodeClassID from BDNCodeClass where ClassIsUserDefine=1 order by NCodeClassID desc";
            DataTable dt = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql);
            if (dt.Rows.Count > 0)
            {
                MaxNCodeClassID = Convert.ToInt32(dt.Rows[0]["NCodeClassID"]);
            }
            return MaxNCodeClassID;
        }

        /// <summary>
        /// 校验指定物料编码（叶子节点）是否存在
        /// </summary>
        /// <param name="args">SQL查询参数</param>
        /// <param name="NCode">物料编码</param>
        /// <param name="NCodeClassID">物料组的ID</param>
        /// <returns>bool</returns>
        public bool VerifyExistsItemNCode(DALExecuteArgs args, t_nDesc NCode, t_ID NCodeClassID)
        {
            TSDbParameterCollection dbParameters = null;
            string sql;

            // The loop body runs exactly once; it only creates the parameter collection.
            while (true)
            {
                dbParameters = new TSDbParameterCollection();
                break;
            }
            // Only leaf codes in the given class count, so a non-leaf node with the same code, or
            // the same leaf code in another class, gives false.
            sql = @"
select 1
from dbo.BDNCode
where NCode = rtrim(@NCode) and NCodeClassID = @NCodeClassID and NCodeIsLeaf = 1
";
            
            dbParameters.Add(new TSDbParameter("NCode", NCode));
            dbParameters.Add(new TSDbParameter("NCodeClassID", NCodeClassID));

            if (DBHelper.ExecuteQueryUnCommitted(args, sql, dbParameters).Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 校验指定物料编码是否存在
        /// </summary>
        /// <param name="args">SQL查询参数</param>
        /// <param name="NCode">物料编号</param>
        /// <param name="NCodeName">物料名称</param>
        /// <returns>bool</returns>
        public bool VerifyExistsNCode(DALExecuteArgs args, t_nDesc NCode, t_nDesc NCodeName)
        {
            TSDbParameterCollection dbParameters = null;
            string sql;

            {
                dbParameters = new TSDbParameterCollection();
            }
            // Detects a conflict rather than mere existence: it is true only when the code is
            // stored under a different name. With code A1 stored as Bolt, checking name Bolt gives
            // false and checking Nut gives true; a code that does not exist at all also gives
            // false.
            sql = @"
select 1
from dbo.BDNCode
where NCode = rtrim(@NCode) and NCodeName <> rtrim(@NCodeName)
";
            
            dbParameters.Add(new TSDbParameter("NCode", NCode));
            dbParameters.Add(new TSDbParameter("NCodeName", NCodeName));

            if (DBHelper.ExecuteQueryUnCommitted(args, sql, dbParameters).Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 根据物料编码和物料名称获取对应的物料
        /// </summary>
        /// <param name="args">SQL查询参数</param>
        /// <param name="NCode">物料编码</param>
        /// <param name="NCodeName">物料名称</param>
        /// <param name="NCodeClassID">物料组分类</param>
        /// <returns>DataRow</returns>
        public DataRow GetNCodeByName(DALExecuteArgs args, t_nDesc NCode, t_nDesc NCodeName, t_ID NCodeClassID)
        {
            TSDbParameterCollection dbParameters = null;
            string sql;
            DataTable resultData;

            {
                dbParameters = new TSDbParameterCollection();
            }
            dbParameters.Add(new TSDbParameter("NCode", NCode));

            // Prefers rows that match code, name and class. Only when none exist does it fall back
            // to code and class alone, and if neither matches, the batch selects nothing. Both
            // stored and input values are right-trimmed, so trailing spaces on either side do not
            // prevent a match.
            sql = @"
if exists(
    select 1 
    from dbo.BDNCode 
    where rtrim(NCode) = rtrim(@NCode) and rtrim(NCodeName) = rtrim(@NCodeName) and NCodeClassID = @NCodeClassID)
begin
    select * 
    from dbo.BDNCode 
    where rtrim(NCode) = rtrim(@NCode) and rtrim(NCodeName) = rtrim(@NCodeName) and NCodeClassID = @NCodeClassID
end
else if exists(
    select 1 
    from dbo.BDNCode 
    where rtrim(NCode) = rtrim(@NCode) and NCodeClassID = @NCodeClassID)
begin
    select *
    from dbo.BDNCode
    where  rtrim(NCode) = rtrim(@NCode) and NCodeClassID = @NCodeClassID
end
";
            
            dbParameters.Add(new TSDbParameter("NCodeName", NCodeName));
            dbParameters.Add(new TSDbParameter("NCodeClassID", NCodeClassID));

            resultData = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, dbParameters);

            // Only the first row of whichever branch ran is returned; null when that branch
            // produced no rows.
            if (resultData.Rows.Count > 0)
            {
                return resultData.Rows[0];
            }

            return null;
        }

        /// <summary>
        /// 根据系列等级名称和上级获取对应的系列等级
        /// </summary>
        /// <param name="args">SQL查询参数</param>
        /// <param name="FactorySeriesLevelName">系列等级</param>
        /// <param name="ParentLevelID">上级系列等级</param>
        /// <param name="DoorStructSeriesID">门结构系列</param>
        /// <returns>DataRow</returns>
        public DataRow GetFactorySeriesLevelByName(DALExecuteArgs args, t_nDesc FactorySeriesLevelName,
            t_ID ParentLevelID, t_ID DoorStructSeriesID)
        {
            TSDbParameterCollection dbParameters = null;
            string sql;
            DataTable resultData;

            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("FactorySeriesLevelName", FactorySeriesLevelName));
            dbParameters.Add(new TSDbParameter("ParentLevelID", ParentLevelID));
            dbParameters.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));

            // isnull(...,0) lets a caller pass 0 to match rows whose ParentLevelID or
            // DoorStructSeriesID is NULL. For example, a top-level level stored with ParentLevelID
            // NULL is found by passing ParentLevelID 0.
            sql = @"
select *
from dbo.WPFactorySeriesLevel
where FactorySeriesLevelName = rtrim(@FactorySeriesLevelName) and isnull(ParentLevelID,0) = @ParentLevelID and isnull(DoorStructSeriesID,0) = @DoorStructSeriesID
";
            resultData = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, dbParameters);
            if (resultData.Rows.Count > 0)
            {
                return resultData.Rows[0];
            }

            return null;
        }

        /// <summary>
        /// 根据产品BomHeaderID，更新材质系列数据
        /// </summary>
        /// <param name="args">SQL查询参数</param>
        /// <param name="BOMDoorHeaderID">产品头档主键</param>
        public void UpdateBOMDoorDetailSpec(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
        {
            TSDbParameterCollection dbParameters = null;
            string sql;

            {
                dbParameters = new TSDbParameterCollection();
            }
            // Copies MeterialSeriesNCodeID from the item master onto each detail line of the
            // header, matching on ChildItemNCodeID. Lines whose child item has no MMItemBase row
            // keep their current value because of the inner join.
            sql = @"
update d
set d.MeterialSeriesNCodeID = i.MeterialSeriesNCodeID
from MMBOMDoorDetail d
	inner join dbo.MMItemBase i on i.NCodeItemID = d.ChildItemNCodeID
where d.BOMDoorHeaderID = @BOMDoorHeaderID
";
            
            dbParameters.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sql, dbParameters, true);
        }
	}
}
