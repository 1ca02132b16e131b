/*
 * Builds a SQL WHERE fragment for three production screens: production plans, process tasks and
 * production tasks. Callers set the string, date and flag properties, then read strFilter, which
 * rebuilds the text on every read from the current values. Customer, region, order-name and brand
 * conditions are shared by all three screens. The Type field then picks which date ranges and
 * completion flags are added. DateTime.MinValue marks a date bound that is not set.
 * SearchAllActionInitializationClass resets the conditions to that unset state, while the
 * constructor starts with a date window ending today.
 */
using ZalveZa.GA;
using System;

namespace ZalveZa.PageCommon.Controls
{
    /// <summary>
    /// 生产任务管理查询条件对象。
    /// </summary>
    public class ProductionTaskFilterCtrlInfo
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="mType">控件类型解析类型</param>
        /// <param name="iAutoAddDay">检索日期区间自动扩增一的日期格式 </param>
        public ProductionTaskFilterCtrlInfo(PriductionFilterCtrlType mType,int iAutoAddDay = 7)
        {
            // Text conditions start empty, so the getter adds no clauses for them until the caller
            // fills them in.
            this.CustomerRegionNCodeID = string.Empty;
            this.CustomerNCodeID = string.Empty;
            this.DetailCoding = string.Empty;
            this.InvoiceName = string.Empty;
            this.ProductionTaskName = string.Empty;
            this.MakeKnown = false;
            // Both date ranges default to the window from iAutoAddDay days ago up to now. For
            // example, with the default of 7 the range covers the last seven days plus today.
            this.PlanStartWorkingDateFrom = DateTime.Now.AddDays(-iAutoAddDay);
            this.PlanStartWorkingDateTo = DateTime.Now;
            this.AllowProduceFrom = DateTime.Now.AddDays(-iAutoAddDay);
            this.AllowProduceTo = DateTime.Now;
            this.FactComplete = false;
            // Type is fixed here and is not changed by SearchAllActionInitializationClass, so a
            // reset object still filters for the same screen.
            this.Type = mType;
        }

        /// <summary>
        /// 组装查询条件
        /// 2022-9-29
        /// </summary>
        public string strFilter
        {
            // Each clause is added only when its value is set. strAnd is empty for the first
            // clause and " and " after that, so the clauses join without a leading "and".
            get
            {
                string strFilter = string.Empty;
                string strAnd = string.Empty;

                if (string.IsNullOrWhiteSpace(CustomerNCodeID) == false)
                {
                    strAnd = strFilter == "" ? "" : " and ";
                    // Single quotes are doubled so that the value stays inside the quoted SQL
                    // literal. For example, O'Neil becomes 'O''Neil'.
                    strFilter += strAnd + string.Format(" CustomerNCodeID = '{0}' ", CustomerNCodeID.Replace("'", "''"));
                }
                if (string.IsNullOrWhiteSpace(CustomerRegionNCodeID) == false)
                {
                    strAnd = strFilter == "" ? "" : " and ";
                    strFilter += strAnd + string.Format(" RegionNCodeID = '{0}' ", CustomerRegionNCodeID.Replace("'", "''"));
                }
                if (string.IsNullOrWhiteSpace(InvoiceName) == false)
                {
                    strAnd = strFilter == "" ? "" : " and ";
                    // Order name is matched as a substring through LIKE with % on both sides,
                    // while customer and region use exact equality.
                    strFilter += strAnd + string.Format(" InvoiceName like '%{0}%' ", InvoiceName.Replace("'", "''"));
                }
                if (string.IsNullOrWhiteSpace(DetailCoding) == false)
                {
                    strAnd = strFilter == "" ? "" : " and ";
                    // The DetailCoding property is compared against the CustomBrand column.
                    strFilter += strAnd + string.Format(" CustomBrand like '%{0}%' ", DetailCoding.Replace("'", "''"));
                }

                // A Type outside the three cases below adds nothing here, so only the shared
                // customer, region, order and brand clauses apply.
                switch (Type)
                {
                    #region 生产计划

                    case PriductionFilterCtrlType.InvoiceProductionProject:
                        {
                            // DateTime.MinValue means no lower bound, which is the value
                            // SearchAllActionInitializationClass leaves behind, so no date clause
                            // is added.
                            if (AllowProduceFrom != DateTime.MinValue)
                            {
                                strAnd = strFilter == "" ? "" : " and ";
                                // The yyyy-MM-dd format drops the time of day, so the lower bound
                                // starts at midnight of the From day.
                                strFilter += strAnd + string.Format(" AllowProduceTime >= '{0}' ", AllowProduceFrom.ToString("yyyy-MM-dd"));
                            }
                            if (AllowProduceTo != DateTime.MinValue)
                            { 
                                strAnd = strFilter == "" ? "" : " and ";
                                // The upper bound is the day after To, compared with <, so every
                                // time on the To day is included. For example, a To of day 10
                                // becomes < day 11.
                                strFilter += strAnd + string.Format(" AllowProduceTime < '{0}' ", AllowProduceTo.AddDays(1).ToString("yyyy-MM-dd"));
                            }
                            if (PlanStartWorkingDateFrom != DateTime.MinValue)
                            {
                                strAnd = strFilter == "" ? "" : " and ";
                                strFilter += strAnd + string.Format(" PlanStartWorkingDate >= '{0}' ", PlanStartWorkingDateFrom.ToString("yyyy-MM-dd"));
                            }
                            if (PlanStartWorkingDateTo != DateTime.MinValue)
                            {
                                strAnd = strFilter == "" ? "" : " and ";
                                strFilter += strAnd + string.Format(" PlanStartWorkingDate < '{0}' ", PlanStartWorkingDateTo.AddDays(1).ToString("yyyy-MM-dd"));
                            }
                        }
                        break;

                    #endregion

                    #region 工序任务

                    case PriductionFilterCtrlType.ProductionTaskWorkProcess:
                        {
                            if (string.IsNullOrWhiteSpace(ProductionTaskName) == false)
                            {
                                strAnd = strFilter == "" ? "" : " and ";
                                strFilter += strAnd + string.Format(" ProductionTaskName like '%{0}%' ", ProductionTaskName.Replace("'", "''"));
                            }
                            // FactComplete always adds exactly one clause, either = 1 or = 0. This
                            // screen therefore never returns both completed and open tasks
                            // together.
                            if (FactComplete == true)
                            {
                                strAnd = strFilter == "" ? "" : " and ";
                                strFilter += strAnd + " IsFactComplete = 1 ";
                            }
                            else
                            {
                                strAnd = strFilter == "" ? "" : " and ";
                                strFilter += strAnd + " IsFactComplete = 0 ";
                            }
                            if (PlanStartWorkingDateFrom != DateTime.MinValue)
                            {
                                strAnd = strFilter == "" ? "" : " and ";
                                strFilter += strAnd + string.Format(" PlanStartWorkingDate >= '{0}' ", PlanStartWorkingDateFrom.ToString("yyyy-MM-dd"));
                            }
                            if (PlanStartWorkingDateTo != DateTime.MinValue)
                            {
                                strAnd = strFilter == "" ? "" : " and ";
                                strFilter += strAnd + string.Format(" PlanStartWorkingDate < '{0}' ", PlanStartWorkingDateTo.AddDays(1).ToString("yyyy-MM-dd"));
                            }
                        }
                        break;

                    #endregion
                    #region 生产任务管理

                    case PriductionFilterCtrlType.ProductionTask:
                        {
                            if (string.IsNullOrWhiteSpace(ProductionTaskName) == false)
                            {
                                strAnd = strFilter == "" ? "" : " and ";
                                strFilter += strAnd + string.Format(" ProductionTaskName like '%{0}%' ", ProductionTaskName.Replace("'", "''"));
                            }
                            // MakeKnown always adds either IsMakeKnown = 1 or = 0, so this
                            // screen's filter is never empty.
                            if (MakeKnown == true)
                            {
                                strAnd = strFilter == "" ? "" : " and ";
                                strFilter += strAnd + " IsMakeKnown = 1 ";
                            }
                            else
                            {
                                strAnd = strFilter == "" ? "" : " and ";
                                strFilter += strAnd + " IsMakeKnown = 0 ";
                            }
                            if (PlanStartWorkingDateFrom != DateTime.MinValue)
                            {
                                strAnd = strFilter == "" ? "" : " and ";
                                strFilter += strAnd + string.Format(" PlanStartWorkingDate >= '{0}' ", PlanStartWorkingDateFrom.ToString("yyyy-MM-dd"));
                            }
                            if (PlanStartWorkingDateTo != DateTime.MinValue)
                            {
                                strAnd = strFilter == "" ? "" : " and ";
                                strFilter += strAnd + string.Format(" PlanStartWorkingDate < '{0}' ", PlanStartWorkingDateTo.AddDays(1).ToString("yyyy-MM-dd"));
                            }
                        }
                        break;

                        #endregion
                }
                // The result is an empty string when no clause applies, which can happen only for
                // the plan screen or an unmatched Type with every value unset.
                return strFilter;
            }
        }
        /// <summary>
        /// 清空所有查询条件
        /// 2022-9-29
        /// </summary>
        public void SearchAllActionInitializationClass()
        {
            // Unlike the constructor, the reset sets the dates to DateTime.MinValue, so after a
            // reset no date range is applied at all.
            this.CustomerRegionNCodeID = string.Empty;
            this.CustomerNCodeID = string.Empty;
            this.DetailCoding = string.Empty;
            this.InvoiceName = string.Empty;
            this.ProductionTaskName = string.Empty;
            this.MakeKnown = false;
            this.PlanStartWorkingDateFrom = DateTime.MinValue;
            this.PlanStartWorkingDateTo = DateTime.MinValue;
            this.AllowProduceFrom = DateTime.MinValue;
            this.AllowProduceTo = DateTime.MinValue;
            this.FactComplete = false;
        }
        /// <summary>
        /// 检索类型(如：生产计划检索、工序任务管理检索、生产任务管理、)
        /// 2022-9-29
        /// </summary>
        public PriductionFilterCtrlType Type;
        /// <summary>
        /// 客户编号:CustomerNCodeID
        /// 2022-9-28
        /// </summary>
        public string CustomerNCodeID { get; set; }
        /// <summary>
        /// 客户区域编号:RegionNCodeID
        /// 2022-9-28
        /// </summary>
        public string CustomerRegionNCodeID { get; set; }
        /// <summary>
        /// 款号
        /// 2022-9-29
        /// </summary>
        public string DetailCoding { get; set; }
        /// <summary>
        /// 订单名称
        /// 2022-9-29
        /// </summary>
        public string InvoiceName { get; set; }
        /// <summary>
        /// 生产任务编号
        /// 2022-9-29
        /// </summary>
        public string ProductionTaskName { get; set; }
        /// <summary>
        /// 开始日期从PlanStartWorkingDate（计划开工日期）
        /// 2022-9-29
        /// </summary>
        public DateTime PlanStartWorkingDateFrom { get; set; }
        /// <summary>
        /// PlanStartWorkingDate（计划开工日期）
        /// 2022-9-29
        /// </summary>
        public DateTime PlanStartWorkingDateTo { get; set; }
        /// <summary>
        /// 允许日期PlanStartWorkingDate（计划开工日期）+AllowProduceTime（允许计划日弹性天数）
        /// 2022-9-29
        /// </summary>
        public DateTime AllowProduceFrom { get; set; }
        /// <summary>
        ///  PlanStartWorkingDate（计划开工日期）+AllowProduceTime（允许计划日弹性天数）
        /// 2022-9-29
        /// </summary>
        public DateTime AllowProduceTo { get; set; }

        /// <summary>
        /// 已知晓
        /// 2022-9-29
        /// </summary>
        public bool MakeKnown { get; set; }
        /// <summary>
        /// 实际完成
        /// 2022-9-29
        /// </summary>
        public bool FactComplete { get; set; }

    }
}
