/*
 * Static start and end events shared across the process; each raise method calls every attached
 * handler synchronously, passing null sender and arguments.
 */
using System;
using System.Windows.Forms;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.BaseType
{
    /// <summary>
    /// 操作事件
    /// </summary>
    public class OperationEvent
    {
        /// <summary>
        /// 操作开始事件
        /// </summary>
        public static event EventHandler OperationStart;
        /// <summary>
        /// 操作结束事件
        /// </summary>
        public static event EventHandler OperationEnd;

        /// <summary>
        /// 引发操作开始事件
        /// </summary>
        public static void RaiseOperationStart()
        {
            // Invoking an event with no subscribers would throw NullReferenceException, so with no
            // handlers nothing happens.
            if (OperationStart != null)
            {
                // Handlers receive null for both sender and e and must not dereference them.
                OperationStart(null, null);
            }
        }

        /// <summary>
        /// 引发操作结束事件
        /// </summary>
        public static void RaiseOperationEnd()
        {
            if (OperationEnd != null)
            {
                OperationEnd(null, null);
            }
        }
    }

}
