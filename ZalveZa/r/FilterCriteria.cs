// The criteria of a column's custom filter, as the filter dialogs (073 ColumnFilterForm, ColumnFilterPopup,
// TSColumnFilterSort_New) fill and read it: first compare and value, the and/or join, second compare and value.
// Members keep the short names the callers use.
using ZalveZa.UIControl;

namespace r
{
    public class FilterCriteria
    {
        private TSColumnFilterInfo.enCompareMode compareFirst;
        private TSColumnFilterInfo.enCompareMode compareSecond;
        private string valueFirst = "";
        private string valueSecond = "";
        private bool isAnd = true;

        public TSColumnFilterInfo.enCompareMode CompareFirst { get { return compareFirst; } set { compareFirst = value; } }
        public TSColumnFilterInfo.enCompareMode CompareSecond { get { return compareSecond; } set { compareSecond = value; } }
        public string ValueFirst { get { return valueFirst; } set { valueFirst = value; } }
        public string ValueSecond { get { return valueSecond; } set { valueSecond = value; } }
        public bool IsAnd { get { return isAnd; } set { isAnd = value; } }

        public TSColumnFilterInfo.enCompareMode byd() { return compareFirst; }
        public void bye(TSColumnFilterInfo.enCompareMode value) { compareFirst = value; }
        public TSColumnFilterInfo.enCompareMode byf() { return compareSecond; }
        public void byg(TSColumnFilterInfo.enCompareMode value) { compareSecond = value; }
        public string byh() { return valueFirst; }
        public void byi(string value) { valueFirst = value; }
        public string byj() { return valueSecond; }
        public void byk(string value) { valueSecond = value; }
        public bool byl() { return isAnd; }
        public void bym(bool value) { isAnd = value; }
    }
}
