/*
 * Event handlers for the stock bill manager page that open related pages through the page's plugin
 * event mechanism. Each handler records a wizard key with OpenWizard, derives a module log text
 * and item-type codes from bhk.ItemType, and passes a string array to OnEvent, whose result goes
 * to DoPluginEvent. The array holds a numeric page code followed by alternating key and value
 * strings. The six bill-creating handlers first read the selected items from bhk and join their
 * fields into one tab-separated string sent as "ImportItemInfo". All of them except the purchase
 * bill handler then call StockHelper.RefreshPageData(bhk). Every handler catches exceptions and
 * shows them with ShowErrorMessage instead of letting them reach the caller.
 */
using System;
using System.Windows.Forms;
using ZalveZa.AppShop;
using ZalveZa.IM.Classes;
using ZalveZa.IM.Delegates;
using ZalveZa.IM.Enums;
using ZalveZa.IM.IEventArgs;
using ZalveZa.UIBase;

namespace ZalveZa.IM
{
	public partial class IMStockBillManager_q : UIPageBase
	{
		/// <summary>
		/// 进入库存结存金额页面
		/// </summary>
        private void ShowBalanceStockValue(object e, EventArgs m)
        {
            // Unlike the other handlers, the module log is passed through GetItemTypeString
            // whatever the item type is, and OpenWizard runs only after that call succeeds.
            try
            {
                string moduleLog = "供应链_仓库管理";
                moduleLog = StockHelper.GetItemTypeString(moduleLog, "");
                OpenWizard("A7300_BalStockValue");

                // The item type is sent under the key "ItemButtonType" as the enum's ToString
                // text, which is the member name for a defined value. The other handlers send a
                // numeric code under "ItemType" instead.
                this.DoPluginEvent(this.OnEvent(new string[] {38016.ToString(), "_BizObjID", "10257", "_ModuleLog", moduleLog,
                            "ItemButtonType", bhk.ItemType.ToString()}));
            }
            catch (Exception err)
            {
                // The error is shown and swallowed, so a failure in GetItemTypeString, OpenWizard
                // or the plugin call leaves the page where it was.
                base.ShowErrorMessage(err);
            }
        }

		/// <summary>
		/// 进入库存台账页面
		/// </summary>
		private void EnterMeterialStockPage(object e, System.EventArgs m)
		{
			try
			{
				//用于GA跟踪
				OpenWizard("A7300_StockBook");

				string moduleLog = "供应链_仓库管理";
				// For each of the three known item types moduleLog goes through GetItemTypeString.
				// For any other type it keeps the base text unchanged.
				if ((ItemButtonType.MeterialItem == bhk.ItemType))
				{
					moduleLog = StockHelper.GetItemTypeString(moduleLog, "");
				}
				else if ((ItemButtonType.GlassItem == bhk.ItemType))
				{
					moduleLog = StockHelper.GetItemTypeString(moduleLog, "");
				}
				else if((ItemButtonType.FittingsItem == bhk.ItemType))
				{
					moduleLog = StockHelper.GetItemTypeString(moduleLog, "");
				}
				string type;
				// The type code is material "1", glass "2", fittings "3", and any other type "0".
				// The bill handlers below fall back to "1" instead.
				switch(bhk.ItemType)
				{
					case ItemButtonType.MeterialItem:
						type = "1";
						break;
					case ItemButtonType.GlassItem:
						type = "2";
						break;
					case ItemButtonType.FittingsItem:
						type = "3";
						break;
					default:
						type = "0";
						break;
				}

				// Only the page code, business object id, module log and type code are sent; no
				// selected items are imported here.
				this.DoPluginEvent(this.OnEvent(new string[] { 38006.ToString(), "_BizObjID", "420", "_ModuleLog", moduleLog,
							"ItemType", type}));
			}
			catch (Exception err)
			{
				ShowErrorMessage(err);
			}
		}

		/// <summary>
		/// 创建销售出库单
		/// </summary>
		private void CreateSaleOutStock(object e, System.EventArgs m)
		{
			try
			{
				//用于GA跟踪
				OpenWizard("A7300_AddSaleOutStock");

				// GetSelectedItem fills iia through its out parameter. When LstItemInfo is null,
				// fromData stays empty and the page opens with nothing to import.
				IEventArgs.SelectionItemInfoArgs iia;
				bhk.GetSelectedItem(out iia);
				string fromData = "";
				if (iia.LstItemInfo != null)
				{
					foreach (IEventArgs.ItemInfo iif in iia.LstItemInfo)
					{
						if (fromData != "")
						{
							fromData += "";
						}
						// Each getter takes the text built so far plus the current item and
						// returns the new text. Each item adds seven getter outputs: qty, owner
						// party, supply party, order serial code, item name/code help, bills and
						// warehouse. That gives six tabs per item, for example
						// "q\to\ts\tc\tn\tb\tw".
						fromData = StockHelper.GetQty(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetOwnerPartyName(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetSupplyPartyName(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetOrderSerCode(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetItemNameCodeHelp(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetBills(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetWareHouse(fromData, iif);
					}
				}
				// The defaults equal the material values. An item type outside the three branches
				// therefore still opens the material page, but with the module log left as the
				// base text.
				string reviewData = "供应链_仓库管理";
				string c0 = "11101";//材料
				string enumItemTypeString = "1";//材料
				string enumItemTypeName = 38002.ToString();
				// Per type, the values are business object ids 11101/11103/11105, page codes
				// 38002/38003/38005 and ItemType codes "1"/"2"/"3" for material, glass and
				// fittings.
				if (bhk.ItemType == ItemButtonType.MeterialItem)
				{
					reviewData = StockHelper.GetItemTypeString(reviewData, "");
					c0 = "11101";//材料
					enumItemTypeName = 38002.ToString();
					enumItemTypeString = "1";//材料
				}
				else if (bhk.ItemType == ItemButtonType.GlassItem)
				{
					reviewData = StockHelper.GetItemTypeString(reviewData, "");
					c0 = "11103";//玻璃
					enumItemTypeName = 38003.ToString();
					enumItemTypeString = "2";//玻璃
				}
				else if (bhk.ItemType == ItemButtonType.FittingsItem)
				{
					reviewData = StockHelper.GetItemTypeString(reviewData, "");
					c0 = "11105";//五金
					enumItemTypeName = 38005.ToString();
					enumItemTypeString = "3";//五金
				}
				// The first element is the page code and the rest are key/value pairs.
				// "_PageStatus" set to "_Add" asks the target page to open a new bill prefilled
				// from ImportItemInfo.
				DoPluginEvent(OnEvent(new string[]{enumItemTypeName, "_PageStatus", "_Add",
					"_BizObjID", c0,"_ModuleLog",reviewData,
					"ImportItemInfo", fromData, "ItemType", enumItemTypeString}));
				// This runs only after the plugin event returns without throwing. An exception
				// skips the refresh and goes straight to the error message.
				StockHelper.RefreshPageData(bhk);
			}
			catch (Exception err)
			{
				ShowErrorMessage(err);
			}
		}

		/// <summary>
		/// 创建其他出库单
		/// </summary>
		private void CreateOtherOutStock(object e, System.EventArgs m)
		{
			try
			{
				//用于GA跟踪
				OpenWizard("A7300_AddOtherOutStock");

				// The selected items are gathered with the same seven-field, tab-separated layout
				// as the sale out-stock handler.
				IEventArgs.SelectionItemInfoArgs iia;
				bhk.GetSelectedItem(out iia);
				string fromData = "";
				if (iia.LstItemInfo != null)
				{
					foreach (IEventArgs.ItemInfo iif in iia.LstItemInfo)
					{
						if (fromData != "")
						{
							fromData += "";
						}
						fromData = StockHelper.GetQty(fromData,iif);
						fromData += "\t";
						fromData = StockHelper.GetOwnerPartyName(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetSupplyPartyName(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetOrderSerCode(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetItemNameCodeHelp(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetBills(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetWareHouse(fromData, iif);
					}
				}
				// This is the same type switch as the sale out-stock handler, but with business
				// object ids 10183/10185/10187. Material is again the default.
				string reviewData = "供应链_仓库管理";
				string c0 = "10183";//材料
				string enumItemTypeString = "1";//材料
				string enumItemTypeName = 38002.ToString();
				if (bhk.ItemType == ItemButtonType.MeterialItem)
				{
					reviewData = StockHelper.GetItemTypeString(reviewData, "");
					c0 = "10183";//材料
					enumItemTypeName = 38002.ToString();
					enumItemTypeString = "1";//材料
				}
				else if (bhk.ItemType == ItemButtonType.GlassItem)
				{
					reviewData = StockHelper.GetItemTypeString(reviewData, "");
					c0 = "10185";//玻璃
					enumItemTypeName = 38003.ToString();
					enumItemTypeString = "2";//玻璃
				}
				else if (bhk.ItemType == ItemButtonType.FittingsItem)
				{
					reviewData = StockHelper.GetItemTypeString(reviewData, "");
					c0 = "10187";//五金
					enumItemTypeName = 38005.ToString();
					enumItemTypeString = "3";//五金
				}
				DoPluginEvent(OnEvent(new string[]{enumItemTypeName, "_PageStatus", "_Add",
					"_BizObjID", c0,"_ModuleLog",reviewData,
					"ImportItemInfo", fromData, "ItemType", enumItemTypeString}));
				// The page data is refreshed after the new bill page has been opened through the
				// plugin event.
				StockHelper.RefreshPageData(bhk);
			}
			catch (Exception err)
			{
				ShowErrorMessage(err);
			}
		}

		/// <summary>
		/// 创建其他入库单
		/// </summary>
		private void CreateOtherInStock(object e, System.EventArgs m)
		{
			try
			{
				//用于GA跟踪
				OpenWizard("A7300_AddOtherInStock");

				// The selected items become the ImportItemInfo text, seven tab-separated fields
				// per item.
				IEventArgs.SelectionItemInfoArgs iia;
				bhk.GetSelectedItem(out iia);
				string fromData = "";
				if (iia.LstItemInfo != null)
				{
					foreach (IEventArgs.ItemInfo iif in iia.LstItemInfo)
					{
						if (fromData != "")
						{
							fromData += "";
						}
						fromData = StockHelper.GetQty(fromData,iif);
						fromData += "\t";
						fromData = StockHelper.GetOwnerPartyName(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetSupplyPartyName(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetOrderSerCode(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetItemNameCodeHelp(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetBills(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetWareHouse(fromData, iif);
					}
				}
				// Business object ids are 10177/10179/10181. pageType holds the same
				// 38002/38003/38005 page codes that other handlers keep in enumItemTypeName.
				string reviewData = "供应链_仓库管理";
				string c0 = "10177";//材料
				string enumItemTypeString = "1";//材料
				string pageType = 38002.ToString();
				if (bhk.ItemType == ItemButtonType.MeterialItem)
				{
					reviewData = StockHelper.GetItemTypeString(reviewData, "");
					c0 = "10177";//材料
					pageType = 38002.ToString();
					enumItemTypeString = "1";//材料
				}
				else if(bhk.ItemType == ItemButtonType.GlassItem)
				{
					reviewData = StockHelper.GetItemTypeString(reviewData, "");
					c0 = "10179";//玻璃
					pageType = 38003.ToString();
					enumItemTypeString = "2";//玻璃
				}
				else if (bhk.ItemType == ItemButtonType.FittingsItem)
				{
					reviewData = StockHelper.GetItemTypeString(reviewData, "");
					c0 = "10181";//五金
					pageType = 38005.ToString();
					enumItemTypeString = "3";//五金
				}
				DoPluginEvent(OnEvent(new string[]{pageType, "_PageStatus", "_Add",
					"_BizObjID", c0,"_ModuleLog",reviewData,
					"ImportItemInfo", fromData, "ItemType", enumItemTypeString}));
				// The page is refreshed the same way as in the other in-stock and out-stock
				// handlers.
				StockHelper.RefreshPageData(bhk);
			}
			catch (Exception err)
			{
				ShowErrorMessage(err);
			}
		}

		/// <summary>
		/// 创建采购单
		/// </summary>
		private void CreatePurchaseBill(object e, System.EventArgs m)
		{
			try
			{
				//用于GA跟踪
				OpenWizard("A7400_AddPurchaseBill");
				// moduleLog is declared before the selection is read, but it only changes in the
				// type branches below.
				string moduleLog = "供应链_仓库管理";

				// Unlike the stock bill handlers, each item here gets a price field and a trailing
				// tab.
				IEventArgs.SelectionItemInfoArgs iia;
				bhk.GetSelectedItem(out iia);
				string fromData = "";
				if (iia.LstItemInfo != null)
				{
					foreach (IEventArgs.ItemInfo iif in iia.LstItemInfo)
					{
						if (fromData != "")
						{
							fromData += "";
						}
						fromData = StockHelper.GetQty(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetOwnerPartyName(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetSupplyPartyName(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetOrderSerCode(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetItemNameCodeHelp(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetBills(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetWareHouse(fromData, iif);
						// After the warehouse comes a tab, the GetPrice output and another tab.
						// One item yields eight getter outputs and eight tabs, for example
						// "q\to\ts\tc\tn\tb\tw\tp\t".
						fromData += "\t";
						fromData = StockHelper.GetPrice(fromData, iif);
						fromData += "\t";
						fromData += "";
					}
				}
				// The default pageType is 38002, but each of the three type branches switches to a
				// 39003/39004/39005 page code. Only an unmatched type keeps 38002 with business
				// object id 10168.
				string c0 = "10168";//材料
				string enumItemTypeString = "1";//材料
				string pageType = 38002.ToString();
				if (bhk.ItemType == ItemButtonType.MeterialItem)
				{
					moduleLog = StockHelper.GetItemTypeString(moduleLog, "");
					c0 = "10168";//材料
					pageType = 39003.ToString();
					enumItemTypeString = "1";//材料
				}
				else if (bhk.ItemType == ItemButtonType.GlassItem)
				{
					moduleLog = StockHelper.GetItemTypeString(moduleLog, "");
					c0 = "10171";//玻璃
					pageType = 39004.ToString();
					enumItemTypeString = "2";//玻璃
				}
				else if (bhk.ItemType == ItemButtonType.FittingsItem)
				{
					moduleLog = StockHelper.GetItemTypeString(moduleLog, "");
					c0 = "10173";//五金
					pageType = 39005.ToString();
					enumItemTypeString = "3";//五金
				}
				// No RefreshPageData follows here, so the stock list stays as it was after the
				// purchase bill page opens.
				DoPluginEvent(OnEvent(new string[]{pageType, "_PageStatus", "_Add",
					"_BizObjID", c0,"_ModuleLog",moduleLog,
					"ImportItemInfo", fromData, "ItemType", enumItemTypeString}));
			}
			catch (Exception err)
			{
				ShowErrorMessage(err);
			}
		}

		/// <summary>
		/// 创建采购入库单
		/// </summary>
		private void CreatePurchaseInStock(object e, System.EventArgs m)
		{
			try
			{
				//用于GA跟踪
				OpenWizard("A7300_AddPurchaseInStock");

				// The selected items are serialized into seven tab-separated fields each, as in
				// the other in-stock handlers.
				IEventArgs.SelectionItemInfoArgs iia;
				bhk.GetSelectedItem(out iia);
				string fromData = "";
				if (iia.LstItemInfo != null)
				{
					foreach (IEventArgs.ItemInfo iif in iia.LstItemInfo)
					{
						if (fromData != "")
						{
							fromData += "";
						}
						fromData = StockHelper.GetQty(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetOwnerPartyName(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetSupplyPartyName(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetOrderSerCode(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetItemNameCodeHelp(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetBills(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetWareHouse(fromData, iif);
					}
				}
				// The business object id depends on both the item type and
				// ApplicationPermission.App_SimpleBill.
				string reviewData = "供应链_仓库管理";
				string c0 = "10143";//材料
				string enumItemTypeString = "1";//材料
				string enumItemTypeName = 38002.ToString();
				if (bhk.ItemType == ItemButtonType.MeterialItem)
				{
					reviewData = StockHelper.GetItemTypeString(reviewData, "");
					// With App_SimpleBill set, the ids are 12416/12418/12420 for
					// material/glass/fittings; otherwise they are 10143/10150/10164. An unmatched
					// type keeps 10143 regardless of that flag.
					if (ApplicationPermission.App_SimpleBill)
					{
						c0 = "12416";
					}
					else
					{
						c0 = "10143";//材料
					}
					enumItemTypeName = 38002.ToString();
					enumItemTypeString = "1";//材料
				}
				else if (bhk.ItemType == ItemButtonType.GlassItem)
				{
					reviewData = StockHelper.GetItemTypeString(reviewData, "");
					if (ApplicationPermission.App_SimpleBill)
					{
						c0 = "12418";
					}
					else
					{
						c0 = "10150";//玻璃
					}
					enumItemTypeName = 38003.ToString();
					enumItemTypeString = "2";//玻璃
				}
				else if (bhk.ItemType == ItemButtonType.FittingsItem)
				{
					reviewData = StockHelper.GetItemTypeString(reviewData, "");
					if (ApplicationPermission.App_SimpleBill)
					{
						c0 = "12420";
					}
					else
					{
						c0 = "10164";//五金
					}
					enumItemTypeName = 38005.ToString();
					enumItemTypeString = "3";//五金
				}
				DoPluginEvent(OnEvent(new string[]{enumItemTypeName, "_PageStatus", "_Add",
					"_BizObjID", c0,"_ModuleLog",reviewData,
					"ImportItemInfo", fromData, "ItemType", enumItemTypeString}));
				// The refresh runs after the new purchase in-stock page is requested.
				StockHelper.RefreshPageData(bhk);
			}
			catch (Exception err)
			{
				ShowErrorMessage(err);
			}
		}

		/// <summary>
		/// 创建生产入库单
		/// </summary>
		private void CreateProduceInStock(object e, System.EventArgs m)
		{
			try
			{
				//用于GA跟踪
				OpenWizard("A7300_AddProduceStock");

				// The same selection serialization is used as in the purchase in-stock handler.
				IEventArgs.SelectionItemInfoArgs iia;
				bhk.GetSelectedItem(out iia);
				string fromData = "";
				if (iia.LstItemInfo != null)
				{
					foreach (IEventArgs.ItemInfo iif in iia.LstItemInfo)
					{
						if (fromData != "")
						{
							fromData += "";
						}
						fromData = StockHelper.GetQty(fromData,iif);
						fromData += "\t";
						fromData = StockHelper.GetOwnerPartyName(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetSupplyPartyName(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetOrderSerCode(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetItemNameCodeHelp(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetBills(fromData, iif);
						fromData += "\t";
						fromData = StockHelper.GetWareHouse(fromData, iif);
					}
				}
				// The ids follow the same App_SimpleBill split: 12423/12425/12427 when it is set,
				// and 10148/10154/10166 otherwise. An unmatched type keeps 10148.
				string reviewData = "供应链_仓库管理";
				string c0 = "10148";//材料
				string enumItemTypeString = "1";//材料
				string enumItemTypeName = 38002.ToString();
				if (bhk.ItemType == ItemButtonType.MeterialItem)
				{
					reviewData = StockHelper.GetItemTypeString(reviewData, "");
					if (ApplicationPermission.App_SimpleBill)
					{
						c0 = "12423";
					}
					else
					{
						c0 = "10148";//材料
					}
					enumItemTypeName = 38002.ToString();
					enumItemTypeString = "1";//材料
				}
				else if (bhk.ItemType == ItemButtonType.GlassItem)
				{
					reviewData = StockHelper.GetItemTypeString(reviewData, "");
					if (ApplicationPermission.App_SimpleBill)
					{
						c0 = "12425";
					}
					else
					{
						c0 = "10154";//玻璃
					}
					enumItemTypeName = 38003.ToString();
					enumItemTypeString = "2";//玻璃
				}
				else if (bhk.ItemType == ItemButtonType.FittingsItem)
				{
					reviewData = StockHelper.GetItemTypeString(reviewData, "");
					if (ApplicationPermission.App_SimpleBill)
					{
						c0 = "12427";
					}
					else
					{
						c0 = "10166";//五金
					}
					enumItemTypeName = 38005.ToString();
					enumItemTypeString = "3";//五金
				}
				DoPluginEvent(OnEvent(new string[]{enumItemTypeName, "_PageStatus", "_Add",
					"_BizObjID", c0,"_ModuleLog",reviewData,
					"ImportItemInfo", fromData, "ItemType", enumItemTypeString}));
				// The refresh is skipped if any earlier step throws.
				StockHelper.RefreshPageData(bhk);
			}
			catch (Exception err)
			{
				ShowErrorMessage(err);
			}
		}

		/// <summary>
		/// 单据入库列表
		/// </summary>
		private void ImportInStockList(object e, EventArgs m)
		{
			// This handler imports no selection and does not refresh. It only opens the in-stock
			// list for the current item type.
			try
			{
				string moduleLog = "供应链_仓库管理";
				string c0 = "10158";//材料
				string enumItemTypeString = "1";//材料

				// The simple-bill ids 12416/12418/12420 are the same ones the purchase in-stock
				// handler uses. Otherwise the ids are 10158/11064/11065. The default branch keeps
				// 10158, type "1" and the base module log.
				switch (bhk.ItemType)
				{
					case ItemButtonType.MeterialItem:
						moduleLog = StockHelper.GetItemTypeString(moduleLog, "");
						if (ApplicationPermission.App_SimpleBill)
						{
							c0 = "12416";
						}
						else
						{
							c0 = "10158";
						}
						enumItemTypeString = "1";
						break;
					case ItemButtonType.GlassItem:
						moduleLog = StockHelper.GetItemTypeString(moduleLog, "");
						if (ApplicationPermission.App_SimpleBill)
						{
							c0 = "12418";
						}
						else
						{
							c0 = "11064";
						}
						enumItemTypeString = "2";
						break;

					case ItemButtonType.FittingsItem:
						moduleLog = StockHelper.GetItemTypeString(moduleLog, "");
						if (ApplicationPermission.App_SimpleBill)
						{
							c0 = "12420";
						}
						else
						{
							c0 = "11065";
						}
						enumItemTypeString = "3";
						break;
					default:
						break;
				}

				// Here OpenWizard runs after the type switch, so an exception in GetItemTypeString
				// prevents the wizard key from being recorded.
				OpenWizard("A7300_ViewInStockList");

				// Instead of "_PageStatus", this event carries "StockInOutMode" with the value "1"
				// alongside the type code.
				DoPluginEvent(OnEvent(new string[]{38004.ToString(), "_BizObjID", c0,"_ModuleLog",moduleLog,
						"ItemType", enumItemTypeString,"StockInOutMode","1"}));
			}
			catch (Exception err)
			{
				ShowErrorMessage(err);
			}
		}
	}
}
