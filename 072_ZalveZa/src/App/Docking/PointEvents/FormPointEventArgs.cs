/*
 * Adds a point in a form's client area to the data inherited from FormEventArgs, returned by
 * Location.
 */
using System.Windows.Forms;
using System.Drawing;
using ZalveZa.Jalnelia.Public.Docking.IEventArgs;

namespace App.Docking.PointEvents
{
    /// <summary>
    /// 包含窗体客户区一个点坐标的事件参数。
    /// </summary>
    internal class FormPointEventArgs : FormEventArgs
    {
        Point tipPoint;

        /// <summary>
        /// 点坐标
        /// </summary>
        public Point Location()
        {
            return tipPoint;
        }
    }
}
