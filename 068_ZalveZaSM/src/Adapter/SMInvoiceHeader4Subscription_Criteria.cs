/*
 * Applies the same rewrite as the all-bill criteria to the subscription-bill grid query. After the
 * base class builds both criteria strings, gathering-status conditions in the grid part are
 * replaced by ReceiveRate conditions, and the panel part is returned as built.
 */
using System;
using ZalveZa.Adapter;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// 预约单据查询条件，将收款状态条件转换为收款比例条件
    /// </summary>
    public class SMInvoiceHeader4Subscription_Criteria:AdapterCriteriaGrid
    {
        public SMInvoiceHeader4Subscription_Criteria(global::ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }
        #region 覆盖函数
        /// <summary>
        /// 准备好查询条件
        /// </summary>
        /// <param name="strFieldsCriteria">面板条件</param>
        /// <param name="strGridCriteria">网格条件</param>
        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            #region 变量

            /// <summary>
            /// 未收款
            /// </summary>
            string criteriaNoGather = "ReceiveRate=0";
            /// <summary>
            /// 收款中
            /// </summary>
            string criteriaInGathering = "isnull(GatheringStatus,0)=1";
            /// <summary>
            /// 未收款状态
            /// </summary>
            string criteriaNoGatering = "isnull(GatheringStatus,0)=0";
            /// <summary>
            /// 部分收款
            /// </summary>
            string criteriaHasGatering = "(ReceiveRate<>0 and ReceiveRate<>1)";
            /// <summary>
            /// 已收款完成
            /// </summary>
            string criteriaGatheringComplete = "isnull(GatheringStatus,0)=2";
            /// <summary>
            /// 已结算
            /// </summary>
            string criteriaHasAccount = "ReceiveRate=1";

            #endregion

            // Both out values come from the base; only strGridCriteria is edited afterwards.
            base.PrepareCriteria(out strFieldsCriteria, out strGridCriteria);

            // Status 0 maps to ReceiveRate=0; only the exact text isnull(GatheringStatus,0)=0 is
            // found, so other spellings pass through unchanged.
            if (strGridCriteria.Contains(criteriaNoGatering) == true)
            {
                strGridCriteria = strGridCriteria.Replace(criteriaNoGatering, criteriaNoGather);
            }
            if (strGridCriteria.Contains(criteriaInGathering) == true)
            {
                // Status 1 maps to partly received: with ReceiveRate 0.25 the new condition holds,
                // and with 0 or 1 it does not.
                strGridCriteria = strGridCriteria.Replace(criteriaInGathering, criteriaHasGatering);
            }
            if (strGridCriteria.Contains(criteriaGatheringComplete))
            {
                // Status 2 maps to ReceiveRate=1; each replacement text is free of the later
                // search strings, so the three checks cannot interfere.
                strGridCriteria = strGridCriteria.Replace(criteriaGatheringComplete, criteriaHasAccount);
            }
        }
        #endregion 覆盖函数
    }
}
