namespace ZalveZa.WP.Adapter
{
    #region 引用

    using System;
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
    /// Result grid for material drawing files. On top of AdapterResultGrid it declares handlers for
    /// before and after data binding. Paging, loading and editing are inherited from the base grid.
    /// </summary>
    public partial class WPMaterialDxfMaintenance_Result : AdapterResultGrid
    {
        #region 重载方法

        #region 重载数据绑定后

        /// <summary>
        /// 重载数据绑定后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAfterDataBind(object sender, EventArgs e)
        {

        }
        #endregion

        #region 重载数据绑定前

        /// <summary>
        /// 重载数据绑定前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBeforeDataBind(object sender, EventArgs e)
        {

        }
        #endregion

        #endregion
    }
}
