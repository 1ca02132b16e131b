/*
 * Converts a bill's stored modification status code into a ModifyStatus value with exact string
 * matches, where "2" means applying and "3" means under modification.
 */
using System.Windows.Forms;
using ZalveZa.UIBase;

namespace ZalveZa.CM.ModifyBill
{
    public class ModifgBillConfig
    {
        /// <summary>
        /// 获取单据修改状态
        /// </summary>
        /// <param name="strBillModifyStatus"></param>
        /// <returns></returns>
        public static ModifyStatus GetModifyStatus(string strBillModifyStatus)
        {
            if (strBillModifyStatus=="1")
                return ModifyStatus.BeginModify;
            // The codes do not equal the enum's integer values: "3" gives UnderModify (value 2).
            if (strBillModifyStatus=="3")
                return ModifyStatus.UnderModify;
            if (strBillModifyStatus=="2")
                return ModifyStatus.ApplyModify;
            if (strBillModifyStatus=="4")
                return ModifyStatus.FinishModify;
            // Null, padded or unknown codes all fall back to None.
            return ModifyStatus.None;
        }
    }
}
