using System.Windows.Forms;

namespace ZalveZa.Controls
{
	/// <summary>
	/// Gives a report template access to its hosting presentation, which is typed as object so any
	/// presentation can be assigned.
	/// </summary>
	public interface IReportTemplateConfig
	{
		object Presentation { get; set; }
	}

	/// <summary>
	/// Hands a report template its hosting presentation, as the presentations call it.
	/// </summary>
	public static class ReportTemplateConfigExtensions
	{
		public static void ReportTemplateConfig(this IReportTemplateConfig config, object presentation)
		{
			config.Presentation = presentation;
		}
	}

	/// <summary>
	/// 单元格引用常量数据事件处理者
	/// </summary>
	public delegate void CellPromptConstDataEventHandler(object sender, CellPromptConstDataArgs e);

	/// <summary>
	/// 报表模板控制，提示业务对象创建的事件处理者
	/// </summary>
	public delegate void PromptBizObjCreatedEventHandler(object sender, PromptBizObjCreatedArgs e);

	/// <summary>
	/// 单元格引用提示业务对象创建的事件处理者
	/// </summary>
	public delegate void CellPromptBizObjCreatedEventHandler(object sender, CellPromptBizObjCreatedArgs e);

	/// <summary>
	/// 枚举单元格提示业务对象操作的枚举
	/// </summary>
	public enum enPromptBizObjCreatedAction
	{
		/// <summary>
		/// Tells a handler which prompt operation caused the business object to be created, so it
		/// can configure the object for that case.
		/// </summary>
		GetListData,
		InputPromptStep,
		InputPromptValidating,
		TSEditorSetValue
	}

	/// <summary>
	/// 报表模板控制，提示参数来源的事件处理者
	/// </summary>
	public delegate void PromptParmsNeedEventHandler(object sender, PromptParmsNeedArgs e);

	/// <summary>
	/// 单元格引用提示参数来源的事件处理者
	/// </summary>
	public delegate void CellPromptParmsNeedEventHandler(object sender, CellPromptParmsNeedArgs e);

	/// <summary>
	/// 根据目标页面出现，要求续行导入数据的处理者
	/// </summary>
	public delegate void RowBatchImportEventHandler(object sender, DataGridViewCellEventArgs e);

	/// <summary>
	/// 报表模板控制，提示常量数据的事件处理者
	/// </summary>
	public delegate void PromptConstDataEventHandler(object sender, PromptConstDataArgs e);

	/// <summary>
	/// Raised when cell data is pasted from Excel.
	/// </summary>
	public delegate void CellCopyDataFromExcelEventHandler(object sender, CellCopyDataFromExcelArgs e);

	/// <summary>
	/// Raised when a grid's row count changes.
	/// </summary>
	public delegate void RowCountChangedHandle(object sender, RowCountChangedArgs args);

	/// <summary>
	/// 打开目标页面的时候的事件处理者
	/// </summary>
	public delegate void OpenTargetPageEventHandler(object sender, OpenTargetPageArgs e);
	/// <summary>
	/// Passes back data returned by a multi-row execute.
	/// </summary>
	public delegate void MultiExecuteReturnDataEventHandler(object sender, ZalveZa.UIBase.GetMultiExecuteReturnDataEventArgs e);
}
