namespace ZalveZa.WP.Adapter
{
    #region 引用

    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Web;
    using System.Web.Caching;
    using System.ServiceModel.PeerResolvers;
    using System.Windows.Forms;
    using System.Web.Security;
    using ZalveZa.Adapter;
    using ZalveZa.Controls;
    using ZENROVIO.Base.Imp;
    using ZENROVIO.BizObj;
    using ZENROVIO.Proxy;
    using ZalveZa.PageBuilder;
    using ZalveZa.Presentation;
    using ZalveZa.Collections;
    using ZalveZa.UIBase;
    using ZalveZa.Schema;
    using System.Windows;
    using CYSAREX.Data;
    using CYSAREX.Data.Contants;
    using System.Xml.Serialization;
    using System.Drawing.Imaging;

    #endregion

    /// <summary>
    /// Result grid for fitting-to-material relations, built on AdapterResultGrid. OnReadMultiInput
    /// is overridden without calling base, so whatever the base class does when reading repeated
    /// user input does not run for this grid.
    /// </summary>
    public partial class WPFittingRelateMaterail_Result : AdapterResultGrid
    {
        #region 重载方法

        #region 重载响应控件需要的参数内容

        /// <summary>
        /// 响应控件需要的参数
        /// </summary>
        private void OnCellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {

        }

        #endregion

        #region 重载检验数据(控件)

        /// <summary>
        /// 校验--开始于
        /// </summary>
        private void OnCellValidating(object sender, DataGridViewCellCancelEventArgs e)
        {

        }
        #endregion

        #endregion

        #region 重载读取多次用户输入

        /// <summary>
        /// 重载读取多次用户输入
        /// </summary>
        /// <param name="args"></param>
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
        }

        #endregion
    }
}
