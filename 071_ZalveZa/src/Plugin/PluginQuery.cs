/*
 * Declares the state and event surface of a query plugin that implements IPlugin: two private
 * references to query objects, a string-keyed parameter map, and a long list of public events
 * grouped by concern (grid, multi-input, calculation, criteria, data retrieval, reporting, form
 * lifecycle and configuration lookup). The file holds no logic. Nothing here assigns the fields or
 * raises the events, so each field stays null until set and each event stays null while it has no
 * subscribers.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using BasicData.Contants;
using BaseType.Biz.Data;
using FastReport;
using FilterOrder;
using CYSAREX.DWPUB.Contants;
using ZalveZa.BaseType;
using ZalveZa.ConfigData;
using ZalveZa.Constants;
using ZalveZa.Constants.CFT;
using ZalveZa.IUI;
using ZalveZa.PERef.DataAccess;
using ZalveZa.Presentation;
using ZalveZa.ReportPreview;
using ZalveZa.UIControl;

namespace ZalveZa.Plugin
{
	public sealed partial class PluginQuery : IPlugin
	{
		/// <summary>
		/// Unassigned here, so it is null until set; any use must come after assignment.
		/// </summary>
		private PresentationQuery query;

		private AdvanceQuery advanceQuery;

		public event GridColumnBuiltEventHandler GridColumnBuilt;

		/// <summary>
		/// This event and GridMultiPromptReturn share one delegate type, so a single handler method
		/// can subscribe to both.
		/// </summary>
		public event PlgAdapterResultPromptReturnEventHandler GridSinglePromptReturn;

		public event PlgAdapterResultPromptReturnEventHandler GridMultiPromptReturn;

		public event PlgReadMultiInputEventHandler ReadMultiInputEvent;

		public event ValidateMultiInputEventHandler ValidateMultiInputEvent;

		public event TransactReturnDataEventHandler TransactReturnDataEvent;

		public event PlgChangeStatusByParentEventHandler ChangeStatusByParentEvent;

		public event PlgImportMultiInputDataEventHandler ImportMultiInputDataEvent;


		/// <summary>
		/// The four calculation events each use their own delegate type, so each needs a handler
		/// with the matching signature.
		/// </summary>
		public event PlgCalGetRelateFieldValueEventHandler CalGetRelateFieldValue;

		public event PlgCalGetRelateFieldValueTypeEventHandler CalGetRelateFieldValueType;

		public event PlgCalSetFieldValueEventHandler CalSetFieldValue;

		public event PlgCalGetSpecialFormulaEventHandler CalGetSpecialFormula;

		public event EventHandler BeforePlaceOrderRule;

		public event EventHandler AfterSetFormulaInfo;

		public event EventHandler HandleCriteriaOtherFieldVisible;



		public event PlgGetCriteriaProjectData4SaveEventHandler GetCriteriaProjectData4Save;

		public event PrepareGridCriteriaFieldEventHandler PrepareGridCriteriaField;

		public event EventHandler AfterBindCriteriaData;

		public event MakeListPageBySPParmTableEventHandler MakeListPageBySPParmTable;


		public event TSGetPageDataEventHandler TSGetPageData;

		public event TSGetOverviewDataEventHandler TSGetOverviewData;

		/// <summary>
		/// TSGetDataBeforeQuery and TSGetDataAfterQuery share TSGetDataEventHandler, so one handler
		/// can serve both.
		/// </summary>
		public event TSGetDataEventHandler TSGetDataBeforeQuery;

		public event TSGetDataEventHandler TSGetDataAfterQuery;

		public event GetOverviewFieldsEventHandler GetOverviewFields;

		public event HandleQueryResultEventHandler HandleQueryResult;

		public event GetQuerySelectOrSPTypeEventHandler GetQuerySelectOrSPType;

		public event EventHandler AfterGetData;



		public event PlgPerformDBActionErrorEventHandler PerformDBActionError;

		public event RequestReportArgsEvnetHandler RequestReportArgs;

		public event EventHandler BeforeOpenReport;

		public event EventHandler BeforePrintReport;

		public event PromptReturnEventHandler RelateQueryPanelPromptReturn;

		public event UIClosingEventHandler FormClosing;

		public event EventHandler FormClosed;

		public event UIShowEditEventHandler OpenEdit;

		public event UIOpenEditEventHandler DoOpenEdit;

		public event GetCriteriaProjectDataEventHandler GetCriteriaProjectData;

		public event GetSupplierCriteriaProjectDataEventHandler GetSupplierCriteriaProjectData;

		public event GetPKeyValueEventHandler GetPKeyValue;

		public event GetResultConfigDataEventHandler GetResultConfigData;

		public event GetCriteriaConfigDataEventHandler GetCriteriaConfigData;

		/// <summary>
		/// With the default comparer, string keys match case-sensitively. Add throws on a duplicate
		/// key, while the indexer overwrites the existing value.
		/// </summary>
		private Dictionary<string, object> qParms;
	}
}
