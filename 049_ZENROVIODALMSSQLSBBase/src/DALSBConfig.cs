/*
 * Reads, saves and lists system setting values: dbo.SBConfig holds each setting's definition and
 * defaults, and dbo.SBConfigValue holds values that have been saved. Get reads the saved value and
 * falls back to the definition's defaults. Save overwrites the saved row or adds one. GetList
 * merges definitions, saved values and field metadata for one category. Each method builds a
 * parameter collection and runs inline T-SQL through DBHelper, and Get copies output parameter
 * values back to the caller afterwards.
 */
using System;
using System.Data;

using ZENROVIO.DALProfile;
using ZENROVIO.IDALSBBase;
using CYSAREX.DWPUB.BLL;



namespace ZENROVIO.DALMSSQLSBBase
{
	/// <summary>
	/// 系统设置数据访问类
	/// 
	/// Object: dbo.SBConfigValue
	///         dbo.SBConfig
	///         dbo.SBConfigCategory
	/// </summary>
	public class DALSBConfig : IDALSBConfig
	{
		/// <summary>
		/// 获取系统设置参数
		/// </summary>
		/// <param name="SessionID">用户会话ID</param>
		/// <param name="ConfigKey">系统设置项的标识</param>
		/// <param name="ConfigValue">系统设置项的值</param>
		/// <param name="ConfigSort">系统设置项的排序值</param>
		public void Get( DALExecuteArgs args, t_BigID SessionID, t_Desc ConfigKey, out t_nDesc ConfigValue, out t_SmallID ConfigSort )
		{
			// C# requires out values to be assigned before they are passed as parameters, so both
			// get defaults here. They are then registered with a third argument of true and read
			// back from the collection after execution.
			ConfigValue=default(t_nDesc);
			ConfigSort=default(t_SmallID);
			TSDbParameterCollection parameters=new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("SessionID",SessionID));
			parameters.Add(new TSDbParameter("LoginName",new t_nUser(args.LoginName)));
			parameters.Add(new TSDbParameter("ConfigKey",ConfigKey));
			parameters.Add(new TSDbParameter("ConfigValue",ConfigValue,true));
			parameters.Add(new TSDbParameter("ConfigSort",ConfigSort,true));

			// A saved row in SBConfigValue wins. If none matches, the value and sort come from the
			// SBConfig defaults. If the key is not defined there either, error 80001 is raised
			// with the key as an argument and the batch returns before anything else runs.
			string strSQL=@"
select	@ConfigValue = ConfigValue,
	@ConfigSort = ConfigSort
from	dbo.SBConfigValue
where	ConfigKey = @ConfigKey

if	@@rowcount = 0
begin
	select	@ConfigValue = DefaultValue,
		@ConfigSort = DefaultConfigSort
	from	dbo.SBConfig
	where	ConfigKey = @ConfigKey

	if	@@rowcount = 0
	begin
		-- 指定的系统设置项{0}不存在。
		raiserror( 80001, 11, 1, 60177, @ConfigKey ) with seterror
		return 
	end
end
";
			DBHelper.ExecuteNonQuery(args,CommandType.Text,strSQL,parameters,true);
			// SetValueWithObject copies whatever the batch assigned to the output parameters into
			// the caller's variables.
			ConfigValue.SetValueWithObject(parameters["ConfigValue"].Value);
			ConfigSort.SetValueWithObject(parameters["ConfigSort"].Value);
		}

		/// <summary>
		/// 保存系统设置参数
		/// </summary>
		/// <param name="SessionID">用户会话ID</param>
		/// <param name="ConfigKey">系统设置项的标识</param>
		/// <param name="ConfigValue">系统设置项的值</param>
		/// <param name="ConfigSort">系统设置项的排序值</param>
		public void Save( DALExecuteArgs args, t_BigID SessionID, t_Desc ConfigKey, t_nDesc ConfigValue, t_SmallID ConfigSort )
		{
			TSDbParameterCollection parameters=new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("SessionID",SessionID));
			parameters.Add(new TSDbParameter("LoginName",new t_nUser(args.LoginName)));
			parameters.Add(new TSDbParameter("ConfigKey",ConfigKey));
			parameters.Add(new TSDbParameter("ConfigValue",ConfigValue));
			parameters.Add(new TSDbParameter("ConfigSort",ConfigSort));

			// The update changes the saved row for the key and stamps the login name and server
			// time. Only when it touches no row are the same values inserted as a new row.
			string strSQL=@"
update	dbo.SBConfigValue
set	ConfigValue = @ConfigValue,
	ConfigSort = @ConfigSort,
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where	ConfigKey = @ConfigKey

if	@@rowcount = 0
begin
	insert	dbo.SBConfigValue
	(	ConfigKey, ConfigValue, ConfigSort, ChangedBy, ChangeTime )
	values(	@ConfigKey, @ConfigValue, @ConfigSort, @LoginName, getdate() )	
end
";
			DBHelper.ExecuteNonQuery(args,CommandType.Text,strSQL,parameters,true);
		}

		/// <summary>
		/// 获取指定类别下的系统设置项的列表
		/// </summary>
		/// <param name="SessionID">用户会话ID</param>
		public DataTable GetList( DALExecuteArgs args, t_BigID SessionID, t_ID ConfigCategoryID, t_BigDesc ConfigKeys )
		{
			// Returns one row per setting of the category, ordered by ConfigSort, combining
			// definition, current value and display metadata.
			TSDbParameterCollection parameters=new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("SessionID",SessionID));
			parameters.Add(new TSDbParameter("LoginName",new t_nUser(args.LoginName)));
			parameters.Add(new TSDbParameter("ConfigCategoryID",ConfigCategoryID));

			// @Result starts from the SBConfig defaults, then saved values overwrite ConfigValue
			// by key. A saved ConfigSort replaces the default only when the category's
			// ConfigCategoryNeedSort is nonzero; if the category row is missing, the flag stays
			// null and the default sort is kept. ReadOnly types 2 and 3 map to local flags that
			// are both set to 1, so for example type 2 yields ReadOnly 1, while 0 and 1 pass
			// through. HasPromptOverride 1 forces HasPrompt 0, 2 forces 1, and any other value
			// uses the field's setting.
			string strSQL=@"
declare	@Result	table(	ConfigID		int primary key, 
			ConfigCategoryID	int, 
			ConfigKey		varchar(100), 
			ConfigCaption		nvarchar(100), 
			ConfigDBType		tinyint, 
			FieldName		varchar(100), 
			ControlType		int, 
			CanBeEmpty		tinyint, 
			HasPromptOverride	tinyint,
			PromptBizObjID		int,
			PromptReturnField	varchar(100), 
			ConfigValue		nvarchar(100), 
			ConfigSort		smallint, 
			ReadOnly		tinyint,
			Description		nvarchar(100) )

declare	@ConfigCategoryNeedSort		t_Bool
declare	@Return				int
declare	@InitBusinessSys		t_Bool
declare	@CMStartUse			t_Bool
set @CMStartUse= 1
set @InitBusinessSys = 1

select	@ConfigCategoryNeedSort = ConfigCategoryNeedSort
from	dbo.SBConfigCategory
where	ConfigCategoryID = @ConfigCategoryID

-- ConfigReadOnlyType: 0-可编辑;1-总是不可编辑;2-业务启用后不可编辑;3-出纳启用后不可编辑
insert	@Result
(	ConfigID, ConfigCategoryID, ConfigKey, ConfigCaption, ConfigDBType, 
	FieldName, ControlType, CanBeEmpty, HasPromptOverride, PromptBizObjID, PromptReturnField,
	ConfigValue, ConfigSort, ReadOnly, Description )
select	ConfigID, ConfigCategoryID, ConfigKey, ConfigCaption, ConfigDBType, 
	FieldName, ControlType, CanBeEmpty, HasPromptOverride, PromptBizObjID, PromptReturnField,
	DefaultValue, DefaultConfigSort, 
	case ConfigReadOnlyType when 2 then @InitBusinessSys when 3 then @CMStartUse else ConfigReadOnlyType end,
	Description
from	dbo.SBConfig
where	ConfigCategoryID = @ConfigCategoryID {0}

update	t
set	ConfigValue = v.ConfigValue,
	ConfigSort = case when @ConfigCategoryNeedSort <> 0 then v.ConfigSort else t.ConfigSort end
from	@Result t
	inner join dbo.SBConfigValue v on
		t.ConfigKey = v.ConfigKey

select	-- dbo.SBConfigValue
	t.ConfigID, t.ConfigCategoryID, t.ConfigKey, t.ConfigDBType, 
	t.FieldName, t.CanBeEmpty, t.ConfigValue, t.ConfigSort, t.Description, t.ReadOnly,
	-- dbo.ERP_FieldEntity
	isnull( t.ControlType, f.ControlType ) as ControlType, f.DataType, 
	isnull( t.ConfigCaption, f.FieldCaption ) as FieldCaption,
	f.FormatString, 
	case t.HasPromptOverride when 1 then 0 when 2 then 1 else f.HasPrompt end as HasPrompt, 
	case when t.PromptBizObjID is not null then t.PromptBizObjID else f.PromptBizObjID end as PromptBizObjID, 
	case when t.PromptReturnField <> '' then t.PromptReturnField else f.PromptReturnField end as PromptReturnField, 
	f.MaxLength, f.MaxValue, f.MinValue, f.TextAlign, 
	f.NCodeClassID, f.TSLostFocusMember, f.TSGetFocusMember, f.TSValueMember,
	b.TSTextColumnName, b.TSCodeColumnName, b.TSIDColumnName, b.TSListColumns
from	@Result t
	left outer join ERP_FieldEntity f on
		t.FieldName = f.FieldName
	left outer join dbo.ERP_BizObj b on
		f.PromptBizObjID = b.BizObjID
order by t.ConfigSort
";
			// ConfigKeys.Value is inserted verbatim into the {0} placeholder right after the
			// category condition, so it must be T-SQL that continues the where clause.
			return (DataTable)DBHelper.ExecuteQueryUnCommitted( args, string.Format( strSQL, ConfigKeys.Value ), parameters );
		}
	}
}
