using ZalveZa.Presentation;
using ZalveZa.BaseType;
using ZalveZa.TD;
using ZalveZa.UIBase;
using ZalveZa.UIControl;


namespace ZalveZa.WP.Presentation
{
	/// <summary>
	/// MachiningCenter_Query 的查询器
	/// </summary>
    public partial class MachiningCenter_Query : PresentationQuery
    {
        /// <summary>
        /// 打开子窗口事件
        /// </summary>
        public event UIOpenChildEventHandler UIOpenChild;

        /// <summary>
        /// 打开子窗口
        /// </summary>
        /// <param name="iBizObjID">业务对象ID</param>
        /// <param name="parmsArray">传入报表的Parms,和页面定义的parms一对一的对应</param>
        /// <param name="objTag">传入的编辑对象，新增时为空</param>
        public void OpenChildPage(int iBizObjID, string[] parmsArray, object objTag)
        {
        }

        /// <summary>
        /// OnUIOpenChild : 打开子窗口回调函数
        /// </summary>
        /// <param name="e">打开子窗口事件对象</param>
        private void OnUIOpenChild(UIOpenChildEventArgs e)
        {
            // With no subscribers the event field is null, and invoking it would throw
            // NullReferenceException.
            if (this.UIOpenChild != null)
            {
                // The sender is this query object, so handlers can tell which query asked for the
                // child page.
                this.UIOpenChild(this, e);
            }
        }
    }

}
