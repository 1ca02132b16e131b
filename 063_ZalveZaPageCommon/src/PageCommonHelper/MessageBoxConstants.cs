/*
 * GetMessage maps each of the two key constants to its Chinese display text and returns an empty
 * string for any other name, including null.
 */
namespace ZalveZa.PageCommon.PageCommonHelper
{
    public class MessageBoxConstants
    {
        public const string MB_ItemAutoArrangeBill = "MB_ItemAutoArrangeBill";

        public const string MB_AllInStocked = "MB_AllInStocked";

        public static string GetMessage(string strMBName)
        {
            if (strMBName == MB_ItemAutoArrangeBill)
            {
                return "勾选状态下，该产品对应的生产单无需经过算料派单流程；\n非勾选状态下，该产品对应的生产单经过算料派单流程。";
            }
            else if (strMBName == MB_AllInStocked)
            {
                return "该明细行已完全入库！";
            }
            return "";
        }
    }
}
