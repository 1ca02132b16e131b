/*
 * Defines a page derived from ZalveZa.UIBase.UIPageBase. The constructor hands its StringDict of
 * page parameters to the base class before the designer layout is built. Its show, load and
 * dispose overrides pass straight through to the base class.
 */
using System;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using CYSAREX.Data.Contants;
using ZalveZa.WP.BP;
using ZalveZa.WP.BPData;


namespace ZalveZa.WP.Controls.WPFactorySeries
{
    public partial class frmEditFactorySeriesLevel : ZalveZa.UIBase.UIPageBase
    {

        public frmEditFactorySeriesLevel(StringDict pageParms)
            : base(pageParms)
        {
            #region 布局

            // Runs only after the base constructor has received pageParms.
            InitializeComponent();

            #endregion


        }

        #region PageEvents 此页固有的事件处理代码(页布局改变而改变)

        public override void PreShowPage()
        {
            base.PreShowPage();
        }

        #endregion

        #region Form1事件

        protected override void OnLoad(EventArgs e)
        {
            // Calling base.OnLoad raises the form's Load event; leaving it out would keep Load
            // handlers from running.
            base.OnLoad(e);
        }


        #endregion

        #region Control Events


        #region 关闭、或重绘等

        private void timer1_Tick(long cnt)
        {

        }

        private void DataEdit_Click(object sender, EventArgs e)
        {

        }

        private void btnSave_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #endregion


        protected override void Dispose(bool disposing)
        {
            #region IDesignerHost

            // All disposal work is left to the base class.
            base.Dispose(disposing);

            #endregion
        }

    }
}
