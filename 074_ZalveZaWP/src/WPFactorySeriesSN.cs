using System;
using System.Windows.Forms;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using CYSAREX.Data.Proxy.Processing;
using CYSAREX.Data.Contants;
using CYSAREX.Data.Model.Basic;
using CYSAREX.BasicType;

namespace ZalveZa.WP
{
    /// <summary>
    /// 工厂系列SN保存页
    /// </summary>
    public partial class WPFactorySeriesSN : UIPageBase
    {
        //控制启用的变量
        public bool Editable
        {
            // This is an auto-property with no side effects. Setting it stores the flag only and
            // does not itself enable or disable any control.
            get;
            set;
        }

        #region <构造函数>
        
        public WPFactorySeriesSN()
        {
            // This builds the designer-generated controls. It must run before any code touches a
            // control on this page.
            InitializeComponent();

        }
        #endregion


        #region <事件处理区>

        void btnAdd_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 点击删除数据行的触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnDel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 点击删除所有数据的触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnDelAll_Click(object sender, EventArgs e)
        {
            //删除UI上所有的数据
        }
        #endregion
        #region <辅助工具方法区>

        /// <summary>
        /// 在页面加载之前，需要做的工作
        /// </summary>
        public override void PreShowPage()
        {
            //获取工厂数据
        }

        /// <summary>
        /// 根据工厂基础信息加载界面
        /// </summary>
        /// <param name="lFactorySeriesID"></param>
        public void LoadByFactorySeriesID(long lFactorySeriesID)
        {
        }
        
        /// <summary>
        /// 绑定数据
        /// </summary>
        private void FillData()
        {
        }

        /// <summary>
        /// 页面Load事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Calling the base keeps the Load event raised, so any handlers subscribed to this
            // page's Load still run. Dropping this call would silently stop them.
            base.OnLoad(e);
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
        }

        /// <summary>
        /// 名称计算
        /// </summary>
        public void SetSNName()
        {
        }

        /// <summary>
        /// 页面关闭前检查资源是否释放
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The base call releases the designer's controls and the window handle. Without it,
            // each page that is opened and closed leaves those resources behind.
            base.Dispose(disposing);
        }
        #endregion


    }
}
