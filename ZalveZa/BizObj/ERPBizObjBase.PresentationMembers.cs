// Members of 071's ERPBizObjBase that the presentations use and the class does not declare: its values under the
// names the presentations give them, the settings of the _BizObj configuration row the class reads the others from
// (a column the row lacks gives the type's empty value), the configuration tables by name, the plugin registration.
using System;
using System.Collections.Generic;
using System.Data;
using ZalveZa.IUI;

namespace ZalveZa.BizObj
{
	public partial class ERPBizObjBase
	{
		#region 同一值的其他名称

		public DataRow GetDataRow() { return m_MTRecordDR; }
		public void BindDataRow(DataRow drRecord) { m_MTRecordDR = drRecord; }
		public int BizObjectID { get { return m_BizObjID; } }
		public int BizObjPackageID { get { return m_BizObjID; } }
		public int BizObjTypeInformation { get { return m_BizObjID; } }
		public int GetDocProperties() { return m_BizObjID; }
		public string PKeyField { get { return m_PKey; } }
		public string PKeyFieldName { get { return m_PKey; } }
		public string PKFieldName { get { return m_PKey; } }
		public string KeyColumn { get { return m_PKey; } }
		public string ActionRecordLogKeyColumn { get { return m_RecordLogKeyFieldName; } }
		public string BizObjName { get { return m_BizObjTitle; } }
		public string PageTitle { get { return m_BizObjTitle4QueryPage; } }
		public int BillClassID { get { return m_BDBillClassID; } }
		/// <summary>The bill class a tree node's configuration gives the object.</summary>
		public int BDObjClassID { get { return m_BDBillClassID; } set { m_BDBillClassID = value; } }
		public bool IsBillObject { get { return m_BDBillClassID > 0; } }
		public string BizTableName { get { return m_HeaderTableName; } }
		public string DCodeColumnName { get { return m_BillCodingName; } }
		/// <summary>The paging mode (1 scroll-bar paging by PageKeyFields, 2 page by page).</summary>
		public int PageIndexMode { get { return m_QueryNeedPaging; } }
		public string PageKeyFields { get { return m_ScrollPagingModeKeyFields; } }
		public bool IsQueryBySP { get { return QueryBySP; } }
		public int QueryIndex { get { return m_QuerySelectType; } }
		public int SPQueryIndex { get { return m_QuerySPType; } }
		public bool SelectAllFields { get { return m_bIsSelectAllFields; } }
		public DataView ResultDataView { get { return _QueryResult; } }
		public bool HideOpenAddButton { get { return m_HideAddButton; } }
		public bool CanIgnorePromptBizObj { get { return m_HideQueryButton; } }
		public bool IsGetTreeView { get { return AggregateRowToColumn(); } }
		public void ClearConfigCache() { ResetResultConfigData(); }
		public DataTable GetFieldEnumValue(int iOperationNCodeClassID, bool bIsQueryPage) { return GetFieldControlData(iOperationNCodeClassID, bIsQueryPage); }

		#endregion

		#region 配置表

		/// <summary>The configuration tables by name (ConfigCache["_BizCriteria"] ...).</summary>
		public DataTable this[string tableName] { get { return GetConfigTable(tableName); } }
		public ERPBizObjBase ConfigCache { get { return this; } }
		public DataTable GetBizMTDataSource(string tableName) { return GetConfigTable(tableName); }
		public DataTable GetExtendInfo(string tableName) { return GetConfigTable(tableName); }

		/// <summary>The object answers for its own configuration data (DataCenter.GetButtonPromptRelation).</summary>
		public ERPBizObjBase DataCenter { get { return this; } }
		/// <summary>The report templates the query page's (or edit page's) buttons preview and print (its one caller hands
		/// them to the button adapter as its ReportTemplate).</summary>
		public DataTable GetButtonPromptRelation(bool bIsQueryPage)
		{
			return BizObjHelper.GetReportTemplate(m_BizObjID, bIsQueryPage);
		}

		/// <summary>The report template filter of the object (of a menu).</summary>
		public DataView GetBizReportTemplateFilter()
		{
			DataTable dt = GetConfigTable("_BizReportTemplateFilter");
			return dt == null ? null : dt.DefaultView;
		}

		public DataView GetBizReportTemplateFilter(int iMenuID)
		{
			DataTable dt = GetConfigTable("_BizReportTemplateFilter", iMenuID);
			return dt == null ? null : dt.DefaultView;
		}

		/// <summary>The object's code: its ID as text.</summary>
		public string BizObjCode { get { return m_BizObjID.ToString(); } }

		/// <summary>The report template filter of one record of a business object (by its code): the filter rows that
		/// name the record's key field carry its value.</summary>
		public static DataView GetBizReportTemplateFilterDataForCompact(string strPKeyField, string strPKeyValue, string strBizObjCode)
		{
			int iBizObjID;
			if (!int.TryParse(strBizObjCode, out iBizObjID))
				return null;
			DataTable dt = ZalveZa.ConfigData.RequestBizObjData.Request(iBizObjID, "_BizReportTemplateFilter");
			if (dt == null)
				return null;
			DataView dv = dt.DefaultView;
			if (!string.IsNullOrEmpty(strPKeyField) && dt.Columns.Contains(strPKeyField))
				dv.RowFilter = string.Format("{0} = '{1}'", strPKeyField, (strPKeyValue ?? "").Replace("'", "''"));
			return dv;
		}

		/// <summary>The report templates of a business object's page (the edit page hands them to its buttons and reads them
		/// again as its custom templates once the template settings close).</summary>
		public static DataTable GetBizCoverTable(int iBizObjID, bool bIsQueryPage)
		{
			return BizObjHelper.GetReportTemplate(iBizObjID, bIsQueryPage);
		}

		/// <summary>The report templates of the object (ReportTemplates.GetTemplates(isQueryPage)).</summary>
		public ERPBizObjBase ReportTemplates { get { return this; } }
		public List<DataRow> GetTemplates(bool bIsQueryPage)
		{
			List<DataRow> rows = new List<DataRow>();
			DataTable dt = BizObjHelper.GetReportTemplate(m_BizObjID, bIsQueryPage);
			if (dt != null)
				foreach (DataRow row in dt.Rows)
					rows.Add(row);
			return rows;
		}

		/// <summary>A blank alias or field list (spaces and commas only) names no field.</summary>
		public static bool IsEmptyField(string strFields)
		{
			return strFields == null || strFields.Replace(",", "").Trim() == "";
		}

		/// <summary>Shows the query result again with its filter and sort (after its rows changed).</summary>
		public void RefreshCurrentView(object viewKey)
		{
			if (_QueryResult == null)
				return;
			string filter = _QueryResult.RowFilter, sort = _QueryResult.Sort;
			_QueryResult.RowFilter = "";
			_QueryResult.RowFilter = filter;
			_QueryResult.Sort = sort;
		}

		#endregion

		#region _BizObj配置行中的其他设置

		private object BizObjSetting(string columnName)
		{
			if (configBizObjData == null || configBizObjData.Rows.Count != 1 || !configBizObjData.Columns.Contains(columnName))
				return DBNull.Value;
			return configBizObjData.Rows[0][columnName];
		}

		private bool BizObjFlag(string columnName)
		{
			object value = BizObjSetting(columnName);
			return value != DBNull.Value && Convert.ToBoolean(value);
		}

		private int BizObjNumber(string columnName)
		{
			object value = BizObjSetting(columnName);
			return value == DBNull.Value ? 0 : Convert.ToInt32(value);
		}

		private string BizObjText(string columnName)
		{
			return Convert.ToString(BizObjSetting(columnName)).TrimEnd();
		}

		public bool IsSupportPrompt { get { return BizObjFlag("IsSupportPrompt"); } }
		/// <summary>1 a query result may hold nulls, 2 it may not, 0 as the other settings say.</summary>
		public int IsJustAddMaster { get { return BizObjNumber("IsJustAddMaster"); } }
		/// <summary>0 not archived; 1 archived (no nulls); other archived modes allow nulls.</summary>
		public int BizArchiveMode { get { return BizObjNumber("BizArchiveMode"); } }
		public bool IsInputBail { get { return BizObjFlag("IsInputBail"); } }
		public bool IsQueryOnly { get { return BizObjFlag("IsQueryOnly"); } }
		public bool MainBizObj { get { return BizObjFlag("MainBizObj"); } }
		public bool IsNoFilter { get { return BizObjFlag("IsNoFilter"); } }
		public bool IsMultiExecute { get { return BizObjFlag("IsMultiExecute"); } }
		public bool IsReportByTemplateConfig { get { return BizObjFlag("IsReportByTemplateConfig"); } }
		public bool IsReadOnlyMode { get { return BizObjFlag("IsReadOnlyMode"); } }
		public bool ReadOnly { get { return IsReadOnlyMode; } }
		/// <summary>Fields every query of the object selects (comma separated).</summary>
		public string OtherFieldsList { get { return BizObjText("OtherFieldsList"); } }
		/// <summary>The bill number column of the non-standard clients.</summary>
		public string BUSINESSNAME { get { return BizObjText("BUSINESSNAME"); } }
		public string ActionRecordLogDescColumn { get { return BizObjText("ActionRecordLogDescColumn"); } }

		#endregion

		#region 插件

		private readonly BizPluginManager m_QueryPluginManager = new BizPluginManager();
		private readonly BizPluginManager m_EditPluginManager = new BizPluginManager();

		/// <summary>The plugins the object's query page (true) or edit page registered.</summary>
		public BizPluginManager GetPluginManager(bool bIsQueryPage)
		{
			return bIsQueryPage ? m_QueryPluginManager : m_EditPluginManager;
		}

		public class BizPluginManager
		{
			private readonly List<IPlugin> m_Plugins = new List<IPlugin>();

			public IPlugin PluginQuery { get; private set; }

			public void Register(IPlugin plugin)
			{
				if (!m_Plugins.Contains(plugin))
					m_Plugins.Add(plugin);
			}

			public void SetPluginQuery(IPlugin plugin)
			{
				PluginQuery = plugin;
				Register(plugin);
			}
		}

		#endregion

		#region 当前登录

		/// <summary>The login the object works for (myoY.Context.User: the user ID).</summary>
		internal readonly BizObjSession myoY = new BizObjSession();

		internal sealed class BizObjSession
		{
			public readonly LoginContext Context = new LoginContext();
		}

		internal sealed class LoginContext
		{
			public int User { get { return AppConfig.Settings.LoginUserID; } }
		}

		#endregion
	}
}
