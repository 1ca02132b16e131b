using System.Windows.Forms;

using ZalveZa.Presentation;
using CYSAREX.Com.Base;
using CYSAREX.Data.Base;
using CYSAREX.Data.QueryDataProxy;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZENROVIO.UIControl;
using ZalveZa.PageCommon;

namespace ZalveZa.WP.Presentation
{
    /// <summary>
    /// Query class with no members of its own; all behaviour comes from PresentationQuery.
    /// </summary>
    public partial class WPNotDisconnectColourLacquer_Query : PresentationQuery
    {
        
    }
}
