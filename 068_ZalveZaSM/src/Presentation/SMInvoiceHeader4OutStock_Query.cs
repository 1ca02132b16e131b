/*
 * Builds the SQL where clause for an outbound-stock invoice query and sets which action buttons
 * are visible for each tab. OnPerformQuery takes paging values and field criteria from the
 * incoming event and resolves the criteria and result adapters into cached fields. It then joins a
 * customer filter, an unplanned-quantity condition and an optional overdue filter with And, and
 * passes a rebuilt event to the base query. CustomerCriterial must be set before a query for its
 * filter to replace the adapter's private filter. ShowButton resolves the button adapter on its
 * first call and sets button visibility from the given tab text.
 */
using System;
using System.Collections.Generic;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.Adapter;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Controls;

namespace ZalveZa.SM.Presentation
{
    /// <summary>
    ///  SMInvoiceHeader4OutStock_Query。
    /// </summary>
    public partial class SMInvoiceHeader4OutStock_Query : PresentationQueryPerm
    {
       
        //设置客户多选条件
        public string  CustomerCriterial { set { strCriterial = value; } }
        
        /// <summary>
        /// 输出条件生成Where语句
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // The field criteria and paging values are copied into fields so they can be re-sent
            // unchanged in the new event built at the end.
            strFieldsCriteria = (string)e.ExternalQueryParams;

            //自定义条件
            string strWhere = (string)e.WhereCriteria;
            iToPageIndex = e.ToPageIndex;
            bToFirstPage = e.ToFirstPage;
            bToLastPage = e.ToLastPage;

            // Both adapters are resolved on the first query and reused on later ones.
            if (criteriaAdapter == null)
                criteriaAdapter = CriteriaAdapter as AdapterCriteriaGrid;

            if (queryAdapter == null)
                queryAdapter = ResultAdapter as Adapter.SMInvoiceHeader4OutStock_Result;

            //客户类型过滤条件
            string strFilter = queryAdapter.PrivateFilter();

            // A non-empty CustomerCriterial replaces the adapter's private filter. The shared
            // default filter applies only when both are empty.
            if (strCriterial != "" && strCriterial != null)
                strFilter = strCriterial;

            if (strFilter == null || strFilter == "")
                strFilter = Controls.CustomerListViewModel.QueryFilterString.Filter4OutStockBill;

            if (strFilter != "")
            {
                if (strWhere != "")
                    strWhere = strWhere + " And ";
                strWhere = strWhere + strFilter;
            }

            // Unless lCompleteReceive is 2, only rows with quantity still unplanned are kept, and
            // nulls count as 0. For example, SNQty 10 with OutStockPlanQty 4 stays, while 10 with
            // 10 drops out.
            if (lCompleteReceive != 2)
            {
                if (strWhere != "")
                    strWhere = strWhere + " and ";
                strWhere = strWhere + "isnull(OutStockPlanQty,0)<isnull(SNQty,0)";
            }

            ////超期发货设置查询过滤条件
            int nIsOverTime;

            // A DBNull IsOvertime adds no condition. The day gap runs from VersionDoneTime to
            // InvoiceInStockTime when InStockStatus is 2, and to the current date otherwise.
            if (CriteriaAdapter.GetValue("IsOvertime") != DBNull.Value)
            {
                nIsOverTime = Convert.ToInt32(CriteriaAdapter.GetValue("IsOvertime"));
                if (nIsOverTime == 0)
                {
                    // The 0 branch counts a day gap equal to LimitTime as on time, while the 1
                    // branch keeps only gaps beyond it. For example, with LimitTime 5, a
                    // five-day gap is on time.
                    strFilter = "( \r\n                                    (InStockStatus=2 and datediff(day,VersionDoneTime,InvoiceInStockTime) <= isnull(LimitTime,0)) \r\n                                    or \r\n                                    (InStockStatus<>2 and datediff(day,VersionDoneTime,getdate()) <= isnull(LimitTime,0))\r\n                                        )";
                }
                else if (nIsOverTime == 1)
                {
                    // With LimitTime 5, a six-day gap counts as overdue and a five-day gap does
                    // not.
                    strFilter = "(\r\n                                    (InStockStatus=2 and datediff(day,VersionDoneTime,InvoiceInStockTime) > isnull(LimitTime,0)) \r\n                                    or \r\n                                    (InStockStatus<>2 and datediff(day,VersionDoneTime,getdate()) > isnull(LimitTime,0))\r\n                                        )";
                }
                else
                    strFilter = "1=1";

                // Any other IsOvertime value gives 1=1, which keeps the clause well-formed without
                // narrowing the results.
                if (strWhere != "")
                    strWhere = strWhere + " And ";
                strWhere = strWhere + strFilter;
            }

            // bFirstRuning is set on the result adapter only when some condition or field
            // criterion exists.
            if (!string.IsNullOrEmpty(strWhere) || !string.IsNullOrEmpty(strFieldsCriteria))
                queryAdapter.bFirstRuning = true;

            // A new dictionary on each query drops the serial-code info held for the previous
            // result set.
            queryAdapter.DicCellButtonSNCodeInfo = new Dictionary<long, List<string>>();

            // The rebuilt where clause replaces the incoming one, and base.OnPerformQuery then
            // runs the query.
            PerformQueryEventArgs eNew = new PerformQueryEventArgs(strFieldsCriteria, strWhere, iToPageIndex, bToFirstPage, bToLastPage);

            base.OnPerformQuery(eNew);
        }

        protected override void OnUIClose()
        {
        }

        #region 外部方法
        public void ShowButton(string strTabText) 
        {
            if (buttonAdapter == null)
                buttonAdapter = ButtonAdapter as Adapter.SMInvoiceHeader4OutStock_Button;

            //获取参数
            long time = 0;
            // The SMInvoiceDetailCompleteReceive setting is read into time, and only the first tab
            // uses it.
            ZalveZa.AppConfig.Settings.GetConfigValue("SMInvoiceDetailCompleteReceive", ref time);

            // Each matched tab label shows exactly one of OutStockPlan, OutStockFact, OutStock and
            // btnSendSMS and hides the other three. Unmatched text leaves every button as it was.
            if (strTabText == "订单发货")
            {
                buttonAdapter.OutStockPlan.Visible = true;
                buttonAdapter.OutStockFact.Visible = false;
                buttonAdapter.OutStock.Visible = false;
                buttonAdapter.btnSendSMS.Visible = false;

                // A setting of 2 also shows btnUnAllowOutStock on this tab. Every other tab hides
                // it.
                if (time == 2)
                    buttonAdapter.btnUnAllowOutStock.Visible = true;
                else
                    buttonAdapter.btnUnAllowOutStock.Visible = false;
            }
            else if (strTabText == "计划发货")
            {
                buttonAdapter.OutStockPlan.Visible = false;
                buttonAdapter.OutStockFact.Visible = true;
                buttonAdapter.OutStock.Visible = false;
                buttonAdapter.btnSendSMS.Visible = false;
                buttonAdapter.btnUnAllowOutStock.Visible = false;
            }
            else if (strTabText == "确认发货")
            {
                //依据当前状态，控制对应权限操作
                buttonAdapter.OutStockPlan.Visible = false;
                buttonAdapter.OutStockFact.Visible = false;
                buttonAdapter.OutStock.Visible = true;
                buttonAdapter.btnSendSMS.Visible = false;
                buttonAdapter.btnUnAllowOutStock.Visible = false;
            }
            else if (strTabText == "完全发货列表")
            {
                buttonAdapter.OutStockPlan.Visible = false;
                buttonAdapter.OutStockFact.Visible = false;
                buttonAdapter.OutStock.Visible = false;
                buttonAdapter.btnSendSMS.Visible = true;
                buttonAdapter.btnUnAllowOutStock.Visible = false;
            }
        }
        #endregion
    }
}
