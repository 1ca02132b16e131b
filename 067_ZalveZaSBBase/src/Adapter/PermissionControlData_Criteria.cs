using ZalveZa.Adapter;

namespace ZalveZa.SBBase.Adapter
{
	/// <summary>
	/// Adds nothing to the grid criteria adapter it derives from.
	/// </summary>
	public class PermissionControlData_Criteria : AdapterCriteriaGrid
	{
	}
}
