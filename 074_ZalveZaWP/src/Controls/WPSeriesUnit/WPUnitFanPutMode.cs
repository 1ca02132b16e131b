/*
 * A WinForms user control whose constructor only builds the designer layout: a frame image strip,
 * a zoomed picture box, a bordered panel and a flow panel. Two public properties store and return
 * the factory series ID and the door-structure series ID without checks, so any long value,
 * including zero or negative, is kept as given. Editable reports true on every read and discards
 * writes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.DoorDesign;
using ZalveZa.WP.IArgs;

namespace ZalveZa.WP.Controls.WPSeriesUnit
{
    public partial class WPUnitFanPutMode : UserControl
    {
        /// <summary>
        /// 更改该数值可切换移动方式和方框类型
        /// 备注：BIIB+内倒;AIIB+内倒;AIIB+主外;BIIB+内倒BILD;
        /// </summary>
        private bool _bIsDebug = false;
        /// <summary>
        /// 工厂编号
        /// </summary>
        private long _lSeriesId;
        /// <summary>
        /// 内外倒编号
        /// </summary>
        private long _lDoorStructSeriesId;
        /// <summary>
        /// 左右方向
        /// </summary>
        private DoorSliding _eDoorSliding;
        /// <summary>
        /// 当前子单元计数
        /// </summary>
        private long _lSenceIndex;
        /// <summary>
        /// 轨道数量
        /// </summary>
        private int _lTrackCount;
        /// <summary>
        /// 左右移门二级索引，第一级索引通过轨道数计算 key为每种轨道数
        /// </summary>
        private Dictionary<int, Dictionary<int, Bitmap>> _dicDoorSliDingImages = new Dictionary<int, Dictionary<int, Bitmap>>();
        /// <summary>
        /// 移门动作改变事假
        /// </summary>
        public event EventHandler SlidingPutModeChanged;
        /// <summary>
        /// 风机排列切换按钮
        /// </summary>
        private ToolStripButton _btnPutMode = new ToolStripButton();
        /// <summary>
        /// 可选择的风机排列方式
        /// </summary>
        private Dictionary<int, DoorSliding> _dicSlidingCorrespond;
        /// <summary>
        /// 风机移门个数
        /// </summary>
        private Dictionary<int, int> _dicUnitCount;
        /// <summary>
        /// key和对应说明
        /// </summary>
        private Dictionary<int, string> _dicKeyToString;
        public bool Editable
        {
            // Assignments are discarded, so setting Editable to false does not change what later
            // reads return.
            set { }
            get { return true; }
        }
        public WPUnitFanPutMode()
        {
            // Creates the child controls, so it must run before any code uses them.
            InitializeComponent();
        }
        public long FactorySeriesID
        {
            // Stored as given, with no validation and no change notification.
            set { this._lSeriesId = value; }
            get { return this._lSeriesId; }
        }
        public long DoorStructSeriesID
        {
            set { this._lDoorStructSeriesId = value; }
            get { return this._lDoorStructSeriesId; }
        }
    }
}
