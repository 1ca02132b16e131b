/*
 * Narrows three stock data sources to the items picked in one of four bill grids, and shows a
 * one-row summary of the focused item in the item info viewer. FilterStockBySelection checks which
 * grid it was given by reference. It builds an OR-joined row-filter expression from the selected
 * cells or rows through JoinFilter and EscapeFilterText, and fills a string-only DataTable with
 * the item's name, id, series and derived weights or sizes. The helpers read cells by column name,
 * turn DBNull into zero and list selected row indexes. The finished filter string is assigned to
 * all three sources at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.IM.Enums;
using ZalveZa.UIBase;

namespace ZalveZa.IM
{
	public partial class IMStockBillManager_q : UIPageBase
	{
		/// <summary>
		/// Every column added below defaults to string type, so the weights and sizes are stored as
		/// formatted text with units. Only one row is ever added, and it is passed to ShowItem.
		/// </summary>
		private void FilterStockBySelection(TSDataGridViewExt grid)
		{
			string filter = "";
			DataTable itemInfo = new DataTable();
			itemInfo.Columns.Add("NCodeItemID");
			itemInfo.Columns.Add("NCodeName");
			itemInfo.Columns.Add("ItemStruct");
			itemInfo.Columns.Add("ItemAttrib1");
			itemInfo.Columns.Add("ItemAttrib2");
			itemInfo.Columns.Add("ItemAttrib3");
			itemInfo.Columns.Add("ItemAttrib4");
			itemInfo.Columns.Add("ItemAttrib5");
			itemInfo.Columns.Add("ItemAttrib6");
			itemInfo.Columns.Add("MeterialSeriesNCodeName");
			itemInfo.Columns.Add("MeterWeight");
			itemInfo.Columns.Add("BranchWeight");
			itemInfo.Columns.Add("PerSquare");
			itemInfo.Columns.Add("ItemModel");

			// Grids are matched by reference. A grid that is none of the four leaves the filter as
			// the empty string, and that string is still assigned to the three sources at the end.
			if (grid == billControls.grdMeterialTwain)
			{
				#region 加工件
				if (grid.Rows.Count > 0)
				{
					IEnumerable cells;
					// With nothing selected, every cell of the first row is used instead.
					if (grid.SelectedCells.Count <= 0)
					{
						cells = grid.Rows[0].Cells;
					}
					else
					{
						cells = grid.SelectedCells;
					}

					foreach (DataGridViewCell cell in cells)
					{
						string columnName = grid.Columns[cell.ColumnIndex].Name;
						if (!columnName.Contains("") && !columnName.Contains(""))
						{
							continue;
						}

						// Removes the two colour prefixes so the rest of the column name becomes
						// the ItemAttrib4 value. For example, "Color(KG)_Red" gives "Red".
						string attrib4 = columnName.Replace("Color(支)_", "").Replace("Color(KG)_", "");
						long itemId = Convert.ToInt64(GetCellValue(grid, cell.RowIndex, "ItemNCodeID"));
						object attrib1Value = GetCellValue(grid, cell.RowIndex, "ItemAttrib1");
						string attrib1 = attrib1Value == DBNull.Value ? "0" : attrib1Value.ToString();

						// Each cell adds one bracketed term. For example, id 15 with ItemAttrib1
						// 6000 and colour Red gives "(ItemNCodeID=15 and
						// isnull(ItemAttrib1,0)=6000 and isnull(ItemAttrib4,'')='Red')". Terms for
						// further cells are joined with " or ".
						filter = JoinFilter(filter, "(ItemNCodeID=" + itemId + " and isnull(ItemAttrib1,0)=" + attrib1 + " and isnull(ItemAttrib4,'')='" + EscapeFilterText(attrib4) + "')");
					}
				}

				if (grid.Rows.Count > 0)
				{
					// The summary always comes from the first cell of row 0, whatever the
					// selection.
					DataGridViewCell firstCell = grid.Rows[0].Cells[0];
					int rowIndex = firstCell.RowIndex;

					DataRow info = itemInfo.NewRow();
					info["NCodeName"] = GetCellValue(grid, rowIndex, "ItemNCodeName").ToString().Trim();
					info["NCodeItemID"] = GetCellValue(grid, rowIndex, "ItemNCodeID").ToString().Trim();
					info["MeterialSeriesNCodeName"] = GetCellValue(grid, rowIndex, "MeterialSeriesNCodeName").ToString().Trim();

					string columnName = grid.Columns[firstCell.ColumnIndex].Name;
					if (columnName.Contains("") || columnName.Contains(""))
					{
						// Takes the text between the first and second underscore, for example
						// "Red" from "Color(支)_Red". A name without an underscore makes index 1
						// throw IndexOutOfRangeException.
						string colorName = columnName.Split('_')[1];
						decimal pieces = ToDecimalOrZero(GetCellValue(grid, rowIndex, "Color(支)_" + colorName));
						decimal weight = ToDecimalOrZero(GetCellValue(grid, rowIndex, "Color(KG)_" + colorName));

						decimal branchWeight = decimal.Zero;
						// The guard avoids DivideByZeroException. For example, 120 KG over 20
						// pieces gives 6.000 KG per piece.
						if (pieces != decimal.Zero)
						{
							branchWeight = weight / pieces;
						}

						decimal length = ToDecimalOrZero(GetCellValue(grid, rowIndex, "ItemAttrib1"));
						decimal meterWeight = decimal.Zero;
						// ItemAttrib1 is read as millimetres and divided by 1000 to get metres.
						// For example, 6000 mm, 20 pieces and 120 KG give 120 / (6 × 20) = 1.000
						// KG/m. A zero length or zero count leaves the value at 0.
						if (length / 1000 * pieces != decimal.Zero)
						{
							meterWeight = weight / (length / 1000 * pieces);
						}

						info["MeterWeight"] = meterWeight.ToString("0.000") + " KG/m";
						info["BranchWeight"] = branchWeight.ToString("0.000") + " KG/支";
					}

					object attrib1Value = GetCellValue(grid, rowIndex, "ItemAttrib1");
					// The "0" format rounds to a whole number, so 5999.6 shows as "6000 mm".
					// DBNull shows as "0 mm".
					info["ItemAttrib1"] = (attrib1Value != DBNull.Value ? Convert.ToDecimal(attrib1Value).ToString("0") : "0") + " mm";

					itemInfo.Rows.Add(info);
					itemInfoViewer.ShowItem(ItemButtonType.MeterialItem, itemInfo.Rows[0]);
				}
				else
				{
					// For an empty grid, a placeholder row with a zero id keeps the viewer
					// populated. Weight fields are left as DBNull.
					DataRow info = itemInfo.NewRow();
					info["NCodeName"] = "";
					info["NCodeItemID"] = "0";
					info["MeterialSeriesNCodeName"] = "";
					info["ItemAttrib1"] = "0";
					itemInfo.Rows.Add(info);
					itemInfoViewer.ShowItem(ItemButtonType.MeterialItem, itemInfo.Rows[0]);
				}
				#endregion
			}
			else if (grid == billControls.grdMeterialSingle)
			{
				#region 板材
				// A grid with only one row, or none, gets the placeholder row instead.
				if (grid.Rows.Count > 1)
				{
					int rowIndex = 0;
					// rowIndex ends as the last index listed. If any cell is selected, it is then
					// replaced by the first selected cell's row.
					foreach (int index in GetSelectedRowIndexes(grid))
					{
						rowIndex = index;
						long itemId = Convert.ToInt64(GetCellValue(grid, index, "ItemNCodeID"));
						string attrib4 = GetCellValue(grid, index, "ItemAttrib4").ToString().Trim();
						object attrib1Value = GetCellValue(grid, index, "ItemAttrib1");
						string attrib1 = attrib1Value == DBNull.Value ? "0" : attrib1Value.ToString();

						filter = JoinFilter(filter, "(ItemNCodeID=" + itemId + " and isnull(ItemAttrib1,0)=" + attrib1 + " and isnull(ItemAttrib4,'')='" + EscapeFilterText(attrib4) + "')");
					}
					if (grid.SelectedCells.Count > 0)
					{
						rowIndex = grid.SelectedCells[0].RowIndex;
					}

					DataRow info = itemInfo.NewRow();
					info["NCodeName"] = GetCellValue(grid, rowIndex, "ItemNCodeName").ToString().Trim();
					info["NCodeItemID"] = GetCellValue(grid, rowIndex, "ItemNCodeID").ToString().Trim();
					info["MeterialSeriesNCodeName"] = GetCellValue(grid, rowIndex, "MeterialSeriesNCodeName").ToString().Trim();

					// PureQtyBal is used as the piece count and SndPureQtyBal as the weight, using
					// the same formulas as the first branch but with four decimal places.
					decimal quantity = ToDecimalOrZero(GetCellValue(grid, rowIndex, "PureQtyBal"));
					decimal weight = ToDecimalOrZero(GetCellValue(grid, rowIndex, "SndPureQtyBal"));
					decimal length = ToDecimalOrZero(GetCellValue(grid, rowIndex, "ItemAttrib1"));

					decimal branchWeight = decimal.Zero;
					if (quantity != decimal.Zero)
					{
						branchWeight = weight / quantity;
					}

					decimal meterWeight = decimal.Zero;
					if (length / 1000 * quantity != decimal.Zero)
					{
						meterWeight = weight / (length / 1000 * quantity);
					}

					info["MeterWeight"] = meterWeight.ToString("0.0000") + " KG/m";
					info["BranchWeight"] = branchWeight.ToString("0.0000") + " KG/支";
					info["ItemAttrib1"] = length.ToString("0") + " mm";

					itemInfo.Rows.Add(info);
					itemInfoViewer.ShowItem(ItemButtonType.MeterialItem, itemInfo.Rows[0]);
				}
				else
				{
					DataRow info = itemInfo.NewRow();
					info["NCodeName"] = "";
					info["NCodeItemID"] = "0";
					info["MeterialSeriesNCodeName"] = "";
					info["ItemAttrib1"] = "0";
					itemInfo.Rows.Add(info);
					itemInfoViewer.ShowItem(ItemButtonType.MeterialItem, itemInfo.Rows[0]);
				}
				#endregion
			}
			else if (grid == billControls.grdGlassSingle)
			{
				#region 玻璃
				if (grid.Rows.Count > 1)
				{
					int rowIndex = 0;
					foreach (int index in GetSelectedRowIndexes(grid))
					{
						rowIndex = index;
						// Rows without an item id add no filter term, but rowIndex still moves to
						// them.
						if (GetCellValue(grid, index, "ItemNCodeID") == DBNull.Value)
						{
							continue;
						}

						long itemId = Convert.ToInt64(GetCellValue(grid, index, "ItemNCodeID"));
						string attrib6 = GetCellValue(grid, index, "ItemAttrib6").ToString().Trim();

						object attrib1Value = GetCellValue(grid, index, "ItemAttrib1");
						string attrib1 = attrib1Value == DBNull.Value ? "0" : attrib1Value.ToString();

						object attrib2Value = GetCellValue(grid, index, "ItemAttrib2");
						string attrib2 = attrib2Value == DBNull.Value ? "0" : attrib2Value.ToString();

						object attrib3Value = GetCellValue(grid, index, "ItemAttrib3");
						// A blank ItemAttrib3 is also treated as 0 here, so the expression never
						// gets an empty numeric comparison.
						string attrib3 = attrib3Value == DBNull.Value || attrib3Value.ToString() == "" ? "0" : attrib3Value.ToString();

						filter = JoinFilter(filter, "(ItemNCodeID=" + itemId + " and isnull(ItemAttrib1,0)=" + attrib1 + " and isnull(ItemAttrib2,0)=" + attrib2 + " and isnull(ItemAttrib3,0)=" + attrib3 + " and isnull(ItemAttrib6,'')='" + EscapeFilterText(attrib6) + "')");
					}
					if (grid.SelectedCells.Count > 0)
					{
						rowIndex = grid.SelectedCells[0].RowIndex;
					}

					DataRow info = itemInfo.NewRow();
					info["NCodeName"] = GetCellValue(grid, rowIndex, "ItemNCodeName").ToString().Trim();
					info["NCodeItemID"] = GetCellValue(grid, rowIndex, "ItemNCodeID").ToString().Trim();
					info["MeterialSeriesNCodeName"] = GetCellValue(grid, rowIndex, "MeterialSeriesNCodeName").ToString().Trim();

					decimal attrib1Number = ToDecimalOrZero(GetCellValue(grid, rowIndex, "ItemAttrib1"));
					decimal attrib2Number = ToDecimalOrZero(GetCellValue(grid, rowIndex, "ItemAttrib2"));
					decimal attrib3Number = ToDecimalOrZero(GetCellValue(grid, rowIndex, "ItemAttrib3"));
					info["ItemAttrib1"] = attrib1Number.ToString("0") + " mm";
					info["ItemAttrib2"] = attrib2Number.ToString("0") + " mm";
					info["ItemAttrib3"] = attrib3Number.ToString("0") + " mm";

					itemInfo.Rows.Add(info);
					itemInfoViewer.ShowItem(ItemButtonType.GlassItem, itemInfo.Rows[0]);
				}
				else
				{
					DataRow info = itemInfo.NewRow();
					info["NCodeName"] = "";
					info["NCodeItemID"] = "0";
					info["MeterialSeriesNCodeName"] = "";
					info["ItemAttrib1"] = "0mm";
					info["ItemAttrib2"] = "0mm";
					info["ItemAttrib3"] = "0mm";
					itemInfo.Rows.Add(info);
					itemInfoViewer.ShowItem(ItemButtonType.GlassItem, itemInfo.Rows[0]);
				}
				#endregion
			}
			else if (grid == billControls.grdFittingSingle)
			{
				#region 配件
				if (grid.Rows.Count > 1)
				{
					int rowIndex = 0;
					foreach (int index in GetSelectedRowIndexes(grid))
					{
						rowIndex = index;
						if (GetCellValue(grid, index, "ItemNCodeID") == DBNull.Value)
						{
							continue;
						}

						long itemId = Convert.ToInt64(GetCellValue(grid, index, "ItemNCodeID"));
						// Fittings are matched by item id only, with no attribute terms.
						filter = JoinFilter(filter, "(ItemNCodeID=" + itemId + ")");
					}
					if (grid.SelectedCells.Count > 0)
					{
						rowIndex = grid.SelectedCells[0].RowIndex;
					}

					DataRow info = itemInfo.NewRow();
					info["NCodeName"] = GetCellValue(grid, rowIndex, "ItemNCodeName").ToString().Trim();
					info["NCodeItemID"] = GetCellValue(grid, rowIndex, "ItemNCodeID").ToString().Trim();
					info["MeterialSeriesNCodeName"] = GetCellValue(grid, rowIndex, "MeterialSeriesNCodeName").ToString().Trim();
					info["ItemModel"] = GetCellValue(grid, rowIndex, "ItemModel").ToString().Trim();

					itemInfo.Rows.Add(info);
					itemInfoViewer.ShowItem(ItemButtonType.FittingsItem, itemInfo.Rows[0]);
				}
				else
				{
					DataRow info = itemInfo.NewRow();
					info["NCodeName"] = "";
					info["NCodeItemID"] = "0";
					info["MeterialSeriesNCodeName"] = "";
					info["ItemModel"] = "";
					itemInfo.Rows.Add(info);
					itemInfoViewer.ShowItem(ItemButtonType.FittingsItem, itemInfo.Rows[0]);
				}
				#endregion
			}

			// The same expression goes to all three sources, so they always show the same items.
			firstStockSource.Filter = filter;
			secondStockSource.Filter = filter;
			thirdStockSource.Filter = filter;
		}

		/// <summary>
		/// Returns one entry per selected cell, in SelectedCells order, so several cells in one row
		/// give repeated indexes. Those only repeat OR terms in the filter. With no selection, the
		/// list is just row 0.
		/// </summary>
		private static List<int> GetSelectedRowIndexes(DataGridView grid)
		{
			List<int> rowIndexes = new List<int>();
			if (grid.SelectedCells.Count > 0)
			{
				foreach (DataGridViewCell cell in grid.SelectedCells)
				{
					rowIndexes.Add(cell.RowIndex);
				}
			}
			else
			{
				rowIndexes.Add(0);
			}
			return rowIndexes;
		}

		private static object GetCellValue(DataGridView grid, int rowIndex, string columnName)
		{
			// Reading a column name the grid lacks throws ArgumentException, and a row index out
			// of range throws ArgumentOutOfRangeException.
			return grid.Rows[rowIndex].Cells[columnName].Value;
		}

		private static decimal ToDecimalOrZero(object value)
		{
			// Convert.ToDecimal returns 0 for null and throws FormatException for non-numeric
			// text.
			return value == DBNull.Value ? decimal.Zero : Convert.ToDecimal(value);
		}

		private static string JoinFilter(string filter, string condition)
		{
			// For example, "" joined with "(A)" gives "(A)", and joining "(B)" then gives "(A) or
			// (B)".
			if (filter != "")
			{
				filter = filter + " or ";
			}
			return filter + condition;
		}

		private static string EscapeFilterText(string value)
		{
			// Doubling single quotes keeps a value such as O'Neil inside the quoted literal of the
			// filter expression. Null becomes an empty string.
			return value == null ? "" : value.Replace("'", "''");
		}
	}
}
