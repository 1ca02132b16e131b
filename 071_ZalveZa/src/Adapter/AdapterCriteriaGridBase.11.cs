/*
 * Fills the query project's criteria screen when a project is displayed. It resets the visible
 * criteria editors, then loads the saved criteria cases into them, and, when the quick-filter
 * conditions hold, takes values from jgy and locks those editors read-only. It then binds the
 * criteria grid to jgo, rebuilds the order-field table from a comma list of triples, merges the
 * saved result-column settings into listFieldTable, and sets the option checkboxes from the first
 * project row. OnUILoad stores a tab page in jgv and starts a timer whose ticks call
 * FormAdapter_AfterFormBindControl. Later sections overwrite editor values set by earlier ones, so
 * their order matters.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.Helper;
using ZalveZa.AppConfig;
using ZalveZa.Presentation;
using ZalveZa.Controls;
using ZalveZa.IAdapter;

namespace ZalveZa.Adapter
{
	public abstract partial class AdapterCriteriaGridBase: AdapterCriteriaProject, IAdapterCriteria
	{
		/// <summary>
		/// Each later section wins over the ones before it: configured defaults, then saved case
		/// values, then page parameters (default project only), then quick-filter values.
		/// </summary>
		protected override void OnDisplaySelectedProjectCriteria(DisplaySelectedProjectCriteriaEventArgs e)
		{

			DataView projectRows;
			DataView criteriaCases;
			DataView criteriaFields;
			DataView resultFields;
			string orderby;

			AdapterCriteriaProject.enDisplayCriteriaProjectEvent eType;

			DataRowView criteriaCase;

			byte gridLocation;
			string fieldLogic;

			bool blnIsDefaultProjectCriteria;
			bool blnUseQuickFilter;

			DataRow drCriteria;

			projectRows = e.ProjectData;
			criteriaCases = e.ProjectFieldData;
			criteriaFields = e.ProjectGridData;
			resultFields = e.CSTResultData;
			orderby = e.DefaultOrderBy;
			eType = e.DisplayEvent;

			// (blnIsDefaultProjectCriteria = 是否是默认的工程查询条件)
			blnIsDefaultProjectCriteria = e.CriteriaProject == MC_strDefaultCriteriaProjectName;

			// The quick filter applies only when all four hold: the Normal client flag, a
			// logged-in supplier, at least one element of WinFunction.etx passing jjs, and a
			// non-null jgy.
			blnUseQuickFilter =
				Settings.ClientSoftFlag == Settings.enClientSoftFlag.Normal
				&& WinFunction.LoginSupplierID.HasValue
				&& Array.Exists<int>(WinFunction.etx, new Predicate<int>(jjs))
				&& jgy != null;

			#region set default values

			for (int intCriteriaIndex = 0; intCriteriaIndex < adapterCriteriaInitArgs.CriteriaConfig.Rows.Count; intCriteriaIndex++)
			{
				drCriteria = adapterCriteriaInitArgs.CriteriaConfig.Rows[intCriteriaIndex];

				// Hidden criteria are skipped in every pass, so their editors keep whatever value
				// they already held.
				if (!Convert.ToBoolean(drCriteria["Visible"]))
				{
					continue;
				}

				string fieldName = drCriteria["FieldName"].ToString().Trim();
				ITSEditor editor = GetEditor(fieldName);

				if (editor != null)
				{
					// Clearing the value first means a field with no default does not keep the
					// value from the previously displayed project.
					editor.Value4DB = null;
				}

				string defaultValue = drCriteria["DefaultValue"].ToString().Trim();

				if (defaultValue.Trim() != "")
				{
					editor.Value4DB = WinFunction.ConvertStrObjToVarObj(defaultValue);
				}

				// For a non-default project, page parameters override the configured default here;
				// the default project gets them in a later pass, after the saved cases.
				if (!blnIsDefaultProjectCriteria && PageParms.ContainsKey(fieldName))
				{
					editor.Value4DB = PageParms[fieldName];
				}
			}

			#endregion

			#region show criteria

			for (int intCaseIndex = 0; intCaseIndex < criteriaCases.Count; intCaseIndex++)
			{
				criteriaCase = criteriaCases[intCaseIndex];

				gridLocation = Convert.ToByte(criteriaCase["FieldLocation"]);
				fieldLogic = criteriaCase["FieldName"].ToString().Trim();
				string fieldValue = criteriaCase["FieldValue"].ToString().Trim();

				// Only location-0 cases are bound to editors here; other locations are shown in
				// the criteria grid below.
				if (gridLocation != 0)
				{
					continue;
				}

				ITSEditor etr = GetEditor(fieldLogic);

				if (etr == null)
				{
					continue;
				}

				if (blnUseQuickFilter)
				{
					// If jgy has a non-empty location-0 entry for this field, its value replaces
					// the saved case value and the editor becomes read-only.
					jgy.RowFilter =
						string.Format(
						"FieldLocation = 0 and FieldName = '{0}' and isnull(FieldValue, '') <> ''", fieldLogic);

					if (jgy.Count > 0)
					{
						fieldValue = jgy[0]["FieldValue"].ToString().Trim();
						etr.ReadOnly = true;
					}
				}

				etr.Value4DB = fieldValue;
			}

			#endregion

			#region use PageParms

			if (blnIsDefaultProjectCriteria)
			{
				for (int intConfigIndex = 0; intConfigIndex < adapterCriteriaInitArgs.CriteriaConfig.Rows.Count; intConfigIndex++)
				{
					drCriteria = adapterCriteriaInitArgs.CriteriaConfig.Rows[intConfigIndex];

					if (!Convert.ToBoolean(drCriteria["Visible"]))
					{
						continue;
					}

					string paramName = drCriteria["FieldName"].ToString().Trim();
					ITSEditor paramEditor = GetEditor(paramName);

					if (PageParms.ContainsKey(paramName))
					{
						paramEditor.Value4DB = PageParms[paramName];
					}

					// A range criterion keeps its upper bound in a second editor named with the
					// suffix TO, so field Amount pairs with AmountTO and takes
					// PageParms["AmountTO"] when it exists.
					if (!Convert.ToBoolean(drCriteria["RangeInput"]))
					{
						continue;
					}

					string paramNameTo = paramName + "TO";
					ITSEditor paramEditorTo = GetEditor(paramNameTo);

					if (paramEditorTo != null && PageParms.ContainsKey(paramNameTo))
					{
						paramEditorTo.Value4DB = PageParms[paramNameTo];
					}
				}
			}

			#endregion

			#region quick filter

			// All quick-filter values are pushed into editors only when there are no saved cases
			// to keep: either the default project or a project with zero cases.
			bool blnNoCriteriaCases = blnIsDefaultProjectCriteria || criteriaCases.Count == 0;

			if (blnNoCriteriaCases && blnUseQuickFilter && jgy != null)
			{
				jgy.RowFilter = "FieldLocation = 0 and isnull(FieldValue, '') <> ''";

				foreach (DataRowView drvQuickFilter in jgy)
				{
					string filterName = drvQuickFilter["FieldName"].ToString().Trim();
					ITSEditor filterEditor = GetEditor(filterName);

					if (filterEditor == null)
					{
						continue;
					}

					filterEditor.Value4DB = drvQuickFilter["FieldValue"].ToString().Trim();
					filterEditor.ReadOnly = true;
				}
			}

			#endregion

			#region show criteria grid

			grdCriteria.DataSource = null;

			jgo = criteriaFields.ToTable();

			// With no saved grid criteria, the quick filter's location-1 rows, sorted by
			// CustomCriteriaID, fill the grid instead.
			if (blnUseQuickFilter && jgo.Rows.Count == 0)
			{
				jgy.RowFilter = "FieldLocation = 1";
				jgy.Sort = "CustomCriteriaID";
				jgo = jgy.ToTable();
			}

			if (jgo.Rows.Count > 0)
			{
				DataRow drFirstCriteria = jgo.Rows[0];

				// The first grid row must carry no FieldLogic value; AcceptChanges commits this
				// change so the row is not left marked as modified.
				if (drFirstCriteria["FieldLogic"].ToString().Trim() != "")
				{
					drFirstCriteria["FieldLogic"] = DBNull.Value;
					jgo.AcceptChanges();
				}
			}

			grdCriteria.DataSource = jgo.DefaultView;

			// CreateCriteriaControls runs on every display except a cancel.
			if (eType != enDisplayCriteriaProjectEvent.OnCancel)
			{
				CreateCriteriaControls();
			}

			#endregion

			#region show order fields

			if (lstOrderFields != null)
			{
				// orderFieldTable is emptied even when there is no project row; in that case the
				// frozen column count becomes 0 and both checkboxes become checked.
				orderFieldTable.Clear();

				string strOrderBy = "";
				int intFrozenColCount = 0;
				bool blnListUseDefault = true;
				bool blnOrderUseDefault = true;

				if (projectRows != null && projectRows.Count > 0)
				{
					DataRowView drvProject = projectRows[0];

					strOrderBy = drvProject["OrderBy"].ToString().Trim();
					intFrozenColCount = Convert.ToInt32(drvProject["FrozenColCount"]);
					blnListUseDefault = Convert.ToBoolean(drvProject["ListUseDefault"]);
					blnOrderUseDefault = Convert.ToBoolean(drvProject["OrderUseDefault"]);

					// When OrderUseDefault is set, the stored OrderBy is ignored and
					// e.DefaultOrderBy is parsed instead.
					if (blnOrderUseDefault)
					{
						strOrderBy = orderby;
					}

					if (strOrderBy != "")
					{
						// Items are read in groups of three: field name, an unused middle item,
						// then direction. "Name,x,A,Date,x,D" gives Name ascending and Date
						// descending, and any direction other than A counts as descending.
						// Leftover items that do not fill a group are dropped, so 7 items give 2
						// rows.
						string[] orderItems = strOrderBy.Split(',');

						using (DataView dvwFields = new DataView(adapterCriteriaInitArgs.CriteriaConfig))
						{
							int intOrderCount = orderItems.Length / 3;

							for (int intOrderIndex = 0; intOrderIndex < intOrderCount; intOrderIndex++)
							{
								string orderFieldName = orderItems[intOrderIndex * 3].Trim();
								string sortDirection = orderItems[intOrderIndex * 3 + 2].Trim().ToUpper();

								DataRow drOrder = orderFieldTable.NewRow();
								drOrder["FieldName"] = orderFieldName;

								if (sortDirection == "A")
								{
									drOrder["SortAsc"] = 1;
									drOrder["SortDesc"] = 0;
								}
								else
								{
									drOrder["SortAsc"] = 0;
									drOrder["SortDesc"] = 1;
								}

								dvwFields.RowFilter = "FieldName='" + orderFieldName + "'";

								// DataType and FieldCaption are copied only when exactly one
								// config row has that field name; otherwise they stay unset.
								if (dvwFields.Count == 1)
								{
									DataRowView drvField = dvwFields[0];
									drOrder["DataType"] = drvField["DataType"];
									drOrder["FieldCaption"] = drvField["FieldCaption"];
								}

								orderFieldTable.Rows.Add(drOrder);
							}
						}
					}
				}

				jgb.Value = intFrozenColCount;
				chkOrderUseDefault.Checked = blnOrderUseDefault;
				chkListUseDefault.Checked = blnListUseDefault;
			}

			#endregion

			#region show list fields

			if (grdList != null)
			{
				grdList.DataSource = null;

				using (DataView tmpFieldMapping = new DataView(listFieldTable))
				{
					for (int intResultIndex = 0; intResultIndex < resultFields.Count; intResultIndex++)
					{
						DataRowView drv2 = resultFields[intResultIndex];

						string fn;
						fn = drv2["MappingName"].ToString().Trim();

						tmpFieldMapping.RowFilter = "MappingName='" + fn + "'";

						// Saved display settings are copied only when exactly one listFieldTable
						// row has this mapping name; result fields with no match are ignored.
						if (tmpFieldMapping.Count == 1)
						{

							#region Update OrderFields, Set Visible Property

							DataRow drInDataSource;
							drInDataSource = tmpFieldMapping[0].Row;

							drInDataSource["Visible"] = drv2["Visible"];
							drInDataSource["PrintDisplay"] = drv2["PrintDisplay"];
							drInDataSource["ColumnNeedSum"] = drv2["ColumnNeedSum"];
							drInDataSource["ShowSeq"] = drv2["ShowSeq"];
							drInDataSource["Alignment"] = drv2["Alignment"];
							drInDataSource["Width_rpt"] = drv2["Width_rpt"];
							// A missing report width falls back to the literal rounded to two
							// decimals, which is 32.05.
							if (drInDataSource["Width_rpt"] == DBNull.Value)
							{
								drInDataSource["Width_rpt"] =
									Math.Round(32.051282051282051282051282051m, 2);
							}

							#endregion

						}
					}

					#region sort here

					tmpFieldMapping.RowFilter = "";
					// Visible columns are sorted first, then by ShowSeq. Rebuilding listFieldTable
					// from this sorted copy gives its rows the same order as the display, and the
					// using block disposes the copy after Merge.
					tmpFieldMapping.Sort = "Visible desc,ShowSeq";

					using (DataTable tmpUsedFieldMapping = tmpFieldMapping.ToTable())
					{
						listFieldTable.Clear();
						listFieldTable.Merge(tmpUsedFieldMapping);
					}

					#endregion
				}

				grdList.DataSource = listFieldTable.DefaultView;
			}

			#endregion

			#region set quick filter options

			if (projectRows != null && projectRows.Count > 0)
			{
				DataRowView drvOptions = projectRows[0];

				// A blank value, including DBNull, which converts to an empty string, is treated
				// as false instead of being passed to Convert.ToBoolean.
				bool blnIsAutoUsed =
					drvOptions["IsAutoUsed"].ToString().Trim() != ""
					? Convert.ToBoolean(drvOptions["IsAutoUsed"])
					: false;

				bool blnAutoClearQuickFilter =
					drvOptions["AutoClearQuickFilter"].ToString().Trim() != ""
					? Convert.ToBoolean(drvOptions["AutoClearQuickFilter"])
					: false;

				bool blnDisableQuickFilter =
					drvOptions["DisableQuickFilter"].ToString().Trim() != ""
					? Convert.ToBoolean(drvOptions["DisableQuickFilter"])
					: false;

				chkIsAutoUsed.Checked = blnIsAutoUsed;

				if (chkAutoClearQuickFilter != null)
				{
					chkAutoClearQuickFilter.Checked = blnAutoClearQuickFilter;
				}

				if (chkDisableQuickFilter != null)
				{
					chkDisableQuickFilter.Checked = blnDisableQuickFilter;
				}
			}

			#endregion

		}

		/// <summary>
		/// Starts a timer handled by FormAdapter_AfterFormBindControl and picks the active tab page from the load type; tpOrder
		/// and any unknown type both select tabPageOrder.
		/// </summary>
		public virtual void OnUILoad(UICriteriaOnLoadArgs uitabPageType)
		{
			// No interval is set, so the timer uses the default interval, and this method never
			// stops it.
			Timer t = new Timer();
			t.Tick += new EventHandler(FormAdapter_AfterFormBindControl);
			t.Enabled = true;

			UICriteriaOnLoadArgs.enTabPageType tabPageType = uitabPageType.TabPageType;
			switch (tabPageType)
			{
				case UICriteriaOnLoadArgs.enTabPageType.tpQuery:
					this.jgv = tabPageFilter;
					break;
				case UICriteriaOnLoadArgs.enTabPageType.tpResult:
					this.jgv = tabPageList;
					break;
				case UICriteriaOnLoadArgs.enTabPageType.tpOrder:
					this.jgv = tabPageOrder;
					break;
				default:
					this.jgv = tabPageOrder;
					break;
			}
		}

	}
}
