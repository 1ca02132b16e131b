/*
 * Holds one business object's settings and runs its data requests. The constructor reads the
 * single _BizObj row into flags and ids. GetConfigTable caches every other configuration table in
 * one shared DataSet and adds working columns the first time a table loads. Query pages turn the
 * cached _BizCriteria rows into criteria text and call GetPage, which either pages plain rows
 * through WSSynCaller or, when aggregate settings exist, rewrites the cached _BizResult layout for
 * level grouping, requests aggregated rows and can pivot them into columns. Saving goes through
 * PerformDBAction and the multi-input submits, and the query-plan helpers read and write per-user
 * rows with direct SQL.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using ZalveZa.BaseType;
using ZalveZa.Helper;

namespace ZalveZa.BizObj
{
	/// <summary>
	/// 单个业务系统的数据请求、缓存、结果处理等
	/// </summary>
	public partial class ERPBizObjBase:IDisposable
	{
		/// <summary>
		/// 此类中缓冲的配置数据
		/// </summary>
		DataSet dsConfigData;
		// 多串编辑时的数据
		DataSet m_MultiInputDS;
		// 当前编辑记录
		DataRow m_MTRecordDR;
		//查询结果
		DataView _QueryResult;
		//是否由存储过程查询列表页
		bool m_QueryBySP;
		//列表页数据版本
		int m_iListPageDataVersion;
		//配置表查询数据版本
		int m_iQueryResultDataVersion;

		// 汇总列与其附加计算列
		Dictionary<string, List<string>> _dicAggregateAddColumns;
		// 附加计算列与其计算表达式
		Dictionary<string, string> _dicAggregateFieldsAndTexts;
		// 附加计算列参与计算的列数
		Dictionary<string, int> _dicAggregateFieldsComputes;
		// 附加计算列的显示列名
		Dictionary<string, string> _dicAggregateAddColumnTexts;

		//查询结果中是否查询汇总行
		bool m_QueryAggregate;
		// 操作类型代码
		int m_iOperationNCodeClassID;
		// 分级汇总时添加的分组列
		List<string> m_lstAggregateNCodeFields;
		/// <summary>
		/// Set once in the constructor. It is the key for every WSSynCaller call, part of the
		/// field-control cache key, and the last fallback in DPCustomTableNameReal.
		/// </summary>
		int m_BizObjID;

		//【结果】或【编辑页】数据，是独立的数据
		int m_SelectType;
		/// <summary>
		/// Like m_SelectType, this is rewritten by RefreshSelectType on every read of SelectType,
		/// SelectType4MT, SPType or QueryBySP. It therefore only reflects whichever page type was
		/// asked for last.
		/// </summary>
		int m_SPType;

		/// <summary>
		/// The title fields start empty, so the getters return "" rather than null when BizObjQuery
		/// finds no single configuration row.
		/// </summary>
		string m_BizObjTitle = "";
		/// <summary>
		/// Filled from BizObjTitle4QueryPage when that column has a non-blank value. Otherwise it
		/// copies BizObjTitle.
		/// </summary>
		string m_BizObjTitle4QueryPage = "";
		bool m_HasChildBizObj;
		string m_PKey = "";
		int m_QueryTabPageType;
		int m_EditPageType;
		bool m_HidePreviewButton;
		bool m_HideQueryButton;
		bool m_HideAddButton;
		bool m_HideCriteriaPage;
		bool m_HideViewImageColumn;
		bool m_HideEditImageColumn;
		bool m_AutoQuery;
		bool m_QueryFromLastPage;
		bool m_DataGridAllowEmpty;
		bool m_DataGridAllowAdd;
		bool m_DataGridAllowDelete;
		bool m_DataGridAllowUpdate;
		bool m_DGAdd_VersionDone;
		bool m_DGDelete_VersionDone;
		bool m_DGUpdate_VersionDone;
		bool m_DGAdd_Approved;
		bool m_DGDelete_Approved;
		bool m_DGUpdate_Approved;
		bool m_DGAdd_Completed;
		bool m_DGDelete_Completed;
		bool m_DGUpdate_Completed;
		bool m_DGAdd_Canceled;
		bool m_DGDelete_Canceled;
		bool m_DGUpdate_Canceled;
		string m_DGInputValidateField = "";
		/// <summary>
		/// The three MISPType values stay 0 when their configuration column is DBNull.
		/// </summary>
		int m_MISPType_Insert;
		int m_MISPType_Update;
		int m_MISPType_Delete;
		/// <summary>
		/// A positive value makes BizObjQuery load approval and coding settings. It also makes
		/// DPCustomTableNameReal produce t_Bill or t_BillDetail names, and it is the key passed to
		/// the bill relation helpers.
		/// </summary>
		int m_BDBillClassID;
		bool m_TryCache;
		int m_HideQueryTabCloseButton;
		int m_HideEditCloseButton;
		int m_QueryNeedPaging;
		string m_ScrollPagingModeKeyFields = "";
		/// <summary>
		/// The four select/SP type fields keep 0 when DBNull. RefreshSelectType treats a 0/0 pair
		/// for the edit page as "not configured" and falls back to the query-page pair.
		/// </summary>
		int m_QuerySelectType;
		int m_QuerySPType;
		int m_MTSelectType;
		int m_MTSPType;
		int m_DGSumLineStyle;

		bool m_bCriteriaPageHideGrid;
		bool m_bCriteriaPageHideSort;
		bool m_bCriteriaPageHideResult;
		string m_RecordLogKeyFieldName = "";

		bool m_bPageNeedShowStatus;

		// 列表控件是否禁用快捷筛选
		int m_iDGForbidQuickFilter;
		/// <summary>
		/// Read only when the configuration table has a QueryOption column. Otherwise it stays 0.
		/// </summary>
		int m_iQueryOption;

		string m_DGRowSeqColumnName = "";

		// 获取子业务对象时，取配置时是否要全选字段
		bool m_bIsSelectAllFields;

		bool m_bPrintControl;
		bool m_bHasRedBill;
		bool m_bIsChildBizObj;

		/// <summary>
		/// An empty value makes DPCustomTableNameReal derive a name. Empty button names make
		/// GetSaveTableName match the default AddSubmit and EditSubmit actions instead.
		/// </summary>
		string m_DPCustomTableName = "";
		string m_DPSaveAddButtonName = "";
		string m_DPSaveEditButtonName = "";
		/// <summary>
		/// The approval fields are filled only when BDBillClassID is positive. Otherwise they stay
		/// false, 0 and null.
		/// </summary>
		bool m_BillApproveInUse;
		int m_BillApproveStepCount;
		List<int> m_ListUserApproveStepSetting;
		/// <summary>
		/// Comes from the first row of the bill approval configuration. It stays empty when there
		/// is no bill class or no row.
		/// </summary>
		string m_HeaderTableName = string.Empty;
		string m_BillCodingName = string.Empty;

		// 业务系统主配置
		DataTable configBizObjData;
		// 字段控制数据的缓存
		Dictionary<string, DataTable> m_dicFieldControlData = new Dictionary<string, DataTable>();


		#region 构造与资源释放

		/// <summary>
		/// 单个业务系统的数据请求、缓存、结果处理等
		/// </summary>
		public ERPBizObjBase(int iBizObjID)
		{
			// The id must be set and the cache created before BizObjQuery runs, because
			// BizObjQuery reads _BizObj through GetConfigTable, which uses both. After
			// construction every configuration-backed property already holds its value.
			this.m_BizObjID = iBizObjID;

			//ERPBizObj的构造
			this.dsConfigData = new DataSet();

			//从_BizObj表中读出相应配置
			this.BizObjQuery();
		}

		/// <summary>
		/// 销毁该对象
		/// </summary>
		public void Dispose()
		{
			// Each resource is disposed and then set to null, so a second Dispose call finds
			// nothing left to release.
			GC.SuppressFinalize(this);
			if (dsConfigData != null)
			{
				dsConfigData.Dispose();
				dsConfigData = null;
			}
			if (m_MultiInputDS != null)
			{
				m_MultiInputDS.Dispose();
				m_MultiInputDS = null;
			}
			if (m_MTRecordDR != null)
			{
				// The current edit record is released by disposing its whole table, not just the
				// row.
				m_MTRecordDR.Table.Dispose();
				m_MTRecordDR = null;
			}
			if (_QueryResult != null)
			{
				// A view that is its table's DefaultView is released by disposing the table. Any
				// other view is disposed on its own and its table is left alone.
				if (_QueryResult.Table.DefaultView != _QueryResult)
				{
					_QueryResult.Dispose();
				}
				else
				{
					_QueryResult.Table.Dispose();
				}
				_QueryResult = null;
			}
		}

		#endregion


		#region 公共属性

		/// <summary>
		/// 获取查询结果是否为汇总数据
		/// </summary>
		public bool QueryAggregate
		{
			get { return m_QueryAggregate; }
		}

		/// <summary>
		/// 获取编号生成的引用字段
		/// </summary>
		public string BillCodingName
		{
			get { return m_BillCodingName; }
		}

		/// <summary>
		/// 获取业务系统的ID值
		/// </summary>
		public int BizObjID
		{
			get { return m_BizObjID; }
		}

		/// <summary>
		/// 获取或设置当前编辑记录
		/// </summary>
		public DataRow MTRecordDR
		{
			get { return m_MTRecordDR; }
			set { m_MTRecordDR = value; }
		}

		/// <summary>
		/// 获取或设置多串编辑时的数据
		/// </summary>
		public DataSet MultiInputDS
		{
			get { return m_MultiInputDS; }
			set { m_MultiInputDS = value; }
		}

		/// <summary>
		/// 获取编辑时取配置数据特性类型
		/// </summary>
		public int SelectType4MT
		{
			get
			{
				// Reads the edit-page pair first and falls back to the query-page pair when both
				// edit values are 0. It then returns the refreshed shared field.
				RefreshSelectType(true);
				return m_SelectType;
			}
		}

		/// <summary>
		/// 获取查询结果显示时取配置数据特性类型
		/// </summary>
		public int SelectType
		{
			get
			{
				// Refreshes from the query-page pair. Because the fields are shared, this undoes
				// any edit-page values left behind by SelectType4MT.
				RefreshSelectType(false);
				return m_SelectType;
			}
		}

		/// <summary>
		/// 获取查询结果列表的获取方式
		/// </summary>
		public int SPType
		{
			get
			{
				// Returns the query-page SP type. ListPageBySP uses this when no explicit SP type
				// is given.
				RefreshSelectType(false);
				return m_SPType;
			}
		}

		/// <summary>
		/// 获取是否只能使用存储过程查询列表
		/// </summary>
		public bool QueryBySP
		{
			get
			{
				// True only when the refreshed select type is 0 and the SP type is positive.
				RefreshSelectType(false);
				return this.m_QueryBySP;
			}
		}

		/// <summary>
		/// 获取业务系统名称
		/// </summary>
		public string BizObjTitle
		{
			get { return m_BizObjTitle; }
		}

		/// <summary>
		/// 获取加【功能】查询tabpage页显示的名称
		/// </summary>
		public string BizObjTitle4QueryPage
		{
			get { return m_BizObjTitle4QueryPage; }
		}

		/// <summary>
		/// 获取主键
		/// </summary>
		public string PKey
		{
			get { return m_PKey; }
		}

		/// <summary>
		/// 获取产生日志查询结果配置表的日志查询行KEY
		/// </summary>
		public string RecordLogKeyFieldName
		{
			get { return m_RecordLogKeyFieldName; }
		}

		/// <summary>
		/// 获取或设置是否包含子业务对象
		/// </summary>
		public bool HasChildBizObj
		{
			get { return m_HasChildBizObj; }
			set { m_HasChildBizObj = value; }
		}

		/// <summary>
		/// 获取或设置查询TabPage页类型
		/// </summary>
		public int QueryTabPageType
		{
			get { return m_QueryTabPageType; }
			set { m_QueryTabPageType = value; }
		}

		/// <summary>
		/// 获取或设置查询结果TabPage页编辑时类型
		/// </summary>
		public int EditPageType
		{
			get { return m_EditPageType; }
			set { m_EditPageType = value; }
		}

		/// <summary>
		/// 获取或设置是否隐藏预览按钮
		/// </summary>
		public bool HidePreviewButton
		{
			get { return m_HidePreviewButton; }
			set { m_HidePreviewButton = value; }
		}

		/// <summary>
		/// 获取或设置是否隐藏查询按钮
		/// </summary>
		public bool HideQueryButton
		{
			get { return m_HideQueryButton; }
			set { m_HideQueryButton = value; }
		}

		/// <summary>
		/// 获取或设置是否隐藏新增按钮
		/// </summary>
		public bool HideAddButton
		{
			get { return m_HideAddButton; }
			set { m_HideAddButton = value; }
		}

		/// <summary>
		/// 获取或设置是否隐藏选择条件TabPage页
		/// </summary>
		public bool HideCriteriaPage
		{
			get { return m_HideCriteriaPage; }
			set { m_HideCriteriaPage = value; }
		}

		/// <summary>
		/// 获取或设置是否隐藏查看列
		/// </summary>
		public bool HideViewImageColumn
		{
			get { return m_HideViewImageColumn; }
			set { m_HideViewImageColumn = value; }
		}

		/// <summary>
		/// 查询选项：大于零时结果表格显示行头（ERP_BizObj.QueryOption）
		/// </summary>
		public int QueryOption
		{
			get { return m_iQueryOption; }
		}

		/// <summary>
		/// 获取或设置是否隐藏编辑列
		/// </summary>
		public bool HideEditImageColumn
		{
			get { return m_HideEditImageColumn; }
			set { m_HideEditImageColumn = value; }
		}

		/// <summary>
		/// 获取或设置是否进入窗体自动查询
		/// </summary>
		public bool AutoQuery
		{
			get { return m_AutoQuery; }
			set { m_AutoQuery = value; }
		}

		/// <summary>
		/// 获取或设置是否从最后一页开始查询
		/// </summary>
		public bool QueryFromLastPage
		{
			get { return m_QueryFromLastPage; }
			set { m_QueryFromLastPage = value; }
		}

		/// <summary>
		/// 获取或设置是否允许表体行为空
		/// </summary>
		public bool DataGridAllowEmpty
		{
			get { return m_DataGridAllowEmpty; }
			set { m_DataGridAllowEmpty = value; }
		}

		/// <summary>
		/// 获取或设置是否允许表体行新增
		/// </summary>
		public bool DataGridAllowAdd
		{
			get { return m_DataGridAllowAdd; }
			set { m_DataGridAllowAdd = value; }
		}

		/// <summary>
		/// 获取或设置是否允许表体行删除
		/// </summary>
		public bool DataGridAllowDelete
		{
			get { return m_DataGridAllowDelete; }
			set { m_DataGridAllowDelete = value; }
		}

		/// <summary>
		/// 获取或设置是否允许表体行修改
		/// </summary>
		public bool DataGridAllowUpdate
		{
			get { return m_DataGridAllowUpdate; }
			set { m_DataGridAllowUpdate = value; }
		}

		/// <summary>
		/// 获取或设置表体网格新增时是否进行版本控制
		/// </summary>
		public bool DGAdd_VersionDone
		{
			get { return m_DGAdd_VersionDone; }
			set { m_DGAdd_VersionDone = value; }
		}

		/// <summary>
		/// 获取或设置表体网格删除时是否进行版本控制
		/// </summary>
		public bool DGDelete_VersionDone
		{
			get { return m_DGDelete_VersionDone; }
			set { m_DGDelete_VersionDone = value; }
		}

		/// <summary>
		/// 获取或设置表体网格修改时是否进行版本控制
		/// </summary>
		public bool DGUpdate_VersionDone
		{
			get { return m_DGUpdate_VersionDone; }
			set { m_DGUpdate_VersionDone = value; }
		}

		/// <summary>
		/// 获取或设置表体网格新增时是已审核记录时是否允许新增
		/// </summary>
		public bool DGAdd_Approved
		{
			get { return m_DGAdd_Approved; }
			set { m_DGAdd_Approved = value; }
		}

		/// <summary>
		/// 获取或设置表体网格删除时是已审核记录时是否允许删除
		/// </summary>
		public bool DGDelete_Approved
		{
			get { return m_DGDelete_Approved; }
			set { m_DGDelete_Approved = value; }
		}

		/// <summary>
		/// 获取或设置表体网格修改时是已审核记录时是否允许修改
		/// </summary>
		public bool DGUpdate_Approved
		{
			get { return m_DGUpdate_Approved; }
			set { m_DGUpdate_Approved = value; }
		}

		/// <summary>
		/// 获取或设置表体网格新增时是已完成记录时是否允许新增
		/// </summary>
		public bool DGAdd_Completed
		{
			get { return m_DGAdd_Completed; }
			set { m_DGAdd_Completed = value; }
		}

		/// <summary>
		/// 获取或设置表体网格删除时是已完成记录时是否允许删除
		/// </summary>
		public bool DGDelete_Completed
		{
			get { return m_DGDelete_Completed; }
			set { m_DGDelete_Completed = value; }
		}

		/// <summary>
		/// 获取或设置表体网格修改时是已完成记录时是否允许修改
		/// </summary>
		public bool DGUpdate_Completed
		{
			get { return m_DGUpdate_Completed; }
			set { m_DGUpdate_Completed = value; }
		}

		/// <summary>
		/// 获取或设置表体网格新增时是已结清记录时是否允许新增
		/// </summary>
		public bool DGAdd_Canceled
		{
			get { return m_DGAdd_Canceled; }
			set { m_DGAdd_Canceled = value; }
		}

		/// <summary>
		/// 获取或设置表体网格删除时是已结清记录时是否允许删除
		/// </summary>
		public bool DGDelete_Canceled
		{
			get { return m_DGDelete_Canceled; }
			set { m_DGDelete_Canceled = value; }
		}

		/// <summary>
		/// 获取或设置表体网格修改时是已结清记录时是否允许修改
		/// </summary>
		public bool DGUpdate_Canceled
		{
			get { return m_DGUpdate_Canceled; }
			set { m_DGUpdate_Canceled = value; }
		}

		public string DGInputValidateField
		{
			get { return m_DGInputValidateField; }
			set { m_DGInputValidateField = value; }
		}

		/// <summary>
		/// 获取或设置编辑时的取值方式
		/// </summary>
		public int MISPType_Insert
		{
			get { return m_MISPType_Insert; }
			set { m_MISPType_Insert = value; }
		}

		/// <summary>
		/// 获取或设置编辑时的修改方式
		/// </summary>
		public int MISPType_Update
		{
			get { return m_MISPType_Update; }
			set { m_MISPType_Update = value; }
		}

		/// <summary>
		/// 获取或设置编辑时的删除方式
		/// </summary>
		public int MISPType_Delete
		{
			get { return m_MISPType_Delete; }
			set { m_MISPType_Delete = value; }
		}

		/// <summary>
		/// 获取或设置单据型业务对应的单据特性ID
		/// </summary>
		public int BDBillClassID
		{
			get { return m_BDBillClassID; }
			set { m_BDBillClassID = value; }
		}

		/// <summary>
		/// 获取或设置当收到服务端的缓存状态码时是否需要进行缓存类型有效查询
		/// </summary>
		public bool TryCache
		{
			get { return m_TryCache; }
			set { m_TryCache = value; }
		}

		/// <summary>
		/// 获取或设置查询页签页模式下是否显示关闭按钮
		/// </summary>
		public int HideQueryTabCloseButton
		{
			get { return m_HideQueryTabCloseButton; }
			set { m_HideQueryTabCloseButton = value; }
		}

		/// <summary>
		/// 获取或设置查询是否需要数据库端分页
		/// </summary>
		public int QueryNeedPaging
		{
			get { return m_QueryNeedPaging; }
			set { m_QueryNeedPaging = value; }
		}

		/// <summary>
		/// 获取或设置滚动分页时的排序主键列
		/// </summary>
		public string ScrollPagingModeKeyFields
		{
			get { return m_ScrollPagingModeKeyFields; }
			set { m_ScrollPagingModeKeyFields = value; }
		}

		/// <summary>
		/// 获取或设置编辑页签页模式下是否显示关闭按钮
		/// </summary>
		public int HideEditCloseButton
		{
			get { return m_HideEditCloseButton; }
			set { m_HideEditCloseButton = value; }
		}

		/// <summary>
		/// 【查询页】获取方式，用于存储过程中判断使用
		/// </summary>
		public int QuerySPType
		{
			get { return m_QuerySPType; }
			set { m_QuerySPType = value; }
		}

		/// <summary>
		/// 【编辑页】类型，用于存储过程中判断使用
		/// </summary>
		public int MTSelectType
		{
			get { return m_MTSelectType; }
			set { m_MTSelectType = value; }
		}

		/// <summary>
		/// 【编辑页】获取方式，用于存储过程中判断使用
		/// </summary>
		public int MTSPType
		{
			get { return m_MTSPType; }
			set { m_MTSPType = value; }
		}

		/// <summary>
		/// 【查询页】类型，用于存储过程中判断使用
		/// </summary>
		public int QuerySelectType
		{
			get { return m_QuerySelectType; }
			set { m_QuerySelectType = value; }
		}

		/// <summary>
		/// 表体网格汇总行的对齐方式
		/// </summary>
		public int DGSumLineStyle
		{
			get { return m_DGSumLineStyle; }
			set { m_DGSumLineStyle = value; }
		}

		/// <summary>
		/// 选择条件页中是否隐藏条件网格
		/// </summary>
		public bool CriteriaPageHideGrid
		{
			get { return m_bCriteriaPageHideGrid; }
		}

		/// <summary>
		/// 选择条件页中是否隐藏排序条
		/// </summary>
		public bool CriteriaPageHideSort
		{
			get { return m_bCriteriaPageHideSort; }
		}

		/// <summary>
		/// 选择条件页中是否隐藏结果
		/// </summary>
		public bool CriteriaPageHideResult
		{
			get { return m_bCriteriaPageHideResult; }
		}

		/// <summary>
		/// 是否打印主动控制打印次数
		/// </summary>
		public bool PrintControl
		{
			get { return m_bPrintControl; }
		}

		/// <summary>
		/// 是否包括红冲单据
		/// </summary>
		public bool HasRedBill
		{
			get { return m_bHasRedBill; }
		}

		/// <summary>
		/// 是否是子业务对象，如果是子业务对象，取子业务对象的配置
		/// </summary>
		public bool IsChildBizObj
		{
			get { return m_bIsChildBizObj; }
		}

		/// <summary>
		/// 查询列表是否需要显示状态列（适合于所有子业务对象行状态都一致的情况）
		/// </summary>
		public bool PageNeedShowStatus
		{
			get { return m_bPageNeedShowStatus; }
		}

		/// <summary>
		/// 获取子业务对象时，取配置时是否要全选字段
		/// </summary>
		public bool IsSelectAllFields
		{
			get { return m_bIsSelectAllFields; }
		}

		/// <summary>
		/// 列表控件是否禁用快捷筛选
		/// </summary>
		public int DGForbidQuickFilter
		{
			get { return m_iDGForbidQuickFilter; }
		}

		/// <summary>
		/// 表格序号列对应的列名
		/// </summary>
		public string DGRowSeqColumnName
		{
			get { return m_DGRowSeqColumnName; }
		}

		/// <summary>
		/// 业务系统对应的主记录表名（存储过程）
		/// </summary>
		public string DPCustomTableName
		{
			get { return m_DPCustomTableName; }
		}

		/// <summary>
		/// 新增保存时的按钮名称
		/// </summary>
		public string DPSaveAddButtonName
		{
			get { return m_DPSaveAddButtonName; }
		}

		/// <summary>
		/// 修改保存时的按钮名称
		/// </summary>
		public string DPSaveEditButtonName
		{
			get { return m_DPSaveEditButtonName; }
		}

		/// <summary>
		/// 获取单据审核是否启用
		/// </summary>
		public bool BillApproveInUse
		{
			get { return m_BillApproveInUse; }
		}

		/// <summary>
		/// 获取单据审核的总步骤数
		/// </summary>
		public int BillApproveStepCount
		{
			get { return m_BillApproveStepCount; }
		}

		/// <summary>
		/// 获取单据审核的用户配置
		/// </summary>
		public List<int> ListUserApproveStepSettiing
		{
			// Null unless BDBillClassID was positive when BizObjQuery ran. The returned list is
			// the instance fetched there.
			get { return m_ListUserApproveStepSetting; }
		}

		/// <summary>
		/// 获取计算过滤条件用的实际单据表名（在配置表中无此项）
		/// </summary>
		public string HeaderTableName
		{
			get { return m_HeaderTableName; }
		}

		#endregion


		#region 理论上来说不需要公开的属性

		/// <summary>
		/// 明细配置数据源
		/// </summary>
		public DataTable ConfigBizObjData
		{
			// The table GetConfigTable returned for _BizObj. When it had rows it is also the
			// cached instance, so edits through this property change the cache.
			get { return configBizObjData; }
		}

		#endregion


		#region BizObjQuery及相关函数

		/// <summary>
		/// 读取业务系统的主配置
		/// </summary>
		void BizObjQuery()
		{
			//BizObjQuery，查询主记录
			configBizObjData = GetConfigTable("_BizObj");
			// Settings are read only when exactly one row comes back. With zero or several rows,
			// every field keeps its default: empty strings, 0 and false.
			if (configBizObjData.Rows.Count == 1)
			{
				//业务系统名称
				m_BizObjTitle = configBizObjData.Rows[0]["BizObjTitle"].ToString().TrimEnd();
				// DBNull and all-blank query-page titles both fall back to BizObjTitle, so
				// BizObjTitle4QueryPage is never emptier than BizObjTitle.
				if (configBizObjData.Rows[0]["BizObjTitle4QueryPage"] != DBNull.Value)
				{
					//加【功能】的业务系统名称
					m_BizObjTitle4QueryPage = Convert.ToString(configBizObjData.Rows[0]["BizObjTitle4QueryPage"]).TrimEnd();
					if (m_BizObjTitle4QueryPage == "")
					{
						m_BizObjTitle4QueryPage = m_BizObjTitle;
					}
				}
				else
				{
					m_BizObjTitle4QueryPage = m_BizObjTitle;
				}
				// 是否包含子业务对象
				HasChildBizObj = Convert.ToBoolean(configBizObjData.Rows[0]["HasChildBizObj"]);
				// Preloads _BizObjRelation into the cache. The returned table is not kept here;
				// later readers get it again from GetConfigTable.
				if (HasChildBizObj)
				{
					GetConfigTable("_BizObjRelation");
				}
				//主键
				m_PKey = configBizObjData.Rows[0]["PKey"].ToString();
				//RecordLogKeyFieldName唯一标识出1行记录（加上版本号等）
				m_RecordLogKeyFieldName = configBizObjData.Rows[0]["RecordLogKeyFieldName"].ToString();

				// Nullable integer columns are checked for DBNull and otherwise leave the property
				// at 0. The boolean columns read below without a check must hold values, since
				// Convert.ToBoolean throws InvalidCastException on DBNull.
				if (configBizObjData.Rows[0]["QueryTabPageType"] != DBNull.Value)
				{
					//查询tabPage页显示类型
					QueryTabPageType = Convert.ToInt32(configBizObjData.Rows[0]["QueryTabPageType"]);
				}
				if (configBizObjData.Rows[0]["EditPageType"] != DBNull.Value)
				{
					//编辑tabPage页显示类型
					EditPageType = Convert.ToInt32(configBizObjData.Rows[0]["EditPageType"]);
				}
				//隐藏预览按钮
				HidePreviewButton = Convert.ToBoolean(configBizObjData.Rows[0]["HidePreviewButton"]);
				//隐藏查询按钮
				HideQueryButton = Convert.ToBoolean(configBizObjData.Rows[0]["HideQueryButton"]);
				//隐藏新增按钮
				HideAddButton = Convert.ToBoolean(configBizObjData.Rows[0]["HideAddButton"]);
				// 隐藏选择条件区
				HideCriteriaPage = Convert.ToBoolean(configBizObjData.Rows[0]["HideCriteriaPage"]);
				//隐藏查看图标列
				HideViewImageColumn = Convert.ToBoolean(configBizObjData.Rows[0]["HideViewImageColumn"]);
				//隐藏编辑图标列
				HideEditImageColumn = Convert.ToBoolean(configBizObjData.Rows[0]["HideEditImageColumn"]);
				//自动查询
				AutoQuery = Convert.ToBoolean(configBizObjData.Rows[0]["AutoQuery"]);
				// QueryFromLastPage and IsSelectAllFields are converted directly, so they share
				// the rule that these columns may not be DBNull.
				QueryFromLastPage = Convert.ToBoolean(configBizObjData.Rows[0]["QueryFromLastPage"]);
				m_bIsSelectAllFields = Convert.ToBoolean(configBizObjData.Rows[0]["IsSelectAllFields"]);

				DataGridAllowEmpty = Convert.ToBoolean(configBizObjData.Rows[0]["DataGridAllowEmpty"]);
				DataGridAllowAdd = Convert.ToBoolean(configBizObjData.Rows[0]["DataGridAllowAdd"]);
				DataGridAllowDelete = Convert.ToBoolean(configBizObjData.Rows[0]["DataGridAllowDelete"]);
				DataGridAllowUpdate = Convert.ToBoolean(configBizObjData.Rows[0]["DataGridAllowUpdate"]);
				DGAdd_VersionDone = Convert.ToBoolean(configBizObjData.Rows[0]["DGAdd_VersionDone"]);
				DGDelete_VersionDone = Convert.ToBoolean(configBizObjData.Rows[0]["DGDelete_VersionDone"]);
				DGUpdate_VersionDone = Convert.ToBoolean(configBizObjData.Rows[0]["DGUpdate_VersionDone"]);
				DGAdd_Approved = Convert.ToBoolean(configBizObjData.Rows[0]["DGAdd_Approved"]);
				DGDelete_Approved = Convert.ToBoolean(configBizObjData.Rows[0]["DGDelete_Approved"]);
				DGUpdate_Approved = Convert.ToBoolean(configBizObjData.Rows[0]["DGUpdate_Approved"]);
				DGAdd_Completed = Convert.ToBoolean(configBizObjData.Rows[0]["DGAdd_Completed"]);
				DGDelete_Completed = Convert.ToBoolean(configBizObjData.Rows[0]["DGDelete_Completed"]);
				DGUpdate_Completed = Convert.ToBoolean(configBizObjData.Rows[0]["DGUpdate_Completed"]);
				DGAdd_Canceled = Convert.ToBoolean(configBizObjData.Rows[0]["DGAdd_Canceled"]);
				DGDelete_Canceled = Convert.ToBoolean(configBizObjData.Rows[0]["DGDelete_Canceled"]);
				DGUpdate_Canceled = Convert.ToBoolean(configBizObjData.Rows[0]["DGUpdate_Canceled"]);
				// ToString turns DBNull into an empty string, so a missing validate field reads as
				// "" and never throws.
				DGInputValidateField = configBizObjData.Rows[0]["DGInputValidateField"].ToString().TrimEnd();
				//是否尝试用本地计算机的缓存备份
				TryCache = Convert.ToBoolean(configBizObjData.Rows[0]["TryCache"]);

				if (configBizObjData.Rows[0]["MISPType_Insert"] != DBNull.Value)
				{
					MISPType_Insert = Convert.ToInt32(configBizObjData.Rows[0]["MISPType_Insert"]);
				}
				if (configBizObjData.Rows[0]["MISPType_Update"] != DBNull.Value)
				{
					MISPType_Update = Convert.ToInt32(configBizObjData.Rows[0]["MISPType_Update"]);
				}
				if (configBizObjData.Rows[0]["MISPType_Delete"] != DBNull.Value)
				{
					MISPType_Delete = Convert.ToInt32(configBizObjData.Rows[0]["MISPType_Delete"]);
				}
				if (configBizObjData.Rows[0]["BDBillClassID"] != DBNull.Value)
				{
					//单据特性ID号
					BDBillClassID = Convert.ToInt32(configBizObjData.Rows[0]["BDBillClassID"]);
				}
				// HideQueryTabCloseButton, QueryNeedPaging, HideEditCloseButton and DGSumLineStyle
				// are converted without a DBNull check. These columns need values.
				HideQueryTabCloseButton = Convert.ToInt32(configBizObjData.Rows[0]["HideQueryTabCloseButton"]);
				//本查询结果需要服务端进行分页查询
				QueryNeedPaging = Convert.ToInt32(configBizObjData.Rows[0]["QueryNeedPaging"]);
				//查询数据库端分页使用的的排序主键列
				ScrollPagingModeKeyFields = configBizObjData.Rows[0]["ScrollPagingModeKeyFields"].ToString();
				HideEditCloseButton = Convert.ToInt32(configBizObjData.Rows[0]["HideEditCloseButton"]);

				// A DBNull here keeps 0. That 0 matters in RefreshSelectType: if both edit-page
				// values are 0, the edit page borrows the query-page pair.
				if (configBizObjData.Rows[0]["QuerySelectType"] != DBNull.Value)
				{
					QuerySelectType = Convert.ToInt32(configBizObjData.Rows[0]["QuerySelectType"]);
				}
				if (configBizObjData.Rows[0]["QuerySPType"] != DBNull.Value)
				{
					QuerySPType = Convert.ToInt32(configBizObjData.Rows[0]["QuerySPType"]);
				}
				if (configBizObjData.Rows[0]["MTSelectType"] != DBNull.Value)
				{
					MTSelectType = Convert.ToInt32(configBizObjData.Rows[0]["MTSelectType"]);
				}
				if (configBizObjData.Rows[0]["MTSPType"] != DBNull.Value)
				{
					MTSPType = Convert.ToInt32(configBizObjData.Rows[0]["MTSPType"]);
				}
				//汇总行类型
				DGSumLineStyle = Convert.ToInt32(configBizObjData.Rows[0]["DGSumLineStyle"]);
				m_bCriteriaPageHideGrid = Convert.ToBoolean(configBizObjData.Rows[0]["CriteriaPageHideGrid"]);
				m_bCriteriaPageHideSort = Convert.ToBoolean(configBizObjData.Rows[0]["CriteriaPageHideSort"]);
				m_bCriteriaPageHideResult = Convert.ToBoolean(configBizObjData.Rows[0]["CriteriaPageHideResult"]);

				// These four flags are optional: DBNull leaves them false.
				if (configBizObjData.Rows[0]["PrintControl"] != DBNull.Value)
				{
					m_bPrintControl = Convert.ToBoolean(configBizObjData.Rows[0]["PrintControl"]);
				}
				if (configBizObjData.Rows[0]["HasRedBill"] != DBNull.Value)
				{
					m_bHasRedBill = Convert.ToBoolean(configBizObjData.Rows[0]["HasRedBill"]);
				}
				if (configBizObjData.Rows[0]["IsChildBizObj"] != DBNull.Value)
				{
					m_bIsChildBizObj = Convert.ToBoolean(configBizObjData.Rows[0]["IsChildBizObj"]);
				}
				if (configBizObjData.Rows[0]["PageNeedShowStatus"] != DBNull.Value)
				{
					m_bPageNeedShowStatus = Convert.ToBoolean(configBizObjData.Rows[0]["PageNeedShowStatus"]);
				}
				// Columns.Contains guards columns that a configuration source may lack. Columns
				// read directly elsewhere in this method throw ArgumentException from the DataRow
				// indexer if they are absent.
				if (configBizObjData.Columns.Contains("DGForbidQuickFilter"))
				{
					if (configBizObjData.Rows[0]["DGForbidQuickFilter"] != DBNull.Value)
					{
						m_iDGForbidQuickFilter = Convert.ToInt32(configBizObjData.Rows[0]["DGForbidQuickFilter"]);
					}
				}
				// Once the column exists it is converted without a DBNull check.
				if (configBizObjData.Columns.Contains("QueryOption"))
				{
					m_iQueryOption = Convert.ToInt32(configBizObjData.Rows[0]["QueryOption"]);
				}
				// ToString gives an empty name for DBNull.
				m_DGRowSeqColumnName = configBizObjData.Rows[0]["DGRowSeqColumnName"].ToString();

				// The two button names are read only together with DPCustomTableName. A source
				// without that column leaves all three empty, and GetSaveTableName then falls back
				// to the default action names.
				if (configBizObjData.Columns.Contains("DPCustomTableName"))
				{
					//编辑页使用的主记录表名
					m_DPCustomTableName = configBizObjData.Rows[0]["DPCustomTableName"].ToString();
					m_DPSaveAddButtonName = configBizObjData.Rows[0]["DPSaveAddButtonName"].ToString();
					m_DPSaveEditButtonName = configBizObjData.Rows[0]["DPSaveEditButtonName"].ToString();
				}

				// 如果单据特性有值，取得单据审批配置信息
				if (BDBillClassID > 0)
				{
					//获取单据的批准配置
					DataView dvBillApproveSet = (DataView)BizObjHelper.GetBillMultiApproveConfig(BDBillClassID);
					// Only the first approval row is used. A DBNull flag or step count becomes
					// false or 0, and a DBNull header table name becomes "". The view is disposed
					// in finally even if a conversion throws.
					try
					{
						if (dvBillApproveSet != null && dvBillApproveSet.Count > 0)
						{
							m_BillApproveInUse = Convert.ToBoolean(dvBillApproveSet[0]["BillApproveInUse"] == DBNull.Value ? 0 : dvBillApproveSet[0]["BillApproveInUse"]);
							m_BillApproveStepCount = Convert.ToInt32(dvBillApproveSet[0]["BillApproveStepCount"] == DBNull.Value ? 0 : dvBillApproveSet[0]["BillApproveStepCount"]);
							// 计算过滤条件用的实际单据表名
							m_HeaderTableName = dvBillApproveSet[0]["BillHeaderTable"].ToString();
						}
					}
					finally
					{
						if (dvBillApproveSet != null)
						{
							dvBillApproveSet.Dispose();
						}
					}

					// Fetched after the approval view is released. The list is kept as returned
					// and handed out by ListUserApproveStepSettiing.
					m_ListUserApproveStepSetting = BizObjHelper.GetBillMultiApproveConfigUser(BDBillClassID);

					// 取得编号管理的配置信息
					DataView dvBillCoding = (DataView)BizObjHelper.GetBillClassInfo(BDBillClassID);
					// Only the first coding row counts. With no rows, BillCodingName stays empty.
					try
					{
						if (dvBillCoding != null && dvBillCoding.Count > 0)
						{
							// 取得编号生成的引用字段
							m_BillCodingName = dvBillCoding[0]["BillCodingName"].ToString().TrimEnd();
						}
					}
					finally
					{
						if (dvBillCoding != null)
						{
							dvBillCoding.Dispose();
						}
					}
				}
			}
		}

		/// <summary>
		/// 根据编辑或查询取得配置数据特性类型及获取方式
		/// </summary>
		/// <param name="bForMT">是否为编辑页</param>
		void RefreshSelectType(bool bForMT)
		{
			// Example: MTSelectType 0, MTSPType 0, QuerySelectType 0 and QuerySPType 5 give the
			// edit page select type 0 and SP type 5, so m_QueryBySP becomes true. If only one edit
			// value is non-zero, both edit values are used as they are, zero included.
			if (bForMT)
			{
				m_SelectType = MTSelectType;
				m_SPType = MTSPType;
				// 编辑页未配置时使用查询页的配置
				if (m_SelectType == 0 && m_SPType == 0)
				{
					m_SelectType = QuerySelectType;
					m_SPType = QuerySPType;
				}
			}
			else
			{
				m_SelectType = QuerySelectType;
				m_SPType = QuerySPType;
			}
			// Stored-procedure listing needs no select type and a positive SP type. A negative SP
			// type therefore counts as not by SP.
			m_QueryBySP = (m_SelectType == 0 && m_SPType > 0);
		}

		#endregion


		#region 配置数据

		/// <summary>
		/// 获取配置表
		/// </summary>
		/// <param name="tableName">配置表名</param>
		/// <returns>配置表</returns>
		public DataTable GetConfigTable(string tableName)
		{
			// With no menu id, the name is used as given and none of the per-menu table variants
			// is chosen.
			return GetConfigTable(tableName, null);
		}

		/// <summary>
		/// 获取配置表，已缓存的直接返回缓存
		/// </summary>
		/// <param name="tableName">配置表名</param>
		/// <param name="iMenuID">菜单ID，有值时取按菜单配置的表</param>
		/// <returns>配置表</returns>
		public DataTable GetConfigTable(string tableName, int? iMenuID)
		{
			DataTable dtConfig = null;
			// The cached _BizResult is dropped whenever the list-page data version differs from
			// the version it was loaded under, so the lookup below reloads it. The versions then
			// match until m_iListPageDataVersion changes again.
			if (tableName == "_BizResult")
			{
				// Reading SelectType refreshes m_SelectType, m_SPType and m_QueryBySP from the
				// query-page settings as a side effect.
				int iSelectType = SelectType;
				if (m_iQueryResultDataVersion != m_iListPageDataVersion)
				{
					if (dsConfigData.Tables.Contains(tableName))
					{
						dsConfigData.Tables.Remove(tableName);
					}
					m_iQueryResultDataVersion = m_iListPageDataVersion;
				}
			}
			// With a menu id, three names are swapped for their per-menu variants. The new names
			// also become the cache keys, so plain and per-menu copies are cached apart. Other
			// names pass through unchanged but are still requested with the menu id.
			if (iMenuID.HasValue)
			{
				switch (tableName)
				{
					case "_BizMaintenance":
						tableName = "_BizMaintenanceWithMenu";
						break;
					case "_BizMTButton":
						tableName = "_BizMTButtonWithMenu";
						break;
					case "_BizQueryHeaderButton":
						tableName = "_BizQueryHeaderButtonWithMenu";
						break;
				}
			}
			if (!dsConfigData.Tables.Contains(tableName))
			{
				// On a cache miss the table is requested by business object id, table name and
				// optional menu id.
				dtConfig = ZalveZa.ConfigData.RequestBizObjData.Request(BizObjID, tableName, iMenuID);
				if (dtConfig != null)
				{
					// Working columns are added before the table enters the cache. Cached copies
					// therefore already carry them, and each loaded table is extended exactly
					// once.
					switch (tableName)
					{
						case "_BizCriteria":
							AddCriteriaColumns(dtConfig);
							break;
						case "_BizResult":
							AddResultColumns(dtConfig);
							break;
						case "_BizReport":
							AddReportColumns(dtConfig);
							break;
						case "_ReportField":
							AddReportFieldColumns(dtConfig);
							break;
						case "_ReportField4MT":
							AddReportField4MTColumns(dtConfig);
							break;
						case "_BizMaintenance":
						case "_BizMaintenanceWithMenu":
							AddMaintenanceColumns(dtConfig);
							break;
					}
					// Tables with no rows are returned but not cached, so every later call
					// requests them again. A null result is returned as null.
					if (dtConfig.Rows.Count > 0)
					{
						dsConfigData.Tables.Add(dtConfig);
					}
				}
			}
			else
			{
				// A cache hit returns the same instance every time. Values written into it, such
				// as criterion inputs or the level rows added by ReplaceNCodeGroupFields, persist
				// across calls.
				dtConfig = dsConfigData.Tables[tableName];
			}
			return dtConfig;
		}

		/// <summary>
		/// 清除缓存的【查询结果】配置
		/// </summary>
		public void ResetResultConfigData()
		{
			// Makes the next GetConfigTable("_BizResult") reload. This also discards any level
			// columns ReplaceNCodeGroupFields inserted into the cached copy.
			if (dsConfigData.Tables.Contains("_BizResult"))
			{
				dsConfigData.Tables.Remove("_BizResult");
			}
		}

		/// <summary>
		/// 为【查询条件】配置表添加取值列
		/// </summary>
		private void AddCriteriaColumns(DataTable dtConfig)
		{
			// These columns hold per-criterion user input and aggregate choices.
			// MakeConfigCriteriaByTable and MakeListPageBySPParmTable read Value and ValueTo, and
			// BuildAggregateParms filters on AggregateComputeType and AggregateGroupSeq. If the
			// loaded table already has one of these names, Columns.Add throws
			// DuplicateNameException.
			dtConfig.Columns.Add(new DataColumn("Value", typeof(string)));
			dtConfig.Columns.Add(new DataColumn("ValueTo", typeof(string)));
			dtConfig.Columns.Add(new DataColumn("Values", typeof(string[])));
			dtConfig.Columns.Add(new DataColumn("AggregateComputeType", typeof(string)));
			dtConfig.Columns.Add(new DataColumn("AggregateGroupSeq", typeof(int)));
			dtConfig.Columns.Add(new DataColumn("ListText", typeof(string)));
			dtConfig.Columns.Add(new DataColumn("ListTextTo", typeof(string)));
			dtConfig.Columns.Add(new DataColumn("ListNCode", typeof(string)));
			dtConfig.Columns.Add(new DataColumn("ListNCodeTo", typeof(string)));
		}

		/// <summary>
		/// Result and report configuration tables are cached as loaded; these hooks add nothing.
		/// </summary>
		private void AddResultColumns(DataTable dtConfig)
		{
		}

		private void AddReportColumns(DataTable dtConfig)
		{
		}

		/// <summary>
		/// Both report-field tables get the same two input columns, Value and ListText.
		/// </summary>
		private void AddReportFieldColumns(DataTable dtConfig)
		{
			dtConfig.Columns.Add(new DataColumn("Value", typeof(string)));
			dtConfig.Columns.Add(new DataColumn("ListText", typeof(string)));
		}

		private void AddReportField4MTColumns(DataTable dtConfig)
		{
			dtConfig.Columns.Add(new DataColumn("Value", typeof(string)));
			dtConfig.Columns.Add(new DataColumn("ListText", typeof(string)));
		}

		/// <summary>
		/// Applied to both the plain and the per-menu maintenance table, since the switch above
		/// maps both names here.
		/// </summary>
		private void AddMaintenanceColumns(DataTable dtConfig)
		{
			dtConfig.Columns.Add(new DataColumn("Value", typeof(string)));
			dtConfig.Columns.Add(new DataColumn("ValueTo", typeof(string)));
			dtConfig.Columns.Add(new DataColumn("ListText", typeof(string)));
		}

		/// <summary>
		/// 获取字段控制数据（已缓存的直接返回）
		/// </summary>
		public DataTable GetFieldControlData(int iOperationNCodeClassID, bool bIsQueryPage)
		{
			DataTable dtResult = null;
			DataView dvData;
			// Example: BizObjID 12, operation class 3 and a query page give the key "12_3_1". An
			// edit page gives "12_3_0".
			string strKey = string.Format("{0}_{1}_{2}", BizObjID, iOperationNCodeClassID, Convert.ToInt32(bIsQueryPage));
			if (m_dicFieldControlData.ContainsKey(strKey))
			{
				dtResult = m_dicFieldControlData[strKey];
				return dtResult;
			}
			dvData = (DataView)BizObjHelper.GetFieldControlData(BizObjID, iOperationNCodeClassID, bIsQueryPage);
			if (dvData != null)
			{
				dtResult = dvData.Table;
				dtResult.TableName = strKey;
				// A DataTable can belong to only one DataSet. Detaching it from the helper's set
				// lets the cached table stand alone and be added elsewhere later.
				if (dtResult.DataSet != null)
				{
					dtResult.DataSet.Tables.Remove(dtResult);
				}
			}
			// Null results are cached as well, so a key that once returned nothing is not
			// requested again for the life of this object. Dictionary.Add cannot hit a duplicate
			// because of the ContainsKey check above.
			m_dicFieldControlData.Add(strKey, dtResult);
			return dtResult;
		}

		#endregion


		#region MakeListPageBySPParmTable

		/// <summary>
		/// 根据配置表中的参数及查询条件编制要通过存储过程查询时的DataTable数据
		/// </summary>
		/// <returns>存储过程的参数表</returns>
		public DataTable MakeListPageBySPParmTable()
		{
			string sDataType;
			string sCriteriaColumn;
			string sCriteriaColumnTo;
			DataRow drTemp;
			DataRow drIN;
			DataTable dtCriteria;
			int k;
			int iCriteriaCount;

			DataTable dtIN;
			// Builds a one-row parameter table named IN. Each criterion adds a column named after
			// its FieldName, typed by GetSystemType from DataType. Range criteria add a second
			// column with TO appended. Example: criterion BillDate with RangeInput yields columns
			// BillDate and BillDateTO, filled from Value and ValueTo.
			dtIN = new DataTable("IN");
			drIN = dtIN.NewRow();

			//查询列表中得[查询条件]配置信息
			dtCriteria = GetConfigTable("_BizCriteria");

			iCriteriaCount = dtCriteria.Rows.Count;
			// Unlike MakeConfigCriteriaByTable, every criterion row is included here regardless of
			// its Visible and Visibility flags.
			for (k = 0; k < iCriteriaCount; k++)
			{
				drTemp = dtCriteria.Rows[k];
				//取得字段名
				sCriteriaColumn = drTemp["FieldName"].ToString().TrimEnd();
				//取得该字段的数据类型
				sDataType = drTemp["DataType"].ToString().TrimEnd();
				// Two criteria with the same FieldName, or one named like another's TO column,
				// make Columns.Add throw DuplicateNameException.
				dtIN.Columns.Add(sCriteriaColumn, CYSAREX.Data.Contants.DbType.GetSystemType(sDataType));
				drIN[sCriteriaColumn] = drTemp["Value"];
				if (Convert.ToBoolean(drTemp["RangeInput"]))
				{
					//范围输入时增加截止值参数
					sCriteriaColumnTo = sCriteriaColumn + "TO";
					dtIN.Columns.Add(sCriteriaColumnTo, CYSAREX.Data.Contants.DbType.GetSystemType(sDataType));
					drIN[sCriteriaColumnTo] = drTemp["ValueTo"];
				}
			}
			// The single row is added only after all columns exist. AcceptChanges then leaves it
			// in the Unchanged state.
			dtIN.Rows.Add(drIN);
			dtIN.AcceptChanges();

			return dtIN;
		}

		#endregion


		#region ListPageBySP，以存储过程的方式获取数据

		/// <summary>
		/// 以存储过程的方式查询列表
		/// </summary>
		/// <returns>数据</returns>
		public DataView ListPageBySP(int iOperationNCodeClassID, DataTable dtIN,out DBActionExecOutParms e)
		{
			// Uses the query-page SP type as refreshed by the SPType getter.
			int SPType = this.SPType;
			return this.ListPageBySP(iOperationNCodeClassID, dtIN, SPType,out e);
		}


		public DataView ListPageBySP(int iOperationNCodeClassID, DataTable dtIN, int iSPType, out DBActionExecOutParms e)
		{
			string ErrorDescription = "";
			int ErrorDataBase = 0;
			int ErrorRowIndex = 0;
			CYSAREX.Data.Contants.enDataProxyError ErrorDataProxy = CYSAREX.Data.Contants.enDataProxyError.None;
			DataSet dsResult = null;
			DataView dvQuery;
			DataView dvSubParm = null;

			// dvSubParm and dsResult start as null and are filled by reference. The error values
			// start as "no error" and are overwritten by the call.
			dvQuery = ZalveZa.Data.WSSynCaller.Execute_ByUIBase(BizObjID, iOperationNCodeClassID, "", "", false, iSPType, dtIN, 0L, "",ref dvSubParm,ref dsResult, ref ErrorDataBase, ref ErrorDataProxy, ref ErrorDescription, ref ErrorRowIndex);

			// Errors, result set, returned view and sub-parameters are bundled into e. The
			// second-result view is null and the fatal flag false for this call. The same view is
			// also returned directly.
			e = new DBActionExecOutParms(ErrorDataBase, ErrorDataProxy, ErrorDescription, ErrorRowIndex, dsResult, dvQuery, dvSubParm, (DataView)null, (bool)false);
			return dvQuery;
		}

		#endregion

		#region 查询条件

		/// <summary>
		/// 【查询结果】
		/// </summary>
		public DataView QueryResult
		{
			// Dispose releases whatever is assigned here: the view, or its whole table when the
			// view is that table's DefaultView.
			get { return _QueryResult; }
			set { this._QueryResult = value; }
		}

		/// <summary>
		/// 生成查询条件（更改数据库查询参数）
		/// </summary>
		/// <param name="criteria"></param>
		public void MakeConfigCriteria(ref StringBuilder criteria)
		{
			// Uses the cached criteria table, whose Value columns hold the current inputs.
			DataTable dtCriteria = GetConfigTable("_BizCriteria");
			MakeConfigCriteriaByTable(ref criteria, dtCriteria);
		}

		/// <summary>
		/// 生成查询条件（更改数据库查询参数）
		/// </summary>
		/// <param name="criteria"></param>
		/// <param name="dtCriteria"></param>
		public void MakeConfigCriteriaByTable(ref StringBuilder criteria, DataTable dtCriteria)
		{
			#region 生成查询条件（更改数据库查询参数）

			DataRow drTemp;
			bool isVisible;
			bool isVisibility;
			string sValue1;
			string sValue2;
			string sKey;
			string sCriteriaColumn;
			string sCriteriaPrefix;
			bool bNeedQuote;
			bool bIsBoolean;
			bool IsDate;
			bool bMatchPattern;
			DateTime dtBillDate;
			DateTime dtWeekBegin;
			DateTime dtWeekEnd;
			DateTime dtValue1;
			DateTime dtValue2;
			int thisDataIndex;
			int dataCount;
			int iValue;

			// Each criterion row adds at most one condition through
			// BizObjHelper.AddServerCriteria, in row order.
			dataCount = dtCriteria.Rows.Count;
			for (thisDataIndex = 0; thisDataIndex < dataCount; thisDataIndex++)
			{
				drTemp = dtCriteria.Rows[thisDataIndex];
				//取得该项目中的第1个字段名
				sCriteriaColumn = drTemp["FieldName"].ToString().TrimEnd();
				isVisible = Convert.ToBoolean(drTemp["Visible"]);
				isVisibility = Convert.ToBoolean(drTemp["Visibility"]);
				// Rows hidden under both Visible and Visibility contribute nothing, even when they
				// carry a value.
				if (!isVisible && !isVisibility)
				{
					continue;
				}

				//取.方案项的值
				sValue1 = drTemp["Value"].ToString().TrimEnd();
				// ToQueryFieldName, when present, names the column the condition targets.
				// FieldName remains the key for special handling such as Z_TimeCriteria. A blank
				// target skips the row entirely.
				if (drTemp["ToQueryFieldName"] != DBNull.Value)
				{
					sKey = Convert.ToString(drTemp["ToQueryFieldName"]).TrimEnd();
				}
				else
				{
					//非数据库的字段名
					sKey = sCriteriaColumn;
				}
				if (sKey == "")
				{
					continue;
				}

				// Z_TimeCriteria turns a keyword into a half-open date range on sKey: start
				// inclusive, end exclusive. Today runs from today to tomorrow. Any keyword other
				// than the three handled adds nothing.
				if (sCriteriaColumn == "Z_TimeCriteria")
				{
					#region 时间段条件
					if (sValue1 == "Today")
					{
						BizObjHelper.AddServerCriteria(ref criteria, "", string.Format("{0}>='{1}' and {0}<'{2}'", sKey,
							DateTime.Today.ToString("yyyy-MM-dd"), DateTime.Today.AddDays(1).ToString("yyyy-MM-dd")), false, false);
					}
					else if (sValue1 == "CurrentWeek")
					{
						dtBillDate = DateTime.Today;
						// DayOfWeek formatted with "d" is its number, Sunday 0 through Saturday 6.
						// On a Wednesday (3) the range starts three days back on Sunday and ends
						// seven days later, exclusive, on the next Sunday.
						dtWeekBegin = dtBillDate.AddDays(-Convert.ToInt32(dtBillDate.DayOfWeek.ToString("d")));
						dtWeekEnd = dtWeekBegin.AddDays(7);
						BizObjHelper.AddServerCriteria(ref criteria, "", string.Format("{0}>='{1}' and {0}<'{2}'", sKey,
							dtWeekBegin.ToString("yyyy-MM-dd"), dtWeekEnd.ToString("yyyy-MM-dd")), false, false);
					}
					else if (sValue1 == "CurrentMonth")
					{
						// The day part is written as a literal 1, so the range runs from the first
						// of this month to the first of next month, exclusive. AddMonths carries
						// December over into the next year.
						BizObjHelper.AddServerCriteria(ref criteria, "", string.Format("{0}>='{1}' and {0}<'{2}'", sKey,
							DateTime.Today.ToString("yyyy-MM-") + "1", DateTime.Today.AddMonths(1).ToString("yyyy-MM-") + "1"), false, false);
					}
					#endregion
					continue;
				}

				// The DataType text decides whether values are quoted, whether the boolean branch
				// applies, and whether dates get normalized.
				WinFunction.GetDataTypeFlags(drTemp["DataType"].ToString().TrimEnd(), out bNeedQuote, out bIsBoolean, out IsDate);

				if (Convert.ToBoolean(drTemp["RangeInput"]))
				{
					#region 范围取值
					// A date start value is rewritten with full seconds so the condition text is
					// uniform. Other values pass through as typed.
					if (IsDate && !String.IsNullOrEmpty(sValue1))
					{
						dtValue1 = Convert.ToDateTime(sValue1);
						sValue1 = dtValue1.ToString("yyyy-MM-dd HH:mm:ss");
					}
					BizObjHelper.AddServerCriteria(ref criteria, sKey + ">=", sValue1, bNeedQuote, false);

					sValue2 = drTemp["ValueTo"].ToString().TrimEnd();
					// For non-dates the upper bound is inclusive (<=) and is passed on even when
					// empty.
					if (!IsDate)
					{
						BizObjHelper.AddServerCriteria(ref criteria, sKey + "<=", sValue2, bNeedQuote, false);
					}
					else if (sValue2 != "")
					{
						//截止日期包含当天
						dtValue2 = Convert.ToDateTime(sValue2);
						// Example: an end value on some day becomes midnight of the following day
						// with <, so every time on the end day itself matches. A time part on the
						// end value is kept and shifted by a day too.
						dtValue2 = dtValue2.AddDays(1);
						BizObjHelper.AddServerCriteria(ref criteria, sKey + "<", dtValue2.ToString("yyyy-MM-dd HH:mm"), bNeedQuote, false);
					}
					#endregion
				}
				else if (bIsBoolean)
				{
					// Example: "1" or "-1" gives "<> 0", "0" gives "= 0". Text that is not an
					// integer, such as "is null", is appended after the column name as written,
					// giving "sKey is null". Empty text adds nothing.
					iValue = 0;
					if (int.TryParse(sValue1, out iValue))
					{
						if (iValue != 0)
						{
							BizObjHelper.AddServerCriteria(ref criteria, "", sKey + " <> 0 ", false, false);
						}
						else
						{
							BizObjHelper.AddServerCriteria(ref criteria, "", sKey + " = 0 ", false, false);
						}
					}
					else if (sValue1 != "")
					{
						BizObjHelper.AddServerCriteria(ref criteria, "", sKey + " " + sValue1, false, false);
					}
				}
				else
				{
					// With MatchPattern, the prefix is the bare column and the pattern flag goes
					// to AddServerCriteria. Otherwise the condition is an equality with "=" in the
					// prefix.
					bMatchPattern = Convert.ToBoolean(drTemp["MatchPattern"]);
					sCriteriaPrefix = "";
					if (bMatchPattern)
					{
						sCriteriaPrefix = sKey;
					}
					else
					{
						sCriteriaPrefix = sKey + "=";
					}
					BizObjHelper.AddServerCriteria(ref criteria, sCriteriaPrefix, sValue1, bNeedQuote, bMatchPattern);
				}
			}
			#endregion
		}

		#endregion

		#region GetPage及相关函数

		/// <summary>
		/// 根据查询条件进行直接查询，获得分页后的查询数据
		/// </summary>
		/// <returns>由TopRowCount和RecordCountPerPage的参数来分页生成内存数据</returns>
		public DataView GetPage(int iOperationNCodeClassID, bool bOperationNotCheck, bool bTryCache,
			int TopRowCount, int RecordCountPerPage, int ToPageIndex,
			bool FromFirstPage, bool FromLastPage,
			string ProgramName, string strSelectFields,
			string strGridCriteria, bool BuildConfigCriteria, string strFieldsCriteria,
			string[] OrderBy, out int TotalRecordCount, out string strPKey, out List<DataColumn> lstAggregateAddColumns,
			ref int ErrorDataBase, ref CYSAREX.Data.Contants.enDataProxyError ErrorDataProxy, ref string ErrorDescription)
		{
			// Resolves the select type from the query-page settings, which refreshes the shared
			// select-type fields, then forwards. BuildConfigCriteria arrives in the next overload
			// as BuildFieldsCriteria.
			int iSelectType = SelectType;
			return GetPage(iOperationNCodeClassID, bOperationNotCheck, bTryCache,
					iSelectType, TopRowCount,
					RecordCountPerPage, ToPageIndex, FromFirstPage,
					FromLastPage, ProgramName, strSelectFields,
					strGridCriteria, BuildConfigCriteria, strFieldsCriteria, OrderBy,
					out TotalRecordCount, out strPKey, out lstAggregateAddColumns,
					ref ErrorDataBase, ref ErrorDataProxy, ref ErrorDescription);

		}

		/// <summary>
		/// 根据查询条件进行直接查询，获得分页后的查询数据
		/// </summary>
		/// <returns>由TopRowCount和RecordCountPerPage的参数来分页生成内存数据</returns>
		public DataView GetPage(int iOperationNCodeClassID, bool bOperationNotCheck, bool bTryCache,
			int iSelectType, int TopRowCount, int RecordCountPerPage, int ToPageIndex,
			bool FromFirstPage, bool FromLastPage, string ProgramName, string strSelectFields,
			string strGridCriteria, bool BuildFieldsCriteria, string strFieldsCriteria,
			string[] OrderBy, out int TotalRecordCount,
			out string strPKey, out List<DataColumn> lstAggregateAddColumns,
			ref int ErrorDataBase, ref CYSAREX.Data.Contants.enDataProxyError ErrorDataProxy,ref string ErrorDescription)
		{
			// Uses this object's own id as the operation business object id.
			int iOperationBizObjID = BizObjID;
			return GetPage(iOperationBizObjID,iOperationNCodeClassID, bOperationNotCheck, bTryCache,
					iSelectType, TopRowCount,
					RecordCountPerPage, ToPageIndex, FromFirstPage,
					FromLastPage, ProgramName, strSelectFields,
					strGridCriteria, BuildFieldsCriteria, strFieldsCriteria, OrderBy,
					out TotalRecordCount, out strPKey, out lstAggregateAddColumns,
					ref ErrorDataBase, ref ErrorDataProxy, ref ErrorDescription);
		}

		/// <summary>
		/// 根据查询条件进行直接查询，有汇总配置时返回汇总数据
		/// </summary>
		/// <returns>查询数据</returns>
		public DataView GetPage(int iOperationBizObjID,int iOperationNCodeClassID, bool bOperationNotCheck, bool bTryCache,
			int iSelectType, int TopRowCount, int RecordCountPerPage, int ToPageIndex,
			bool FromFirstPage, bool FromLastPage, string ProgramName, string strSelectFields,
			string strGridCriteria, bool BuildFieldsCriteria, string strFieldsCriteria,
			string[] OrderBy, out int TotalRecordCount,
			out string strPKey, out List<DataColumn> lstAggregateAddColumns,
			ref int ErrorDataBase, ref CYSAREX.Data.Contants.enDataProxyError ErrorDataProxy, ref string ErrorDescription)
		{
			DataTable dtCriteria;
			DataView dvResult;
			string[] strGroupFields;
			byte[] bytGroupActions;
			string[] strAggregateFields;
			string[] strAggregateFieldsCaption;
			string[] strFormatStrings;
			string[] strAggregateTypes;
			int iNCodeLayerFrom;
			int iNCodeLayerTo;
			string strNCodeIDField;
			string strNCodeField;
			string strNCodeNameField;
			int iNCodeClassID;

			// The aggregate path never sets these, so it returns an empty key, a total of 0 and,
			// unless a pivot ran, a null column list.
			strPKey = "";
			TotalRecordCount = 0;	//总的记录数从0开始
			lstAggregateAddColumns = null;

			#region 准备选择条件 strFieldsCriteria

			// Example: field criteria "A=1" with grid criteria "B=2" give "A=1 AND (B=2)". With
			// BuildFieldsCriteria false the result is just "(B=2)".
			if (!BuildFieldsCriteria)
			{
				strFieldsCriteria = "";
			}
			if (!String.IsNullOrEmpty(strGridCriteria))
			{
				// The TrimEnd check keeps a leading AND out when the field criteria are blank or
				// whitespace.
				if (strFieldsCriteria.TrimEnd() != "")
				{
					strFieldsCriteria = strFieldsCriteria + " AND ";
				}
				strFieldsCriteria = strFieldsCriteria + "(" + strGridCriteria + ")";
			}

			#endregion

			dtCriteria = GetConfigTable("_BizCriteria");
			dvResult = null;
			// Reset on every call, so QueryAggregate always describes the latest GetPage.
			m_QueryAggregate = false;

			// BuildAggregateParms also rewrites the level columns in the cached _BizResult, on
			// every call, even when it returns false.
			if (BuildAggregateParms(out strGroupFields, out bytGroupActions, out strAggregateFields, out strAggregateFieldsCaption,
				out strFormatStrings, out strAggregateTypes, out iNCodeLayerFrom, out iNCodeLayerTo,
				out strNCodeIDField, out strNCodeField, out strNCodeNameField, out iNCodeClassID))
			{
				// The aggregate request uses only the criteria and aggregate settings. Top count,
				// paging, order, select fields and the operation arguments are not passed; the
				// DataSet and order are null and ProgramName is empty.
				dvResult = Aggregate(iSelectType, null, strFieldsCriteria, dtCriteria, null, "", strGroupFields, bytGroupActions,
					strAggregateFields, strAggregateFieldsCaption, strFormatStrings, strAggregateTypes, out lstAggregateAddColumns,
					iNCodeLayerFrom, iNCodeLayerTo, strNCodeIDField, strNCodeField, strNCodeNameField, iNCodeClassID,
					ref ErrorDataBase, ref ErrorDataProxy, ref ErrorDescription);
				m_QueryAggregate = true;
			}
			else
			{
				// Without aggregate settings, rows come back paged. The primary key name, total
				// count and error values are filled by this call.
				dvResult = ZalveZa.Data.WSSynCaller.GetPage(iOperationBizObjID, iOperationNCodeClassID, bOperationNotCheck, bTryCache,
					iSelectType, strSelectFields, (DataSet)null,
					strFieldsCriteria, dtCriteria, TopRowCount, OrderBy, RecordCountPerPage,
					ToPageIndex, FromFirstPage, FromLastPage, ProgramName,
					out strPKey, out TotalRecordCount,
					out ErrorDataBase, out ErrorDataProxy, out ErrorDescription);
			}

			return dvResult;
		}
		#endregion

		#region Aggregate及相关函数

		/// <summary>
		/// 按分级汇总层数替换【查询结果】配置中的分级分组列
		/// </summary>
		private void ReplaceNCodeGroupFields(int iLayerFrom, int iLayerTo,
			string strNCodeIDField, string strNCodeField, string strNCodeNameField, bool bRemainCurrentGrp)
		{
			DataView dvResult;
			DataTable dtTemp;
			DataRow[] drSelect;
			DataRow[] drFinds;
			int dyCount;
			int i;
			int ik;

			// Works on the cached _BizResult table in place. Changes persist until
			// ResetResultConfigData or a version-driven reload.
			dtTemp = GetConfigTable("_BizResult");
			// With no level range, any level columns added by an earlier call are hidden and
			// ungrouped. Nothing else changes.
			if (iLayerTo <= 0)
			{
				// 无分级汇总时隐藏以前添加的分级列
				if (m_lstAggregateNCodeFields != null)
				{
					foreach (string sField in m_lstAggregateNCodeFields)
					{
						drFinds = dtTemp.Select("FieldName='" + sField + "'");
						if (drFinds.Length == 0)
						{
							continue;
						}
						for (i = 0; i < drFinds.Length; i++)
						{
							drFinds[i]["IsGroupField"] = 0;
							drFinds[i]["Visible"] = 0;
						}
					}
				}
				return;
			}
			// A range given without a start, such as "3", begins at level 1.
			if (iLayerFrom <= 0)
			{
				iLayerFrom = 1;
			}

			dvResult = new DataView(dtTemp);
			try
			{
				// Only grouped rows for one of the three level fields qualify as the template.
				// Without one, the developer is prompted and no changes are made.
				dvResult.RowFilter = string.Format("GroupFieldSeq is not null and FieldName in ( '{0}', '{1}', '{2}' )", strNCodeIDField, strNCodeField, strNCodeNameField);
				if (dvResult.Count == 0)
				{
					WinFunction.DevErrorPrompt("查询结果配置中必须要存在列[" + strNCodeNameField + "]的配置。");
					return;
				}

				// The qualifying row with the lowest GroupFieldSeq becomes drBase. Its sequence is
				// where the new level columns are inserted.
				dvResult.Sort = "GroupFieldSeq";
				DataRow drBase = dvResult[0].Row;
				int iTempMax = 0;
				int iTempMin = 0;

				if (drBase["GroupFieldSeq"] != DBNull.Value)
				{
					iTempMax = Convert.ToInt32(drBase["GroupFieldSeq"]);
				}
				// Opens a gap by moving every grouped row at or after the base by iLayerTo + 2.
				// Example: base 3 and levels 1-2 move the base to 7, and the loop below fills 4
				// and 5.
				DataRow[] drResult = dtTemp.Select("GroupFieldSeq is not null and GroupFieldSeq>=" + iTempMax);
				dyCount = drResult.Length;
				for (i = 0; i < dyCount; i++)
				{
					drResult[i]["GroupFieldSeq"] = Convert.ToInt32(drResult[i]["GroupFieldSeq"]) + iLayerTo + 2;
				}

				bool isTemp = false;

				// The display anchor is the highest ShowSeq among groups placed before the base.
				// With none, it is the lowest ShowSeq among the level fields, and that row moves
				// as well (>= below).
				drResult = dtTemp.Select("ShowSeq is not null and GroupFieldSeq is not null and GroupFieldSeq<" + iTempMax, "ShowSeq desc");
				if (drResult.Length == 0)
				{
					drResult = dtTemp.Select(string.Format("ShowSeq is not null and FieldName in ( '{0}', '{1}', '{2}' )", strNCodeIDField, strNCodeField, strNCodeNameField), "ShowSeq");
					isTemp = true;
				}
				if (drResult[0]["ShowSeq"] != DBNull.Value)
				{
					iTempMin = Convert.ToInt32(drResult[0]["ShowSeq"]);
				}

				// Example: anchor 10 and levels 1-2 move every ShowSeq above 10 up by 4. The new
				// levels get 11 and 12.
				drResult = dtTemp.Select("ShowSeq is not null and ShowSeq>" + (isTemp ? "=" : "") + iTempMin);
				for (ik = 0; ik < drResult.Length; ik++)
				{
					drResult[ik]["ShowSeq"] = Convert.ToInt32(drResult[ik]["ShowSeq"]) + iLayerTo + 2;
				}

				if (m_lstAggregateNCodeFields == null)
				{
					m_lstAggregateNCodeFields = new List<string>();
				}

				// A copy of the previous level list. Names reused now are removed from it, so
				// whatever remains is stale and gets hidden below.
				List<string> dicTemp = new List<string>();

				foreach (string item in m_lstAggregateNCodeFields)
				{
					dicTemp.Add(item);
				}
				m_lstAggregateNCodeFields.Clear();

				// Example: name field ClsName with levels 2-3 produces ClsName2 and ClsName3. Both
				// are recorded in m_lstAggregateNCodeFields for the next call.
				for (ik = iLayerFrom - 1; ik < iLayerTo; ik++)
				{
					string sText = strNCodeNameField + (ik + 1).ToString();

					drSelect = dtTemp.Select("FieldName='" + sText + "'");
					m_lstAggregateNCodeFields.Add(sText);
					if (dicTemp.Contains(sText))
					{
						dicTemp.Remove(sText);
					}

					DataRow drTemp;

					if (drSelect.Length != 0)
					{
						drTemp = drSelect[0];
					}
					else
					{
						// Missing level rows are copies of the base row, renamed and captioned
						// with the level number and 级 in front of the base caption.
						dtTemp.ImportRow(drBase);

						drTemp = dtTemp.Rows[dtTemp.Rows.Count - 1];
						drTemp["FieldName"] = drTemp["RealFieldName"] = sText;
						drTemp["FieldCaption"] = (ik + 1).ToString() + "级" + drTemp["FieldCaption"].ToString().TrimEnd();

						string sTextField = drBase["AggregateTextField"].ToString().TrimEnd();
						string sDisplayField = drBase["AggregateTextDisplayInField"].ToString().TrimEnd();
						// A copied row points its text and display fields at itself, but only
						// where the base row had those fields set.
						if (sTextField != "")
						{
							drTemp["AggregateTextField"] = drTemp["FieldName"];
						}
						if (sDisplayField != "")
						{
							drTemp["AggregateTextDisplayInField"] = drTemp["FieldName"];
						}
					}

					drTemp["IsGroupField"] = 1;
					drTemp["Visible"] = 1;
					// Both counters are incremented before assignment, so levels take consecutive
					// positions directly after the anchors.
					iTempMax++;
					drTemp["GroupFieldSeq"] = iTempMax;
					iTempMin++;
					drTemp["ShowSeq"] = iTempMin;
				}

				// 不再使用的分级列隐藏
				foreach (string dk in dicTemp)
				{
					// Levels used last time but not this time are hidden and ungrouped, not
					// deleted, so a later call can reuse the same rows.
					drFinds = dtTemp.Select("FieldName='" + dk + "'");
					if (drFinds.Length == 0)
					{
						continue;
					}

					for (i = 0; i < drFinds.Length; i++)
					{
						drFinds[i]["IsGroupField"] = 0;
						drFinds[i]["Visible"] = 0;
					}
				}

				// The base column keeps grouping only when some level row set
				// AggregateNCodeRemainCurrentGrp. Otherwise only the generated levels group.
				drBase["IsGroupField"] = bRemainCurrentGrp;
			}
			finally
			{
				if (dvResult != null)
				{
					dvResult.Dispose();
				}
			}
		}


		/// <summary>
		/// 根据【查询条件】配置生成汇总参数
		/// </summary>
		/// <returns>是否存在汇总配置</returns>
		private bool BuildAggregateParms(out string[] strGroupFields, out byte[] bytGroupActions,
			out string[] strAggregateFields, out string[] strAggregateFieldsCaption, out string[] strFormatStrings,
			out string[] strAggregateTypes,
			out int iNCodeLayerFrom, out int iNCodeLayerTo, out string strNCodeIDField, out string strNCodeField,
			out string strNCodeNameField, out int iNCodeClassID)
		{
			bool isAdded;
			DataTable dtTemp;
			bool HasAggregateRow;
			DataView dv;
			int k;

			strGroupFields = null;
			bytGroupActions = null;
			strAggregateFields = null;
			strAggregateTypes = null;
			strFormatStrings = null;
			strAggregateFieldsCaption = null;
			iNCodeLayerFrom = 0;
			iNCodeLayerTo = 0;
			strNCodeIDField = "";
			strNCodeField = "";
			strNCodeNameField = "";
			iNCodeClassID = 0;

			// Recreated on every call. PivotRowToColumn reads them later in the same Aggregate
			// pass, so a pivot sees only the settings built here.
			_dicAggregateAddColumns = new Dictionary<string, List<string>>();
			_dicAggregateFieldsAndTexts = new Dictionary<string, string>();
			_dicAggregateFieldsComputes = new Dictionary<string, int>();
			_dicAggregateAddColumnTexts = new Dictionary<string, string>();

			dtTemp = GetConfigTable("_BizCriteria");
			HasAggregateRow = false;
			isAdded = false;
			dv = new DataView(dtTemp);
			try
			{
				// The user's own aggregate choices win. Only when no row has any is the default
				// configuration used, never a mix of the two.
				dv.RowFilter = "AggregateComputeType is not null or AggregateGroupSeq is not null";

				bool runDft = false;
				if (dv.Count == 0)
				{
					dv.RowFilter = "AggregateComputeDftType is not null or AggregateGroupDftSeq is not null";
					runDft = true;
				}

				HasAggregateRow = dv.Count > 0;

				//编辑汇总行
				if (dv.Count > 0)
				{
					// This sort order becomes the order of strGroupFields and of the aggregate
					// arrays.
					dv.Sort = runDft ? "AggregateGroupDftSeq" : "AggregateGroupSeq";
					List<string> lstGroupFields = new List<string>();
					List<byte> lstAggregateGroupActions = new List<byte>();

					Dictionary<string, string> dicComputeTypes = new Dictionary<string, string>();
					Dictionary<string, string> dicCaptions = new Dictionary<string, string>();
					Dictionary<string, string> dicFormatStrings = new Dictionary<string, string>();
					// Aggregate fields go into dictionaries with Add, so two aggregated rows with
					// the same FieldName throw ArgumentException.
					for (k = 0; k < dv.Count; k++)
					{
						// 分组列名
						string sColName = dv[k]["FieldName"].ToString().TrimEnd();
						// 合计汇总类型
						string aggType = dv[k]["AggregateComputeType"].ToString().TrimEnd();
						string cpType = dv[k]["AggregateComputeDftType"].ToString().TrimEnd();
						// 规则编码支持
						byte fieldType = Convert.ToByte(dv[k]["AggregateNCodeFieldType"]);
						// Example: "2-4" gives levels 2 to 4, and "3" sets only the end, so the
						// start defaults to 1 later. The last row with a non-blank value wins.
						// Convert.ToByte above needs AggregateNCodeFieldType to be non-null.
						string str = Convert.ToString(dv[k]["AggregateNCodeLayer"]).TrimEnd();
						int ncIndex = 0;
						if (dv[k]["NCodeClassID"] != DBNull.Value)
						{
							ncIndex = Convert.ToInt32(dv[k]["NCodeClassID"]);
						}
						if (str != "")
						{
							try
							{
								if (str.IndexOf("-") >= 0)
								{
									string[] substr = str.Split(new char[] { '-' });
									iNCodeLayerFrom = Convert.ToInt32(substr[0]);
									iNCodeLayerTo = Convert.ToInt32(substr[1]);
								}
								else
								{
									iNCodeLayerTo = Convert.ToInt32(str);
								}
							}
							catch
							{
								// Any parse failure, including a range with no end part, surfaces
								// as this one configuration error.
								throw new Exception("[分级汇总层数]配置错误。");
							}
						}
						// Field types 1, 2 and 3 name the id, code and name columns of the level
						// hierarchy. The first positive NCodeClassID seen is kept, and once a row
						// asks to keep the current group that choice stays true.
						if (fieldType == 1)
						{
							strNCodeIDField = sColName;
							if (iNCodeClassID == 0 && ncIndex > 0)
							{
								iNCodeClassID = ncIndex;
							}
							if (dv[k]["AggregateNCodeRemainCurrentGrp"] != DBNull.Value && !isAdded)
							{
								isAdded = Convert.ToBoolean(dv[k]["AggregateNCodeRemainCurrentGrp"]);
							}
						}
						else if (fieldType == 2)
						{
							strNCodeField = sColName;
							if (iNCodeClassID == 0 && ncIndex > 0)
							{
								iNCodeClassID = ncIndex;
							}
							if (dv[k]["AggregateNCodeRemainCurrentGrp"] != DBNull.Value && !isAdded)
							{
								isAdded = Convert.ToBoolean(dv[k]["AggregateNCodeRemainCurrentGrp"]);
							}
						}
						else if (fieldType == 3)
						{
							strNCodeNameField = sColName;
							if (iNCodeClassID == 0 && ncIndex > 0)
							{
								iNCodeClassID = ncIndex;
							}
							if (dv[k]["AggregateNCodeRemainCurrentGrp"] != DBNull.Value && !isAdded)
							{
								isAdded = Convert.ToBoolean(dv[k]["AggregateNCodeRemainCurrentGrp"]);
							}
						}

						// Either sequence column marks a group field, whichever filter selected
						// the row. The action defaults to 0 when unset.
						if (dv[k]["AggregateGroupSeq"] != DBNull.Value || dv[k]["AggregateGroupDftSeq"] != DBNull.Value)
						{
							// 分组字段集合
							lstGroupFields.Add(sColName);
							// 合计动作  0 分组显示; 1 删除列; 2 仅表头显示列;
							byte aggActionV = 0;
							if (dv[k]["AggregateGroupAction"] != DBNull.Value)
							{
								aggActionV = Convert.ToByte(dv[k]["AggregateGroupAction"]);
							}
							lstAggregateGroupActions.Add(aggActionV);
						}

						// 汇总字段集合
						if (aggType != "" || cpType != "")
						{
							// 汇总类型集合
							dicComputeTypes.Add(sColName, (aggType == "" ? cpType : aggType));
							// 表格列标题集合
							dicCaptions.Add(sColName, dv[k]["FieldCaption"].ToString().TrimEnd());
							// 表格列格式化字符串集合
							dicFormatStrings.Add(sColName, dv[k]["FormatString"].ToString().TrimEnd());

							// Example: AggregateAddComputeColumn "SUM,AVG" with texts "Total,Mean"
							// registers two computed columns for this field. Their expressions
							// start empty and are filled during pivoting.
							string sColAddCol = dv[k]["AggregateAddComputeColumn"].ToString().TrimEnd();
							if (sColAddCol != "")
							{
								string strTemp = dv[k]["AggregateAddComputeColumnText"].ToString().TrimEnd();
								string[] colNames = sColAddCol.Split(new char[] { ',' });
								string[] colTexts = strTemp.Split(new char[] { ',' });
								List<string> lstTemp2 = new List<string>();
								for (int snp = 0, snpl = colNames.Length; snp < snpl; snp++)
								{
									lstTemp2.Add(colNames[snp]);
									if (!_dicAggregateFieldsAndTexts.ContainsKey(colNames[snp]))
									{
										_dicAggregateFieldsAndTexts.Add(colNames[snp], "");
										_dicAggregateFieldsComputes.Add(colNames[snp], 0);
										// Texts are matched by position, so fewer texts than names
										// throws IndexOutOfRangeException. For a name shared by
										// several fields, the first text registered is kept.
										_dicAggregateAddColumnTexts.Add(colNames[snp], colTexts[snp]);
									}
								}
								_dicAggregateAddColumns.Add(sColName, lstTemp2);
							}
						}
					}

					// PivotRowToColumn indexes fields, captions and formats with the same index,
					// so these arrays must stay in matching order.
					strGroupFields = new string[lstGroupFields.Count];
					lstGroupFields.CopyTo(strGroupFields);
					bytGroupActions = new byte[lstAggregateGroupActions.Count];
					lstAggregateGroupActions.CopyTo(bytGroupActions);
					strAggregateFields = new string[dicComputeTypes.Count];
					strAggregateTypes = new string[dicComputeTypes.Count];
					dicComputeTypes.Keys.CopyTo(strAggregateFields, 0);
					dicComputeTypes.Values.CopyTo(strAggregateTypes, 0);
					strAggregateFieldsCaption = new string[dicCaptions.Count];
					dicCaptions.Values.CopyTo(strAggregateFieldsCaption, 0);
					strFormatStrings = new string[dicFormatStrings.Count];
					dicFormatStrings.Values.CopyTo(strFormatStrings, 0);
				}
			}
			finally
			{
				if (dv != null)
				{
					dv.Dispose();
				}
			}

			#region 汇总分级处理-配置表替换

			// Runs even when no aggregate row exists. With iNCodeLayerTo 0, this hides the level
			// columns from an earlier call.
			ReplaceNCodeGroupFields(iNCodeLayerFrom, iNCodeLayerTo, strNCodeIDField, strNCodeField, strNCodeNameField, isAdded);

			#endregion

			// True whenever a user or default aggregate row exists, level settings or not.
			return HasAggregateRow;
		}


		/// <summary>
		/// 请求汇总数据，配置了行转列时对结果进行行转列
		/// </summary>
		/// <returns>汇总数据</returns>
		protected virtual DataView Aggregate(int SelectType, DataSet dsListPage, string Criteria,
				DataTable dtCriteria, string[] OrderBy, string ProgramName, string[] strGroupFields,
				byte[] bytGroupActions, string[] strAggregateFields, string[] strAggregateFieldsCaption,
				string[] strFormatStrings, string[] strAggregateTypes,
				out List<DataColumn> lstFinalAddColumns, int iNCodeLayerFrom, int iNCodeLayerTo,
				string strNCodeIDField, string strNCodeField, string strNCodeNameField,
				int iNCodeClassID,ref int ErrorDataBase, ref CYSAREX.Data.Contants.enDataProxyError ErrorDataProxy, ref string ErrorDescription)
		{
			DataView dvFinal;
			DataView dvRowToColumn;
			List<string> lstGroupFields;
			string strRowToColumnField;

			lstFinalAddColumns = null;

			// OrderBy is passed by reference, so the call may replace the array. The error values
			// are overwritten.
			dvFinal = ZalveZa.Data.WSSynCaller.Aggregate(SelectType,
				dsListPage, Criteria, dtCriteria, ref OrderBy, ProgramName,
						strGroupFields, bytGroupActions, strAggregateFields, strAggregateTypes,
						iNCodeLayerFrom, iNCodeLayerTo, strNCodeIDField, strNCodeField,
						strNCodeNameField, iNCodeClassID,
						out ErrorDataBase,out ErrorDataProxy,out ErrorDescription );

			if (dvFinal != null)
			{
				// Pivoting applies only when exactly one criterion is marked for row-to-column
				// conversion.
				dvRowToColumn = new DataView(dtCriteria);
				dvRowToColumn.RowFilter = "AggregateRowToColumn <> 0";

				if (dvRowToColumn.Count == 1)
				{
					// Example: group fields Dept and Kind with levels 1-2 on ClsName give the
					// pivot keys Dept, Kind, ClsName1 and ClsName2, so each level keeps its own
					// output row.
					if (iNCodeLayerTo > 0)
					{
						// 分级汇总时，分级列也作为分组列
						lstGroupFields = new List<string>();
						lstGroupFields.AddRange(strGroupFields);
						for (int i = iNCodeLayerFrom - 1; i < iNCodeLayerTo; i++)
						{
							lstGroupFields.Add(strNCodeNameField + (i + 1).ToString());
						}
						strGroupFields = new string[lstGroupFields.Count];
						lstGroupFields.CopyTo(strGroupFields);
					}
					strRowToColumnField = dvRowToColumn[0]["FieldName"].ToString().TrimEnd();
					dvFinal = PivotRowToColumn(dvFinal, strRowToColumnField, strGroupFields, strAggregateFields, strFormatStrings, strAggregateFieldsCaption, out lstFinalAddColumns);
				}
				else if (dvRowToColumn.Count > 1)
				{
					#region 开发错误提示
					// More than one marked field is a configuration error and throws instead of
					// picking one.
					throw new Exception("The AggregateRowToColumn column count could not more than one column.");
					#endregion
				}
			}

			return dvFinal;
		}

		/// <summary>
		/// 是否配置了行转列
		/// </summary>
		public bool AggregateRowToColumn()
		{
			// True only for exactly one marked field. With several marked fields this returns
			// false, while Aggregate throws for the same setup.
			DataView dv = new DataView(GetConfigTable("_BizCriteria"));
			dv.RowFilter = "AggregateRowToColumn <> 0";
			if (dv.Count == 1)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 将汇总结果按行转列字段转换为列
		/// </summary>
		private DataView PivotRowToColumn(DataView dvSource, string strRowToColumnField, string[] strGroupFields,
			string[] strAggregateFields, string[] strFormatStrings, string[] strAggregateFieldsCaption, out List<DataColumn> lstAddColumns)
		{
			string sSort;
			List<string> lstKeyFields;
			bool bSingleAggregate;
			DataTable dtResult;
			List<string> lstLastKeys;
			List<string> lstKeys;
			DataRow drNew;
			string sFormatString;
			DataRowView drvSource;
			bool bNewRow;
			string sPivotValue;
			string sColName;
			string sColFormat;
			DataColumn dcNew;
			int iRowCount;

			sSort = "";
			lstAddColumns = new List<DataColumn>();
			lstKeyFields = new List<string>();
			// The pivot field is removed from the keys. The remaining group fields both define an
			// output row and form the sort string.
			for (int i = 0; i < strGroupFields.Length; i++)
			{
				if (strGroupFields[i] != strRowToColumnField)
				{
					lstKeyFields.Add(strGroupFields[i]);
					sSort = sSort + (sSort == "" ? "" : ",") + strGroupFields[i];
				}
			}
			// With one aggregate, columns are named by the pivot value alone. With several, the
			// caption is appended to keep them apart.
			bSingleAggregate = strAggregateFields.Length == 1;
			dtResult = new DataTable();
			for (int i = 0; i < lstKeyFields.Count; i++)
			{
				// Key columns copy their types from the source table, so every key field must
				// exist in the aggregated result.
				dtResult.Columns.Add(lstKeyFields[i], dvSource.Table.Columns[lstKeyFields[i]].DataType);
			}
			// Sorting the passed view in place puts rows with equal keys next to each other, which
			// the change detection below relies on.
			dvSource.Sort = sSort;

			lstLastKeys = null;
			drNew = null;
			sFormatString = "";
			iRowCount = dvSource.Count;
			for (int iRow = 0; iRow < iRowCount; iRow++)
			{
				drvSource = dvSource[iRow];
				bNewRow = false;
				lstKeys = new List<string>();
				// A new output row starts when any trimmed key text differs from the previous
				// row's. Values differing only in trailing spaces, or null and empty, fall into
				// the same row.
				for (int k = 0; k < lstKeyFields.Count; k++)
				{
					string sKeyValue = drvSource[lstKeyFields[k]].ToString().TrimEnd();
					lstKeys.Add(sKeyValue);
					if (lstLastKeys == null || lstLastKeys[k] != sKeyValue)
					{
						bNewRow = true;
					}
				}
				if (bNewRow)
				{
					drNew = dtResult.NewRow();
					dtResult.Rows.Add(drNew);
					for (int k = 0; k < lstKeyFields.Count; k++)
					{
						drNew[lstKeyFields[k]] = drvSource[lstKeyFields[k]];
					}
					lstLastKeys = lstKeys;
				}

				// Example: pivot field Region with rows North and South, plus aggregates Qty and
				// Amount, creates columns NorthQty, NorthAmount, SouthQty and SouthAmount.
				sPivotValue = drvSource[strRowToColumnField].ToString().TrimEnd();
				for (int a = 0; a < strAggregateFields.Length; a++)
				{
					sColName = sPivotValue;
					sColFormat = strFormatStrings[a];
					if (!bSingleAggregate)
					{
						sColName = sPivotValue + strAggregateFieldsCaption[a];
					}
					// Each pivot column is created the first time it appears. It takes the
					// aggregate column's type and stores its format in
					// ExtendedProperties["FormatString"].
					if (!dtResult.Columns.Contains(sColName))
					{
						dcNew = dtResult.Columns.Add(sColName, dvSource.Table.Columns[strAggregateFields[a]].DataType);
						dcNew.AllowDBNull = true;
						dcNew.ExtendedProperties.Add("FormatString", sColFormat);
						sFormatString = sColFormat;
						if (_dicAggregateAddColumns.ContainsKey(strAggregateFields[a]))
						{
							foreach (string sAddColumn in _dicAggregateAddColumns[strAggregateFields[a]])
							{
								// Example: SUM registered on Qty with pivot values North and South
								// becomes "iif([North] is null,0,[North])+iif([South] is
								// null,0,[South])". Its count becomes 2.
								_dicAggregateFieldsAndTexts[sAddColumn] = _dicAggregateFieldsAndTexts[sAddColumn]
									+ (_dicAggregateFieldsAndTexts[sAddColumn] == "" ? "" : "+")
									+ string.Format("iif({0} is null,0,{0})", "[" + sColName + "]");
								_dicAggregateFieldsComputes[sAddColumn]++;
							}
						}
						lstAddColumns.Add(dcNew);
					}
					// If the same pivot value repeats under one key, the later source row
					// overwrites the earlier value.
					drNew[sColName] = drvSource[strAggregateFields[a]];
				}
			}

			// 附加计算列
			if (lstAddColumns.Count < 598)
			{
				// Computed columns are added only when fewer than 598 pivot columns were created.
				// Each one gets the expression built while pivoting.
				foreach (KeyValuePair<string, string> kv in _dicAggregateFieldsAndTexts)
				{
					string sColText = _dicAggregateAddColumnTexts[kv.Key];
					string sExpression = _dicAggregateFieldsAndTexts[kv.Key];
					// A computed column named AVG, in any case and with spaces trimmed, divides
					// the sum by its contributor count. Example: two pivot columns give "(…)/2".
					if (kv.Key.ToUpper().Trim() == "AVG")
					{
						sExpression = "(" + sExpression + ")/" + _dicAggregateFieldsComputes[kv.Key].ToString();
					}
					// Computed columns are decimal and use the format of the last pivot column
					// created.
					DataColumn dcCompute = dtResult.Columns.Add(sColText, typeof(decimal), sExpression);
					dcCompute.ExtendedProperties.Add("FormatString", sFormatString);
					lstAddColumns.Add(dcCompute);
				}
			}
			// Only the returned list is sorted by name. The table's own column order stays as
			// columns were added.
			lstAddColumns.Sort(CompareColumnName);
			return dtResult.DefaultView;
		}

		/// <summary>
		/// 按列名比较
		/// </summary>
		private int CompareColumnName(DataColumn dc1, DataColumn dc2)
		{
			// Null columns sort first. Names are compared with string.CompareTo, which follows the
			// current culture.
			if (dc1 == null)
			{
				if (dc2 == null)
				{
					return 0;
				}
				return -1;
			}
			if (dc2 == null)
			{
				return 1;
			}
			return dc1.ColumnName.CompareTo(dc2.ColumnName);
		}

		#endregion
		#region RecordByBizObjID相关函数


		/// <summary>
		/// 由业务系统ID及主键返回表记录
		/// </summary>
		/// <param name="iSelectType4MT">编辑查询时的获取方式</param>
		/// <param name="PKeyValue">业务系统主键</param>
		/// <returns>返回表记录</returns>
		public DataRow GetRecord(int iOperationNCodeClassID, string strOperationRecordLogKey, int iSelectType4MT, string PKeyValue, bool IsWithLock, out long lLockerID, out string strLoginNameOut,
			ref int ErrorDataBase, ref CYSAREX.Data.Contants.enDataProxyError ErrorDataProxy, ref string ErrorDescription)
		{
			DataView dvBill;

			// Lock id and locking login come back through the out parameters, and the errors
			// through the refs.
			dvBill = ZalveZa.Data.WSSynCaller.GetRecord(BizObjID, iOperationNCodeClassID, strOperationRecordLogKey, iSelectType4MT, PKeyValue, IsWithLock,"", out lLockerID,out strLoginNameOut, out ErrorDataBase, out ErrorDataProxy, out ErrorDescription);
			//取到一行数据
			if (dvBill != null && dvBill.Count == 1)
			{
				// Only a result of exactly one row counts. No rows, several rows or a null view
				// all return null, so callers need the error values to tell failure from absence.
				return (DataRow)dvBill[0].Row;
			}
			else
			{
				return null;
			}
		}

		#endregion


		#region SubGetBillRelation


		/// <summary>
		/// 获取单据之间的关系
		/// </summary>
		/// <returns>单据之间的关系</returns>
		public DataView GetBillRelation()
		{
			// Keyed on BDBillClassID, which is 0 for business objects without a bill class.
			DataView dv = (DataView)BizObjHelper.GetBillRelation(BDBillClassID);
			return dv;
		}


		/// <summary>
		/// 获取单据之间的关系
		/// </summary>
		/// <param name="iMenuID"></param>
		/// <returns>单据之间的关系</returns>
		public DataView GetBillRelationWithMenu(int iMenuID)
		{
			// Same lookup, narrowed by menu id.
			DataView dv = (DataView)BizObjHelper.GetBillRelationWithMenu(BDBillClassID, iMenuID);
			return dv;
		}

		#endregion
		#region 获取插件配置


		/// <summary>
		/// 获取插件配置
		/// </summary>
		/// <returns>插件配置</returns>
		public DataView GetPluginConfigData(bool bIsQueryPage)
		{
			// The flag selects query-page or edit-page plugins for this business object.
			DataView dv = (DataView)BizObjHelper.GetPluginData(this.BizObjID, bIsQueryPage);
			return dv;
		}

		#endregion


		#region 保存时的表名

		/// <summary>
		/// 当前按钮动作为保存时返回保存用的表名，否则返回空
		/// </summary>
		/// <param name="strMTButtonAction"></param>
		/// <returns></returns>
		private string GetSaveTableName(string strMTButtonAction)
		{
			bool SubmitOrMultiSubmit = false;
			// Example: with no DPSaveAddButtonName, "addsubmit" matches in any case. Once a button
			// name is configured, only that name matches and AddSubmit no longer does. Edit saves
			// follow the same rule.
			if (DPSaveAddButtonName != "" && DPSaveAddButtonName.Equals(strMTButtonAction, StringComparison.CurrentCultureIgnoreCase))
			{
				SubmitOrMultiSubmit = true;
			}
			else if (DPSaveAddButtonName == "" && strMTButtonAction.Equals("AddSubmit", StringComparison.CurrentCultureIgnoreCase))
			{
				SubmitOrMultiSubmit = true;
			}
			else if (DPSaveEditButtonName != "" && DPSaveEditButtonName.Equals(strMTButtonAction, StringComparison.CurrentCultureIgnoreCase))
			{
				SubmitOrMultiSubmit = true;
			}
			else if (DPSaveEditButtonName == "" && strMTButtonAction.Equals("EditSubmit", StringComparison.CurrentCultureIgnoreCase))
			{
				SubmitOrMultiSubmit = true;
			}

			if (SubmitOrMultiSubmit)
			{
				// Save actions get the resolved table name. Every other action sends an empty
				// name.
				return DPCustomTableNameReal;
			}
			return "";
		}

		#endregion


		#region SubPerformDBAction
		/// <summary>
		/// 操作类型代码
		/// </summary>
		public int OperationNCodeClassID
		{
			// Read by DPCustomTableNameReal. The operation class passed to PerformDBAction does
			// not change it.
			get { return m_iOperationNCodeClassID; }
			set { m_iOperationNCodeClassID = value; }
		}

		/// <summary>
		/// 自定义表名，未定义时按业务类型生成
		/// </summary>
		public string DPCustomTableNameReal
		{
			get
			{
				// Precedence, by example: a custom name wins. Otherwise bill class 7 gives t_Bill7
				// for a parent that has children and is not itself a child, and t_BillDetail7
				// otherwise. With no bill class, operation class 4 gives t_NCode4. With neither,
				// the result is t_Biz plus the business object id.
				if (!String.IsNullOrEmpty(DPCustomTableName))
				{
					return DPCustomTableName;
				}
				if (this.BDBillClassID > 0)
				{
					//当业务对象为单据类的时候，编辑页使用的主记录表名
					if (this.HasChildBizObj && !this.IsChildBizObj)
					{
						return "t_Bill" + this.BDBillClassID.ToString();
					}
					return "t_BillDetail" + this.BDBillClassID.ToString();
				}
				if (OperationNCodeClassID > 0)
				{
					return "t_NCode" + this.OperationNCodeClassID.ToString();
				}
				//业务对象
				return "t_Biz" + this.BizObjID.ToString();
			}
		}


		/// <summary>
		/// 以当前编辑记录执行业务操作
		/// </summary>
		public void PerformDBAction(int iOperationNCodeClassID, string strOperationRecordLogKey, string strLogMoreInfo, string strMTButtonAction, int iSPType, long LockerID, out DBActionExecOutParms e)
		{
			// Sends the current edit record, so MTRecordDR must be set first. A null record sends
			// no input table.
			this.PerformDBAction(iOperationNCodeClassID, strOperationRecordLogKey, strLogMoreInfo, m_MTRecordDR, strMTButtonAction, iSPType, LockerID,out e);
		}

		/// <summary>
		/// SP中执行业务操作
		/// </summary>
		///<param name="drIN"></param>
		/// <param name="strMTButtonAction"></param>
		/// <param name="iSPType"></param>
		/// <param name="LockerID"></param>
		/// <param name="e"></param>
		public void PerformDBAction(int iOperationNCodeClassID, string strOperationRecordLogKey, string strLogMoreInfo, DataRow drIN, string strMTButtonAction, int iSPType, long LockerID, out DBActionExecOutParms e)
		{
			DataTable dtIN;
			DataRow drNew;
			int ErrorDataBase;
			CYSAREX.Data.Contants.enDataProxyError ErrorDataProxy;
			string ErrorDescription;
			int ErrorRowIndex;
			DataView dvResult;
			DataView dvSubParm;
			DataSet dsSet;
			string strSaveTableName;

			#region Call Server

			dtIN = null;
			if (drIN != null)
			{
				dtIN = drIN.Table;
				// When the row's table holds several rows, only this row goes out: the schema is
				// cloned and its values copied. AcceptChanges marks the copy Unchanged.
				if (dtIN.Rows.Count > 1)
				{
					// 只传递当前行
					dtIN = dtIN.Clone();
					drNew = dtIN.NewRow();
					drNew.ItemArray = drIN.ItemArray;
					dtIN.Rows.Add(drNew);
					dtIN.AcceptChanges();
				}
				// With a single row, the caller's own table is renamed IN and detached from its
				// DataSet. That change stays after the call.
				dtIN.TableName = "IN";
				if (dtIN.DataSet != null)
				{
					dtIN.DataSet.Tables.Remove(dtIN);
				}
			}

			// The save table name depends only on the button action, not on the SP type.
			strSaveTableName = GetSaveTableName(strMTButtonAction);
			dvResult = ZalveZa.Data.WSSynCaller.Execute_ByUIBase(this.BizObjID, iOperationNCodeClassID, strOperationRecordLogKey, strLogMoreInfo, false, iSPType, dtIN, false, LockerID, "", strSaveTableName, out dvSubParm, out dsSet, out ErrorDataBase, out ErrorDataProxy, out ErrorDescription, out ErrorRowIndex);

			e = new DBActionExecOutParms(ErrorDataBase, ErrorDataProxy, ErrorDescription, ErrorRowIndex, dsSet, dvResult, dvSubParm, null, false);
			#endregion
		}


		/// <summary>
		/// 多串编辑保存
		/// </summary>
		/// <param name="strMTButtonAction"></param>
		/// <param name="iSPType"></param>
		/// <param name="LockerID"></param>
		/// <param name="e"></param>
		public void MultiInputSubmit(int iOperationNCodeClassID, string strOperationRecordLogKey, string strLogMoreInfo,
			string strMTButtonAction, int iSPType, long LockerID, out DBActionExecOutParms e)
		{
			DataTable dtIN;
			int ErrorDataBase;
			CYSAREX.Data.Contants.enDataProxyError ErrorDataProxy;
			string ErrorDescription;
			int ErrorRowIndex;
			DataView dvResult;
			DataView dvSubParm;
			DataSet dsSet;
			string strSaveTableName;

			#region Call Server

			// The edit table is renamed IN, detached and added to m_MultiInputDS, so that DataSet
			// must exist and must not already hold a table named IN. Otherwise Tables.Add throws
			// DuplicateNameException. A null edit record sends the DataSet as it is.
			if (m_MTRecordDR != null)
			{
				dtIN = m_MTRecordDR.Table;
				dtIN.TableName = "IN";
				if (dtIN.DataSet != null)
				{
					dtIN.DataSet.Tables.Remove(dtIN);
				}
				m_MultiInputDS.Tables.Add(dtIN);
			}

			strSaveTableName = GetSaveTableName(strMTButtonAction);
			// The whole multi-input DataSet goes out in one call together with the save table
			// name.
			dvResult = ZalveZa.Data.WSSynCaller.MultiSubmit(this.BizObjID, iOperationNCodeClassID, strOperationRecordLogKey,strLogMoreInfo, false, iSPType, this.m_MultiInputDS, LockerID, "", strSaveTableName, out dvSubParm, out dsSet, out ErrorDataBase, out ErrorDataProxy, out ErrorDescription, out ErrorRowIndex);
			e = new DBActionExecOutParms(ErrorDataBase, ErrorDataProxy, ErrorDescription, ErrorRowIndex, dsSet, dvResult, dvSubParm, null, false);
			#endregion
		}


		/// <summary>
		/// 多串综合事务提交
		/// </summary>
		/// <param name="strMTButtonAction"></param>
		/// <param name="iSPType"></param>
		/// <param name="iSPTypeSnd"></param>
		/// <param name="LockerID"></param>
		/// <param name="e"></param>
		public void MultiInputTransaction(int iOperationNCodeClassID, string strOperationRecordLogKey, string strLogMoreInfo, string strMTButtonAction,
			int iSPType, int iSPTypeSnd, long LockerID, out DBActionExecOutParms e)
		{
			DataTable dtIN;
			DataTable dtINSnd;
			int ErrorDataBase;
			CYSAREX.Data.Contants.enDataProxyError ErrorDataProxy;
			string ErrorDescription;
			int ErrorRowIndex;
			DataView dvResult;
			DataView dvResultSnd;
			DataView dvSubParm;
			bool FatalError;
			DataView dvJumpMT;
			DataSet dsSet;
			string strSaveTableName;

			// Besides IN, a copy named INSnd is added for the second step, so both names must be
			// free in m_MultiInputDS. The two SP types presumably apply to these two tables in
			// order.
			if (m_MTRecordDR != null)
			{
				dtIN = m_MTRecordDR.Table;
				dtIN.TableName = "IN";
				if (dtIN.DataSet != null)
				{
					dtIN.DataSet.Tables.Remove(dtIN);
				}
				m_MultiInputDS.Tables.Add(dtIN);
				dtINSnd = dtIN.Copy();
				dtINSnd.TableName = "INSnd";
				m_MultiInputDS.Tables.Add(dtINSnd);
			}

			strSaveTableName = GetSaveTableName(strMTButtonAction);
			ZalveZa.Data.WSSynCaller.MultiInputTransaction(BizObjID, iOperationNCodeClassID, strOperationRecordLogKey, strLogMoreInfo, false, iSPType, iSPTypeSnd,
				m_MultiInputDS, LockerID, "", strSaveTableName, out FatalError, out dvSubParm, out dvJumpMT,
				out dsSet, out dvResult, out dvResultSnd, out ErrorDataBase, out ErrorDataProxy, out ErrorDescription, out ErrorRowIndex);

			// Unlike the other submits, this one carries the second result view and the
			// fatal-error flag in e.
			e = new DBActionExecOutParms(ErrorDataBase, ErrorDataProxy, ErrorDescription, ErrorRowIndex, dsSet, dvResult, dvSubParm, dvResultSnd, FatalError);
		}



		#endregion

		#region 取得用户定义的查询系统的信息

		public void GetCriteriaProject(out DataView dvCSTProject,out DataView dvCSTCriteria,out DataView dvCSTResult, out string strDefaultOrderBy,ref int ErrorDataBase,
			ref CYSAREX.Data.Contants.enDataProxyError ErrorDataProxy,ref string ErrorDescription,int iMenuID=0, int iMenuType = 0, int iDevMenuFlag = 0)
		{
			int rowsAffected = 0;
			dvCSTProject = null;
			dvCSTCriteria = null;
			dvCSTResult = null;
			strDefaultOrderBy = "";

			// The menu id is kept only for menu type 2. Otherwise it is sent as 0.
			if (iMenuType != 2)
			{
				iMenuID = 0;
			}

			//取查询项定义表
			dvCSTProject = GetCSTProject(ref ErrorDataBase, ref ErrorDataProxy, ref ErrorDescription, out strDefaultOrderBy, iMenuID, iMenuType, iDevMenuFlag);
			// The three loads run in order and stop at the first error. Later outputs then stay
			// null and strDefaultOrderBy keeps whatever was read.
			if (ErrorDataBase != 0 || ErrorDataProxy != CYSAREX.Data.Contants.enDataProxyError.None)
			{
				return;
			}

			//取查询方案定义表
			dvCSTCriteria = GetCSTCriteria(ref ErrorDataBase, ref ErrorDataProxy, ref ErrorDescription, ref rowsAffected, iMenuID, iMenuType, iDevMenuFlag);
			// rowsAffected is shared by both direct queries and is not returned.
			if (ErrorDataBase != 0 || ErrorDataProxy != CYSAREX.Data.Contants.enDataProxyError.None)
			{
				return;
			}

			//取查询结果定义表
			dvCSTResult = GetCSTResult(ref ErrorDataBase, ref ErrorDataProxy, ref ErrorDescription, ref rowsAffected , iMenuID, iMenuType, iDevMenuFlag);
		}

		public void GetSupplierCriteriaProject(out DataView dvSupplierCriteria, ref int ErrorDataBase,
			ref CYSAREX.Data.Contants.enDataProxyError ErrorDataProxy, ref string ErrorDescription)
		{
			int rowsAffected = 0;
			dvSupplierCriteria = null;
			// Loads supplier plans only in the supplier client, with a logged-in supplier, for
			// business objects listed in SupplierBizObjIDs. Otherwise the output is null and the
			// error refs are untouched.
			if (AppConfig.Settings.ClientSoftFlag == AppConfig.Settings.enClientSoftFlag.SupplierSoft)
			{
				if (WinFunction.LoginSupplierID.HasValue)
				{
					if (Array.Exists<int>(WinFunction.SupplierBizObjIDs, IsCurrentBizObjID))
					{
						//取查询方案定义表
						dvSupplierCriteria = GetSupplierCriteria(ref ErrorDataBase, ref ErrorDataProxy, ref ErrorDescription, ref rowsAffected);
					}
				}
			}
		}

		/// <summary>
		/// 查询方案 --  client
		/// </summary>
		/// <param name="ErrorDataBase"></param>
		/// <param name="ErrorDataProxy"></param>
		/// <param name="ErrorDescription"></param>
		/// <param name="rowsAffected"></param>
		/// <returns></returns>
		private DataView GetCSTCriteria(ref int ErrorDataBase, ref CYSAREX.Data.Contants.enDataProxyError ErrorDataProxy, ref string ErrorDescription, ref int rowsAffected,
			int iMenuID = 0, int iMenuType = 0, int iDevMenuFlag = 0)
		{
			// The login name goes inside quotes after QuoteSql doubles its apostrophes. The
			// numeric values are formatted straight into the statement.
			return ZalveZa.Data.WSSynCaller.DirectQuery(string.Format(" exec CST_CriteriaProject_Get {0},'{1}',{2},{3},{4}", AppConfig.Settings.SessionID, QuoteSql(Convert.ToString(AppConfig.Settings.LoginName)), BizObjID, iMenuID, iDevMenuFlag), "", ref ErrorDataBase, ref ErrorDataProxy, ref ErrorDescription, ref rowsAffected);
		}

		/// <summary>
		/// 查询项 --  client
		/// </summary>
		/// <param name="ErrorDataBase"></param>
		/// <param name="ErrorDataProxy"></param>
		/// <param name="ErrorDescription"></param>
		/// <returns></returns>
		private DataView GetCSTProject(ref int ErrorDataBase, ref CYSAREX.Data.Contants.enDataProxyError ErrorDataProxy, ref string ErrorDescription,
			out string strDefaultOrderBy, int iMenuID = 0, int iMenuType = 0, int iDevMenuFlag = 0)
		{
			DataView resultDv;
			DataTable dtIN;
			DataRow dr;
			DataView dvOutParm;
			DataSet dsResult;
			int ErrorRowIndex;

			strDefaultOrderBy = "";
			ErrorRowIndex = 0;

			// The parameter row carries session, login, business object, menu and dev flag.
			// DefaultOrderBy is left DBNull and is read back as the output parameter
			// @DefaultOrderBy.
			dtIN = new DataTable("IN");
			dtIN.Columns.Add("SessionID", typeof(long));
			dtIN.Columns.Add("LoginName", typeof(string));
			dtIN.Columns.Add("BizObjID", typeof(int));
			dtIN.Columns.Add("DefaultOrderBy", typeof(string));
			dtIN.Columns.Add("MenuID", typeof(int));
			dtIN.Columns.Add("DevMenuFlag", typeof(int));
			dr = dtIN.NewRow();

			dr["SessionID"] = AppConfig.Settings.SessionID;
			dr["LoginName"] = Convert.ToString(AppConfig.Settings.LoginName);
			dr["BizObjID"] = BizObjID;
			dr["MenuID"] = iMenuID;
			dr["DevMenuFlag"] = iDevMenuFlag;
			dtIN.Rows.Add(dr);
			dtIN.AcceptChanges();

			dvOutParm = null;
			dsResult = null;
			resultDv = ZalveZa.Data.WSSynCaller.Execute(18517, dtIN, "", ref dvOutParm, ref dsResult,
				ref ErrorDataBase, ref ErrorDataProxy, ref ErrorDescription, ref ErrorRowIndex);

			// With no output parameter row, the default order stays empty.
			if (dvOutParm != null && dvOutParm.Count > 0)
			{
				strDefaultOrderBy = dvOutParm[0]["@DefaultOrderBy"].ToString().TrimEnd();
			}

			return resultDv;

		}


		/// <summary>
		/// 供应商自定义查询方案 --  client
		/// </summary>
		/// <param name="ErrorDataBase"></param>
		/// <param name="ErrorDataProxy"></param>
		/// <param name="ErrorDescription"></param>
		/// <returns></returns>
		private DataView GetSupplierCriteria(ref int ErrorDataBase, ref CYSAREX.Data.Contants.enDataProxyError ErrorDataProxy, ref string ErrorDescription,
			ref int rowsAffected)
		{
			// Uses the logged-in user's id in addition to session, login and business object.
			return ZalveZa.Data.WSSynCaller.DirectQuery(string.Format(" exec SBSupplierUserCustomCriteria_Get {0},'{1}',{2},{3}", AppConfig.Settings.SessionID, QuoteSql(Convert.ToString(AppConfig.Settings.LoginName)), AppConfig.Settings.LoginUserID, BizObjID), "", ref ErrorDataBase, ref ErrorDataProxy, ref ErrorDescription, ref rowsAffected);

		}

		/// <summary>
		/// 查询结果配置 --  client
		/// </summary>
		/// <param name="ErrorDataBase"></param>
		/// <param name="ErrorDataProxy"></param>
		/// <param name="ErrorDescription"></param>
		/// <returns></returns>
		private DataView GetCSTResult(ref int ErrorDataBase, ref CYSAREX.Data.Contants.enDataProxyError ErrorDataProxy, ref string ErrorDescription,
			ref int rowsAffected, int iMenuID = 0, int iMenuType = 0, int iDevMenuFlag = 0)
		{
			// Same statement shape as the plan criteria query, but it reads the result layout.
			return ZalveZa.Data.WSSynCaller.DirectQuery(string.Format(" exec CST_Result_Get {0},'{1}',{2},{3},{4}", AppConfig.Settings.SessionID, QuoteSql(Convert.ToString(AppConfig.Settings.LoginName)), BizObjID, iMenuID, iDevMenuFlag), "", ref ErrorDataBase, ref ErrorDataProxy, ref ErrorDescription, ref rowsAffected);
		}

		#endregion

		#region 取得自动引用的方案
		/// <summary>
		/// 按照定义的查询项查询自动引用的方案
		/// </summary>
		/// <param name="strAutoUsedProjectName"></param>
		/// <returns></returns>
		public void GetAutoUsedProject(out string strAutoUsedProjectName)
		{
			int rowsAffected;
			CYSAREX.Data.Contants.enDataProxyError ErrorDataProxy;
			int ErrorDataBase;
			string ErrorDescription;
			DataView resultDV;
			string strSQL;

			rowsAffected = 0;
			ErrorDataBase = 0;
			ErrorDataProxy = CYSAREX.Data.Contants.enDataProxyError.None;
			ErrorDescription = "";
			strAutoUsedProjectName = "";

			// Selects the current user's plan for this business object whose IsAutoUsed is
			// non-zero, with NULL treated as 0.
			strSQL = string.Format(" \r\nselect\tCriteriaProject from\tCST_Project where BizObjID = {0} and LoginName = '{1}' and isnull(IsAutoUsed,0)<>0",
				BizObjID, QuoteSql(Convert.ToString(AppConfig.Settings.LoginName)));

			resultDV = ZalveZa.Data.WSSynCaller.DirectQuery(strSQL, "", ref ErrorDataBase, ref ErrorDataProxy, ref ErrorDescription, ref rowsAffected);

			// Without errors, the first matching plan name is returned, trimmed, or "" if there is
			// none. Any error throws with the description and the SQL text.
			if (ErrorDataBase == 0 && ErrorDataProxy == CYSAREX.Data.Contants.enDataProxyError.None)
			{
				if (resultDV != null && resultDV.Count > 0)
				{
					strAutoUsedProjectName = resultDV[0]["CriteriaProject"].ToString().TrimEnd();
				}
			}
			else
			{
				throw new Exception("Reading AutoUsedProject raise error:" + Environment.NewLine
									+ ErrorDescription + Environment.NewLine
									+ "SQL: " + strSQL);
			}
		}

		#region 保存自动引用
		/// <summary>
		/// 保存为自动引用
		/// </summary>
		/// <param name="strAutoUsedProjectName"></param>
		/// <param name="bIsAutoUsed"></param>
		/// <param name="ErrorDataBase"></param>
		/// <param name="ErrorDataProxy"></param>
		/// <param name="ErrorDescription"></param>
		/// <param name="ErrorRowIndex"></param>
		public void SaveIsAutoUsed(string strAutoUsedProjectName,
			bool bIsAutoUsed, ref int ErrorDataBase, ref CYSAREX.Data.Contants.enDataProxyError ErrorDataProxy, ref string ErrorDescription, ref int ErrorRowIndex)
		{
			string strSQL;

			// Enabling, with flag 1, first clears IsAutoUsed on the user's other plans for this
			// business object, so at most one stays auto-used. Then the named plan is updated only
			// if its flag differs. Disabling, with flag 0, just clears the named plan.
			strSQL = string.Format(" \r\nif\t{3}<> 0\r\nbegin\r\n\tupdate dbo.CST_Project\r\n\tset\tIsAutoUsed = 0\r\n\twhere\tBizObjID = {0} and LoginName = '{1}' and CriteriaProject <>'{2}' and IsAutoUsed<>0\r\nend\r\nupdate\tCST_Project \r\nset\t\tIsAutoUsed={3}\r\nwhere BizObjID = {0} and LoginName = '{1}' and CriteriaProject ='{2}' and IsAutoUsed<> {3}",
				BizObjID, QuoteSql(Convert.ToString(AppConfig.Settings.LoginName)), QuoteSql(strAutoUsedProjectName), Convert.ToByte(bIsAutoUsed));

			ZalveZa.Data.WSSynCaller.DirectCall(strSQL, "", ref ErrorDataBase, ref ErrorDataProxy, ref ErrorDescription, ref ErrorRowIndex);

		}
		#endregion
		#region 取消自动引用
		/// <summary>
		/// 取消方案的自动引用
		/// </summary>
		/// <param name="strAutoUsedProjectName"></param>
		/// <param name="ErrorDataBase"></param>
		/// <param name="ErrorDataProxy"></param>
		/// <param name="ErrorDescription"></param>
		/// <param name="ErrorRowIndex"></param>
		public void CanCelIsAutoUsed(string strAutoUsedProjectName,
				ref int ErrorDataBase, ref CYSAREX.Data.Contants.enDataProxyError ErrorDataProxy, ref string ErrorDescription, ref int ErrorRowIndex)
		{
			string strSQL;

			// Clears the flag only on the named plan, and only where it is set.
			strSQL = string.Format(" \r\nupdate dbo.CST_Project\r\nset\tIsAutoUsed = 0\r\nwhere\tBizObjID = {0} and LoginName = '{1}' and CriteriaProject ='{2}' and IsAutoUsed<>0\r\n",
				BizObjID, QuoteSql(Convert.ToString(AppConfig.Settings.LoginName)), QuoteSql(strAutoUsedProjectName));

			ZalveZa.Data.WSSynCaller.DirectCall(strSQL, "", ref ErrorDataBase, ref ErrorDataProxy, ref ErrorDescription, ref ErrorRowIndex);
		}
		#endregion


		#endregion

		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		private static string QuoteSql(string value)
		{
			// Doubles each single quote so the value stays inside a quoted SQL literal. Example:
			// a'b becomes a''b. Null becomes "".
			return value == null ? "" : value.Replace("'", "''");
		}

		private bool IsCurrentBizObjID(int item)
		{
			// Predicate for Array.Exists, matching entries against this object's business object
			// id.
			return item == BizObjID;
		}
	}
}
