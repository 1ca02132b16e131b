/*
 * Demands the UI permission covering all windows, caching one permission object in a static field
 * so it is built only on the first call.
 */
using System.Windows;
using System.Security;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
namespace CYSAREX.ControlLibV2.Utils {
    internal class SecurityUtil {
        #region 公共属性及私有变量

        #endregion

        #region 构造函数

        #endregion

        #region 公共方法

        [SecurityCritical]
        internal static void DemandUIWindowPermission() {
            if (_allWindowsUIPermission == null) {
                _allWindowsUIPermission = new UIPermission(UIPermissionWindow.AllWindows);
            }
            // Demand walks the call stack and throws SecurityException when a caller lacks this
            // permission under code access security.
            _allWindowsUIPermission.Demand();
        }

        #endregion

        #region 私有方法

        private static UIPermission _allWindowsUIPermission;

        #endregion
    }
}
