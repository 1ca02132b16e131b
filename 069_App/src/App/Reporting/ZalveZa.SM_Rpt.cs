/*
 * Prepares report data when a report request arrives. FillReportData takes the first table of the
 * request's data source, keeps the rows that have an InvoiceDetailID, and adds description and
 * image columns to them. It fetches images for the distinct values of parameter columns through
 * one remote call and looks up a glass-style description for each row. It then loads the BOM
 * detail rows for the referenced BOMHeaderIDs, expands them into numbered copies and copies
 * invoice values onto them. Both tables are registered with the request's report parameters. The
 * remaining members are thin typed wrappers over ADO.NET, System.Drawing and application calls,
 * which FillReportData and the query helpers go through.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace App.Reporting
{
	internal partial class ReportHelper
	{
	    // The constructor's instance hook, declared from its call; the files show no work in it.
	    internal static void BindInvoiceDoor(object instance) { }
		/// <summary>
		/// Entry point, called with a RequestReportArgs as e. The steps run in a fixed order: mark
		/// the request handled, build its parameters, shape the invoice table, attach images and
		/// descriptions, build the BOM child table, and only then build and fill the report data
		/// sources.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void FillReportData(object e)
		{
			SetHandled(e, true);
			GetPageTitle(e);
			BuildParameters(e);

			// Only the first table of the data source is read. The filtered copy holds just the
			// rows with an InvoiceDetailID.
			DataTable sourceTable = (DataTable)GetTableAt(GetTables(GetDataSource(e)), 0);
			DataView detailView = new DataView(sourceTable);
			SetRowFilter(detailView, "InvoiceDetailID is not null");
			DataTable invoiceTable = (DataTable)ConvertViewToTable(detailView);
			// With no detail rows, the user is asked to confirm. The second button is the default.
			if (GetCount(GetRows(invoiceTable)) == 0)
			{
				if (ShowConfirm("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
				{
					// Declining aborts the whole fill by throwing. Accepting switches to the
					// source table itself, so the columns added below are then added to the data
					// source's own table.
					throw new Exception("");
				}
				invoiceTable = sourceTable;
			}

			// One description helper serves every row's glass-style lookup further down.
			ZalveZa.SM_Rpt.Function.ParmDescFunction parmDesc = new ZalveZa.SM_Rpt.Function.ParmDescFunction();
			if (!ColumnExists(GetColumns(invoiceTable), "GlassStyleDescription"))
			{
				AddColumn(GetColumns(invoiceTable), "GlassStyleDescription", typeof(string));
			}
			if (!ColumnExists(GetColumns(invoiceTable), "InvoiceDetailImage"))
			{
				AddColumn(GetColumns(invoiceTable), "InvoiceDetailImage", typeof(byte[]));
			}
			if (!ColumnExists(GetColumns(invoiceTable), "InvoiceItemImage"))
			{
				AddColumn(GetColumns(invoiceTable), "InvoiceItemImage", typeof(byte[]));
			}

			// imageMap first serves only as a set of "column-value" keys already queued, so each
			// distinct pair is sent once. After a successful call it is replaced by the returned
			// key-to-image map.
			Dictionary<string, string> imageMap = new Dictionary<string, string>();
			DataTable parmTable = new DataTable();
			AddColumn(GetColumns(parmTable), "BOMParmName", typeof(string));
			AddColumn(GetColumns(parmTable), "NCodeName", typeof(string));
			List<string> imageColumns = new List<string>();
			// Only columns whose name contains "_C_" or "_P_" are treated as parameter columns.
			// Each one gets a companion column, named with the "_图" suffix, that will hold image
			// bytes.
			foreach (DataColumn column in (IEnumerable)GetColumns(invoiceTable))
			{
				string columnName = (string)GetColumnName(column);
				if (!StringContains(columnName, "_C_") && !StringContains(columnName, "_P_"))
				{
					continue;
				}
				// Companion names are only gathered here and added after this loop, so the column
				// collection is not changed while it is being enumerated.
				if (!imageColumns.Contains((string)ConcatStrings(columnName, "_图")))
				{
					imageColumns.Add((string)ConcatStrings(columnName, "_图"));
				}
				foreach (DataRow row in (IEnumerable)GetRows(invoiceTable))
				{
					// DBNull.ToString() gives an empty string, and TrimEnd with an empty char
					// array strips trailing whitespace. Null and blank cells therefore both end up
					// as "" and are skipped.
					string value = (string)TrimEndChars(GetRowValue(row, columnName).ToString(), new char[0]);
					if (!IsNotEqual(value, ""))
					{
						continue;
					}
					// For example, column "A_C_1" with value "5" gives the key "A_C_1-5". The same
					// key is rebuilt later to find the returned image for each cell.
					string key = (string)ConcatThree(columnName, "-", value);
					if (imageMap.ContainsKey(key))
					{
						continue;
					}
					imageMap.Add(key, "");
					DataRow parmRow = (DataRow)NewDataRow(parmTable);
					SetRowValue(parmRow, "BOMParmName", columnName);
					SetRowValue(parmRow, "NCodeName", value);
					AddRow(GetRows(parmTable), parmRow);
					AcceptTableChanges(parmTable);
				}
			}

			foreach (string imageColumn in imageColumns)
			{
				if (!ColumnExists(GetColumns(invoiceTable), imageColumn))
				{
					AddColumn(GetColumns(invoiceTable), imageColumn, typeof(byte[]));
				}
			}

			// The remote call is made only when at least one parameter value was found. The whole
			// value table goes in as a single DataTable cell of a one-row request table.
			if (GetCount(GetRows(parmTable)) > 0)
			{
				DataTable requestTable = new DataTable();
				AddColumn(GetColumns(requestTable), "DTParmInfo", typeof(DataTable));
				AddColumn(GetColumns(requestTable), "ParmImageValue", typeof(object));
				DataRow requestRow = (DataRow)NewDataRow(requestTable);
				SetRowValue(requestRow, "DTParmInfo", parmTable);
				AddRow(GetRows(requestTable), requestRow);
				AcceptTableChanges(requestTable);

				int returnCode = 0;
				CYSAREX.Data.Contants.enDataProxyError proxyError = default(CYSAREX.Data.Contants.enDataProxyError);
				string errorMessage = "";
				int returnCount = 0;
				DataView resultView = null;
				SetTableName(requestTable, "");
				AcceptTableChanges(requestTable);
				string parsedMessage = "";
				int parsedValue = 0;
				DataSet resultSet = null;

				// The result arrives through the ref arguments. The return values are handed to
				// ParseDBReturn, and the success test below reads them directly.
				ZalveZa.Data.WSSynCaller.Execute(1001712, requestTable, "", ref resultView, ref resultSet, ref returnCode, ref proxyError, ref errorMessage, ref returnCount);
				ZalveZa.Helper.WinFunction.ParseDBReturn(returnCode, proxyError, errorMessage, returnCount, ref parsedMessage, out parsedValue);

				// Images are applied only if every condition holds: zero return code, the default
				// proxy error, an empty error message, and a result set whose first table has at
				// least one row.
				if (returnCode == 0
					&& proxyError == default(CYSAREX.Data.Contants.enDataProxyError)
					&& IsEqualString(errorMessage, "")
					&& resultSet != null
					&& GetCount(GetTables(resultSet)) > 0
					&& GetCount(GetRows(GetTableAt(GetTables(resultSet), 0))) > 0)
				{
					// The first result row's "@ParmImageValue" is cast to a string-to-string map
					// keyed like the request, as "column-value".
					object parmImageValue = GetRowValue(GetRowAt(GetRows(GetTableAt(GetTables(resultSet), 0)), 0), "@ParmImageValue");
					if (parmImageValue != null)
					{
						imageMap = parmImageValue as Dictionary<string, string>;
						foreach (DataColumn column in (IEnumerable)GetColumns(invoiceTable))
						{
							string columnName = (string)GetColumnName(column);
							if (!StringContains(columnName, "_C_") && !StringContains(columnName, "_P_"))
							{
								continue;
							}
							foreach (DataRow row in (IEnumerable)GetRows(invoiceTable))
							{
								string value = (string)TrimEndChars(GetRowValue(row, columnName).ToString(), new char[0]);
								if (!IsNotEqual(value, ""))
								{
									continue;
								}
								string key = (string)ConcatThree(columnName, "-", value);
								if (!imageMap.ContainsKey(key))
								{
									continue;
								}
								// The stored string is turned into an Image. It is redrawn as a
								// Bitmap and saved as GIF bytes into the cell's companion "_图"
								// column.
								Image image = (Image)ImageFromDbValue(imageMap[key]);
								if (image != null)
								{
									byte[] imageBytes = (byte[])ConvertImageToBytes(new Bitmap(image));
									SetRowValue(row, ConcatStrings(columnName, "_图"), imageBytes);
								}
							}
						}
					}
				}
			}

			// bomHeaderIds collects the distinct non-blank BOMHeaderIDs as a comma-separated list
			// in row order.
			string bomHeaderIds = "";
			foreach (DataRow row in (IEnumerable)GetRows(invoiceTable))
			{
				string headerId = (string)TrimEndChars(GetRowValue(row, "BOMHeaderID").ToString(), new char[0]);
				// Both the list and the candidate are wrapped in commas, so whole IDs are
				// compared. With the list "12,7", ID "7" is found in ",12,7," and skipped, while
				// "1" is not matched inside "12" and is appended.
				if (IsNotEqual(headerId, "") && !StringContains(ConcatThree(",", bomHeaderIds, ","), ConcatThree(",", headerId, ",")))
				{
					if (IsNotEqual(bomHeaderIds, ""))
					{
						bomHeaderIds = (string)ConcatStrings(bomHeaderIds, ",");
					}
					bomHeaderIds = (string)ConcatStrings(bomHeaderIds, headerId);
				}

				// The door parameter view is fetched and filtered again for every invoice row. Its
				// first row with ParmCodeContent = 15 names the invoice column whose value is
				// described.
				DataView doorParmView = (DataView)GetBomDoorParm();
				SetRowFilter(doorParmView, "ParmCodeContent = 15");
				if (GetViewCount(doorParmView) <= 0)
				{
					// These continues skip only the glass-style step. The row's header ID has
					// already been added to the list above.
					continue;
				}
				string parmColumnName = (string)TrimEndChars(GetViewValue(GetViewRowAt(doorParmView, 0), "ColumnName").ToString(), new char[0]);
				if (!ColumnExists(GetColumns(invoiceTable), parmColumnName))
				{
					continue;
				}
				string parmValue = (string)TrimEndChars(GetRowValue(row, parmColumnName).ToString(), new char[0]);
				// The description is looked up with class 2017 and the trimmed cell value, and
				// stored in GlassStyleDescription.
				string glassStyle = (string)GetParmDescription4(parmDesc, 2017, parmValue);
				SetRowValue(row, "GlassStyleDescription", glassStyle);
			}

			DataTable childTable = null;
			// With no header IDs the list becomes "0", so the query's IN clause still has a value.
			if (IsBlank(bomHeaderIds))
			{
				bomHeaderIds = "0";
			}
			DataView bomView = (DataView)GetBomDetailView(bomHeaderIds);
			if (bomView != null)
			{
				// childTable is the view's own table. Rows and columns added to it are therefore
				// visible through bomView, which is filtered below.
				childTable = (DataTable)GetViewTable(bomView);
				if (!ColumnExists(GetColumns(childTable), "SNName"))
				{
					AddColumn(GetColumns(childTable), "SNName", typeof(string));
				}
				if (!ColumnExists(GetColumns(childTable), "ChildItemDescription"))
				{
					AddColumn(GetColumns(childTable), "ChildItemDescription", typeof(string));
				}

				// The copies are built in a clone that has the same schema, so childTable is not
				// changed while its rows are enumerated. The copies are imported into childTable
				// after that loop.
				DataTable serialTable = (DataTable)CloneTable(childTable);
				try
				{
					foreach (DataRow childRow in (IEnumerable)GetRows(childTable))
					{
						// A blank or null ChildItemQty is read as 0. Convert.ToDecimal would
						// reject DBNull and "".
						decimal childQty = ToDecimalValue(IsEqualString(TrimEndChars(GetRowValue(childRow, "ChildItemQty").ToString(), new char[0]), "") ? "0" : GetRowValue(childRow, "ChildItemQty"));
						string headerId = (string)TrimEndChars(GetRowValue(childRow, "BOMHeaderID").ToString(), new char[0]);
						decimal invoiceQty = 0m;
						if (IsNotEqual(headerId, ""))
						{
							// The quantity comes from the first invoice row with the same
							// BOMHeaderID. Without a header ID or a matching row it stays 0.
							using (DataView invoiceView = new DataView(invoiceTable))
							{
								SetRowFilter(invoiceView, ConcatStrings("BOMHeaderID = ", headerId));
								if (GetViewCount(invoiceView) > 0)
								{
									object qtyValue = IsEqualString(TrimEndChars(GetViewValue(GetViewRowAt(invoiceView, 0), "InvoiceQty").ToString(), new char[0]), "")
										? "0"
										: GetViewValue(GetViewRowAt(invoiceView, 0), "InvoiceQty");
									invoiceQty = ToDecimalValue(qtyValue);
								}
							}
						}

						// Convert.ToInt32 rounds the decimal product to the nearest integer, with
						// ties going to even. The original row always keeps the first number
						// "1-1", and a count of 1 or less adds no copies.
						int serialCount = ToInt32Value(MultiplyDecimal(invoiceQty, childQty));
						int setNo = 1;
						int pieceNo = 1;
						SetRowValue(childRow, "SNName", ConcatObjects((pieceNo++).ToString(), "-", setNo));
						// Each extra number is a copy of the child row. The first part counts up
						// to invoiceQty and then wraps, moving the second part on; the second part
						// wraps after childQty. With invoiceQty 2 and childQty 3, the count is 6
						// and the names are 1-1, 2-1, 1-2, 2-2, 1-3, 2-3.
						for (int remaining = serialCount; remaining > 1; remaining--)
						{
							if (IsGreater(IntToDecimal(pieceNo), invoiceQty))
							{
								pieceNo = 1;
								setNo++;
							}
							if (IsGreater(IntToDecimal(setNo), childQty))
							{
								setNo = 1;
							}
							DataRow serialRow = (DataRow)NewDataRow(serialTable);
							SetItemArray(serialRow, GetItemArray(childRow));
							SetRowValue(serialRow, "SNName", ConcatObjects((pieceNo++).ToString(), "-", setNo));
							AddRow(GetRows(serialTable), serialRow);
						}
					}

					foreach (DataRow serialRow in (IEnumerable)GetRows(serialTable))
					{
						ImportRowInto(childTable, serialRow);
					}
				}
				finally
				{
					// The clone is disposed whether or not the expansion fails. Its rows have
					// already been copied into childTable by ImportRow.
					if (serialTable != null)
					{
						DisposeObject(serialTable);
					}
				}

				// Every invoice column missing from the child table is added with the same type,
				// so the copy loop below can carry each invoice value.
				foreach (DataColumn column in (IEnumerable)GetColumns(invoiceTable))
				{
					if (!ColumnExists(GetColumns(childTable), GetColumnName(column)))
					{
						AddColumn(GetColumns(childTable), GetColumnName(column), GetColumnType(column));
					}
				}

				foreach (DataRow invoiceRow in (IEnumerable)GetRows(invoiceTable))
				{
					string headerId = (string)TrimEndChars(GetRowValue(invoiceRow, "BOMHeaderID").ToString(), new char[0]);
					if (!IsNotEqual(headerId, ""))
					{
						continue;
					}
					// For each invoice row with a header ID, every BOM row under that header,
					// copies included, gets the invoice row's values and its own Description as
					// ChildItemDescription.
					SetRowFilter(bomView, ConcatStrings("BOMHeaderID = ", headerId));
					foreach (DataRowView bomRow in bomView)
					{
						SetViewValue(bomRow, "ChildItemDescription", GetViewValue(bomRow, "Description"));
						foreach (DataColumn column in (IEnumerable)GetColumns(invoiceTable))
						{
							if (!ColumnExists(GetColumns(childTable), GetColumnName(column)))
							{
								continue;
							}
							SetViewValue(bomRow, GetColumnName(column), GetRowValue(invoiceRow, GetColumnName(column)));
						}
					}
				}
			}

			// The filter is cleared and a sort is set. ToTable then replaces childTable with a
			// sorted, detached copy ordered by BOMHeaderID and BomDetailID.
			SetRowFilter(bomView, "");
			SetSort(bomView, "BOMHeaderID,BomDetailID");
			childTable = (DataTable)ConvertViewToTable(bomView);

			// The data sources are built first. The invoice table is then registered under the
			// first data name and passed to TableBizObjMapper.EnsureTableBizObj.
			BuildDataSource(e);
			((ZalveZa.BaseType.IReportParms)GetReportParms(e)).AddDataSource((string)GetDataName8(GetReportParms(e), 0), (string)null, invoiceTable, (Dictionary<string, string>)null);
			ForwardReportData(e, invoiceTable);
			// The child data source is added only when the BOM query returned a view.
			if (bomView == null)
			{
				return;
			}
			((ZalveZa.BaseType.IReportParms)GetReportParms(e)).AddDataSource("DataSet_10027_销售订单子物料明细", (string)null, childTable, (Dictionary<string, string>)null);
			// The table name is cleared, and a copy of the child table is appended to the
			// request's data source tables. The copy is registered under the fixed child
			// data-source name above.
			SetTableName(childTable, "");
			AddTable(GetTables(GetDataSource(e)), CopyTable(childTable));
		}

		/// <summary>
		/// Queries one page of result 55300 with the filter "BOMHeaderID in( ids)". The ids are
		/// inserted as given, so they must already be a valid comma-separated list. The return
		/// values go to ParseDBReturn before the view is returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static DataView QueryBomDetails(object bomHeaderIds)
		{
			int returnCode = 0;
			CYSAREX.Data.Contants.enDataProxyError proxyError = default(CYSAREX.Data.Contants.enDataProxyError);
			string errorMessage = "";
			DataView view = ZalveZa.Data.WSSynCaller.GetOnePage(false, 55300, (string)ConcatThree("BOMHeaderID in( ", bomHeaderIds, ")"), ref returnCode, ref proxyError, ref errorMessage);
			ParseDbReturnMessage(returnCode, proxyError, errorMessage);
			return view;
		}

		/// <summary>
		/// Queries one page of result 19600 filtered by "BizObjID =" followed by the given id, and
		/// handles the return values the same way as QueryBomDetails.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static DataView QueryBizObj(object bizObjId)
		{
			int returnCode = 0;
			CYSAREX.Data.Contants.enDataProxyError proxyError = default(CYSAREX.Data.Contants.enDataProxyError);
			string errorMessage = "";
			DataView view = ZalveZa.Data.WSSynCaller.GetOnePage(false, 19600, (string)ConcatStrings("BizObjID =", bizObjId), ref returnCode, ref proxyError, ref errorMessage);
			ParseDbReturnMessage(returnCode, proxyError, errorMessage);
			return view;
		}

		/// <summary>
		/// Encodes the image as GIF into a memory stream and returns a copy of its bytes. The
		/// stream is closed in every case.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static byte[] ImageToBytes(object image)
		{
			MemoryStream stream = null;
			try
			{
				stream = new MemoryStream();
				SaveImage(image, stream, GetGifFormat());
				return (byte[])ToByteArray(stream);
			}
			catch (ArgumentNullException ex)
			{
				throw ex;
			}
			finally
			{
				CloseStream(stream);
			}
		}

		/// <summary>
		/// Runs ReportInitializer.gpj before the instance hook, and does so for every instance
		/// created.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ReportHelper()
		{
			InitializeDependencies();
			BindInvoiceDoor(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHandled(object args, bool handled)
		{
			((ZalveZa.BaseType.RequestReportArgs)args).Handled = handled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPageTitle(object args)
		{
			return ((ZalveZa.BaseType.RequestReportArgs)args).PageTitle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BuildParameters(object args)
		{
			ZalveZa.ReportExt.Helper.BuildParametersByReportArgs((ZalveZa.BaseType.RequestReportArgs)args);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDataSource(object args)
		{
			return ((ZalveZa.BaseType.RequestReportArgs)args).DataSource;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTables(object dataSet)
		{
			return ((System.Data.DataSet)dataSet).Tables;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTableAt(object tables, int index)
		{
			return ((System.Data.DataTableCollection)tables)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRowFilter(object view, object filter)
		{
			((System.Data.DataView)view).RowFilter = (string)filter;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConvertViewToTable(object view)
		{
			return ((System.Data.DataView)view).ToTable();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRows(object table)
		{
			return ((System.Data.DataTable)table).Rows;
		}

		/// <summary>
		/// The cast to InternalDataCollectionBase lets the same helper count both row collections
		/// and table collections.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCount(object collection)
		{
			return ((System.Data.InternalDataCollectionBase)collection).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static System.Windows.Forms.DialogResult ShowConfirm(object message, System.Windows.Forms.MessageBoxDefaultButton defaultButton)
		{
			return ZalveZa.Helper.WinFunction.ShowConfirmMessage((string)message, defaultButton);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumns(object table)
		{
			return ((System.Data.DataTable)table).Columns;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ColumnExists(object columns, object columnName)
		{
			return ((System.Data.DataColumnCollection)columns).Contains((string)columnName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static System.Type TypeFromHandle(System.RuntimeTypeHandle handle)
		{
			return System.Type.GetTypeFromHandle(handle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddColumn(object columns, object columnName, System.Type dataType)
		{
			return ((System.Data.DataColumnCollection)columns).Add((string)columnName, dataType);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowEnumerator(object collection)
		{
			return ((System.Data.InternalDataCollectionBase)collection).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrent(object enumerator)
		{
			return ((System.Collections.IEnumerator)enumerator).Current;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnName(object column)
		{
			return ((System.Data.DataColumn)column).ColumnName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringContains(object text, object value)
		{
			return ((string)text).Contains((string)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object first, object second)
		{
			return string.Concat((string)first, (string)second);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowValue(object row, object columnName)
		{
			return ((System.Data.DataRow)row)[(string)columnName];
		}

		/// <summary>
		/// Called with an empty char array throughout, which makes TrimEnd remove trailing
		/// whitespace.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object TrimEndChars(object text, object trimChars)
		{
			return ((string)text).TrimEnd((char[])trimChars);
		}

		/// <summary>
		/// Uses the string equality operator, so the comparison is ordinal, and two nulls count as
		/// equal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsNotEqual(object first, object second)
		{
			return (string)first != (string)second;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatThree(object first, object second, object third)
		{
			return string.Concat((string)first, (string)second, (string)third);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object NewDataRow(object table)
		{
			return ((System.Data.DataTable)table).NewRow();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRowValue(object row, object columnName, object value)
		{
			((System.Data.DataRow)row)[(string)columnName] = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddRow(object rows, object row)
		{
			((System.Data.DataRowCollection)rows).Add((System.Data.DataRow)row);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AcceptTableChanges(object table)
		{
			((System.Data.DataTable)table).AcceptChanges();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool MoveNextItem(object enumerator)
		{
			return ((System.Collections.IEnumerator)enumerator).MoveNext();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object disposable)
		{
			((System.IDisposable)disposable).Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTableName(object table, object tableName)
		{
			((System.Data.DataTable)table).TableName = (string)tableName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsEqualString(object first, object second)
		{
			return (string)first == (string)second;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowAt(object rows, int index)
		{
			return ((System.Data.DataRowCollection)rows)[index];
		}

		/// <summary>
		/// Hands the stored string to TSCommonData.GetImageFromValue4DBMsg. The caller checks the
		/// returned Image for null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ImageFromDbValue(object value)
		{
			return ZalveZa.SM_Rpt.TSCommonData.GetImageFromValue4DBMsg((string)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConvertImageToBytes(object image)
		{
			return ImageToBytes(image);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBomDoorParm()
		{
			return ZalveZa.SM_Rpt.Function.SMCommonFunction.BOMDoorParm();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetViewCount(object view)
		{
			return ((System.Data.DataView)view).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetViewRowAt(object view, int index)
		{
			return ((System.Data.DataView)view)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetViewValue(object rowView, object columnName)
		{
			return ((System.Data.DataRowView)rowView)[(string)columnName];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetParmDescription4(object parmDesc, int iNCodeClassID, object value)
		{
			return ((ZalveZa.SM_Rpt.Function.ParmDescFunction)parmDesc).GetParmDescription(iNCodeClassID, (string)value);
		}

		/// <summary>
		/// True for null, empty or whitespace-only text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsBlank(object text)
		{
			return string.IsNullOrWhiteSpace((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBomDetailView(object bomHeaderIds)
		{
			return QueryBomDetails(bomHeaderIds);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetViewTable(object view)
		{
			return ((System.Data.DataView)view).Table;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CloneTable(object table)
		{
			return ((System.Data.DataTable)table).Clone();
		}

		/// <summary>
		/// Convert.ToDecimal parses strings with the current culture. Callers pass "0" in place of
		/// blank cells.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static decimal ToDecimalValue(object value)
		{
			return System.Convert.ToDecimal(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static decimal MultiplyDecimal(decimal first, decimal second)
		{
			return first * second;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ToInt32Value(decimal value)
		{
			return System.Convert.ToInt32(value);
		}

		/// <summary>
		/// The object overload of string.Concat formats int arguments, such as the serial set
		/// number, with ToString.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatObjects(object first, object second, object third)
		{
			return string.Concat(first, second, third);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static decimal IntToDecimal(int value)
		{
			return (decimal)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsGreater(decimal first, decimal second)
		{
			return first > second;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetItemArray(object row)
		{
			return ((System.Data.DataRow)row).ItemArray;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemArray(object row, object items)
		{
			((System.Data.DataRow)row).ItemArray = (object[])items;
		}

		/// <summary>
		/// ImportRow copies the row's values into the target table, keeping its row state, while
		/// the source row stays in its own table.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ImportRowInto(object table, object row)
		{
			((System.Data.DataTable)table).ImportRow((System.Data.DataRow)row);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static System.Type GetColumnType(object column)
		{
			return ((System.Data.DataColumn)column).DataType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetViewEnumerator(object view)
		{
			return ((System.Data.DataView)view).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetViewValue(object rowView, object columnName, object value)
		{
			((System.Data.DataRowView)rowView)[(string)columnName] = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSort(object view, object sort)
		{
			((System.Data.DataView)view).Sort = (string)sort;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BuildDataSource(object args)
		{
			ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs((ZalveZa.BaseType.RequestReportArgs)args);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetReportParms(object args)
		{
			return ((ZalveZa.BaseType.RequestReportArgs)args).ReportParms;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDataName8(object reportParms, int index)
		{
			return ((ZalveZa.BaseType.IReportParms)reportParms).GetDataName(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ForwardReportData(object args, object table)
		{
			App.TableMapping.TableBizObjMapper.EnsureTableBizObj(args, table);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CopyTable(object table)
		{
			return ((System.Data.DataTable)table).Copy();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddTable(object tables, object table)
		{
			((System.Data.DataTableCollection)tables).Add((System.Data.DataTable)table);
		}

		/// <summary>
		/// Used by the query helpers. Unlike the call in FillReportData, this overload takes no
		/// count and returns nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ParseDbReturnMessage(int returnCode, CYSAREX.Data.Contants.enDataProxyError proxyError, object message)
		{
			ZalveZa.Helper.WinFunction.ParseDBReturn(returnCode, proxyError, (string)message);
		}

		/// <summary>
		/// Every image stored by this code is encoded in this format.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGifFormat()
		{
			return System.Drawing.Imaging.ImageFormat.Gif;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SaveImage(object image, object stream, object format)
		{
			((System.Drawing.Image)image).Save((System.IO.Stream)stream, (System.Drawing.Imaging.ImageFormat)format);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetStreamLength(object stream)
		{
			return ((System.IO.Stream)stream).Length;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToByteArray(object stream)
		{
			return ((System.IO.MemoryStream)stream).ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseStream(object stream)
		{
			((System.IO.Stream)stream).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeDependencies()
		{
			Startup.ReportInitializer.gpj();
		}
	}
}
