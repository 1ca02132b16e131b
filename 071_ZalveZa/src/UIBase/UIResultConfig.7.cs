using System.Data.SqlClient;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.Constants;
using CYSAREX.Data;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using CYSAREX.Data.BizBaseType;
using ZalveZa.Helper;

namespace ZalveZa.UIBase
{
    public partial class UIResultConfig : UserControl
    {
    }
}
