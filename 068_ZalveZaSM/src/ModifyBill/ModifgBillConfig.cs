
/*
 * Maps a bill-modification status code string to a ModifyStatus value through a chain of exact
 * string comparisons.
 */
namespace ZalveZa.SM.ModifyBill
{
    /// <summary>
    ///  订单修改类
    /// </summary>
    public class ModifgBillConfig
    {
        /// <summary>
        /// 获取订单修改
        /// </summary>
        /// <param name="strBillModifyStatus"></param>
        /// <returns></returns>
        public static ModifyStatus GetModifyStatus(string strBillModifyStatus)
        {
            // Matching is exact and ordinal, so " 1" or "01" will not match, and a null input
            // fails every check.
            if (strBillModifyStatus == "1")
            {
                return ModifyStatus.BeginModify;
            }

            if (strBillModifyStatus == "2")
            {
                return ModifyStatus.ApplyModify;
            }

            if (strBillModifyStatus == "3")
            {
                return ModifyStatus.UnderModify;
            }

            if (strBillModifyStatus == "4")
            {
                return ModifyStatus.FinishModify;
            }

            // Any other code, including null or empty, yields None rather than throwing.
            return ModifyStatus.None;
        }
    }
}
