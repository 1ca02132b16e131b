/*
 * Narrows the material-series and material-item prompt lookups of a stock-balance query form to
 * the item type picked in the warehouse item type selector. After the base class builds the
 * editors, OnEditorCreated fetches four of them by field name and wires their handlers. The
 * selector's handler stores the picked value in itemType, and the three prompt handlers read that
 * field each time they run, so a later change of selection applies to the next prompt. Selector
 * value 0, 1 or 2 maps to item type 1, 2 or 3 and to a single class ID, while no selection or any
 * other value allows all three. Each handler sends its own exceptions to
 * WinFunction.DealWithError.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.Helper;

namespace ZalveZa.IM.Adapter
{
    /// <summary>
    /// Criteria page that adds item-type filtering to the base item attribute query criteria; the
    /// constructor only forwards the creator arguments.
    /// </summary>
    public class IMLocationBalStock_Criteria:ItemAttribQueryPage_Criteria
    {
        public IMLocationBalStock_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

        private ITSEditor metrialseries;
        private ITSEditor warehouseitemtype;
        private ITSEditor metrialitem;
        private ITSEditor warehouse;
        /// <summary>
        /// Last value picked in the warehouse item type editor, or null when that editor holds
        /// DBNull; it starts null, so prompts opened before any choice allow all item types.
        /// </summary>
        private int? itemType;

        /// <summary>
        /// Calls base.OnEditorCreated first so that GetEditor can find the editors the base built;
        /// any of the four editors may be absent, and each block checks for null before wiring it.
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();
            metrialseries = this.GetEditor("MeterialSeriesNCodeID");
            warehouseitemtype = this.GetEditor("WarehouseItemType");
            metrialitem = this.GetEditor("MeterialItemNCodeID");
            warehouse = this.GetEditor("WarehouseNCodeID");

            if (warehouseitemtype != null)
            {
                warehouseitemtype.SelectedIndexChanged += new EventHandler(
                    (object sender, EventArgs e) =>
                    {
                        try
                        {
                            // Value4DB is compared by reference with DBNull.Value, which works
                            // because DBNull has a single instance; a value Convert.ToInt32 cannot
                            // convert throws into the catch and leaves itemType unchanged.
                            if (((ITSEditor)sender).Value4DB != (object)DBNull.Value)
                            {
                                itemType = Convert.ToInt32((sender as ITSEditor).Value4DB);
                            }
                            else
                            {
                                itemType = null;
                            }
                        }
                        catch (Exception ex)
                        {
                            WinFunction.DealWithError(ex);
                        }
                    });
            }

            //物料系列
            if (metrialseries != null)
            {
                metrialseries.PromptClick += new PromptClickEventHandler(
                    (object e1, PromptClickEventArgs e2) =>
                    {
                        try
                        {
                            // The filter is applied only when the prompt has a data source; a data
                            // source that is not a DataView makes the cast below throw into the
                            // catch.
                            if (((TSTextBox)(TSEditor)e1).DataSource != null)
                            {
                                string filstring = string.Empty;
                                // Builds a DataView row filter that keeps leaf codes of the
                                // matching class plus rows with no class; for example, itemType 1
                                // keeps leaves whose fTVNCodeClassID is 2068 and rows where it is
                                // null.
                                if (itemType == null)
                                {
                                    filstring = "(NCodeIsLeaf = 1 and fTVNCodeClassID in (2061,2067,2068)) or fTVNCodeClassID is null";
                                }
                                else
                                {
                                    switch (itemType.Value)
                                    {
                                        case 0:
                                            filstring = "(NCodeIsLeaf = 1 and fTVNCodeClassID=2061) or fTVNCodeClassID is null";
                                            break;
                                        case 1:
                                            filstring = "(NCodeIsLeaf = 1 and fTVNCodeClassID=2068) or fTVNCodeClassID is null";
                                            break;
                                        case 2:
                                            filstring = "(NCodeIsLeaf = 1 and fTVNCodeClassID=2067) or fTVNCodeClassID is null";
                                            break;
                                        default:
                                            filstring = "(NCodeIsLeaf = 1 and fTVNCodeClassID in (2061,2067,2068)) or fTVNCodeClassID is null";
                                            break;
                                    }
                                }
                                ((System.Data.DataView)((TSTextBox)(TSEditor)e1).DataSource).RowFilter = filstring;
                            }
                        }
                        catch (Exception ex)
                        {
                            WinFunction.DealWithError(ex);
                        }
                    });
                ((TSTextBox)metrialseries).PopupManageButtonVisible = false;
            }

            if (warehouse != null)
            {
                ((TSTextBox)warehouse).PopupManageButtonVisible = false;
            }

            // Without the material item editor the method ends here; the warehouse setting above
            // has already been applied.
            if (metrialitem == null)
            {
                return;
            }

            ((TSEditor)metrialitem).PromptBizObjCreated += new PromptBizObjCreatedEventHandler(
                (object sender, PromptBizObjCreatedArgs e) =>
                {
                    try
                    {
                        // Adds " and " only when the criteria already holds text, so an existing
                        // clause such as A = 1 with itemType 2 ends up as A = 1 and ItemType = 3.
                        if (e.CriteriaCustomer != "")
                        {
                            e.CriteriaCustomer = e.CriteriaCustomer + " and ";
                        }
                        if (itemType == null)
                        {
                            e.CriteriaCustomer = e.CriteriaCustomer + "ItemType in (1,2,3)";
                        }
                        else if (itemType == 0)
                        {
                            e.CriteriaCustomer = e.CriteriaCustomer + " ItemType = 1";
                        }
                        else if (itemType == 1)
                        {
                            e.CriteriaCustomer = e.CriteriaCustomer + " ItemType = 2";
                        }
                        else if (itemType == 2)
                        {
                            e.CriteriaCustomer = e.CriteriaCustomer + " ItemType = 3";
                        }
                        else
                        {
                            e.CriteriaCustomer = e.CriteriaCustomer + "ItemType in (1,2,3)";
                        }
                    }
                    catch (Exception ex)
                    {
                        WinFunction.DealWithError(ex);
                    }
                });

            // Fills the page parameters the prompt receives: CustomerCriteria gets the same item
            // type clause as the handler above, and ItemMeterialSeriesNCodeID gets the class ID
            // for the chosen type, or is left empty when no single type is chosen.
            PromptParmsNeedEventHandler promptpparmsneedhandler = (object sender, PromptParmsNeedArgs e) =>
            {
                try
                {
                    string criteria = "ItemType in (1,2,3)";
                    string itemmetrialseriesValue = string.Empty;
                    if (itemType == null)
                    {
                        criteria = "ItemType in (1,2,3)";
                    }
                    else
                    {
                        switch (itemType.Value)
                        {
                            case 0:
                                criteria = " ItemType = 1";
                                //物料分类为配件默认是2061（主机配件&备品配件）
                                itemmetrialseriesValue = "2061";
                                break;
                            case 1:
                                criteria = " ItemType = 2";
                                itemmetrialseriesValue = "2068";
                                break;
                            case 2:
                                criteria = " ItemType = 3";
                                itemmetrialseriesValue = "2067";
                                break;
                            default:
                                criteria = "ItemType in (1,2,3)";
                                break;
                        }
                    }
                    // PageParms must be a Dictionary<string, string>, since any other type makes
                    // the cast throw into the catch; existing keys are overwritten rather than
                    // added, because Add would throw on a key already set by an earlier prompt.
                    Dictionary<string, string> pageParms = (Dictionary<string, string>)e.PageParms;
                    if (pageParms.ContainsKey("CustomerCriteria"))
                    {
                        pageParms["CustomerCriteria"] = criteria;
                    }
                    else
                    {
                        pageParms.Add("CustomerCriteria", criteria);
                    }
                    if (pageParms.ContainsKey("ItemMeterialSeriesNCodeID"))
                    {
                        pageParms["ItemMeterialSeriesNCodeID"] = itemmetrialseriesValue;
                    }
                    else
                    {
                        pageParms.Add("ItemMeterialSeriesNCodeID", itemmetrialseriesValue);
                    }
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };
            ((TSEditor)metrialitem).PromptParmsNeed += promptpparmsneedhandler;

            ((TSTextBox)metrialitem).PopupManageButtonVisible = false;
        }
    }
}
