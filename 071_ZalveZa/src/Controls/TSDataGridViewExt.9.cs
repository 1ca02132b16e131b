using System.Data;

using ZalveZa.UIControl;

namespace ZalveZa.Controls
{
	/// <summary>
	/// 自定义TSDataGridView
	/// </summary>
	public partial class TSDataGridViewExt : TSDataGridView
	{
		#region 使用Excel导入，行列对调导入
		/// <summary>
		/// 数据导入委托
		/// </summary>
		internal delegate void ExcelImportWorkHandler(
			DataTable dtExcelData, int iCurrentColumnIndex, int iCurrentRowIndex,
			string strColumnNameFirst, frmGridParse frmProgress);
		#endregion
	}
}
