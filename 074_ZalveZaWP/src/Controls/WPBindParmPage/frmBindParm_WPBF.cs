/*
 * Shows a series' parameter detail table in a list view. The constructor stores the door-structure
 * series ID. On load, both panels get their background color and SetInfo fills the list. SetInfo
 * asks the series library whether that series uses extend sizes, picks the width and height column
 * headings to match, then binds the table. Ctrl+A selects every row in the list, and Dispose
 * empties the list's columns and items.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZENROVIO.Series.Bus.ENUM;
using ZENROVIO.Series.Interfaces;
using ZalveZa.UIBase;
using ZalveZa.UIControl.LoadingPageControl;
using ZalveZa.WP;
using ZalveZa.WP.IArgs;
using ZalveZa.WP.Utils;
using ZalveZa.StyleResource;
using ZalveZa.UI.Constant;
using TS.Log;

namespace ZalveZa.WP.Controls.WPBindParmPage
{
    public partial class frmBindParm_WPBF : UIPageBase
    {
        public frmBindParm_WPBF(long lDoorStructSeriesID)
        {
            InitializeComponent();
            // Kept for SetInfo, which passes it to IsUseExtend during OnLoad, so it has to be in
            // place before the page loads.
            m_lDoorStructSeriesID = lDoorStructSeriesID;
        }

        /// <summary>
        /// 显示页面前事件
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
        }

        protected override void OnLoad(EventArgs e)
        {
            SetPanelBackGroundColor(panelCtrl1.Panel1);
            SetPanelBackGroundColor(panelCtrl1.Panel2);

            // Runs before base.OnLoad, so the list already has its headings and rows when the base
            // class's load handling runs.
            SetInfo();
            base.OnLoad(e);
        }

        /// <summary>
        /// Ctrl+A  键状态监测
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ALLKeyDown(object sender, KeyEventArgs e)
        {
            // Modifiers must equal Control exactly, so Control+Shift+A or Control+Alt+A does not
            // select all rows.
            if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
            {
                foreach (ListViewItem item in listViewDetail.Items)
                {
                    item.Selected = true;
                }
                // Focus moves to the list so the selection just made is shown in the focused
                // control, even if the key press came from elsewhere.
                listViewDetail.Focus();
            }
        }
        private void SetInfo()
        {
            DataTable dtPara = GetParaDetail();
            if (dtPara == null) return;

            // Only the heading text depends on this answer: extend-width and extend-height titles
            // when it is true, plain width and height titles when it is false.
            bool bIsExtend = DrawXmlAnalysisTool.librarySeriesMode.IsUseExtend(m_lDoorStructSeriesID);
            if (bIsExtend)
            {
                colExtendWidth.Text = Resources.String_Page_WPSeriesPara_ExtendWidth;
                colExtendHeight.Text = Resources.String_Page_WPSeriesPara_ExtendHeight;
            }
            else
            {
                colExtendWidth.Text = Resources.String_Page_WPSeriesPara_Width;
                colExtendHeight.Text = Resources.String_Page_WPSeriesPara_Height;
            }

            ListViewUtils.BindDataTable(dtPara, listViewDetail, true);
        }

        /// <summary>
        /// 释放内存
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // This clearing runs whether disposing is true or false, after the designer components
            // have been released.
            if (listViewDetail.Columns.Count != 0)
            {
                listViewDetail.Columns.Clear();
            }

            if (listViewDetail.Items.Count != 0)
            {
                listViewDetail.Items.Clear();
            }
            dtSeriesPara = null;
            base.Dispose(disposing);
        }

        #region 系列参数操作

        /// <summary>
        /// 获取打表参数
        /// </summary>
        private DataTable GetParaDetail()
        {
            return new DataTable();
        }

        #endregion
    }
}
