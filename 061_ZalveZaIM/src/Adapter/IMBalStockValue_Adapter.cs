/*
 * Criteria and result adapters for the item stock-value query page. The criteria adapter attaches
 * handlers to the ItemNCode editor's prompt, so the prompt receives and filters by the page's
 * current ItemType. It also fills criteria-config rows that control grouping and summing options.
 * The result adapter fills result-config rows for the stock total and the series and item
 * subtotals. After each grid bind, it runs a separate view query to total three amount columns and
 * shows them in labels, in units of ten thousand. Errors in the handlers and config setters are
 * passed to WinFunction.DealWithError instead of being thrown.
 */
using System;
using System.Collections.Generic;

using System.Data;
using ZalveZa.Adapter;
using ZalveZa.PageCommon;
using ZalveZa.Helper;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.IM.Adapter
{
    public partial class IMBalStockValue_Criteria : PageCommon.Adapter.ItemAttribQueryPage_Criteria
    {
        public IMBalStockValue_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

        /// <summary>
        /// Kept from OnEditorCreated so the prompt handlers stay tied to this editor; it stays null
        /// when the page has no ItemNCode editor.
        /// </summary>
        private ITSEditor itemNCodeEditor;

        /// <summary>
        /// The base call runs first so that GetEditor can find the created editors; when no
        /// ItemNCode editor exists, no handlers are attached.
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();

            itemNCodeEditor = (ITSEditor)this.GetEditor("ItemNCode");
            if (itemNCodeEditor == null)
            {
                return;
            }

            (itemNCodeEditor as TSEditor).PromptBizObjCreated += new PromptBizObjCreatedEventHandler(BaseNCode_PromptBizObjCreated);
            (itemNCodeEditor as TSEditor).PromptParmsNeed += new PromptParmsNeedEventHandler(BaseNCode_PromptParmsNeed);
        }

        /// <summary>
        /// Passes the current ItemType to the prompt page, overwriting an existing entry or adding
        /// one, so the key appears at most once.
        /// </summary>
        void BaseNCode_PromptParmsNeed(object e, PromptParmsNeedArgs m)
        {
            try
            {
                if (m.PageParms.ContainsKey("ItemType"))
                {
                    m.PageParms["ItemType"] = ItemType.ToString();
                }
                else
                {
                    m.PageParms.Add("ItemType", ItemType.ToString());
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Restricts the prompt's business-object rows to the current ItemType, for example
        /// "ItemType = 2" when ItemType is 2.
        /// </summary>
        private void BaseNCode_PromptBizObjCreated(object e, ZalveZa.Controls.PromptBizObjCreatedArgs m)
        {
            try
            {
                //根据ItemType过滤下层物料
                m.CriteriaCustomer = "ItemType = " + ItemType.ToString();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            base.PrepareCriteria(out strFieldsCriteria, out strGridCriteria);
        }

        /// <summary>
        /// 设置所有统计时可选择的选项
        /// </summary>
        /// <param name="dvCriteriaConfigTable">统计界面显示列定义表</param>
        /// <param name="intBizObjID">用户定义的物料余额对象ID</param>
        /// <param name="strFieldName">列名(全局，对应所有的物料余额表)</param>
        /// <param name="intAggregateForGroup">是否出现在统计的下拉选项中(0-不出现,1-可选择被出现在待统计列)</param>
        /// <param name="intAggregateGroupDftSeq">是否默认作为分组统计列(0-不是，>0代表要作为分组统计的列顺序，在待统计列列表中从小到大排序)</param>
        /// <param name="intAggregateNCodeFieldType">可出现在统计快捷选择中的类型(0-不出现在统计快捷选择中,1-费用项目,2-币种,3-资产分类,4-资产类型,5-管理部门,6-费用目标,7-员工)</param>
        /// <param name="strAggregateNCodeLayer">如果是按层统计的话,存放AccCode有哪几层(自顶向下)</param>
        public void SetCriteriaConfig(ref DataView dvCriteriaConfigTable, int intBizObjID, string strFieldName, int intAggregateForGroup, int intAggregateGroupDftSeq, int intAggregateNCodeFieldType, string strAggregateNCodeLayer)
        {
            // Narrows the caller's view to the row for this object and field; the filter is still
            // set when the method returns.
            dvCriteriaConfigTable.RowFilter = "BizObjID = " + intBizObjID + " And FieldName = '" + strFieldName + "'";
            // Only an exact single match is updated; when there are no matches or duplicates, the
            // rows are silently left unchanged.
            if (dvCriteriaConfigTable.Count == 1)
            {
                //数量的话，缺省不参加分组统计，只做统计计算
                if (strFieldName == "StockAmount")
                {
                    // StockAmount is marked only as a computed column with a SUM default, and the
                    // group parameters are ignored for it.
                    dvCriteriaConfigTable[0]["AggregateForCompute"] = 1;

                    //统计类型就是缺省的SUM
                    dvCriteriaConfigTable[0]["AggregateComputeDftType"] = "SUM";
                }
                else
                {
                    dvCriteriaConfigTable[0]["AggregateForGroup"] = intAggregateForGroup;

                    // A sequence of 0 means the column is not a default group column, so it is
                    // stored as DBNull rather than 0.
                    if (intAggregateGroupDftSeq == 0)
                    {
                        dvCriteriaConfigTable[0]["AggregateGroupDftSeq"] = System.DBNull.Value;
                    }
                    else
                    {
                        dvCriteriaConfigTable[0]["AggregateGroupDftSeq"] = intAggregateGroupDftSeq;
                    }

                    dvCriteriaConfigTable[0]["AggregateNCodeFieldType"] = intAggregateNCodeFieldType;

                    dvCriteriaConfigTable[0]["AggregateNCodeLayer"] = strAggregateNCodeLayer;
                }
            }
        }
    }

    public partial class IMBalStockValue_Result : PageCommon.Adapter.ItemAttribQueryPage_Result
    {
        public IMBalStockValue_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        /// <summary>
        /// Holds ResultConfigTable.DefaultView once SetResultConfigData has run.
        /// </summary>
        private DataView resultConfigView;

        /// <summary>
        /// The base binding runs first; the totals labels are then refreshed from their own query,
        /// which uses ItemType and not dvResult, so they do not follow paging or grid filters.
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            try
            {
                base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

                //物料成本汇总
                SetMeterialCost();

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 设置小计行记的配置资料
        /// </summary>
        /// <param name="iBizObjID">对象ID</param>
        public virtual void SetResultConfigData(int iBizObjID)
        {
            // All three fields are written through one view, and each SetResultConfig call
            // replaces the previous RowFilter.
            resultConfigView = this.ResultConfigTable.DefaultView;

            // StockAmount is visible and summed but not grouped; the series and item names are
            // group fields with sequences 10 and 20 and the subtotal text "小计".
            SetResultConfig(ref resultConfigView, iBizObjID, "StockAmount", 1, 1, 0, 0, 0, "", "");//库存数量合计
            //物料相关 
            SetResultConfig(ref resultConfigView, iBizObjID, "MeterialSeriesNCodeName", 1, 0, 0, 1, 10, "小计", "MeterialSeriesNCodeName");//物料系列小计
            SetResultConfig(ref resultConfigView, iBizObjID, "ItemNCodeName", 1, 0, 0, 1, 20, "小计", "ItemNCodeName");//物料小计

            // Clearing the filter makes the view show every config row again, and AcceptChanges
            // commits the edits so the rows are no longer marked modified.
            resultConfigView.RowFilter = "";
            resultConfigView.Table.AcceptChanges();
        }

        /// <summary>
        /// The row is updated only when exactly one row matches BizObjID and FieldName;
        /// GroupFieldSeq is written only for group fields and otherwise stored as DBNull.
        /// </summary>
        public void SetResultConfig(ref DataView dvResultConfigTable, int intBizObjID, string strFieldName, int intVisible, int intColumnNeedSum, int intIsTotalTextField, int intIsGroupField, int intGroupFieldSeq, string strAggregateText, string strAggregateTextField)
        {
            try
            {
                dvResultConfigTable.RowFilter = "BizObjID = " + intBizObjID + " And FieldName = '" + strFieldName + "'";

                if (dvResultConfigTable.Count == 1)
                {
                    DataRow drNew = (dvResultConfigTable[0]).Row;

                    drNew["Visible"] = intVisible;
                    drNew["ColumnNeedSum"] = intColumnNeedSum;
                    drNew["IsTotalTextField"] = intIsTotalTextField;
                    drNew["IsGroupField"] = intIsGroupField;

                    if (intIsGroupField != 0)
                    {
                        drNew["GroupFieldSeq"] = intGroupFieldSeq;
                    }
                    else
                    {
                        drNew["GroupFieldSeq"] = System.DBNull.Value;
                    }
                    drNew["AggregateText"] = strAggregateText;
                    drNew["AggregateTextField"] = strAggregateTextField;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 物料金额
        /// </summary>
        public void SetMeterialCost()
        {

            // Each Compute sum of an empty or all-null column returns DBNull, and that case is
            // stored as 0 so the later decimal conversions succeed.
            try
            {
                //物料金额采用虚拟视图统计查询
                DataView dvQuery = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1025700, "StockAmount, StockReferenceAmount, DiffAmount", "ItemType = " + this.ItemType);

                //统计合计
                DataView dv = null;
                // The query's table is disposed at the end of this block, and the totals survive
                // in dtTemp, a schema-only clone that holds one row of sums.
                using (DataTable dt = dvQuery.Table)
                {
                    DataTable dtTemp = dt.Clone();
                    DataRow drNew = dtTemp.NewRow();
                    dtTemp.Rows.Add(drNew);
                    //实际领用金额
                    drNew["StockAmount"] = dt.Compute("sum(StockAmount)", string.Empty) == DBNull.Value || dt.Compute("sum(StockAmount)", string.Empty) == null ? 0 : Convert.ToDecimal(dt.Compute("sum(StockAmount)", string.Empty));
                    //合同价格
                    drNew["StockReferenceAmount"] = dt.Compute("sum(StockReferenceAmount)", string.Empty) == DBNull.Value || dt.Compute("sum(StockReferenceAmount)", string.Empty) == null ? 0 : Convert.ToDecimal(dt.Compute("sum(StockReferenceAmount)", string.Empty));
                    //损益金额
                    drNew["DiffAmount"] = dt.Compute("sum(DiffAmount)", string.Empty) == DBNull.Value || dt.Compute("sum(DiffAmount)", string.Empty) == null ? 0 : Convert.ToDecimal(dt.Compute("sum(DiffAmount)", string.Empty));

                    // dv points at the single added row, so its Count is 1 whenever this point is
                    // reached.
                    dtTemp.AcceptChanges();
                    dv = dtTemp.DefaultView;
                }


                if (dv.Count > 0)
                {
                    decimal totalAmount = Convert.ToDecimal(dv[0]["StockAmount"]);
                    decimal marketAmount = Convert.ToDecimal(dv[0]["StockReferenceAmount"]);
                    decimal diffAmount = Convert.ToDecimal(dv[0]["DiffAmount"]);

                    // Each label is optional; a value is divided by 10000 and rounded to two
                    // decimals, so 1234567 becomes "123.46万".
                    if (this.lblTotalAmount != null)
                        this.lblTotalAmount.Text = (totalAmount / 10000).ToString("0.00") + "万";
                    if (this.lblMarketAmount != null)
                        this.lblMarketAmount.Text = (marketAmount / 10000).ToString("0.00") + "万";
                    if (this.lblDiffAmount != null)
                        this.lblDiffAmount.Text = (diffAmount / 10000).ToString("0.00") + "万";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }
    }
}
