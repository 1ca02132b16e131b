/*
 * Defines a query page derived from UIQuery that builds its designer layout and reports a null
 * query presentation type; unlike the glass series page, it does not override OnGetAdapterResult.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Base;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.IAdapter;
using ZalveZa.IPresentation;
using ZalveZa.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.WP
{
    /// <summary>
    /// 主料系列分类
    /// </summary>
    public  partial class WPFactorySeriesMaterial_q : UIQuery
    {
        /// <summary>
        /// pageParms is accepted but never read.
        /// </summary>
        public WPFactorySeriesMaterial_q(StringDict pageParms)
        {
            InitializeComponent();
        }

        #region 初始化查询控件

        protected override Type PresentationQueryType
        {
            get { return null; }
        }
        #endregion

        #region 释放资源
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only forwards to the base Dispose; this class releases nothing extra.
            base.Dispose(disposing);
        }
        #endregion
    }
}
