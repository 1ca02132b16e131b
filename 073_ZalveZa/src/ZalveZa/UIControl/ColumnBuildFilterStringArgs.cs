/*
 * Hands a column's TSColumnFilterInfo to whoever builds its filter string and returns the result.
 * FilterString starts null, and IsHandled and IsExtFilter start false until a handler sets them.
 * FilterInfo is read-only.
 */
namespace ZalveZa.UIControl
{
    public class ColumnBuildFilterStringArgs
    {
        //筛选条件对象
        private TSColumnFilterInfo m_filterInfo;
        public TSColumnFilterInfo FilterInfo
        {
            get { return m_filterInfo; }
        }

        //筛选条件
        private string m_filterString;
        public string FilterString
        {
            get { return m_filterString; }
            set { m_filterString = value; }
        }

        //是否完成筛选
        private bool m_IsHandled;
        public bool IsHandled
        {
            get { return m_IsHandled; }
            set { m_IsHandled = value; }
        }

        //是否外部扩展
        private bool m_IsExtFilter;
        public bool IsExtFilter
        {
            get { return m_IsExtFilter; }
            set { m_IsExtFilter = value; }
        }

        public ColumnBuildFilterStringArgs(TSColumnFilterInfo filter)
        {
            m_filterInfo = filter;
        }
    }
}
