/*
 * Provides a page for editing the single-window combinations of a factory series. The constructor
 * configures the state property combo and subscribes two handlers to UI open results, so the page
 * reloads or clears itself when its own page or a skylight or shutter combo list page reports
 * back. CommonInitData wires a button that opens the skylight or shutter combo list as a modal
 * form, passing a form-mode argument.
 */
using System.Windows.Forms;
using ZalveZa.WP.Domain;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;
using ZalveZa.UIBase;
using ZalveZa.Presentation;
using ZalveZa.BaseType;
using CYSAREX.DWPUB.Contants;
using CYSAREX.EntityUIClass;
using ZENROVIO.Base;

namespace ZalveZa.WP.Controls.WPFactorySeries
{
    /// <summary>
    /// 说明：编辑单扇窗组合。
    /// </summary>
    public partial class WPSingleWindowComboSetting : UIPageBase
    {
        #region 构造函数
        public WPSingleWindowComboSetting()
        {
            InitializeComponent();
            // Sets the state property combo to the pricing system type, with machining off and
            // variable on, before any data is loaded.
            this.cmbStatePropID.Properties.SystemType = SystemType.Pricing;
            this.cmbStatePropID.Properties.IsMachining = YesOrNo.No;
            this.cmbStatePropID.Properties.IsVariable = YesOrNo.Yes;
            eventHub.OnUIOpenResult += (sender, e) =>
            {
                // Only open results carrying this page's own name trigger the reload or clear.
                if (e.OpenType == this.Page.Name)
                {
                    // An ID of -1 clears the controls instead of reloading, while any other value,
                    // such as 42, is passed to RefreshData.
                    if (FactorySeriesID != -1)
                        this.RefreshData(FactorySeriesID);
                    else
                        this.ClearControlsData();
                }
            };
            // This second handler reloads without the -1 check, so FactorySeriesID is passed as
            // is.
            eventHub.OnUIOpenResult += (sender, e) => { ////编辑后刷新界面
                if (e.OpenType == typeof(SkylightSingleWindowComboListPage).Name || e.OpenType == typeof(ShutterSingleWindowComboListPage).Name)
                {
                    this.RefreshData(FactorySeriesID);
                }
            };
        }
        #endregion

        #region 属性
        /// <summary>
        /// 厂家系列ID
        /// </summary>
        public long FactorySeriesID { get; set; }
        #endregion

        #region 私有函数

        /// <summary>
        /// 公共初始化数据
        /// </summary>
        private void CommonInitData()
        {
            this.btnSingleWindowComboTypeList.UIModalOpen += (sender, e) =>
            {
                FormWindowMode formWindowMode;

                // Any open type other than the skylight list name falls back to shutter mode.
                if (e.OpenType == typeof(SkylightSingleWindowComboList).Name)
                {
                    formWindowMode = FormWindowMode.SkylightWindow;
                }
                else
                {
                    formWindowMode = FormWindowMode.ShutterWindow;
                }
                // The argument pairs the PageArgNames.FormMode key with the enum name, for example
                // a value of ShutterWindow.
                var uiArgs = new UIModalPropertyForm
             .UIModalPropertyFormArgs(e.OpenType, string.Format("{0}={1}", PageArgNames.FormMode, formWindowMode.ToString()));
                uiPanel.ShowModalForm(uiArgs);
            };
        }
        #endregion

        #region 公共函数
        /// <summary>
        /// 刷新数据
        /// </summary>
        /// <param name="lFactorySeriesID">厂家系列ID</param>
        public void RefreshData(long lFactorySeriesID)
        {
        }
        #endregion

        #region 保存
        /// <summary>
        /// 保存。
        /// </summary>
        public void Save()
        {
        }
        #endregion

        #region 资源释放
        /// <summary>
        /// 资源释放。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion
    }
}
