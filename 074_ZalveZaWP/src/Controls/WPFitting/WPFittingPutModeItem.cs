using System.Drawing;
using System.Windows.Forms;
using ZalveZa.WP.IArgs;
using ZalveZa.BaseType;
using ZENROVIO.Base.SqlCondition;
using TSGlobalClass;
using CYSAREX.Data.Info.System;
using CYSAREX.Data.Info.Base;

namespace ZalveZa.WP.Controls.WPFitting
{
    /// <summary>
    /// 配件摆放方式项 类
    /// </summary>
    public partial class WPFittingPutModeItem : UserControl
    {
        #region 回调函数

        #region 双击回调函数

        /// <summary>
        /// 配件摆放方式项 双击回调函数
        /// </summary>
        public ZalveZa.WP.IArgs.TSFittingPutModeItemDoubleClickHandler TSFittingPutModeItemDoubleClickEvent;

        #endregion

        #region 选中回调函数

        /// <summary>
        /// 配件摆放方式项 选中回调函数
        /// </summary>
        public ZalveZa.WP.IArgs.TSFittingPutModeItemSelectedHandler TSFittingPutModeItemSelectedEvent;

        #endregion

        #endregion

        #region 成员变量

        /// <summary>
        /// 摆放方式ID
        /// </summary>
        private long _FittingPutModeID = 0;

        /// <summary>
        /// 摆放方式图片
        /// </summary>
        private Image _FittingPutModeImage;

        /// <summary>
        /// 选中状态
        /// </summary>
        private bool _IsSelect = false;


        #endregion

        #region 构造函数

        /// <summary>
        /// 配件摆放方式项 构造函数
        /// </summary>
        public WPFittingPutModeItem()
        {
            // Builds the picture box that fills the whole tile and stretches its image, so mouse
            // clicks land on the picture box rather than on the tile itself.
            InitializeComponent();
        }

        #endregion

        #region 成员属性

        /// <summary>
        /// 摆放方式ID
        /// </summary>
        public long FittingPutModeID
        {
            get
            {
                return _FittingPutModeID;
            }
            set
            {
                // The collection matches tiles by this ID when marking the selected one. Tiles
                // that share an ID are therefore selected together.
                _FittingPutModeID = value;
            }
        }

        /// <summary>
        /// 摆放方式图片
        /// </summary>
        public Image FittingPutModeImage
        {
            get
            {
                return _FittingPutModeImage;
            }
            set
            {
                // This stores the image and hands it to the picture box, so the tile shows it.
                _FittingPutModeImage = value;
                picItem.Image = value;
            }
        }

        /// <summary>
        /// 选中状态
        /// </summary>
        public bool IsSelect
        {
            get
            {
                return _IsSelect;
            }
            set
            {
                // This only stores the flag. Nothing in this class redraws or restyles the tile
                // when it changes.
                _IsSelect = value;
            }
        }

        #endregion

        #region 成员事件

        #region 鼠标单击picItem事件

        /// <summary>
        /// 鼠标单击picItem事件 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picItem_MouseClick(object sender, MouseEventArgs e)
        {
        }

        #endregion

        #region 鼠标双击picItem事件

        /// <summary>
        /// 鼠标双击picItem事件 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picItem_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        #endregion

        #endregion

        #region 成员方法

        #region 其他

        #region Equals 对象值相等

        /// <summary>
        /// 对象值相等 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
        #endregion

        #endregion

        #endregion
    }
}
