/*
 * Builds a SQL-style condition string for filtering material sell bills from the criteria set on
 * this object. The constructor starts with a date window ending now, and
 * SearchAllActionInitializationClass clears every criterion and drops the lower date bound.
 * strFilter is rebuilt on each read. It joins non-empty text criteria, the date bounds and
 * conditions chosen by MaterialSellType with " and ", so callers set the properties first and read
 * strFilter afterwards.
 */
using System;

namespace ZalveZa.SM.MaterialSell
{
    /// <summary>
    /// MaterialSellFilterCtrlValue
    /// </summary>
    public class MaterialSellFilterCtrlValue
    {
        /// <summary>
        /// MaterialSellType
        /// </summary>
        public MaterialSellType MaterialSellType;

        /// <summary>
        /// strFilter
        /// </summary>
        public string strFilter
        {
            get
            {
                // strSt collects the general conditions, and strEx holds one type-specific clause
                // that is appended last. Each append adds " and " only when strSt already has
                // text, so the result never starts with a connector.
                string strSt = string.Empty;
                string strEx = string.Empty;

                // Single quotes in the value are doubled so the value stays inside its quoted
                // literal. Empty or whitespace-only values add no condition.
                if (!string.IsNullOrWhiteSpace(CustomerNCodeID))
                    strSt += (strSt == "" ? "" : " and ") + string.Format(" CustomerNCodeID = '{0}' ", CustomerNCodeID.Replace("'", "''"));

                if (!string.IsNullOrWhiteSpace(CustomerRegionNCodeID))
                    strSt += (strSt == "" ? "" : " and ") + string.Format(" CustomerRegionNCodeID = '{0}' ", CustomerRegionNCodeID.Replace("'", "''"));

                if (!string.IsNullOrWhiteSpace(InvoiceName))
                    strSt += (strSt == "" ? "" : " and ") + string.Format(" InvoiceName = '{0}' ", InvoiceName.Replace("'", "''"));

                // DateTime.MinValue means no lower bound. Only the day part is written and the
                // comparison is strict. With the default constructor's 7 days, the bound is the
                // date seven days before now.
                if (BillDateFrom != DateTime.MinValue)
                    strSt += (strSt == "" ? "" : " and ") + string.Format(" BillDate > '{0}' ", BillDateFrom.ToString("yyyy-MM-dd"));

                // The upper bound keeps only the date of BillDateTo, which defaults to now, and it
                // also uses a strict comparison.
                if (BillDateTo != DateTime.MinValue)
                    strSt += (strSt == "" ? "" : " and ") + string.Format(" BillDate < '{0}' ", BillDateTo.ToString("yyyy-MM-dd"));

                switch (this.MaterialSellType)
                {
                    case MaterialSellType.AddBill:

                        // For AddBill, the flag maps directly to BillVersionDone = 0 or 1.
                        if (!BillVersionDone)
                        {
                            strSt += (strSt == "" ? "" : " and ") + " BillVersionDone = 0 ";
                        }
                        else
                        {
                            strSt += (strSt == "" ? "" : " and ") + " BillVersionDone = 1 ";
                        }

                        break;
                    case MaterialSellType.BillVersionDone:
                        // This type always requires BillVersionDone = 1 through strEx, whatever
                        // the BillVersionDone property holds. A true ApproveStatus maps to the
                        // value 2, not 1.
                        strEx = "BillVersionDone = 1 ";

                        if (!ApproveStatus)
                        {
                            strSt += (strSt == "" ? "" : " and ") + " ApproveStatus = 0 ";
                        }
                        else
                        {
                            strSt += (strSt == "" ? "" : " and ") + " ApproveStatus = 2 ";
                        }

                        if (!IsAllowOutStock)
                        {
                            strSt += (strSt == "" ? "" : " and ") + " IsAllowOutStock = 0 ";
                        }
                        else
                        {
                            strSt += (strSt == "" ? "" : " and ") + " IsAllowOutStock = 1 ";
                        }

                        break;
                    // OutStock and GatheringList add no type-specific condition. PlanOutStock
                    // always requires IsAllowOutStock = 1, ignoring the property, and any other
                    // type adds nothing.
                    case MaterialSellType.OutStock:
                    case MaterialSellType.GatheringList:
                        strEx = "";
                        break;
                    case MaterialSellType.PlanOutStock:
                        strEx = " IsAllowOutStock = 1 ";
                        break;
                    default:
                        break;
                }

                // The connector is added only when both parts have text. For example, with no
                // criteria and no dates, PlanOutStock yields just " IsAllowOutStock = 1 ". With
                // nothing set at all, the result is an empty string.
                strSt += (strSt != "" && strEx != "" ? " and " : "") + strEx;

                return strSt;
            }
        }


        /// <summary>
        /// 客户ID
        /// </summary>
        public string CustomerNCodeID
        {
            get;
            set;

        }

        /// <summary>
        /// 客户区域ID
        /// </summary>
        public string CustomerRegionNCodeID
        {
            get;
            set;

        }

        /// <summary>
        /// 发票名称
        /// </summary>
        public string InvoiceName
        {
            get;
            set;

        }

        /// <summary>
        ///单据日期从
        /// </summary>
        public DateTime BillDateFrom
        {
            get;
            set;

        }

        /// <summary>
        /// 单据日期到
        /// </summary>
        public DateTime BillDateTo
        {
            get;
            set;
        }

        /// <summary>
        /// 成品没查完
        /// </summary>
        public bool BillVersionDone
        {
            get;
            set;

        }

        /// <summary>
        /// 审核状态
        /// </summary>
        public bool ApproveStatus
        {
            get;
            set;

        }

        /// <summary>
        /// 发货通知
        /// </summary>
        public bool IsAllowOutStock
        {
            get;
            set;

        }

        /// <summary>
        /// MaterialSellFilterCtrlValue
        /// </summary>
        /// <param name="mType">MaterialSellType</param>
        /// <param name="iAutoAddDay">iAutoAddDay</param>
        public MaterialSellFilterCtrlValue(MaterialSellType mType, int iAutoAddDay = 7)
        {
            // Empty strings make strFilter skip these three criteria. The false flags produce the
            // "= 0" conditions for the types that read them.
            CustomerNCodeID = string.Empty;
            CustomerRegionNCodeID = string.Empty;
            InvoiceName = string.Empty;
            //单据日期往前推迟X天
            BillDateFrom = DateTime.Now.AddDays(-iAutoAddDay);
            BillDateTo = DateTime.Now;
            BillVersionDone = false;
            this.MaterialSellType = mType;
            ApproveStatus = false;
            IsAllowOutStock = false;
        }

        /// <summary>
        /// ReSetSearch
        /// </summary>
        public void SearchAllActionInitializationClass()
        {
            CustomerNCodeID = string.Empty;
            CustomerRegionNCodeID = string.Empty;
            InvoiceName = string.Empty;
            // MinValue turns off the lower date condition in strFilter, while the upper bound is
            // reset to the current time.
            BillDateFrom = System.DateTime.MinValue;
            BillDateTo = DateTime.Now;
            BillVersionDone = false;
            ApproveStatus = false;
            IsAllowOutStock = false;
        }
    }
}
