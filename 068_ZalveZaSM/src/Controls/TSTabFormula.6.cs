using System.Windows.Forms;

using ZalveZa.BaseType;
using ZalveZa.WP;
using ZalveZa.SLDBAction;
using ZalveZa.PageCommon;
using ZalveZa.DoorDesign;
using ZalveZa.AppShop;
using ZalveZa.BLSteel;
using ZENROVIO.Base;

using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;
using ZalveZa.StyleResource;
using ZalveZa.Controls;
using ZalveZa.PERef;
using MessageBox = ZalveZa.ConfigData.MessageBox;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.SM.Controls
{
    public partial class TSTabFormula : UserControl
    {
    }
}
