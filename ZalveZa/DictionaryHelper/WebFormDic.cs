// The page-URL words PM's purchase application list (PMApplicationHeader_Query) opens a new application with:
// the page status and object keys as every page URL names them, and the page type of PM's purchase application
// bill (39010, PMApplicationDetail_b, the bill page its UIBill cast expects). Written from its caller.
namespace ZalveZa.DictionaryHelper
{
    public static class WebFormDic
    {
        public const int type = 39010;
        public const string _PageStatus = "_PageStatus";
        public const string _Add = "_Add";
        public const string _BizObjID = "_BizObjID";
    }
}
