/*
 * Event data for an image-box click. It inherits Handled from HandledEventArgs so a handler can
 * mark the click as processed, and it carries a settable image to show in the normal state.
 */
using System.Drawing;
using System.ComponentModel;

namespace ZalveZa.UIControl
{
    /// <summary>
    /// 定义当控件包含图像时滴答事件的数据
    /// </summary>
    public class ImageBoxClickEventArgs : System.ComponentModel.HandledEventArgs
    {
        /// <summary>
        /// Null until the raiser or a handler assigns it.
        /// </summary>
        private Image _normalImage;
        /// <summary>
        /// 获取或设置当返回状态时在控件中显示的图像
        /// </summary>
        public Image NormalImage
        {
            get { return _normalImage; }
            set { _normalImage = value; }
        }

        /// <summary>
        /// 初始化ImageBoxClickEventArgs类的新实例
        /// </summary>
        public ImageBoxClickEventArgs()
            : base()
        { }
    }
}
