using ZalveZa.Adapter;

namespace ZalveZa.SBBase.Adapter
{
	/// <summary>
	/// Adds nothing to the grid criteria adapter it derives from.
	/// </summary>
	public partial class PermissionControlData_Criteria : AdapterCriteriaGrid
	{
	}
}
