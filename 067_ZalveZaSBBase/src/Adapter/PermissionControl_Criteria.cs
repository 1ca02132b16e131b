using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;

namespace ZalveZa.SBBase.Adapter
{
    /// <summary>
    /// Adds nothing; keeps the base criteria-grid behaviour for permission control.
    /// </summary>
    public partial class PermissionControl_Criteria : AdapterCriteriaGrid
    {
    }
}
