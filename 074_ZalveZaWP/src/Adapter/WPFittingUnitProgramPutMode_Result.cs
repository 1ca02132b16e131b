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
    /// Result grid for fitting unit placement modes. It adds no members, so all loading, binding
    /// and editing behaviour comes from AdapterResultGrid.
    /// </summary>
    public partial class WPFittingUnitProgramPutMode_Result : AdapterResultGrid
    {
    }
}
