/*
 * Builds a SQL WHERE fragment for stock material queries from material code, external code, name,
 * a zero-stock flag and a stock-status code. strFilter rebuilds the text on every read. Clauses
 * are joined with " and ", and string values have their single quotes doubled. The constructor and
 * SearchAllActionInitializationClass set the same defaults.
 */
using ZalveZa.GA;
using System;

namespace ZalveZa.PageCommon.Controls
{
    /// <summary>
    /// 仓库管理查询条件对象.
    /// </summary>
    public class StockBillManagerFilterCtrlInfo
    {
        /// <summary>
        /// Starts with empty text conditions and DisplayZeroStock set to true, the same state the
        /// reset method restores.
        /// </summary>
        public StockBillManagerFilterCtrlInfo()
        {
            this.MeterialSeriesNCodeID = string.Empty;
            this.NCode = string.Empty;
            this.NCodeName = string.Empty;
            this.DisplayZeroStock = true;
            this.StockStatus = string.Empty;
        }
        /// <summary>
        /// 物料编号
        /// 2022-9-29
        /// </summary>
        public string MeterialSeriesNCodeID { get; set; }
        /// <summary>
        /// 外部编号
        /// 2022-9-29
        /// </summary>
        public string NCode { get; set; }
        /// <summary>
        /// 物料名称
        /// 2022-9-29
        /// </summary>
        public string NCodeName { get; set; }
        /// <summary>
        /// 显示零库存
        /// 2022-9-29
        /// </summary>
        public bool DisplayZeroStock { get; set; }
        /// <summary>
        /// 库存状态(警戒库存、低库存、非警戒库存、非低库存、异常库存）
        /// 2022-9-29
        /// </summary>
        public string StockStatus { get; set; }
        /// <summary>
        /// 组装查询条件
        /// </summary>
        public string strFilter
        {
            get
            {
                string strFilter = string.Empty;
                string strAnd = string.Empty;
                // StockStatus is compared to these codes as strings. Any other non-empty value
                // adds no status clause.
                string StockStatus_0 = "0";  //库存状态-低于低库存
                string StockStatus_1 = "1";  //库存状态-低于警戒库存
                string StockStatus_2 = "2";  //库存状态-介于低库存与警戒库存之间
                string StockStatus_3 = "3";  //库存状态-异常库存


                // Material and external codes use exact matches, while the name uses a LIKE
                // substring match.
                if (string.IsNullOrWhiteSpace(MeterialSeriesNCodeID) == false)
                {
                    strAnd = strFilter == "" ? "" : " and ";
                    strFilter += strAnd + string.Format(" MeterialSeriesNCodeID = '{0}' ", MeterialSeriesNCodeID.Replace("'", "''"));
                }
                if (string.IsNullOrWhiteSpace(NCode) == false)
                {
                    strAnd = strFilter == "" ? "" : " and ";
                    strFilter += strAnd + string.Format(" MeterialItemNCode = '{0}' ", NCode.Replace("'", "''"));
                }
                if (string.IsNullOrWhiteSpace(NCodeName) == false)
                {
                    strAnd = strFilter == "" ? "" : " and ";
                    strFilter += strAnd + string.Format(" MeterialItemNCodeName like '%{0}%' ", NCodeName.Replace("'", "''"));
                }
                if (DisplayZeroStock == true)
                {
                    strAnd = strFilter == "" ? "" : " and ";
                    // The or-test is wrapped in parentheses so that it stays one condition when
                    // later clauses are joined with and.
                    strFilter += strAnd + "(PureQtyBal<>0 or SndPureQtyBal<>0)";
                }
                if (string.IsNullOrWhiteSpace(StockStatus) == false)
                {
                    if (this.StockStatus == StockStatus_0)                  //低于低库存
                    {
                        strAnd = strFilter == "" ? "" : " and ";
                        // isnull turns missing limits and balances into 0. A row matches only when
                        // both its primary and Snd low limits are nonzero and both balances are
                        // below them.
                        strFilter += strAnd + "isnull(LowStorage,0) <> 0 and isnull(SndLowStorage,0) <> 0 and isnull(PureQtyBal,0) < isnull(LowStorage ,0) and isnull(SndPureQtyBal,0) < isnull(SndLowStorage,0)";
                    }
                    else if (this.StockStatus == StockStatus_1)           //低于警戒库存
                    {
                        strAnd = strFilter == "" ? "" : " and ";
                        strFilter += strAnd + "isnull(SaftyStorage,0) <> 0 and isnull(SndSaftyStorage,0) <> 0 and isnull(PureQtyBal,0) < isnull(SaftyStorage,0) and isnull(SndPureQtyBal,0) < isnull(SndSaftyStorage,0)";
                    }
                    else if (this.StockStatus == StockStatus_2)           //介于低库存与警戒库存之间
                    {
                        strAnd = strFilter == "" ? "" : " and ";
                        // The comparisons are strict, so a balance exactly equal to its low or
                        // safety limit does not match this status.
                        strFilter += strAnd + "isnull(LowStorage,0) <> 0 and isnull(SndLowStorage,0) <> 0 and isnull(SaftyStorage,0) <> 0 and isnull(SndSaftyStorage,0) <> 0 and isnull(PureQtyBal,0) > isnull(LowStorage,0) and isnull(SndPureQtyBal,0) > isnull(SndLowStorage,0) and isnull(PureQtyBal,0) < isnull(SaftyStorage,0) and isnull(SndPureQtyBal,0) < isnull(SndSaftyStorage,0)";
                    }
                    else if (this.StockStatus == StockStatus_3)           //异常库存
                    {
                        strAnd = strFilter == "" ? "" : " and ";
                        // Both primary and Snd high limits must be nonzero, and both balances must
                        // be above them.
                        strFilter += strAnd + "isnull(HightStorage,0) <> 0 and isnull(SndHightStorage,0) <> 0 and isnull(PureQtyBal,0) > isnull(HightStorage,0) and isnull(SndPureQtyBal,0) > isnull(SndHightStorage,0)";
                    }
                }

                // The result is an empty string only when DisplayZeroStock is false and no other
                // condition is set.
                return strFilter;
            }
        }

        /// <summary>
        /// 清空所有查询条件
        /// </summary>
        public void SearchAllActionInitializationClass()
        {
            this.MeterialSeriesNCodeID = string.Empty;
            this.NCode = string.Empty;
            this.NCodeName = string.Empty;
            this.DisplayZeroStock = true;
            this.StockStatus = string.Empty;

        }
    }
}
