/*
 * Exposes one static icon resource dictionary, loaded from a pack URI into a component of
 * CYSAREX.ControlLibV2, for internal code to share.
 */
using System;
using System.Windows;

namespace CYSAREX.ControlLibV2.Models.Variables {
    internal class ResourcesVariable {
        #region 公共属性及私有变量
        /// <summary>
        /// 图标资源
        /// </summary>
        internal static ResourceDictionary DrawingImage = new ResourceDictionary() { Source = new Uri("pack://application:,,,/CYSAREX.ControlLibV2;component/Resources/DrawingImage.xaml") };
        #endregion
    }
}
