using System;

namespace App.Docking.GenericEvents
{
    /// <summary>
    /// 特定类型事件参数
    /// </summary>
    /// <typeparam name="TI"></typeparam>
    internal class ValueEventArgs<TI> : EventArgs
    {
        /// <summary>
        /// 信息内容
        /// </summary>
        TI ti;

        /// <summary>
        /// 初始化特定类型的参数。
        /// </summary>
        /// <param name="ti"></param>
        public ValueEventArgs(TI ti)
        {
            // TI has no constraint, so null is accepted. For reference types, handlers share the
            // caller's object rather than getting a copy.
            this.ti = ti;
        }

        /// <summary>
        /// 返回特定类型的参数。
        /// </summary>
        public TI Value()
        {
            return ti;
        }
    }
}
