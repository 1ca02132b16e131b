/*
 * Forwards PluginQuery's public operations and properties to the PresentationQuery held in the
 * query field, and lets code in the assembly raise this plugin's events through internal On
 * methods. Public methods such as PerformQuery, OpenDetailToEdit, PickBackMultiRecord and
 * CloseUIPage call the same-named or matching method on query and do nothing else. Each On method
 * passes this plugin as sender together with the caller's argument object. GetCriteriaEditor
 * reaches into the criteria adapter, so the criteria page must already exist when it is called.
 * Most properties read or write the same-named member on query, so this code keeps no state beyond
 * query and the event fields.
 */
using System;

using System.Windows.Forms;

using ZalveZa.IAdapter;
using ZalveZa.Adapter;

using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.IUI;
using ZalveZa.Presentation;

using CYSAREX.DWPUB.PEPack;

namespace ZalveZa.Plugin
{
	public sealed partial class PluginQuery : IPlugin
	{
		#region 过滤条件事件处理
		/// <summary>
		/// 调用 AdapterCriteria 的 GetEditor() 方法
		/// 获得指定ID的 Editor。
		/// </summary>
		/// <param name="strEditorName">Editor 的编号</param>
		/// <returns>TSControl的Editor</returns>
		public ITSEditor GetCriteriaEditor(string strEditorName)
		{
			// Holds the result of the as-cast below; it stays null if the adapter is not a
			// grid-based criteria adapter.
			AdapterCriteriaGridBase cGrid = null;	//辅助变量

			//如果这里出错，表示此时过滤项界面还没创建，因此无法引用，应重新调整程序。
			if (this.query.AdapterCriteria == null) throw new Exception("过滤界面未创建，不能访问。");
			// The null test runs before this cast because as returns null both for a missing
			// adapter and for an adapter of the wrong type, and testing in this order lets each
			// case throw its own message.
			cGrid = this.query.AdapterCriteria as AdapterCriteriaGridBase;
			if (cGrid == null) throw new Exception("AdapterCriteria 的类型不正确，无法调用 GetEditor.");
			// The editor name is passed on unchanged, so how an unknown name is handled is decided
			// by GetEditor.
			return cGrid.GetEditor(strEditorName);
		}
		#endregion


		#region 委托定义的PluginQuery自身事件定义
		/// <summary>
		/// 委托函数在 PluginQuery 事件发生时被触发
		/// </summary>
		/// <param name="e">事件参数</param>
		/// <remarks>
		/// 本函数的用途是在Onxxx方法中，
		/// 当方法被触发之后，再触发一个事件，让"事件处理"能运行。
		/// </remarks>
		internal void OnBeforeCallSP(System.EventArgs e)
		{
			// Every On method follows this pattern: nothing happens when no handler is attached,
			// otherwise each subscribed handler runs with this plugin as sender and the same e.
			// Because the caller keeps e, any value a handler sets on it is visible to the caller
			// after this returns.
			if (this.MyBeforeCallSP != null)
			{
				this.MyBeforeCallSP(this, e);
			}
		}
		/// <summary>
		/// Raises the handler stored in gdk with the parameter-table arguments.
		/// </summary>
		internal void OnMakeListPageBySPParmTable(MakeListPageBySPParmTableEventArgs e)
		{
			if (this.gdk != null)
			{
				this.gdk(this, e);
			}
		}
		#region PerformQuery4Refresh() 方法定义

		/// <summary>
		/// 重新执行刷新查询
		/// </summary>
		public void PerformQuery4Refresh()
		{
			// Neither the refresh query nor the full query raises an event here; both simply
			// forward to query.
			this.query.PerformQuery4Refresh();
		}
		#endregion

		#region PerformQuery() 方法定义
		/// <summary>
		/// 执行查询
		/// </summary>
		public void PerformQuery()
		{
			this.query.PerformQuery();
		}

		/// <summary>
		/// Raises the handler stored in gdl before a query, passing the BeforeQueryEventArgs
		/// through.
		/// </summary>
		internal void OnBeforeQuery(BeforeQueryEventArgs e)
		{
			if (this.gdl != null)
			{
				this.gdl(this, e);
			}
		}

		internal void OnGetPageData(TSGetPageDataEventArgs e)
		{
			if (this.gdm != null)
			{
				this.gdm(this, e);
			}
		}

		internal void OnGetOverviewData(TSGetOverviewDataEventArgs e)
		{
			if (this.gdn != null)
			{
				this.gdn(this, e);
			}
		}

		/// <summary>
		/// Goes to gdo, while the display variant below goes to RetrieveAllDataEvent, so the same
		/// argument type reaches two separate subscriber lists.
		/// </summary>
		internal void OnCalGetDataSourceDataTable(TSGetDataEventArgs e)
		{
			if (this.gdo != null)
			{
				this.gdo(this, e);
			}
		}
		internal void OnCalGetDataSourceDataTable4Show(TSGetDataEventArgs e)
		{
			if (this.RetrieveAllDataEvent != null)
			{
				this.RetrieveAllDataEvent(this, e);
			}
		}

		internal void OnGetOverviewFields(GetOverviewFieldsEventArgs e)
		{
			if (this.GetOverviewFieldsEvent != null)
			{
				this.GetOverviewFieldsEvent(this, e);
			}
		}

		internal void OnHandleQueryResult(HandleQueryResultEventArgs e)
		{
			if (this.HandleQueryResultEvent != null)
			{
				this.HandleQueryResultEvent(this, e);
			}
		}

		internal void OnGetQuerySelectOrSPTypeEventArgs(GetQuerySelectOrSPTypeEventArgs e)
		{
			if (this.GetQuerySelectOrSPTypeEvent != null)
			{
				this.GetQuerySelectOrSPTypeEvent(this, e);
			}
		}

		/// <summary>
		/// Although the method is named after the query, the event it raises is AfterGetData.
		/// </summary>
		internal void OnAfterQuery(EventArgs e)
		{
			if (this.AfterGetData != null)
			{
				this.AfterGetData(this, e);
			}
		}

		#endregion

		#region OpenDetailToEdit() 方法定义
		/// <summary>
		/// 通过明细按钮开启编辑界面
		/// </summary>
		public void OpenDetailToEdit()
		{
			// The detail, pick-back, input-change and config methods copy query into a local
			// first; the call is the same as calling this.query directly.
			PresentationQuery pq = this.query;
			pq.OpenDetailToEdit();
		}
		#endregion


		#region OpenDetailToView() 方法定义

		/// <summary>
		/// 开启明细查看界面
		/// </summary>
		public void OpenDetailToView()
		{
			PresentationQuery pq = this.query;
			pq.OpenDetailToView();
		}
		#endregion

		#region PickBackSingleRecord() 方法定义
		/// <summary>
		/// 取回单笔记录
		/// </summary>
		public void PickBackSingleRecord()
		{
			PresentationQuery pq = this.query;
			pq.PickBackSingleRecord();
		}
		#endregion

		#region PickBackMultiRecord() 方法定义
		/// <summary>
		/// 取回多笔记录
		/// </summary>
		public void PickBackMultiRecord()
		{
			PresentationQuery pq = this.query;
			pq.PickBackMultiRecord();
		}
		#endregion

		internal void OnButtonCustomAction(ButtonCustomActionEventArgs e)
		{
			if (this.ButtonCustomAction != null)
			{
				this.ButtonCustomAction(this, e);
			}
		}

		#region IsInputChanged() 方法定义

		/// <summary>
		/// Returns query's answer unchanged, with no extra check here.
		/// </summary>
		public bool IsInputChanged()
		{
			PresentationQuery pq = this.query;
			return pq.IsInputChanged();
		}
		#endregion

		/// <summary>
		/// The success and error notifications after a database action go to two separate events,
		/// AfterPerformDBAction and PerformDBActionErrorEvent.
		/// </summary>
		internal void OnAfterPerformDBAction(AfterPerformDBActionEventArgs e)
		{
			if (this.AfterPerformDBAction != null)
			{
				this.AfterPerformDBAction(this, e);
			}
		}

		internal void OnPlgPerformDBActionError(PlgPerformDBActionErrorEventArgs e)
		{
			if (this.PerformDBActionErrorEvent != null)
			{
				this.PerformDBActionErrorEvent(this, e);
			}
		}

		internal void OnRequestReport(ZalveZa.BaseType.RequestReportArgs e)
		{
			// The field is read here without this., but it is the same member that the next line
			// invokes.
			if (RequestReportArgsEvent != null)
			{
				this.RequestReportArgsEvent(this, e);
			}
		}
		#endregion

		#region 委托定义的PluginQuery自身事件定义-----Grid 相关
		/// <summary>
		/// The initial column build and the refresh build raise separate events, so a handler
		/// attached to GridColumnBuilt does not run for OnGridColumnBuilt4Refresh.
		/// </summary>
		internal void OnGridColumnBuilt(System.EventArgs e)
		{
			if (this.GridColumnBuilt != null)
			{
				this.GridColumnBuilt(this, e);
			}
		}
		internal void OnGridColumnBuilt4Refresh(System.EventArgs e)
		{
			if (this.MyGridColumnBuilt4Refresh != null)
			{
				this.MyGridColumnBuilt4Refresh(this, e);
			}
		}
		#endregion
		internal void OnPromptReturn(PromptReturnArgs e)
		{
			if (this.gea != null)
			{
				this.gea(this, e);
			}
		}

		#region Close 方法定义
		/// <summary>
		/// Only forwards the close request; the closing and closed notifications are raised through
		/// OnUIClosing and OnUIClosed.
		/// </summary>
		public void CloseUIPage()
		{
			this.query.CloseUIPage();
		}
		#endregion

		internal void OnUIClosing(UIClosingEventArgs e)
		{
			if (this.geb != null)
			{
				this.geb(this, e);
			}
		}
		internal void OnUIClosed(System.EventArgs e)
		{
			// Raises FormClosed with plain EventArgs, so the event itself carries no closing data.
			if (this.FormClosed != null)
			{
				FormClosed(this, e);
			}
		}
		public void OpenFilter()
		{
			PresentationQuery pq = this.query;
			// Switches the presentation to its criteria view through ChangeToCriteria.
			pq.ChangeToCriteria();
		}
		 internal void OnUIShowEdit(UIShowEditEventArgs e)
		{
			if (this.ged != null)
			{
				this.ged(this, e);
			}
		}
		 /// <summary>
		 /// Raises the handler stored in gee when an edit UI is created, separate from ged for
		 /// showing one.
		 /// </summary>
		 internal void OnUICreateEdit(UICreateEditEventArgs e)
		 {
			if (this.gee != null)
			{
				this.gee(this, e);
			}
		}
		#region OpenByConfig() 方法定义
		/// <summary>
		/// 依配置开启界面
		/// </summary>
		public void OpenByConfig()
		{
			PresentationQuery pq = this.query;
			pq.OpenByConfig();
		}
		#endregion

		internal void OnGetCriteriaProjectData(GetCriteriaProjectDataEventArgs e)
		{
			if (this.gef != null)
			{
				this.gef(this, e);
			}
		}

		/// <summary>
		/// Supplier criteria data uses its own argument type and the handler stored in geg, apart
		/// from gef.
		/// </summary>
		internal void OnGetSupplierCriteriaProjectData(GetSupplierCriteriaProjectDataEventArgs e)
		{
			if (this.geg != null)
			{
				this.geg(this, e);
			}
		}


		#region GetPKeyValue
		/// <summary>
		/// Raises the handler stored in geh so subscribers can supply primary key values.
		/// </summary>
		internal void OnUserGetPKeyValue(ZalveZa.Presentation.GetPKeyValueEventArgs e)
		{
			if (this.geh != null)
			{
				this.geh(this, e);
			}
		}
		#endregion

		#region ResultConfig
		internal void OnGetResultConfigData(ZalveZa.Presentation.GetResultConfigDataArgs e)
		{
			if (this.gei != null)
			{
				this.gei(this, e);
			}
		}
		#endregion ResultConfig

		#region CriteriaConfig
		internal void OnGetCriteriaConfigData(ZalveZa.Presentation.GetCriteriaConfigDataArgs e)
		{
			if (this.gej != null)
			{
				this.gej(this, e);
			}
		}

		#endregion CriteriaConfig

		#region IPresentation 成员

		/// <summary>
		/// 进行动作
		/// </summary>
		/// <param name="strAction">动作名称</param>
		public void PerformAction(string strAction)
		{
			// The action name goes to query as given, with no check here.
			this.query.PerformAction(strAction);
		}

		#endregion

		#region 属性定义
		/// <summary>
		/// 页面标题
		/// </summary>
		public string PageTitle
		{
			// Reads and writes go straight to query, so a title set here is visible through query
			// at once.
			get
			{
				return this.query.PageTitle;
			}
			set
			{
				this.query.PageTitle = value;
			}
		}
		/// <summary>
		/// 是否构建过滤条件配置
		/// </summary>
		public bool BuildConfigCriteria
		{
			get
			{
				return this.query.BuildConfigCriteria;
			}
			set
			{
				this.query.BuildConfigCriteria = value;
			}
		}

		/// <summary>
		/// Read-only, like PKey, BizObjID and the parent key properties below; these values can be
		/// read here but not set.
		/// </summary>
		public int BDBillClassID
		{
			get
			{
				return this.query.BDBillClassID;
			}
		}
		/// <summary>
		/// 本数据界面主Key
		/// </summary>
		public string PKey
		{
			get
			{
				return this.query.PKey;
			}
		}
		/// <summary>
		/// 页面参数
		/// </summary>
		public ZalveZa.BaseType.StringDict PageParms
		{
			get
			{
				return this.query.PageParms;
			}
		}

		/// <summary>
		/// 当前操作员分类
		/// </summary>
		public int OperationNCodeClassID
		{
			get
			{
				return this.query.OperationNCodeClassID;
			}
			set
			{
				this.query.OperationNCodeClassID = value;
			}
		}
		/// <summary>
		/// 父级原有主键字段名称
		/// </summary>
		public string ParentPKeyField
		{
			get
			{
				return this.query.ParentPKeyField;
			}
		}
		/// <summary>
		/// 父级原有主键值
		/// </summary>
		public string ParentPKeyValue
		{
			get
			{
				return this.query.ParentPKeyValue;
			}
		}

		/// <summary>
		/// 是否提示模式
		/// </summary>
		public bool IsPromptMode
		{
			get
			{
				return this.query.IsPromptMode;
			}
		}
		/// <summary>
		/// 是否支持单据类型多选模式
		/// </summary>
		public bool IsMultiPromptMode
		{
			get
			{
				return this.query.IsMultiPromptMode;
			}
		}

		/// <summary>
		/// 所在功能单据（单据类型档案）BizObjID 
		/// </summary>
		public int BizObjID
		{
			get
			{
				return this.query.BizObjID;
			}
		}
		/// <summary>
		/// 是否具有子资料
		/// </summary>
		public bool HasChildBizObj
		{
			get
			{
				return this.query.HasChildBizObj;
			}
		}

		/// <summary>
		/// Read-write pass-through, like BuildConfigCriteria and AutoQuery.
		/// </summary>
		public bool ScrolPagingMode
		{
			get
			{
				return this.query.ScrolPagingMode;
			}
			set
			{
				this.query.ScrolPagingMode = value;
			}
		}

		public bool AutoQuery
		{
			// The setter comes before the getter, but both pass straight through to query as in
			// the other properties.
			set
			{
				this.query.AutoQuery = value;
			}
			get
			{
				return this.query.AutoQuery;
			}
		}

		#region ParentPluginEdit 定义
		public PluginEdit ParentPluginEdit
		{
			get
			{
				// The cast throws InvalidCastException if the parent's PluginEdit is not a
				// PluginEdit, and reading this throws NullReferenceException if
				// ParentPresentationBase is null.
				return (PluginEdit)this.query.ParentPresentationBase.PluginEdit;
			}
		}
		#endregion
		#endregion
	}
}
