/*
 * Event arguments that carry an exception to handlers and let a handler set Handled to report back
 * that it dealt with the error.
 */
using System;

namespace ZalveZa.UIControl
{
    /// <summary>
    /// 处理错误事件参数
    /// </summary>
    public class TSDealErrorEventArgs:EventArgs
    {
        private Exception _Exception;
        /// <summary>
        /// Starts false, because the constructor leaves it at its default.
        /// </summary>
        private bool _Handled;
        /// <summary>
        /// 构建 TSDealErrorEventArgs 的新实例。
        /// </summary>
        /// <param name="ex">异常对象</param>
        public TSDealErrorEventArgs(Exception ex)
		{
		
			_Exception = ex;
		
        }

        /// <summary>
        /// 异常对象
        /// </summary>
        public Exception Exception
        {
            get
            {
                return _Exception;
            }
        }

        /// <summary>
        /// 是否处理
        /// </summary>
        public bool Handled
        {
            get
            {
                return _Handled;
            }
            set
            {
                _Handled = value;
            }
        }

    }
}
