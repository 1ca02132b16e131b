/*
 * Holds lookup and update queries for dbo.BDNCode, dbo.WPFactorySeriesLevel,
 * dbo.WPDoorFanMaterialSet and dbo.WPFactorySeries as one part of the partial class
 * DALWPFactorySeries. Each method binds its arguments by name and runs an inline T-SQL batch
 * through DBHelper with the caller's DALExecuteArgs. The lookups go through
 * ExecuteQueryUnCommitted. The single-row lookups return the first row of the result, or null when
 * it has none, while GetDoorFanMaterialSet returns the whole table.
 */
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB;


namespace ZENROVIO.DALMSSQLWP
{
	/// <summary>
	/// 数据库相关操作DALWPFactorySeries类。
	/// </summary>　

	public partial class DALWPFactorySeries : IDALWPFactorySeries
	{
		/// <summary>
		/// 根据属性查找一条记录。
		/// </summary>　
		public System.Data.DataRow GetNCodeByName(DALExecuteArgs args,t_nDesc NCode,t_nDesc NCodeName,t_ID NCodeClassID)
		{
//TAG:定义入口参数结构，类型是：TSDbParameterCollection。
			TSDbParameterCollection parameterCollection = null;
//END TAG

//BEGIN:填写Sql服务器存储过程名开始
			string sqlCmd = @"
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
//END:填写Sql服务器存储过程名结束

//BEGIN：将传入的参数绑定到入口参数结构开始

				parameterCollection = new TSDbParameterCollection();
				// The batch first looks for rows matching code, name and class, with trailing
				// spaces trimmed on both sides. Only if none exist does it fall back to matching
				// code and class alone. For example, NCode 'A01' with a name no row has still
				// returns the 'A01' rows of that class.
				parameterCollection.Add(new TSDbParameter("NCode",NCode));
				parameterCollection.Add(new TSDbParameter("NCodeName",NCodeName));
				parameterCollection.Add(new TSDbParameter("NCodeClassID",NCodeClassID));
//END：将传入的参数绑定到入口参数结构结束

//BEGIN:调用数据库ADO组件,执行存储过程开始
			System.Data.DataTable resultProcessedData= (DataTable)DBHelper.ExecuteQueryUnCommitted(args,sqlCmd,parameterCollection);
//END:调用数据库ADO组件,执行存储过程结束




//BEGIN:返回值类型转换开始
			{
				// When several rows match, only the first row of the result is returned.
				if (resultProcessedData.Rows.Count > 0)
					return resultProcessedData.Rows[0];
				else
					return null;

			}
//END:返回值类型转换结束
		}
		/// <summary>
		/// 根据属性查找一条记录。
		/// </summary>　
		public System.Data.DataRow GetFactorySeriesLevelByName(DALExecuteArgs args,t_nDesc FactorySeriesLevelName,t_ID ParentLevelID)
		{
//TAG:定义入口参数结构，类型是：TSDbParameterCollection。
			TSDbParameterCollection parameterCollection = null;
//END TAG

//BEGIN:填写Sql服务器存储过程名开始
			string sqlCmd = @"
select *
from dbo.WPFactorySeriesLevel
where FactorySeriesLevelName = rtrim(@FactorySeriesLevelName) and isnull(ParentLevelID,0) = @ParentLevelID
";
//END:填写Sql服务器存储过程名结束

//BEGIN：将传入的参数绑定到入口参数结构开始

				parameterCollection = new TSDbParameterCollection();
				parameterCollection.Add(new TSDbParameter("FactorySeriesLevelName",FactorySeriesLevelName));
				// This is compared against isnull(ParentLevelID, 0), so passing 0 finds levels
				// whose parent is null. The name match trims trailing spaces from the argument
				// only.
				parameterCollection.Add(new TSDbParameter("ParentLevelID",ParentLevelID));
//END：将传入的参数绑定到入口参数结构结束

//BEGIN:调用数据库ADO组件,执行存储过程开始
			System.Data.DataTable resultProcessedData= (DataTable)DBHelper.ExecuteQueryUnCommitted(args,sqlCmd,
				parameterCollection);
//END:调用数据库ADO组件,执行存储过程结束




//BEGIN:返回值类型转换开始
			{
				// Returns the first matching row, or null when no level has that name under that
				// parent.
				if (resultProcessedData.Rows.Count > 0)
					return resultProcessedData.Rows[0];
				else
					return null;

			}
//END:返回值类型转换结束
		}
		/// <summary>
		/// 无描述。
		/// </summary>　
		public void UpdateTime(DALExecuteArgs args,t_nDesc TableName,t_DTSmall UpdateTime)
		{
		}
		/// <summary>
		/// 无描述。
		/// </summary>　
		public System.Data.DataTable GetDoorFanMaterialSet(DALExecuteArgs args,t_BigID DoorFanMaterialSetID)
		{
//TAG:定义入口参数结构，类型是：TSDbParameterCollection。
			TSDbParameterCollection parameterCollection = null;
//END TAG

//BEGIN:填写Sql服务器存储过程名开始
			string sqlCmd = @"
select * from dbo.WPDoorFanMaterialSet
where DoorFanMaterialSetID = @DoorFanMaterialSetID
";
//END:填写Sql服务器存储过程名结束

//BEGIN：将传入的参数绑定到入口参数结构开始

				parameterCollection = new TSDbParameterCollection();
				parameterCollection.Add(new TSDbParameter("DoorFanMaterialSetID",DoorFanMaterialSetID));
//END：将传入的参数绑定到入口参数结构结束

//BEGIN:调用数据库ADO组件,执行存储过程开始
			System.Data.DataTable resultProcessedData= (DataTable)DBHelper.ExecuteQueryUnCommitted(args,sqlCmd,
				parameterCollection);
//END:调用数据库ADO组件,执行存储过程结束




//BEGIN:返回值类型转换开始
			{
				// The table is returned as it is, with no rows when the ID is not found.
				return resultProcessedData;
			}
//END:返回值类型转换结束
		}
		/// <summary>
		/// 按进出式修改系列禁用记录。
		/// </summary>　
		public void WPFactorySeries_PutModeForbid(DALExecuteArgs args,t_BigID FactorySeriesID,t_nText PutModeForbid)
		{
//TAG:定义入口参数结构，类型是：TSDbParameterCollection。
			TSDbParameterCollection parameterCollection = null;
//END TAG

//BEGIN：将传入的参数绑定到入口参数结构开始

				parameterCollection = new TSDbParameterCollection();
				// The parameter names match the @-names in the update statement below, which is
				// built after binding.
				parameterCollection.Add(new TSDbParameter("FactorySeriesID",FactorySeriesID));
				parameterCollection.Add(new TSDbParameter("PutModeForbid",PutModeForbid));

//END：将传入的参数绑定到入口参数结构结束

//BEGIN:调用数据库ADO组件,执行存储过程开始
			string sqlCmd = @"
update  dbo.WPFactorySeries
set     PutModeForbid = @PutModeForbid
where FactorySeriesID = @FactorySeriesID";
			// Overwrites PutModeForbid of the series whose FactorySeriesID matches; no row changes
			// when the ID is absent.
			DBHelper.ExecuteNonQuery(args,System.Data.CommandType.Text, sqlCmd, parameterCollection,true);
//END:调用数据库ADO组件,执行存储过程结束
		}
	}
}
