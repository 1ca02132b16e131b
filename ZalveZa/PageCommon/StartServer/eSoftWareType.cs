// The product/function a purchase prompt is for (frmBuyPrompt sends its number to the purchase page 31051 as
// SoftWareType). Written from its callers: SOLRELIA and RENVATOR keep the numbers Register.exe uses
// (ZENROVIO.Setting.eSoftWareType); the others are the names the pages pass.
namespace ZalveZa.PageCommon.StartServer
{
    public enum eSoftWareType
    {
        SOLRELIA = 0,
        DW = 1,
        RENVATOR = 3,
        None,
        SoftTypeGlass,
        RENVATORBuyMMUIF,
        Green,
        AutoCalculate,
        ltr,
        Simple,
        ClinetRENVATORProduct,
        DuZhen,
        IOA
    }
}
