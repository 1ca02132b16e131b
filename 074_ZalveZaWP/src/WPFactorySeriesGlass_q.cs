/*
 * Defines a query page derived from UIQuery that builds its designer layout but supplies neither a
 * query presentation type nor a result set, because both overrides return null.
 */
using System;
using System.Windows.Forms;
using ZENROVIO.Base;
using ZalveZa.Base;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.IAdapter;
using ZalveZa.IPresentation;
using ZalveZa.Presentation;
using ZalveZa.StyleResource;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.WP
{
    /// <summary>
    /// 玻璃系列分类
    /// </summary>
    public  partial class WPFactorySeriesGlass_q : UIQuery
    {
        /// <summary>
        /// The pageParm dictionary is accepted but never stored or read, so page parameters have no
        /// effect on this page.
        /// </summary>
        public WPFactorySeriesGlass_q(StringDict pageParm)
        {
            InitializeComponent();
        }
        #region 初始化查询控件
        protected override Type PresentationQueryType
        {
            get { return null; }
        }
        #endregion

        #region 获取查询结果集
        /// <summary>
        /// Returns null for every open request whatever e contains, so this page produces no
        /// adapter result of its own.
        /// </summary>
        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            return null;
        }
        #endregion

        #region 释放资源
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion
    }
}
