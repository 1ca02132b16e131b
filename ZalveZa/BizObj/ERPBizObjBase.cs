// ERPBizObjBase.IsAdmin: whether the login is in an administrators' group (WinFunction.HaveSysPriv, in the cycle).
namespace ZalveZa.BizObj
{
	public partial class ERPBizObjBase
	{
		/// <summary>Administrators pass every report template's supplier limit.</summary>
		public static bool IsAdmin(int iReportTemplateID)
		{
			bool isAdminGroup;
			string groupIDs;
			ZalveZa.Helper.WinFunction.HaveSysPriv(out isAdminGroup, out groupIDs);
			return isAdminGroup;
		}
	}
}
