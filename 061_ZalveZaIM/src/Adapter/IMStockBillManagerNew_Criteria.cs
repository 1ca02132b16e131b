/*
 * Makes the material series and material item prompts on a stock bill query panel follow the
 * chosen warehouse item type. After the base class creates the editors, OnEditorCreated looks each
 * one up by field name, hides the popup manage buttons and subscribes the handlers. The type
 * editor's change event stores the selected value in WarehouseItemTye, which stays null until the
 * first change and goes back to null when the value is cleared. The prompt click handler and the
 * two item prompt handlers each read that field and map it the same way: 0 to ItemType 1 and class
 * 2061, 1 to ItemType 2 and class 2068, and 2 to ItemType 3 and class 2067. Any other value, or
 * null, maps to all three. The two internal properties report the state of the in-transit
 * checkboxes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.UIControl;

using ZalveZa.UIBase;

namespace ZalveZa.IM.Adapter
{
    public class IMStockBillManagerNew_Criteria : ItemAttribQueryPage_Criteria
    {
        public IMStockBillManagerNew_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

        #region Field

        private ITSEditor MeterialSeriesNCodeIDEditor;

        private ITSEditor WarehouseItemTypeEditor;

        private ITSEditor MeterialItemNCodeIDEditor;

        private ITSEditor WarehouseNCodeIDEditor;

        private ITSEditor ShowPurchaseIntransitEditor;

        private ITSEditor ShowOuterOrderIntransitEditor;

        /// <summary>
        /// Holds the last non-null value of the warehouse item type editor as an int. Null means no
        /// type is chosen, and every handler treats it like an unknown value and widens the prompt
        /// to all three types.
        /// </summary>
        private int? WarehouseItemTye;

        #endregion

        #region Property

        /// <summary>
        /// Returns false when the editor was not found on the page, so callers need not check for
        /// the editor themselves.
        /// </summary>
        internal bool ShowPurchaseIntransit 
        {
            get
            {
                return (this.ShowPurchaseIntransitEditor != null && this.ShowPurchaseIntransitEditor.Checked);
            }
        }

        internal bool ShowOuterOrderIntransit 
        {
            get 
            {
                return (this.ShowOuterOrderIntransitEditor != null && this.ShowOuterOrderIntransitEditor.Checked);
            }
        }

        #endregion

        /// <summary>
        /// 当编辑器创建完毕后发生
        /// </summary>
        protected override void OnEditorCreated()
        {
            // Runs first so the editors exist before they are looked up by field name. Each lookup
            // is null-checked below before wiring, so a page without one of these fields still
            // loads.
            base.OnEditorCreated();

            //物料系列
            this.MeterialSeriesNCodeIDEditor = (ITSEditor)this.GetEditor("MeterialSeriesNCodeID");

            //仓库物料类型
            this.WarehouseItemTypeEditor = (ITSEditor)this.GetEditor("WarehouseItemType");

            //物料編碼
            this.MeterialItemNCodeIDEditor = (ITSEditor)this.GetEditor("MeterialItemNCodeID");

            //仓库
            this.WarehouseNCodeIDEditor = (ITSEditor)this.GetEditor("WarehouseNCodeID");

            //显示采购在途
            this.ShowPurchaseIntransitEditor = (ITSEditor)this.GetEditor("ShowPurchaseIntransit");

            //显示发外订单在途
            this.ShowOuterOrderIntransitEditor = (ITSEditor)this.GetEditor("ShowOuterOrderIntransit");

            // Without this subscription WarehouseItemTye never changes, and all prompts keep
            // showing all three types.
            if (this.WarehouseItemTypeEditor != null)
            {
                this.WarehouseItemTypeEditor.SelectedIndexChanged += new EventHandler(WarehouseItemTypeChanged);
            }

            if (this.MeterialSeriesNCodeIDEditor != null)
            {
                // Clicking the series prompt filters its list by the current type; see
                // HandlerPromptClick.
                this.MeterialSeriesNCodeIDEditor.PromptClick += new PromptClickEventHandler(HandlerPromptClick);
                ((TSTextBox)this.MeterialSeriesNCodeIDEditor).PopupManageButtonVisible = false;
            }

            if (this.WarehouseNCodeIDEditor != null)
            {
                ((TSTextBox)this.WarehouseNCodeIDEditor).PopupManageButtonVisible = false;
            }

            // Both handlers are attached to the item code editor even though their names say
            // series. One appends ItemType to the prompt object's criteria, and the other passes
            // page parameters.
            if (this.MeterialItemNCodeIDEditor != null)
            {
                ((TSEditor)this.MeterialItemNCodeIDEditor).PromptBizObjCreated += new PromptBizObjCreatedEventHandler(MeterialSeriesNCodeIDEditor_PromptBizObjCreated);
                ((TSEditor)this.MeterialItemNCodeIDEditor).PromptParmsNeed += new PromptParmsNeedEventHandler(MeterialSeriesNCodeID_PromptParmsNeed);
                ((TSTextBox)this.MeterialItemNCodeIDEditor).PopupManageButtonVisible = false;
            }
        }

        #region Event

        /// <summary>
        /// 提示按钮点击事件，按仓库物料类型过滤数据源
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandlerPromptClick(object sender, PromptClickEventArgs e)
        {
            // Errors, such as a data source that is not a DataView, are reported through
            // WinFunction.DealWithError instead of escaping the UI event.
            try
            {
                //获得控件
                TSTextBox theEditor = (TSTextBox)sender;

                //文字库实例列表为空
                if (theEditor.DataSource == null) return;

                //筛选条件
                string rowFilter = string.Empty;
                //仓库物料类型无值
                if (!this.WarehouseItemTye.HasValue)
                {
                    // Keeps leaf codes of the three classes, plus rows that have no class. The
                    // default case below uses the same filter for values outside 0 to 2.
                    rowFilter = "(NCodeIsLeaf = 1 and fTVNCodeClassID in (2061,2067,2068)) or fTVNCodeClassID is null";
                }
                else
                {
                    // Type 1 maps to class 2068 and type 2 to class 2067. This is the same pairing
                    // the parameter handler sends as the series key.
                    switch (this.WarehouseItemTye.GetValueOrDefault())
                    {
                        case 0:
                            rowFilter = "(NCodeIsLeaf = 1 and fTVNCodeClassID=2061) or fTVNCodeClassID is null";
                            break;
                        case 1:
                            rowFilter = "(NCodeIsLeaf = 1 and fTVNCodeClassID=2068) or fTVNCodeClassID is null";
                            break;
                        case 2:
                            rowFilter = "(NCodeIsLeaf = 1 and fTVNCodeClassID=2067) or fTVNCodeClassID is null";
                            break;
                        default:
                            rowFilter = "(NCodeIsLeaf = 1 and fTVNCodeClassID in (2061,2067,2068)) or fTVNCodeClassID is null";
                            break;

                    }
                }

                //加上过滤条件
                ((DataView)theEditor.DataSource).RowFilter = rowFilter;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 仓库物料类型事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WarehouseItemTypeChanged(object sender, EventArgs e)
        {
            try
            {
                // DBNull means the selection was cleared, so the stored type returns to null.
                if (((ITSEditor)sender).Value4DB != DBNull.Value)
                {
                    // Convert.ToInt32 throws when Value4DB is not numeric. In that case the catch
                    // reports the error and the previous type is kept.
                    this.WarehouseItemTye = Convert.ToInt32(((ITSEditor)sender).Value4DB);
                }
                else
                {
                    this.WarehouseItemTye = null;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        ////物料系列编码
        private void MeterialSeriesNCodeID_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                // These defaults cover the null and out-of-range cases: all three item types, with
                // the series key left empty.
                string strItem = "ItemType in (1,2,3)";
                string strKey = string.Empty;
                if (!this.WarehouseItemTye.HasValue)
                {
                    strItem = "ItemType in (1,2,3)";
                }
                else
                {
                    // For example, type 2 sends CustomerCriteria " ItemType = 3" and
                    // ItemMeterialSeriesNCodeID "2067".
                    switch (this.WarehouseItemTye.GetValueOrDefault())
                    {
                        case 0:
                            strItem = " ItemType = 1";
                            strKey = "2061";
                            break;
                        case 1:
                            strItem = " ItemType = 2";
                            strKey = "2068";
                            break;
                        case 2:
                            strItem = " ItemType = 3";
                            strKey = "2067";
                            break;
                        default:
                            strItem = "ItemType in (1,2,3)";
                            break;
                    }
                }
                // The value is assigned by key when the key already exists and added otherwise.
                // This keeps repeated prompt openings from throwing on a duplicate key and
                // replaces the previous value.
                if (e.PageParms.ContainsKey("ItemMeterialSeriesNCodeID"))
                {
                    e.PageParms["ItemMeterialSeriesNCodeID"] = strKey;
                }
                else
                {
                    e.PageParms.Add("ItemMeterialSeriesNCodeID", strKey);
                }
                // The criteria string is passed the same way, overwriting what an earlier prompt
                // opening left in the parameters.
                if (e.PageParms.ContainsKey("CustomerCriteria"))
                {
                    e.PageParms["CustomerCriteria"] = strItem;
                }
                else
                {
                    e.PageParms.Add("CustomerCriteria", strItem);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        ////物料系列编码
        private void MeterialSeriesNCodeIDEditor_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // Joins onto the criteria already on the prompt object so that existing conditions
                // are kept. For example, "A = 1" with type 0 becomes "A = 1 and  ItemType = 1".
                if (e.CriteriaCustomer != "")
                {
                    e.CriteriaCustomer = e.CriteriaCustomer + " and ";
                }

                // Uses the same type mapping as the parameter handler, so this criteria and the
                // CustomerCriteria parameter select the same item types.
                if (!this.WarehouseItemTye.HasValue)
                {
                    e.CriteriaCustomer = e.CriteriaCustomer + "ItemType in (1,2,3)";
                }
                else
                {
                    switch (this.WarehouseItemTye.GetValueOrDefault())
                    {
                        case 0:
                            e.CriteriaCustomer = e.CriteriaCustomer + " ItemType = 1";
                            break;
                        case 1:
                            e.CriteriaCustomer = e.CriteriaCustomer + " ItemType = 2";
                            break;
                        case 2:
                            e.CriteriaCustomer = e.CriteriaCustomer + " ItemType = 3";
                            break;
                        default:
                            e.CriteriaCustomer = e.CriteriaCustomer + "ItemType in (1,2,3)";
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion
    }
}
