/*
 * Prepares data for an optimized bill-of-materials report preview. It collects distinct
 * BOMHeaderID values from the request's first table, loads the matching detail rows, and sums
 * quantities per key into a summary table. It then shows frmOptimizeConfig to get an optimization
 * result and registers each table as a named report data source. The other helpers query accessory
 * files, and build one row per BOM header with a column per displayable parameter. Each remote
 * call returns its status through result, error and message references, which are then passed to
 * ParseDBReturn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using App.TableMapping;
using Reporting2;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.SM_Rpt.Controls;

namespace BomReports4
{
	internal class BomReportHelper
	{
		/// <summary>
		/// e must be a RequestReportArgs whose DataSource is a DataSet. The user declining a
		/// prompt, or the dialog giving no result, ends the method with an exception whose message
		/// is empty.
		/// </summary>
		public static void PreviewOptimizedBom(object e)
		{
			RequestReportArgs args = (RequestReportArgs)e;
			args.Handled = true;
			DataTable sourceTable = ((DataSet)args.DataSource).Tables[0];
			ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);
			DataTable selectedTable = sourceTable;
			if (selectedTable.Rows.Count == 0)
			{
				// The prompt defaults to the second button, and answering No aborts.
				if (DialogResult.No == ZalveZa.Helper.WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2))
				{
					throw new Exception("");
				}
				selectedTable = sourceTable;
			}
			// Builds a comma-separated list of distinct, non-empty IDs. Wrapping both the list and
			// the candidate in commas stops "12" matching inside "112", so the IDs 12, 112, 12
			// give "12,112".
			string headerIds = "";
			IEnumerator enumerator = selectedTable.Rows.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					string headerId = ((DataRow)enumerator.Current)["BOMHeaderID"].ToString().TrimEnd();
					if (headerId != "" && !("," + headerIds + ",").Contains("," + headerId + ","))
					{
						if (headerIds != "")
						{
							headerIds += ",";
						}
						headerIds += headerId;
					}
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
					disposable.Dispose();
			}
			DataView headerView = null;
			DataTable detailTable = null;
			DataTable summaryTable = null;
			if (headerIds != "")
			{
				// The ID list is placed inside an IN( ) filter, so it must contain only
				// comma-separated values.
				headerView = LoadBomHeaderView(headerIds);
				if (headerView != null)
				{
					detailTable = headerView.Table;
					// Simulated rows are used only when nothing was returned, there is no template
					// config and BizObjID is 99999.
					if (detailTable.Rows.Count == 0 && args.ReportTemplateConfig == null && args.BizObjID == 99999)
					{
						SimulatedDataFiller.FillFromSimulation(2, ref detailTable);
					}
					// Clone copies the columns but no rows, so the summary starts empty with the
					// detail table's schema.
					summaryTable = detailTable.Clone();
					Dictionary<string, DataRow> summaryRows = new Dictionary<string, DataRow>();
					for (int rowIndex = 0; rowIndex < detailTable.Rows.Count; rowIndex++)
					{
						DataRow detailRow = detailTable.Rows[rowIndex];
						// Only rows whose trimmed BOMDoorFormulaType is "0" are summarized; all
						// other rows appear only in the detail source.
						if (detailRow["BOMDoorFormulaType"].ToString().Trim() != "0")
						{
							continue;
						}
						string itemCode = detailRow["ChildItemNCodeID"].ToString().Trim();
						string attrib1 = detailRow["ItemAttrib1Value"].ToString().Trim();
						string attrib4 = detailRow["ItemAttrib4Value"].ToString().Trim();
						string direction = detailRow["InStallDirection"].ToString().Trim();
						// Rows that share item code, attribute 4, direction and attribute 1 merge
						// into one summary row.
						string key = itemCode + "_" + attrib4 + "_" + direction + "_" + attrib1;
						decimal childQty;
						decimal invoiceQty;
						// A blank quantity counts as zero; any other text goes through
						// Convert.ToDecimal, which throws on non-numeric text.
						if (detailRow["ChildItemQty"].ToString().Trim() == "")
						{
							childQty = decimal.Zero;
						}
						else
						{
							childQty = Convert.ToDecimal(detailRow["ChildItemQty"].ToString().Trim());
						}
						if (detailRow["InvoiceQty"].ToString().Trim() == "")
						{
							invoiceQty = decimal.Zero;
						}
						else
						{
							invoiceQty = Convert.ToDecimal(detailRow["InvoiceQty"].ToString().Trim());
						}
						// ChildItemQty in the summary holds the sum of InvoiceQty × ChildItemQty.
						// For example, rows (2, 3) and (1.5, 4) under one key give 6 + 6 = 12. The
						// first row of each key supplies every other column.
						if (summaryRows.ContainsKey(key))
						{
							summaryRows[key]["ChildItemQty"] = Convert.ToDecimal(summaryRows[key]["ChildItemQty"]) + invoiceQty * childQty;
						}
						else
						{
							DataRow summaryRow = summaryTable.NewRow();
							summaryRow.ItemArray = detailRow.ItemArray;
							summaryRow["ChildItemQty"] = invoiceQty * childQty;
							summaryTable.Rows.Add(summaryRow);
							summaryRows.Add(key, summaryRow);
						}
					}
				}
			}
			// The dialog works on the loaded detail table and exposes its outcome in
			// DTOptimizeResult once it closes.
			frmOptimizeConfig optimizeForm = new frmOptimizeConfig(headerView.Table);
			ZalveZa.BaseType.RequestPage.ShowDialogPage(optimizeForm);
			DataTable optimizeResult = null;
			if (optimizeForm.DTOptimizeResult == null)
			{
				ZalveZa.Helper.WinFunction.ShowConfirmMessage("没有优化结果，无法预览优化单！");
				throw new Exception("");
			}
			optimizeResult = optimizeForm.DTOptimizeResult;
			ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);
			// The selected rows are registered under the report's first data name.
			args.ReportParms.AddDataSource((string)args.ReportParms.GetDataName(0), (string)null, selectedTable, (Dictionary<string, string>)null);
			TableBizObjMapper.EnsureTableBizObj(args, selectedTable);
			if (headerView != null)
			{
				args.ReportParms.AddDataSource("销售订单子物料明细", (string)null, detailTable, (Dictionary<string, string>)null);
				// Clearing the name lets DataSet.Tables.Add assign a default TableN name. Here a
				// copy is added, while the summary table below is added itself.
				detailTable.TableName = "";
				((DataSet)args.DataSource).Tables.Add(detailTable.Copy());
			}
			if (summaryTable != null)
			{
				args.ReportParms.AddDataSource("型材子物料汇总", (string)null, summaryTable, (Dictionary<string, string>)null);
				summaryTable.TableName = "";
				((DataSet)args.DataSource).Tables.Add(summaryTable);
			}
			if (optimizeResult != null)
			{
				args.ReportParms.AddDataSource("优化结果", (string)null, optimizeResult, (Dictionary<string, string>)null);
				((DataSet)args.DataSource).Tables.Add(optimizeResult.Copy());
			}
		}

		/// <summary>
		/// Returns the default view of the header table built by BuildBomHeaderTable and drops the
		/// per-header parameter values.
		/// </summary>
		private static DataView BuildBomHeaderView(List<string> headerIds)
		{
			BuildBomHeaderTable(headerIds, out DataTable headerTable, out Dictionary<long, DataTable> parmValues);
			return headerTable.DefaultView;
		}

		/// <summary>
		/// headerIds is a comma-separated ID string that is inserted into the filter as it stands.
		/// </summary>
		private static DataView LoadBomHeaderView(string headerIds)
		{
			int result = 0;
			enDataProxyError error = default(enDataProxyError);
			string message = "";
			DataView view = WSSynCaller.GetOnePage(false, 55300, "BOMHeaderID in( " + headerIds + ")", ref result, ref error, ref message);
			ZalveZa.Helper.WinFunction.ParseDBReturn(result, error, message);
			return view;
		}

		/// <summary>
		/// bizObjId is concatenated into the filter text without quotes, so it must be numeric.
		/// </summary>
		private static DataView LoadBizObjView(string bizObjId)
		{
			int result = 0;
			enDataProxyError error = default(enDataProxyError);
			string message = "";
			DataView view = WSSynCaller.GetOnePage(false, 19600, "BizObjID =" + bizObjId, ref result, ref error, ref message);
			ZalveZa.Helper.WinFunction.ParseDBReturn(result, error, message);
			return view;
		}

		/// <summary>
		/// Saves the Image as GIF into a memory stream and returns the bytes; the stream is closed
		/// in finally.
		/// </summary>
		private static byte[] ImageToBytes(object image)
		{
			System.IO.MemoryStream stream = null;
			try
			{
				stream = new MemoryStream();
				((Image)image).Save(stream, ImageFormat.Gif);
				return (byte[])stream.ToArray();
			}
			catch (ArgumentNullException ex)
			{
				throw ex;
			}
			finally
			{
				stream.Close();
			}
		}

		/// <summary>
		/// Returns null data and empty content when no accessory matches. A row whose AccessoryData
		/// is DBNull yields its AccessoryContent text instead, and otherwise the binary data is
		/// returned. The bill type is fixed at 0.
		/// </summary>
		public static void LoadAccessoryData(long billId, object fileName, out string content, out byte[] data)
		{
			data = null;
			content = "";
			long accessoryBillId = billId;
			byte accessoryBillType = 0;
			int result = 0;
			enDataProxyError error = default(enDataProxyError);
			string message = "";
			// Single quotes are doubled so the file name stays inside the quoted SQL literal.
			string safeFileName = fileName == null ? "" : fileName.ToString().Replace("'", "''");
			DataView accessoryView = WSSynCaller.GetOnePage(false, 49802, (string)("AccessoryBillID= " + accessoryBillId + " and AccessoryBillType =" + accessoryBillType + " and AccessoryFileName = '" + safeFileName + "'"), ref result, ref error, ref message);
			ZalveZa.Helper.WinFunction.ParseDBReturn(result, error, message);
			if (accessoryView.Count <= 0)
			{
				return;
			}
			if (((DataRowView)accessoryView[0])["AccessoryData"] == DBNull.Value)
			{
				content = ((DataRowView)accessoryView[0])["AccessoryContent"].ToString();
				return;
			}
			data = ((DataRowView)accessoryView[0])["AccessoryData"] as byte[];
		}

		public static void BuildBomHeaderTable(List<string> headerIds, out DataTable headerTable, out Dictionary<long, DataTable> parmValues)
		{
			headerTable = new DataTable();
			parmValues = new Dictionary<long, DataTable>();
			string idList = "";
			for (int i = 0, count = headerIds.Count; i < count; i++)
			{
				if (idList != "")
				{
					idList += ",";
				}
				idList += headerIds[i];
			}
			// A one-row input table in which only BOMHeaderIDstr is set; the other columns stay
			// DBNull.
			DataTable inTable = new DataTable("IN");
			inTable.Columns.Add("SessionID", typeof(long));
			inTable.Columns.Add("LoginName", typeof(string));
			inTable.Columns.Add("BOMHeaderIDstr", typeof(string));
			inTable.Columns.Add("DTAllParm", typeof(DataTable));
			inTable.Columns.Add("DTParmValue", typeof(DataTable));
			DataRow inRow = inTable.NewRow();
			inRow["BOMHeaderIDstr"] = idList;
			inTable.Rows.Add(inRow);
			inTable.AcceptChanges();
			int result = 0;
			enDataProxyError error = default(enDataProxyError);
			string message = "";
			int returnValue = 0;
			DataView outView = null;
			DataSet outSet = null;
			string errorText = "";
			int errorCode = 0;
			WSSynCaller.Execute(1000113, inTable, "", ref outView, ref outSet, ref result, ref error, ref message, ref returnValue);
			ZalveZa.Helper.WinFunction.ParseDBReturn(result, error, message, returnValue, ref errorText, out errorCode);
			// A non-zero result, a non-default error or a non-empty message throws, carrying the
			// errorText filled by ParseDBReturn.
			if (result != 0 || error != default(enDataProxyError) || message != "")
			{
				throw new Exception(errorText);
			}
			if (outSet != null && outSet.Tables.Count > 0 && outSet.Tables[0].Rows.Count > 0)
			{
				// The output row carries two nested DataTables, the parameter definitions and the
				// per-header values.
				DataTable allParms = outSet.Tables[0].Rows[0]["@DTAllParm"] as DataTable;
				DataView parmValueView = new DataView(outSet.Tables[0].Rows[0]["@DTParmValue"] as DataTable);
				// Only parameters with ParamType 0 and a non-zero IsDisplay become columns.
				DataRow[] displayParms = allParms.Select("ParamType = 0 and IsDisplay <> 0");
				headerTable.Columns.Add("BOMHeaderID", typeof(long));
				foreach (string headerId in headerIds)
				{
					DataRow headerRow = headerTable.NewRow();
					headerRow["BOMHeaderID"] = headerId;
					headerTable.Rows.Add(headerRow);
					parmValueView.RowFilter = "BOMHeaderID = " + headerId;
					// An ID repeated in headerIds adds another header row but keeps only its first
					// parameter table. The Int32 conversion throws on IDs beyond the Int32 range.
					if (!parmValues.ContainsKey((long)Convert.ToInt32(headerId)))
					{
						parmValues.Add((long)Convert.ToInt32(headerId), parmValueView.ToTable());
					}
				}
				headerTable.AcceptChanges();
				foreach (DataRow parmRow in displayParms)
				{
					string columnName = parmRow["ColumnName"].ToString().TrimEnd();
					long parmId = Convert.ToInt64(parmRow["BOMDoorParmID"]);
					// When two display parameters share a ColumnName, only the first fills it.
					// Headers without a matching value keep DBNull in that column.
					if (!headerTable.Columns.Contains(columnName))
					{
						headerTable.Columns.Add(columnName, typeof(string));
						foreach (DataRow headerRow in headerTable.Rows)
						{
							parmValueView.RowFilter = "BOMDoorParmID=" + parmId.ToString() + " and BOMHeaderID=" + headerRow["BOMHeaderID"].ToString();
							if (parmValueView.Count > 0)
							{
								headerRow[columnName] = parmValueView[0]["BOMDoorParmValue"];
							}
						}
					}
				}
			}
		}
	}
}
