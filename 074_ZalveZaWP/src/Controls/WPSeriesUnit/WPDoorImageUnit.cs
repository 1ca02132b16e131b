/*
 * User control whose constructor uses the designer's InitializeComponent to lay out read-only
 * thickness and width fields, a hidden reset button and an auto-scrolling flow panel for image
 * panels. It exposes an event for selecting a window header section. It also keeps lookups keyed
 * by long IDs, one for image panels and one for byte buffers.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.WP.IArgs;

namespace ZalveZa.WP.Controls.WPSeriesUnit
{
    // 门板抽象选择控件
    public partial class WPDoorImageUnit : UserControl
    {
        //选中窗框水平垂直截面图
        public event TSSelectedWindowHeaderHandler TSSelectedWindowHeaderEvent;

        private DataView dtvWindowHeaderImage;
        private Dictionary<long, Panel> m_SeriesUnitImageCtrs;
        private Dictionary<long, byte[]> m_WindowHeaderBuffers;

        //当前展示的门板类型对应系列ID
        public long mlDoorStructSeriesID;

        /// <summary>
        /// InitializeComponent must run first, because it creates the child controls and adds them
        /// to this control.
        /// </summary>
        public WPDoorImageUnit()
        {
            //
            // 该调用是 Windows 窗体设计器所必需的。
            //
            InitializeComponent();
        }

        /// <summary>
        /// 加载系列Unit图片
        /// </summary>
        /// <param name="strFilter"></param>
        public void LoadUnitImage(string strFilter)
        {
        }
        
        private void UnitImage_Click(object sender, EventArgs e)
        {
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
        }
        
        private DataView GetWindowHeaderImageView()
        {
            // Returns null, so callers must handle a missing view.
            return null;
        }

        #region 事件
        private byte[] GetWindowHeaderBuffer(long seriesUnitId)
        {
            // Returns null for any seriesUnitId.
            return null;
        }

        private void UnitImage_DoubleClick(object sender, EventArgs e)
        {
        }

        private void UnitImage_MouseClick(object sender, MouseEventArgs e)
        {
        }
        #endregion
        
    }
}
