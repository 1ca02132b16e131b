/*
 * Holds three settings for a column filter: a max/min choice, an item-type choice and an integer
 * count. Each is a plain get/set property over its own private field, with no validation or
 * defaults beyond the types' zero values.
 */
namespace ColumnFilterSettings
{
    internal class ColumnFilterCriteria
    {
        private ZalveZa.UIControl.TSColumnFilterInfo.enMaxMinType _listMaxMin;
        public ZalveZa.UIControl.TSColumnFilterInfo.enMaxMinType MaxMinType
        {
            get { return _listMaxMin; }
            set { _listMaxMin = value; }
        }

        private ZalveZa.UIControl.TSColumnFilterInfo.enMaxItemType _listMaxItemType;
        public ZalveZa.UIControl.TSColumnFilterInfo.enMaxItemType MaxItemType
        {
            get { return _listMaxItemType; }
            set { _listMaxItemType = value; }
        }

        /// <summary>
        /// ItemCount reads and writes this field directly, so zero or negative counts are stored
        /// unchanged.
        /// </summary>
        private int _listMaxTopDays;
        public int ItemCount
        {
            get { return _listMaxTopDays; }
            set { _listMaxTopDays = value; }
        }


        public ColumnFilterCriteria()
        {
        }
    }
}
