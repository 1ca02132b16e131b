/*
 * Declares the adapter behind a query page's criteria area. Besides showing, cancelling and
 * checking the criteria, it manages saved criteria projects, including one that can be flagged as
 * used automatically. It also hands the result grid its frozen columns, sort order and custom
 * column settings.
 */
using System.Data;
using System.Windows.Forms;

using ZalveZa.Presentation;

namespace ZalveZa.IAdapter
{
	public partial interface IAdapterCriteria
	{
		void Init(IAdapterCriteriaInitArgs args);
		void ShowCriteria(bool bDisplay);
		void ShowCriteria(bool bDisplay, string strAutoUsedProjectName);
		void CancelCriteria();
		void ValidateCriteria(out bool passValidation);
		/// <summary>
		/// Gives back the criteria in two parts, one from the field editors and one from the
		/// criteria grid, so callers can use each part separately.
		/// </summary>
		void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria);
		object GetEditorValue(string strFieldName);
		void DeleteProject();
		void SaveProject();
		void ClearProject();
		void ReNameProject();
		void CopyProject();
		void CanCelIsAutoUsed();
		void SaveIsAutoUsed(bool bIsAutoUsed);
		bool IsAutoUsed { get; }
		void OnUILoad(UICriteriaOnLoadArgs uitabPageType); //新增UI界面加载事件
		void GetResultConfig(out int iFrozenColCount, out string[] strOrderBy, out DataTable dtListCustomConfig);
		void CSTUpdateColWidth(string strColName, decimal decWidth_rpt);
		void CSTUpdateColShowSeq(string strColName, int iShowSeq);
		Control.ControlCollection Controls { get; }
	}
}
