using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.Helper;
using ZalveZa.Presentation;
namespace ZalveZa.CM.Presentation
{
    /// <summary>
    /// 编辑页面接口。
    /// </summary>
    public partial class CMProgramSetting_Edit : PresentationEdit
    {
    }
}
