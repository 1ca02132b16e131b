/*
 * Window helpers that get a window's native handle and find the application's active window.
 */
using System.Linq;
using System.Windows;
using System.Windows.Interop;

namespace CYSAREX.ControlLibV2.Utils {
    public static class WindowUtil {
        #region 公共属性及私有变量

        #endregion

        #region 构造函数

        #endregion

        #region 公共方法

        public static System.IntPtr GetHandle(this Window window) {
            // EnsureHandle creates the native window when needed, so a handle is returned even
            // before the window is shown.
            return new WindowInteropHelper(window).EnsureHandle();
        }

        /// <summary>
        /// 获取当前活动窗口
        /// </summary>
        /// <returns></returns>
        public static Window GetActiveWindow() {
            // SingleOrDefault returns null when no window is active and throws if more than one
            // reports IsActive.
            return Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
        }

        #endregion

        #region 私有方法

        #endregion

    }
}
