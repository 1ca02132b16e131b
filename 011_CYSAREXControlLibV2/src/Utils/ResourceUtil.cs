/*
 * Looks up an application resource by key: a missing key gives default(T), and a wrongly typed
 * value throws InvalidCastException.
 */
using System.Windows;

namespace CYSAREX.ControlLibV2.Utils {
    public static class ResourceUtil {
        internal static T ToResource<T>(this string key) {
            object item = Application.Current.Resources[key];
            return null == item ? default(T) : (T)item;
        }
    }
}
