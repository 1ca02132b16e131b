/*
 * Adds shipment conditions to the item query's grid criteria. It switches between rows still due
 * for shipment and rows with OutStockStatus 2 or more, according to the checkbox bound in
 * OnEditorCreated.
 */
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.PageCommon.Adapter;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// 来自于出货通知表的发运出货单创建网格输入条件
    /// </summary>
    internal partial class ShipmentCreateByPage_Criteria : ItemAttribQueryPage_Criteria
    {
        #region 属性
        /// <summary>
        /// 仅显示尚未出货的项目
        /// </summary>
        public bool OnlyYetOutStock
        {
            get
            {
                return chbOnlyOutStock.Checked;
            }
        }
        #endregion 属性

        #region 函数

        /// <summary>
        /// 准备好查询条件
        /// </summary>
        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            base.PrepareCriteria(out strFieldsCriteria, out strGridCriteria);

            string sOwnCriteriaGridCritiera = "( (isnull(OutStockFactQty,0) > 0 and OutStockStatus = 0) or OutStockStatus=1 ) " +
                "\r\nand isnull(IsClosed,0)=0 and isnull(OutStockedQty,0)<>isnull(OutStockFactQty,0) and isnull(IsCompleted,0)=0\r\n";
            if (chbOnlyOutStock.Checked == true)
            {
                // Checked replaces the due-for-shipment test entirely, including the closed and
                // completed checks.
                sOwnCriteriaGridCritiera = "(OutStockStatus >= 2)";
            }
            sOwnCriteriaGridCritiera += " and isnull(WebOrderStatus,2) = 2";

            // An empty base string yields only the new conditions; otherwise they are joined with
            // and, e.g. A=1 and (OutStockStatus >= 2) and isnull(WebOrderStatus,2) = 2.
            strGridCriteria += (strGridCriteria == "" ? "" : " and ") + sOwnCriteriaGridCritiera;
        }

        #endregion 函数
    }
}
