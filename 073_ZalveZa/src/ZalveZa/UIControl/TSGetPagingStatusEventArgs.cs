/*
 * A handler reports paging state through the settable PageStatus; until it is set, it holds the
 * enum's default value.
 */
namespace ZalveZa.UIControl
{
    public class TSGetPagingStatusEventArgs
    {
        private TSDataPageRetrieve.enPageStatus m_PageStatus;
        public TSDataPageRetrieve.enPageStatus PageStatus { get { return m_PageStatus; } set { m_PageStatus = value; } }
        public TSGetPagingStatusEventArgs ()
        {
            
        }
    }
}
