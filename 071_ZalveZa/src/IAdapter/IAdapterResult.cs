/*
 * Declares the adapter for a page's result grid. It tracks the current row and reports when it
 * changes. It shows paged data, reads selected, multi-selected and entered rows, and validates
 * what was entered. It also applies data returned from a save back onto the grid rows and adjusts
 * styling, column layout and status.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ZalveZa.IAdapter
{
	public interface IAdapterResult
	{
		void Init(IAdapterResultInitArgs args);
		DataRow CurrentRow { get; }
		int CurrentRowIndex { get; }
		event EventHandler CurrentRowIndexChanged;
		bool IgnoreInputChanged { get; set; }
		void BeforeRefreshResult();
		void AfterRefreshResult();
		bool GridHasError();
		void CreateGridColumn(IAdapterResultCreateColumnArgs args);
		/// <summary>
		/// Shows one page of the view: iToPageIndex is the page to show and iPageTotalCount the
		/// number of pages, and the listed columns are added to hold aggregate values.
		/// </summary>
		void ShowResultData(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns);
		DataTable ReadMultiSelect();
		void ReadMultiInput(ref DataSet dsMultiInput);
		List<DataRow> ReadSelectedLine();
		bool ValidateMultiInput(out bool bInputNotEmpty);
		bool IsInputChanged();
		Dictionary<DataRow, DataRow> GetOriginalAndReturnRelation(DataSet dsReturn);
		/// <summary>
		/// Reports problems through bHasError and strErrorMsg rather than throwing, and
		/// bNotAcceptChanges decides whether the grid rows keep their pending changes.
		/// </summary>
		void TransactReturnData(DataSet dsReturn, bool bNotAcceptChanges, out bool bHasError, out string strErrorMsg);
		void DeleteAllRows();
		void ChangeBlueRedStyle(bool IsRedBill);
		void CalColumnExpressionAllRows(string strCauseByColFieldName);
		void ChangeStatusByParent(string strPageStatusType);
		List<DataGridViewRow> ImportMultiInputData(DataTable dtImport);
		void DataGridViewResultToReport(ref DataTable dtReport);
		/// <summary>
		/// 领式框架2.7 根据配置，设置指定列为冻结列或去掉冻结
		/// </summary>
		/// <param name="iFrozenColCount">前X列为冻结列</param>
		void ChangeGridByUserConfig(int iFrozenColCount, DataTable dtListCustomConfig);
		DataView ReadDataSource();
		/// <summary>
		/// Both values come back through out parameters, a sequence of primary key values and an
		/// index into it.
		/// </summary>
		void GetPKeyValueSeq(out string strPKeyValueSeq, out int iSeqIndex);
	}
}
