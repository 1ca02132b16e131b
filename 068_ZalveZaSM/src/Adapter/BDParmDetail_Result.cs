/*
 * A WinForms result grid for door-parameter detail rows that enforces editing rules between
 * related columns and saves the rows the user modified. Grid events wire the behavior together:
 * prompt handlers narrow the choices offered and fill in dependent columns, begin-edit locks or
 * unlocks cells from the row's current values, and value-changed handlers keep flags consistent
 * and record which saved rows had their formula or use type changed. Validation first checks with
 * the user about those recorded changes, then sends every modified row to a stored procedure in
 * one call. A message returned by the procedure becomes a final yes/no prompt that decides the
 * outcome.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.Presentation;

namespace ZalveZa.SM.Adapter
{
	public partial class BDParmDetail_Result : ItemAttribQueryPage_Result
	{
		public BDParmDetail_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
			: base(dataGrid)
		{
			// Seven grid events are hooked here, so every handler below runs only through the grid
			// and never through direct calls.
			this.grdMain.CellDoubleClick += new DataGridViewCellEventHandler(this.grdMain_CellDoubleClick);
			this.grdMain.CellFormatting += new DataGridViewCellFormattingEventHandler(this.grdMain_CellFormatting);
			this.grdMain.CellPromptConstData += new ZalveZa.Controls.CellPromptConstDataEventHandler(this.grdMain_CellPromptConstData);
			this.grdMain.CellPromptReturn += new ZalveZa.UIControl.CellPromptReturnEventHandler(this.grdMain_CellPromptReturn);
			this.grdMain.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.grdMain_CellBeginEdit);
			this.grdMain.CellPromptBizObjCreated += new ZalveZa.Controls.CellPromptBizObjCreatedEventHandler(this.grdMain_CellPromptBizObjCreated);
			this.grdMain.CellValueChanged += new DataGridViewCellEventHandler(this.grdMain_CellValueChanged);
		}
		private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				if (e.RowIndex < 0)
					return;

				if (e.ColumnIndex >= 0)
				{
					// A row with no saved id yields 0, so the detail dialog opens with id 0 in
					// that case.
					long parmID = this.grdMain["BOMDoorParmID", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt64(this.grdMain["BOMDoorParmID", e.RowIndex].Value);
					SMParamDetail_d oBizChildData = new SMParamDetail_d(parmID);
					ZalveZa.BaseType.RequestPage.ShowDialogPage(oBizChildData);
					// The query runs again after the modal dialog closes, so edits made in the
					// dialog show up in this grid.
					this.Presentation.PerformQuery();
				}
			}
			catch (Exception err)
			{
				ZalveZa.Helper.WinFunction.DealWithError(err);
			}
		}

		private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			try
			{
				if (e.RowIndex < 0)
					return;
				if (e.ColumnIndex < 0)
					return;
				// The ClassifyOptionNCode cell's lock is reset each time the NCodeClassID cell is
				// painted. It is editable only while NCodeClassID is 3, so it follows that column
				// whenever the row repaints.
				if (this.grdMain.Columns[e.ColumnIndex].Name.TrimEnd().Equals("NCodeClassID"))
				{
					int ncode = grdMain["NCodeClassID", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt32(grdMain["NCodeClassID", e.RowIndex].Value);
					if (ncode == 3)
					{
						grdMain["ClassifyOptionNCode", e.RowIndex].ReadOnly = false;
					}
					else
					{
						grdMain["ClassifyOptionNCode", e.RowIndex].ReadOnly = true;
					}
				}
			}
			catch (Exception err)
			{
				ZalveZa.Helper.WinFunction.DealWithError(err);
			}
		}

		private void grdMain_CellPromptConstData(object sender, ZalveZa.Controls.CellPromptConstDataArgs e)
		{
			try
			{
				if (e.ColumnIndex > -1 && e.RowIndex > -1)
				{
					if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ParmCodeContent")
						&& !ZalveZa.AppShop.ApplicationPermission.App_GTCalculate)
					{
						// Without the App_GTCalculate permission, the content prompt hides the
						// constants 50 and 51 and the range 100–120.
						e.CustomerCriteria =
							"ConstValue not in (50,51) and ConstValue not between 100 and 120";
					}
				}
			}
			catch (Exception err)
			{ ZalveZa.Helper.WinFunction.DealWithError(err); }
		}

		private void grdMain_CellPromptReturn(object sender, ZalveZa.UIControl.CellPromptReturnArgs e)
		{
			try
			{
				if (e.ColumnIndex > -1 && e.RowIndex > -1)
				{
					if (grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ParmCodeContent"))
					{
						int ncode = grdMain["ParmCodeContent", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt32(grdMain["ParmCodeContent", e.RowIndex].Value);
						// After a content code is picked, its range fills in a fixed set of
						// dependent columns. For example, 76 gives DBType 0, digits 0, ControlType
						// 4, an empty default, use type 1 and NCodeClassID 2061, while 75 and 77
						// differ only in NCodeClassID (2067 and 2068).
						if (ncode >= 100 && ncode <= 104)
						{
							grdMain["DoorParmDBType", e.RowIndex].Value = 2;
							grdMain["ParmDigitsType", e.RowIndex].Value = 0;
							grdMain["ControlType", e.RowIndex].Value = 4;
							grdMain["DefaultValue", e.RowIndex].Value = DBNull.Value;
							grdMain["DoorParmUseType", e.RowIndex].Value = 1;
							grdMain["NCodeClassID", e.RowIndex].Value = 3;
						}
						else if (ncode >= 75 && ncode <= 77)
						{
							grdMain["DoorParmDBType", e.RowIndex].Value = 0;
							grdMain["ParmDigitsType", e.RowIndex].Value = 0;
							grdMain["ControlType", e.RowIndex].Value = 4;
							grdMain["DefaultValue", e.RowIndex].Value = DBNull.Value;
							grdMain["DoorParmUseType", e.RowIndex].Value = 1;
							if (ncode == 76)
							{
								grdMain["NCodeClassID", e.RowIndex].Value = 2061;
							}
							else if (ncode == 75)
							{
								grdMain["NCodeClassID", e.RowIndex].Value = 2067;
							}
							else
							{
								grdMain["NCodeClassID", e.RowIndex].Value = 2068;
							}
						}
						else if (ncode >= 105 && ncode <= 109)
						{
							grdMain["DoorParmDBType", e.RowIndex].Value = 2;
							grdMain["ParmDigitsType", e.RowIndex].Value = 0;
							grdMain["ControlType", e.RowIndex].Value = 4;
							grdMain["DefaultValue", e.RowIndex].Value = DBNull.Value;
							grdMain["DoorParmUseType", e.RowIndex].Value = 1;
							grdMain["NCodeClassID", e.RowIndex].Value = 2062;
						}
					}
					else if (grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("DoorParmDBType"))
					{
						int dbType = grdMain["DoorParmDBType", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt32(grdMain["DoorParmDBType", e.RowIndex].Value);
						// Digits are kept only for DB type 3, which matches begin-edit, where
						// ParmDigitsType is editable only for that type.
						if (dbType != 3)
						{
							grdMain["ParmDigitsType", e.RowIndex].Value = 0;
						}
						if (dbType == 1)
						{
							grdMain["ControlType", e.RowIndex].Value = 3;
						}
						else
						{
							grdMain["ControlType", e.RowIndex].Value = 1;
						}
					}
					else if (grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ControlType"))
					{
						int controlType = grdMain["ControlType", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt32(grdMain["ControlType", e.RowIndex].Value);
						// Control types 4 and 2 force use type 1. Any other control type resets
						// use type and NCodeClassID to 0, which also locks NCodeClassID at
						// begin-edit.
						if (controlType == 4 || controlType == 2)
						{
							grdMain["DoorParmUseType", e.RowIndex].Value = 1;
						}
						else
						{
							grdMain["DoorParmUseType", e.RowIndex].Value = 0;
							grdMain["NCodeClassID", e.RowIndex].Value = 0;
						}
					}
				}
			}
			catch (Exception err)
			{ ZalveZa.Helper.WinFunction.DealWithError(err); }
		}

		private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			try
			{
				if (e.ColumnIndex > -1 && e.RowIndex > -1)
				{
					// The checks below run in sequence and each can overwrite e.Cancel, so a later
					// block wins. The content-code ranges override the formula/NCodeClassID
					// decision, and the last block decides ParmDigitsType and DoorParmUseType
					// regardless of what came before.
					string strColName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
					if (strColName.Equals("BOMDoorParmFormula"))
					{
						// A DBNull use type gives an empty string here, so the formula cell stays
						// locked until the use type is exactly 2.
						if (grdMain["DoorParmUseType", e.RowIndex].Value.ToString().Equals("2"))
						{
							e.Cancel = false;
						}
						else
						{
							e.Cancel = true;
						}
					}
					else if (strColName.Equals("NCodeClassID"))
					{
						if (grdMain["DoorParmUseType", e.RowIndex].Value.ToString().Equals("1"))
						{
							e.Cancel = false;
						}
						else
						{
							e.Cancel = true;
						}
					}

					// DBNull converts to an empty string and therefore to 0, which falls outside
					// both ranges below.
					int ncode = grdMain["ParmCodeContent", e.RowIndex].Value.ToString() == "" ? 0 : Convert.ToInt32(grdMain["ParmCodeContent", e.RowIndex].Value);
					// For codes 100–109 only the code, name and content cells can be edited, and
					// every other column is cancelled.
					if (ncode >= 100 && ncode <= 109)
					{
						if (strColName.Equals("BOMParmCode")
							|| strColName.Equals("BOMParmName")
							|| strColName.Equals("ParmCodeContent"))
						{
							e.Cancel = false;
						}
						else
						{
							e.Cancel = true;
						}
					}
					else if (ncode >= 75 && ncode <= 77)
					{
						// For codes 75–77 the columns filled by the prompt are locked, and every
						// other column keeps the earlier decision.
						if (strColName == "DoorParmDBType"
							|| strColName == "ParmDigitsType"
							|| strColName == "ControlType"
							|| strColName == "DefaultValue"
							|| strColName == "DoorParmUseType"
							|| strColName == "NCodeClassID")
						{
							e.Cancel = true;
						}
					}

					if (strColName.Equals("ParmDigitsType"))
					{
						int dbType = grdMain["DoorParmDBType", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt32(grdMain["DoorParmDBType", e.RowIndex].Value);
						if (dbType == 3)
						{
							e.Cancel = false;
						}
						else
						{
							e.Cancel = true;
						}
					}
					else if (strColName.Equals("DoorParmUseType"))
					{
						int controlType = grdMain["ControlType", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt32(grdMain["ControlType", e.RowIndex].Value);
						// Use type is locked while the control type is 4 or 2, because the prompt
						// handler sets it to 1 for those types.
						if (controlType == 4 || controlType == 2)
						{
							e.Cancel = true;
						}
						else
						{
							e.Cancel = false;
						}
					}
				}
			}
			catch (Exception err)
			{ ZalveZa.Helper.WinFunction.DealWithError(err); }
		}

		private void grdMain_CellPromptBizObjCreated(object sender, ZalveZa.Controls.CellPromptBizObjCreatedArgs e)
		{
			try
			{
				if (e.ColumnIndex > -1 && e.RowIndex > -1)
				{
					if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("NCodeClassID"))
					{
						// The NCodeClassID prompt always allows the enabled class-90 entries plus
						// 2061, 2067 and 2068. Users with App_GTCalculate also get 3 and 2062, the
						// classes that the prompt handler assigns for codes 100–109.
						string criteria = "(Forbidden=0 and ShowType=90) or NCodeClassID in (2061,2067,2068) ";
						if (ZalveZa.AppShop.ApplicationPermission.App_GTCalculate)
						{
							criteria += " or ( NCodeClassID = 3 or NCodeClassID=2062 )";
						}
						e.CriteriaCustomer = criteria;
					}
				}
			}
			catch (Exception err)
			{
				ZalveZa.Helper.WinFunction.DealWithError(err);
			}
		}

		private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				if (e.ColumnIndex > -1 && e.RowIndex > -1)
				{
					string strColName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
					// Only rows that already have an id are recorded, so new rows never trigger
					// the regenerate-formula confirmation in ValidateMultiInput.
					if (this.grdMain["BOMDoorParmID", e.RowIndex].Value != DBNull.Value
						&& (strColName.Equals("BOMDoorParmFormula") || strColName.Equals("DoorParmUseType")))
					{
						updateColumnList.Add(Convert.ToInt64(grdMain["BOMDoorParmID", e.RowIndex].Value));
					}

					if (strColName.Equals("IsConcernHistoryPrice"))
					{
						// Setting the flag to 1 clears it on every other row, so this path leaves
						// at most one flagged row. Each cleared cell raises this event again, but
						// with a value of 0, so the loop does not repeat.
						if (grdMain["IsConcernHistoryPrice", e.RowIndex].Value.ToString().Equals("1"))
						{
							int rowCount = this.grdMain.Rows.Count;
							for (int i = 0; i < rowCount; i++)
							{
								if (i != e.RowIndex)
								{
									grdMain["IsConcernHistoryPrice", i].Value = 0;
								}
							}
						}
					}
					else if (strColName.Equals("IsRefParmFormula"))
					{
						if (Convert.ToBoolean(this.grdMain["IsRefParmFormula", e.RowIndex].Value))
						{
							// Writing DoorParmUseType raises this event again for that column,
							// which records the row id above. A value of 2 also unlocks the
							// formula cell at begin-edit.
							grdMain["DoorParmUseType", e.RowIndex].Value = 2;
						}
						else
						{
							grdMain["DoorParmUseType", e.RowIndex].Value = 0;
						}
					}
				}
			}
			catch (Exception err)
			{
				ZalveZa.Helper.WinFunction.DealWithError(err);
			}
		}

		public override bool ValidateMultiInput(out bool bInputNotEmpty)
		{
			// Base validation runs first; if it fails, nothing is confirmed or saved.
			bool bValisateResult = base.ValidateMultiInput(out bInputNotEmpty);
			if (!bValisateResult)
				return bValisateResult;

			if (updateColumnList.Count > 0)
			{
				// Declining the prompt returns false without saving and keeps the recorded ids, so
				// the next validation asks again.
				if (ZalveZa.Helper.WinFunction.ShowConfirmMessage("部分参数公式发生修改，系统将对相关物料重新生成公式。是否继续？") == DialogResult.Yes)
				{
					updateColumnList.Clear();
				}
				else
				{
					return false;
				}
			}

			bool bSaveResult;
			string ErrorMsg;
			// The save runs only when no confirmation was needed or it was accepted; a failed or declined save result
			// turns validation false, so the caller sees one combined outcome.
			SaveChange(out bSaveResult, out ErrorMsg);
			if (!bSaveResult)
			{
				bValisateResult = false;
			}

			return bValisateResult;
		}

		protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
		{
			base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
		}

		/// <summary>
		/// bValisateResult starts true and stays true when nothing was modified or the procedure
		/// returns no message. It turns false only when the user declines a returned message.
		/// </summary>
		void SaveChange(out bool bValisateResult, out string ErrorMsg)
		{
			DataTable dtChanged = null, dt = null;
			DataRow dr = null;
			DataView oDataView = null;
			DataSet oDataSet = null;

			bValisateResult = true;
			ErrorMsg = "";

			DataView dvSource = ((AdapterResultGrid)this).ReadDataSource();
			dtChanged = dvSource.Table.Clone();

			foreach (DataRowView drv in dvSource)
			{
				// Only Modified rows are sent, so added or deleted rows do not reach the procedure
				// through this path. ImportRow keeps each row's state in the cloned table.
				if (drv.Row.RowState == DataRowState.Modified)
					dtChanged.ImportRow(drv.Row);
			}

			if (dtChanged.Rows.Count == 0)
			{
				return;
			}

			dt = new DataTable();
			// The changed rows travel as a single DataTable-typed cell of a one-row parameter
			// table, with ReturnMsg as a second column.
			dt.Columns.Add("DTParm", typeof(DataTable));
			dt.Columns.Add("ReturnMsg", typeof(string));
			dr = dt.NewRow();
			dr["DTParm"] = dtChanged;
			dt.Rows.Add(dr);
			// AcceptChanges marks the wrapper row as unchanged; it does not touch the row states
			// inside the nested table.
			dt.AcceptChanges();

			ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(34906, dt, ref oDataView, ref oDataSet);

			if (oDataSet.Tables.Count > 0 && oDataSet.Tables[0].Rows.Count > 0)
			{
				// The first result table's first row carries the procedure's message in
				// "@ReturnMsg"; trailing spaces are trimmed, so an all-blank message counts as no
				// message.
				ErrorMsg = oDataSet.Tables[0].Rows[0]["@ReturnMsg"].ToString().TrimEnd();
				if (ErrorMsg != "")
				{
					if (ZalveZa.Helper.WinFunction.ShowConfirmMessage(ErrorMsg) == DialogResult.Yes)
					{
						bValisateResult = true;
					}
					else
					{
						bValisateResult = false;
					}
				}
			}
		}

		#region ReadSelectedLine列集合(内置)

		/// <summary>
		/// 读取所选择的多行数据(一行一列也为多行数据)
		/// </summary>
		/// <returns>所选择的数据行集合</returns>
		public List<DataRow> ReadSelectedLines()
		{
			// lstIndex removes duplicates by grid row, so several selected cells in one row give a
			// single DataRow. The result keeps the order in which SelectedCells first reaches each
			// row.
			List<DataRow> lstDataRow = new List<DataRow>();
			List<int> lstIndex = new List<int>();

			foreach (DataGridViewCell cell in this.grdMain.SelectedCells)
			{
				if (!lstIndex.Contains(cell.RowIndex))
				{
					lstIndex.Add(cell.RowIndex);
					// The cast assumes each selected row is bound to a DataRowView from the grid's
					// data source.
					lstDataRow.Add(((DataRowView)this.grdMain.Rows[cell.RowIndex].DataBoundItem).Row);
				}
			}
			return lstDataRow;
		}

		#endregion

	}
}
