/*
 * Configures the criteria for a charted query of customer sales amounts summarised by month, on
 * top of the grid criteria adapter base. OnEditorCreated caches six from/to date-range editor
 * pairs and, for four business object IDs, the summary-basis and date-basis selectors; it hides
 * the summary-basis selector and hooks the date-basis selection change. The change handler shows
 * the range pair that matches the chosen date basis, and it hides and clears the others.
 * PrepareCriteria runs the base preparation and then rewrites rows of CriteriaConfigTable through
 * SetCriteriaConfig, choosing customer or region grouping and which month column is pivoted. It
 * then hands the business object ID and the summary basis to the chart result grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ZalveZa.AppShop;
using ZalveZa.Adapter;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using SalesCharting;

namespace ZalveZa.AM.Adapter
{
    /// <summary>
    /// 客户销售额账期汇总表绘图查询窗口适配器类
    /// </summary>
    public class CustomerSalesAmount4Month_Criteria : ZalveZa.Adapter.AdapterCriteriaGrid
    {
        /// <summary>
        /// Only forwards the creator arguments to the base; editor lookup and event wiring happen
        /// later in OnEditorCreated.
        /// </summary>
        public CustomerSalesAmount4Month_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

        /// <summary>
        /// Holds the default view of CriteriaConfigTable, taken again on each PrepareCriteria call;
        /// SetCriteriaConfig overwrites its RowFilter on every call, so afterwards it stays
        /// filtered to the last field that was set.
        /// </summary>
        private DataView criteriaView;
        /// <summary>
        /// Stays null unless the page's _BizObjID is 10044, 10052, 20007 or 20008; in every other
        /// case SalesMonthCollectionGistValue returns 0.
        /// </summary>
        private ITSEditor salesMonthCollectionGist;
        /// <summary>
        /// Fetched under the same four-ID rule as the summary basis; the selection-change handler
        /// is attached only when this is not null.
        /// </summary>
        private ITSEditor statisticsDateBy;
        /// <summary>
        /// The twelve fields from here down are from/to pairs of range editors; after
        /// OnEditorCreated none of them is null, because a missing form editor is replaced by a new
        /// TSTextBox.
        /// </summary>
        private ITSEditor billDate;
        private ITSEditor billDateTo;
        private ITSEditor versionDoneTime;
        private ITSEditor versionDoneTimeTo;
        private ITSEditor allowProduceTime;
        private ITSEditor allowProduceTimeTo;
        private ITSEditor approveTime;
        private ITSEditor approveTimeTo;
        private ITSEditor allowOutStockTime;
        private ITSEditor allowOutStockTimeTo;
        private ITSEditor invoiceOutStockTime;
        private ITSEditor invoiceOutStockTimeTo;

        #region 属性自动生成 2008/07/08 16:18:26 V8.0.0.0

        /// <summary>
        /// 获取当前查询的销售月度汇总依据
        /// </summary>
        internal int SalesMonthCollectionGistValue()
        {
            // Returns 0 when the editor was never fetched or holds DBNull; otherwise
            // Convert.ToInt32 converts the stored value (for example a stored 3 gives 3, which
            // PrepareCriteria treats as region grouping) and throws on a value it cannot convert.
            if (salesMonthCollectionGist != null && salesMonthCollectionGist.Value4DB != DBNull.Value)
                return Convert.ToInt32(salesMonthCollectionGist.Value4DB);
            else
                return 0;
        }

        /// <summary>
        /// 获取当前查询的统计日期依据
        /// </summary>	
        internal int StatisticsDateBy
        {
            // Follows the same null/DBNull-to-0 rule; both switch statements send 0 to their
            // default branch, so an unset basis behaves exactly like basis 1 (bill date).
            get                                 // #ApplyProperty
            {
                if (statisticsDateBy != null && statisticsDateBy.Value4DB != DBNull.Value)
                    return Convert.ToInt32(statisticsDateBy.Value4DB);
                else
                    return 0;
            }
        }
        #endregion

        #region 事件、重载等

        /// <summary>
        /// 初始化事件 2008/01/28
        /// </summary>
        protected override void OnEditorCreated()
        {   // Add統計時間開始和結束時間監控 2008/09/15 17:18
            // The base handling runs before any GetEditor lookup below.
            base.OnEditorCreated();

            // PageParms is cast to Dictionary<string, string>, and the cast fails for any other
            // type; the key must be present and non-null, and Convert.ToInt32 throws if its text
            // is not numeric.
            if (((Dictionary<string, string>)this.PageParms).ContainsKey("_BizObjID") && ((Dictionary<string, string>)this.PageParms)["_BizObjID"] != null)
            {
                int bizobjid = Convert.ToInt32((string)((Dictionary<string, string>)this.PageParms)["_BizObjID"]);
                // For any other ID both selector fields stay null, so both bases read as 0 and no
                // change handler is attached.
                if (bizobjid == 10044 || bizobjid == 10052 || bizobjid == 20007 || bizobjid == 20008)
                {
                    // Visible is set with no null check, so for these four IDs the form must
                    // define a SalesMonthCollectionGist editor; it is hidden, yet its value is
                    // still read by PrepareCriteria.
                    salesMonthCollectionGist = (ITSEditor)GetEditor("SalesMonthCollectionGist");
                    salesMonthCollectionGist.Visible = false;
                    statisticsDateBy = (ITSEditor)GetEditor("StatisticsDateBy");
                }
            }

            // GetEditor may return null here when the form has no such field; the null checks
            // below cover that case.
            billDate = (ITSEditor)GetEditor("BillDate");
            billDateTo = (ITSEditor)GetEditor("BillDateTo");
            versionDoneTime = (ITSEditor)GetEditor("VersionDoneTime");
            versionDoneTimeTo = (ITSEditor)GetEditor("VersionDoneTimeTo");
            allowProduceTime = (ITSEditor)GetEditor("AllowProduceTime");
            allowProduceTimeTo = (ITSEditor)GetEditor("AllowProduceTimeTo");
            approveTime = (ITSEditor)GetEditor("ApproveTime");
            approveTimeTo = (ITSEditor)GetEditor("ApproveTimeTo");
            allowOutStockTime = (ITSEditor)GetEditor("AllowOutStockTime");
            allowOutStockTimeTo = (ITSEditor)GetEditor("AllowOutStockTimeTo");
            invoiceOutStockTime = (ITSEditor)GetEditor("InvoiceOutStockTime");
            invoiceOutStockTimeTo = (ITSEditor)GetEditor("InvoiceOutStockTimeTo");

            // Each missing editor becomes a new TSTextBox that is not placed on the form, so the
            // change handler can set Visible and Value4DB on all twelve fields without its own
            // null checks.
            if (billDate == null) billDate = new TSTextBox();
            if (billDateTo == null) billDateTo = new TSTextBox();
            if (versionDoneTime == null) versionDoneTime = new TSTextBox();
            if (versionDoneTimeTo == null) versionDoneTimeTo = new TSTextBox();
            if (allowProduceTime == null) allowProduceTime = new TSTextBox();
            if (allowProduceTimeTo == null) allowProduceTimeTo = new TSTextBox();
            if (approveTime == null) approveTime = new TSTextBox();
            if (approveTimeTo == null) approveTimeTo = new TSTextBox();
            if (allowOutStockTime == null) allowOutStockTime = new TSTextBox();
            if (allowOutStockTimeTo == null) allowOutStockTimeTo = new TSTextBox();
            if (invoiceOutStockTime == null) invoiceOutStockTime = new TSTextBox();
            if (invoiceOutStockTimeTo == null) invoiceOutStockTimeTo = new TSTextBox();

            // Without this subscription the range editors keep their initial visibility, since
            // nothing else in the adapter changes it.
            if (statisticsDateBy != null)
                statisticsDateBy.SelectedIndexChanged += new EventHandler(StatisticsDateBy_SelectedIndexChanged);
        }
        /// <summary>
        /// Each branch makes one from/to pair visible, hides the other five pairs and sets their
        /// Value4DB to DBNull, so hidden ranges carry no earlier bounds into the query; for
        /// example, choosing 4 shows the approve-time pair and clears bill date, version done,
        /// allow produce, allow out-stock and invoice out-stock.
        /// </summary>
        void StatisticsDateBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reads the property, which converts the selector's current value each time; an empty
            // selection gives 0.
            switch (StatisticsDateBy)
            {
                case 2:
                    versionDoneTime.Visible = true; versionDoneTimeTo.Visible = true;

                    billDate.Visible = false; billDateTo.Visible = false;
                    billDate.Value4DB = DBNull.Value; billDateTo.Value4DB = DBNull.Value;
                    allowProduceTime.Visible = false; allowProduceTimeTo.Visible = false;
                    allowProduceTime.Value4DB = DBNull.Value; allowProduceTimeTo.Value4DB = DBNull.Value;

                    approveTime.Visible = false; approveTimeTo.Visible = false;
                    approveTime.Value4DB = DBNull.Value; approveTimeTo.Value4DB = DBNull.Value;
                    allowOutStockTime.Visible = false; allowOutStockTimeTo.Visible = false;
                    allowOutStockTime.Value4DB = DBNull.Value; allowOutStockTimeTo.Value4DB = DBNull.Value;

                    invoiceOutStockTime.Visible = false; invoiceOutStockTimeTo.Visible = false;
                    invoiceOutStockTime.Value4DB = DBNull.Value; invoiceOutStockTimeTo.Value4DB = DBNull.Value;
                    break;
                case 3:
                    allowProduceTime.Visible = true; allowProduceTimeTo.Visible = true;

                    billDate.Visible = false; billDateTo.Visible = false;
                    billDate.Value4DB = DBNull.Value; billDateTo.Value4DB = DBNull.Value;
                    versionDoneTime.Visible = false; versionDoneTimeTo.Visible = false;
                    versionDoneTime.Value4DB = DBNull.Value; versionDoneTimeTo.Value4DB = DBNull.Value;

                    approveTime.Visible = false; approveTimeTo.Visible = false;
                    approveTime.Value4DB = DBNull.Value; approveTimeTo.Value4DB = DBNull.Value;
                    allowOutStockTime.Visible = false; allowOutStockTimeTo.Visible = false;
                    allowOutStockTime.Value4DB = DBNull.Value; allowOutStockTimeTo.Value4DB = DBNull.Value;

                    invoiceOutStockTime.Visible = false; invoiceOutStockTimeTo.Visible = false;
                    invoiceOutStockTime.Value4DB = DBNull.Value; invoiceOutStockTimeTo.Value4DB = DBNull.Value;
                    break;
                case 4:
                    approveTime.Visible = true; approveTimeTo.Visible = true;

                    billDate.Visible = false; billDateTo.Visible = false;
                    billDate.Value4DB = DBNull.Value; billDateTo.Value4DB = DBNull.Value;
                    versionDoneTime.Visible = false; versionDoneTimeTo.Visible = false;
                    versionDoneTime.Value4DB = DBNull.Value; versionDoneTimeTo.Value4DB = DBNull.Value;

                    allowProduceTime.Visible = false; allowProduceTimeTo.Visible = false;
                    allowProduceTime.Value4DB = DBNull.Value; allowProduceTimeTo.Value4DB = DBNull.Value;
                    allowOutStockTime.Visible = false; allowOutStockTimeTo.Visible = false;
                    allowOutStockTime.Value4DB = DBNull.Value; allowOutStockTimeTo.Value4DB = DBNull.Value;

                    invoiceOutStockTime.Visible = false; invoiceOutStockTimeTo.Visible = false;
                    invoiceOutStockTime.Value4DB = DBNull.Value; invoiceOutStockTimeTo.Value4DB = DBNull.Value;
                    break;
                case 5:
                    allowOutStockTime.Visible = true; allowOutStockTimeTo.Visible = true;

                    approveTime.Visible = false; approveTimeTo.Visible = false;
                    approveTime.Value4DB = DBNull.Value; approveTimeTo.Value4DB = DBNull.Value;
                    billDate.Visible = false; billDateTo.Visible = false;
                    billDate.Value4DB = DBNull.Value; billDateTo.Value4DB = DBNull.Value;

                    versionDoneTime.Visible = false; versionDoneTimeTo.Visible = false;
                    versionDoneTime.Value4DB = DBNull.Value; versionDoneTimeTo.Value4DB = DBNull.Value;
                    allowProduceTime.Visible = false; allowProduceTimeTo.Visible = false;
                    allowProduceTime.Value4DB = DBNull.Value; allowProduceTimeTo.Value4DB = DBNull.Value;

                    invoiceOutStockTime.Visible = false; invoiceOutStockTimeTo.Visible = false;
                    invoiceOutStockTime.Value4DB = DBNull.Value; invoiceOutStockTimeTo.Value4DB = DBNull.Value;
                    break;
                case 6:
                    billDate.Visible = false; billDateTo.Visible = false;
                    billDate.Value4DB = DBNull.Value; billDateTo.Value4DB = DBNull.Value;

                    versionDoneTime.Visible = false; versionDoneTimeTo.Visible = false;
                    versionDoneTime.Value4DB = DBNull.Value; versionDoneTimeTo.Value4DB = DBNull.Value;
                    allowProduceTime.Visible = false; allowProduceTimeTo.Visible = false;
                    allowProduceTime.Value4DB = DBNull.Value; allowProduceTimeTo.Value4DB = DBNull.Value;

                    approveTime.Visible = false; approveTimeTo.Visible = false;
                    approveTime.Value4DB = DBNull.Value; approveTimeTo.Value4DB = DBNull.Value;
                    allowOutStockTime.Visible = false; allowOutStockTimeTo.Visible = false;
                    allowOutStockTime.Value4DB = DBNull.Value; allowOutStockTimeTo.Value4DB = DBNull.Value;

                    // In this branch the shown invoice out-stock pair is cleared as well, unlike
                    // the other branches, where the shown pair keeps its values.
                    invoiceOutStockTime.Visible = true; invoiceOutStockTimeTo.Visible = true;
                    invoiceOutStockTime.Value4DB = DBNull.Value; invoiceOutStockTimeTo.Value4DB = DBNull.Value;
                    break;
                // 0, 1 and any value not listed above all select the bill-date range.
                case 0:
                case 1:
                default:
                    billDate.Visible = true; billDateTo.Visible = true;

                    versionDoneTime.Visible = false; versionDoneTimeTo.Visible = false;
                    versionDoneTime.Value4DB = DBNull.Value; versionDoneTimeTo.Value4DB = DBNull.Value;
                    allowProduceTime.Visible = false; allowProduceTimeTo.Visible = false;
                    allowProduceTime.Value4DB = DBNull.Value; allowProduceTimeTo.Value4DB = DBNull.Value;

                    approveTime.Visible = false; approveTimeTo.Visible = false;
                    approveTime.Value4DB = DBNull.Value; approveTimeTo.Value4DB = DBNull.Value;
                    allowOutStockTime.Visible = false; allowOutStockTimeTo.Visible = false;
                    allowOutStockTime.Value4DB = DBNull.Value; allowOutStockTimeTo.Value4DB = DBNull.Value;

                    invoiceOutStockTime.Visible = false; invoiceOutStockTimeTo.Visible = false;
                    invoiceOutStockTime.Value4DB = DBNull.Value; invoiceOutStockTimeTo.Value4DB = DBNull.Value;
                    break;
            }
        }
        /// <summary>
        /// 生成查询对象 2008/01/28
        /// </summary>
        /// <param name="strFieldsCriteria">评估器查询SQL字符串</param>
        /// <param name="strGridCriteria">表格条件</param>
        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            // Both selector values are read once here and used for the rest of the method; each is
            // 0 when its editor was never fetched.
            int salesMonthCollectionGistValue = SalesMonthCollectionGistValue();
            int statisticsDateByValue = StatisticsDateBy;

            // 调用基类方法对评估器SQL和表格SQL进行行列变换
            base.PrepareCriteria(out strFieldsCriteria, out strGridCriteria);

            #region 配置表格  2008/09/05 16:48:19 V5.4.0.18
            // A fresh DefaultView reference is taken on each call; every SetCriteriaConfig call
            // below changes its RowFilter.
            criteriaView = CriteriaConfigTable.DefaultView;
            // Without a usable _BizObjID the method returns after the base preparation, so no
            // config rows are changed and the chart grid's ApplyResultRange is not called.
            if (!((Dictionary<string, string>)this.PageParms).ContainsKey("_BizObjID") || ((Dictionary<string, string>)this.PageParms)["_BizObjID"] == null)
                return;

            int bizobjid = Convert.ToInt32((string)((Dictionary<string, string>)this.PageParms)["_BizObjID"]);

            // Customer and region grouping is adjusted only for these two IDs; 20007 and 20008,
            // and any other numeric ID, go straight to the month switch.
            if (bizobjid == 10052 || bizobjid == 10044)
            {
                // Basis 3 removes every customer field from grouping (group 0, sequence stored as
                // DBNull) and groups by region: RegionNCodeID, RegionNCode and RegionNCodeName get
                // sequences 12, 14 and 16 with NCode field types 1, 2 and 0, and
                // OriginalInvoiceAmount is summed with an added SUM column titled 合计.
                if (salesMonthCollectionGistValue == 3)
                {
                    SetCriteriaConfig(ref criteriaView, bizobjid, "CustomerNCodeID", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "CustomerNCode", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "CustomerNCodeName", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "CustomerShortName", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "CreditLevelNCodeID", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "CustomerEmpNCodeName", 0, 0, 0, "", 0, "", 0, "", "");

                    SetCriteriaConfig(ref criteriaView, bizobjid, "RegionNCodeID", 1, 12, 1, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "RegionNCode", 1, 14, 2, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "RegionNCodeName", 1, 16, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "OriginalInvoiceAmount", 0, 0, 0, "", 1, "SUM", 0, "SUM", "合计");
                }
                else
                {
                    // Any other basis groups by customer with sequences 10 to 13. Credit level and
                    // customer employee get 14 and 15, but only when App_SimpleBill is false, and
                    // the region fields get 15, 16 and 17, so RegionNCodeID is given 15 in both
                    // cases.
                    SetCriteriaConfig(ref criteriaView, bizobjid, "CustomerNCodeID", 1, 10, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "CustomerNCode", 1, 11, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "CustomerNCodeName", 1, 12, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "CustomerShortName", 1, 13, 0, "", 0, "", 0, "", "");
                    // When App_SimpleBill is true, the CreditLevelNCodeID and CustomerEmpNCodeName
                    // rows keep whatever values they already had.
                    if (!ApplicationPermission.App_SimpleBill)
                    {
                        SetCriteriaConfig(ref criteriaView, bizobjid, "CreditLevelNCodeID", 1, 14, 0, "", 0, "", 0, "", "");
                        SetCriteriaConfig(ref criteriaView, bizobjid, "CustomerEmpNCodeName", 1, 15, 0, "", 0, "", 0, "", "");
                    }
                    SetCriteriaConfig(ref criteriaView, bizobjid, "RegionNCodeID", 1, 15, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "RegionNCode", 1, 16, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "RegionNCodeName", 1, 17, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "OriginalInvoiceAmount", 0, 0, 0, "", 1, "SUM", 0, "SUM", "合计");
                }
            }

            // Exactly one month field is grouped with sequence 50 and AggregateRowToColumn 1, and
            // the other five are reset to 0; for example, basis 5 pivots AllowOutStockTimeMonth
            // and clears the bill, version, produce, approve and invoice month fields.
            switch (statisticsDateByValue)
            {
                case 2:
                    SetCriteriaConfig(ref criteriaView, bizobjid, "BillDateMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "VersionDoneTimeMonth", 1, 50, 0, "", 0, "", 1, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "AllowProduceTimeMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "ApproveTimeMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "AllowOutStockTimeMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "InvoiceOutStockMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    break;
                case 3:
                    SetCriteriaConfig(ref criteriaView, bizobjid, "BillDateMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "VersionDoneTimeMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "AllowProduceTimeMonth", 1, 50, 0, "", 0, "", 1, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "ApproveTimeMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "AllowOutStockTimeMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "InvoiceOutStockMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    break;
                case 4:
                    SetCriteriaConfig(ref criteriaView, bizobjid, "BillDateMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "VersionDoneTimeMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "AllowProduceTimeMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "ApproveTimeMonth", 1, 50, 0, "", 0, "", 1, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "AllowOutStockTimeMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "InvoiceOutStockMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    break;
                case 5:
                    SetCriteriaConfig(ref criteriaView, bizobjid, "BillDateMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "VersionDoneTimeMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "AllowProduceTimeMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "ApproveTimeMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "AllowOutStockTimeMonth", 1, 50, 0, "", 0, "", 1, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "InvoiceOutStockMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    break;
                case 6:
                    SetCriteriaConfig(ref criteriaView, bizobjid, "BillDateMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "VersionDoneTimeMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "AllowProduceTimeMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "ApproveTimeMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "AllowOutStockTimeMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "InvoiceOutStockMonth", 1, 50, 0, "", 0, "", 1, "", "");
                    break;
                // 0, 1 and any unlisted basis pivot BillDateMonth, matching the handler's default
                // of showing the bill-date range.
                case 0:
                case 1:
                default:
                    SetCriteriaConfig(ref criteriaView, bizobjid, "BillDateMonth", 1, 50, 0, "", 0, "", 1, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "VersionDoneTimeMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "AllowProduceTimeMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "ApproveTimeMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "AllowOutStockTimeMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    SetCriteriaConfig(ref criteriaView, bizobjid, "InvoiceOutStockMonth", 0, 0, 0, "", 0, "", 0, "", "");
                    break;
            }

            ((ChartResultGrid)((PresentationQuery)Presentation).AdapterResult).ApplyResultRange(bizobjid, salesMonthCollectionGistValue);
            #endregion
        }

        /// <summary>
        /// 设置表格配置中指定字段的汇总属性
        /// </summary>
        private void SetCriteriaConfig(ref DataView view, int bizObjID, string fieldName, int aggregateForGroup, int aggregateGroupDftSeq, int aggregateNCodeFieldType, string aggregateNCodeLayer, int aggregateForCompute, string aggregateComputeDftType, int aggregateRowToColumn, string aggregateAddComputeColumn, string aggregateAddComputeColumnText)
        {
            // The filter matches on both BizObjID and FieldName, and the field name is placed
            // between single quotes in the filter text.
            view.RowFilter = "BizObjID = " + bizObjID + " And FieldName = '" + fieldName + "'";
            // The row is changed only when exactly one row matches; no match or duplicate matches
            // leave the table untouched.
            if (view.Count != 1)
                return;

            // Writing through the DataRowView indexer edits the underlying row of
            // CriteriaConfigTable, and the ref view is not replaced.
            DataRowView row = view[0];
            // For ItemAttrib1 to 3, AggregateGroupAction is set to 2 and only the group flag and
            // sequence are written; the NCode, compute, pivot and added-column arguments are
            // ignored.
            if (fieldName == "ItemAttrib1" || fieldName == "ItemAttrib2" || fieldName == "ItemAttrib3")
            {
                row["AggregateGroupAction"] = 2;
                row["AggregateForGroup"] = aggregateForGroup;
                // A sequence of 0 is stored as DBNull rather than 0, so callers pass 0 to mean no
                // default sequence; for example, CustomerNCodeID under basis 3 gets DBNull.
                if (aggregateGroupDftSeq == 0)
                    row["AggregateGroupDftSeq"] = DBNull.Value;
                else
                    row["AggregateGroupDftSeq"] = aggregateGroupDftSeq;
                return;
            }
            // ItemAttrib4 to 6 follow the same shortened path but set AggregateGroupAction to 1.
            if (fieldName == "ItemAttrib4" || fieldName == "ItemAttrib5" || fieldName == "ItemAttrib6")
            {
                row["AggregateGroupAction"] = 1;
                row["AggregateForGroup"] = aggregateForGroup;
                if (aggregateGroupDftSeq == 0)
                    row["AggregateGroupDftSeq"] = DBNull.Value;
                else
                    row["AggregateGroupDftSeq"] = aggregateGroupDftSeq;
                return;
            }

            // Every other field has all nine aggregate columns overwritten from the arguments,
            // while AggregateGroupAction is left as it was.
            row["AggregateForGroup"] = aggregateForGroup;
            if (aggregateGroupDftSeq == 0)
                row["AggregateGroupDftSeq"] = DBNull.Value;
            else
                row["AggregateGroupDftSeq"] = aggregateGroupDftSeq;
            row["AggregateNCodeFieldType"] = aggregateNCodeFieldType;
            row["AggregateNCodeLayer"] = aggregateNCodeLayer;
            row["AggregateForCompute"] = aggregateForCompute;
            row["AggregateComputeDftType"] = aggregateComputeDftType;
            row["AggregateRowToColumn"] = aggregateRowToColumn;
            row["AggregateAddComputeColumn"] = aggregateAddComputeColumn;
            row["AggregateAddComputeColumnText"] = aggregateAddComputeColumnText;
        }
        #endregion
    }
}
