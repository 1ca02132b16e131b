using System.Windows.Forms;
using ZalveZa.GA;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.UIBase;
using ZalveZa.PERef.TSService;
using ZalveZa.BaseType;
using CYSAREX.Data.Contants;
using ZalveZa.PageCommon.HelperCenter;
using ZalveZa.AppConfig;
using ZalveZa.PERef;
using ZalveZa.UIControl;

namespace ZalveZa.PageCommon
{
    public partial class CommonHelper
    {

    }
}
