/*
 * A page that keeps one series level ID in a single field: the selection handler overwrites it
 * with the ID from the event arguments, and the public property reads or replaces the same field,
 * so whichever writes last wins. Disposal releases the designer component container before the
 * base page cleans up.
 */
using System;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.WP.IControls;

using ZalveZa.WP.IArgs;
using ZalveZa.BaseType.Utilities;
using CYSAREX.DWPUB.Contants;
using ZalveZa;
using ZalveZa.TD;
using ZalveZa.WP.Helper;
using ZalveZa.PERef.Utilities.File;
using ZalveZa.UIBase;
using ZalveZa.UIBase.Controls.FormBase.Win20;

namespace ZalveZa.WP.Controls.DrawWindow
{
    /// <summary>
    /// 样式上传窗体
    /// </summary>
    public partial class frmUpload : UIPageBase
    {
        /// <summary>
        /// Stays zero until a selection event or the property setter assigns it.
        /// </summary>
        private long _DoorStructSeriesLevelID;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="DoorStructSeriesID">订单的SeriesID,每个SeriesID对应租空间SeriesLevelID</param>
        public frmUpload(long DoorStructSeriesID)
        {
            // Builds the designer-created child controls, so it must run before any code touches
            // them.
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
        /// <summary>
        /// 当前空间SeriesLevelID
        /// </summary>
        public long DoorStructSeriesLevelID
        {
            get { return _DoorStructSeriesLevelID; }
            set { _DoorStructSeriesLevelID = value; }
        }

        private void uctreeDW_SelectedDoorStructSeriesEvent(object sender, TSSelectedDoorStructSeriesArgs e)
        {
            // Each new selection replaces the previous ID, so the property then returns the most
            // recently selected value.
            _DoorStructSeriesLevelID = e.DoorStructSeriesLevelID;
        }

        private void frmUpload_FormClosed(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The container can be null when the designer added no components, and it is only
            // released on an explicit dispose, not when disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs in every case so the base page releases its own resources too.
            base.Dispose(disposing);
        }
        private void uctoolButton2_Click(object sender, EventArgs e)
        {
        }
    }
}
