using ZalveZa.UIControl;

namespace ZalveZa.CM.ParmModule
{
    /// <summary>
    /// 系统参数页签
    /// </summary>
    public partial class TSParmPanelEx : TSAutoPanel
    {
    }
}
