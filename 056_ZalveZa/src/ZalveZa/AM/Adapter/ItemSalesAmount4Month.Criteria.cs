/*
 * Builds the query criteria for a month-by-month item sales report shown on a grid page. When the
 * editors are created, the class looks up its condition editors by name and hooks the
 * statistics-date selector, so changing that selector shows one date range and hides and clears
 * the others. PrepareCriteria lets the base class build the field and grid criteria and then
 * appends a door-or-window condition. It then rewrites rows of the criteria configuration table,
 * through its default view, to choose the grouping, summed and month-pivot columns for the
 * business object named in the page parameters. Finally it passes that object and the chosen
 * display type to the result grid page.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.Adapter;
using ZalveZa.ConfigData;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
using SalesGridPages;

/** Criteria
 */
namespace ZalveZa.AM.Adapter
{
    /** Criteria : ItemSalesAmount4Month_Criteria
     */
    public partial class ItemSalesAmount4Month_Criteria : AdapterCriteriaGrid
    {
        public ItemSalesAmount4Month_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

        #region Editors

        /// <summary>
        /// Reads the collection-basis selector as an integer. A missing editor or a DBNull value
        /// yields 0, which PrepareCriteria treats like any type other than 3, so the report groups
        /// by item code.
        /// </summary>
        internal int ReadItemMonthGistValue() {
        //非空判断
        if (this.ItemMonthCollectionGist != null && this.ItemMonthCollectionGist.Value4DB != DBNull.Value)
        {
            return(Convert.ToInt32(this.ItemMonthCollectionGist.Value4DB));
        }
        else
        {
            return 0;
        }
        }
        /// <summary>
        /// Text of the sales-amount display editor. It is an empty string when the editor is
        /// missing or holds null or DBNull, so callers never get null.
        /// </summary>
        internal string ItemSalesShowAmount
        {
            get
            {
                //非空判断
                if (this.ItemSalesShowAmountEditor != null && this.ItemSalesShowAmountEditor.Value4DB != null && this.ItemSalesShowAmountEditor.Value4DB != DBNull.Value)
                {
                    return (this.ItemSalesShowAmountEditor.Value4DB.ToString());
                }
                else
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// Same rule as ItemSalesShowAmount, applied to the quantity display editor.
        /// </summary>
        internal string ItemSalesShowQty
        {
            get
            {
                //非空判断
                if (this.ItemSalesShowQtyEditor != null && this.ItemSalesShowQtyEditor.Value4DB != null && this.ItemSalesShowQtyEditor.Value4DB != DBNull.Value)
                {
                    return (this.ItemSalesShowQtyEditor.Value4DB.ToString());
                }
                else
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// Same rule as ItemSalesShowAmount, applied to the area display editor.
        /// </summary>
        internal string ShowItemArea
        {
            get
            {
                //非空判断
                if (this.ShowItemAreaEditor != null && this.ShowItemAreaEditor.Value4DB != null && this.ShowItemAreaEditor.Value4DB != DBNull.Value)
                {
                    return (this.ShowItemAreaEditor.Value4DB.ToString());
                }
                else
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// Statistics-date scheme chosen by the user. A missing editor or DBNull gives 0, which
        /// both ItemSelfChange and PrepareCriteria send to their default branch: the bill-date
        /// range and the BillDateMonth pivot.
        /// </summary>
        internal int StatisticsDateBy
        {
            get
            {
                //非空判断
                if (this.StatisticsDateByEditor != null && this.StatisticsDateByEditor.Value4DB != DBNull.Value)
                {
                    return(Convert.ToInt32(this.StatisticsDateByEditor.Value4DB));
                }
                else
                {
                    return 0;
                }
            }
        }
        #endregion

        #region OnEditorCreated
        /// <summary>
        /// Editor创建后触发事件
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();

            #region Get Editors
            // Fields are filled by name and cast to ITSEditor. The properties above and the null
            // checks below allow for a lookup that returns null.
            this.ItemMonthCollectionGist = ((ITSEditor)(this.GetEditor("ItemMonthCollectionGist")));
            this.ItemSalesShowAmountEditor = ((ITSEditor)(this.GetEditor("ItemSalesShowAmount")));
            this.ItemSalesShowQtyEditor = ((ITSEditor)(this.GetEditor("ItemSalesShowQty")));
            this.ShowItemAreaEditor = ((ITSEditor)(this.GetEditor("ShowItemArea")));
            this.BillDate = ((ITSEditor)(this.GetEditor("BillDate")));
            this.BillDateTo = ((ITSEditor)(this.GetEditor("BillDateTo")));
            this.VersionDoneTime = ((ITSEditor)(this.GetEditor("VersionDoneTime")));
            this.VersionDoneTimeTo = ((ITSEditor)(this.GetEditor("VersionDoneTimeTo")));
            this.StatisticsDateByEditor = ((ITSEditor)(this.GetEditor("StatisticsDateBy")));
            this.AllowProduceTime = ((ITSEditor)(this.GetEditor("AllowProduceTime")));
            this.AllowProduceTimeTo = ((ITSEditor)(this.GetEditor("AllowProduceTimeTo")));
            this.ApproveTime = ((ITSEditor)(this.GetEditor("ApproveTime")));
            this.ApproveTimeTo = ((ITSEditor)(this.GetEditor("ApproveTimeTo")));
            this.AllowOutStockTime = ((ITSEditor)(this.GetEditor("AllowOutStockTime")));
            this.AllowOutStockTimeTo = ((ITSEditor)(this.GetEditor("AllowOutStockTimeTo")));
            this.InvoiceOutStockTime = ((ITSEditor)(this.GetEditor("InvoiceOutStockTime")));
            this.InvoiceOutStockTimeTo = ((ITSEditor)(this.GetEditor("InvoiceOutStockTimeTo")));

            // For these four ranges only, a null lookup is replaced by a new TSTextBox.
            // ItemSelfChange and HideDateRange set Visible and Value4DB without null checks, so
            // this gives them an object to act on.
            if (this.ApproveTime == null)
            {
                this.ApproveTime = new TSTextBox();
            }
            if (this.ApproveTimeTo == null)
            {
                this.ApproveTimeTo = new TSTextBox();
            }
            if (this.AllowOutStockTime == null)
            {
                this.AllowOutStockTime = new TSTextBox();
            }
            if (this.AllowOutStockTimeTo == null)
            {
                this.AllowOutStockTimeTo = new TSTextBox();
            }
            #endregion

            // The handler is attached only when the selector exists. Without it the date ranges
            // keep their initial visibility, and StatisticsDateBy reads 0.
            if (this.StatisticsDateByEditor != null)
            {
                this.StatisticsDateByEditor.SelectedIndexChanged += new EventHandler(this.ItemSelfChange);
            }
        }
        #endregion

        #region ItemSelfChange
        /// <summary>
        /// Shows the from/to pair that belongs to the selected scheme, then hides and clears every
        /// other pair, so a value typed into a range that is no longer shown is set back to DBNull.
        /// The mapping is: 2 version done time, 3 allowed production time, 4 approval time, 5
        /// allowed out-stock time, 6 invoice out-stock time. Any other value, including 0 from an
        /// empty selector, shows the bill-date range. For example, choosing 4 after 3 hides and
        /// empties AllowProduceTime/AllowProduceTimeTo and shows ApproveTime/ApproveTimeTo.
        /// </summary>
        private void ItemSelfChange(object sender, EventArgs e)
        {
            //根据统计日期方式显示对应的日期条件，其余日期条件隐藏并清空
            int s_DateBy = this.StatisticsDateBy;
            switch (s_DateBy)
            {
                case 2:
                    this.VersionDoneTime.Visible = true;
                    this.VersionDoneTimeTo.Visible = true;
                    this.HideDateRange(this.BillDate, this.BillDateTo);
                    this.HideDateRange(this.AllowProduceTime, this.AllowProduceTimeTo);
                    this.HideDateRange(this.ApproveTime, this.ApproveTimeTo);
                    this.HideDateRange(this.AllowOutStockTime, this.AllowOutStockTimeTo);
                    this.HideDateRange(this.InvoiceOutStockTime, this.InvoiceOutStockTimeTo);
                    break;

                case 3:
                    this.AllowProduceTime.Visible = true;
                    this.AllowProduceTimeTo.Visible = true;
                    this.HideDateRange(this.BillDate, this.BillDateTo);
                    this.HideDateRange(this.VersionDoneTime, this.VersionDoneTimeTo);
                    this.HideDateRange(this.ApproveTime, this.ApproveTimeTo);
                    this.HideDateRange(this.AllowOutStockTime, this.AllowOutStockTimeTo);
                    this.HideDateRange(this.InvoiceOutStockTime, this.InvoiceOutStockTimeTo);
                    break;

                case 4:
                    this.ApproveTime.Visible = true;
                    this.ApproveTimeTo.Visible = true;
                    this.HideDateRange(this.BillDate, this.BillDateTo);
                    this.HideDateRange(this.VersionDoneTime, this.VersionDoneTimeTo);
                    this.HideDateRange(this.AllowProduceTime, this.AllowProduceTimeTo);
                    this.HideDateRange(this.AllowOutStockTime, this.AllowOutStockTimeTo);
                    this.HideDateRange(this.InvoiceOutStockTime, this.InvoiceOutStockTimeTo);
                    break;

                case 5:
                    this.AllowOutStockTime.Visible = true;
                    this.AllowOutStockTimeTo.Visible = true;
                    this.HideDateRange(this.ApproveTime, this.ApproveTimeTo);
                    this.HideDateRange(this.BillDate, this.BillDateTo);
                    this.HideDateRange(this.VersionDoneTime, this.VersionDoneTimeTo);
                    this.HideDateRange(this.AllowProduceTime, this.AllowProduceTimeTo);
                    this.HideDateRange(this.InvoiceOutStockTime, this.InvoiceOutStockTimeTo);
                    break;

                case 6:
                    this.HideDateRange(this.AllowOutStockTime, this.AllowOutStockTimeTo);
                    this.HideDateRange(this.ApproveTime, this.ApproveTimeTo);
                    this.HideDateRange(this.BillDate, this.BillDateTo);
                    this.HideDateRange(this.VersionDoneTime, this.VersionDoneTimeTo);
                    this.HideDateRange(this.AllowProduceTime, this.AllowProduceTimeTo);
                    this.InvoiceOutStockTime.Visible = true;
                    this.InvoiceOutStockTimeTo.Visible = true;
                    break;

                default:
                    this.BillDate.Visible = true;
                    this.BillDateTo.Visible = true;
                    this.HideDateRange(this.VersionDoneTime, this.VersionDoneTimeTo);
                    this.HideDateRange(this.AllowProduceTime, this.AllowProduceTimeTo);
                    this.HideDateRange(this.ApproveTime, this.ApproveTimeTo);
                    this.HideDateRange(this.AllowOutStockTime, this.AllowOutStockTimeTo);
                    this.HideDateRange(this.InvoiceOutStockTime, this.InvoiceOutStockTimeTo);
                    break;
            }
        }

        /// <summary>
        /// 隐藏并清空日期范围条件
        /// </summary>
        /// <param name="pv_From">起始日期</param>
        /// <param name="pv_To">截止日期</param>
        private void HideDateRange(ITSEditor pv_From, ITSEditor pv_To)
        {
            // Hides the pair before clearing it. Clearing sets DBNull rather than null, which
            // matches the DBNull checks used when editor values are read back.
            pv_From.Visible = false;
            pv_To.Visible = false;
            pv_From.Value4DB = DBNull.Value;
            pv_To.Value4DB = DBNull.Value;
        }
        #endregion

        /// <summary>
        /// 虚拟编辑器事件
        /// </summary>
        /// <param name="sender"> sender 对象</param>
        /// <param name="e"> e 对象</param>
        private void OnVirtualBillNOVirtualEditorEvent(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Override method
        /// </summary>
        /// <param name="strFieldsCriteria"> strFieldsCriteria 对象</param>
        /// <param name="strGridCriteria"> strGridCriteria 对象</param>
        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            // Both selector values are read before the base call and used afterwards. The show
            // type picks the grouping columns and is handed to the result page; the scheme picks
            // which month column is pivoted.
            int s_ShowType = this.ReadItemMonthGistValue();
            int s_CriteriaScheme = this.StatisticsDateBy;

            // The door-or-window condition below is appended to whatever grid criteria the base
            // produced.
            base.PrepareCriteria(out strFieldsCriteria, out strGridCriteria);

            //--- 在base.PrepareCriteria作用之后的设置 ---

            #region 门窗条件
            ITSEditor o_DoorOrWindow = (ITSEditor)this.GetEditor("DoorOrWindow");
            // No condition is added when the editor is missing or empty. A value of 1 keeps rows
            // that have a WPFactorySeriesID, and any other value keeps rows without one. The " and
            // " joiner is added only when the criteria are already non-empty: "" becomes
            // "(WPFactorySeriesID is not null)", while "A=1" becomes "A=1 and (WPFactorySeriesID
            // is not null)".
            if (o_DoorOrWindow != null && o_DoorOrWindow.Value4DB != DBNull.Value)
            {
                if (Convert.ToInt32(o_DoorOrWindow.Value4DB) == 1)
                {
                    strGridCriteria = strGridCriteria + (((strGridCriteria == "")) ? "" : " and ") + "(WPFactorySeriesID is not null)";
                }
                else
                {
                    strGridCriteria = strGridCriteria + (((strGridCriteria == "")) ? "" : " and ") + "(WPFactorySeriesID is null)";
                }
            }
            #endregion

            #region Grid聚合准备
            // Aggregation settings are written into rows of CriteriaConfigTable through its
            // default view. AddAggregateColumn changes that view's RowFilter, so the table's
            // DefaultView ends up filtered to the last field handled.
            this.zzCriteriaDataView = this.CriteriaConfigTable.DefaultView;

            // Without a non-null _BizObjID page parameter the method returns here. At that point
            // the criteria strings are set, but no aggregation rows have been changed and the
            // result page has not been updated.
            if (!PageParms.ContainsKey("_BizObjID"))
            {
                return;
            }
            if (PageParms["_BizObjID"] == null)
            {
                return;
            }
            int o_iBizObjID = Convert.ToInt32(PageParms["_BizObjID"]);

            #region 以统计方式设置分组
            // Show type 3 groups by door colour (seq 18) and by item property ID and name (seq 10,
            // 11), and turns grouping off for the three item-code columns. Every other type groups
            // by item code ID, code and name (seq 10, 11, 12) plus door colour (18), and turns
            // property grouping off. Each branch writes all six rows, so switching type between
            // queries leaves no stale grouping flags on these columns.
            if (s_ShowType == 3)
            {
                AddAggregateColumn(ref zzCriteriaDataView, o_iBizObjID, "ItemNCodeID", 0, 0, 0, "", 0, "", 0, "", "");
                AddAggregateColumn(ref zzCriteriaDataView, o_iBizObjID, "ItemNCode", 0, 0, 0, "", 0, "", 0, "", "");
                AddAggregateColumn(ref zzCriteriaDataView, o_iBizObjID, "ItemNCodeName", 0, 0, 0, "", 0, "", 0, "", "");
                AddAggregateColumn(ref zzCriteriaDataView, o_iBizObjID, "ChildItemDoorColor", 1, 18, 0, "", 0, "", 0, "", "");
                AddAggregateColumn(ref zzCriteriaDataView, o_iBizObjID, "ItemPropertyNCodeID01", 1, 10, 0, "", 0, "", 0, "", "");
                AddAggregateColumn(ref zzCriteriaDataView, o_iBizObjID, "ItemPropertyName01", 1, 11, 0, "", 0, "", 0, "", "");
            }
            else
            {
                AddAggregateColumn(ref zzCriteriaDataView, o_iBizObjID, "ItemNCodeID", 1, 10, 0, "", 0, "", 0, "", "");
                AddAggregateColumn(ref zzCriteriaDataView, o_iBizObjID, "ItemNCode", 1, 11, 0, "", 0, "", 0, "", "");
                AddAggregateColumn(ref zzCriteriaDataView, o_iBizObjID, "ItemNCodeName", 1, 12, 0, "", 0, "", 0, "", "");
                AddAggregateColumn(ref zzCriteriaDataView, o_iBizObjID, "ChildItemDoorColor", 1, 18, 0, "", 0, "", 0, "", "");
                AddAggregateColumn(ref zzCriteriaDataView, o_iBizObjID, "ItemPropertyNCodeID01", 0, 0, 0, "", 0, "", 0, "", "");
                AddAggregateColumn(ref zzCriteriaDataView, o_iBizObjID, "ItemPropertyName01", 0, 0, 0, "", 0, "", 0, "", "");
            }
            #endregion

            #region 常规聚合项
            //常规聚合项
            AddAggregateColumn(ref zzCriteriaDataView, o_iBizObjID, "DoorComputePriceQty", 0, 0, 0, "", 1, "SUM", 0, "SUM3", "合计面积");
            // These three columns are never grouped. Each is summed (AggregateForCompute 1,
            // default SUM) and given an added compute column: SUM3 for area, SUM for amount, SUM2
            // for quantity, following the mode list on AddAggregateColumn.
            AddAggregateColumn(ref zzCriteriaDataView, o_iBizObjID, "OriginalTotalAmount", 0, 0, 0, "", 1, "SUM", 0, "SUM", "合计金额");
            AddAggregateColumn(ref zzCriteriaDataView, o_iBizObjID, "InvoiceQty", 0, 0, 0, "", 1, "SUM", 0, "SUM2", "合计数量");
            #endregion

            #region 关联的统计日期进行月份转置
            // Only one month column gets grouping seq 50 and AggregateRowToColumn 1:
            // VersionDoneTimeMonth for scheme 2, AllowProduceTimeMonth for scheme 3, and
            // BillDateMonth otherwise. Schemes 4, 5 and 6 also reach the default branch, so they
            // pivot BillDateMonth.
            switch (s_CriteriaScheme)
            {
                case 2:
                    AddAggregateColumn(ref zzCriteriaDataView, o_iBizObjID, "BillDateMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    AddAggregateColumn(ref zzCriteriaDataView, o_iBizObjID, "VersionDoneTimeMonth", 1, 50, 0, "", 0, "", 1, "", "");
                    AddAggregateColumn(ref zzCriteriaDataView, o_iBizObjID, "AllowProduceTimeMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    break;

                case 3:
                    AddAggregateColumn(ref zzCriteriaDataView, o_iBizObjID, "BillDateMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    AddAggregateColumn(ref zzCriteriaDataView, o_iBizObjID, "VersionDoneTimeMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    AddAggregateColumn(ref zzCriteriaDataView, o_iBizObjID, "AllowProduceTimeMonth", 1, 50, 0, "", 0, "", 1, "", "");
                    break;

                // The default branch also resets the ApproveTimeMonth and AllowOutStockTimeMonth
                // rows, which the branches for 2 and 3 do not write.
                default:
                    AddAggregateColumn(ref zzCriteriaDataView, o_iBizObjID, "BillDateMonth", 1, 50, 0, "", 0, "", 1, "", "");
                    AddAggregateColumn(ref zzCriteriaDataView, o_iBizObjID, "VersionDoneTimeMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    AddAggregateColumn(ref zzCriteriaDataView, o_iBizObjID, "AllowProduceTimeMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    AddAggregateColumn(ref zzCriteriaDataView, o_iBizObjID, "ApproveTimeMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    AddAggregateColumn(ref zzCriteriaDataView, o_iBizObjID, "AllowOutStockTimeMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    break;
            }
            #endregion

            #region 设置查询结果页
            ((SalesAmountGridPage)((PresentationQuery)this.Presentation).AdapterResult).ApplyQueryOptions(o_iBizObjID, s_ShowType);
            #endregion

            #endregion
        }
        #region 内部方法

        /// <summary>
        /// 向Grid的聚合数据集里添加聚合列
        /// </summary>
        /// <param name="pv_DataView">数据集</param>
        /// <param name="pv_iBizObjID">业务表</param>
        /// <param name="pv_strFieldName">字段</param>
        /// <param name="pv_iAggregateForGroup">分组用：0=非分组；1=分组</param>
        /// <param name="pv_iAggregateGroupDftSeq">分组默认编号：为零则不设置</param>
        /// <param name="pv_iAggregateNCodeFieldType">自然编码分组显示隐藏和字段：0=不隐藏；1=隐藏存储字段；2=隐藏自然编码字段</param>
        /// <param name="pv_strAggregateNCodeLayer">自然编码分级数：数越大级别越高，为零则不分级</param>
        /// <param name="pv_iAggregateForCompute">计算用：0=非计算；1=计算</param>
        /// <param name="pv_strAggregateComputeDftType">默认计算方式：SUM=合计</param>
        /// <param name="pv_iAggregateRowToColumn">计算列：0=非转换列；1=转换列</param>
        /// <param name="pv_strAggregateAddComputeColumn">分组转计算列模式：SUM2=合计数量；SUM=合计金额；SUM3=合计面积；SUM4=面积利润百分比</param>
        /// <param name="pv_strAggregateAddComputeColumnText">计算列默认标题注释</param>
        private void AddAggregateColumn(ref DataView pv_DataView, int pv_iBizObjID, string pv_strFieldName, int pv_iAggregateForGroup, int pv_iAggregateGroupDftSeq, int pv_iAggregateNCodeFieldType, string pv_strAggregateNCodeLayer, int pv_iAggregateForCompute, string pv_strAggregateComputeDftType, int pv_iAggregateRowToColumn, string pv_strAggregateAddComputeColumn, string pv_strAggregateAddComputeColumnText)
        {
            //----------------------------------------
            //前端UI聚合设计
            //----------------------------------------
            pv_DataView.RowFilter = "BizObjID = " + pv_iBizObjID + " And FieldName = '" + pv_strFieldName + "'";
            // Rows are updated only when the filter matches exactly one config row. If the field
            // has no row for this object, or has more than one, the call changes nothing and
            // reports nothing. The field name is placed inside single quotes in the filter
            // expression.
            if (pv_DataView.Count == 1)
            {
                //通用
                pv_DataView[0].Row["AggregateForGroup"] = pv_iAggregateForGroup;
                // A sequence of 0 means no default group position and is stored as DBNull, not 0.
                if (pv_iAggregateGroupDftSeq != 0)
                {
                    pv_DataView[0].Row["AggregateGroupDftSeq"] = pv_iAggregateGroupDftSeq;
                }
                else
                {
                    pv_DataView[0].Row["AggregateGroupDftSeq"] = DBNull.Value;
                }
                // Values are written to the underlying DataRow, so the changes land in
                // CriteriaConfigTable itself rather than only in this view.
                pv_DataView[0].Row["AggregateNCodeFieldType"] = pv_iAggregateNCodeFieldType;
                pv_DataView[0].Row["AggregateNCodeLayer"] = pv_strAggregateNCodeLayer;
                //计算
                pv_DataView[0].Row["AggregateForCompute"] = pv_iAggregateForCompute;
                pv_DataView[0].Row["AggregateComputeDftType"] = pv_strAggregateComputeDftType;
                //转置
                pv_DataView[0].Row["AggregateRowToColumn"] = pv_iAggregateRowToColumn;
                // Empty strings are stored as given and not converted to DBNull, unlike the zero
                // sequence above.
                pv_DataView[0].Row["AggregateAddComputeColumn"] = pv_strAggregateAddComputeColumn;
                pv_DataView[0].Row["AggregateAddComputeColumnText"] = pv_strAggregateAddComputeColumnText;
            }
        }
        #endregion
    }

}
