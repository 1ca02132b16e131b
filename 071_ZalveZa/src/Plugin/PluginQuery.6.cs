/*
 * Lets a query plugin reach the result list and the filter panel held by `query`, and raises the
 * plugin's events. Most result-list members first check `query.AdapterResult`; the filter members
 * check `query.AdapterCriteria`. Read-style members return null, false or true when the adapter is
 * absent, while members that change state or recalculate throw instead. Grid-only and
 * filter-scheme-only operations downcast to `AdapterResultGrid` or `AdapterCriteriaProject` and
 * throw when the adapter is of another type. The internal `On…` methods pass event arguments to
 * the subscribed handlers, with this plugin as sender, and do nothing when no handler is attached.
 */
namespace ZalveZa.Plugin{
	using System;
	using System.Data;
	using System.Collections.Generic;
	using ZalveZa.IUI;
	using ZalveZa.Presentation;
	using ZalveZa.Adapter;
	using ZalveZa.IAdapter;
	
	/// <summary>
	/// 查询插件专用。
	/// 用于与查询基类进行交互。
	/// </summary>
	public sealed partial class PluginQuery : IPlugin
	{
		/// <summary>
		/// 当前记录
		/// </summary>
		public DataRow CurrentRow
		{
			// Returns null when no result adapter exists yet, so callers must null-check before
			// reading columns from the row.
			get
			{
				if(query.AdapterResult==null)
					return null;
				return query.AdapterResult.CurrentRow;
			}
		}
		/// <summary>
		/// 忽略输入框改变事件。
		/// </summary>
		public bool IgnoreInputChanged
		{
			// Reports false when there is no result adapter, whatever value was set earlier.
			get
			{
				if(query.AdapterResult==null)
					return false;
				return query.AdapterResult.IgnoreInputChanged;
			}
			// With no result adapter the assignment is dropped silently, so a value set before the
			// list is created is lost and the getter keeps returning false.
			set
			{
				if(query.AdapterResult!=null)
					query.AdapterResult.IgnoreInputChanged = value;
			}
		}
		/// <summary>
		/// 读取多选记录
		/// </summary>
		/// <returns></returns>
		public DataTable ReadMultiSelect()
		{
			// Yields null, not an empty table, when the list has not been created.
			if(query.AdapterResult==null)
				return null;
			return query.AdapterResult.ReadMultiSelect();
		}
		/// <summary>
		/// 读取选择的表格行，返回一组数据行的集合
		/// </summary>
		/// <returns></returns>
		public List<DataRow> ReadSelectedLine()
		{
			// Null here means "no list"; an existing list with nothing selected is answered by the
			// adapter itself.
			if(query.AdapterResult==null)
				return null;
			return query.AdapterResult.ReadSelectedLine();
		}
		
		/// <summary>
		/// 读取输入框数据并根据选择的多选数据在参数列填充数据。
		/// </summary>
		/// <param name="dsMultiInput">根据选择的多选数据和输入框值生成的集合信息。</param>
		public void ReadMultiInput(ref DataSet dsMultiInput)
		{
			// With no adapter the call is skipped and `dsMultiInput` keeps whatever the caller
			// passed in; the cast calls the member through the `IAdapterResult` interface.
			if(query.AdapterResult!=null)
				((IAdapterResult)query.AdapterResult).ReadMultiInput(ref dsMultiInput);
		}
		internal void OnReadMultiInput(PlgReadMultiInputArgs e)
		{
			// The null check avoids a NullReferenceException when nothing has subscribed; the same
			// guard-then-invoke pattern is used by every `On…` relay below.
			if(ReadMultiInputEvent!=null)
				ReadMultiInputEvent(this, e);
		}
		/// <summary>
		/// 验证多选的输入值。
		/// </summary>
		/// <param name="bInputNotEmpty">返回是否存在已输入非空值。</param>
		/// <returns>验证是否通过，true 验证通过，false 验证不通过。</returns>
		public bool ValidateMultiInput(out bool bInputNotEmpty)
		{
			// Without a list there is nothing to validate, so the result counts as passed and no
			// non-empty input is reported; both outputs must be assigned before returning.
			if(query.AdapterResult==null)
			{
				bInputNotEmpty = false;
				return true;
			}
			// Both the pass flag and `bInputNotEmpty` come straight from the adapter's own
			// validation.
			return ((IAdapterResult)query.AdapterResult).ValidateMultiInput(out bInputNotEmpty);
		}
		internal void OnValidateMultiInput(ValidateMultiInputEventArgs e)
		{
			if(ValidateMultiInputEvent!=null)
				ValidateMultiInputEvent(this, e);
		}
		/// <summary>
		/// 导入多选数据，将导入的数据匹配到表格中设置为已选择行。
		/// </summary>
		/// <param name="dtImport">导入的数据</param>
		/// <returns>未能读取到的数据行，为空表示无未能读取到的数据。</returns>
		public List<System.Windows.Forms.DataGridViewRow> ImportMultiInputData(DataTable dtImport)
		{
			// Unlike the reading members, importing throws when the list is missing, because
			// matching the rows to the grid needs an existing grid.
			if(query.AdapterResult==null)
				throw new Exception("列表未创建，不能访问。");
			return query.AdapterResult.ImportMultiInputData(dtImport);
		}
		internal void OnImportMultiInputData(PlgImportMultiInputDataEventArgs e)
		{
			if(ImportMultiInputDataEvent!=null)
				ImportMultiInputDataEvent(this, e);
		}
		/// <summary>
		/// 读取数据源
		/// </summary>
		/// <returns></returns>
		public DataView ReadDataSource()
		{
			// Returns null when there is no list to read from.
			if(query.AdapterResult==null)
				return null;
			return query.AdapterResult.ReadDataSource();
		}
		/// <summary>
		/// 当数据源发生变化时，应该调用此方法，以便重新进行公式计算和逻辑计算。
		/// 如果是保存等需要获取修改标志的功能，请不要使用此方法，以免引发保存功能失效
		/// </summary>
		/// <param name="strCauseByColFieldName">所依赖的列名</param>
		public void CalColumnExpressionAllRows(string strCauseByColFieldName)
		{
			// Recalculation throws when no list exists, rather than doing nothing silently.
			if(query.AdapterResult!=null)
				query.AdapterResult.CalColumnExpressionAllRows(strCauseByColFieldName);
			else
                throw new Exception("列表未创建，不能访问。");
		}
		/// <summary>
		/// 当数据源发生变化时，应该调用此方法，以便重新进行公式计算和逻辑计算。
		/// 如果是保存等需要获取修改标志的功能，请不要使用此方法，以免引发保存功能失效
		/// </summary>
		/// <param name="grdTarget">公式所在表格</param>
		/// <param name="strCauseByColFieldName">所依赖的列名</param>
		public void CalColumnExpressionAllRows(ZalveZa.Controls.TSDataGridViewExt grdTarget, string strCauseByColFieldName)
		{
			if(query.AdapterResult!=null)
			{
				// The `as` cast gives null for any result adapter that is not a grid, and that
				// case is turned into an explicit exception below.
				AdapterResultGrid fAdapterResultGrid = query.AdapterResult as AdapterResultGrid;
				if(fAdapterResultGrid!=null)
					fAdapterResultGrid.CalColumnExpressionAllRows(grdTarget, strCauseByColFieldName);
				else
					throw new Exception("AdapterResult 的类型不正确，无法调用 CalColumnExpressionAllRows.");
			}
			else
                throw new Exception("列表未创建，不能访问。");
		}
		/// <summary>
		/// 当你知道某个列表需要大量更改数据时，请首先调用此方法，然后在结束后调用Resume方法，以提升数据更改速度。
		/// 注意不要忘记调用 ResumeGridCellValueChangedCal方法
		/// </summary>
		public void SuspendGridCellValueChangedCal()
		{
			// Calls here must be paired with `ResumeGridCellValueChangedCal`. Both methods repeat
			// their own null and type checks, so either one throws if the list is missing at the
			// time it is called.
			if(query.AdapterResult!=null)
			{
				AdapterResultGrid fAdapterResultGrid = query.AdapterResult as AdapterResultGrid;
				if(fAdapterResultGrid!=null)
					fAdapterResultGrid.SuspendCellValueChangedCal();
				else
					throw new Exception("AdapterResult 的类型不正确，无法调用 SuspendGridCellValueChangedCal.");
			}
			else
                throw new Exception("列表未创建，不能访问。");
		}
		/// <summary>
		/// 当你知道某个列表需要大量更改数据时，请首先调用SuspendGridCellValueChangedCal方法进行某些数据处理，然后在此方法结束后继续调用Resume方法，以提升数据更改速度。
		/// </summary>
		public void ResumeGridCellValueChangedCal()
		{
			// Restores the cell-change calculation that was suspended by the matching Suspend call
			// on the same grid adapter.
			if(query.AdapterResult!=null)
			{
				AdapterResultGrid fAdapterResultGrid = query.AdapterResult as AdapterResultGrid;
				if(fAdapterResultGrid!=null)
					fAdapterResultGrid.ResumeCellValueChangedCal();
				else
					throw new Exception("AdapterResult 的类型不正确，无法调用 ResumeGridCellValueChangedCal.");
			}
			else
                throw new Exception("列表未创建，不能访问。");
		}
		/// <summary>
		/// 当数据源发生变化时，应该调用此方法，以便重新进行公式计算和逻辑计算。
		/// 如果是保存等需要获取修改标志的功能，请不要使用此方法，以免引发保存功能失效。
		/// </summary>
		/// <param name="grdTarget">公式所在表格</param>
		/// <param name="strCauseByColFieldName">所依赖的列名</param>
		/// <param name="iRowIndex">执行计算的行号</param>
		public void CalColumnExpressionOneRow(ZalveZa.Controls.TSDataGridViewExt grdTarget, string strCauseByColFieldName, int iRowIndex)
		{
			// `iRowIndex` is passed on without being checked here, so any range rule is enforced
			// by `AdapterResultGrid`.
			if(query.AdapterResult!=null)
			{
				AdapterResultGrid fAdapterResultGrid = query.AdapterResult as AdapterResultGrid;
				if(fAdapterResultGrid!=null)
					fAdapterResultGrid.CalColumnExpressionOneRow(grdTarget, strCauseByColFieldName, iRowIndex);
				else
					throw new Exception("AdapterResult 的类型不正确，无法调用 CalColumnExpressionOneRow.");
			}
			else
                throw new Exception("列表未创建，不能访问。");
		}
		/// <summary>
		/// 返回原始行数据集合和返回行数据集合的关联关系。
		/// </summary>
		/// <param name="dsReturn">返回数据集。</param>
		/// <returns>关联关系。键是原始数据，值是返回数据行。</returns>
		public Dictionary<DataRow, DataRow> GetOriginalAndReturnRelation(DataSet dsReturn)
		{
			// Returns null, not an empty dictionary, when the list has not been created.
			if(query.AdapterResult==null)
				return null;
			return query.AdapterResult.GetOriginalAndReturnRelation(dsReturn);
		}
		/// <summary>
		/// Relays column-creation arguments to the handler stored in `gcm`, with this plugin as
		/// sender.
		/// </summary>
		internal void OnCreateGridColumn(IAdapterResultCreateColumnArgs e)
		{
			if(gcm!=null)
				gcm(this, e);
		}
		/// <summary>
		/// 当数据源发生变化时，应该调用此方法，以便重新创建Column
		/// </summary>
		public void CreateGridColumn(IAdapterResultCreateColumnArgs args)
		{
			// Rebuilding columns requires an existing list, so a missing adapter throws.
			if(query.AdapterResult==null)
				throw new Exception("列表未创建，不能访问。");
			query.AdapterResult.CreateGridColumn(args);
		}
		/// <summary>
		/// Relays prompt arguments to the handler in `gcn`.
		/// </summary>
		internal void OnPromptPartInput(PlgAdapterResultPromptReturnArgs e)
		{
			if(gcn!=null)
				gcn(this, e);
		}
		/// <summary>
		/// Relays prompt arguments to the handler in `gco`; it takes the same argument type as
		/// `OnPromptPartInput` but uses a separate handler.
		/// </summary>
		internal void OnPromptNoInput(PlgAdapterResultPromptReturnArgs e)
		{
			if(gco!=null)
				gco(this, e);
		}
		/// <summary>
		/// 当你知道DataSet已经修改完毕了吗，请回调本方法让表单处理接收到的数据
		/// </summary>
		/// <param name="dsResult">:已重新编辑过的dataset</param>
		/// <param name="bNotAcceptChanges">是否不在本方法中接受更改</param>
		/// <param name="bHasError">是否遇到错误</param>
		/// <param name="strErrorMsg">错误信息（如果没有遇到错误，就是空了）</param>
		public void TransactReturnData(DataSet dsResult, bool bNotAcceptChanges, out bool bHasError, out string strErrorMsg)
		{
			// There is no adapter check here: the call goes straight to `query`, which assigns
			// `bHasError` and `strErrorMsg`.
			query.TransactReturnData(dsResult, bNotAcceptChanges, out bHasError, out strErrorMsg);
		}
		/// <summary>
		/// Raised with arguments built elsewhere; any handler receives this plugin as sender.
		/// </summary>
		internal void OnTransactReturnData(TransactReturnDataEventArgs e)
		{
			if(TransactReturnDataEvent!=null)
				TransactReturnDataEvent(this, e);
		}
		/// <summary>
		/// 判断Grid是否有错误
		/// </summary>
		/// <returns></returns>
		public bool GridHasError()
		{
			// A list that does not exist yet is reported as having no errors.
			if(query.AdapterResult==null)
				return false;
			return query.AdapterResult.GridHasError();
		}
		internal void OnChangeStatusByParent(PlgChangeStatusByParentEventArgs e)
		{
			if(ChangeStatusByParentEvent!=null)
				ChangeStatusByParentEvent(this, e);
		}
		/// <summary>
		/// Relays to the handler in `gcu`.
		/// </summary>
		internal void OnGetMultiInputLogMoreInfo(GetMultiInputLogMoreInfoEventArgs e)
		{
			if(gcu!=null)
				gcu(this, e);
		}
		/// <summary>
		/// Relays to the handler in `gcv`.
		/// </summary>
		internal void OnRelateFieldValue(PlgCalGetRelateFieldValueEventArgs e)
		{
			if(gcv!=null)
				gcv(this, e);
		}
		/// <summary>
		/// Relays to the handler in `gcw`.
		/// </summary>
		internal void OnRelateFieldValueType(PlgCalGetRelateFieldValueTypeEventArgs e)
		{
			if(gcw!=null)
				gcw(this, e);
		}
		/// <summary>
		/// Relays to the handler in `gcx`.
		/// </summary>
		internal void OnCalSetFieldValue(PlgCalSetFieldValueEventArgs e)
		{
			if(gcx!=null)
				gcx(this, e);
		}
		/// <summary>
		/// Relays to the handler in `gcy`.
		/// </summary>
		internal void OnCalGetSpecialFormula(PlgCalGetSpecialFormulaEventArgs e)
		{
			if(gcy!=null)
				gcy(this, e);
		}
		/// <summary>
		/// Relays to the handler in `gcz`, passing the plain `EventArgs` through unchanged.
		/// </summary>
		internal void OnBeforeGetFocus(EventArgs e)
		{
			if(gcz!=null)
				gcz(this, e);
		}
		/// <summary>
		/// Relays to the handler in `gda`.
		/// </summary>
		internal void OnBeforeLostFocus(EventArgs e)
		{
			if(gda!=null)
				gda(this, e);
		}

		/// <summary>
		/// Relays to the handler in `gdb`.
		/// </summary>
		internal void OnValidateCriteria(ValidateCriteriaEventArgs e)
		{
			if(gdb!=null)
				gdb(this, e);
		}
		/// <summary>
		/// Relays to the handler in `gdc`.
		/// </summary>
		internal void OnPrepareCriteria(PrepareCriteriaEventArgs e)
		{
			if(gdc!=null)
				gdc(this, e);
		}
		/// <summary>
		/// 显示过滤框。
		/// </summary>
		/// <param name="bDisplay"></param>
		/// <param name="strAutoUsedProjectName">自动使用的过滤方案名称。</param>
		public void ShowCriteria(bool bDisplay, string strAutoUsedProjectName)
		{
			// Every filter-panel member throws when `AdapterCriteria` is null, including the
			// reading ones such as `GetCriteriaEditorValue`. This differs from the result-list
			// readers, which return a default instead.
			if(query.AdapterCriteria==null)
				throw new Exception("过滤界面未创建，不能访问。");
			query.AdapterCriteria.ShowCriteria(bDisplay, strAutoUsedProjectName);
		}
		/// <summary>
		/// 利用本方法取消掉过滤的动作
		/// </summary>
		public void CancelCriteria()
		{
			if(query.AdapterCriteria==null)
				throw new Exception("过滤界面未创建，不能访问。");
			query.AdapterCriteria.CancelCriteria();
		}
		/// <summary>
		/// 验证过滤框
		/// </summary>
		/// <param name="passValidation"></param>
		public void ValidateCriteria(out bool passValidation)
		{
			// If this throws, `passValidation` is never assigned, so callers cannot read it after
			// catching the exception.
			if(query.AdapterCriteria==null)
				throw new Exception("过滤界面未创建，不能访问。");
			((IAdapterCriteria)query.AdapterCriteria).ValidateCriteria(out passValidation);
		}
		/// <summary>
		/// 本方法用于准备过滤内容，返回过滤方式的字符串
		/// </summary>
		/// <param name="strFieldsCriteria">表格以外的过滤语句</param>
		/// <param name="strGridCriteria">表格区域的过滤语句</param>
		public void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
		{
			// Both output strings are produced only by the adapter; the throw path leaves them
			// unassigned.
			if(query.AdapterCriteria==null)
				throw new Exception("过滤界面未创建，不能访问。");
			((IAdapterCriteria)query.AdapterCriteria).PrepareCriteria(out strFieldsCriteria, out strGridCriteria);
		}
		/// <summary>
		/// 获取过滤条件框的值
		/// </summary>
		/// <param name="strFieldName">过滤条件框名称</param>
		/// <returns></returns>
		public object GetCriteriaEditorValue(string strFieldName)
		{
			// The value comes back as a plain object, so the caller must cast it to the editor's
			// type.
			if(query.AdapterCriteria==null)
				throw new Exception("过滤界面未创建，不能访问。");
			return query.AdapterCriteria.GetCriteriaEditorValue(strFieldName);
		}
		internal void OnPrepareCriteriaAborted(EventArgs e)
		{
			// Relays the aborted-prepare notification to the handler in `gdd`.
			if(gdd!=null)
				gdd(this, e);
		}
		/// <summary>
		/// 创建新的过滤方案
		/// </summary>
		/// <param name="strDefaultProjectName">默认过滤方案名称</param>
		public void CreateCriteriaProject(ref string strDefaultProjectName)
		{
			if(query.AdapterCriteria==null)
				throw new Exception("过滤界面未创建，不能访问。");
			// Scheme operations work only when the filter adapter is an `AdapterCriteriaProject`;
			// any other adapter type triggers the exception below.
			AdapterCriteriaProject fAdapterCriteriaProject = query.AdapterCriteria as AdapterCriteriaProject;
			if(fAdapterCriteriaProject!=null)
				fAdapterCriteriaProject.CreateCriteriaProject(ref strDefaultProjectName);
			else
				throw new Exception("AdapterCriteria 的类型不正确，无法调用 CreateCriteriaProject.");
		}
		internal void OnCreateCriteriaProject(CreateCriteriaProjectEventArgs e)
		{
			// Relays to the handler in `gde`.
			if(gde!=null)
				gde(this, e);
		}
		/// <summary>
		/// 记住当前正在使用的过滤方案名称
		/// </summary>
		public void RememberCurrentProjectName()
		{
			if(query.AdapterCriteria==null)
				throw new Exception("过滤界面未创建，不能访问。");
			// Uses the same downcast and the same throw rules as `CreateCriteriaProject`.
			AdapterCriteriaProject fAdapterCriteriaProject = query.AdapterCriteria as AdapterCriteriaProject;
			if(fAdapterCriteriaProject!=null)
				fAdapterCriteriaProject.RememberCurrentProjectName();
			else
				throw new Exception("AdapterCriteria 的类型不正确，无法调用 RememberCurrentProjectName.");
		}
		/// <summary>
		/// 保存预定义过滤方案
		/// </summary>
		public void SaveDefaultCriteriaProjectWhileValidate()
		{
			if(query.AdapterCriteria==null)
				throw new Exception("过滤界面未创建，不能访问。");
			// Uses the same downcast rule; a non-project adapter throws instead of skipping the
			// save.
			AdapterCriteriaProject fAdapterCriteriaProject = query.AdapterCriteria as AdapterCriteriaProject;
			if(fAdapterCriteriaProject!=null)
				fAdapterCriteriaProject.SaveDefaultCriteriaProjectWhileValidate();
			else
				throw new Exception("AdapterCriteria 的类型不正确，无法调用 SaveDefaultCriteriaProjectWhileValidate.");
		}
		/// <summary>
		/// 保存过滤管理结果
		/// </summary>
		/// <param name="strCriteriaProject"></param>
		public void SaveCriteriaProject(string strCriteriaProject)
		{
			if(query.AdapterCriteria==null)
				throw new Exception("过滤界面未创建，不能访问。");
			// Passes the scheme name through unchanged; empty or null names are left to the
			// adapter to handle.
			AdapterCriteriaProject fAdapterCriteriaProject = query.AdapterCriteria as AdapterCriteriaProject;
			if(fAdapterCriteriaProject!=null)
				fAdapterCriteriaProject.SaveCriteriaProject(strCriteriaProject);
			else
				throw new Exception("AdapterCriteria 的类型不正确，无法调用 SaveCriteriaProject.");
		}
		internal void OnBeforeSaveCriteriaProject(BeforeSaveCriteriaProjectEventArgs e)
		{
			// Relays to the handler in `gdf`.
			if(gdf!=null)
				gdf(this, e);
		}
		/// <summary>
		/// 当本方法返回None时，将只重新创建过滤框，然后将过滤方案项目的数据填入过滤界面输入框，如果为KeepSPControl将同时创建过滤方案列表
		/// </summary>
		public int CriteriaProjectClearSPType
		{
			// The getter converts the adapter's value with an explicit int cast. Both accessors
			// throw when the filter panel is missing or is not a project adapter.
			get
			{
				if(query.AdapterCriteria==null)
					throw new Exception("过滤界面未创建，不能访问。");
				AdapterCriteriaProject fAdapterCriteriaProject = query.AdapterCriteria as AdapterCriteriaProject;
				if(fAdapterCriteriaProject!=null)
					return (int)fAdapterCriteriaProject.CriteriaProjectClearSPType;
				else
					throw new Exception("AdapterCriteria 的类型不正确，无法访问 CriteriaProjectClearSPType.");
			}
			// The setter assigns the int directly to the adapter property, with no range check
			// here.
			set
			{
				if(query.AdapterCriteria==null)
					throw new Exception("过滤界面未创建，不能访问。");
				AdapterCriteriaProject fAdapterCriteriaProject = query.AdapterCriteria as AdapterCriteriaProject;
				if(fAdapterCriteriaProject!=null)
					fAdapterCriteriaProject.CriteriaProjectClearSPType = value;
				else
					throw new Exception("AdapterCriteria 的类型不正确，无法调用 CriteriaProjectClearSPType.");
			}
		}
		/// <summary>
		/// 返回过滤方案项目数据插入器的SP类型
		/// 当本方法返回None时，将不支持右键菜单调用插入项目功能
		/// </summary>
		public int CriteriaProjectInsertSPType
		{
			// The getter uses the same explicit int conversion and the same two throw conditions
			// as `CriteriaProjectClearSPType`.
			get
			{
				if(query.AdapterCriteria==null)
					throw new Exception("过滤界面未创建，不能访问。");
				AdapterCriteriaProject fAdapterCriteriaProject = query.AdapterCriteria as AdapterCriteriaProject;
				if(fAdapterCriteriaProject!=null)
					return (int)fAdapterCriteriaProject.CriteriaProjectInsertSPType;
				else
					throw new Exception("AdapterCriteria 的类型不正确，无法访问 CriteriaProjectInsertSPType.");
			}
			// The value is stored on the adapter without any validation at this level.
			set
			{
				if(query.AdapterCriteria==null)
					throw new Exception("过滤界面未创建，不能访问。");
				AdapterCriteriaProject fAdapterCriteriaProject = query.AdapterCriteria as AdapterCriteriaProject;
				if(fAdapterCriteriaProject!=null)
					fAdapterCriteriaProject.CriteriaProjectInsertSPType = value;
				else
					throw new Exception("AdapterCriteria 的类型不正确，无法调用 CriteriaProjectInsertSPType.");
			}
		}
		internal void OnGetCriteriaProjectData4Save(PlgGetCriteriaProjectData4SaveEventArgs e)
		{
			// Relays to the handler in `gdg`.
			if(gdg!=null)
				gdg(this, e);
		}
		/// <summary>
		/// 显示所选定的过滤方案
		/// </summary>
		/// <param name="strCriteriaProject"></param>
		/// <param name="displayEvent"></param>
		public void DisplaySelectedProjectCriteria(string strCriteriaProject, AdapterCriteriaProject.enDisplayCriteriaProjectEvent displayEvent)
		{
			// `displayEvent` is an enum nested in `AdapterCriteriaProject`, and it is forwarded
			// together with the scheme name after the same downcast.
			if(query.AdapterCriteria==null)
				throw new Exception("过滤界面未创建，不能访问。");
			AdapterCriteriaProject fAdapterCriteriaProject = query.AdapterCriteria as AdapterCriteriaProject;
			if(fAdapterCriteriaProject!=null)
				fAdapterCriteriaProject.DisplaySelectedProjectCriteria(strCriteriaProject, displayEvent);
			else
				throw new Exception("AdapterCriteria 的类型不正确，无法调用 DisplaySelectedProjectCriteria.");
		}
		internal void OnDisplaySelectedProjectCriteria(PlgDisplaySelectedProjectCriteriaEventArgs e)
		{
			// Relays to the handler in `gdh`.
			if(gdh!=null)
				gdh(this, e);
		}
		internal void OnPrepareGridCriteriaField(PrepareGridCriteriaFieldEventArgs e)
		{
			// Relays to the handler in `gdi`.
			if(gdi!=null)
				gdi(this, e);
		}
	}
}
