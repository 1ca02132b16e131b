/*
 * Settings page holding a structure series ID and a mode: the one-argument constructor selects
 * Design mode, the two-argument one selects Factory mode and also stores a factory series ID.
 * Before showing, the page sets its title text and turns TitleHandler off, and exceptions from the
 * base load are caught and reported through WPPageCommon. Values from a data row are passed,
 * column by column, to grid rows 0 through 5.
 */
using System;
using ZalveZa.UIBase;
using ZalveZa.PageCommon;
using ZENROVIO.Factory;
using ZalveZa.Common;
using CYSAREX.Data.Contants;


namespace ZalveZa.WP.Controls.WPSeriesUnit
{
    public partial class frmUnitProgramConnectSetting : UIPageBase
    {
        private enStructDesignSetType dsType;
        private long lDoorStructSeriesID;
        /// <summary>
        /// Only set by the Factory-mode constructor; in Design mode it keeps the default 0.
        /// </summary>
        private long lFactorySeriesDBID;

        public frmUnitProgramConnectSetting(long lDoorStructSeriesID)
        {
            InitializeComponent();
            dsType = enStructDesignSetType.Design;
            this.lDoorStructSeriesID = lDoorStructSeriesID;
        }


        

        public frmUnitProgramConnectSetting(long lDoorStructSeriesID, long lFactorySeriesID)
        {
            InitializeComponent();
            lFactorySeriesDBID = lFactorySeriesID;
            dsType = enStructDesignSetType.Factory;
           this.lDoorStructSeriesID = lDoorStructSeriesID;

        }



        /// <summary>
        /// 是否需要保存数据
        /// </summary>
        public bool IsSave
        {
            get
            {
                // Always true, whatever the page's data.
                return true;
            }
        }

        /// <summary>
        /// 在显示窗体之前事件发生
        /// </summary>
        public override void PreShowPage()
        {
            this.TitleRemark = "报价参数设置";
            this.TitleHandler = false;
            
        }

        /// <summary>
        /// 在第一次生成时发生
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);
            }
            catch (Exception ex)
            {
                // An exception thrown by the base load is reported here instead of propagating to
                // the caller.
                WPPageCommon.OutErrorMessage(ex, BaseMessageInfo.UnKowErrorHappend);
            }

        }


        /// <summary>
        /// 初始化加载时设置默认值
        /// </summary>
        private void SetDefaultValueOnLoad(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 是否保存数据
        /// </summary>
        private void CheckSaveData(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 查询数据库数据设置三维接线参数值
        /// </summary>
        private void QueryWiringParamValues(ref bool is2DSelected, ref bool is3DSelected)
        {


        }

        /// <summary>
        /// 设置从数据库查询出来的数据参数值
        /// </summary>
        /// <param name="dr"></param>
        private void SetParamValuesFromRow(System.Data.DataRow dr)
        {
            // The last argument is the grid row index; the facade column (row 0) goes through a
            // different helper than the other five.
            SetHaveFacadeControl(grdInfo, dr["bHasFacadeCard"], "bHasFacadeCard", 0);
            SetUnitControl(grdInfo, dr["bHasSafeCard"], "bHasSafeCard", 1);
            SetUnitControl(grdInfo, dr["bIsRFID"], "bIsRFID", 2);
            SetUnitControl(grdInfo, dr["bIsBip"], "bIsBip", 3);
            SetUnitControl(grdInfo, dr["bIsDirectMotor"], "bIsDirectMotor", 4);
            SetUnitControl(grdInfo, dr["bIsIPGate"], "bIsIPGate", 5);
        }
    }
}
