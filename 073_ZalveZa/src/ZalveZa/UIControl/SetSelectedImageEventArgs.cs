/*
 * Carries one DataRow, fixed at construction and exposed read-only, as the data for a change to
 * the selected image. The class does not derive from EventArgs.
 */
using System.Data;

namespace ZalveZa.UIControl
{
    /// <summary>
    /// 定义当返回状态的图像被改变时滴答事件的数据
    /// </summary>
    public class SetSelectedImageEventArgs
    {
        /// <summary>
        /// Set only by the constructor, so the row reference cannot be swapped after the event is
        /// raised. A null row is accepted.
        /// </summary>
        private DataRow _sValue;
        /// <summary>
        /// 获取当前显示的数据
        /// </summary>
        public DataRow ValueDataRow
        {
            get { return _sValue; }
        }

        /// <summary>
        /// 初始化SetSelectedImageEventArgs类的新实例
        /// </summary>
        /// <param name="drValue">当前状态下显示的数据</param>
        public SetSelectedImageEventArgs(DataRow drValue)
        {
            this._sValue = drValue;
        }
    }
}
