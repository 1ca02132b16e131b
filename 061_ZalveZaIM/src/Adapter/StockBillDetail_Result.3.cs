/*
 * Builds one row of stock figures for an item, its six attributes and its batch, and turns such a
 * row into a readable message. It also sets which price and amount columns the detail grid uses
 * for the current bill type. BuildStockRow makes three paged web-service queries in turn: the item
 * master, then stock balances, then company safety stock, but only for items marked
 * company-divided. Each query's filter is built from the item master flags and the escape helpers
 * at the end. ShowStockInfo reads the columns that BuildStockRow fills, so it expects a row of
 * that shape. Init calls the base Init first, then sets columns and fields for the bill on the
 * current page.
 */
#region 引用命名空间

using System;
using System.Data;
using System.Globalization;
using CYSAREX.Data.Contants;
using ZalveZa.IAdapter;

#endregion

namespace ZalveZa.IM.Adapter
{
	/// <summary>
	/// 出入库明细查询
	/// </summary>
	public partial class StockBillDetail_Result : ZalveZa.PageCommon.Adapter.ItemWithBatch_Result
	{
		/// <summary>
		/// 按物料、辅助属性和批号取库存数量与安全库存
		/// </summary>
		private void BuildStockRow(string itemCode, string attrib1, string attrib2, string attrib3, string attrib4, string attrib5, string attrib6, string batch, ref DataRow row)
		{
			// Each argument is trimmed here, so a null argument throws a NullReferenceException
			// before any query runs.
			itemCode = itemCode.Trim();
			attrib1 = attrib1.Trim();
			attrib2 = attrib2.Trim();
			attrib3 = attrib3.Trim();
			attrib4 = attrib4.Trim();
			attrib5 = attrib5.Trim();
			attrib6 = attrib6.Trim();
			batch = batch.Trim();

			// The table stays local and the row is never added to it, so the caller gets a
			// detached row that replaces whatever it passed in.
			DataTable table = new DataTable();
			table.Columns.Add("ItemNCode", typeof(string));
			table.Columns.Add("ItemAttrib1", typeof(string));
			table.Columns.Add("ItemAttrib2", typeof(string));
			table.Columns.Add("ItemAttrib3", typeof(string));
			table.Columns.Add("ItemAttrib4", typeof(string));
			table.Columns.Add("ItemAttrib5", typeof(string));
			table.Columns.Add("ItemAttrib6", typeof(string));
			table.Columns.Add("ItemBatch", typeof(string));
			table.Columns.Add("UOM", typeof(string));
			table.Columns.Add("RealPureQtyBal", typeof(decimal));
			table.Columns.Add("VirtualPureQtyBal", typeof(decimal));
			table.Columns.Add("EntrustedPureQtyBal", typeof(decimal));
			table.Columns.Add("LockQtyBal", typeof(decimal));
			table.Columns.Add("SaftyStorage", typeof(decimal));
			row = table.NewRow();
			row["ItemNCode"] = itemCode;

			int count = 0;
			enDataProxyError error = default(enDataProxyError);
			string message = "";
			// Apostrophes are doubled before quoting, so O'Ring becomes NCode = 'O''Ring'.
			string filter = "NCode = '" + EscapeFilterValue(itemCode) + "'";
			string uom = "";
			bool useAttrib1 = false;
			bool useAttrib2 = false;
			bool useAttrib3 = false;
			bool useAttrib4 = false;
			bool useAttrib5 = false;
			bool useAttrib6 = false;
			bool batchManage = false;
			bool companyDivide = false;

			// 物料资料
			DataView itemView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 30800, filter, ref count, ref error, ref message);
			// count, error and message are shared ref variables that each query overwrites, so
			// every call is checked at once before the next one reuses them.
			CheckProxyResult(count, error, message);
			// Only an exact single match is used; zero or several matches leave every flag false
			// and the unit empty, so no attribute or batch is stored or filtered.
			if (itemView != null && itemView.Count == 1)
			{
				DataRowView item = itemView[0];
				uom = item["UOM"].ToString().Trim();
				useAttrib1 = item["UseItemAttrib1"] != DBNull.Value ? Convert.ToBoolean(item["UseItemAttrib1"]) : false;
				useAttrib2 = item["UseItemAttrib2"] != DBNull.Value ? Convert.ToBoolean(item["UseItemAttrib2"]) : false;
				useAttrib3 = item["UseItemAttrib3"] != DBNull.Value ? Convert.ToBoolean(item["UseItemAttrib3"]) : false;
				useAttrib4 = item["UseItemAttrib4"] != DBNull.Value ? Convert.ToBoolean(item["UseItemAttrib4"]) : false;
				useAttrib5 = item["UseItemAttrib5"] != DBNull.Value ? Convert.ToBoolean(item["UseItemAttrib5"]) : false;
				useAttrib6 = item["UseItemAttrib6"] != DBNull.Value ? Convert.ToBoolean(item["UseItemAttrib6"]) : false;
				batchManage = item["BatchManage"] != DBNull.Value ? Convert.ToBoolean(item["BatchManage"]) : false;
				companyDivide = item["CompanyDivideAttribute"] != DBNull.Value ? Convert.ToBoolean(item["CompanyDivideAttribute"]) : false;
			}

			// Columns for attributes the item does not use stay DBNull in the row.
			if (useAttrib1)
			{
				row["ItemAttrib1"] = attrib1;
			}
			if (useAttrib2)
			{
				row["ItemAttrib2"] = attrib2;
			}
			if (useAttrib3)
			{
				row["ItemAttrib3"] = attrib3;
			}
			if (useAttrib4)
			{
				row["ItemAttrib4"] = attrib4;
			}
			if (useAttrib5)
			{
				row["ItemAttrib5"] = attrib5;
			}
			if (useAttrib6)
			{
				row["ItemAttrib6"] = attrib6;
			}
			if (batchManage)
			{
				row["ItemBatch"] = batch;
			}
			row["UOM"] = uom;

			// 库存余额
			filter = "ItemNCode = '" + EscapeFilterValue(itemCode) + "'";
			// Attributes 1 to 3 may go in unquoted when numeric: 12.5 gives And ItemAttrib1 =
			// 12.5, while A1 gives And ItemAttrib1 = 'A1'. Attributes 4 to 6 and the batch are
			// always quoted. An empty value adds no clause, so any value matches.
			if (useAttrib1 && attrib1 != "")
			{
				filter = filter + " And ItemAttrib1 = " + FormatNumericFilterValue(attrib1);
			}
			if (useAttrib2 && attrib2 != "")
			{
				filter = filter + " And ItemAttrib2 = " + FormatNumericFilterValue(attrib2);
			}
			if (useAttrib3 && attrib3 != "")
			{
				filter = filter + " And ItemAttrib3 = " + FormatNumericFilterValue(attrib3);
			}
			if (useAttrib4 && attrib4 != "")
			{
				filter = filter + " And ItemAttrib4 = '" + EscapeFilterValue(attrib4) + "'";
			}
			if (useAttrib5 && attrib5 != "")
			{
				filter = filter + " And ItemAttrib5 = '" + EscapeFilterValue(attrib5) + "'";
			}
			if (useAttrib6 && attrib6 != "")
			{
				filter = filter + " And ItemAttrib6 = '" + EscapeFilterValue(attrib6) + "'";
			}
			if (batchManage && batch != "")
			{
				filter = filter + " And ItemBatch = '" + EscapeFilterValue(batch) + "'";
			}

			DataView stockView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 46200, filter, ref count, ref error, ref message);
			CheckProxyResult(count, error, message);
			decimal realQty = 0m;
			decimal virtualQty = 0m;
			decimal entrustedQty = 0m;
			decimal lockQty = 0m;
			decimal safetyStock = 0m;
			// Every matching balance row is summed and a DBNull counts as zero: rows of 5 and
			// DBNull give 5. With no rows, all four totals stay 0.
			if (stockView != null && stockView.Count > 0)
			{
				for (int i = 0; i < stockView.Count; i++)
				{
					realQty = realQty + (stockView[i]["RealPureQtyBal"] != DBNull.Value ? Convert.ToDecimal(stockView[i]["RealPureQtyBal"]) : 0m);
					virtualQty = virtualQty + (stockView[i]["VirtualPureQtyBal"] != DBNull.Value ? Convert.ToDecimal(stockView[i]["VirtualPureQtyBal"]) : 0m);
					entrustedQty = entrustedQty + (stockView[i]["EntrustedPureQtyBal"] != DBNull.Value ? Convert.ToDecimal(stockView[i]["EntrustedPureQtyBal"]) : 0m);
					lockQty = lockQty + (stockView[i]["LockQtyBal"] != DBNull.Value ? Convert.ToDecimal(stockView[i]["LockQtyBal"]) : 0m);
				}
			}
			row["RealPureQtyBal"] = realQty;
			row["VirtualPureQtyBal"] = virtualQty;
			row["EntrustedPureQtyBal"] = entrustedQty;
			row["LockQtyBal"] = lockQty;

			// 安全库存
			if (companyDivide)
			{
				// The safety-stock filter repeats the balance filter without the batch clause.
				filter = "ItemNCode = '" + EscapeFilterValue(itemCode) + "'";
				if (useAttrib1 && attrib1 != "")
				{
					filter = filter + " And ItemAttrib1 = " + FormatNumericFilterValue(attrib1);
				}
				if (useAttrib2 && attrib2 != "")
				{
					filter = filter + " And ItemAttrib2 = " + FormatNumericFilterValue(attrib2);
				}
				if (useAttrib3 && attrib3 != "")
				{
					filter = filter + " And ItemAttrib3 = " + FormatNumericFilterValue(attrib3);
				}
				if (useAttrib4 && attrib4 != "")
				{
					filter = filter + " And ItemAttrib4 = '" + EscapeFilterValue(attrib4) + "'";
				}
				if (useAttrib5 && attrib5 != "")
				{
					filter = filter + " And ItemAttrib5 = '" + EscapeFilterValue(attrib5) + "'";
				}
				if (useAttrib6 && attrib6 != "")
				{
					filter = filter + " And ItemAttrib6 = '" + EscapeFilterValue(attrib6) + "'";
				}

				DataView companyView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 40501, filter, ref count, ref error, ref message);
				CheckProxyResult(count, error, message);
				// A value is read only when exactly one record matches; otherwise safety stock
				// stays 0.
				if (companyView != null && companyView.Count == 1)
				{
					safetyStock = companyView[0]["SaftyStorage"] != DBNull.Value ? Convert.ToDecimal(companyView[0]["SaftyStorage"]) : 0m;
				}
			}
			else if (itemView != null && itemView.Count == 1)
			{
				// Items that are not company-divided take safety stock from the item master
				// record. If that lookup failed, the value stays 0.
				safetyStock = itemView[0]["SaftyStorage"] != DBNull.Value ? Convert.ToDecimal(itemView[0]["SaftyStorage"]) : 0m;
			}
			row["SaftyStorage"] = safetyStock;
		}

		/// <summary>
		/// 显示库存信息
		/// </summary>
		private void ShowStockInfo(string itemCode, string attrib1, string attrib2, string attrib3, string attrib4, string attrib5, string attrib6, string batch, ref DataRow row)
		{
			// Convert.ToDecimal throws on DBNull, so every quantity column must hold a value;
			// BuildStockRow always sets all five.
			string uom = row["UOM"].ToString().Trim();
			// decimal.Round uses banker's rounding, so 2.345 shows as 2.34 and 2.355 as 2.36.
			// ToString then formats with the current culture.
			decimal value = decimal.Round(Convert.ToDecimal(row["RealPureQtyBal"]), 2);
			string realQty = value.ToString().Trim();
			value = decimal.Round(Convert.ToDecimal(row["VirtualPureQtyBal"]), 2);
			string virtualQty = value.ToString().Trim();
			value = decimal.Round(Convert.ToDecimal(row["EntrustedPureQtyBal"]), 2);
			string entrustedQty = value.ToString().Trim();
			value = decimal.Round(Convert.ToDecimal(row["LockQtyBal"]), 2);
			string lockQty = value.ToString().Trim();
			value = decimal.Round(Convert.ToDecimal(row["SaftyStorage"]), 2);
			string safetyStock = value.ToString().Trim();

			string text = "物料(" + itemCode + ")";
			// The six attributes are joined with no separator. Empty ones show as 无. The raw
			// arguments are shown, even for attributes the item does not use.
			text = string.Concat(new string[]
			{
				text,
				"辅助属性(",
				attrib1.Trim() != "" ? attrib1.Trim() : "无",
				attrib2.Trim() != "" ? attrib2.Trim() : "无",
				attrib3.Trim() != "" ? attrib3.Trim() : "无",
				attrib4.Trim() != "" ? attrib4.Trim() : "无",
				attrib5.Trim() != "" ? attrib5.Trim() : "无",
				attrib6.Trim() != "" ? attrib6.Trim() : "无",
				")"
			});
			text = text + "批号(" + (batch.Trim() != "" ? batch.Trim() : "无") + ")";
			text = text + "单位(" + (uom.Trim() != "" ? uom.Trim() : "无") + ")";
			text = text + "";
			text = text + "实仓:" + realQty + " ";
			text = text + "虚仓:" + virtualQty + " ";
			text = text + "受托仓:" + entrustedQty + " ";
			text = text + "锁库:" + lockQty + " ";
			text = text + "安全库存:" + safetyStock;
			// Shows the whole summary in one message.
			ShowMessage(text);
		}

		public override void Init(IAdapterResultInitArgs args)
		{
			base.Init(args);

			// The bill type comes from the bill on the page that holds this result.
			int billType = GetBillType(GetBill(GetPage(this)));
			// Only type 108 maps the machining and material columns; any other type clears them
			// with an empty name.
			if (billType == 108)
			{
				SetMachiningPriceColumn(this, "MachiningPrice");
				SetMachiningAmountColumn(this, "MachiningAmount");
				SetMateriaPriceColumn(this, "MateriaPrice");
				SetMateriaAmountColumn(this, "MateriaAmount");
			}
			else
			{
				SetMachiningPriceColumn(this, "");
				SetMachiningAmountColumn(this, "");
				SetMateriaPriceColumn(this, "");
				SetMateriaAmountColumn(this, "");
			}
			// For type 122 the generic price and amount columns also point at the sale columns.
			// Other types leave the generic columns as the base set them.
			if (billType == 122)
			{
				SetSalePriceColumn(this, "SalePrice");
				SetSaleAmountColumn(this, "SaleAmount");
				SetPriceColumn(this, "SalePrice");
				SetAmountColumn(this, "SaleAmount");
			}
			else
			{
				SetSalePriceColumn(this, "");
				SetSaleAmountColumn(this, "");
			}
			// Price mode is 1 for type 102 and 2 for type 122; no other type sets a mode here.
			if (billType == 102)
			{
				SetPriceMode(this, 1);
			}
			if (billType == 122)
			{
				SetPriceMode(this, 2);
			}

			// Both casts throw InvalidCastException if the page's bill or its field object is of
			// another type.
			StockBillDetail_Field field = (StockBillDetail_Field)GetField((Presentation.StockBillDetail_Bill)GetBill(GetPage(this)));
			SetFilterFields(this, GetFilterFields(field));
			SetDisplayFields(this, GetDisplayFields(field));
			SetGridSettings(this, ToGridSettings(GetGridFields(field)));
		}

		private static string EscapeFilterValue(string value)
		{
			// Null passes through unchanged, and C# concatenation treats it as an empty string, so
			// the clause compares against ''.
			return value == null ? null : value.Replace("'", "''");
		}

		private static string FormatNumericFilterValue(string value)
		{
			decimal number;
			// Only an optional sign, digits and a decimal point pass: -3.5 goes in unquoted, but
			// 1,000 or 1e3 fall back to a quoted string. The original text is returned, not the
			// parsed number.
			if (decimal.TryParse(value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
			{
				return value;
			}
			return "'" + EscapeFilterValue(value) + "'";
		}
	}
}
