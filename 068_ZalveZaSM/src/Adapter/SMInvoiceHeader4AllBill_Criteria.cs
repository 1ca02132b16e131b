/*
 * Rewrites the grid criteria for the all-bill invoice-header query, swapping the gathering-status
 * conditions built by the base class for equivalent conditions on ReceiveRate; the panel criteria
 * pass through unchanged.
 */
using System;
using ZalveZa.Adapter;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// 全部单据查询条件，将收款状态条件转换为收款比例条件
    /// </summary>
    public class SMInvoiceHeader4AllBill_Criteria : AdapterCriteriaGrid
    {
        public SMInvoiceHeader4AllBill_Criteria(global::ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }
        #region 覆盖属性/方法

        /// <summary>
        /// 准备好查询条件
        /// </summary>
        /// <param name="strFieldsCriteria">面板条件</param>
        /// <param name="strGridCriteria">网格条件</param>
        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            string criteriaNoGather = "ReceiveRate=0";
            string criteriaInGathering = "isnull(GatheringStatus,0)=1";
            string criteriaNoGatering = "isnull(GatheringStatus,0)=0";
            string criteriaHasGatering = "(ReceiveRate<>0 and ReceiveRate<>1)";
            string criteriaGatheringComplete = "isnull(GatheringStatus,0)=2";
            string criteriaHasAccount = "ReceiveRate=1";
            // Matching is on exact text, so a condition written with other spacing or casing is
            // left as it is; Replace rewrites every occurrence.
            base.PrepareCriteria(out strFieldsCriteria, out strGridCriteria);
            if (strGridCriteria.Contains(criteriaNoGatering) == true)
            {
                strGridCriteria = strGridCriteria.Replace(criteriaNoGatering, criteriaNoGather);
            }
            if (strGridCriteria.Contains(criteriaInGathering) == true)
            {
                // Status 1 becomes a rate that is neither 0 nor 1, e.g. 0.4.
                strGridCriteria = strGridCriteria.Replace(criteriaInGathering, criteriaHasGatering);
            }
            if (strGridCriteria.Contains(criteriaGatheringComplete))
            {
                // Status 2 becomes ReceiveRate=1; no replacement string contains a later search
                // string, so the order of the three checks does not change the result.
                strGridCriteria = strGridCriteria.Replace(criteriaGatheringComplete, criteriaHasAccount);
            }
        }

        #endregion 覆盖属性/方法
    }
}
