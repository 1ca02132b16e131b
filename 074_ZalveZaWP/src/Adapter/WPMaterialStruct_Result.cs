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
    /// Result grid for material structures. It declares a handler for when a cell prompt's business
    /// object is created; everything else comes from AdapterResultGrid.
    /// </summary>
    public partial class WPMaterialStruct_Result : AdapterResultGrid
    {
        #region 重载方法

        #region 重载响应控件需要的参数内容

        /// <summary>
        /// 响应控件需要的参数
        /// </summary>
        private void OnCellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
        }
        #endregion


        #endregion
    }
}
