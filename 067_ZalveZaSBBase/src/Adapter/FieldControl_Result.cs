using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.BaseType;

namespace ZalveZa.SBBase.Adapter
{
    /// <summary>
    /// 选择字段Adapter
    /// </summary>
    public partial class FieldControl_Result : AdapterResultGrid
    {
    }
}
