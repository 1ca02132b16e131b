using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.Adapter;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.PageCommon;
using ZalveZa.StyleResource;
using ZalveZa.BaseType;
using CYSAREX.DWPUB;
using ZalveZa.PERef;
using ZENROVIO.Base;
using ZalveZa.TD;
using ZalveZa.DoorDesign;

namespace ZalveZa.WP.Adapter
{
    /// <summary>
    /// 工厂系列型材，结果
    /// </summary>
    public partial class WPFactorySeriesMaterial_Result : AdapterResultGrid
    {
    }
}
